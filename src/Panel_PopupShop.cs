/*
 * Drives a popup shop panel. Coroutine_Open looks up an item by index through CRMManager and fills
 * the price label and texture. The close and buy buttons each go through a YesNo confirmation
 * dialog. Confirming close logs a CLOSE popup event and then hides the panel. Confirming buy
 * checks the gem balance and either runs the gem purchase or swaps in a gem-shortage dialog that
 * can open the gem shop. Coroutine_Buy looks up the index stored by Coroutine_Open, so Open must
 * run first.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[UIPanelPrefab("Prefabs/UI/PopupShop/Panel_PopupShop", "Anchor_Center")]
public class Panel_PopupShop : MonoBehaviour
{
    int ShopIndex;

    public UILabel Label_Price;
    public UITextureFromAssetBundle shopTexture;

    void Awake()
    {
        PanelRoot.Register<Panel_PopupShop>(this);

        // The Android back key runs OnClickOk, so backing out skips the confirmation dialog and
        // goes straight to the logged close.
        UndoRoot.StackCommand(this, OnClickOk); // Android Back키
    }
    public IEnumerator Coroutine_Open(int i_Index)
    {
        ShopIndex = i_Index;
        CRMManager.instance.ShopIndex = i_Index;
        PopupShopItemInfo info =    CRMManager.instance.FindCRMInfo(this.ShopIndex);

        // On a missing item the label and texture keep whatever they showed before, and no
        // purchase time is recorded.
        if (info == null)
        {
            DebugEditor.Log("Coroutine_Open null");
            yield break;
        }

        // The format "#,0" groups thousands with no decimals, so a price of 12345 shows as 12,345
        // followed by the localized suffix.
        Label_Price.text = info.Price.ToString("#,0") + LocaleString.Find("Lobby.PopupShop.PriceMsg");

        string spriteName = string.Copy(info.ImgUrl);
        shopTexture.spriteName = spriteName;

        DebugEditor.Log("Coroutine_Open");

        CRMManager.instance.SetPurchaseTime(info.ShopNo);
        yield break;
    }
    void OnClick_Button_Close()
    {
        PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(LocaleString.Find("Lobby.PopupShop.Msg"), OnClickOk, null, LocaleString.Find("Common.OK"), LocaleString.Find("Common.Cancel"));
    }
    void OnClickOk()
    {
        StartCoroutine(Coroutine_Exit());

    }
    IEnumerator Coroutine_Exit()
    {

        yield return StartCoroutine(CRMManager.instance.Coroutine_P_POPUP_EVENT_LOG_C(CRMManager.PopupOpenResult.CLOSE, 0));
        
        PanelRoot.Hide(this);
    }

    void OnClick_Button_Buy()
    {
        if (!UITouchBlocker.TryLock(string.Empty))	// Lock Touch.
            return;

        PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(LocaleString.Find("Lobby.PopupShop.Msg.Buy"), OnClickBuy, null, LocaleString.Find("Common.OK"), LocaleString.Find("Common.Cancel"));
    }

    void OnClickBuy()
    {
        StartCoroutine(Coroutine_Buy());
    }

    IEnumerator Coroutine_Buy()
    {
        PopupShopItemInfo info = CRMManager.instance.FindCRMInfo(this.ShopIndex);

        if (info == null)
        {
            PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.PopupShop.ProductId"));
            yield break;
        }

        //Gem이부족하면 구매창이 뜯다.
        if ((long)Player_Info.instance.Gem < info.Price)
        {
            // Any open YesNo dialog, such as the buy confirmation, is hidden first. The loop then
            // waits frame by frame until PanelRoot no longer reports one, so the shortage dialog
            // is shown only after the old one is gone.
            if(PanelRoot.Contains<UIPanel_Message_YesNo>())
                PanelRoot.Hide<UIPanel_Message_YesNo>();

            while(true)
            {
                yield return new WaitForEndOfFrame();
                if(!PanelRoot.Contains<UIPanel_Message_YesNo>())
                    break;
            }

            PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(LocaleString.Find("Shop.GemShortageBuyGem"), OnOpenGemShop, null, LocaleString.Find("Common.Yes"), LocaleString.Find("Common.No"));
            yield break;
 
        }

        // The panel hides only after the purchase coroutine finishes.
        yield return StartCoroutine(ShopManager.instance.Coroutine_ITEM_BILLING_PURCHASE_BY_GEM(info.StoreProductId, info.shop_type));

        PanelRoot.Hide(this);
    }

    void OnOpenGemShop()
    {
        PanelRoot.Show<UIPanel_GemShop>();
    }
}
