/*
 * IPlatform used in both the Windows and macOS editors, per InitializePlatform's switch. It does
 * no device work and returns the same fixed phone number and hash as the iPhone class. It always
 * reports vibration as done and only logs tracking events.
 */
using System.Collections;
using UnityEngine;


namespace PlatformServices
{
	internal class WindowsEditor : MonoBehaviour, IPlatform
	{
		public WindowsEditor()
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
		/// The coroutine finishes at once, so no token is sent.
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
		}

		public void Init_MainActivity_Production ()
		{
		}

		public void SendTrackingWithEvent (string name, string value)
		{
			Debug.Log("SendTrackingWithEvent editer");
		}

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
