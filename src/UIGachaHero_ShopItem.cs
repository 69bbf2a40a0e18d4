/*
 * Renders one hero-gacha shop row from the assigned shopItemInfo and, for some row types, shows a
 * timed discount. UpdateInfo first hides or clears the shared widgets, then hands off to one
 * routine per item type. Each routine shows its own art and price widget and writes the localized
 * title and description. The discount routines look up a buff and keep it in buffInfo. Update then
 * copies the buff's remaining-time text into the sticker each frame while the sticker is visible.
 */
using UnityEngine;
using System.Linq;

public class UIGachaHero_ShopItem : MonoBehaviour
{
    public	UILabel						label_Title;
	public	UILabel						label_Desc;

    public GameObject sprite_Hero;
    public GameObject sprite_Hero11;
    public GameObject sprite_NormalHero;
    public GameObject sprite_Event;
    public GameObject sprite_TopHero;
    public GameObject sprite_TopHero11;

    public GameObject gold;
    public UILabel label_Gold;

    public GameObject gem;
	public	UILabel		label_Gem;

    public GameObject FirendsPt;
    public UILabel label_FirendsPt;

    public GameObject Sticker;
    public UILabel label_sale;
    public UILabel label_time;
    public UILabel label_price;
    public UILabel label_price_pre;

    public UILabel label_period;

    public GameObject NewSticker;


    /// <summary>
    /// Must be assigned before UpdateInfo is called. While it is null, the row stays blank.
    /// </summary>
    public ShopItemInfo     shopItemInfo    { get; set; }

    void Start()
    {
        // Clearing the buff here means Update has no countdown to refresh until one of the type
        // routines finds a discount.
        buffInfo = null;
    }

    void Update()
    {
        // The countdown is refreshed only while the sale sticker is shown. Branches that never
        // show it leave label_time alone, even if an older buff is still held.
        if (Sticker.activeSelf && buffInfo != null)
        {
            label_time.text = buffInfo.remain_time;
        }
    }

	/// <summary>
	/// Hides every optional sprite and price group up front, so a row reused for a different item
	/// type keeps nothing from its previous state. An item type not listed in the switch leaves the
	/// row with blank labels and no art.
	/// </summary>
	public void UpdateInfo()
	{
		label_Title.text		= string.Empty;
		label_Desc.text			= string.Empty;
        label_period.text       = string.Empty;

        sprite_Hero.SetActive(false);
        sprite_Hero11.SetActive(false);
        sprite_NormalHero.SetActive(false);
        sprite_Event.SetActive(false);
        sprite_TopHero.SetActive(false);
        sprite_TopHero11.SetActive(false);

        gold.SetActive(false);
        gem.SetActive(false);
        FirendsPt.SetActive(false);

        Sticker.SetActive (false);
        NewSticker.SetActive(false);

        sprite_Hero_Event.SetActive(false);
        BackGround_Event.SetActive(false);

        // When there is no item, the row stays blank after the reset above.
        if (null == shopItemInfo) {
			return;
		}

		switch (shopItemInfo.Type) {

            case ShopItem.eType.EventHero:
                Update_EventHeroInfo();
			    break;

            case ShopItem.eType.TopHero:
                Update_TopHeroInfo();
                break;

            case ShopItem.eType.HighHero:
                Update_HighHeroInfo();
                break;

            case ShopItem.eType.NormalHero:
                Update_NormalHeroInfo();
                break;

            case ShopItem.eType.EventHeroBuyOpen:
                Update_EventHeroBuyOpen();
                break;
        }
	}

    /// <summary>
    /// Event-banner variant for a purchase-opening event. It takes its buff from FindBuffEventInfo,
    /// not from the shop discount lookup, and shows the event's end time instead of a sale sticker.
    /// The gem price is shown undiscounted.
    /// </summary>
    private void Update_EventHeroBuyOpen()
    {
        BackGround.SetActive(false);

        sprite_Hero_Event.SetActive(true);
        BackGround_Event.SetActive(true);
        NewSticker.SetActive(true);

        gem.SetActive(true);

        buffInfo = Player_Info.instance.Buff_UI_Mgr.FindBuffEventInfo(BuffInfo.FunctionType.EventHeroBuyOpen);
        if (null != buffInfo)
        {
            // The localized pattern receives month, day, hour and minute of the event's end time
            // as arguments {0} to {3}.
            label_period.text = string.Format(LocaleString.Find("Shop.PriodPrint")
                                   , buffInfo.end_time.Month
                                   , buffInfo.end_time.Day
                                   , buffInfo.end_time.Hour
                                   , buffInfo.end_time.Minute);
        }

        this.label_Title.text = LocaleString.Find(shopItemInfo.TitleKey);

        this.label_Desc.text = string.Format(LocaleString.Find(shopItemInfo.DescKey),shopItemInfo.Quantity);
        this.label_Gem.text = string.Format("{0:#,0}",shopItemInfo.Price);

    }

    /// <summary>
    /// Last buff found by a type routine. It is shared with Update, which reads its remain_time for
    /// the live countdown.
    /// </summary>
    BuffInfo buffInfo = null;
    
    /// <summary>
    /// Top-tier hero pull. A Quantity above 1 selects the 11-pull discount buff and the 11-pull
    /// art; otherwise the single-pull buff and art are used. Gems are the only currency shown.
    /// </summary>
    private void Update_TopHeroInfo()
    {
        BackGround.SetActive(false);
        BackGround_Event.SetActive(true);
        gem.SetActive(true);

        this.label_Desc.text = string.Format (LocaleString.Find (shopItemInfo.DescKey),shopItemInfo.Quantity);
        this.label_Title.text = LocaleString.Find (shopItemInfo.TitleKey);

        if(shopItemInfo.Quantity > 1)
        {
            //11连购买打折
            buffInfo = Player_Info.instance.Buff_UI_Mgr.FindShopBuffInfo(BuffInfo.FunctionType.TopHeroBuyDiscount11Peice);
            if (buffInfo != null)
            {
                Sticker.SetActive(true);
                label_sale.text = string.Format(LocaleString.Find("Shop.Gem.Sale"), buffInfo.buff_value_1);
                label_time.text = buffInfo.remain_time;
                // The original price is kept in label_price_pre so the sticker can show it next to
                // the reduced price.
                label_price_pre.text = string.Format("{0:#,0}", shopItemInfo.Price);
                // buff_value_1 is used as a percentage. The cast truncates the discount, which
                // rounds the final price up. Example: Price 2999 at 10 gives 29.99 × 10 = 299.9,
                // truncated to 299, so nPrice is 2700.
                int deta = (int)(((float)shopItemInfo.Price / 100.0f) * buffInfo.buff_value_1);
                int nPrice = shopItemInfo.Price - deta;

                this.label_price.text = string.Format("{0:#,0}", nPrice);
                // The main gem label also shows the reduced price, so the row reads the same as
                // the sticker.
                this.label_Gem.text = string.Format("{0:#,0}", nPrice);
            }
            else
            {
                // With no active discount the sticker stays hidden and the full price is shown.
                Sticker.SetActive(false);
                this.label_Gem.text = string.Format("{0:#,0}", shopItemInfo.Price);
            }

            sprite_TopHero11.SetActive(true);

        }

        else{

            //1连购买打折
            buffInfo = Player_Info.instance.Buff_UI_Mgr.FindShopBuffInfo(BuffInfo.FunctionType.TopHeroBuyDiscount1Peice);
            if (buffInfo != null)
            {
                Sticker.SetActive(true);
                label_sale.text = string.Format(LocaleString.Find("Shop.Gem.Sale"), buffInfo.buff_value_1);
                label_time.text = buffInfo.remain_time;
                label_price_pre.text= string.Format("{0:#,0}", shopItemInfo.Price);
                int deta = (int)(((float)shopItemInfo.Price/100.0f) * buffInfo.buff_value_1);
                int nPrice = shopItemInfo.Price - deta;

                this.label_price.text = string.Format("{0:#,0}", nPrice);
                this.label_Gem.text = string.Format("{0:#,0}", nPrice);
            }
            else
            {
                Sticker.SetActive(false);
                this.label_Gem.text = string.Format("{0:#,0}", shopItemInfo.Price);
            }

            sprite_TopHero.SetActive(true);


        }


        // The "new" sticker appears whenever the player's NewHeroList is non-empty, whatever this
        // row's contents are.
        if ((0 < Player_Info.instance.NewHeroList.Count))
        {
            NewSticker.SetActive(true);
        }


    }


    /// <summary>
    /// Same flow as the top-tier routine, with the character discount buff types and the standard
    /// hero art. It leaves both background objects as UpdateInfo set them.
    /// </summary>
    private void Update_HighHeroInfo(){
		this.gem.SetActive (true);

		this.label_Desc.text = string.Format (LocaleString.Find (shopItemInfo.DescKey),shopItemInfo.Quantity);
		this.label_Title.text = LocaleString.Find (shopItemInfo.TitleKey);

        if (shopItemInfo.Quantity > 1)
        {
            //11连购买打折
            buffInfo = Player_Info.instance.Buff_UI_Mgr.FindShopBuffInfo(BuffInfo.FunctionType.CharacterBuyDiscount11Peice);
            if (buffInfo != null)
            {
                Sticker.SetActive(true);
                label_sale.text = string.Format(LocaleString.Find("Shop.Gem.Sale"), buffInfo.buff_value_1);
                label_time.text = buffInfo.remain_time;
                label_price_pre.text = string.Format("{0:#,0}", shopItemInfo.Price);
                // Same percentage maths as the top-tier case. Example: Price 3000 at 10 gives 30 ×
                // 10 = 300 off, so 2700 is shown.
                int deta = (int)(((float)shopItemInfo.Price / 100.0f) * buffInfo.buff_value_1);
                int nPrice = shopItemInfo.Price - deta;

                this.label_price.text = string.Format("{0:#,0}", nPrice);
                this.label_Gem.text = string.Format("{0:#,0}", nPrice);
            }
            else
            {
                Sticker.SetActive(false);
                this.label_Gem.text = string.Format("{0:#,0}", shopItemInfo.Price);
            }
            sprite_Hero11.SetActive (true);
		}

		else{

            //1连购买打折
            buffInfo = Player_Info.instance.Buff_UI_Mgr.FindShopBuffInfo(BuffInfo.FunctionType.CharacterBuyDiscount1Peice);
            if (buffInfo != null)
            {
                Sticker.SetActive(true);
                label_sale.text = string.Format(LocaleString.Find("Shop.Gem.Sale"), buffInfo.buff_value_1);
                label_time.text = buffInfo.remain_time;
                label_price_pre.text = string.Format("{0:#,0}", shopItemInfo.Price);
                int deta = (int)(((float)shopItemInfo.Price / 100.0f) * buffInfo.buff_value_1);
                int nPrice = shopItemInfo.Price - deta;

                this.label_price.text = string.Format("{0:#,0}", nPrice);
                this.label_Gem.text = string.Format("{0:#,0}", nPrice);
            }
            else
            {
                Sticker.SetActive(false);
                this.label_Gem.text = string.Format("{0:#,0}", shopItemInfo.Price);
            }

            sprite_Hero.SetActive (true);

		}


        if ((0 < Player_Info.instance.NewHeroList.Count))
        {
            NewSticker.SetActive(true);
        }
	}

	/// <summary>
	/// Non-gem hero pull with no discount lookup. The sticker stays hidden, so Update ignores any
	/// buff left from an earlier call. Only the Gold and FriendsPt cash types show a price; any
	/// other cash type shows none.
	/// </summary>
	private void Update_NormalHeroInfo(){
		sprite_NormalHero.SetActive (true);
		
		this.label_Title.text = LocaleString.Find (shopItemInfo.TitleKey);
		this.label_Desc.text = string.Format (LocaleString.Find (shopItemInfo.DescKey),shopItemInfo.Quantity);
		
		switch (shopItemInfo.CashType) {

		   case ShopItem.eCashType.Gold:{
				gold.SetActive (true);
                this.label_Gold.text = string.Format("{0:#,0}", shopItemInfo.Price);
			}			
			break;

		   case ShopItem.eCashType.FriendsPt:{
				FirendsPt.SetActive (true);
                this.label_FirendsPt.text = string.Format("{0:#,0}", shopItemInfo.Price);
			}			
			break;
		}
	}

	/// <summary>
	/// Event hero pull. It checks only the single-pull discount, whatever the Quantity, and always
	/// shows the event art.
	/// </summary>
	private void Update_EventHeroInfo(){
		this.gem.SetActive (true);

		this.label_Desc.text = string.Format (LocaleString.Find (shopItemInfo.DescKey),shopItemInfo.Quantity);
        this.label_Title.text = LocaleString.Find(shopItemInfo.TitleKey);

        //1连购买打折
        buffInfo = Player_Info.instance.Buff_UI_Mgr.FindShopBuffInfo(BuffInfo.FunctionType.EventCharacterBuyDiscount1Peice);
        if (buffInfo != null)
        {
            Sticker.SetActive(true);
            label_sale.text = string.Format(LocaleString.Find("Shop.Gem.Sale"), buffInfo.buff_value_1);
            label_time.text = buffInfo.remain_time;
            label_price_pre.text = string.Format("{0:#,0}", shopItemInfo.Price);
            // Computes the same percentage as the other routines, but by multiplying by 0.01.
            // Example: Price 300 at 20 gives 300 × 0.2 = 60 off, so 240 is shown.
            float deta = (float)shopItemInfo.Price * ((float)buffInfo.buff_value_1 * 0.01f);
            int nPrice = shopItemInfo.Price - (int)deta;

            this.label_price.text = string.Format("{0:#,0}", nPrice);
            this.label_Gem.text = string.Format("{0:#,0}", nPrice);
        }
        else
        {
            Sticker.SetActive(false);
            this.label_Gem.text = string.Format("{0:#,0}", shopItemInfo.Price);
        }

		sprite_Event.SetActive (true);
	}



	#region UIEvnetHandeler
	/// <summary>
	/// Passes this row's item to the store panel's hero gacha call.
	/// </summary>
	private void OnClick_GachaHero(){
		PanelRoot.Get<UIPanel_Store> ().Gacha_Hero (this.shopItemInfo);
	}
    #endregion


    public GameObject sprite_Hero_Event;
    /// <summary>
    /// Only hidden, by the top-tier and buy-open routines; nothing in this class shows it again.
    /// </summary>
    public GameObject BackGround;
    public GameObject BackGround_Event;
}
