/*
 * Test panel that wires buttons to payment, guest-binding, rebate, redeem and social-share SDK
 * calls, and writes each outcome into one result label. Purchase and redeem requests pass the
 * current server ID from Player_Info along with a callback that formats the returned fields. Only
 * a purchase whose flag is 0 goes on to refresh the balance. Share buttons first write their own
 * name to the label, which stays until OnShare replaces it with the SDK result.
 */
using UnityEngine;

[UIPanelPrefab("Prefabs/UI/Panel_CalsariaSNS", "Anchor_Center")]
public class UIPanel_CalsariaSNS : MonoBehaviour
{
	/// <summary>
	/// Shared output for every callback and button here; each new result replaces the previous text
	/// rather than appending to it.
	/// </summary>
	public UILabel Label_Result ;

	#region 유니티 엔진 CallBack
	private void Awake()
	{
		PanelRoot.Register<UIPanel_CalsariaSNS>(this);
		// Registering in Awake makes the panel reachable through PanelRoot and puts it on the undo
		// stack before its first frame.
		UndoRoot.StackPanel<UIPanel_CalsariaSNS>(this, false);
	}

	private void Start()
	{	
	}


	#endregion // 유니티 엔진 CallBack


	#region Bottom Button Event
	private void OnClick_Button_Close()
	{
		PanelRoot.Hide(this);
	}
	#endregion // 이벤트 받은 것들..

	#region SDK 결제 처리 함수
	/// <summary>
	/// The three purchase buttons differ only in the product ID they pass: 1 here, 2 in the next
	/// handler and 0 in OnClick_Button_Purchase.
	/// </summary>
	private void OnClick_Button_PurchaseRebate1()
	{
		TALNORELPayment.Instance.PurchaseRequest(1L,//productId,
		                              Player_Info.instance.CalsariaServerID, //serverID,
		                              payReturn);
	}

	private void OnClick_Button_PurchaseRebate2()
	{
		TALNORELPayment.Instance.PurchaseRequest(2L,//productId,
		                              Player_Info.instance.CalsariaServerID, //serverID,
		                              payReturn);
	}

	private void OnClick_Button_Purchase()
	{
		TALNORELPayment.Instance.PurchaseRequest(0L , //productId,
		                              Player_Info.instance.CalsariaServerID, //serverID,
		                              payReturn);
	}

	/// <summary>
	/// Builds one line per field of the payment result, then logs it and shows it. This happens for
	/// every flag value, so failed purchases are displayed too.
	/// </summary>
	public void payReturn(TORVITRO.IAPPayRequestInfo paymentRet)
	{
		string strOut = string.Empty;
		strOut = "purchaseRetFlag : " + paymentRet.purchaseRetFlag.ToString();
		strOut += "\ntransaction_id : " + paymentRet.transaction_id;
		strOut += "\nproduct_id : " + paymentRet.product_id;
		strOut += "\npoint_amount : " + paymentRet.point_amount.ToString();
		strOut += "\nrole_id : " + paymentRet.role_id.ToString();
		strOut += "\nserver_id : " + paymentRet.server_id.ToString();
		strOut += "\nquantity : " + paymentRet.quantity.ToString();
		strOut += "\nvarItem : " + paymentRet.varItem;
		strOut += "\nmethod : " + paymentRet.method;
		
		UnityEngine.Debug.Log("IAPPayRequestInfo = "+strOut);
		Label_Result.text = strOut;

		// A flag of 0 is the only case treated as success; any other value ends after the display.
		if(0 == paymentRet.purchaseRetFlag)
		{
			UnityEngine.Debug.Log("purchase Success");
			// The balance fetch runs as a coroutine on this panel, so it stops if this GameObject
			// is disabled or destroyed.
			StartCoroutine(TALNORELPayment.Instance.Coroutine_GopGetBalance());
		}
	}
	#endregion //SDK 결제 처리 함수

	#region SDK Login Check
    private void OnClick_Button_PlatformSession()
	{
		// The session request passes no callback, so its outcome never reaches Label_Result; only
		// the bind request below passes OnGetBindGuest.
		TALNORELGuestBind.Instance.TALNORELGetPlatformSession( 1,TORVITRO.AppEnvironment.AppKey ) ;
	}

    private void OnClick_Button_BindGuest()
	{
		TALNORELGuestBind.Instance.TALNORELBindGuest( 1,TORVITRO.AppEnvironment.AppKey, OnGetBindGuest);
	}

	/// <summary>
	/// Formatting of the login result is left to GetLoginRetStr; the raw object is only logged.
	/// </summary>
	protected void OnGetBindGuest(TORVITRO.LoginRet ret)
	{
		UnityEngine.Debug.Log("#OnGetPlatformSession result = "+ret);	
		string strOut = TALNORELGuestBind.Instance.GetLoginRetStr(ret);

		Label_Result.text = strOut;
	}


	#endregion

	#region Rebate174
	private void OnClick_Button_RebateIdList()
	{
		TALNORELPayment.Instance.GetRebateIDList();
	}
	#endregion // Rebate174

	#region Redeem Process
	/// <summary>
	/// The two redeem buttons share OnRedeemCallback and differ only in the last argument, which is
	/// 99999 here and 1 below.
	/// </summary>
	private void OnClick_Button_Redeem()
	{
		TALNORELPayment.Instance.RedeemAll(OnRedeemCallback,Player_Info.instance.CalsariaServerID, 99999);
	}

	private void OnClick_Button_Redeem1()
	{
		TALNORELPayment.Instance.RedeemAll(OnRedeemCallback,Player_Info.instance.CalsariaServerID, 1);
	}

	private void OnRedeemCallback(TORVITRO.RedeemRet rtn)
	{
		UnityEngine.Debug.Log("OnRedeemCallback");
		Label_Result.text = TALNORELPayment.Instance.GetRedeemAllRetStr(rtn);
	}


	#endregion // Redeem Process

	#region SNS Process
	private void OnClick_Button_SendGame()
	{
		Label_Result.text = "OnClick_Button_SendGame";
		GOPUSNS.Instance.SendGame(OnShare,
		                          "title",
		                          "description",
		                          "mediaTagUnset");
	}
	
	private void OnClick_Button_SendLink()
	{
		Label_Result.text = "OnClick_Button_SendLink";

		// The argument order differs from SendGame: the media tag comes first, followed by the
		// link and then the text fields.
		GOPUSNS.Instance.SendLink(OnShare,
		                          "mediaTagUnset",
                                "http://www.calsaria.com",
		                          "title",
		                          "caption",
		                          "description",
		                          "mediaUrl");
	}
	
	private void OnClick_Button_SendPhoto()
	{
		Label_Result.text = "OnClick_Button_SendPhoto";

		GOPUSNS.Instance.SendMedia(OnShare,
		                           0,
		                           "mediaTagUnset");
	}
	
	private void OnClick_Button_SendPhotoBuzz()
	{
		Label_Result.text = "OnClick_Button_SendPhotoBuzz";

		GOPUSNS.Instance.SendMedia(OnShare,
		                           1,
		                           "mediaTagUnset");
	}
	
	private void OnClick_Button_InviteFBFriend()
	{
		Label_Result.text = "OnClick_Button_InviteFBFriend";
		GOPUSNS.Instance.SendLinkFB(OnShare,
		                          "title",
		                          "caption",
		                          "description",
		                          "http://www.calsaria.com",                            
		                          "http://goo.gl/yb3sc8");
	}
	
	/// <summary>
	/// Go by the calls, not the names: this button invokes SendMediaFB, and
	/// OnClick_Button_SendFBPhoto invokes InviteFBFriend.
	/// </summary>
	private void OnClick_Button_SendFBLink()
	{		
		Label_Result.text = "OnClick_Button_SendFBLink";
		GOPUSNS.Instance.SendMediaFB(OnShare, "mediaTagUnset");
	}
	
	private void OnClick_Button_SendFBPhoto()
	{
		Label_Result.text = "OnClick_Button_SendFBPhoto";

		GOPUSNS.Instance.InviteFBFriend(OnShare,
		                                "message unset",
		                                "title unset");
	}
	
	/// <summary>
	/// Shared callback for every share button; the raw result string replaces the pending button
	/// name in the label.
	/// </summary>
	protected void OnShare(string result)
	{
		UnityEngine.Debug.Log("#OnShare result = "+result);	
		Label_Result.text = result;
	}

	#endregion // SNS Process
}
