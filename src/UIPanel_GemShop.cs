/*
 * Gem shop panel. Showing the panel fills a draggable grid with one item per ShopItemInfo, and
 * loads that list from ShopManager first if it is empty. BuyGem takes the touch lock, stores the
 * quantity and price, and requests a payment whose result arrives in payReturn. On success,
 * payReturn sends first-purchase and per-package tracking events and refreshes the balance. A
 * separate coroutine checks Google Play for unconsumed purchases and records the first one after
 * the player dismisses a notice.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[UIPanelPrefab("Prefabs/UI/Store/Panel_GemShop", "Anchor_Center")]
public class UIPanel_GemShop : MonoBehaviour
{
    #region public member
    public UIDraggablePanel Shop_Gem_DragPanel;
    public GameObject Shop_Gem_Grid;
    public GameObject Shop_Gem_Prefab;
    public GameObject Shop_Gem_Prefab_Android;
    #endregion // public member

	#region private member
    private int m_quantity = 0;
    private int m_price = 0;

    
    #endregion // private member
    
    #region 코루틴 함수
    /// <summary>
    /// Items are built only once per panel instance: if the grid already has children, they are
    /// kept and only the scroll position is reset.
    /// </summary>
    private IEnumerator Coroutine_Refresh_GemList()
    {
        if (0 < Shop_Gem_Grid.transform.childCount)
        {
            Shop_Gem_DragPanel.ResetPosition();
            yield break;
        }

        // 첨에는 있을꺼야..
        if (ShopManager.instance.GemInfoList.Count == 0)
        {
            // Waits for ShopManager to build the list before iterating, so an empty list on first
            // open still produces items.
            yield return StartCoroutine(ShopManager.instance.Coroutine_CreateGemInfoList());
        }

        UIPanel panel = NGUITools.FindInParents<UIPanel>(Shop_Gem_DragPanel.gameObject);
        bool widgetsAreStatic = panel.widgetsAreStatic;
        // Static widgets are switched off while children are added, and the saved setting is
        // restored after Refresh.
        panel.widgetsAreStatic = false;
                       
        // 아이템들 추가..
        GameObject itemInfo = null;
        foreach (ShopItemInfo item in ShopManager.instance.GemInfoList)
        {
            // Shop Gem 프리땝 추가..
            itemInfo = NGUITools.AddChild(Shop_Gem_Grid, Shop_Gem_Prefab);
            // Each item gets its ShopItemInfo before UpdateInfo is called on the same component,
            // in list order.
            itemInfo.GetComponent<UIGem_ShopItem>().shopItemInfo = item;

            // 정보 업데이트..
            itemInfo.GetComponent<UIGem_ShopItem>().UpdateInfo();
        }
                        
        // 그리드 리포지션 해줘야지..
        Shop_Gem_DragPanel.ResetPosition();
        // Reposition runs once, after every item has been added, to lay out all the new children
        // together.
        Shop_Gem_Grid.GetComponent<UIGrid>().Reposition();
        
        panel.Refresh();
        panel.widgetsAreStatic = widgetsAreStatic;
    }
    #endregion // 코루틴 함수
    
    #region 유니티 엔진 CallBack
    private void Awake()
    {
        PanelRoot.Register<UIPanel_GemShop>(this);
        UndoRoot.StackCommand<UIPanel_GemShop>(this, new UndoRoot.UndoCommand(OnClick_Button_Close), false);
        // The refresh starts at the beginning of each show animation rather than in Awake. The
        // childCount check keeps later shows from adding duplicate items.
        GetComponent<ShowHidePanel>().onShowBegin = new ShowHidePanel.onEventHandler(begineStore);
    }

    private void begineStore()
    {
        StartCoroutine(Coroutine_Refresh_GemList());
    }
    #endregion
    
    #region 구글 결제 로직
    /// <summary>
    /// The guest-login warning is shown first. If Google Play still reports unconsumed purchases, a
    /// notice follows, and its hide-finished handler is replaced with OnPurchasedItemConsumeOk.
    /// </summary>
    private IEnumerator CheckPurchasedItem()
    {
        if (GameOption.isGuestLogin) {
            PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Shop.GuestLogin.Wanning"));
        }
        GooglePurchaseTemplate[] purchased = MarketService.instance.googlePlay.CheckRemainInAppPurchased();
        if (purchased.Length > 0)
        {
            PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString("Shop.PurchasedRemain");
            PanelRoot.Get<UIPanel_Message_Confirm>().gameObject.GetComponent<UIShowHidePanelAlphaScale>().onHideFinished = new ShowHidePanel.onEventHandler(OnPurchasedItemConsumeOk);
        }

        yield break;
    }

    private void OnPurchasedItemConsumeOk()
    {
        GooglePurchaseTemplate[] purchased = MarketService.instance.googlePlay.CheckRemainInAppPurchased();

        // Only the first remaining purchase is passed on, with an empty last argument; any others
        // remain until this check runs again.
        if (purchased.Length > 0)
            StartCoroutine(
                            ShopManager.instance.OnPurchasedRecord_Google(purchased[0].SKU
                                                    , purchased[0].developerPayload
                                                    , purchased[0].orderId
                                                    , purchased[0].purchaseData
                                                    , purchased[0].signature
                                                    , string.Empty));
    }
    #endregion // 구글 결제 로직
    
    #region Public Event Callback
    public void BuyGem( string i_storeProductId, int i_quantity, int i_bonusQuantity, int i_price, string i_shopType)
    {
        // If the touch lock cannot be taken, the call returns without storing values or sending a
        // request.
        if (!UITouchBlocker.TryLock(""))
            return;
        // The stored quantity includes the bonus: 100 plus a 10 bonus stores 110.
        m_quantity = i_quantity + i_bonusQuantity;
        m_price = i_price;

		TALNORELPayment.Instance.PurchaseRequest(0L , //productId,
		                              Player_Info.instance.CalsariaServerID, //serverID,
		                              payReturn);
    }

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

		// Results with a flag other than 0 are only logged; unlike the SNS panel, nothing is shown
		// on screen here.
		if(0 == paymentRet.purchaseRetFlag)
		{
			UnityEngine.Debug.Log("purchase Success panel_gemshop " + paymentRet.point_amount);
            StageManager.Stage stage = null;
            // A current gem count of 0 is treated as the first purchase. The event records the
            // player level and the last stage index, or 0 when no stage is found.
            if (VIPManager.instance.CurrentGem == 0)
            {
                stage = WorldMapManager.instance.FindLastStageInfo();
                if (stage != null)
                    PlatformService.instance.SendTrackingWithEvent("1st purchase stage", "Level" + Player_Info.instance.Lv + " stage" + stage.Index);
                else
                    PlatformService.instance.SendTrackingWithEvent("1st purchase stage", "Level" + Player_Info.instance.Lv + " stage" + 0);
            }

			StartCoroutine(TALNORELPayment.Instance.Coroutine_GopGetBalance());
            float price = 0.0f;
            // Maps the received point amount to a tracked price. For example, 330 points sends
            // "purchase 330 jade" with "29.99". Amounts not listed send no purchase event.
            switch (paymentRet.point_amount)
            {
                case 30:
                    price = 2.99f;
                    PlatformService.instance.SendTrackingWithEvent(string.Format("purchase {0} jade", paymentRet.point_amount), price.ToString());

                    break;
                case 100:
                    price = 9.99f;
                    PlatformService.instance.SendTrackingWithEvent(string.Format("purchase {0} jade", paymentRet.point_amount), price.ToString());
                    break;
                case 330:
                    price = 29.99f;
                    PlatformService.instance.SendTrackingWithEvent(string.Format("purchase {0} jade", paymentRet.point_amount), price.ToString());

                    break;
                case 560:
                    price = 49.99f;
                    PlatformService.instance.SendTrackingWithEvent(string.Format("purchase {0} jade", paymentRet.point_amount), price.ToString());

                    break;
                case 800:
                    price = 69.99f;
                    PlatformService.instance.SendTrackingWithEvent(string.Format("purchase {0} jade", paymentRet.point_amount), price.ToString());
                    break;
                case 1200:
                    price = 99.99f;
                    PlatformService.instance.SendTrackingWithEvent(string.Format("purchase {0} jade", paymentRet.point_amount), price.ToString());
                    break;
                default:
                    break;

            }

		}
    }

    #endregion
    
    #region Button Event Callback
    /// <summary>
    /// Hides through the type-based PanelRoot call; Awake also stacks this method as the undo
    /// command.
    /// </summary>
    private void OnClick_Button_Close()
    {
        PanelRoot.Hide<UIPanel_GemShop>();
    }

   
    
    #endregion
}
