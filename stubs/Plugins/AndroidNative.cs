// Stands for Stan's Android Native plug-in (Google Play billing, GCM, native dialogs) and its UnionAssets.FLE event dispatcher; there is no store here, so billing answers unpaid.
using System;
using System.Collections.Generic;

namespace UnionAssets.FLE
{
	public class CEvent
	{
		public readonly string name;
		public readonly object data;
		public readonly object target;
		public CEvent(string name, object data, object target) { this.name = name; this.data = data; this.target = target; }
	}

	public delegate void EventHandlerFunction();
	public delegate void DataEventHandlerFunction(CEvent e);

	public class EventDispatcherBase
	{
		readonly Dictionary<string, List<Delegate>> listeners = new Dictionary<string, List<Delegate>>();

		public void addEventListener(string eventName, EventHandlerFunction handler) { Add(eventName, handler); }
		public void addEventListener(string eventName, DataEventHandlerFunction handler) { Add(eventName, handler); }
		public void removeEventListener(string eventName, EventHandlerFunction handler) { Remove(eventName, handler); }
		public void removeEventListener(string eventName, DataEventHandlerFunction handler) { Remove(eventName, handler); }

		void Add(string eventName, Delegate handler)
		{
			List<Delegate> list;
			if (!listeners.TryGetValue(eventName, out list)) listeners[eventName] = list = new List<Delegate>();
			list.Add(handler);
		}

		void Remove(string eventName, Delegate handler)
		{
			List<Delegate> list;
			if (listeners.TryGetValue(eventName, out list)) list.Remove(handler);
		}

		public void dispatch(string eventName) { dispatch(eventName, null); }

		/// <summary>Calls every listener of the event, in the order they were added.</summary>
		public void dispatch(string eventName, object data)
		{
			List<Delegate> list;
			if (!listeners.TryGetValue(eventName, out list)) return;
			var e = new CEvent(eventName, data, this);
			foreach (Delegate d in list.ToArray())
			{
				var dataHandler = d as DataEventHandlerFunction;
				if (dataHandler != null) dataHandler(e);
				else ((EventHandlerFunction)d)();
			}
		}
	}
}

public class GooglePurchaseTemplate
{
	public string orderId;
	public string packageName;
	public string SKU;
	public string developerPayload;
	public string purchaseData;
	public string signature;
	public string price;
}

public class AndroidInventory
{
	public List<GooglePurchaseTemplate> purchases = new List<GooglePurchaseTemplate>();
}

public class BillingResult
{
	public const int BILLING_RESPONSE_RESULT_OK = 0;
	public const int BILLING_RESPONSE_RESULT_BILLING_UNAVAILABLE = 3;

	public readonly int response;
	public readonly string message;
	public readonly GooglePurchaseTemplate purchase;

	public BillingResult(int response, string message) : this(response, message, null) { }
	public BillingResult(int response, string message, GooglePurchaseTemplate purchase) { this.response = response; this.message = message; this.purchase = purchase; }

	public bool isSuccess { get { return response == BILLING_RESPONSE_RESULT_OK; } }
}

/// <summary>Google Play in-app billing. No billing service is reachable, so every request ends in a failed result.</summary>
public class AndroidInAppPurchaseManager : UnionAssets.FLE.EventDispatcherBase
{
	public const string ON_BILLING_SETUP_FINISHED = "on_billing_setup_finished";
	public const string ON_PRODUCT_PURCHASED = "on_product_purchased";
	public const string ON_PRODUCT_CONSUMED = "on_product_consumed";
	public const string ON_RETRIEVE_PRODUC_FINISHED = "on_retrieve_produc_finished";
	const string Unavailable = "Billing service unavailable on device";

	static AndroidInAppPurchaseManager _instance;
	public static AndroidInAppPurchaseManager instance { get { return _instance ?? (_instance = new AndroidInAppPurchaseManager()); } }

	public readonly AndroidInventory inventory = new AndroidInventory();

	public void loadStore(string base64EncodedPublicKey)
	{
		// The public key is ignored and no connection is attempted, so setup reports billing
		// unavailable at once; in the plug-in, this call connects to the Google Play billing
		// service and the result tells whether that worked.
		dispatch(ON_BILLING_SETUP_FINISHED, new BillingResult(BillingResult.BILLING_RESPONSE_RESULT_BILLING_UNAVAILABLE, Unavailable));
	}

	public void retrieveProducDetails()
	{
		dispatch(ON_RETRIEVE_PRODUC_FINISHED, new BillingResult(BillingResult.BILLING_RESPONSE_RESULT_BILLING_UNAVAILABLE, Unavailable));
	}

	public void purchase(string SKU, string developerPayload)
	{
		var p = new GooglePurchaseTemplate { SKU = SKU, developerPayload = developerPayload };
		// No purchase screen opens: the failed result comes back at once, carrying only the
		// requested SKU and payload, where the plug-in would run the Google Play purchase flow.
		dispatch(ON_PRODUCT_PURCHASED, new BillingResult(BillingResult.BILLING_RESPONSE_RESULT_BILLING_UNAVAILABLE, Unavailable, p));
	}

	public void consume(string SKU)
	{
		// Only the local inventory is consulted and nothing reaches Google Play; the plug-in sends
		// the consume request to the store.
		GooglePurchaseTemplate p = inventory.purchases.Find(x => x.SKU == SKU);
		if (p == null)
		{
			dispatch(ON_PRODUCT_CONSUMED, new BillingResult(BillingResult.BILLING_RESPONSE_RESULT_BILLING_UNAVAILABLE, Unavailable, new GooglePurchaseTemplate { SKU = SKU }));
			return;
		}
		inventory.purchases.Remove(p);
		dispatch(ON_PRODUCT_CONSUMED, new BillingResult(BillingResult.BILLING_RESPONSE_RESULT_OK, "Consumed", p));
	}
}

/// <summary>Google Cloud Messaging; no registration happens here, so registrationId stays empty.</summary>
public class GoogleCloudMessageService : UnionAssets.FLE.EventDispatcherBase
{
	static GoogleCloudMessageService _instance;
	public static GoogleCloudMessageService instance { get { return _instance ?? (_instance = new GoogleCloudMessageService()); } }

	public string registrationId { get; private set; }
}

/// <summary>A native message dialog; the text goes to the log.</summary>
public class AndroidMessage : UnionAssets.FLE.EventDispatcherBase
{
	public string title;
	public string message;

	public static AndroidMessage Create(string title, string message)
	{
		UnityEngine.Debug.Log("[AndroidMessage] " + title + ": " + message);
		var m = new AndroidMessage { title = title, message = message };
		return m;
	}
}
