/*
 * Wraps an in-app purchase manager singleton for Android billing and uses a Device web service to
 * record the push registration id. Initialize must run first: it fetches the current Unity
 * activity and subscribes to purchase, consume and billing-setup events, then loads the store.
 * InAppBuyItem and InAppConsumeItem save a caller's delegate in a field and start the request. The
 * matching event handler later reads the BillingResult and calls that saved delegate. A successful
 * billing setup chains to product retrieval, and both of those handlers unsubscribe themselves on
 * their first event.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnionAssets.FLE;
using Markets;
using PlatformServices;


namespace Markets
{
	public class GooglePlay : MonoBehaviour
	{
		/// <summary>
		/// Passed to loadStore in Initialize.
		/// </summary>
		public const string base64EncodedPublicKey = "YOUR_BASE64_ENCODED_PUBLIC_KEY";


	    // unity player
		private AndroidJavaClass unityPlayer;
		/// <summary>
		/// Set by Initialize from the UnityPlayer class's static currentActivity field.
		/// </summary>
		private AndroidJavaObject currentActivity;
	    
	    // delegate
	    public delegate void delegateOnInAppConsumed(string sku);
	    public delegate void delegateOnInAppPurchased(string sku, string develop_payload, string orderId, string purchaseData, string signature, string price);
		/// <summary>
		/// Holds one consume callback; a second InAppConsumeItem before the first result arrives
		/// replaces it, so the earlier caller is not notified.
		/// </summary>
		private delegateOnInAppConsumed inappConsumed;

		/// <summary>
		/// Holds one purchase callback, replaced on each InAppBuyItem call, so only the latest
		/// buyer hears of a result.
		/// </summary>
		private delegateOnInAppPurchased inappPurchased;
		

	    public void Initialize()
		{
			AndroidJNIHelper.debug = true;

			unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");

			// Subscribes before loadStore, so OnBillingConnected is already registered whenever
			// the setup event arrives.
			AndroidInAppPurchaseManager.instance.addEventListener("on_product_purchased", OnProductPurchased);
			AndroidInAppPurchaseManager.instance.addEventListener("on_product_consumed", OnProductConsumed);
			AndroidInAppPurchaseManager.instance.addEventListener("on_billing_setup_finished", OnBillingConnected);
			AndroidInAppPurchaseManager.instance.loadStore(base64EncodedPublicKey);
		}

	  
		/// <summary>
		/// Reads the user's device row. The result 210070002 leads to creating a row with type "G"
		/// and the current registration id, and any other nonzero result is only logged. On success
		/// it sets PushAlarmBlocked and, if the local registration id differs from the stored
		/// token, sends an update.
		/// </summary>
		public IEnumerator Coroutine_RegisterDeviceInfo(Int64 user_no)
		{
			WebServiceFacade<Device> webFacade = new WebServiceFacade<Device>();
			Device service = webFacade.Service;

			i_user_device_r input = new i_user_device_r();
			input.i_user_no = user_no;
			
			// Begin starts the request, WaitWebService yields until it completes, and End then
			// reads the result from the same handle.
			var arDeviceR = service.BeginP_USER_DEVICE_R(input, null, null);

			yield return RootScript.WaitWebService(arDeviceR);

			var resultRead = webFacade.Service.EndP_USER_DEVICE_R(arDeviceR);
			if (resultRead == null)
			{
				Debug.LogError("EndP_USER_DEVICE_R result is null");
				yield break;
			}

			if (resultRead.o_result != 0)
			{
				// Only this result code leads to creating a device record; every other nonzero
				// code is logged as an error.
				if (resultRead.o_result == 210070002)
				{		
					service = webFacade.Service;
					i_user_device_c input2 = new i_user_device_c();
					input2.i_user_no = user_no;
					input2.i_d_type = "G";
					input2.i_registration_id = GoogleCloudMessageService.instance.registrationId;

					var arDeviceC = service.BeginP_USER_DEVICE_C(input2, null, null);
					
					yield return RootScript.WaitWebService(arDeviceC);

					var resultCreate = webFacade.Service.EndP_USER_DEVICE_C(arDeviceC);
					if (resultCreate == null)
					{
						yield break;
					}

					if (resultCreate.o_result != 0)
					{
						Debug.Log("EndP_USER_DEVICE_C Error " + resultCreate.o_result);
					}
				}
				else
				{
					Debug.LogError ("EndP_USER_DEVICE_C Unkonwn error " + resultRead.o_result);
				}

				// After the create path or an error the coroutine stops here, so PushAlarmBlocked
				// is not set on this run.
				yield break;
			}

			// Status 0 marks push alarms blocked; any other status, for example 1, marks them not
			// blocked.
			GameOption.PushAlarmBlocked = (resultRead.o_status != 0 ? false : true);
			// Without a local registration id there is nothing to send, so the stored token stays
			// as it is.
			if (string.IsNullOrEmpty(GoogleCloudMessageService.instance.registrationId))
			{
				yield break;
			}
			
			string registerd_token = resultRead.o_device_token;
			if (string.IsNullOrEmpty(registerd_token))
			{
				registerd_token = string.Empty;
			}
			
			// Equal ids mean the server already holds this id, so no update is made; a null stored
			// token never equals a non-empty id, so it goes on to the update.
			if (string.Equals(GoogleCloudMessageService.instance.registrationId, resultRead.o_device_token))
			{
				yield break;
			}
			

			WebServiceFacade<Device> webFacadeUpdate = new WebServiceFacade<Device>();
			Device srvUpdate = webFacadeUpdate.Service;
			
			i_user_device_u input3 = new i_user_device_u();
			input3.i_user_no = user_no;
			input3.i_d_type = "G";
			input3.i_registration_id = GoogleCloudMessageService.instance.registrationId;
			// Resends the status the server returned, so the alarm setting is kept while the
			// registration id is replaced.
			input3.i_status = (Byte)resultRead.o_status;

			var arDeviceU = srvUpdate.BeginP_USER_DEVICE_U(input3, null, null);
			
			yield return RootScript.WaitWebService(arDeviceU);

			var resultUpdate = webFacadeUpdate.Service.EndP_USER_DEVICE_U(arDeviceU);
			if (resultUpdate == null)
			{
				yield break;
			}

			if (resultUpdate.o_result != 0)
			{
				Debug.Log(string.Format("P_GCM_DEVICE_U Error {0}", resultUpdate.o_result));
			}
		}


		/// <summary>
		/// Sends one update with the current registration id and the given status byte; a nonzero
		/// result is only logged, and a null result ends the coroutine silently.
		/// </summary>
		public IEnumerator Coroutine_UpdateDeviceInfo(Int64 user_no, Byte status_on)
		{
			WebServiceFacade<Device> webFacadeUpdate = new WebServiceFacade<Device>();
			Device srvUpdate = webFacadeUpdate.Service;
			
			i_user_device_u body = new i_user_device_u();
			body.i_user_no = user_no;
			body.i_d_type = "G";
			body.i_registration_id = GoogleCloudMessageService.instance.registrationId;
			body.i_status = status_on;

			var queue_object = srvUpdate.BeginP_USER_DEVICE_U(body, null, null);
			
			yield return RootScript.WaitWebService(queue_object);
			
			var resultUpdate = webFacadeUpdate.Service.EndP_USER_DEVICE_U(queue_object);
			if (resultUpdate == null)
			{
				yield break;
			}
			
			if (resultUpdate.o_result != 0)
			{
				Debug.Log(string.Format("P_GCM_DEVICE_U Error {0}", resultUpdate.o_result));
			}
		}




		/// <summary>
		/// Saves the callback before starting the purchase; tran_no goes to the manager's purchase
		/// call as its second argument.
		/// </summary>
		public void InAppBuyItem(string strItemId, string tran_no, delegateOnInAppPurchased InAppPurchased)
		{
			inappPurchased = InAppPurchased;
			Debug.Log(string.Format("InAppBuyItem : {0}", strItemId));
			AndroidInAppPurchaseManager.instance.purchase(strItemId, tran_no);
		}

		public void InAppConsumeItem(string strItemId, delegateOnInAppConsumed InAppConsumed)
		{
			inappConsumed = InAppConsumed;
			AndroidInAppPurchaseManager.instance.consume(strItemId);
		}



		/// <summary>
		/// Lists the purchases in the manager's inventory at call time, the same ones
		/// OnRetriveProductsFinised logs.
		/// </summary>
		public GooglePurchaseTemplate[] CheckRemainInAppPurchased()
		{
			return AndroidInAppPurchaseManager.instance.inventory.purchases.ToArray();
		}

	    /// <summary>
	    /// On success, passes the purchase fields to the delegate saved by InAppBuyItem. On
	    /// failure, shows a localized confirm message instead, and the delegate is not called.
	    /// </summary>
	    private void OnProductPurchased(CEvent e) 
		{
			BillingResult result = e.data as BillingResult;
			
			if(result.isSuccess) 
			{
				if(inappPurchased != null)
				{
					inappPurchased(result.purchase.SKU, result.purchase.developerPayload, result.purchase.orderId, 
					               result.purchase.purchaseData, result.purchase.signature, result.purchase.price);
				}
			} 
			else 
			{

				// Response -1005 shows the cancel-purchase text with OnButton_Click as the confirm
				// handler; any other failure shows the fail text with no handler.
				if(result.response == -1005)
				{
					string str = LocaleString.Find("Shop.CancelPurchase");
					Debug.Log(result.message);
					PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(string.Format("{0}",str), OnButton_Click);
				}
				else
				{
					string str = LocaleString.Find("Shop.FailPurchase");
					Debug.Log(result.message);
					PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(string.Format("{0}",str), null);
				}
			}
			
			Debug.Log("Purchased Response: " + result.response.ToString() + " " + result.message);
		}

		void OnButton_Click()
		{
			if (PanelRoot.Contains<Panel_PopupShop> ()) 
			{

			}
		}

	    /// <summary>
	    /// Passes only the SKU to the delegate saved by InAppConsumeItem; a failure is logged and
	    /// the delegate is not called.
	    /// </summary>
	    private void OnProductConsumed(CEvent e) 
		{
			BillingResult result = e.data as BillingResult;
			
			if(result.isSuccess) 
			{
				if(inappConsumed != null)
				{
					inappConsumed(result.purchase.SKU);
				}
			} 
			else 
			{
				Debug.Log("GooglePlay Consume Failed");
			}
			
			Debug.Log("Cousume Response: " + result.response.ToString() + " " + result.message);
		}

		/// <summary>
		/// Removes itself first so a later setup event is not handled again, then on success asks
		/// for product details and listens for their completion.
		/// </summary>
		static void OnBillingConnected(CEvent e) 
		{
			BillingResult result = e.data as BillingResult;
	        AndroidInAppPurchaseManager.instance.removeEventListener("on_billing_setup_finished", OnBillingConnected);

			if(result.isSuccess) 
			{
				AndroidInAppPurchaseManager.instance.retrieveProducDetails();
				AndroidInAppPurchaseManager.instance.addEventListener("on_retrieve_produc_finished", OnRetriveProductsFinised);
			}  
			else 
			{
				//Connection to billing service faileds
				AndroidMessage.Create("Billing Connection Failed", result.response.ToString() + " " + result.message);
			}
			
			Debug.Log("Connection Response: " + result.response.ToString() + " " + result.message);
		}


		/// <summary>
		/// Removes its own listener and reports the result, then logs every inventory purchase
		/// whether or not retrieval succeeded.
		/// </summary>
		static void OnRetriveProductsFinised(CEvent e) 
		{
			BillingResult result = e.data as BillingResult;
	        AndroidInAppPurchaseManager.instance.removeEventListener("on_retrieve_produc_finished", OnRetriveProductsFinised);
			
			if(result.isSuccess) 
			{
				Debug.Log("RetriveProducts Success: " + result.response.ToString() + " " + result.message);
			} 
			else 
			{
				AndroidMessage.Create("RetriveProducts Response", result.response.ToString() + " " + result.message);

			}
			


			foreach (GooglePurchaseTemplate purchase in AndroidInAppPurchaseManager.instance.inventory.purchases)
			{
				Debug.Log(string.Format("RetriveProducts Response sku {0} {1} {2} {3} {4}",purchase.SKU, purchase.orderId, purchase.packageName, purchase.developerPayload, purchase.price));
			}

		}

	}
}
