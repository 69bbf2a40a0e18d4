using UnityEngine;
using SimpleJSON;

/// <summary>
/// Currently holds only a cached user info value; fetching and the JNI setter are empty, so UserRet
/// stays at its default.
/// </summary>
public class TALNORELUserInfo: MonoBehaviour {

    private static TALNORELUserInfo _instance;

    public static TALNORELUserInfo Instance {
        get {
            if(_instance == null)
            {
                // Creating a MonoBehaviour with new gives a component not attached to any
                // GameObject; Unity warns about this.
                _instance = new TALNORELUserInfo();
            }
            return _instance;
        }
    }

    private TORVITRO.UserInfo _userRet;
	
	public TORVITRO.UserInfo UserRet {
		get { return _userRet; }
	}
	
    public void GetUserInfo()
    {
    }
    
    #region for JNI
    public void _SetUserInfo(string result)
    {
    }

    #endregion
}
