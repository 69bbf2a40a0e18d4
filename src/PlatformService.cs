/*
 * Singleton facade over one IPlatform implementation, picked by runtime platform in
 * InitializePlatform and added to the same object. Every other call checks the static platform
 * field; if it is unset, the call logs and returns, or returns an empty string or false. Login is
 * asynchronous: ShowLoginDialog saves the success and error delegates and the platform shows its
 * dialog. OnAuthComplete or OnAuthError later receives a string, calls the matching delegate and
 * clears both. Coroutine_UpdateXignCode separately refreshes a seed kept in CryptoFacade through
 * an encrypted web call.
 */
using System;
using System.Collections;
using UnityEngine;
using LitJson;

using PlatformServices;
using Lemon.Model.API;


public class PlatformService : MonoBehaviour
{
	public delegate void delegateOnAuthComplete(string account_id, string authToken);

	public delegateOnAuthComplete onAuthCompleteDelegate;

	public delegate void delegateOnAuthError(string error);

	public delegateOnAuthError onAuthErrorDelegate;

	private static PlatformService _instance;

	/// <summary>
	/// Static, so the static menu and exit methods can reach it; InitializePlatform returns early
	/// while it is non-null.
	/// </summary>
	private static IPlatform platform;

	static public PlatformService instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType(typeof(PlatformService)) as PlatformService;

				if (_instance == null)
				{
					GameObject container = new GameObject();
					container.name = "PlatformService";
					_instance = container.AddComponent(typeof(PlatformService)) as PlatformService;
					DontDestroyOnLoad(_instance);
				}
			}

			return _instance;
		}
	}

	public void InitializePlatform()
	{
		if (platform != null)
		{
			Debug.Log("PlatformService Already Initialized");
			return;
		}

		// Both editor platforms use the WindowsEditor component; any other runtime logs and
		// returns with platform still null, so every later call only logs or returns a default.
		switch (Application.platform)
		{
			case RuntimePlatform.Android:
				platform = gameObject.AddComponent(typeof(Android)) as Android;
				break;

			case RuntimePlatform.IPhonePlayer:
				platform = gameObject.AddComponent(typeof(AppleIos)) as AppleIos;
				break;

			case RuntimePlatform.WindowsEditor:
				platform = gameObject.AddComponent<WindowsEditor>();
				break;
				
			case RuntimePlatform.OSXEditor:
				platform = gameObject.AddComponent<WindowsEditor>();
				break;
			
			default:
				Debug.Log("Device Not Supported : " + Application.platform.ToString());
				return;

		}

		platform.Initialize();
	}

	public static void ShowPauseMenu()
	{
		if (platform == null)
		{
			Debug.Log("PlatformService Not Initialized");
			return;
		}

		platform.ShowPauseMenu();
	}

	public static void HidePauseMenu()
	{
		if (platform == null)
		{
			Debug.Log("PlatformService Not Initialized");
			return;
		}

		platform.HidePauseMenu();
	}

	public static void TryExit()
	{
		if (platform == null)
		{
			Debug.Log("PlatformService Not Initialized");
			return;
		}

		platform.TryExit();
	}

	public void ReportDeviceToken()
	{
		if (platform == null)
		{
			Debug.Log("PlatformService Not Initialized");
			return;
		}

		platform.ReportDeviceToken();
	}



	/// <summary>
	/// A second call before a result overwrites both saved delegates, so only the latest caller
	/// hears back.
	/// </summary>
	public void ShowLoginDialog(delegateOnAuthComplete callback, delegateOnAuthError errorCallback)
	{
		if (platform == null)
		{
			Debug.Log("PlatformService Not Initialized");
			return;
		}

		onAuthCompleteDelegate = callback;
		onAuthErrorDelegate = errorCallback;
		platform.ShowLoginDialog();
	}

	public string GetMyPhoneNumber ()
	{
		if (platform == null)
		{
			Debug.Log("PlatformService Not Initialized");
			return string.Empty;
		}

		string phone_number = platform.GetMyPhoneNumber();
		// Null and empty results both become string.Empty, so this method never returns null.
		if (string.IsNullOrEmpty(phone_number))
		{
			return string.Empty;
		}

		return phone_number;
	}

	/// <summary>
	/// Skips the call when the seed was updated 1200 seconds (20 minutes) ago or less; for example,
	/// at 19 minutes it returns at once, and at 21 minutes it requests a new seed.
	/// </summary>
	public IEnumerator Coroutine_UpdateXignCode ()
	{
		DateTime dtNow = DateTime.Now;
		var ts = dtNow.Subtract(CryptoFacade.XcSeedUpdated);
		if (ts.TotalSeconds <= 1200) yield break;
		
		WebServiceFacade<Auth> webFacade = new WebServiceFacade<Auth>();
		webFacade.Service.EShdValue = CryptoFacade._header;
		
		i_upt_sd input = new i_upt_sd();
		input.un = Player_Info.instance.User_no;
		
		// Wraps the raw Begin/End pair with the XcUpt value; yielding its coroutine waits for the
		// reply before Value is read.
		var arEncrypt = CryptoFacade.EncryptCallServiceEx<o_upt_sd, i_upt_sd, Auth>(webFacade, webFacade.Service.XcUpt, webFacade.Service.BeginSP_CALL_RAW, webFacade.Service.EndSP_CALL_RAW, input);
		yield return arEncrypt.coroutine;
		var output = arEncrypt.Value;
		
		// An empty seed leaves both the seed and its timestamp unchanged, so the next call tries
		// again rather than waiting 20 minutes.
		if (string.IsNullOrEmpty(output.o_xc_seed) == false)
		{
			CryptoFacade.XcSeed = output.o_xc_seed;
			CryptoFacade.XcSeedUpdated = DateTime.Now;
		}
	}


	public string GetXignCodeHash (string seed)
	{
		if (platform == null)
		{
			Debug.Log("PlatformService Not Initialized");
			return string.Empty;
		}
		
		string hash = platform.GetXignCodeHash(seed);
		if (string.IsNullOrEmpty(hash))
		{
			return string.Empty;
		}
		
		return hash;
	}

	public void Init_MainActivity_SandBox ()
	{
		if (platform == null)
		{
			Debug.Log("PlatformService Not Initialized");
			return;
		}

		platform.Init_MainActivity_SandBox();
	}

	public void Init_MainActivity_Production ()
	{
		if (platform == null)
		{
			Debug.Log("PlatformService Not Initialized");
			return;
		}
		
		platform.Init_MainActivity_Production();
	}

	public void SendTrackingWithEvent (string name, string value)
	{
		if (platform == null)
		{
			Debug.Log("PlatformService Not Initialized - SendTrackingWithEvent");
			return;
		}

		Debug.Log(string.Format("SendTrackingWithEvent [{0}] [{1}]", name, value));
		platform.SendTrackingWithEvent(name, value);
	}

	/// <summary>
	/// Reads userId and authToken from the JSON, calls the success delegate, then clears both
	/// delegates so one login reports only once. With no pending delegate the JSON is not parsed.
	/// </summary>
	public void OnAuthComplete(string jsonResult)
	{
		if (onAuthCompleteDelegate == null)
		{
			return;
		}

		JsonData info = JsonMapper.ToObject (jsonResult);
		string account_id = info["userId"].ToString();
		string authToken = info["authToken"].ToString();

		onAuthCompleteDelegate(account_id, authToken);
		onAuthCompleteDelegate = null;
		onAuthErrorDelegate = null;
	}

	/// <summary>
	/// The message is logged even when no error delegate is waiting.
	/// </summary>
	public void OnAuthError(string message)
	{
		Debug.Log(string.Format("OnAuthError : {0}", message));

		if (onAuthErrorDelegate == null)
		{
			return;
		}

		onAuthErrorDelegate(message);
		onAuthCompleteDelegate = null;
		onAuthErrorDelegate = null;
	}

	public void OnKakaoPaymentResult(string message)
	{
	}


	/// <summary>
	/// Returns false while no platform is set; otherwise returns the platform's result.
	/// </summary>
	public bool Vibrate (long milliseconds)
	{
		if (platform == null)
		{
			return false;
		}

		return platform.VIbrate (milliseconds);
	}
	
	/// <summary>
	/// This method and the next three return silently, with no log, when no platform is set.
	/// </summary>
	public void SetCaulyUserID(string id)
	{
		if (platform == null)
		{
			return;
		}

		platform.SetCaulyUserID(id);
	}
	
	public void ReportCaulyAction(string action)
	{
		if (platform == null)
		{
			return;
		}

		platform.ReportCaulyAction(action);
	}
	
	public void ReportCaulyExecution(string execution)
	{
		if (platform == null)
		{
			return;
		}

		platform.ReportCaulyExecution(execution);
	}

	public void ShowCaulyOfferwall()
	{
		if (platform == null)
		{
			return;
		}
		
		platform.ShowCaulyOfferwall();
	}
}
