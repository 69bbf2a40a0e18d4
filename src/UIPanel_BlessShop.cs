/*
 * Shop panel that lists items and drives purchases through TALNORELPayment. Each show resets the
 * pending purchase and requests the rebate ID list; that result arrives through Refresh_BlessList,
 * which rebuilds the grid from ShopManager.BlessInfoList when the flag is 0. BuyBless(int) stores
 * the rebate ID and sends a purchase request whose result comes back to payReturn. On success,
 * payReturn sends tracking events, requests the ID list again and runs a balance fetch followed by
 * a redeem. The redeem callback may show a notice.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using GOP;
using TORVITRO;
using GameMessage;

[UIPanelPrefab("Prefabs/UI/Store/Panel_BlessShop", "Anchor_Center")]
public class UIPanel_BlessShop : MonoBehaviour
{
	public	UIDraggablePanel		Shop_Bless_DragPanel;
	public  GameObject				Shop_Bless_Grid;
	public	GameObject				Shop_Bless_Prefab;

	PackageItemInfo		m_PremiumItemInfo = null;
    int m_rebateID = 0;
    private string m_productID = string.Empty;

	void Awake()
	{
		PanelRoot.Register<UIPanel_BlessShop>( this );
		UndoRoot.StackCommand( this, OnClick_Button_Close, false );
		
		// Uses onShowBegin rather than onShowFinished, so the list request starts while the panel
		// is still animating in.
		GetComponent<ShowHidePanel>().onShowBegin = begineStore;
	}
	private void begineStore()
    {
        m_productID = string.Empty;
        m_rebateID = 0;
        //상점목록을 새로 Get한다.
        TALNORELPayment.Instance.GetRebateIDList();
    }

    public void Refresh_BlessList(RebateIDsRet rtn)
    {
        StartCoroutine(Coroutine_Refresh(rtn));
    }
    /// <summary>
    /// Logs the flag and every returned ID; any non-zero flag leaves the current rows as they are.
    /// </summary>
    public IEnumerator Coroutine_Refresh(RebateIDsRet rtn)
    {
        Debug.Log("RebateIDsRet flag" + rtn.flag);
        foreach (int i in rtn.ids)
        {
            Debug.Log("RebateIDsRet ids" + i);
        }

        if (rtn.flag == 0)
        {
            yield return StartCoroutine(Coroutine_Refresh_BlessList(rtn.ids));
        }
        yield break;
    }
    /// <summary>
    /// Destroys the old rows first, then creates item data if ShopManager has none yet, then adds
    /// one prefab instance per BlessInfoList entry; ids holds the shop numbers the server returned.
    /// </summary>
    private IEnumerator Coroutine_Refresh_BlessList(List<int> ids)
    {
        yield return StartCoroutine(Coroutine_DeleteAllBlessList());

        if (ShopManager.instance.BlessInfoList.Count == 0)
            yield return StartCoroutine(ShopManager.instance.Coroutine_CreateGemInfoList());
        
        UIPanel panel = NGUITools.FindInParents<UIPanel>(Shop_Bless_DragPanel.gameObject);
        bool widgetsAreStatic = panel.widgetsAreStatic;
        panel.widgetsAreStatic = false;

        bool soldout = false;
        foreach (PackageItemInfo info in ShopManager.instance.BlessInfoList)
        {
            if (CheckNo(ids, (int)info.shop_no) == false)
            {
                soldout = true;
            }
        }

        GameObject itemInfo = null;
        foreach (PackageItemInfo info in ShopManager.instance.BlessInfoList)
        {
            itemInfo = NGUITools.AddChild(Shop_Bless_Grid, Shop_Bless_Prefab);
            if (soldout)
                itemInfo.GetComponent<UIBless_ShopItem>().IsSoldOut = true;
            itemInfo.GetComponent<UIBless_ShopItem>().info = info;
            itemInfo.GetComponent<UIBless_ShopItem>().UpdateInfo();
        }
        Shop_Bless_DragPanel.ResetPosition();
        Shop_Bless_Grid.GetComponent<UIGrid>().Reposition();
        panel.Refresh();
        panel.widgetsAreStatic = widgetsAreStatic;
    }
    /// <summary>
    /// Linear search that is true when checkShopNo appears in ids; an empty list gives false.
    /// </summary>
    private bool CheckNo(List<int> ids, int checkShopNo)
    {
        foreach (int id in ids)
        {
            if (id == checkShopNo)
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Returns without touching the panel when the grid is empty. Otherwise children are destroyed
    /// from last to first, so GetChild indexes stay valid during removal. DestroyImmediate removes
    /// them at once, so new rows never share the grid with rows still waiting to be destroyed.
    /// </summary>
    private IEnumerator Coroutine_DeleteAllBlessList()
    {
        int iChildCount = Shop_Bless_Grid.transform.childCount;

        if (iChildCount <= 0)
        {
            yield break;
        }

        UIPanel panel = NGUITools.FindInParents<UIPanel>(Shop_Bless_DragPanel.gameObject);
        bool widgetsAreStatic = panel.widgetsAreStatic;
        panel.widgetsAreStatic = false;

        for (int childIter = iChildCount - 1; childIter >= 0; childIter--)
        {
            Transform childTransform = Shop_Bless_Grid.transform.GetChild(childIter);
            if (childTransform == null)
                continue;

            GameObject child = childTransform.gameObject;
            if (child == null)
                continue;

            NGUITools.DestroyImmediate(child);
        }
        
        Shop_Bless_Grid.transform.DetachChildren();
        panel.widgetsAreStatic = widgetsAreStatic;

        yield break;
    }
	public void BuyBless(string i_storeProductId, int i_quantity, int i_bonusQuantity, int i_price, string i_shopType)
	{
		if( UITouchBlocker.TryLock( string.Empty ) == false )
			return;
	}


	private void OnClick_Button_Close()
	{
		PanelRoot.Hide<UIPanel_BlessShop>();
	}

    public void BuyBless(int rebateID)
    {
        if (UITouchBlocker.TryLock(string.Empty) == false)
            return;
        // A rebateID of 0 sends no request. Any other ID is kept in m_rebateID for payReturn to
        // read when the result arrives.
        if (rebateID == 0)
            return;
        m_rebateID = rebateID;
        TALNORELPayment.Instance.PurchaseRequest(rebateID, Player_Info.instance.CalsariaServerID,payReturn);
    }
    public void BuyBless(string productID)
    {
        if (UITouchBlocker.TryLock(string.Empty) == false)
            return;
        if (string.IsNullOrEmpty(productID))
            return;
    }

    public void payReturn(IAPPayRequestInfo paymentRet)
    {
        string message = string.Empty;
        message = "purchaseRetFlag : " + paymentRet.purchaseRetFlag;
        message += "\ntransaction_id : " + paymentRet.transaction_id;
        message += "\nproduct_id : " + paymentRet.product_id;
        message += "\npoint_amount : " + paymentRet.point_amount;
        message += "\nrole_id : " + paymentRet.role_id;
        message += "\nserver_id : " + paymentRet.server_id;
        message += "\nquantity : " + paymentRet.quantity;
        message += "\nvarItem : " + paymentRet.varItem;
        message += "\nmethod : " + paymentRet.method;

        // Only a RESULT_SUCCESS flag leads to tracking and a refresh; any other result does
        // nothing here.
        if (paymentRet.purchaseRetFlag == (int)ePaymentResultType.RESULT_SUCCESS)
        {
            // A CurrentGem of 0 counts as the first purchase. The event records the player level
            // and the Index of the last stage, or stage 0 when FindLastStageInfo returns null.
            // Example: level 12 at stage 34 gives "Level12 stage34".
            if(VIPManager.instance.CurrentGem == 0)
            {       
                StageManager.Stage _currentStage = WorldMapManager.instance.FindLastStageInfo();

                if (_currentStage != null)
                    PlatformService.instance.SendTrackingWithEvent("1st purchase stage", string.Format("Level{0} stage{1}",Player_Info.instance.Lv, _currentStage.Index));
                else
                    PlatformService.instance.SendTrackingWithEvent("1st purchase stage", string.Format("Level{0} stage{1}", Player_Info.instance.Lv, 0));
            }

            TALNORELPayment.Instance.GetRebateIDList();
            StartCoroutine(Coroutine_RedeemCheck());

            float currency = 0;
            // The tracked value depends on m_rebateID as set by BuyBless(int). IDs 1 to 3 each
            // send a fixed value with an event naming point_amount; any other ID sends no purchase
            // event.
            switch (m_rebateID)
            {
                case 1:
                    currency = 2.99f;
                    PlatformService.instance.SendTrackingWithEvent(string.Format("purchase {0} jade", paymentRet.point_amount), currency.ToString());
                    break;
                case 2:
                    currency = 4.99f;
                    PlatformService.instance.SendTrackingWithEvent(string.Format("purchase {0} jade", paymentRet.point_amount), currency.ToString());
                    break;
                case 3:
                    currency = 7.99f;
                    PlatformService.instance.SendTrackingWithEvent(string.Format("purchase {0} jade", paymentRet.point_amount), currency.ToString());
                    break;
                default:
                    break;
            }
        }
    }
    /// <summary>
    /// RedeemAll is called only after the balance fetch coroutine has completed.
    /// </summary>
    IEnumerator Coroutine_RedeemCheck()
    {
        yield return StartCoroutine(TALNORELPayment.Instance.Coroutine_GopGetBalance());
        TALNORELPayment.Instance.RedeemAll(OnRedeemCallback, Player_Info.instance.CalsariaServerID, 99999);
        yield break;
    }
    /// <summary>
    /// On success, the redeem result is shown in a notice and the ID list is requested again; the
    /// balance is fetched again whatever the flag.
    /// </summary>
    private void OnRedeemCallback(RedeemRet ret)
    {
        if (ret.flag == (int)ePaymentResultType.RESULT_SUCCESS)
        {
            StartCoroutine(PanelRoot.Show<UIPanel_FriendShipNotice>().Coroutine_Redeem(ret));
            TALNORELPayment.Instance.GetRebateIDList();
        }
        StartCoroutine(TALNORELPayment.Instance.Coroutine_GopGetBalance());
    }
}
