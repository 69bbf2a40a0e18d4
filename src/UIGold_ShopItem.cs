/*
 * Renders one gold-purchase row priced in gems. UpdateInfo clears the labels and hides the art,
 * the sticker and the gem price, then fills them from shopItemInfo. The gold art is chosen by
 * quantity band, and the bonus shows on a sticker. Clicking buys the base amount plus the bonus
 * through the store panel.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIGold_ShopItem : MonoBehaviour
{
	public	UILabel						label_Title;
	public	UILabel						label_Desc;

    public GameObject Sticker;
    public UILabel label_Sticker;

    public GameObject gem;
    public UILabel label_Gem;

    /// <summary>
    /// Indexed by quantity band, so at least six entries are needed, ordered from the smallest
    /// bundle up.
    /// </summary>
    public List<GameObject> sprite_GoldList = new List<GameObject>();


    public ShopItemInfo     shopItemInfo    { get; set; }

	// Use this for initialization
	void Start () {
	
	}

	public void UpdateInfo()
	{
		label_Title.text		= string.Empty;
        label_Desc.text = string.Empty;

        foreach (GameObject temp in this.sprite_GoldList)
        {
            temp.SetActive(false);
        }
        
        Sticker.SetActive(false);
        gem.SetActive(false);

        if (null == shopItemInfo)
        {
			return;
		}

        Update_GoldInfo();
	}

    private void Update_GoldInfo()
    {
        // Each band is inclusive at its upper bound, so exactly one image is shown. For example,
        // 30000 lights index 1, and 30001 lights index 2.
        if (10000 >= shopItemInfo.Quantity)
        {
            this.sprite_GoldList[0].SetActive(true);
        }

        if (10000 < shopItemInfo.Quantity && 30000 >= shopItemInfo.Quantity)
        {
            this.sprite_GoldList[1].SetActive(true);
        }

        if (30000 < shopItemInfo.Quantity && 50000 >= shopItemInfo.Quantity)
        {
            this.sprite_GoldList[2].SetActive(true);
        }

        if (50000 < shopItemInfo.Quantity && 100000 >= shopItemInfo.Quantity)
        {
            this.sprite_GoldList[3].SetActive(true);
        }

        if (100000 < shopItemInfo.Quantity && 200000 >= shopItemInfo.Quantity)
        {
            this.sprite_GoldList[4].SetActive(true);
        }

        if (200000 < shopItemInfo.Quantity)
        {
            this.sprite_GoldList[5].SetActive(true);
        }

        if (0 < shopItemInfo.BonusQuantity)
        {
            Sticker.SetActive(true);
            label_Sticker.text = string.Format("{0:#,0}", shopItemInfo.BonusQuantity);
        }
        // Gold rows always cost gems, so the gem price is shown for every item.
        gem.SetActive(true);
        this.label_Gem.text = string.Format ("{0:#,0}", shopItemInfo.Price);

        // Unlike the gem row, the title receives a thousands-separated string.
        string quantityStr = string.Format ("{0:#,0}", shopItemInfo.Quantity);
        label_Title.text = string.Format (LocaleString.Find (shopItemInfo.TitleKey), quantityStr);
        int quantity = shopItemInfo.Quantity + shopItemInfo.BonusQuantity;
        string quantityBonus = string.Format("{0:#,0}", quantity);
        label_Desc.text = string.Format (LocaleString.Find (shopItemInfo.DescKey),quantityBonus);
        
    }

    #region UIEvnetHandeler
    private void OnClick_BuyGold()
    {
        // The purchase request carries the total with the bonus. Example: 10000 plus a bonus of
        // 1000 is sent as 11000.
        int quantity = shopItemInfo.Quantity + shopItemInfo.BonusQuantity;
        PanelRoot.Get<UIPanel_Store> ().BuyGold (shopItemInfo.Price, quantity);
    }
    #endregion

    
}
