using System;
using UnityEngine;
using Xunit;

/// <summary>
/// The dungeon modes from the lobby's competition modes, as the typed clicks take them, to their round start (the
/// mode's Level loaded) and their round end against the stand-in server.
/// </summary>
public class DungeonTests
{
	/// <summary>A fresh account at user level 12 (Pikun mountain opens at 10) in the lobby, the competition modes open.</summary>
	static void ToCompetitionModes()
	{
		StandInServers.NewAccountLevel = 12;
		try { LobbyTests.ToLobby(); }
		finally { StandInServers.NewAccountLevel = 1; }
		Click("Button_Challenge", () => PanelRoot.Contains<UIPanel_CompetitionMode_Popup>());
	}

	/// <summary>Clicks the object, again each second while a touch lock drops the click, until the condition holds.</summary>
	static void Click(string name, Func<bool> until)
	{
		DateTime next = DateTime.Now;
		LobbyTests.RunUntil(() =>
		{
			if (DateTime.Now > next && GameObject.Find(name) != null) { Commands.Execute("click " + name); next = DateTime.Now.AddSeconds(1); }
			return until();
		});
	}

	/// <summary>From a dungeon's list: the row's Enter, Yes to playing without supporters, the buff panel's Start, to the level.</summary>
	static T Enter<T>(string list) where T : Level
	{
		Click(list + "(Clone)/DragPanel/Grid/TemplatePrefab/Button_Enter", () => GameObject.Find("Panel_Message_YesNo(Clone)/Yes") != null);
		Click("Panel_Message_YesNo(Clone)/Yes", () => PanelRoot.Contains<UIPanel_BuffShopNFriends>());
		Click("Panel_BuffShopNFriends(Clone)/Button_Start", () => Application.loadedLevelName == "Level");
		LobbyTests.RunUntil(() => Level.instance != null && Level.instance.state == Level.eState.InLevel);
		return Assert.IsType<T>(Level.instance);
	}

	/// <summary>A clear's reward is the mountain's monster (a hero of class 3 at most, the monster party's); then the day's play is used.</summary>
	[Fact]
	public void PikunMountainGivesItsMonsterOnceADay()
	{
		EngineHost.Reset();
		Program.Setup(Program.FindRoot());
		ToCompetitionModes();
		Assert.False(Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.Pig).isEmpty);
		Click("Button_Enter_PikunMountain", () => PanelRoot.Contains<UIPanel_PikunMountainList>());
		Level_DailyMission level = Enter<Level_DailyMission>("Panel_PikunMountainList");
		Assert.True(StartLevel_Info.pigMode);
		Assert.Equal(10601, (int)StartLevel_Info.recordStageInfo.Index);

		LobbyTests.Run(level.Coroutine_RoundEndClear());
		Assert.True(Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.Pig).isEmpty);
		int heroes = Player_Info.instance.HeroList.Count;
		LobbyTests.Run(level.Coroutine_RequestRoundReward());
		Assert.Equal(heroes + 1, Player_Info.instance.HeroList.Count);
		HeroInfo monster = System.Linq.Enumerable.FirstOrDefault(Player_Info.instance.HeroList.Values, h => h.index == 9101);
		Assert.NotNull(monster);
		Assert.True(UIPanel_Inventory.HeroListFilter.LessThan3ClassMax(monster));
	}

	[Fact]
	public void EventDungeonClearEarnsEventCoins()
	{
		EngineHost.Reset();
		Program.Setup(Program.FindRoot());
		ToCompetitionModes();
		Assert.True(Player_Info.instance.EventDungeonInfo.isActive);
		Click("Button_Enter_Event", () => PanelRoot.Contains<UIPanel_EventDungeonList>());
		Level_EventMission level = Enter<Level_EventMission>("Panel_EventDungeonList");
		Assert.True(StartLevel_Info.eventDungeonMode);
		int gold = (int)Player_Info.instance.Gold;

		LobbyTests.Run(level.Coroutine_RoundEndClear());
		Assert.Equal(10, Player_Info.instance.EventDungeonInfo.coin);
		Assert.Equal(gold, (int)Player_Info.instance.Gold);

		// The coin shop's first row (ReadMailShopTable "EventCoin") bought, as its Buy's Yes buys it: the coins taken, its item mailed;
		// again with too few coins: refused.
		UIItem_EventDoungeonReward row = new GameObject("Row").AddComponent<UIItem_EventDoungeonReward>();
		row.EventDungeon_RewardInfo = Player_Info.instance.EventDungeonInfo.shopInfo[0];
		Assert.Equal(10, row.EventDungeon_RewardInfo.Price);
		row.SendMessage("OnBuy_OK");
		LobbyTests.RunUntil(() => Player_Info.instance.EventDungeonInfo.coin == 0 && PanelRoot.Contains<UIPanel_Message_Confirm>());
		Assert.Single(MailManager.instance.MailList.Values, m => m.title == row.EventDungeon_RewardInfo.Title && m.attach_item_string.Contains("\"amount\":10000"));
		row.SendMessage("OnBuy_OK");
		LobbyTests.RunUntil(() => PanelRoot.Get<UIPanel_Message_Confirm>().Label_messageTxt.text == LocaleString.Find("Lobby.EventDungeon.NotEnough"));
		Assert.Equal(0, Player_Info.instance.EventDungeonInfo.coin);
	}

	/// <summary>The starting party is fire, ice and electric: the fire dungeon turns it away; with the leader (fire) alone it plays.</summary>
	[Fact]
	public void AttributeDungeonTakesAPartyOfItsElementAndGivesItsEssence()
	{
		EngineHost.Reset();
		Program.Setup(Program.FindRoot());
		ToCompetitionModes();
		Click("Button_Enter_Attribute", () => PanelRoot.Contains<UIPanel_AttributeDungeonList>());
		Click("Panel_AttributeDungeonList(Clone)/DragPanel/Grid/TemplatePrefab/Button_Enter", () => PanelRoot.Contains<UIPanel_Message_Confirm>());
		Assert.False(PanelRoot.Contains<UIPanel_BuffShopNFriends>());
		Click("Panel_Message_Confirm(Clone)/Confirm", () => !PanelRoot.Contains<UIPanel_Message_Confirm>());

		foreach (Player_Info.ePartySlot slot in new[] { Player_Info.ePartySlot.eParty_1, Player_Info.ePartySlot.eParty_2 })
			LobbyTests.Run(Player_Info.instance.Coroutine_RemovePartyList(Player_Info.instance.CurrentPartyGroup, slot));
		Level_AttributeDungeon level = Enter<Level_AttributeDungeon>("Panel_AttributeDungeonList");
		Assert.True(StartLevel_Info.attributeDungeonMode);

		LobbyTests.Run(level.Coroutine_RoundEndClear());
		Assert.Equal(10, Player_Info.instance.FireEssence);
		Assert.Equal(10, StartLevel_Info.getEssenceFire);
		Assert.Equal(0, Player_Info.instance.IceEssence);
	}
}
