/*
 * Shows one guild shop product in a scroll list and runs its purchase flow. SettingDatas resets
 * the labels and finds or creates the arrange record that GuildManager keeps for the item's shop
 * type and index. It then shows the icon whose name equals IconType and fills either the master
 * view (guild point cost, arrangement description) or the member view (loyalty price, lock
 * markers). Update refreshes the remaining count or time each frame from that record. Clicks go to
 * the master or member purchase path, which confirm through message panels and start GuildManager
 * coroutines.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using System.Linq;

public class UIItem_GuildShop : cUIScrollListBase
{
	[SerializeField] private GameObject _Icon_Lock;
	[SerializeField] private GameObject _Icon_GuildGiantBoss;

	[SerializeField] private GameObject _Icon_Stamina;
	[SerializeField] private GameObject _Icon_Gold;
	[SerializeField] private GameObject _Icon_Exp;

	[SerializeField] private GameObject _Icon_LuckBox1;
	[SerializeField] private GameObject _Icon_LuckBox2;
	[SerializeField] private GameObject _Icon_HeroPack1;
	[SerializeField] private GameObject _Icon_HeroPack2;
	[SerializeField] private GameObject _Icon_RunePack1;
	[SerializeField] private GameObject _Icon_RunePack2;
	[SerializeField] private GameObject _Icon_4HeroLottery;
	[SerializeField] private GameObject _Icon_5GoldRuneLottery;
	[SerializeField] private GameObject _Icon_5GoldRuneSelect;
	[SerializeField] private GameObject _Icon_5HeroLottery;
	[SerializeField] private GameObject _Icon_6HeroSelect;
	[SerializeField] private GameObject _Icon_6RuneSelect;
	[SerializeField] private GameObject _Icon_6GoldRuneSelect;
	[SerializeField] private GameObject _Icon_6HeroLottery;
	[SerializeField] private GameObject _Icon_6RuneLottery;
	[SerializeField] private GameObject _Icon_6GoldRuneLottery;
	[SerializeField] private GameObject _Icon_GuildNameChange;

	[SerializeField] private GameObject _NewSticker;

	[SerializeField] private UILabel _Label_Title;
	[SerializeField] private UILabel _Label_Desc;
	[SerializeField] private GameObject _Point_Guild;
	[SerializeField] private GameObject _Point_Loyalty;
	[SerializeField] private UILabel _Label_GuildPoint;
	[SerializeField] private UILabel _Label_LoyaltyPoint;
	[SerializeField] private UILabel _Label_Remain;

	private GuildShopItem _GuildShopItem;
	private ClanShopArrangeInfo _clan_shop_arrange;
	private bool _is_master;

	/// <summary>
	/// Maps a FuncType string to the action a master runs on an "F" arranged item. Awake registers
	/// only GuildNameChange, so any other FuncType does nothing.
	/// </summary>
	private Dictionary<string, System.Action> m_ItemFunc = new Dictionary<string, Action>();

	private void Awake()
	{
		m_ItemFunc["GuildNameChange"] = OnFunc_GuildNameChange;
	}

	/// <summary>
	/// Expire type "C" shows the remaining item count and "T" shows remain_sec as a time string;
	/// other types leave the label as it is. For members, the whole member refresh and its locale
	/// lookups also repeat every frame.
	/// </summary>
	private void Update()
	{
		if (_clan_shop_arrange != null)
		{
			switch (_clan_shop_arrange.expire_type)
			{
			case "C":
				_Label_Remain.text = string.Format(LocaleString.Find("Common.Guild.Shop.ItemRemainCount"), _clan_shop_arrange.item_cnt);
				break;
			case "T":
				_Label_Remain.text = TimeHelper.StringFromSeconds((int)_clan_shop_arrange.remain_sec);
				break;
			}
		}

		if (!_is_master)
			Refresh_MemberItem();
	}

	public void SettingDatas(GuildShopItem ShopItem, UIGuild_Shop_Renewal panel_shop, bool isMaster)
	{
		_GuildShopItem = null;
		_clan_shop_arrange = null;
		_is_master = isMaster;
		_GuildShopItem = ShopItem;

		// 초기화
		_Label_Title.text = string.Empty;
		_Label_Desc.text = string.Empty;
		_Label_GuildPoint.text = string.Empty;
		_Label_LoyaltyPoint.text = string.Empty;
		_Label_Remain.text = string.Empty;
		_Icon_Lock.SetActive(false);
		_Icon_GuildGiantBoss.SetActive(false);
		_Point_Guild.SetActive(false);
		_Point_Loyalty.SetActive(false);

		// 상품 타이틀
		_Label_Title.text = LocaleString.Find(_GuildShopItem.TitleKey);

		// The record is keyed by the pair (ShopType, Index). When none exists, one with zero count
		// and zero seconds is registered and then looked up again. IsBuyable treats zero count or
		// zero seconds as not buyable for "C" and "T".
		_clan_shop_arrange = GuildManager.instance.FindClanShopArrange(new KeyValuePair<string, int>(_GuildShopItem.ShopType, (int)_GuildShopItem.Index));
		if (_clan_shop_arrange == null)
		{
			clan_shop_arrange arrange = new clan_shop_arrange();
			arrange.shop_type = ShopItem.ShopType;
			arrange.expire_type = ShopItem.ArrangeType;
			arrange.shop_index = (int)ShopItem.Index;
			arrange.item_cnt = 0;
			arrange.remain_sec = 0;

			GuildManager.instance.AddClanShopArrange(arrange);

			_clan_shop_arrange = GuildManager.instance.FindClanShopArrange(new KeyValuePair<string, int>(_GuildShopItem.ShopType, (int)_GuildShopItem.Index));
		}

		//----- 아이콘
		_Icon_Stamina.SetActive(ShopItem.IconType.Equals("Stamina"));
		_Icon_Gold.SetActive(ShopItem.IconType.Equals("Gold"));
		_Icon_Exp.SetActive(ShopItem.IconType.Equals("Exp"));
		_Icon_LuckBox1.SetActive(ShopItem.IconType.Equals("LuckBox1"));
		_Icon_LuckBox2.SetActive(ShopItem.IconType.Equals("LuckBox2"));
		_Icon_HeroPack1.SetActive(ShopItem.IconType.Equals("HeroPack1"));
		_Icon_HeroPack2.SetActive(ShopItem.IconType.Equals("HeroPack2"));
		_Icon_RunePack1.SetActive(ShopItem.IconType.Equals("RunePack1"));
		_Icon_RunePack2.SetActive(ShopItem.IconType.Equals("RunePack2"));
		_Icon_4HeroLottery.SetActive(ShopItem.IconType.Equals("4HeroLottery"));
		_Icon_5GoldRuneLottery.SetActive(ShopItem.IconType.Equals("5GoldRuneLottery"));
		_Icon_5GoldRuneSelect.SetActive(ShopItem.IconType.Equals("5GoldRuneSelect"));
		_Icon_5HeroLottery.SetActive(ShopItem.IconType.Equals("5HeroLottery"));
		_Icon_6HeroSelect.SetActive(ShopItem.IconType.Equals("6HeroSelect"));
		_Icon_6RuneSelect.SetActive(ShopItem.IconType.Equals("6RuneSelect"));
		_Icon_6GoldRuneSelect.SetActive(ShopItem.IconType.Equals("6GoldRuneSelect"));
		_Icon_6HeroLottery.SetActive(ShopItem.IconType.Equals("6HeroLottery"));
		_Icon_6RuneLottery.SetActive(ShopItem.IconType.Equals("6RuneLottery"));
		_Icon_6GoldRuneLottery.SetActive(ShopItem.IconType.Equals("6GoldRuneLottery"));
		_Icon_GuildNameChange.SetActive(ShopItem.IconType.Equals("GuildNameChange"));

		ShowNewSticker();

		if (_is_master)
		{
			Refresh_OnlyMasterItem();
		}
		else
		{
			Refresh_MemberItem();
		}
	}

	private void ShowNewSticker()
	{
		if (_GuildShopItem.IconType.Equals("GuildNameChange"))
			_NewSticker.SetActive(true);
		else
			_NewSticker.SetActive(false);
	}
	/// <summary>
	/// Returns false when there is no record, when a "C" count is zero or below, or when a "T" time
	/// has run out. Any other expire type counts as buyable. For example, "T" with remain_sec 0
	/// gives false.
	/// </summary>
	private bool IsBuyable()
	{
		if (_clan_shop_arrange == null)
			return false;

		if (_clan_shop_arrange.expire_type == "C" && _clan_shop_arrange.item_cnt <= 0)
			return false;

		if (_clan_shop_arrange.expire_type == "T" && _clan_shop_arrange.remain_sec <= 0)
			return false;

		return true;
	}
	// Master
	private void Refresh_OnlyMasterItem()
	{
		_Point_Guild.SetActive(true);

		// 가격
		_Label_GuildPoint.text = $"{_GuildShopItem.ArrangeGuildPoint.Value:#,0}";

		_Label_Remain.gameObject.SetActive(false);

		switch (_GuildShopItem.ArrangeType)
		{
		case "T": // 시간 차감형
			// ArrangePeriod is read as seconds and shown as truncated whole hours: 90000 gives 25
			// and 5400 gives 1.
			TimeSpan remainTime = new TimeSpan(0, 0, (int)_GuildShopItem.ArrangePeriod);
			_Label_Desc.text = string.Format(LocaleString.Find("Lobby.Guild.Shop.MasterDescKeyTime"), LocaleString.Find(_GuildShopItem.NameKey), (int)remainTime.TotalHours);
			break;
		case "C": // 횟수 차감형
			_Label_Desc.text = string.Format(LocaleString.Find("Lobby.Guild.Shop.MasterDescKeyCount"), LocaleString.Find(_GuildShopItem.NameKey));
			break;
		case "F":
			_Label_Desc.text = LocaleString.Find(_GuildShopItem.DescKey);
			break;
		}
	}

	// Member
	private void Refresh_MemberItem()
	{
		_Point_Loyalty.SetActive(true);

		// 미판매 상품
		if (_GuildShopItem.IsActive == 0)
		{
			_Icon_GuildGiantBoss.SetActive(true);
			_Icon_Lock.SetActive(false);
			_Label_LoyaltyPoint.text = LocaleString.Find("Lobby.Guild.Shop.PriceUndefined");
		}
		else
		{
			// Count and time shop types show the lock when the item is not buyable. "Special"
			// items show the guild boss icon instead. Other shop types keep the markers and price
			// as the reset left them.
			switch (_GuildShopItem.ShopType)
			{
			case "ExpireCount":
			case "ExpireTime":
				_Icon_GuildGiantBoss.SetActive(false);
				_Icon_Lock.SetActive(!IsBuyable());
				_Label_LoyaltyPoint.text = $"{_GuildShopItem.Price.Value:#,0}";
				break;
			case "Special":
				_Icon_GuildGiantBoss.SetActive(!IsBuyable());
				_Icon_Lock.SetActive(false);
				_Label_LoyaltyPoint.text = $"{_GuildShopItem.Price.Value:#,0}";
				break;
			}
		}

		// 설명
		_Label_Desc.text = LocaleString.Find(_GuildShopItem.DescKey);

		// 구입 가능여부
		if (IsBuyable())
			_Label_Remain.gameObject.SetActive(true);
		else
			_Label_Remain.text = string.Empty;
	}

	private void OnClick_Purchase()
	{
		if (!UITouchBlocker.TryLock())
		{
			return;
		}

		// For masters and members alike, an inactive item only shows the not-ready message.
		if (_GuildShopItem.IsActive == 0)
		{
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.Ready"));
			return;
		}

		if (_is_master)
			_PurchaseGuildMaster();
		else
			_PurchaseGuildMember();
	}

	private void _PurchaseGuildMaster()
	{
		if (GuildManager.instance.IsGuildAdmin())
		{
			// 길드포인트 부족
			if (GuildManager.instance.MyGuildInfo.guild_Point < (ulong)_GuildShopItem.ArrangeGuildPoint.Value)
			{
				PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.Guild.Shop.NotEnoughGuildPoint"));
				return;
			}

			// Cont 타입 - 이미 구매했음
			if (_GuildShopItem.ArrangeType.Equals("C") && IsBuyable())
			{
				PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.Guild.Shop.AlreadyBuy"));
				return;
			}

			// Function arrangements run the action registered for FuncType and never reach the
			// purchase dialog.
			if (_GuildShopItem.ArrangeType.Equals("F"))
			{
				if ( m_ItemFunc.ContainsKey(_GuildShopItem.FuncType)){ 
					m_ItemFunc[_GuildShopItem.FuncType](); } 
				
				return;
			}

			// 구매 메세지
			PanelRoot.Show<UIPanel_Message_GuildShop>().SettingDatas(true, _GuildShopItem, () =>
			{
				StartCoroutine(GuildManager.instance.Coroutine_P_CLAN_SHOP_ARRANGE_C(_GuildShopItem.ShopType, (int)_GuildShopItem.Index, () =>
				{
					string _buyMessage = string.Format(LocaleString.Find("Lobby.Guild.Shop.MasterBuy"), LocaleString.Find(_GuildShopItem.NameKey));
					PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(_buyMessage);
				}));
			});
		}
		else
		{
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Common.Guild.Shop.BuyableMaster"));
		}
	}

	private void _PurchaseGuildMember()
	{
		if (IsBuyable())
		{
			// A member who is not found in the guild user list gets no message at all.
			GuildUserinfo MyGuildUserinfo = GuildManager.instance.FindGuildUser(Player_Info.instance.User_no);
			if (MyGuildUserinfo == null)
				return;

			// 공적치 부족
			if ((long)MyGuildUserinfo.loyalty < (int)_GuildShopItem.Price)
			{
				PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Common.Guild.Shop.NotEnoughLoyalty"));
				return;
			}

			// 구매 메세지
			PanelRoot.Show<UIPanel_Message_GuildShop>().SettingDatas(false, _GuildShopItem, () =>
			{
				// Only "T" and "C" arrangement types start a request. For any other value, the
				// confirm callback does nothing.
				switch (_GuildShopItem.ArrangeType)
				{
				case "T":
					StartCoroutine(Coroutine_PurchaseGuildMember_Time());
					break;
				case "C":
					StartCoroutine(Coroutine_PurchaseGuildMember_Count());
					break;
				}
			});
		}
		else
		{
			// When the item is not buyable, "Special" items get the guild boss message and all
			// others get the master-only message.
			if (_GuildShopItem.ShopType.Equals("Special"))
				PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Common.Shop.Guild.NotBuyGuildBoss"));
			else
				PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Common.Shop.Guild.NotBuyOnlyMaster"));
		}
	}

	/// <summary>
	/// Branches on the product Type, not IconType, and other Type values do nothing. A stamina
	/// purchase stops before any request when the mission play coin is already full. Gold and exp
	/// potions share the buff request. Each success message appears after the yielded request
	/// coroutine finishes.
	/// </summary>
	private IEnumerator Coroutine_PurchaseGuildMember_Time()
	{
		// 스테미나, 경험치 포션, 골드 포션
		switch (_GuildShopItem.Type)
		{
		case "Stamina":
			if (Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.Mission).isFull)
			{
				PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.Mail.MaxStamana"));
				yield break;
			}

			yield return StartCoroutine(GuildManager.instance.Coroutine_P_CLAN_SHOP_BUY_PLAYCOIN_U(_GuildShopItem.ShopType, (int)_GuildShopItem.Index));
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.Guild.Shop.BuyStamina"));
			break;
		case "GoldPotion":
			yield return StartCoroutine(GuildManager.instance.Coroutine_P_CLAN_SHOP_BUY_BUFF_C(_GuildShopItem.ShopType, (int)_GuildShopItem.Index));
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.Guild.Shop.BuyGold"));
			break;
		case "ExpPotion":
			yield return StartCoroutine(GuildManager.instance.Coroutine_P_CLAN_SHOP_BUY_BUFF_C(_GuildShopItem.ShopType, (int)_GuildShopItem.Index));
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.Guild.Shop.BuyExp"));
			break;
		}
	}

	private IEnumerator Coroutine_PurchaseGuildMember_Count()
	{
		// SaveDetail must equal the exact string "true" to use the detail request; any other value
		// uses the count request. Both requests show the same purchase message from their
		// completion callback.
		if (_GuildShopItem.SaveDetail.Equals("true"))
		{
			yield return StartCoroutine(GuildManager.instance.Coroutine_P_CLAN_SHOP_BUY_DETAIL_U(_GuildShopItem.ShopType, (int)_GuildShopItem.Index, () =>
			{
				string _buyMessage = string.Format(LocaleString.Find("Lobby.Guild.Shop.BuyProduct"), LocaleString.Find(_GuildShopItem.TitleKey));
				PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(_buyMessage);
			}));
		}
		else
		{
			yield return StartCoroutine(GuildManager.instance.Coroutine_P_CLAN_SHOP_BUY_COUNT_U(_GuildShopItem.ShopType, (int)_GuildShopItem.Index, () =>
			{
				string _buyMessage = string.Format(LocaleString.Find("Lobby.Guild.Shop.BuyProduct"), LocaleString.Find(_GuildShopItem.TitleKey));
				PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(_buyMessage);
			}));
		}
	}


	///---------------------------------------------------------------------------------------
	///------------------------------------- 함수 구현 ----------------------------------------
	///---------------------------------------------------------------------------------------

	/// <summary>
	/// 길드이름 변경
	/// </summary>
	void OnFunc_GuildNameChange()
	{		
		// Opens the change-name panel and puts it in guild name mode.
		UIPanel_ChangeName panel = PanelRoot.Show<UIPanel_ChangeName>();
		panel.Mode = UIPanel_ChangeName.eMode.GUILD_NAME;	
	}
}
