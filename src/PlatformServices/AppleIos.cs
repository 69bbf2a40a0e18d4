/*
 * IPlatform for iPhone builds. Most members do nothing, and the phone number and hash getters
 * return fixed strings. Vibrate always reports true, and SendTrackingWithEvent logs, then passes
 * the name and value to a native tracking call.
 */
using System.Collections;
using UnityEngine;


namespace PlatformServices
{
	internal class AppleIos : MonoBehaviour, IPlatform
	{
		public AppleIos()
		{
		}

		public void Initialize()
		{
		}

		public void ShowPauseMenu()
		{
		}

		public void HidePauseMenu()
		{
		}

		public void TryExit()
		{
		}

		/// <summary>
		/// The coroutine ends on its first step, so nothing is reported.
		/// </summary>
		public void ReportDeviceToken()
		{
			StartCoroutine(reportDevice());
		}

		IEnumerator reportDevice()
		{
			yield break;
		}

		public void ShowLoginDialog()
		{
		}
		
		public string GetMyPhoneNumber()
		{
			return "01000001234";
		}

		public string GetXignCodeHash (string seed)
		{
			return "testHash";
		}

		public void Init_MainActivity_SandBox ()
		{
			Debug.Log("IOS Init_MainActivity_SandBox");
		}

		public void Init_MainActivity_Production ()
		{
			Debug.Log("IOS Init_MainActivity_Production");
		}

		public void SendTrackingWithEvent (string name, string value)
		{
			Debug.Log("IOS SendTrackingWithEvent");
			TALNORELMethods.TALNORELAppsFlyerTrackEvent(name, value);
		}

		/// <summary>
		/// Reports success without doing any device work.
		/// </summary>
		public bool VIbrate (long milliseconds)
		{
			return true;
		}
		
		public void SetCaulyUserID(string id)
		{
		}
		
		public void ReportCaulyAction(string action)
		{
		}
		
		public void ReportCaulyExecution(string execution)
		{
		}

		public void ShowCaulyOfferwall()
		{
		}
	}
}
