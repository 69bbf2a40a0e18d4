using UnityEngine;

/// <summary>
/// A singleton that survives scene loads and lets offerwall and action-report calls reach
/// PlatformService only after a login step. Login needs the instance that Awake sets. ShowOfferwall
/// and ReportAction pass their call on only once isLogin is true; otherwise they log a warning and
/// do nothing.
/// </summary>
public class CaulyObject : MonoBehaviour {

	// Singleton
	private static CaulyObject _instance = null;
	public static CaulyObject instance { get { return _instance; } }


	public bool	isLogin		{ get; private set; }
	
	void Awake() {
		// Singleton
		_instance = this;
		
		DontDestroyOnLoad( gameObject );
	}


	public static void Login( string i_stringAccount ) {
		if ( instance == null ) {
			Debug.LogWarning( "Login - Cauly instance is null!!" );
			return;
		}
		
		// The account string is passed on as the user ID before the login flag is set, so later
		// calls find an ID already in place.
		PlatformService.instance.SetCaulyUserID( i_stringAccount );
		
		instance.isLogin = true;
	}

	public static void ShowOfferwall() {
		if ( instance == null ) {
			Debug.LogWarning( "ShowOfferwall - CaulyObject instance is null!!" );
			return;
		}

		if ( instance.isLogin == false ) {
			Debug.LogWarning( "ShowOfferwall - CaulyObject user id not set!!" );
			return;
		}

		PlatformService.instance.ShowCaulyOfferwall();
	}

	public static void ReportAction(string i_stringAction) {
		if ( instance == null ) {
			Debug.LogWarning( "ShowOfferwall - CaulyObject instance is null!!" );
			return;
		}

		if ( instance.isLogin == false ) {
			Debug.LogWarning( "ShowOfferwall - CaulyObject user id not set!!" );
			return;
		}

		PlatformService.instance.ReportCaulyAction(i_stringAction);
	}
}
