/*
 * Lazily creates a user-info component on its own GameObject, kept across scene loads, whenever no
 * live instance exists. It exposes the stored user record through UserRet.
 */
using UnityEngine;
using SimpleJSON;

public class TALNORELUserInfo: MonoBehaviour {

    private static TALNORELUserInfo _instance;

    public static TALNORELUserInfo Instance {
        get {
            if(_instance == null)
            {
                // The component is attached to its own GameObject, kept across scene loads.
                GameObject go = new GameObject(typeof(TALNORELUserInfo).Name);
                DontDestroyOnLoad(go);
                _instance = go.AddComponent<TALNORELUserInfo>();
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
