/*
 * IPlatform for Android that forwards most calls by name to methods on the current Unity activity
 * through JNI. Initialize must run first, since it fetches currentActivity, which every forwarding
 * method uses. The menu methods do nothing, TryExit quits the application, and ReportDeviceToken
 * starts a coroutine that ends at once.
 */
using System.Collections;
using UnityEngine;
using UnionAssets.FLE;


namespace PlatformServices
{
	internal class Android : MonoBehaviour, IPlatform
	{
		public const string senderID = "YOUR_GCM_SENDER_ID";
		private AndroidJavaClass unityPlayer;
		private AndroidJavaObject currentActivity;

		public void Initialize()
		{
			AndroidJNIHelper.debug = true;

			unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
		}

		private void OnRegistration(CEvent e)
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
			Debug.Log("Called TryExit.Quit");
			Application.Quit();
		}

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
			currentActivity.Call("ShowLoginDialog");
		}

		/// <summary>
		/// This method and GetMyPhoneNumber call static Java methods through the activity object's
		/// class via CallStatic; the others call instance methods.
		/// </summary>
		public string GetXignCodeHash (string seed)
		{
			return currentActivity.CallStatic<string>("getXignCodeHash", seed);
		}
		
		public void Init_MainActivity_SandBox ()
		{
			currentActivity.Call("Init_SandBox");
		}

		public void Init_MainActivity_Production ()
		{
			currentActivity.Call("Init_Production");
		}
		
		public void SendTrackingWithEvent (string name, string value)
		{
			currentActivity.Call("SendTrackingWithEvent", name, value);
		}
		
		public string GetMyPhoneNumber ()
		{
			return currentActivity.CallStatic<string>("getMyPhoneNumber");
		}
		
		public bool VIbrate (long milliseconds)
		{
			// Passes the long as the Java argument and returns the Java method's boolean result.
			return currentActivity.Call<bool>("Vibrate", milliseconds);
		}
		
		public void SetCaulyUserID(string id)
		{
			currentActivity.Call("SetCaulyUserID", id);
		}
		
		public void ReportCaulyAction(string action)
		{
			currentActivity.Call("ReportCaulyAction", action);
		}
		
		public void ReportCaulyExecution(string execution)
		{
			currentActivity.Call("ReportCaulyExecution", execution);
		}

		public void ShowCaulyOfferwall()
		{
			currentActivity.Call("ShowCaulyOfferwall");
		}
	}
}
