/*
 * Moves a guest account onto a platform login through native calls and two server requests.
 * TALNORELBindGuest keeps a handler and asks native code to bind; _SetLoginResult parses the reply
 * at _SetBindGuestResult into _loginRet, which is then passed to that handler.
 * TALNORELGetPlatformSession takes a different route. Its reply at _SetGetPlatformSessionResult is
 * parsed the same way, and a success flag starts a verify request. If the server accepts it, an
 * overwrite request follows, and after that succeeds the guest is reset, the new platform is
 * stored and the game loads the Patch level.
 */
using System;
using System.Collections;
using UnityEngine;

using TORVITRO;
using System.Collections.Generic;
using SimpleJSON;
using Lemon.Model.API;


public class TALNORELGuestBind : MonoBehaviour {

	protected static TALNORELGuestBind _instance;
	protected static bool _instanceConstructed = false;
	private Action<LoginRet> _onBindGuest;
	private Action<LoginRet> _onGetPlatformSession;
	
	/// <summary>
	/// Reused for every reply: each parse overwrites its fields and replaces its token list, so a
	/// handler that keeps it sees later results unless it calls Clone.
	/// </summary>
	private LoginRet _loginRet = new LoginRet();

	public static TALNORELGuestBind Instance {
		get {
			// Construct runs before the flag is set, so it takes no action for the object bound
			// here.
			if(_instanceConstructed == false) {
				GameObject gameObject = GameObject.Find("TALNORELGuestBind");
				if(gameObject != null) {
					DontDestroyOnLoad(gameObject);
					_instance = gameObject.GetComponent<TALNORELGuestBind>();
					_instance.Construct();
					_instanceConstructed = true;
				}
			}
			return TALNORELGuestBind._instance;
		}
	}
	
	protected void Awake()
	{
		this.useGUILayout = false;
		this.Construct ();
	}
	
	public void Construct()
	{
		if(TALNORELGuestBind._instanceConstructed) {
			if(TALNORELGuestBind._instance != this) {
				// remove if another instance of TALNORELGuestBind is detected
				GameObject.Destroy(gameObject);
			}
		} else {
			if(TALNORELGuestBind._instance == this)
			{
			}
		}
	}

	public void Initialize()
	{
	}
	
	protected void OnDestroy() {
		if(TALNORELGuestBind._instance == this) {
			TALNORELGuestBind._instance = null;
		}
	}
	
	
	#region 呼叫Native
	
	public void TALNORELResetGuest()
	{
		TALNORELMethods.TALNORELResetGuest ();
	}

	/// <summary>
	/// The handler is stored before the native call; a second bind before the reply replaces the
	/// first handler, and the single reply goes to the newest one.
	/// </summary>
	public void TALNORELBindGuest(int platform, string key, Action<LoginRet> handler)
	{
		this._onBindGuest = handler;
		TALNORELMethods.TALNORELBindGuest (platform, key);
	}				

	public void TALNORELGetPlatformSession(int platform, string key)
	{
		Debug.Log (string.Format ("TALNORELGetPlatformSession platform={0}   key={1}",platform,key));
		TALNORELMethods.TALNORELGetPlatformSession(platform,key);	
	}

	/// <summary>
	/// Any flag other than success ends the session path silently, and no handler is told.
	/// </summary>
	protected void OnGetPlatformSession(LoginRet ret)
	{
		Debug.Log("#OnGetPlatformSession !!!!!!! result = " + ret);
		if (ret.flag == (int)TALNOREL.eFlag.eFlag_Success) {
			StartCoroutine (this.Coroutine_P_USER_OVERWRITE_VERIFY (ret));
	
		}
	}


	private IEnumerator Coroutine_P_USER_OVERWRITE_VERIFY(LoginRet i_Ret){

		Debug.Log ("Coroutine_P_USER_OVERWRITE_VERIFY");

		WebServiceFacade<Auth> webFacade = new WebServiceFacade<Auth>();
		var asyncRequestResult = CryptoFacade.EncryptCallServiceEx(webFacade,
		                                                           webFacade.Service.P_USER_OVERWRITE_VERIFY,
		                                                           webFacade.Service.BeginSP_CALL_RAW,
		                                                           webFacade.Service.EndSP_CALL_RAW, 
		                                                    		new i_user_overwrite_verify
		                                                           {
			i_platform_type = i_Ret.platform,
			i_platform_user_id = i_Ret.openID
		});
		
		// Waits for the web call; the result is read only after the coroutine finishes.
		yield return asyncRequestResult.coroutine;
		o_user_overwrite_verify tmpWebResult = asyncRequestResult.Value;
		
		// A nonzero o_result goes to RootScript's error handler and stops the chain, so the
		// overwrite request is never sent.
		if (tmpWebResult.o_result != 0)
		{
			int returnCode = tmpWebResult.o_result;
			yield return RootScript.HandleLogicErrorWebService(tmpWebResult);
			yield break;
		}

		// Runs the overwrite as a nested coroutine and waits for it to finish.
		yield return StartCoroutine(Coroutine_P_USER_OVERWRITE(i_Ret));
	}


	private IEnumerator Coroutine_P_USER_OVERWRITE(LoginRet i_Ret){

		Debug.Log ("Coroutine_P_USER_OVERWRITE");

		string accessToken = string.Empty;

		// The access token is the first entry whose type equals eTokenType_Access; with no tokens
		// or no match, an empty string is sent.
		if (i_Ret.token != null && i_Ret.token.Count>0) {
			TokenRet acctokenRet = i_Ret.token.Find (x => x.type == (int)(TALNOREL.eTokenType.eTokenType_Access));

			if(acctokenRet != null){
				accessToken = acctokenRet.value;
			}
		}
		
		Debug.Log ("old platform = " + Player_Info.instance.CalsariaLoginInfo.platform);
		Debug.Log ("old openID = " + Player_Info.instance.CalsariaLoginInfo.openID);



		WebServiceFacade<Auth> webFacade = new WebServiceFacade<Auth>();
		// The current player fields name the account to overwrite, and the i_src fields carry the
		// new session's platform, openID and access token.
		var asyncRequestResult = CryptoFacade.EncryptCallServiceEx(webFacade,
		                                                           webFacade.Service.P_USER_OVERWRITE,
		                                                           webFacade.Service.BeginSP_CALL_RAW,
		                                                           webFacade.Service.EndSP_CALL_RAW, new i_user_overwrite
		                                                           {
    		        								               	i_user_no = Player_Info.instance.User_no,
		                                                                i_platform_type = Player_Info.instance.CalsariaLoginInfo.platform,
		                                                                i_platform_user_id = Player_Info.instance.CalsariaLoginInfo.openID,
		                                                                i_src_acc_token = accessToken,
		                                                                i_src_platform_type = i_Ret.platform,
		                                                                i_src_platform_user_id = i_Ret.openID
		                                                           });
		
		yield return asyncRequestResult.coroutine;
		o_user_overwrite tmpWebResult = asyncRequestResult.Value;
		
		if (tmpWebResult.o_result != 0)
		{
			int returnCode = tmpWebResult.o_result;
			yield return RootScript.HandleLogicErrorWebService(tmpWebResult);
			yield break;
		}
	
	// Runs only when o_result is 0. The guest is reset, the new platform number is saved under
	// User_Logined, the socket and player data are torn down, and the Patch level is loaded.
	TALNORELMethods.TALNORELResetGuest ();
	PlayerPrefs.SetInt ("User_Logined", i_Ret.platform);

	WebSocketClient.ReadyToDestroy();
	Player_Info.instance.Initialize();
	GameOption.readTerms = true;
	LevelFacade.LoadLevel("Patch");

	}


	public LoginRet GetLoginRet()
	{
		return _loginRet;
	}

	/// <summary>
	/// Exceptions from parsing or from starting the coroutine are logged, not rethrown.
	/// </summary>
	public void _SetGetPlatformSessionResult(string result)
	{
		try 
		{
			_SetLoginResult (result);
			OnGetPlatformSession (_loginRet);
		}
		catch (Exception exception) 
		{
			Debug.LogException(exception);
		}
	}

	public void _SetBindGuestResult(string result)
	{
		try {
			_SetLoginResult(result);
			if (_onBindGuest != null) {
				_onBindGuest(_loginRet);
			}
		}
		catch (Exception exception) {
			Debug.LogException(exception);
		}
			
	}

	public void _SetLoginResult(string result)
	{
		// Each call rebuilds the token list from scratch and skips null entries in the token
		// array.
		JSONNode jsonNode = JSON.Parse(result);
		
		// Str2Int is used here, while TALNORELLogin uses int.Parse, which throws on a missing field.
		_loginRet.flag = StringUtility.Str2Int(jsonNode[TALNORELStringKey.flag]);
		_loginRet.platform = StringUtility.Str2Int(jsonNode[TALNORELStringKey.platform]);
		_loginRet.openID = jsonNode[TALNORELStringKey.openID];
		
		//===parse Tokens===
		List<TokenRet> tokenRets = new List<TokenRet>();
		JSONNode tokenNode = jsonNode[TALNORELStringKey.token];
		int tokenCount = tokenNode.Count;
		for (int idx = 0; idx< tokenCount;idx++)
		{
			JSONNode node = tokenNode[idx];
			if(node == null) continue;
			
			TokenRet token = new TokenRet();
			token.type = StringUtility.Str2Int(node[TALNORELStringKey.type]);
			token.value = node[TALNORELStringKey.value];
			token.expriration = StringUtility.Str2Long(node[TALNORELStringKey.expiration]);
			tokenRets.Add(token);
		}
		_loginRet.token = tokenRets;
	}
	

	#endregion

	#region 登入登出Class

	/// <summary>
	/// Returns an empty string when openID is null; a token with a null value omits the value line.
	/// </summary>
	public string GetLoginRetStr(LoginRet loginRet)
	{
		string result = string.Empty;
		if (loginRet.openID != null) {
			result = "flag : " + loginRet.flag;
			result += "\nplatform : " + loginRet.platform;
			result += "\nopenID : " + loginRet.openID;
			result += "\ntoken : ";
			for (int i = 0; i < loginRet.token.Count; i++) {
				result += "\n    type : " + loginRet.token[i].type;
				if (loginRet.token[i].value != null) {
					result += "\n    value : "+ loginRet.token[i].value;
				} 
				result += "\n    expriration : " + loginRet.token[i].expriration;
			}	
		}

		return result;
	}

	#endregion
}
