/*
 * Routes native login and logout through one handler: Login and Logout each store the caller's
 * handler and call TALNORELMethods, and the native reply arrives as a JSON string at
 * _SetLoginResult. That method fills the static _loginRet, rebuilds its token list, and calls the
 * stored handler once parsing succeeds. GetLoginRet returns that same static object, so any caller
 * holding it sees each later reply.
 */
using System;
using UnityEngine;

using TORVITRO;
using System.Collections.Generic;
using SimpleJSON;

public class TALNORELLogin : MonoBehaviour {

	protected static TALNORELLogin _instance = null;
	protected static bool _instanceConstructed = false;
	private Action<LoginRet> _onLogin;

	/// <summary>
	/// Static, so every instance and every caller share one result object.
	/// </summary>
	private static LoginRet _loginRet = new LoginRet();

	public static TALNORELLogin Instance {
		get {
			if(_instanceConstructed == false) {
				GameObject gameObject = GameObject.Find("TALNORELLogin");
				if(gameObject != null) {
					DontDestroyOnLoad(gameObject);
					_instance = gameObject.GetComponent<TALNORELLogin>();
					_instance.Construct();
					_instanceConstructed = true;
				}
			}
			return _instance;
		}
	}
	
	protected void Awake()
	{
		this.useGUILayout = false;
		this.Construct ();
	}
	
	public void Construct()
	{
		if(_instanceConstructed) {
			if(_instance != this) {
				// remove if another instance of TALNORELLogin is detected
				GameObject.Destroy(gameObject);
			}
		} else {
			if(_instance == this)
			{
			}
		}
	}
	
	protected void OnDestroy() {
		if(_instance == this) {
			_instance = null;
		}
	}

	public void Initialize()
	{
	}

	#region 呼叫Native
	
	public void Login(int environment, int platform, string key, Action<LoginRet> handler)
	{
		this._onLogin = handler;
		TALNORELMethods.TALNORELLoginPlatform (environment, platform, key);
	}

	public void Logout(Action<LoginRet> handler)
	{
		// Logout uses the same handler slot as Login, so its reply is handed to this handler
		// through _SetLoginResult.
		this._onLogin = handler;
		TALNORELMethods.TALNORELLogoutPlatform();
	}

	#endregion
	
	#region 登入登出Class

	public string GetLoginRetStr(LoginRet loginRet)
	{
		string result = string.Empty;
		result = "flag : " + loginRet.flag;
		result += "\nplatform : " + loginRet.platform;
		result += "\nopenID : " + loginRet.openID;
		for (int i = 0; i < loginRet.token.Count; i++) {
			result += "\n\ttoken type : " + loginRet.token[i].type;
			result += "\n\ttoken value : " + loginRet.token[i].value;
			result += "\n\ttoken expriration : " + loginRet.token[i].expriration;
		}
		return result;
	}

	public LoginRet GetLoginRet()
	{
		return TALNORELLogin._loginRet;
	}



	#endregion

	#region 接收Native回應
	public void _SetLoginResult(string result)
	{
		JSONNode jsonNode = JSON.Parse(result);
		
		// int.Parse and long.Parse throw on a non-numeric field, and the exception leaves
		// _SetLoginResult before the handler runs. Fields already written stay changed; for
		// example, a bad platform leaves the new flag in place.
		_loginRet.flag = int.Parse(jsonNode[TALNORELStringKey.flag]);
		_loginRet.platform = int.Parse(jsonNode[TALNORELStringKey.platform]);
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
			token.type = int.Parse(node[TALNORELStringKey.type]);
			token.value = node[TALNORELStringKey.value];
			token.expriration = long.Parse(node[TALNORELStringKey.expiration]);
			tokenRets.Add(token);
		}
		_loginRet.token = tokenRets;
		
		// Only the handler call is guarded; its exceptions are logged and not rethrown.
		try {
			if (this._onLogin != null) {
				this._onLogin(_loginRet);
			}
		} catch (Exception exception) {
			Debug.LogException(exception);
		}
	}
	#endregion

	
}
