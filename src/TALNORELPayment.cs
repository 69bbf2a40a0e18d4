/*
 * Connects in-app purchase and rebate redemption requests to the Android plugin and turns the
 * plugin's JSON replies into result records. PurchaseRequest and RedeemAll store a callback and
 * call TALNORELMethods. Replies arrive as JSON strings at _SetPaymentResult, _SetRebateIDsInfo or
 * _SetRedeemInfo, which parse them into one of three static records and hand the record on. A
 * successful purchase seen by payDefaultHandler sends tracking events and refreshes the gem
 * balance from the server through Coroutine_GopGetBalance. The component is a name-found scene
 * singleton kept across scene loads.
 */
using System;

using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using SimpleJSON;

public class TALNORELPayment : MonoBehaviour
{
    protected static TALNORELPayment _instance;
    protected static bool _instanceConstructed = false;

    /// <summary>
    /// These records are static, so they are shared by every instance and overwritten field by
    /// field on each reply.
    /// </summary>
    private static TORVITRO.IAPPayRequestInfo _paymentRet;
    private static TORVITRO.RebateIDsRet _rebateIdsRet;
    private static TORVITRO.RedeemRet _redeemRet;

    /// <summary>
    /// _onPayment is cleared after each payment reply, while _onRedeemAll stays set until the next
    /// RedeemAll replaces it.
    /// </summary>
    private Action<TORVITRO.IAPPayRequestInfo> _onPayment;
    private Action<TORVITRO.RedeemRet> _onRedeemAll;
    private Action<TORVITRO.IAPPayRequestInfo> _onDefaultPayment;
    private Action<TORVITRO.IAPPayRequestInfo> _onOtherPayment;

    /// <summary>
    /// Initialize resets redeemRtnCode to 0. isRebateNotPremium can set isRedeem to false, but
    /// nothing here sets it to true.
    /// </summary>
    public int redeemRtnCode = 0;
    public bool isRedeem = false;
    /// <summary>
    /// Threshold for isRebateNotPremium: a nonzero rebate ID below 51 counts as not premium.
    /// </summary>
    private readonly int premiumRedeemItem = 51;

    /// <summary>
    /// Lazily binds to a scene object named "TALNORELPayment"; returns null until that object exists,
    /// and keeps it alive across scene loads once found.
    /// </summary>
    public static TALNORELPayment Instance {
        get {
            if (_instanceConstructed == false) {
                GameObject talnorelPayment = GameObject.Find("TALNORELPayment");
                if (talnorelPayment != null) {
                    DontDestroyOnLoad(talnorelPayment);
                    _instance = talnorelPayment.GetComponent<TALNORELPayment>();
                    _instance.Construct();
                    _instanceConstructed = true;
                }
            }
            return _instance;
        }
    }

    protected void Awake() {
        this.useGUILayout = false;
        this.Construct();
    }

    /// <summary>
    /// Same duplicate rule as the other scene singletons: once Instance has bound a copy, any other
    /// copy destroys its own GameObject.
    /// </summary>
    public void Construct() {
        if (_instanceConstructed) {
            // plugin is constructed and have one instance in memory
            // if this instance is not that instance, destroy itself
            if (_instance != this) {
                Destroy(this.gameObject);
            }
        }else{
            if (_instance == this) {
            }
        }
    }

    protected void OnDestroy() {
        // is this the instance in memory?
        if (_instance == this) {
            _instance = null;
        }
    }

    public void Initialize() {
        redeemRtnCode = 0;
        // Installs payDefaultHandler into both the default and the other handler slots.
        setDefaultHandler(payDefaultHandler);
        setOtherHandler(payDefaultHandler);
    }

    /// <summary>
    /// Only one purchase callback is held. A second request before the first reply replaces it, and
    /// the first reply then goes to the second callback.
    /// </summary>
    public void PurchaseRequest(long RebateID, int serverID, Action<TORVITRO.IAPPayRequestInfo> handler) {
        Debug.Log("PurchaseRequest RebateID " + RebateID + "    ServerID = "+ serverID);
        _onPayment = handler;
        TALNORELMethods.TALNORELPurchase(RebateID, serverID);
    }

    /// <summary>
    /// Builds a multi-line text with one "name : value" line per field in a fixed order;
    /// _SetPaymentResult uses it for its log line.
    /// </summary>
    public string GetPaymentRetStr(TORVITRO.IAPPayRequestInfo paymentRet) {
        string returnString = string.Empty;

        returnString = "purchaseRetFlag : " + paymentRet.purchaseRetFlag;
        returnString = returnString + "\ntransaction_id : " + paymentRet.transaction_id;
        returnString = returnString + "\nproduct_id : " + paymentRet.product_id;
        returnString = returnString + "\npoint_amount : " + paymentRet.point_amount;
        returnString = returnString + "\nrole_id : " + paymentRet.role_id;
        returnString = returnString + "\nserver_id : " + paymentRet.server_id;
        returnString = returnString + "\nquantity : " + paymentRet.quantity;
        returnString = returnString + "\nvarItem : " + paymentRet.varItem;
        returnString = returnString + "\nmethod : " + paymentRet.method;

        return returnString;
    }

    /// <summary>
    /// rebateIDsRet.ids must be non-null. An empty list leaves "ids : " as the last line. Example:
    /// flag 0 with ids [3, 12] gives "flag : 0\nids : \n    3\n    12".
    /// </summary>
    public string GetRebateIdsListRetStr(TORVITRO.RebateIDsRet rebateIDsRet) { 
        string returnString = string.Empty;
        returnString = "flag : " + rebateIDsRet.flag;
        
        returnString += "\nids : ";
        if (rebateIDsRet.ids.Count > 0) {

            foreach (int v in rebateIDsRet.ids) {
                returnString = returnString + "\n    " + v;
            }
        }

        return returnString;
    }

    /// <summary>
    /// Writes three indented lines per redeem item, and redeemItems must be non-null. An empty list
    /// ends the text at "redeemItems : ".
    /// </summary>
    public string GetRedeemAllRetStr(TORVITRO.RedeemRet redeemRet) {
        string returnString = string.Empty;

        returnString = "flag : " + redeemRet.flag;
        returnString = returnString + "\ntotalRedeemed : " + redeemRet.totalRedeemed;
        returnString += "\nredeemItems : ";

        for (int i = 0; i < redeemRet.redeemItems.Count; ++i) {
            returnString = returnString + "\n    rebateId : " + redeemRet.redeemItems[i].rebateId;
            returnString = returnString + "\n    remainingDays : " + redeemRet.redeemItems[i].remainingDays;
            returnString = returnString + "\n    appPoints : " + redeemRet.redeemItems[i].appPoints;
        }

        return returnString;
    }

    public TORVITRO.IAPPayRequestInfo GetPaymentRet() {
        return _paymentRet;
    }

    #region for JNI
    public void _SetPaymentResult(string result)
    {
        // Numeric fields go through StringUtility.Str2Int. Text fields take the node's string
        // value directly.
        JSONNode jsonNode = JSON.Parse(result);
        _paymentRet.purchaseRetFlag = StringUtility.Str2Int(jsonNode[TORVITRO.TALNORELStringKey.purchaseRetFlag]);
        _paymentRet.product_id = jsonNode[TORVITRO.TALNORELStringKey.productID];
        _paymentRet.transaction_id = jsonNode[TORVITRO.TALNORELStringKey.transactionID];
        _paymentRet.point_amount = StringUtility.Str2Int(jsonNode[TORVITRO.TALNORELStringKey.pointAmount]);
        _paymentRet.role_id = StringUtility.Str2Int(jsonNode[TORVITRO.TALNORELStringKey.roleID]);
        _paymentRet.server_id = StringUtility.Str2Int(jsonNode[TORVITRO.TALNORELStringKey.serverID]);
        _paymentRet.quantity = StringUtility.Str2Int(jsonNode[TORVITRO.TALNORELStringKey.quantity]);
        _paymentRet.varItem = jsonNode[TORVITRO.TALNORELStringKey.varItem];
        _paymentRet.method = jsonNode[TORVITRO.TALNORELStringKey.method];
        // The values are logged before the callback, so they appear even if the callback throws.
        Debug.Log("payment result : "+GetPaymentRetStr(_paymentRet));

        try
        {
            if (_onPayment != null)
                _onPayment(_paymentRet);
        }
        catch (Exception ex)
        {
            Debug.LogException(ex);
        }
		// This is cleared after the try, so it is dropped even when the callback threw. A later
		// reply without a new PurchaseRequest reaches no callback.
		_onPayment = null;
	}

    public void GetRebateIDList() {
        TALNORELMethods.TALNORELGetRebateIDList();
    }

    /// <summary>
    /// Callers pass serverID before rebateID, and this swaps them for TALNORELRedeemAll, which
    /// takes the rebate first. When rebateID is omitted, 99999 is sent unchanged.
    /// </summary>
    public void RedeemAll(Action<TORVITRO.RedeemRet> handler, int serverID, int rebateID = 99999) {
        _onRedeemAll = handler;
        TALNORELMethods.TALNORELRedeemAll(rebateID, serverID);
    }


    /// <summary>
    /// The list reaches the UI only if PanelRoot currently holds a UIPanel_BlessShop. Otherwise the
    /// result is dropped, because GetRebateIDList takes no callback.
    /// </summary>
    public void OnCallbackRebateIDList(TORVITRO.RebateIDsRet rtn)
    {
        if (PanelRoot.Contains<UIPanel_BlessShop>())
        {
            PanelRoot.Get<UIPanel_BlessShop>().Refresh_BlessList(rtn);
        }
    }

    public void _SetRebateIDsInfo(string result)
    {
        JSONNode jsonNode = JSON.Parse(result);

        _rebateIdsRet.flag = StringUtility.Str2Int(jsonNode[TORVITRO.TALNORELStringKey.flag]);
        JSONNode idsNode = jsonNode[TORVITRO.TALNORELStringKey.ids];
        JSONArray idArray = idsNode.AsArray;
        List<int> idList = new List<int>();
        if (idArray.Count > 0)
        {
            // Each element is read with AsInt, so the list keeps the JSON order.
            for (int i = 0; i < idArray.Count; ++i)
            {
                int v = idArray[i].AsInt;
                idList.Add(v);
            }
        }
        // A new list object replaces the previous one on each reply instead of being appended to.
        _rebateIdsRet.ids = idList;

        try
        {
            OnCallbackRebateIDList(_rebateIdsRet);
        }
        catch (Exception ex)
        {
            Debug.LogException(ex);
        }
    }

    public void _SetRedeemInfo(string result) {
        JSONNode jsonNode = JSON.Parse(result);

        _redeemRet.flag = StringUtility.Str2Int(jsonNode[TORVITRO.TALNORELStringKey.flag]);
        _redeemRet.totalRedeemed = StringUtility.Str2Int(jsonNode[TORVITRO.TALNORELStringKey.totalRedeemed]);

        List<TORVITRO.RedeemItem> redeemItems = new List<TORVITRO.RedeemItem>();
        JSONNode redeemItemsJsonNode = jsonNode[TORVITRO.TALNORELStringKey.redeemItems];
        int count = redeemItemsJsonNode.Count;

        for (int i = 0; i < count; ++i) { 
            JSONNode itemJsonNode = redeemItemsJsonNode[i];
            // Null entries are skipped, so redeemItems can be shorter than the JSON array.
            if (itemJsonNode == null)
                continue;

            TORVITRO.RedeemItem item = new TORVITRO.RedeemItem();
            item.rebateId = StringUtility.Str2Int(itemJsonNode[TORVITRO.TALNORELStringKey.rebateId]);
            item.remainingDays = StringUtility.Str2Int(itemJsonNode[TORVITRO.TALNORELStringKey.remainingDays]);
            item.appPoints = StringUtility.Str2Int(itemJsonNode[TORVITRO.TALNORELStringKey.appPoints]);

            redeemItems.Add(item);
        }

        _redeemRet.redeemItems = redeemItems;

        // The records are built whatever the flag is, but remaining days are saved only when flag
        // is 0. Example: rebateId 7 for User_no 123 writes remainingDays under
        // "RebateRemindDays7_123".
        if (_redeemRet.flag == 0)
        {
            foreach (TORVITRO.RedeemItem item in _redeemRet.redeemItems)
            {
                string remainStr = "RebateRemindDays"+item.rebateId+"_" + Player_Info.instance.User_no;
                PlayerPrefs.SetInt(remainStr, item.remainingDays);
            }
        }

        try
        {
            // The callback receives the record whether or not flag was 0, and _onRedeemAll is not
            // cleared here.
            if (_onRedeemAll != null)
                _onRedeemAll(_redeemRet);
        }
        catch (Exception ex)
        {
            Debug.LogException(ex);
        }
    }
    #endregion

    public void setDefaultHandler(Action<TORVITRO.IAPPayRequestInfo> handler) {
        _onDefaultPayment = handler;
    }
    public void setOtherHandler(Action<TORVITRO.IAPPayRequestInfo> handler) {
        _onOtherPayment = handler;
    }

    public void payDefaultHandler(TORVITRO.IAPPayRequestInfo paymentRet) {
        string returnString = string.Empty;

        returnString = "purchaseRetFlag : " + paymentRet.purchaseRetFlag;
        returnString = returnString + "\ntransaction_id : " + paymentRet.transaction_id;
        returnString = returnString + "\nproduct_id : " + paymentRet.product_id;
        returnString = returnString + "\npoint_amount : " + paymentRet.point_amount;
        returnString = returnString + "\nrole_id : " + paymentRet.role_id;
        returnString = returnString + "\nserver_id : " + paymentRet.server_id;
        returnString = returnString + "\nquantity : " + paymentRet.quantity;
        returnString = returnString + "\nvarItem : " + paymentRet.varItem;
        returnString = returnString + "\nmethod : " + paymentRet.method;

        if (paymentRet.purchaseRetFlag == (int)TORVITRO.PurchaseRetFlag.SUCCESS)
        {
			// This check runs before the balance refresh below. CurrentGem is reassigned only
			// after that coroutine's first yield, so the value here is still the one from before
			// this purchase. When it is zero, the "1st purchase stage" event is sent with the
			// level and the last stage index, or stage 0 when no stage is found.
			if(VIPManager.instance.CurrentGem == 0) {
				StageManager.Stage stage = WorldMapManager.instance.FindLastStageInfo();
				if(stage != null) {
					PlatformService.instance.SendTrackingWithEvent("1st purchase stage", "Level"+Player_Info.instance.Lv+ " stage"+stage.Index);
				} else {
					PlatformService.instance.SendTrackingWithEvent("1st purchase stage", "Level"+Player_Info.instance.Lv+ " stage"+0);
				}
			}
			StartCoroutine(Coroutine_GopGetBalance());
            float fPaid = 0;
            // Only these six point amounts produce a purchase event. Example: point_amount 330
            // sends "purchase 330 jade" with value "29.99". Any other amount sends no purchase
            // event.
            switch (paymentRet.point_amount)
            {
                case 30:
                    fPaid = 2.99f;
                    PlatformService.instance.SendTrackingWithEvent(string.Format("purchase {0} jade", paymentRet.point_amount), fPaid.ToString());
                    break;
                case 100:
                    fPaid = 9.99f;
                    PlatformService.instance.SendTrackingWithEvent(string.Format("purchase {0} jade", paymentRet.point_amount), fPaid.ToString());
                    break;
                case 330:
                    fPaid = 29.99f;
                    PlatformService.instance.SendTrackingWithEvent(string.Format("purchase {0} jade", paymentRet.point_amount), fPaid.ToString());
                    break;
                case 560:
                    fPaid = 49.99f;
                    PlatformService.instance.SendTrackingWithEvent(string.Format("purchase {0} jade", paymentRet.point_amount), fPaid.ToString());
                    break;
                case 800:
                    fPaid = 69.99f;
                    PlatformService.instance.SendTrackingWithEvent(string.Format("purchase {0} jade", paymentRet.point_amount), fPaid.ToString());
                    break;
                case 1200:
                    fPaid = 99.99f;
                    PlatformService.instance.SendTrackingWithEvent(string.Format("purchase {0} jade", paymentRet.point_amount), fPaid.ToString());
                    break;
            };
        }
    }


    public void Debug_GopGetBalance()
    {
        StartCoroutine(Coroutine_GopGetBalance());
    }

    /// <summary>
    /// Builds the request with the stored access token, the OS type as client type, and role and
    /// server IDs of 0. It then waits on the encrypted service call before reading the response.
    /// </summary>
    public IEnumerator Coroutine_GopGetBalance()
    {
        WebServiceFacade<Cash> webFacade = new WebServiceFacade<Cash>();
        webFacade.Service.EShdValue = CryptoFacade._header;
        CryptoFacade.serviceMethod<GetBalanceResponse, GetBalanceRequest> smb = new CryptoFacade.serviceMethod<GetBalanceResponse, GetBalanceRequest>(webFacade.Service.GopGetBalance);
        CryptoFacade.encryptServiceMethod encryptMethodBegin = new CryptoFacade.encryptServiceMethod(webFacade.Service.BeginSP_CALL_RAW);
        CryptoFacade.encryptServiceMethodEnd encryptMethodEnd = new CryptoFacade.encryptServiceMethodEnd(webFacade.Service.EndSP_CALL_RAW);

        GetBalanceRequest gbr = new GetBalanceRequest();
        gbr.access_token = Player_Info.instance.CalsariaLoginInfo.token[(int)AUTH_TOKEN.CALSARIA].value;
        gbr.client_type = (byte)TORVITRO.AppEnvironment.OSType;
        gbr.app_role_id = 0;
        gbr.app_server_id = 0;


        CoroutineExention.Coroutine<GetBalanceResponse> arEncrypt = CryptoFacade.EncryptCallServiceEx<GetBalanceResponse, GetBalanceRequest, Cash>
            (webFacade, smb, encryptMethodBegin, encryptMethodEnd, gbr);

        yield return arEncrypt.coroutine;
        GetBalanceResponse result = arEncrypt.Value;

        if (string.IsNullOrEmpty(result.error))
        {
            // Gem receives the point balance, while CurrentGem receives total_topup rather than
            // the balance.
            Player_Info.instance.Gem = result.point;
            VIPManager.instance.CurrentGem = (int)result.total_topup;
            // The grade check runs only when the stored VIP grade differs from the step for the
            // current value, and this coroutine waits for it to finish.
            if ((int)VIPManager.instance.Vip_grade != VIPManager.instance.GetCurrentStep().Step)
            {
                yield return StartCoroutine(VIPManager.instance.Coroutine_Vip_Grade_Check());
            }
        }
        else
        {
            // On error, shows the localized purchase message with the server error in brackets on
            // a second line. Gem and CurrentGem are left unchanged.
            PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(string.Format("{0}\n[{1}]", LocaleString.Find("Lobby.Billing.Payment.BuyGem"), result.error));
        }
        Debug.Log("Update GetBalnace");
        yield break;
    }

    /// <summary>
    /// Uses the same call pattern as Coroutine_GopGetBalance, but calls the debug send-point
    /// service with amount and the open ID, then sets Gem from point_balance.
    /// </summary>
    public IEnumerator Coroutine_GopGetBalanceDebug(uint amount)
    {
        Debug.Log(string.Format("Coroutine_GopGetBalanceDebug = [{0}]   amount=[{1}]",
            TORVITRO.AppEnvironment.OSType, amount));
        WebServiceFacade<Cash> webFacade = new WebServiceFacade<Cash>();
        webFacade.Service.EShdValue = CryptoFacade._header;
        CryptoFacade.serviceMethod<SendPointResponse, SendPointRequest> smb = new CryptoFacade.serviceMethod<SendPointResponse, SendPointRequest>(webFacade.Service.GopSendPointDebug);
        CryptoFacade.encryptServiceMethod encryptMethodBegin = new CryptoFacade.encryptServiceMethod(webFacade.Service.BeginSP_CALL_RAW);
        CryptoFacade.encryptServiceMethodEnd encryptMethodEnd = new CryptoFacade.encryptServiceMethodEnd(webFacade.Service.EndSP_CALL_RAW);

        SendPointRequest spr = new SendPointRequest();
        spr.access_token = Player_Info.instance.CalsariaLoginInfo.token[(int)AUTH_TOKEN.CALSARIA].value;
        spr.client_type = (byte)TORVITRO.AppEnvironment.OSType;
        spr.open_id = Player_Info.instance.CalsariaLoginInfo.openID;
        spr.point_amount = amount;
        spr.app_role_id = 0;
        spr.app_server_id = 0;


        CoroutineExention.Coroutine<SendPointResponse> arEncrypt = CryptoFacade.EncryptCallServiceEx<SendPointResponse, SendPointRequest, Cash>
            (webFacade, smb, encryptMethodBegin, encryptMethodEnd, spr);

        yield return arEncrypt.coroutine;
        SendPointResponse result = arEncrypt.Value;

        if (string.IsNullOrEmpty(result.error))
        {
            Player_Info.instance.Gem = result.point_balance;
            PanelRoot.Show<UIPanel_Message_Notice>().ShowMessage("Add JamStone!! for QA");

            Debug.Log(string.Format("Coroutine_GopGetBalanceDebug error={0}   point_balance={1}    result={2}    nonce={3}", 
                                    result.error, result.point_balance, result.result, result.nonce));
        }
        else
        {
            PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(string.Format("{0}\n[{1}]", LocaleString.Find("Lobby.Billing.Payment.BuyGem"), result.error));
        }
        yield break;
    }

    /// <summary>
    /// Returns true when any item has a nonzero rebateId below 51. Example: rebate IDs [0, 60, 12]
    /// give true because of 12, while [0, 60] give false and reset isRedeem to false.
    /// </summary>
    public bool isRebateNotPremium(TORVITRO.RedeemRet ret)
    {
        bool notPremium = false;
        foreach (TORVITRO.RedeemItem item in ret.redeemItems)
        {
            if (item.rebateId != 0 && item.rebateId < premiumRedeemItem)
            {
                notPremium = true;
            }
        }
        if (notPremium == false)
        {
            isRedeem = false;
        }
        Debug.Log("isRebateNotPremium = " + notPremium);
        return notPremium;
    }

}
