/*
 * Renders one gem-purchase row. UpdateInfo clears the labels, hides the gem art and the bonus
 * sticker, then fills them in from shopItemInfo. The art is chosen by quantity band, a sticker
 * shows any bonus gems, and the description shows base plus bonus. Clicking sends the product
 * details to whichever store panel is open.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class UIGem_ShopItem : MonoBehaviour
{
	public	UILabel						label_Title;
	public	UILabel						label_Desc;

    public GameObject Sticker;
    public UILabel label_Sticker;


    /// <summary>
    /// Indexed by quantity band, so the inspector list needs at least five entries, ordered from
    /// smallest to largest bundle.
    /// </summary>
    public List<GameObject> sprite_GemList = new List<GameObject>();
    public UILabel label_Cash;


    public ShopItemInfo     shopItemInfo    { get; set; }

    // Use this for initialization
	void Start () {
	
	}

	public void UpdateInfo()
	{
		label_Title.text		= string.Empty;
        label_Desc.text = string.Empty;
        label_Cash.text = string.Empty;

        foreach (GameObject temp in this.sprite_GemList)
        {
            temp.SetActive(false);
        }

        Sticker.SetActive(false);

        if (null == shopItemInfo) {
			return;
		}

        Update_GemInfo();
	}

    private void Update_GemInfo()
    {
        // The bands are inclusive at the top and exactly one is chosen. For example, a Quantity of
        // 100 lights index 1, and 101 lights index 2.
        if (30 >= shopItemInfo.Quantity)
        {
            this.sprite_GemList[0].SetActive(true);
        }

        if (30 < shopItemInfo.Quantity && 100 >= shopItemInfo.Quantity)
        {
            this.sprite_GemList[1].SetActive(true);
        }

        if (100 < shopItemInfo.Quantity && 300 >= shopItemInfo.Quantity)
        {
            this.sprite_GemList[2].SetActive(true);
        }

        if (300 < shopItemInfo.Quantity && 500 >= shopItemInfo.Quantity)
        {
            this.sprite_GemList[3].SetActive(true);
        }

        if (500 < shopItemInfo.Quantity)
        {
            this.sprite_GemList[4].SetActive(true);
        }

        // The bonus sticker appears only for a positive bonus; zero or negative values leave it
        // hidden.
        if (0 < shopItemInfo.BonusQuantity)
        {
            Sticker.SetActive(true);
            label_Sticker.text = string.Format("{0:#,0}", shopItemInfo.BonusQuantity);
        }

        label_Cash.text = LocaleString.Find("Shop.Gem.Cash") + " " + string.Format("{0:#,0}", shopItemInfo.Price);
        // The title formats the raw Quantity, without bonus or thousands separators, while the
        // description below gets the separated total.
        label_Title.text = string.Format(LocaleString.Find(shopItemInfo.TitleKey), shopItemInfo.Quantity);
        // Example: Quantity 300 with BonusQuantity 30 gives the description argument "330".
        int quantity = shopItemInfo.Quantity + shopItemInfo.BonusQuantity;
        string quantityStr = string.Format("{0:#,0}", quantity);

        label_Desc.text = string.Format (LocaleString.Find (shopItemInfo.DescKey),quantityStr);
        
    }


    #region UIEvnetHandeler
    /// <summary>
    /// Uses the store panel when it is present, and otherwise the standalone gem shop panel. Both
    /// receive the same product id, amounts, price and shop type.
    /// </summary>
    private void OnClick_BuyGem()
    {
        if (PanelRoot.Contains<UIPanel_Store>())
        {
            PanelRoot.Get<UIPanel_Store>().BuyGem(shopItemInfo.StoreProductId, shopItemInfo.Quantity, shopItemInfo.BonusQuantity, shopItemInfo.Price, shopItemInfo.shop_type);
        }
        else
        {
            PanelRoot.Get<UIPanel_GemShop>().BuyGem(shopItemInfo.StoreProductId, shopItemInfo.Quantity, shopItemInfo.BonusQuantity, shopItemInfo.Price, shopItemInfo.shop_type);
        }

    }
    #endregion

    
}
