/*
 * Panel that confirms buying extra hero inventory slots with gems, taking price and quantity from
 * the ShopItemInfo set by the caller. Awake registers it with PanelRoot and the undo stack, and
 * Start fills the labels, so ItemInfo must be assigned before Start runs. Accepting runs a
 * coroutine that checks gems and the slot cap, hands the purchase to ShopManager, then compares
 * slot counts before and after to report how many were added. The blockClick flag guards both
 * accept and close, and each path of the coroutine clears it and hides the panel.
 */
using UnityEngine;
using System.Collections;

[UIPanelPrefab("Prefabs/UI/Store/Panel_Store_ExtendHeroInven", "Anchor_Center")]
public class UIPanel_Store_ExtendHeroInven : MonoBehaviour
{
    public UILabel label_message;
    public UILabel Label_Price;

    private bool blockClick = false;

    public ShopItemInfo ItemInfo
    {
        get;
        set;
    }

    //------------------------------------------------------------
    void Awake()
    {
        PanelRoot.Register(this);
        UndoRoot.StackPanel(this);
    }

    void UpdateInfo()
    {
        // Without ItemInfo the labels keep their prefab text.
        if (ItemInfo == null)
            return;

        label_message.text = string.Format(LocaleString.Find("Shop.BuyExtendInven"), ItemInfo.Price, ItemInfo.Quantity);
        Label_Price.text = ItemInfo.Price.ToString();
    }

    void OnClick_Accept()
    {
        if (ItemInfo == null)
            return;

        if (!UITouchBlocker.TryLock()) return;

        if (blockClick)
            return;

        blockClick = true;

        StartCoroutine(Coroutine_AcceptBuyHeroSlot());
    }

    void OnOpenGemShop()
    {
        if (PanelRoot.Contains<UIPanel_Store>() == true)
        {
            PanelRoot.Get<UIPanel_Store>().OnOpenGemShop();
        }
        else
        {
            PanelRoot.Show<UIPanel_GemShop>();
        }
    }

    IEnumerator Coroutine_AcceptBuyHeroSlot()
    {
        // 1. 젬 체크 
        if (Player_Info.instance.Gem < ItemInfo.Price)
        {
            UIPanel_Message_YesNo panel = PanelRoot.Show<UIPanel_Message_YesNo>();
            panel.ShowMessage(LocaleString.Find("Shop.GemShortageBuyGem"), OnOpenGemShop, null, LocaleString.Find("Common.Yes"), LocaleString.Find("Common.No"));
            blockClick = false;
            PanelRoot.Hide<UIPanel_Store_ExtendHeroInven>();
            yield break;
        }

        // 2. 정보 갱신
        int heroSlotSount = (int)Player_Info.instance.HeroSlotCount;
        int heroSlotSountMax = (int)Player_Info.instance.HeroSlotCount_Max;
        // Stops once the count has reached the maximum, showing a notice instead of calling the
        // shop.
        if (heroSlotSount >= heroSlotSountMax)
        {
            PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Shop.NotExtendInven"), null);
            blockClick = false;
            PanelRoot.Hide<UIPanel_Store_ExtendHeroInven>();
            yield break;
        }

        // Waits for the shop purchase to finish; no success value is returned, so the slot count
        // is compared afterwards.
        yield return StartCoroutine(ShopManager.instance.Coroutine_BuyHeroSlot());

        // 창고 갱신
        heroSlotSount = (int)Player_Info.instance.HeroSlotCount - heroSlotSount;
        if (heroSlotSount != 0)
        {
            if (PanelRoot.Contains<UIPanel_Inventory>())
            {
                PanelRoot.Get<UIPanel_Inventory>().ReFreshHeroList();
            }

            PanelRoot.Show<UIPanel_Message_Notice>().ShowMessage(LocaleString.Find("Shop.Inven") + " " + heroSlotSount.ToString() + LocaleString.Find("Shop.ExtendMessage"), null, true);
            blockClick = false;
            PanelRoot.Hide<UIPanel_Store_ExtendHeroInven>();
        }
        else
        {
            blockClick = false;
            PanelRoot.Hide<UIPanel_Store_ExtendHeroInven>();
        }
    }

    void OnClick_Close()
    {
        if (blockClick)
            return;

        blockClick = true;

        PanelRoot.Hide<UIPanel_Store_ExtendHeroInven>();
    }

    void Start()
    {
        UpdateInfo();
    }
}
