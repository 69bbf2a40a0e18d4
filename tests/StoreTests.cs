using System.Collections.Generic;
using System.Linq;
using PROTOCOL.GAME.RQST;
using UnityEngine;
using Xunit;

/// <summary>The lobby's soul-stone shop, popup offer, events, VIP and user-level points through their panels and managers, against the stand-in servers.</summary>
public class StoreTests
{
	[Fact]
	public void SoulStonesOfAnExtractedHeroBuyOneOfThePickedHeroes()
	{
		ShopTests.Lobby();
		HeroInfo spare = Player_Info.instance.HeroList.Values.First(h => !h.used);
		int heroes = Player_Info.instance.HeroList.Count;

		// The hero popup's extraction: a grade-1 hero for its soul stones.
		LobbyTests.Run(Player_Info.instance.Coroutine_P_CHARACTER_SOUL_STONE_E(new List<extraction_elem>
			{ new extraction_elem { char_no = spare.char_no, char_index = (int)spare.index, char_grade = (byte)spare.Class } }));
		Assert.Equal(0, Player_Info.instance.errorCode);
		Record_SoulStoneHeroList step = (Record_SoulStoneHeroList)GameKernel.GameDatabase.FindTable("Table_SoulStone_Hero_List").Values[0];
		Assert.Equal((uint)(int)step.SoulStone, Player_Info.instance.SoulStone);

		// The step's count of heroes picked, then its Gacha: the stones spent, one of the picks made a new hero.
		UIPanel_SoulStoneSelectGacha gacha = PanelRoot.Show<UIPanel_SoulStoneSelectGacha>();
		gacha.recordSoulStoneHeroList = step;
		LobbyTests.RunUntil(() => gacha.gameObject.activeInHierarchy);
		gacha.InsertHeroSelectList(Player_Info.instance.CreateHero_ByIndex(1001, 1));
		gacha.InsertHeroSelectList(Player_Info.instance.CreateHero_ByIndex(1002, 1));
		Assert.True(gacha.IsSelectHeroListFull());
		LobbyTests.Run(gacha.Coroutine_P_CHARACTER_SOUL_STONE_G());
		Assert.Equal(0u, Player_Info.instance.SoulStone);
		Assert.Contains((int)gacha.NewHeroInfo.index, new[] { 1001, 1002 });
		Assert.Contains(gacha.NewHeroInfo.char_no, Player_Info.instance.HeroList.Keys);
		Assert.Equal(heroes + 1, Player_Info.instance.HeroList.Count);

		// With no stones left the Gacha button asks nothing of the server: a shortage message, no hero.
		UITouchBlocker.Unlock();
		gacha.gameObject.SendMessage("OnClick_Gacha");
		Assert.True(PanelRoot.Contains<UIPanel_Message_Confirm>());
		Assert.Equal(heroes + 1, Player_Info.instance.HeroList.Count);

		// The result's gem re-roll: the step's ReTryGemStone spent, the other pick drawn as the next candidate of the same hero; the choice
		// popup's first card, chosen, keeps the first draw.
		HeroInfo drawn = gacha.NewHeroInfo;
		int first = (int)drawn.index, other = first == 1001 ? 1002 : 1001;
		uint gems = Player_Info.instance.Gem;
		gacha.isOnMoreGachaHero = true;
		LobbyTests.Run(gacha.Coroutine_P_CHARACTER_SOUL_STONE_GACHA_RETRY_U());
		Assert.Equal(gems - (uint)(int)step.ReTryGemStone, Player_Info.instance.Gem);
		Assert.Equal(new[] { first, other }, gacha.SoulStoneNewHeroList.Select(h => (int)h.index));
		Assert.Equal(other, (int)drawn.index);
		UIPanel_SoulStone_Result_Select_Popup choice = PanelRoot.Get<UIPanel_SoulStone_Result_Select_Popup>();
		choice.ChoiceNum = 0;
		choice.heroInfo = gacha.SoulStoneNewHeroList[0];
		LobbyTests.Run(choice.Coroutine_P_CHARACTER_SOUL_STONE_GACHA_CHOICE_U());
		Assert.Equal(first, (int)Player_Info.instance.HeroList[drawn.char_no].index);
		Assert.Equal(heroes + 1, Player_Info.instance.HeroList.Count);
	}

	[Fact]
	public void PopupOfferAfterAStrengthenSellsItsPackageForGemsOnceADay()
	{
		ShopTests.Lobby();
		PopupShopItemInfo offer = CRMManager.instance.PopupShopInfoList.Single();
		HeroInfo hero = Player_Info.instance.HeroList.Values.First();
		uint gems = Player_Info.instance.Gem;

		// A strengthen with gold under the offer's ceiling opens it; its Buy's OK pays its gems and mails its item.
		CRMManager.instance.SetCrmHero(CRMManager.E_CRM_TYPE.StrengthenGold, hero);
		RootScript.StartRootCoroutine(CRMManager.instance.Coroutine_ShowPopupShop());
		LobbyTests.RunUntil(() => PanelRoot.Contains<Panel_PopupShop>());
		Panel_PopupShop popup = PanelRoot.Get<Panel_PopupShop>();
		popup.gameObject.SendMessage("OnClickBuy");
		LobbyTests.RunUntil(() => !PanelRoot.Contains<Panel_PopupShop>());
		Assert.Equal(gems - (uint)offer.Price, Player_Info.instance.Gem);
		LobbyTests.Run(MailManager.instance.Coroutine_MailCheck());
		Assert.Contains(MailManager.instance.MailList.Values, m => m.attach_item_string == "{\"type\":1,\"index\":0,\"amount\":15000}");

		// Shown, the offer waits its regen hours: the next strengthen opens nothing.
		CRMManager.instance.SetCrmHero(CRMManager.E_CRM_TYPE.StrengthenGold, hero);
		LobbyTests.Run(CRMManager.instance.Coroutine_ShowPopupShop());
		Assert.False(PanelRoot.Contains<Panel_PopupShop>());

		// Opened again with fewer gems than its price, Buy asks to buy gems instead; nothing is spent.
		LobbyTests.Run(PanelRoot.Show<Panel_PopupShop>().Coroutine_Open(offer.Index));
		uint left = Player_Info.instance.Gem;
		Assert.True(left < offer.Price);
		PanelRoot.Get<Panel_PopupShop>().gameObject.SendMessage("OnClickBuy");
		LobbyTests.RunUntil(() => PanelRoot.Contains<UIPanel_Message_YesNo>());
		Assert.True(PanelRoot.Contains<Panel_PopupShop>());
		Assert.Equal(left, Player_Info.instance.Gem);
	}

	[Fact]
	public void PeriodEventHeroOpensTheEventHeroPanelAndTheAboutRowIsShown()
	{
		ShopTests.Lobby();
		// GAME_EVENT_R's event hero (BuffInfo.FunctionType.EventHero): its hero and event skill, running now; and a special one.
		BuffInfo eventHero = Player_Info.instance.Buff_UI_Mgr.BuffEventHeroList.Single(b => b.ex_option == 0);
		Assert.Equal(11001, eventHero.buff_value_1);
		Assert.Equal(80010, eventHero.buff_value_2);
		Assert.True(eventHero.IsActive());

		UIPanel_ShortcutEvents shortcuts = PanelRoot.Show<UIPanel_ShortcutEvents>();
		LobbyTests.RunUntil(() => shortcuts.gameObject.activeInHierarchy);
		UITouchBlocker.Unlock();
		shortcuts.OnBtnClick_EventHero();
		Assert.True(PanelRoot.Contains<UIPanel_EventHero>());
		Assert.False(PanelRoot.Contains<UIPanel_Message_Confirm>());
		// Shown, it opens on the event tab, which lists the event hero and its skill's stat rates; the special tab, the special one.
		UIPanel_EventHero panel = PanelRoot.Get<UIPanel_EventHero>();
		UIDraggablePanel2 list = panel.DragPanel.GetComponent<UIDraggablePanel2>();
		LobbyTests.RunUntil(() => list.InitComplete);
		Assert.Equal(11001, (int)list.GetItem(0).Target.GetComponent<UIItem_Book>().herobookInfo.index);
		Assert.Equal(string.Format(LocaleString.Find("Lobby.EventHero.Notice_2"), 10, 10, 5, 10, 5), panel.label_Notice_2.text);
		panel.Radio_SpecialEvent.isChecked = true;
		list = panel.SpecialEventDragPanel.GetComponent<UIDraggablePanel2>();
		LobbyTests.RunUntil(() => list.InitComplete);
		Assert.Equal(51001, (int)list.GetItem(0).Target.GetComponent<UIItem_Book>().herobookInfo.index);
		Assert.Equal(string.Format(LocaleString.Find("Lobby.EventHero.Notice_2"), 20, 20, 10, 20, 10), panel.label_Notice_2.text);

		// An about button of Table_About_Info's row 1: its title and text.
		UIButton_About about = new GameObject("About").AddComponent<UIButton_About>();
		about.aboutIndex = (int)Record_AboutInfo.eIndex.ABOUT_CHAR_STRENGTHEN;
		UITouchBlocker.Unlock();
		about.SendMessage("OnClick_About");
		Assert.Equal(LocaleString.Find("About.Strengthen"), PanelRoot.Get<UIPanel_About>().Label_title.text);
	}

	[Fact]
	public void VipPanelShowsGradeZeroWithoutPaidGemsAndBrowsesTheTablesBenefits()
	{
		ShopTests.Lobby();
		UIPanel_VIP vip = PanelRoot.Show<UIPanel_VIP>();
		string grade1 = string.Format(LocaleString.Find("Lobby.Vip1"), 0), grade2 = string.Format(LocaleString.Find("Lobby.Vip2"), 10, 1, 0, 0);
		LobbyTests.RunUntil(() => vip.Contents_Label.text == grade1);
		Assert.Equal("0", vip.Current_Vip_Label.text);

		vip.gameObject.SendMessage("OnClick_Button_Right");
		LobbyTests.RunUntil(() => vip.Contents_Label.text == grade2);
		// No paid gems: the grade stays, no grade-up was asked.
		Assert.Equal(0, (int)VIPManager.instance.Vip_grade);
		Assert.Equal(0, VIPManager.instance.GetCurrentStep().Step);
	}

	[Fact]
	public void UserLevelPointsOfTheLevelsReachedAreSpentOnAStatAndTheResetGivesThemBack()
	{
		StandInServers.NewAccountLevel = 5;
		try { ShopTests.Lobby(); }
		finally { StandInServers.NewAccountLevel = 1; }
		Assert.Equal(4, (int)Player_Info.instance.UserLvExtensionInfo.own_RedPoint);

		// Two red steps on the first row as its + takes them, then the Decision's Yes.
		UIPanel_UserLvExtension panel = PanelRoot.Show<UIPanel_UserLvExtension>();
		UIItem_UserLvExtension row = panel.statusList[0];
		LobbyTests.RunUntil(() => row.UserLvExtensionInfo != null && UITouchBlocker.TryLock());
		for (int i = 0; i < 2; ++i)
		{
			UITouchBlocker.Unlock();
			row.gameObject.SendMessage("OnClick_Add");
		}
		Assert.Equal(2, row.UserLvExtensionInfo.currentAddStatusCount);
		panel.gameObject.SendMessage("OnDecision");
		LobbyTests.RunUntil(() => !PanelRoot.Contains<UIPanel_UserLvExtension>());
		Assert.Equal(2, (int)Player_Info.instance.UserLvExtensionInfo.own_RedPoint);
		Assert.Equal(4, (int)Player_Info.instance.UserLvExtensionInfo.own_BluePoint);
		Assert.Equal(2, (int)Player_Info.instance.UserLvExtensionInfo.FindStatusCount(row.UserLvExtensionInfo.recordUserLvExtensionInfo.CulName));

		// The shop's reset item: the steps undone, the points back, its gems spent.
		uint gems = Player_Info.instance.Gem;
		LobbyTests.Run(ShopManager.instance.Coroutine_CreateFunctionItemInfoList());
		ShopItemInfo reset = ShopManager.instance.FunctionItemInfoList.First(i => i.Type == ShopItem.eType.UserLvExtensionReset);
		LobbyTests.Run(ShopManager.instance.Coroutine_BuyUserLvExtensionReset(reset));
		Assert.Equal(4, (int)Player_Info.instance.UserLvExtensionInfo.own_RedPoint);
		Assert.Equal(0, (int)Player_Info.instance.UserLvExtensionInfo.FindStatusCount(row.UserLvExtensionInfo.recordUserLvExtensionInfo.CulName));
		Assert.Equal(gems - (uint)reset.Price, Player_Info.instance.Gem);
	}

	/// <summary>
	/// The server's banner shows at sign-in, before the attendance panel, and again by the events shortcut's Notification. Closed with
	/// "not today" ticked (UIPanel_EventAndNotice.checkbox_today), its seq_no is kept for the day in PlayerPrefs, and the next sign-in
	/// that day (Patcher.Coroutine_ReadBannerInfo) leaves it out.
	/// </summary>
	[Fact]
	public void ABannerClosedWithNotTodayIsLeftOutAtTheNextSignInThatDay()
	{
		string dir = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "lobby-tests", "banner" + System.DateTime.Now.Ticks);
		System.Func<string> signIn = () =>
		{
			// The typed commands' echo tells which clicks the sign-in took.
			var typed = new System.IO.StringWriter();
			System.IO.TextWriter console = System.Console.Out;
			System.Console.SetOut(typed);
			try { LobbyTests.ToLobby(dir); }
			finally { System.Console.SetOut(console); }
			return typed.ToString();
		};
		Assert.Contains("click Panel_EventAndNotice(Clone)/Close", signIn());

		// The events shortcut's Notification reads the banners again and shows the first: "not today" ticked, then closed.
		System.DateTime next = System.DateTime.Now;
		LobbyTests.RunUntil(() =>
		{
			if (System.DateTime.Now > next) { Commands.Execute(GameObject.Find("Notification") == null ? "click Button_Event" : "click Notification"); next = System.DateTime.Now.AddSeconds(1); }
			return GameObject.Find("Panel_EventAndNotice(Clone)/checkbox_today") != null;
		});
		Commands.Execute("click Panel_EventAndNotice(Clone)/checkbox_today");
		Commands.Execute("click Panel_EventAndNotice(Clone)/Close");
		Assert.Equal(System.DateTime.Today.ToString("yyyyMMdd") + ":1&", PlayerPrefs.GetString("EventAndNotice"));

		string again = signIn();
		Assert.Contains("click btn_Start", again);
		Assert.DoesNotContain("click Panel_EventAndNotice(Clone)/Close", again);
	}
}
