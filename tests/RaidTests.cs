using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>The guild battles and the friend match from their lobby entries, as the typed clicks take them, against the stand-in servers.</summary>
public class RaidTests
{
	static string DirOf(string nick) { return Path.Combine(Path.GetTempPath(), "raid-tests", nick + DateTime.Now.Ticks); }

	/// <summary>A fresh account of the guild level signs in, takes its gold mail (a guild costs 10000) and founds a guild, as the guild panel does;
	/// returns its data folder.</summary>
	static string GuildMaster(string nick)
	{
		string dir = DirOf(nick);
		StandInServers.NewAccountLevel = 12;
		LobbyTests.ToLobby(dir, nick);
		StandInServers.NewAccountLevel = 1;
		LobbyTests.Run(MailManager.instance.Coroutine_MailCheck());
		LobbyTests.Run(MailManager.instance.Coroutine_GetPointReward(MailManager.instance.MailList.Values.First(m => m.attach_item_string.Contains("\"type\":1,")).mail_no));
		LobbyTests.Run(GuildManager.instance.Coroutine_CreateGuild("G" + nick + DateTime.Now.Ticks % 100000, 1, 1, string.Empty, 0));
		Assert.True(GuildManager.instance.guildBaseInfo.joined_Guild);
		return dir;
	}

	/// <summary>Clicks the object, again each second while a touch lock drops the click, until the condition holds; then waits for the
	/// message boxes to go.</summary>
	static void Click(string name, Func<bool> until)
	{
		DateTime next = DateTime.Now;
		LobbyTests.RunUntil(() =>
		{
			if (DateTime.Now > next && GameObject.Find(name) != null) { Commands.Execute("click " + name); next = DateTime.Now.AddSeconds(1); }
			return until();
		}, 60);
		if (name.StartsWith("Panel_Message_YesNo"))
			LobbyTests.RunUntil(() => GameObject.Find("Panel_Message_YesNo(Clone)") == null);
	}

	/// <summary>The guild battle's entry to its end: the buff panel's Start with no members (confirmed), auto battle, the level's result.</summary>
	static Level.eResult Battle(Func<bool> ended)
	{
		Click("Panel_BuffShopNMultiSelect(Clone)/Button_Start", () => GameObject.Find("Panel_Message_YesNo(Clone)/Yes") != null);
		Click("Panel_Message_YesNo(Clone)/Yes", () => Application.loadedLevelName == "Level");
		LobbyTests.RunUntil(() => Level.instance != null && Level.instance.state == Level.eState.InLevel, 60);
		Commands.Execute("click autoBattleButton");
		Level.eResult result = Level.eResult.Doing;
		LobbyTests.RunUntil(() =>
		{
			if (Level.instance != null && Level.instance.result != Level.eResult.Doing) result = Level.instance.result;
			return ended();
		}, 120);
		return result;
	}

	[Fact]
	public void GuildDungeonFloorOneClearedIsTheGuildsAndCountsItsPoints()
	{
		GuildMaster("Dungeon");
		Click("UIPanel_BottomMenu/Button_Guild", () => GameObject.Find("UIGuild_MyGuild_Renewal/GuildTower") != null);
		Click("UIGuild_MyGuild_Renewal/GuildTower", () => GameObject.Find("Panel_GuildDungeonMenu(Clone)/TowerStart") != null);
		Click("Panel_GuildDungeonMenu(Clone)/TowerStart", () => GameObject.Find("Panel_Message_YesNo(Clone)/Yes") != null);
		Click("Panel_Message_YesNo(Clone)/Yes", () => PanelRoot.Contains<UIPanel_BuffShopNMultiSelect>());
		Assert.Equal(Level.eResult.Success, Battle(() => PanelRoot.Contains<UIPanel_Level_GuildTowerClear>()));
		Assert.Equal(Level.eType.GuildTower, Level.instance.type);
		// The round end's guild points (the floor's guild reward, 50) and the clear kept for the floor, with its conqueror.
		Assert.Equal(50, StartLevel_Info.getGuildPoint);
		Assert.Equal(1, Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.GuildDungeon).Current);
		LobbyTests.Run(GuildManager.instance.Coroutine_CLAN_MISSION_CLEAR_INFO_R());
		GuildDunseon_Clearinfo clear = GuildManager.instance.FindGuildDunseonClearinfo(Record_GuildDungeonReward_Info.MissionIndex(1));
		Assert.NotNull(clear);
		Assert.Contains("|Dungeon|", clear.public_data);
		// The clear's loyalty (the panel's gain) is the member's: it buys the guild shop's Period stamina, once stocked for guild points.
		Assert.Equal(10, StartLevel_Info.getServicePoint);
		GuildShopItem stamina = ((Record_GuildShopInfo)GameKernel.GameDatabase.FindRecord("Table_Guild_Shop_Info", 1)).GuildShopItemList[0];
		LobbyTests.Run(GuildManager.instance.Coroutine_P_CLAN_SHOP_ARRANGE_C(stamina.ShopType, (int)stamina.Index, null));
		int coins = Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.Mission).Current;
		LobbyTests.Run(GuildManager.instance.Coroutine_P_CLAN_SHOP_BUY_PLAYCOIN_U(stamina.ShopType, (int)stamina.Index));
		Assert.Equal(10u - (uint)(int)stamina.Price, GuildManager.instance.FindGuildUser(Player_Info.instance.User_no).loyalty);
		Assert.Equal(coins + (int)stamina.Quentity, Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.Mission).Current);
		LobbyTests.RunRefused(GuildManager.instance.Coroutine_P_CLAN_SHOP_BUY_PLAYCOIN_U(stamina.ShopType, (int)stamina.Index));
		// A floor above the next one is refused.
		LobbyTests.RunRefused(GuildManager.instance.Coroutine_CLAN_TOWER_START(WorldMapManager.instance.FindRecordStageInfo(Record_GuildDungeonReward_Info.MissionIndex(3)), null));
		Assert.False(GuildManager.instance.CLAN_TOWER_START_OK);
		// Floor 2 opens after floor 1: the tower, entered again from the lobby, offers it and it is played and kept.
		Click("LevelGuildTowerClearPanel(Clone)/Button_Exit", () => GameObject.Find("UIPanel_BottomMenu/Button_Guild") != null);
		Click("UIPanel_BottomMenu/Button_Guild", () => GameObject.Find("UIGuild_MyGuild_Renewal/GuildTower") != null);
		Click("UIGuild_MyGuild_Renewal/GuildTower", () => GameObject.Find("Panel_GuildDungeonMenu(Clone)/TowerStart") != null);
		Assert.Equal("Floor 2", GameObject.Find("Panel_GuildDungeonInfo(Clone)/labelFloorName").GetComponent<UILabel>().text);
		// The member's last weekly reward (never: in another week) lets the floor panel's claim on; its weekly value is the floor's group 3.
		Assert.True(GameObject.Find("Panel_GuildDungeonInfo(Clone)/Button_Reward").GetComponent<UIButton>().isEnabled);
		int weekly = ((Record_GuildDungeonReward_Info)GameKernel.GameDatabase.FindRecord("Table_GuildDungeonReward", Record_GuildDungeonReward_Info.MissionIndex(2))).TowerRewardGroup.Single(g => g.index == 3).TowerReward[0].value;
		Assert.Equal(weekly.ToString("#,0"), GameObject.Find("Panel_GuildDungeonInfo(Clone)/labelWeeklyRewardText").GetComponent<UILabel>().text);
		Click("Panel_GuildDungeonMenu(Clone)/TowerStart", () => GameObject.Find("Panel_Message_YesNo(Clone)/Yes") != null);
		Click("Panel_Message_YesNo(Clone)/Yes", () => PanelRoot.Contains<UIPanel_BuffShopNMultiSelect>());
		Assert.Equal(Level.eResult.Success, Battle(() => PanelRoot.Contains<UIPanel_Level_GuildTowerClear>()));
		LobbyTests.Run(GuildManager.instance.Coroutine_CLAN_MISSION_CLEAR_INFO_R());
		Assert.NotNull(GuildManager.instance.FindGuildDunseonClearinfo(Record_GuildDungeonReward_Info.MissionIndex(2)));
		// The weekly reward of the highest floor cleared (2) is paid in gems once a week; a second claim is refused.
		uint gems = Player_Info.instance.Gem;
		LobbyTests.Run(GuildManager.instance.Coroutine_CLANNER_TOWER_REWARD_INFO_U());
		Assert.Equal(gems + (uint)weekly, Player_Info.instance.Gem);
		LobbyTests.RunRefused(GuildManager.instance.Coroutine_CLANNER_TOWER_REWARD_INFO_U());
		Assert.Equal(gems + (uint)weekly, Player_Info.instance.Gem);
		// The next day's attendance (the member's last one put on yesterday) answers the member's own contribution (the two clears' 10 each), not the guild's score.
		object member = ((System.Collections.IDictionary)typeof(StandInServers).Assembly.GetType("Replies").GetField("socials", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null))[Player_Info.instance.User_no];
		member.GetType().GetField("attend").SetValue(member, DateTime.Today.AddDays(-1));
		LobbyTests.Run(GuildManager.instance.Coroutine_Guild_User_Read_All());
		LobbyTests.Run(GuildManager.instance.Coroutine_Attend_And_Reward());
		Assert.Equal(20UL, GuildManager.instance.FindGuildUser(Player_Info.instance.User_no).score);
	}

	[Fact]
	public void GiantBossKilledRecordsTheDamageAndRefusesAnotherTry()
	{
		// A second member joins the guild, then the master picks it as the try's helper.
		string masterDir = GuildMaster("Boss");
		long master = Player_Info.instance.User_no;
		int guildNo = GuildManager.instance.MyGuildInfo.guild_no;
		string helperDir = DirOf("BossHelp");
		LobbyTests.ToLobby(helperDir, "BossHelp");
		LobbyTests.Run(GuildManager.instance.Coroutine_ApplyGuild(guildNo));
		long helper = Player_Info.instance.User_no;
		LobbyTests.ToLobby(masterDir, "Boss");
		GuildGiantBossInfo boss = GuildManager.instance.GuildGiantBossInfo;
		Assert.Equal(0, boss.BossDamage);
		int maxHp = WorldMapManager.instance.FindRecordStageInfo(boss.MissionIndex).MaxHp;
		Click("UIPanel_BottomMenu/Button_Guild", () => GameObject.Find("UIGuild_MyGuild_Renewal/BigBoss") != null);
		Click("UIGuild_MyGuild_Renewal/BigBoss", () => GameObject.Find("Panel_GuildGiantBoss(Clone)/m_Button_BattleReady") != null);
		Click("Panel_GuildGiantBoss(Clone)/m_Button_BattleReady", () => PanelRoot.Contains<UIPanel_BuffShopNMultiSelect>());
		Click("Panel_BuffShopNMultiSelect(Clone)/Grid/Grid/TemplatePrefab/button_Select", () => PanelRoot.Get<UIPanel_BuffShopNMultiSelect>().GetMember(helper));
		// The boss fights by its AI phase: its hits take the leader's HP, its skill 12 stuns it (effect 14).
		bool hit = false, stunned = false;
		Assert.Equal(Level.eResult.Success, Battle(() =>
		{
			if (Level.instance is Level_GiantBoss && Level.instance.state == Level.eState.InLevel)
			{
				Formula leader = AvatarManager.instance.avatarPlayer.formula;
				hit |= leader.currentStatus.hp < leader.currentStatus.maxHp;
				stunned |= leader.FindFormula_Effect(14) != null;
			}
			return PanelRoot.Contains<UIPanel_Level_Clear>() && GuildManager.instance.clan_boss_end != null;
		}));
		Assert.IsType<Level_GiantBoss>(Level.instance);
		Assert.True(hit);
		Assert.True(stunned);
		// The boss's HP all taken: the damage is the member's, the boss is down, the last hit this member's.
		Assert.Equal(maxHp, GuildManager.instance.GuildGiantBossInfo.BossDamage);
		Assert.True(GuildManager.instance.GuildGiantBossInfo.IsClear);
		Assert.Equal(1, GuildManager.instance.clan_boss_end.o_is_last_damage);
		GuildUserinfo me = GuildManager.instance.FindGuildUser(Player_Info.instance.User_no);
		Assert.Equal(maxHp, me.guildGiantBossClannerInfo.DamageAmount);
		Assert.Equal(1, me.guildGiantBossClannerInfo.TryCnt);
		// A boss already down takes no other try.
		LobbyTests.RunRefused(GuildManager.instance.Coroutine_CLAN_BOSS_START(new GuildUserinfo[0]));
		Assert.Equal((int)Result.ALREADY_CLEAR_MISSION, GuildManager.instance.ErrorCode);
		// The clear's reward (the boss panel's Reward) pays its loyalty once: a second is refused, and the boss read again (as at sign-in) offers none.
		LobbyTests.Run(GuildManager.instance.Coroutine_CLANNER_BOSS_INFO_R());
		Assert.True(GuildManager.instance.GuildGiantBossInfo.CanReward);
		uint loyalty = me.loyalty;
		LobbyTests.Run(GuildManager.instance.Coroutine_CLANNER_BOSS_REWARD_INFO_U(null));
		Assert.True(me.loyalty > loyalty);
		loyalty = me.loyalty;
		LobbyTests.RunRefused(GuildManager.instance.Coroutine_CLANNER_BOSS_REWARD_INFO_U(null));
		Assert.Equal(loyalty, me.loyalty);
		LobbyTests.Run(GuildManager.instance.Coroutine_CLANNER_BOSS_INFO_R());
		Assert.False(GuildManager.instance.GuildGiantBossInfo.CanReward);
		// The member list read again has the member's score: the boss's damage.
		LobbyTests.Run(GuildManager.instance.Coroutine_Guild_User_Read_All());
		Assert.Equal((ulong)maxHp, GuildManager.instance.FindGuildUser(Player_Info.instance.User_no).score);
		// The boss comes back a day after its clear: read now, a day's time is left; once it has passed (the guild's clear moved back a
		// day) the read finds the guild's next boss, whole, with no tries and no reward.
		LobbyTests.Run(GuildManager.instance.Coroutine_CLANNER_BOSS_INFO_R());
		Assert.InRange(GuildManager.instance.GuildGiantBossInfo.RegenRemainSec, 86000, 86402);
		object clan = ((System.Collections.IList)typeof(StandInServers).Assembly.GetType("Replies").GetField("clans", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null))
			.Cast<object>().Single(c => ((System.Collections.Generic.List<long>)c.GetType().GetField("members").GetValue(c)).Contains(Player_Info.instance.User_no));
		clan.GetType().GetField("boss_clear").SetValue(clan, ((DateTime)clan.GetType().GetField("boss_clear").GetValue(clan)).AddDays(-1));
		int bossNo = GuildManager.instance.GuildGiantBossInfo.BossNo;
		LobbyTests.Run(GuildManager.instance.Coroutine_CLANNER_BOSS_INFO_R());
		Assert.Equal(bossNo + 1, GuildManager.instance.GuildGiantBossInfo.BossNo);
		Assert.Equal(0, GuildManager.instance.GuildGiantBossInfo.BossDamage);
		Assert.False(GuildManager.instance.GuildGiantBossInfo.IsClear);
		Assert.False(GuildManager.instance.GuildGiantBossInfo.CanReward);
		LobbyTests.Run(GuildManager.instance.Coroutine_CLANNER_BOSS_PLAYERS_R());
		Assert.Equal(0, GuildManager.instance.FindGuildUser(Player_Info.instance.User_no).guildGiantBossClannerInfo.TryCnt);
		// The helper, signed in again, has the record of the master's pick (its boss panel's list); taken, it pays the loyalty once.
		LobbyTests.ToLobby(helperDir, "BossHelp");
		LobbyTests.Run(GuildManager.instance.Coroutine_Guild_User_Read_All());
		LobbyTests.Run(GuildManager.instance.Coroutine_BOSS_HELPER_RECORD_R());
		help_record record = GuildManager.instance.GuildGiantBossHelperRecords.Single();
		Assert.Equal(master, record.from_user_no);
		Assert.Equal("Boss", record.nick_name);
		GuildUserinfo helped = GuildManager.instance.FindGuildUser(helper);
		Assert.Equal(0u, helped.loyalty);
		LobbyTests.Run(GuildManager.instance.Coroutine_BOSS_HELPER_RECORD_D(record.seq_no));
		Assert.Equal(10u, helped.loyalty);
		Assert.Empty(GuildManager.instance.GuildGiantBossHelperRecords);
		LobbyTests.RunRefused(GuildManager.instance.Coroutine_BOSS_HELPER_RECORD_D(record.seq_no));
		Assert.Equal(10u, helped.loyalty);
		LobbyTests.Run(GuildManager.instance.Coroutine_BOSS_HELPER_RECORD_R());
		Assert.Empty(GuildManager.instance.GuildGiantBossHelperRecords);
	}

	[Fact]
	public void GiantBossTryLostLeavesByTheFailPanelsTapToTheLobby()
	{
		GuildMaster("Lost");
		Click("UIPanel_BottomMenu/Button_Guild", () => GameObject.Find("UIGuild_MyGuild_Renewal/BigBoss") != null);
		Click("UIGuild_MyGuild_Renewal/BigBoss", () => GameObject.Find("Panel_GuildGiantBoss(Clone)/m_Button_BattleReady") != null);
		Click("Panel_GuildGiantBoss(Clone)/m_Button_BattleReady", () => PanelRoot.Contains<UIPanel_BuffShopNMultiSelect>());
		// Once the try runs, its leader falls (the stand-in's boss would fall first): the try is lost, and the fail panel shows its result and waits for a tap.
		Assert.Equal(Level.eResult.Fail, Battle(() =>
		{
			if (((Level_GiantBoss)Level.instance).realPlayingTime > 0) AvatarManager.instance.avatarPlayer.formula.currentStatus.hp = 0;
			return GameObject.Find("LevelFailPanel(Clone)/nodeButtonClose") != null;
		}));
		Click("LevelFailPanel(Clone)", () => Application.loadedLevelName == "Character_select");
		Assert.Equal(1, GuildManager.instance.FindGuildUser(Player_Info.instance.User_no).guildGiantBossClannerInfo.TryCnt);
	}

	[Fact]
	public void FriendMatchAgainstAFriendsPartyEndsWithItsResult()
	{
		string friendDir = DirOf("Rival");
		LobbyTests.ToLobby(friendDir, "Rival");
		LobbyTests.ToLobby(DirOf("Host"), "Host");
		LobbyTests.Run(CommunityManager.instance.isLogined ? Enumerable.Empty<object>().GetEnumerator() : CommunityManager.instance.Coroutine_CommunityRefresh());
		LobbyTests.Run(CommunityManager.instance.Coroutine_UpdateFriendSerch("Rival"));
		long rival = (long)typeof(CommunityManager).GetField("user_ID", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(CommunityManager.instance);
		LobbyTests.Run(CommunityManager.instance.Coroutine_UpdateAddFriendRequest(rival));
		// No match against one who is not a friend yet.
		LobbyTests.RunRefused(CommunityManager.instance.Coroutine_P_FRIEND_BATTLE_START(rival));
		Assert.Null(CommunityManager.instance.FriendPartyInfo);

		LobbyTests.ToLobby(friendDir, "Rival");
		LobbyTests.Run(CommunityManager.instance.isLogined ? Enumerable.Empty<object>().GetEnumerator() : CommunityManager.instance.Coroutine_CommunityRefresh());
		LobbyTests.Run(CommunityManager.instance.Coroutine_UpdateDeleteFriendRequest(CommunityManager.instance.FriendRequestList.Values.Single().ID, 1));
		int[] party = Player_Info.instance.CurrentPartyList.Where(p => p.Key < Player_Info.ePartySlot.eSupporters_1).Select(p => (int)p.Value.index).OrderBy(i => i).ToArray();

		// The friend list row's fight, confirmed (UIButton_kakao_Friend.OnFightYes); the opponent is Host's party (a new account's
		// party is the starter heroes, as Rival's own).
		CommunityManager.instance.OnFriendMatchStart(CommunityManager.instance.FriendInfoList.Values.Single().ID);
		LobbyTests.RunUntil(() => Level.instance != null && Level.instance.state == Level.eState.InLevel, 60);
		Level_FriendMatch match = Assert.IsType<Level_FriendMatch>(Level.instance);
		Assert.Equal("Host", StartLevel_Info.enemyNickName);
		Assert.Equal(party, StartLevel_Info.enemyList.Select(h => (int)h.recordHeroInfo.Index).OrderBy(i => i).ToArray());
		int friendship = Player_Info.instance.Friendship_point;
		Commands.Execute("click autoBattleButton");
		LobbyTests.RunUntil(() => PanelRoot.Contains<UIPanel_Level_Win>() || PanelRoot.Contains<UIPanel_Level_Lose>(), 240);
		DateTime settled = DateTime.Now.AddSeconds(2);
		LobbyTests.RunUntil(() => DateTime.Now > settled);
		// The end reply's friendship points: a win's ten, none for a loss.
		Assert.Equal(friendship + (match.result == Level.eResult.Success ? 10 : 0), Player_Info.instance.Friendship_point);
	}
}
