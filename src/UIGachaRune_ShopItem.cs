/*
 * Renders one rune-gacha shop row. UpdateInfo clears the labels and hides the price groups and
 * most of the rune art, then dispatches on the item type. Plain RGB and gold runes are priced in
 * honor points, and the high-grade ones in gems. Within each type, a Quantity above 1 selects the
 * 11-pull art instead of the single art.
 */
using UnityEngine;

public class UIGachaRune_ShopItem : MonoBehaviour
{
	public	UILabel						label_Title;
	public	UILabel						label_Desc;

    public GameObject RGB_Rune;
    public GameObject Gold_Rune;
    public GameObject RGB_Rune_11;
    public GameObject Gold_Rune_11;
    public GameObject RGB_Rune_High;
    public GameObject Gold_Rune_High;
    public GameObject RGB_Rune_High_11;
    public GameObject Gold_Rune_High_11;

    public GameObject gem;
	public	UILabel		label_Gem;

    public GameObject honorPt;
    public UILabel label_HonorPt;

    /// <summary>
    /// Set this before calling UpdateInfo. A null value leaves the row blank.
    /// </summary>
    public ShopItemInfo     shopItemInfo    { get; set; }

	// Use this for initialization
	void Start () {
	
	}

	/// <summary>
	/// Resets the row so it can be reused for another item. Rune types outside the four cases below
	/// leave it empty.
	/// </summary>
	public void UpdateInfo()
	{
		label_Title.text		= string.Empty;
		label_Desc.text			= string.Empty;

        RGB_Rune.SetActive(false);
        Gold_Rune.SetActive(false);
        RGB_Rune_High.SetActive(false);
        Gold_Rune_High.SetActive(false);
        RGB_Rune_High_11.SetActive(false);
        Gold_Rune_High_11.SetActive(false);
        gem.SetActive(false);
        honorPt.SetActive(false);

		if (null == shopItemInfo) {
			return;
		}

		switch (shopItemInfo.Type) {

		case ShopItem.eType.RGBRune:
			Update_RGBRuneInfo();
			break;

		case ShopItem.eType.GoldRune:
			Update_GoldRuneInfo();
			break;

		case ShopItem.eType.HighRGBRune:
			Update_HighRGBRuneInfo();
			break;
			
		case ShopItem.eType.HighGoldRune:
			Update_HighGoldRuneInfo();
			break;
		}
	}

	/// <summary>
	/// Honor-point rune pull. The description gets Quantity as its format argument, and the price
	/// goes to the honor-point label.
	/// </summary>
	private void Update_RGBRuneInfo(){
		this.honorPt.SetActive (true);

        this.label_Desc.text = string.Format(LocaleString.Find(shopItemInfo.DescKey), shopItemInfo.Quantity);
        this.label_HonorPt.text = string.Format("{0:#,0}", shopItemInfo.Price);
		this.label_Title.text = LocaleString.Find (shopItemInfo.TitleKey);

        // Any quantity above one counts as a multi-pull and shows the 11-pull art.
        if(shopItemInfo.Quantity > 1)
        {
            RGB_Rune_11.SetActive (true);
        }

        else{
            RGB_Rune.SetActive (true);
        }
	}

	private void Update_GoldRuneInfo(){
		this.honorPt.SetActive (true);

        this.label_Desc.text = string.Format(LocaleString.Find(shopItemInfo.DescKey), shopItemInfo.Quantity);
        this.label_HonorPt.text = string.Format("{0:#,0}", shopItemInfo.Price);
		this.label_Title.text = LocaleString.Find (shopItemInfo.TitleKey);

        if(shopItemInfo.Quantity > 1)
        {
            Gold_Rune_11.SetActive (true);
        }

        else{
            Gold_Rune.SetActive (true);
        }
	}

	/// <summary>
	/// High-grade rune pulls switch the price to the gem widget; otherwise the flow matches the
	/// honor-point routines.
	/// </summary>
	private void Update_HighRGBRuneInfo(){
		this.gem.SetActive (true);

        this.label_Desc.text = string.Format(LocaleString.Find(shopItemInfo.DescKey), shopItemInfo.Quantity);
        this.label_Gem.text = string.Format("{0:#,0}", shopItemInfo.Price);
		this.label_Title.text = LocaleString.Find (shopItemInfo.TitleKey);

        if(shopItemInfo.Quantity > 1)
        {
            RGB_Rune_High_11.SetActive (true);
        }

        else{
            RGB_Rune_High.SetActive (true);
        }
	}

	private void Update_HighGoldRuneInfo(){

		this.gem.SetActive (true);

        this.label_Desc.text = string.Format(LocaleString.Find(shopItemInfo.DescKey), shopItemInfo.Quantity);
        this.label_Gem.text = string.Format("{0:#,0}", shopItemInfo.Price);
		this.label_Title.text = LocaleString.Find (shopItemInfo.TitleKey);

        if(shopItemInfo.Quantity > 1)
        {
            Gold_Rune_High_11.SetActive(true);
        }

        else{
            Gold_Rune_High.SetActive(true);
        }
	}

	#region UIEvnetHandeler
	/// <summary>
	/// Passes this row's item to the store panel's rune gacha call.
	/// </summary>
	private void OnClick_GachaRune(){
		PanelRoot.Get<UIPanel_Store> ().Gacha_Rune (this.shopItemInfo);
	}
    #endregion
}
