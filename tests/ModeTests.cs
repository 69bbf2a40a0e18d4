using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The single-player modes and the battle's own buttons, each from the lobby's entry as the typed clicks take it, against the stand-in servers.</summary>
public class ModeTests
{
	/// <summary>Clicks the object, again each second while a touch lock or a panel still coming drops the click, until the condition holds.</summary>
	static void Click(string name, Func<bool> until, int seconds = 30)
	{
		DateTime next = DateTime.Now;
		LobbyTests.RunUntil(() =>
		{
			Commands.Run();
			if (DateTime.Now > next && GameObject.Find(name) != null) { Commands.Execute("click " + name); next = DateTime.Now.AddSeconds(1); }
			return until();
		}, seconds);
	}

	static bool InLevel()
	{
		return Level.instance != null && Level.instance.state == Level.eState.InLevel && AvatarManager.instance.avatarPlayer != null;
	}

	/// <summary>A new account of the given user level (the modes' level gates) in the lobby (the data folder's own, when it has signed in).</summary>
	static void ToLobby(uint level, string dir = null)
	{
		uint before = StandInServers.NewAccountLevel;
		StandInServers.NewAccountLevel = level;
		try { LobbyTests.ToLobby(dir); }
		finally { StandInServers.NewAccountLevel = before; }
	}

	/// <summary>
	/// A normal stage: the back key pauses it (time stops, the pause panel), Resume goes on; a tap on a party hero tags
	/// that hero in for the tag's mana.
	/// </summary>
	[Fact]
	public void PauseResumesAndAHeroButtonTagsTheHero()
	{
		ToLobby(1);
		Click("UIPanel_BottomMenu/Button_Start", () => GameObject.Find("Stage_1") != null);
		Click("Stage_1", () => PanelRoot.Contains<UIPanel_StageInfo>());
		Click("Panel_StageInfo(Clone)/Button_Start", InLevel, 60);

		Commands.Execute("key Escape");
		LobbyTests.RunUntil(() => { Commands.Run(); return PanelRoot.Contains<UIPanel_Level_Pause>() && Time.timeScale == 0f; }, 10);
		Click("LevelPausePanel(Clone)/Resume", () => !PanelRoot.Contains<UIPanel_Level_Pause>());
		Assert.Equal(1f, Time.timeScale);

		Formula formula = AvatarManager.instance.avatarPlayer.formula;
		Play_Hero_Info leader = formula.currentStatus.playHeroInfo;
		LobbyTests.RunUntil(() => formula.mp >= Formula.TagMp, 30);
		float mp = formula.mp;
		Click("heroButtons_0", () => formula.currentStatus.playHeroInfo != leader);
		Assert.True(formula.mp < mp, "the tag costs mana");
	}

	/// <summary>
	/// A new account that has not played the battle tutorial goes from the intro into stage 100000 (Level_Tutorial): its
	/// guide's dialog waits for a tap, its comment for a tag; the stage cleared, the history holds "BattleTutorial", the
	/// lobby opens and its tutorial step ends the tutorial ("EndTutorial").
	/// </summary>
	[Fact]
	public void NewAccountPlaysTheBattleTutorialToTheLobby()
	{
		StandInServers.NewAccountTutorial = true;
		try
		{
			// The tutorial's taps, run by the sign-in's frames as they come.
			foreach (string line in new[] { "waitfor guideDialog", "wait 1", "click guideDialog", "waitfor guideComment", "wait 1", "click heroButtons_0" })
				Commands.Add(line);
			LobbyTests.ToLobby(null, "Tutorial01");
			Assert.True(StartLevel_Info.recordStageInfo != null && StartLevel_Info.recordStageInfo.Index == 100000, "the stage played was the tutorial's");
		}
		finally { StandInServers.NewAccountTutorial = false; }
		// EventManager (internal to the game), the document's: its history.
		Type events = typeof(Level).Assembly.GetType("EventManager");
		object manager = typeof(GameKernel.Document).GetMethod("GetClass").MakeGenericMethod(events).Invoke(null, null);
		Assert.True((bool)events.GetMethod("HasHistory").Invoke(manager, new object[] { "BattleTutorial" }));
		// The lobby's tutorial step (Table_TutorialStep: after the battle tutorial, until the end) has run to the end.
		LobbyTests.RunUntil(() => (bool)events.GetMethod("HasHistory").Invoke(manager, new object[] { "EndTutorial" }), 10);
	}

	/// <summary>The tower from the lobby: floor 1 (its reward in the info), started for its play coin (one of five spent), cleared; the reward card (the floor's first-clear 100 gold), the floor marked clear, floor 2 next, also after signing in again.</summary>
	[Fact]
	public void TowerFloorOneIsClearedFromTheLobby()
	{
		string dir = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "lobby-tests", DateTime.Now.Ticks.ToString());
		ToLobby(12, dir);
		Click("UIPanel_BottomMenu/Button_Challenge", () => GameObject.Find("Button_Enter_Tower") != null);
		Click("Button_Enter_Tower", () => GameObject.Find("TowerStart") != null && GameObject.Find("Panel_TowerInfo(Clone)/labelFloorName").GetComponent<UILabel>().text.Length > 0);
		Assert.Equal("Floor 1", GameObject.Find("Panel_TowerInfo(Clone)/labelFloorName").GetComponent<UILabel>().text);
		// No supporters: the warning's Yes goes on to the buff shop.
		Click("TowerStart", () => GameObject.Find("Panel_Message_YesNo(Clone)/Yes") != null);
		Click("Panel_Message_YesNo(Clone)/Yes", () => GameObject.Find("Panel_BuffShopNFriends(Clone)/Button_Start") != null);
		Click("Panel_BuffShopNFriends(Clone)/Button_Start", InLevel, 60);
		Assert.IsType(typeof(Level_Annihilation).Assembly.GetType("Level_Tower"), Level.instance);
		Assert.Equal(4, Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.Tower).Current);
		Commands.Execute("click autoBattleButton");
		LobbyTests.RunUntil(() => GameObject.Find("Panel_TowerReward(Clone)/Button_OK") != null, 120);
		Assert.Equal(Level.eResult.Success, Level.instance.result);
		Assert.True(StageManager.instance.FindStage(20001).isClear);
		Assert.Equal(100, Reward_Info.instance.RewardItemList.Values.Single().value);
		// The reward's OK goes back to the tower, whose next floor is floor 2.
		Click("Panel_TowerReward(Clone)/Button_OK", () => GameObject.Find("Panel_TowerInfo(Clone)/labelFloorName") != null && GameObject.Find("Panel_TowerInfo(Clone)/labelFloorName").GetComponent<UILabel>().text.Length > 0, 60);
		Assert.Equal("Floor 2", GameObject.Find("Panel_TowerInfo(Clone)/labelFloorName").GetComponent<UILabel>().text);
		// Signed in again on the same device: the sign-in reads the cleared floor back, floor 2 is still next.
		ToLobby(12, dir);
		Assert.True(StageManager.instance.FindStage(20001).isClear);
		Click("UIPanel_BottomMenu/Button_Challenge", () => GameObject.Find("Button_Enter_Tower") != null);
		Click("Button_Enter_Tower", () => GameObject.Find("TowerStart") != null && GameObject.Find("Panel_TowerInfo(Clone)/labelFloorName").GetComponent<UILabel>().text.Length > 0);
		Assert.Equal("Floor 2", GameObject.Find("Panel_TowerInfo(Clone)/labelFloorName").GetComponent<UILabel>().text);
	}

	/// <summary>
	/// The infinite wave from the lobby (one of its five plays spent): the HP potion (shown in this mode) heals for 5 gems; the last
	/// wave's clear ends the run in success, the round end counts the potion and the new best asks for the rank update; the reward
	/// pays the gold of Table_Wave_CompleteReward's first wave; the wave's ranking has the run's best. The run as last week's (the account's
	/// week moved back): the ranking has no entry of this week, the wave's ranking reward pays the first rank's gems of Table_Wave_WeeklyReward once, another claim is refused.
	/// </summary>
	[Fact]
	public void InfiniteWaveRunsToItsClearWithAPotion()
	{
		ToLobby(12);
		Click("UIPanel_BottomMenu/Button_Challenge", () => GameObject.Find("Button_Enter_Wave") != null);
		Click("Button_Enter_Wave", () => GameObject.Find("WaveStart") != null);
		Click("WaveStart", () => GameObject.Find("Panel_Message_YesNo(Clone)/Yes") != null);
		Click("Panel_Message_YesNo(Clone)/Yes", () => GameObject.Find("Panel_BuffShopNFriends(Clone)/Button_Start") != null);
		Click("Panel_BuffShopNFriends(Clone)/Button_Start", InLevel, 60);
		Assert.IsType<Level_InfiniteWave>(Level.instance);
		Assert.Equal(4, Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.Wave).Current);

		uint gems = Player_Info.instance.Gem;
		Click("hpPotionButton", () => GameObject.Find("LevelHpPotionPanel(Clone)/Button_Yes") != null);
		Click("LevelHpPotionPanel(Clone)/Button_Yes", () => StartLevel_Info.hpPotionCount == 1);
		Assert.Equal(gems - 5, Player_Info.instance.Gem);

		Commands.Execute("click autoBattleButton");
		LobbyTests.RunUntil(() => GameObject.Find("LevelWaveClearPanel(Clone)/Button_Exit") != null, 120);
		Assert.Equal(Level.eResult.Success, Level.instance.result);
		Assert.Equal(1, (int)((Level_InfiniteWave)Level.instance).clearWave);
		Assert.True(WaveManager.instance.Need_Redis_Rank_Update);
		Assert.True(Player_Info.instance.Wave_rank_point > 0);
		Assert.Equal(100, Reward_Info.instance.RewardItemList.Values.Single().value);

		int best = Player_Info.instance.Wave_rank_point;
		LobbyTests.Run(RankingManager.instance.Coroutine_GetMyRank(RankingManager.eRankingType.Wave));
		Assert.True(RankingManager.instance.GetMyRank_OK);
		Assert.Equal(best, (int)Player_Info.instance.Wave_rank_point);
		var accounts = (System.Collections.IDictionary)typeof(StandInServers).Assembly.GetType("Replies").GetField("byPlatformId", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null);
		object account = accounts.Values.Cast<object>().Single(a => (long)a.GetType().GetField("user_no").GetValue(a) == Player_Info.instance.User_no);
		account.GetType().GetField("arena_week").SetValue(account, (int)account.GetType().GetField("arena_week").GetValue(account) - 1);
		LobbyTests.Run(RankingManager.instance.Coroutine_P_GAME_RECORD_RANK_RESET_U());
		Assert.True(Player_Info.instance.Wave_pre_rank_point > 0);
		// In the new week the week's points start again: the wave's ranking has no entry of the user's, last week's best is not its score.
		Assert.Equal(0, (int)Player_Info.instance.Wave_rank_point);
		LobbyTests.Run(RankingManager.instance.Coroutine_GetMyRank(RankingManager.eRankingType.Wave));
		Assert.False(RankingManager.instance.GetMyRank_OK);
		Assert.Equal(0, (int)Player_Info.instance.Wave_rank_point);
		gems = Player_Info.instance.Gem;
		LobbyTests.Run(RankingManager.instance.Coroutine_P_GAME_RECORD_RANKING_REWARD_C(RankingManager.eRankingType.Wave));
		Assert.Equal(gems + 80, Player_Info.instance.Gem);
		LobbyTests.RunRefused(RankingManager.instance.Coroutine_P_GAME_RECORD_RANKING_REWARD_C(RankingManager.eRankingType.Wave));
		Assert.Equal(gems + 80, Player_Info.instance.Gem);
	}
}
