using System;
using System.Collections;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The lobby's shop jobs through ShopManager and the shop panels as their clicks call them, against the stand-in servers.</summary>
public class ShopTests
{
	/// <summary>The new user's gem mail (50 gems) taken, as the mailbox's Get button takes it.</summary>
	internal static void TakeGemMail()
	{
		LobbyTests.Run(MailManager.instance.Coroutine_MailCheck());
		foreach (var mail in MailManager.instance.MailList.Values.Where(m => m.attach_item_string.Contains("\"type\":2,")).ToList())
			LobbyTests.Run(MailManager.instance.Coroutine_GetPointReward(mail.mail_no));
	}

	/// <summary>The Yes of the gem-price question the panel asked (UIPanel_Message_YesNo_UseGem's Accept).</summary>
	static void Accept()
	{
		LobbyTests.RunUntil(() => PanelRoot.Contains<UIPanel_Message_YesNo_UseGem>());
		UITouchBlocker.Unlock();
		PanelRoot.Get<UIPanel_Message_YesNo_UseGem>().gameObject.SendMessage("OnClick_Accept");
	}

	/// <summary>Signed in to the lobby, once its entry has let go of the touch lock (the lobby takes touches).</summary>
	internal static void Lobby()
	{
		LobbyTests.ToLobby();
		LobbyTests.RunUntil(() => UITouchBlocker.TryLock());
		UITouchBlocker.Unlock();
	}

	static UIPanel_Store Store()
	{
		UIPanel_Store store = PanelRoot.Show<UIPanel_Store>();
		LobbyTests.RunUntil(() => store.gameObject.activeInHierarchy);
		return store;
	}

	[Fact]
	public void HeroDrawSpendsTheTableGemsAndTenWithTooFewGemsAreRefused()
	{
		Lobby();
		TakeGemMail();
		uint gems = Player_Info.instance.Gem;
		int heroes = Player_Info.instance.HeroList.Count;
		LobbyTests.Run(ShopManager.instance.Coroutine_CreateHeroGachaInfoList());
		ShopItemInfo one = ShopManager.instance.HeroGachaInfoList.First(i => i.Type == ShopItem.eType.HighHero && i.Quantity == 1);
		ShopItemInfo ten = ShopManager.instance.HeroGachaInfoList.First(i => i.Type == ShopItem.eType.HighHero && i.Quantity == 10);

		// The one-hero draw as the panel's OK runs it: the table's price spent, one new hero.
		LobbyTests.Run(ShopManager.instance.Coroutine_BuyHero_1(one.Index, true));
		Assert.True(ShopManager.instance.BuyHeroOK);
		Assert.Equal(gems - (uint)one.Price, Player_Info.instance.Gem);
		Assert.Equal(heroes + 1, Player_Info.instance.HeroList.Count);
		Assert.Single(BuyHero_Info.instance.BuyHeroList);

		// Ten more than the hero slots hold: the panel offers more slots instead; with the slots bought, fewer gems than
		// the price: it asks to buy gems instead. Nothing is drawn.
		UIPanel_Store store = Store();
		if (heroes + 1 + ten.Quantity > Player_Info.instance.HeroSlotCount)
		{
			UITouchBlocker.Unlock();
			store.Gacha_Hero(ten);
			Assert.True(PanelRoot.Contains<UIPanel_Message_Confirm>());
			Assert.False(PanelRoot.Contains<UIPanel_Message_YesNo_UseGem>());
			while (heroes + 1 + ten.Quantity > Player_Info.instance.HeroSlotCount)
				LobbyTests.Run(ShopManager.instance.Coroutine_BuyHeroSlot());
		}
		uint left = Player_Info.instance.Gem;
		Assert.True(left < ten.Price);
		UITouchBlocker.Unlock();
		store.Gacha_Hero(ten);
		Assert.True(PanelRoot.Contains<UIPanel_Message_YesNo>());
		Assert.False(PanelRoot.Contains<UIPanel_Message_YesNo_UseGem>());
		Assert.Equal(left, Player_Info.instance.Gem);
		Assert.Equal(heroes + 1, Player_Info.instance.HeroList.Count);
	}

	[Fact]
	public void SingleHeroPopupHandsItsBuyAgainItemCostAndGemFlagToTheReveal()
	{
		Lobby();
		LobbyTests.Run(ShopManager.instance.Coroutine_CreateHeroGachaInfoList());
		ShopItemInfo one = ShopManager.instance.HeroGachaInfoList.First(i => i.Type == ShopItem.eType.HighHero && i.Quantity == 1);
		HeroInfo hero = Player_Info.instance.HeroList.Values.First();

		// A gem draw's single hero shown through the popup: the reveal's buy-again (one more) keeps the item, its price and the gems.
		UIPanel_Rooting_Hero_Popup popup = PanelRoot.Show<UIPanel_Rooting_Hero_Popup>();
		popup.IsUseGem = true;
		popup.OneMore_Cost = one.Price;
		popup.ShopItemInfo = one;
		popup.heroInfo = hero;
		UIPanel_GaChaHeroInfo_Popup reveal = PanelRoot.Get<UIPanel_GaChaHeroInfo_Popup>();
		Assert.Same(one, reveal.ShopItemInfo);
		Assert.True(reveal.IsUseGem);
		reveal.UpdateOneMore();
		Assert.Equal(one.Price.ToString(), PanelRoot.Get<UIPanel_GaChaHeroInfo_PopupButton>().label_cost.text);
		PanelRoot.Get<UIPanel_Rooting_Hero_Popup_Show>().OnClick_Button_Close();
		PanelRoot.Hide(PanelRoot.Get<UIPanel_GaChaHeroInfo_PopupButton>());
		PanelRoot.Hide(reveal);
	}

	[Fact]
	public void RuneDrawSpendsTheTableHonorAndAddsTheRune()
	{
		Lobby();
		int honor = Player_Info.instance.Honor_point;
		LobbyTests.Run(ShopManager.instance.Coroutine_CreateRuneGachaInfoList());
		ShopItemInfo one = ShopManager.instance.RuneGachaInfoList.First(i => i.Type == ShopItem.eType.RGBRune && i.Quantity == 1);

		LobbyTests.Run(ShopManager.instance.Coroutine_BuyRune(one.Index));
		Assert.True(ShopManager.instance.BuyRuneOK);
		Assert.Equal(honor - one.Price, Player_Info.instance.Honor_point);
		RuneInfo rune = Player_Info.instance.FindRune(ShopManager.instance.LastBuyRuneIndex);
		Assert.NotNull(rune);
		Assert.True(rune.newRune);
	}

	[Fact]
	public void GoldBoughtWithGemsAddsTheGoldOfThatPackage()
	{
		Lobby();
		TakeGemMail();
		uint gems = Player_Info.instance.Gem, gold = Player_Info.instance.Gold;
		LobbyTests.Run(ShopManager.instance.Coroutine_CreateGoldInfoList());
		ShopItemInfo package = ShopManager.instance.GoldInfoList.First(g => g.Price <= gems);
		Assert.True(LocaleString.Has(package.DescKey));

		UIPanel_Store store = Store();
		UITouchBlocker.Unlock();
		store.BuyGold(package.Price, package.Quantity + package.BonusQuantity);
		Accept();
		LobbyTests.RunUntil(() => Player_Info.instance.Gold != gold);
		Assert.Equal(gold + (uint)(package.Quantity + package.BonusQuantity), Player_Info.instance.Gold);
		Assert.Equal(gems - (uint)package.Price, Player_Info.instance.Gem);
	}

	[Fact]
	public void GemPackageSpendsItsGemsMailsItsItemAndCountsThePurchase()
	{
		Lobby();
		TakeGemMail();
		uint gems = Player_Info.instance.Gem;
		LobbyTests.Run(ShopManager.instance.Coroutine_CreatePremiumInfoList());
		PackageItemInfo package = ShopManager.instance.PremiumInfoList.First(p => p.cash_type == "G");
		int mails = MailManager.instance.MailList.Count;

		LobbyTests.Run(ShopManager.instance.Coroutine_ITEM_BILLING_PURCHASE_BY_GEM(package.product_id, package.shop_type));
		Assert.Equal(gems - (uint)package.price, Player_Info.instance.Gem);
		Assert.Equal(mails + 1, MailManager.instance.MailList.Count);
		Assert.Equal(1, package.purchase_cnt);
		Assert.True(ShopManager.instance.Is_OnceBuyPremiumItem());
	}

	[Fact]
	public void CashPurchaseEndsUnpaidAndGivesNothing()
	{
		Lobby();
		LobbyTests.Run(ShopManager.instance.Coroutine_CreateGemInfoList());
		ShopItemInfo gem = ShopManager.instance.GemInfoList.First();
		uint gems = Player_Info.instance.Gem;
		bool answered = false;

		// The panel's BuyGem asks the billing bridge; its answer comes back through TALNORELPayment.
		UIPanel_Store store = Store();
		UITouchBlocker.Unlock();
		TALNORELPayment.Instance.PurchaseRequest(0, Player_Info.instance.CalsariaServerID, ret => { answered = true; store.payReturn(ret); });
		LobbyTests.RunUntil(() => answered);
		for (int i = 0; i < 20; i++) LobbyTests.Frame();
		Assert.Equal(gems, Player_Info.instance.Gem);
	}

	[Fact]
	public void FunctionItemsSpendTheirGems_StaminaSlotsAndATimedBuff()
	{
		Lobby();
		TakeGemMail();
		LobbyTests.Run(ShopManager.instance.Coroutine_CreateFunctionItemInfoList());
		var items = ShopManager.instance.FunctionItemInfoList;
		ShopItemInfo stamina = items.First(i => i.Type == ShopItem.eType.Stamina);
		ShopItemInfo slots = items.First(i => i.Type == ShopItem.eType.ExtendInven);
		ShopItemInfo potion = items.First(i => i.Type == ShopItem.eType.ExpPotion);
		uint gems = Player_Info.instance.Gem, slotCount = Player_Info.instance.HeroSlotCount;

		LobbyTests.Run(ShopManager.instance.Coroutine_BuyStamina(stamina.Index));
		Assert.Equal(gems -= (uint)stamina.Price, Player_Info.instance.Gem);
		Assert.True(Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.Mission).isFull);

		LobbyTests.Run(ShopManager.instance.Coroutine_BuyHeroSlot());
		Assert.Equal(gems -= (uint)slots.Price, Player_Info.instance.Gem);
		Assert.Equal(slotCount + (uint)slots.Quantity, Player_Info.instance.HeroSlotCount);

		// The potion's buff comes back from the buff list with its period (hours) left.
		LobbyTests.Run(ShopManager.instance.Coroutine_BuyFuntion_Period(potion.Index));
		Assert.True(ShopManager.instance.BuyFuntionOK);
		Assert.Equal(gems - (uint)potion.Price, Player_Info.instance.Gem);
		BuffInfo buff = Player_Info.instance.Buff_UI_Mgr.FindShopBuffInfo(BuffInfo.FunctionType.ExpPotion);
		Assert.NotNull(buff);
		Assert.InRange((buff.expire_time - DateTime.Now).TotalHours, potion.Period - 0.1, potion.Period);
		// Its icon in the top menu (Buff_1) tells the time left with each part's unit: 6 days, 23 hours and 59 minutes of its 168 hours.
		UIPanel_TopMenu top = GameObject.Find("UIPanel_TopMenu").GetComponent<UIPanel_TopMenu>();
		LobbyTests.RunUntil(() => { if (GameObject.Find("Buff_1") != null) Commands.Execute("click Buff_1"); return top.panel_Buff_Desc.label_Remain.text.Length > 0; }, 10);
		Assert.Equal(LocaleString.Find("Common.RemainTime") + " 6d 23h 59m", top.panel_Buff_Desc.label_Remain.text);
	}

	[Fact]
	public void CouponGivesItsGemsOnceAndASecondUseIsRefused()
	{
		Lobby();
		UIPanel_Coupon coupon = PanelRoot.Show<UIPanel_Coupon>();
		coupon.input_Coupon.text = "COUPON1";
		coupon.gameObject.SendMessage("OnClick_Confirm");
		LobbyTests.RunUntil(() => !PanelRoot.Contains<UIPanel_Coupon>());
		Assert.Contains(MailManager.instance.MailList.Values, m => m.attach_item_string.Contains("\"amount\":100"));

		uint gems = Player_Info.instance.Gem;
		LobbyTests.Run(MailManager.instance.Coroutine_FttCouponReward("COUPON1"));
		Assert.False(MailManager.instance.RewardCheker);
		TakeGemMail();
		Assert.Equal(gems + 150, Player_Info.instance.Gem);
	}

	[Fact]
	public void QuestAndDailyQuestOfAClearedStageAreRewardedOnceWithTheirTableGold()
	{
		Lobby();
		QuestInfo quest = QuestManager.instance.FindQuestInfo(1);
		Assert.False(quest.IsEnableReward);
		uint gold = Player_Info.instance.Gold;

		// Stage 1 cleared, as the level's end counts it, then the progress sent.
		StageManager.instance.FinedStageAllGroup(1).isClear = true;
		LobbyTests.Run(QuestManager.instance.Coroutine_UpdateQuestProgress(Quest_Task.eType.level_clear, 1, 0));
		LobbyTests.Run(QuestManager.instance.Coroutine_FlushQuestCreateAndUpdate());
		Assert.True(quest.IsEnableReward);

		// The reward button's request: the quest's gold (Table_Quest_Info: 500), the quest done.
		LobbyTests.Run(QuestManager.instance.Coroutine_RequestQuestProgressComplete(1));
		Assert.Equal(gold + 500, Player_Info.instance.Gold);
		LobbyTests.Run(QuestManager.instance.Coroutine_RequestQuestProgressComplete(1));
		Assert.Equal(gold + 500, Player_Info.instance.Gold);

		// The clear as the day's quest counts it (Table_Quest_Daily_Info 201, a win: 300 gold): paid once, then shown done.
		LobbyTests.Run(QuestManager.instance.Coroutine_UpdateDailyQuestProgress(Quest_Task.eType.mission_success, 1, 0));
		LobbyTests.Run(QuestManager.instance.Coroutine_FlushQuestCreateAndUpdate());
		Assert.True(QuestManager.instance.DailyQuestList[201].IsEnableReward);
		LobbyTests.Run(QuestManager.instance.Coroutine_RequestQuestProgressComplete(201));
		Assert.Equal(gold + 800, Player_Info.instance.Gold);
		LobbyTests.Run(QuestManager.instance.Coroutine_RequestQuestProgressComplete(201));
		Assert.Equal(gold + 800, Player_Info.instance.Gold);
		Assert.Contains(201, QuestManager.instance.CompleteDailyQuestList.Keys);
	}

	[Fact]
	public void NameChangeTicketBoughtWithGemsRenamesTheUserOnce()
	{
		Lobby();
		TakeGemMail();
		LobbyTests.Run(ShopManager.instance.Coroutine_CreatePremiumInfoList());
		PackageItemInfo ticket = ShopManager.instance.PremiumInfoList.First(p => p.item_type == "Nickname");
		LobbyTests.Run(ShopManager.instance.Coroutine_ITEM_BILLING_PURCHASE_BY_GEM(ticket.product_id, ticket.shop_type));
		mailinfo mail = MailManager.instance.MailList.Values.First(m => m.attach_item_string.Contains("\"type\":18,"));

		// The ticket's Get opens the name panel over the mailbox; its Yes sends the name with the ticket, then to the community.
		PanelRoot.Show<UIPanel_Mail>();
		LobbyTests.Run(MailManager.instance.Coroutine_P_MAILBOX_UPDATE_NICKNAME_D(mail.mail_no, "Renamed01"));
		Assert.True(MailManager.instance.namechangeok);
		Assert.Equal("Renamed01", Player_Info.instance.NicName);
		Assert.DoesNotContain(mail.mail_no, MailManager.instance.MailList.Keys);
		LobbyTests.Run(CommunityManager.instance.Coroutine_P_USER_UPDATE_NICKNAME());

		// The ticket is spent: the same mail cannot rename again.
		LobbyTests.Run(MailManager.instance.Coroutine_P_MAILBOX_UPDATE_NICKNAME_D(mail.mail_no, "Renamed02"));
		Assert.False(MailManager.instance.namechangeok);
		Assert.Equal("Renamed01", Player_Info.instance.NicName);
	}

	[Fact]
	public void AttendanceMailsTheDaysTableRewardOnceADay()
	{
		Lobby();
		// The lobby's entry asked for the day's attendance (its panel closed by the sign-in): day 1 of Table_Attend_Reward.
		Assert.Equal(1, AttendRewardManager.instance.attendCount);
		LobbyTests.Run(MailManager.instance.Coroutine_MailCheck());
		// Its mail is titled as the attendance panel names the day ("Day 1 bonus"), not a key.
		Assert.Contains(MailManager.instance.MailList.Values, m => m.attach_item_string == "{\"type\":1,\"index\":0,\"amount\":1000}" && m.title == string.Format(LocaleString.Find("Lobby.AttendReward.DailyBonus"), 1));

		// Asked again the same day (a new start whose last reward reads as yesterday's): refused, the count kept, no panel.
		AttendRewardManager.instance.Initialize();
		AttendRewardManager.instance.attendRewardDate = DateTime.Today.AddDays(-1);
		LobbyTests.Run(AttendRewardManager.instance.Coroutine_AttendRewardCheck());
		Assert.Equal(1, AttendRewardManager.instance.attendCount);
		Assert.False(PanelRoot.Contains<UIPanel_AttendRewardLoginEvent>());
	}
}
