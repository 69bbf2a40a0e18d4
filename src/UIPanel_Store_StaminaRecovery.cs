/*
 * Panel that confirms buying stamina paid in gems or friendship points, or shows a stamina potion
 * offer with a period. Start fills the labels from ItemInfo, which must be set before Start runs,
 * and the cash type decides whether the gem or the friendship icon is shown. Accepting a Stamina
 * item runs Coroutine_BuyStamina, which checks the matching balance locally, hands the purchase to
 * ShopManager with the item index, then shows a notice and hides the panel.
 */
using UnityEngine;
using System.Collections;

[UIPanelPrefab("Prefabs/UI/Store/Panel_Store_StaminaRecovery", "Anchor_Center")]
public class UIPanel_Store_StaminaRecovery : MonoBehaviour
{
    public UILabel label_message;
    public UILabel Label_Price;
    public GameObject gem;
    public GameObject frShip;

    /// <summary>
    /// Nothing in this class clears the flag, so after one accept or close further clicks are
    /// ignored while the panel stays up.
    /// </summary>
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
        if (ItemInfo == null)
            return;

        // Defaults to the gem icon; only a stamina item paid in friendship points switches to the
        // friendship icon and a white price color.
        gem.SetActive(true);
        frShip.SetActive(false);

        if (ItemInfo.Type == ShopItem.eType.Stamina)
        {
            if(ItemInfo.CashType == ShopItem.eCashType.FriendsPt)
            {
                label_message.text = string.Format(LocaleString.Find("Shop.BuyStamina_FriendsPt"), ItemInfo.Price, ItemInfo.Quantity);
                Label_Price.color = Color.white;
                gem.SetActive(false);
                frShip.SetActive(true);
            }
            else
            {
                label_message.text = string.Format(LocaleString.Find("Shop.BuyStamina"), ItemInfo.Price, ItemInfo.Quantity);
            }
        }
        else if (ItemInfo.Type == ShopItem.eType.StaminaPotion)
        {
            // Potion items show a period instead of a quantity in the message.
            label_message.text = string.Format(LocaleString.Find("Shop.BuyStaminaDay"), ItemInfo.Price, ItemInfo.Period);
        }

        Label_Price.text = ItemInfo.Price.ToString();
    }

    void OnClick_Accept()
    {
        if (blockClick)
            return;

        blockClick = true;

        if (ItemInfo.Type == ShopItem.eType.Stamina)
        {
            StartCoroutine(Coroutine_BuyStamina());
        }
        else if(ItemInfo.Type == ShopItem.eType.StaminaPotion)
        {
        }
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
    IEnumerator Coroutine_BuyStamina()
    {
        // 1. 젬 체크 
        if (ItemInfo.CashType == ShopItem.eCashType.FriendsPt)
        {
            if (Player_Info.instance.Friendship_point < ItemInfo.Price)
            {
                PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Shop.FriendShipPTShortage"), null);
                PanelRoot.Hide(this);
                yield break;
            }
        }
        else if (Player_Info.instance.Gem < ItemInfo.Price)
        {
            UIPanel_Message_YesNo panel = PanelRoot.Show<UIPanel_Message_YesNo>();
            panel.ShowMessage(LocaleString.Find("Shop.GemShortageBuyGem"), OnOpenGemShop, null, LocaleString.Find("Common.Yes"), LocaleString.Find("Common.No"));
            PanelRoot.Hide(this);
            yield break;
        }

        // The notice is shown once the shop coroutine returns, with the quantity taken from
        // ItemInfo rather than from a server reply.
        yield return StartCoroutine(ShopManager.instance.Coroutine_BuyStamina(ItemInfo.Index));
        string message = string.Format(LocaleString.Find("Shop.BuyStamina_msg"), ItemInfo.Quantity);
        PanelRoot.Show<UIPanel_Message_Notice>().ShowMessage(message, null, true);
        PanelRoot.Hide(this);
    }

    /// <summary>
    /// Same steps as Coroutine_BuyStamina for a gem-paid item, reporting the period instead of the
    /// quantity.
    /// </summary>
    IEnumerator Coroutine_BuyStaminaDay()
    {
        // 1. 젬 체크 
        if (Player_Info.instance.Gem < ItemInfo.Price)
        {
            UIPanel_Message_YesNo panel = PanelRoot.Show<UIPanel_Message_YesNo>();
            panel.ShowMessage(LocaleString.Find("Shop.GemShortageBuyGem"), OnOpenGemShop, null, LocaleString.Find("Common.Yes"), LocaleString.Find("Common.No"));
            PanelRoot.Hide(this);
            yield break;
        }

        yield return StartCoroutine(ShopManager.instance.Coroutine_BuyStamina(ItemInfo.Index));
        string message = string.Format(LocaleString.Find("Shop.BuyStaminaDay_msg"), ItemInfo.Period);
        PanelRoot.Show<UIPanel_Message_Notice>().ShowMessage(message, null, true);
        PanelRoot.Hide(this);
    }

    void OnClick_Close()
    {
        if (blockClick)
            return;

        blockClick = true;

        PanelRoot.Hide(this);
    }

    void Start()
    {
        UpdateInfo();
    }
}
