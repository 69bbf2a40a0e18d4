/*
 * Shows one shop entry for a non-hero purchase and routes its buy click. Those purchases are
 * stamina, stamina, exp and gold potions, inventory extension, level-extension reset, nickname
 * change and sacrifice stamp. UpdateInfo hides every icon and currency widget, then picks one
 * Update_* helper by shopItemInfo.Type to turn on the matching icon, price badge and labels.
 * Potion entries turn their hour count into day and hour text through ConvertPeriod.
 * OnClick_BuyFunction buys nickname changes and sacrifice stamps itself with gems after a balance
 * check and a confirmation, and passes every other type to the store panel.
 */
using UnityEngine;
using System.Linq;
using System.Text;



public class UIFunction_ShopItem : MonoBehaviour {
	public UILabel label_Title;
	public UILabel label_Desc;

	public GameObject Stamina;
	public GameObject ExtendInven;
	public GameObject ExpPotion;
	public GameObject GoldPotion;
	public GameObject Sticker;	
	public GameObject RemainSticker;
	public GameObject UserLvExtensionReset;
	public GameObject NicNameChange;
	public GameObject SacrificeStamp;
	public GameObject NewSticker;

	public GameObject gem;
	public UILabel label_Gem;

	public GameObject FirendsPt;
	public UILabel label_FirendsPt;

	public GameObject cash;
	public UILabel label_cash;

	public UILabel label_Sticker;
	public UILabel label_remainTime;
	
    /// <summary>
    /// Must be set before UpdateInfo or a buy click; UpdateInfo treats null as an empty entry, but
    /// the click handlers read it without a check.
    /// </summary>
    public ShopItemInfo shopItemInfo { get; set; }
    //-------------------------------------------------------------------------------------------------------
    void Start()
    {
    }

    public void UpdateInfo()
    {
        label_Title.text = string.Empty;
        label_Desc.text = string.Empty;

        // Everything is hidden first so a reused item never keeps the widgets of the type it
        // showed before; each helper then turns on only what its type needs.
        Stamina.SetActive(false);
        ExtendInven.SetActive(false);
        ExpPotion.SetActive(false);
        GoldPotion.SetActive(false);
        Sticker.SetActive(false);

        gem.SetActive(false);
        FirendsPt.SetActive(false);
        cash.SetActive(false);
        RemainSticker.SetActive(false);
        UserLvExtensionReset.SetActive(false);
        NicNameChange.SetActive(false);
		SacrificeStamp.SetActive(false);
		NewSticker.SetActive(false);

		// With no entry the labels stay empty and every widget stays hidden.
		if (shopItemInfo == null)
            return;

        // A type with no case here leaves the item fully blank.
        switch (shopItemInfo.Type)
        {
	        case ShopItem.eType.Stamina:
	            Update_StaminaInfo();
	            break;
	
	        case ShopItem.eType.StaminaPotion:
	            Update_StaminaPotionInfo();
	            break;
	
	        case ShopItem.eType.ExpPotion:
	            Update_ExpPotionInfo();
	            break;
	
	        case ShopItem.eType.GoldPotion:
	            Update_GoldPotionInfo();
	            break;
	
	        case ShopItem.eType.ExtendInven:
	            Update_ExtendInvenInfo();
	            break;

			case ShopItem.eType.UserLvExtensionReset:
	            Update_UserLvExtensionResetInfo();
	            break;

			case ShopItem.eType.NicNameChange:
	            Update_NicNameChangeInfo();
	            break;
			case ShopItem.eType.SacrificeStamp:
	            Update_SacrificeStampInfo();
	            break;
        }
    }
	
    void Update_StaminaInfo()
    {
        Stamina.SetActive(true);

        // Quantity above 1 is priced in gems, 1 or less in friend points; e.g. Quantity 1 with
        // Price 1500 shows the friend-point badge reading 1,500, with the group separator taken
        // from the current culture.
        if(1 < shopItemInfo.Quantity)
        {
            gem.SetActive(true);
            label_Gem.text = string.Format("{0:#,0}", shopItemInfo.Price);
        }
        else
        {
            FirendsPt.SetActive(true);
            label_FirendsPt.text = string.Format("{0:#,0}", shopItemInfo.Price);
        }
        
        // The localized strings are format templates; {0} receives the quantity.
        label_Title.text = string.Format(LocaleString.Find(shopItemInfo.TitleKey), shopItemInfo.Quantity);
        label_Desc.text = string.Format(LocaleString.Find(shopItemInfo.DescKey), shopItemInfo.Quantity);
    }

    void Update_StaminaPotionInfo()
    {
        Stamina.SetActive(true);
        Sticker.SetActive(true);
        gem.SetActive(true);

        label_Gem.text = string.Format("{0:#,0}", shopItemInfo.Price);
        // Period is a count of hours; the same converted text goes on the sticker and into {0} of
        // both templates, e.g. 30 hours becomes 1 day and 6 hours.
        string period = ConvertPeriod(shopItemInfo.Period);
        label_Sticker.text = period;
        label_Title.text = string.Format(LocaleString.Find(shopItemInfo.TitleKey), period);
        label_Desc.text = string.Format(LocaleString.Find(shopItemInfo.DescKey), period);
    }

    void Update_ExpPotionInfo()
    {
        ExpPotion.SetActive(true);
        Sticker.SetActive(true);
        gem.SetActive(true);

        label_Gem.text = string.Format("{0:#,0}", shopItemInfo.Price);
        string period = ConvertPeriod(shopItemInfo.Period);
        label_Sticker.text = period;
        label_Title.text = string.Format(LocaleString.Find(shopItemInfo.TitleKey), period);
        // This description template also takes the quantity as {1}.
        label_Desc.text = string.Format(LocaleString.Find(shopItemInfo.DescKey), period, shopItemInfo.Quantity);
    }

    void Update_GoldPotionInfo()
    {
        GoldPotion.SetActive(true);
        Sticker.SetActive(true);
        gem.SetActive(true);

        label_Gem.text = string.Format("{0:#,0}", shopItemInfo.Price);
        string period = ConvertPeriod(shopItemInfo.Period);
        label_Sticker.text = period;
        label_Title.text = string.Format(LocaleString.Find(shopItemInfo.TitleKey), period);
        label_Desc.text = string.Format(LocaleString.Find(shopItemInfo.DescKey), period, shopItemInfo.Quantity);
    }

    void Update_ExtendInvenInfo()
    {
        ExtendInven.SetActive(true);
        gem.SetActive(true);

        label_Gem.text = string.Format("{0:#,0}", shopItemInfo.Price);
        label_Title.text = string.Format(LocaleString.Find(shopItemInfo.TitleKey), shopItemInfo.Quantity);
        label_Desc.text = string.Format(LocaleString.Find(shopItemInfo.DescKey), shopItemInfo.Quantity);
    }

    void Update_UserLvExtensionResetInfo()
    {
        // NewSticker is turned on only here, in Update_NicNameChangeInfo and in
        // Update_SacrificeStampInfo.
        NewSticker.SetActive(true);
        UserLvExtensionReset.SetActive(true);
        gem.SetActive(true);

        label_Gem.text = string.Format("{0:#,0}", shopItemInfo.Price);
        label_Title.text = string.Format(LocaleString.Find(shopItemInfo.TitleKey), shopItemInfo.Quantity);
		label_Desc.text = string.Format(LocaleString.Find(shopItemInfo.DescKey), shopItemInfo.Quantity);
    }

	void Update_NicNameChangeInfo()
    {
        NewSticker.SetActive(true);
        NicNameChange.SetActive(true);
        gem.SetActive(true);

        label_Gem.text = string.Format("{0:#,0}", shopItemInfo.Price);
        // Title and description are shown exactly as localized, with no format arguments.
        label_Title.text = LocaleString.Find(shopItemInfo.TitleKey);
        label_Desc.text = LocaleString.Find(shopItemInfo.DescKey);
    }

	void Update_SacrificeStampInfo()
	{
        NewSticker.SetActive(true);
		SacrificeStamp.SetActive(true);
        gem.SetActive(true);

		label_Gem.text = string.Format("{0:#,0}", shopItemInfo.Price);
        label_Title.text = string.Format(LocaleString.Find(shopItemInfo.TitleKey), shopItemInfo.Quantity);
        label_Desc.text = string.Format(LocaleString.Find(shopItemInfo.DescKey), shopItemInfo.Quantity);
	}
	
    void OnClick_BuyFunction()
    {
        // Only these two types are bought here with gems; all other types go through the store
        // panel's BuyFunction.
        if (shopItemInfo.Type == ShopItem.eType.NicNameChange || shopItemInfo.Type == ShopItem.eType.SacrificeStamp)
        {
            // Gem is cast to long before comparing with Price; a balance equal to the price is
            // enough, and a shorter one only offers to open the gem shop.
            if ((long)Player_Info.instance.Gem < shopItemInfo.Price)
            {
                PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(LocaleString.Find("Shop.GemShortageBuyGem"), OnOpenGemShop, null, LocaleString.Find("Common.Yes"), LocaleString.Find("Common.No"));
                return;
            }

            string message = string.Format(LocaleString.Find("Shop.Premium"), shopItemInfo.Price);
            // The confirmation dialog is given the price and calls BuyGem on Yes; No has no
            // callback.
            PanelRoot.Show<UIPanel_Message_YesNo_UseGem>().ShowMessage(message, shopItemInfo.Price, BuyGem, null, string.Empty, string.Empty);
        }
        else
        {
            PanelRoot.Get<UIPanel_Store>().BuyFunction(shopItemInfo);
        }
    }

    void OnOpenGemShop()
    {
        // Opens the gem shop by checking the store panel's Radio_Gem toggle.
        PanelRoot.Get<UIPanel_Store>().Radio_Gem.isChecked = true;
    }

    void BuyGem()
    {
        // The purchase coroutine runs on this component, so it stops if this item's GameObject is
        // deactivated or destroyed before it finishes.
        StartCoroutine(ShopManager.instance.Coroutine_ITEM_BILLING_PURCHASE_BY_GEM(shopItemInfo.StoreProductId, shopItemInfo.shop_type));
    }

    /// <summary>
    /// Turns a count of hours into localized day and hour text, leaving out a zero part: 50 gives 2
    /// + Day + 2 + Hour, 48 gives 2 + Day only, 5 gives 5 + Hour only, and 0 or any negative value
    /// gives an empty string.
    /// </summary>
    string ConvertPeriod(int i_period)
    {
        StringBuilder strBuilder = new StringBuilder();
        int iPeriodForDay = i_period / 24;
        int iPeriodForTime = i_period % 24;

        if (iPeriodForDay > 0)
        {
            strBuilder.Append(iPeriodForDay.ToString());
            strBuilder.Append(LocaleString.Find("Common.Day"));
        }
        if (iPeriodForTime > 0)
        {
            strBuilder.Append(iPeriodForTime.ToString());
            strBuilder.Append(LocaleString.Find("Common.Hour"));
        }

        return strBuilder.ToString();
    }
}
