using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>The social jobs through their managers, as the panels call them, against the stand-in servers; each user signs in through the Patch scene.</summary>
public class SocialTests
{
	/// <summary>A fresh guest (a new data folder) signed in through the Patch scene: guest login, nickname, Start, up to the lobby; returns its nickname.</summary>
	static string NewUser()
	{
		string nick = "So" + DateTime.Now.ToString("mmss") + (++s_users);
		string dir = DirOf(nick);
		if (Directory.Exists(dir)) Directory.Delete(dir, true);
		PatchSignIn(dir, nick);
		return nick;
	}

	static int s_users;

	/// <summary>The program started again on a user's data folder: the same guest account signs in once more.</summary>
	static void SignInAgain(string nick)
	{
		PatchSignIn(DirOf(nick), nick);
	}

	static void PatchSignIn(string dir, string nick)
	{
		// Up to the lobby, ready for clicks, so no scene change ends a manager's call.
		LobbyTests.ToLobby(dir, nick);
		LobbyTests.Run(CommunityManager.instance.isLogined ? Nothing() : CommunityManager.instance.Coroutine_CommunityRefresh());
		Assert.True(CommunityManager.instance.isLogined);
		Assert.Equal(nick, Player_Info.instance.NicName);
	}

	static string DirOf(string nick) { return Path.Combine(Path.GetTempPath(), "social-tests", nick); }

	static IEnumerator Nothing() { yield break; }

	[Fact]
	public void GuildNameTakenIsNotCreatedAndTheGuildIsFoundAndJoined()
	{
		string master = NewUser();
		TakeGoldMail();
		string name = "G" + master;
		LobbyTests.Run(GuildManager.instance.Coroutine_CreateGuild(name, 1, 1, "hello", 0));
		Assert.True(GuildManager.instance.guildBaseInfo.joined_Guild);
		Assert.Equal(name, GuildManager.instance.MyGuildInfo.guild_name);

		string other = NewUser();
		TakeGoldMail();
		uint gold = Player_Info.instance.Gold;
		LobbyTests.Run(GuildManager.instance.Coroutine_CreateGuild(name, 1, 1, "again", 0));
		Assert.Equal((int)Result.ALREADY_EXISTS_CREW, GuildManager.instance.ErrorCode);
		Assert.False(GuildManager.instance.guildBaseInfo.joined_Guild);
		Assert.Equal(gold, Player_Info.instance.Gold);

		LobbyTests.Run(GuildManager.instance.Coroutine_Clan_Search(name));
		Assert.Equal(name, GuildManager.instance.SearchGuildInfo.guild_name);
		LobbyTests.Run(GuildManager.instance.Coroutine_ApplyGuild(GuildManager.instance.SearchGuildInfo.guild_no));
		Assert.True(GuildManager.instance.guildBaseInfo.joined_Guild);
		LobbyTests.Run(GuildManager.instance.Coroutine_Guild_User_Read_All());
		Assert.Equal(new[] { master, other }.OrderBy(n => n), GuildManager.instance.GuildUserinfoList.Select(u => u.nick_name).OrderBy(n => n));

		// The day's attendance reaching the first tier of the guild's grade (Table_ClanConfiguration's RewardGroup; the day's count
		// before it moved up to one short) mails the tier's reward to the member who came, once: the next member's attendance mails none.
		Clan_RewardGroup tier = ((Record_ClanConfiguration)GameKernel.GameDatabase.FindRecord("Table_ClanConfiguration", 1)).Grade[0].RewardGroup[0];
		object clan = ((IList)typeof(StandInServers).Assembly.GetType("Replies").GetField("clans", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Cast<object>().Single(c => (string)c.GetType().GetField("name").GetValue(c) == name);
		clan.GetType().GetField("attend_cnt").SetValue(clan, tier.UserCount.Value - 1);
		clan.GetType().GetField("attend_date").SetValue(clan, DateTime.Now);
		LobbyTests.Run(GuildManager.instance.Coroutine_Attend_And_Reward());
		Assert.Equal(tier.UserCount.Value, GuildManager.instance.MyGuildInfo.attend_cnt);
		Assert.Equal("{\"type\":1,\"index\":0,\"amount\":" + tier.Reward[0].Amount.Value + "}", MailManager.instance.MailList.Values.Single(m => m.title == "Guild attendance").attach_item_string);
		SignInAgain(master);
		LobbyTests.Run(GuildManager.instance.Coroutine_Attend_And_Reward());
		Assert.Equal(tier.UserCount.Value + 1, GuildManager.instance.MyGuildInfo.attend_cnt);
		LobbyTests.Run(MailManager.instance.Coroutine_MailCheck());
		Assert.DoesNotContain(MailManager.instance.MailList.Values, m => m.title == "Guild attendance");
		// The guild read again (its detail panel's "Today") counts the day's attendance.
		LobbyTests.Run(GuildManager.instance.Coroutine_Clan_Read());
		Assert.Equal(tier.UserCount.Value + 1, GuildManager.instance.MyGuildInfo.GetAttend_Today());
	}

	/// <summary>The new user's gold mail taken, as the mail panel's Get button does (a guild costs 10000 gold); then the lobby's chat is
	/// connected (a guild's creation and joining enter its chat channel, WebSocketClient.Send needs the socket).</summary>
	static void TakeGoldMail()
	{
		LobbyTests.RunUntil(() => (bool)typeof(WebSocketClient).GetField("connected", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(typeof(WebSocketClient).GetField("instance", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null)), 20);
		LobbyTests.Run(MailManager.instance.Coroutine_MailCheck());
		long gold = MailManager.instance.MailList.Values.First(m => m.attach_item_string.Contains("\"type\":1,")).mail_no;
		LobbyTests.Run(MailManager.instance.Coroutine_GetPointReward(gold));
	}

	[Fact]
	public void FriendRequestShowsOnTheOtherUserAcceptMakesFriendsAndDeleteUnmakesThem()
	{
		string a = NewUser();
		string b = NewUser();
		LobbyTests.Run(CommunityManager.instance.Coroutine_UpdateFriendSerch(a));
		long aNo = (long)typeof(CommunityManager).GetField("user_ID", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(CommunityManager.instance);
		Assert.NotEqual(0L, aNo);
		LobbyTests.Run(CommunityManager.instance.Coroutine_UpdateAddFriendRequest(aNo));
		Assert.Contains(aNo, CommunityManager.instance.FriendSendedRequestList.Keys);

		SignInAgain(a);
		var request = CommunityManager.instance.FriendRequestList.Values.Single();
		Assert.Equal(b, request.NickName);
		LobbyTests.Run(CommunityManager.instance.Coroutine_UpdateDeleteFriendRequest(request.ID, 1));
		Assert.Equal(b, CommunityManager.instance.FriendInfoList.Values.Single().NicName);

		// Deleted as the friend row's Delete does: gone from the list, and from the other user's too.
		LobbyTests.Run(CommunityManager.instance.Coroutine_UpdateDeleteFriend(request.ID));
		Assert.Empty(CommunityManager.instance.FriendInfoList);
		SignInAgain(b);
		Assert.Empty(CommunityManager.instance.FriendInfoList);
	}

	[Fact]
	public void GuildRenamedByItsMasterShowsTheNewName()
	{
		NewUser();
		TakeGoldMail();
		string name = "R" + Player_Info.instance.NicName;
		LobbyTests.Run(GuildManager.instance.Coroutine_CreateGuild(name, 1, 1, "rename", 0));
		LobbyTests.Run(GuildManager.instance.Coroutine_GuildNameChange("N" + name, 0));
		Assert.Equal("N" + name, GuildManager.instance.MyGuildInfo.guild_name);
	}

	[Fact]
	public void GuildShopItemIsStockedForGuildPointsBoughtOnceAndTheBoardTellsIt()
	{
		NewUser();
		TakeGoldMail();
		LobbyTests.Run(GuildManager.instance.Coroutine_CreateGuild("S" + Player_Info.instance.NicName, 1, 1, "shop", 0));
		LobbyTests.Run(GuildManager.instance.Coroutine_Attend_And_Reward());
		ulong points = GuildManager.instance.MyGuildInfo.guild_Point;
		// Table_Guild_Shop_Info's count item: stocked by the master (UIItem_GuildShop's master view), then bought (member view).
		GuildShopItem item = ((Record_GuildShopInfo)GameKernel.GameDatabase.FindRecord("Table_Guild_Shop_Info", 2)).GuildShopItemList[0];
		LobbyTests.Run(GuildManager.instance.Coroutine_P_CLAN_SHOP_ARRANGE_C(item.ShopType, (int)item.Index, null));
		Assert.Equal(points - (ulong)(int)item.ArrangeGuildPoint, GuildManager.instance.MyGuildInfo.guild_Point);
		var stock = GuildManager.instance.FindClanShopArrange(new System.Collections.Generic.KeyValuePair<string, int>(item.ShopType, (int)item.Index));
		Assert.Equal((long)(int)item.ArrangeCount, stock.ClanShopArrange.item_cnt);
		for (int i = 0; i < (int)item.ArrangeCount; ++i)
			LobbyTests.Run(GuildManager.instance.Coroutine_P_CLAN_SHOP_BUY_COUNT_U(item.ShopType, (int)item.Index));
		// One buy a stocked count: the item's mail once, not again when the stock is out.
		LobbyTests.RunRefused(GuildManager.instance.Coroutine_P_CLAN_SHOP_BUY_COUNT_U(item.ShopType, (int)item.Index));
		Assert.Equal(0L, stock.ClanShopArrange.item_cnt);
		Assert.Equal((int)item.ArrangeCount, MailManager.instance.MailList.Values.Count(m => m.title == "Guild shop"));
		// The mail's rune box taken: a rune drawn into the stock.
		int runes = Player_Info.instance.RuneList.Values.Sum(r => (int)r.count);
		LobbyTests.Run(MailManager.instance.Coroutine_GetRune(MailManager.instance.MailList.Values.First(m => m.title == "Guild shop").mail_no));
		Assert.Equal(runes + 1, Player_Info.instance.RuneList.Values.Sum(r => (int)r.count));

		LobbyTests.Run(GuildManager.instance.Coroutine_MESSAGE_UPDATE("hello board"));
		LobbyTests.Run(GuildManager.instance.Coroutine_ReadGuildBoard());
		string board = GuildManager.instance.Parse_GuildBoardItem(UIGuild_MyGuild_Renewal.eBOARD_INDEX.All);
		Assert.Contains("hello board", board);
		// The count item's line names its mail's rune gacha (GdShop2: nickname, title, the mail item).
		Assert.Contains(string.Format(LocaleString.Find("Lobby.Guild.Comment.GdShop2"), Player_Info.instance.NicName, LocaleString.Find(item.TitleKey), LocaleString.Find("Mail.Gacha.Rune." + item.MailItem[0].ItemIndex)), board);
		Assert.DoesNotContain("hello board", GuildManager.instance.Parse_GuildBoardItem(UIGuild_MyGuild_Renewal.eBOARD_INDEX.GuildActivity));
	}

	[Fact]
	public void GuildSkillOfTheGuildsLevelIsPaidAndBecomesItsBuff()
	{
		NewUser();
		TakeGoldMail();
		LobbyTests.Run(GuildManager.instance.Coroutine_CreateGuild("K" + Player_Info.instance.NicName, 1, 1, "skill", 0));
		LobbyTests.Run(GuildManager.instance.Coroutine_Attend_And_Reward());
		ulong points = GuildManager.instance.MyGuildInfo.guild_Point;
		GuildManager.instance.UpdateSkillTreeInfo();
		// The level-2 tree is locked for a level-1 guild; the level-1 skill (GuildSkillMax: the first of its level) is bought as UIPanel_Guild_Skill_Info's Apply does.
		Assert.True(GuildManager.instance.GuildSkillTreeInfo.Single(t => t.SkillLv == 2).IsLock);
		GuildSkill_Tree_BuffInfo skill = GuildManager.instance.GuildSkillTreeInfo.Single(t => t.SkillLv == 1).SkillList.Single(s => !s.IsLock);
		Assert.False(skill.IsLock);
		LobbyTests.Run(GuildManager.instance.Coroutine_GuildBuff_Create(skill, 0, true));
		Assert.Equal(points - (ulong)(int)skill.BuffSkill.ClanPointPrice, GuildManager.instance.MyGuildInfo.guild_Point);
		BuffInfo buff = GuildManager.instance.MyGuildInfo.guild_BuffList.Single();
		Assert.Equal((int)skill.BuffSkill.Type, (int)buff.buff_type);
		Assert.Equal((int)skill.BuffSkill.BuffValue, buff.buff_value_1);
		GuildManager.instance.UpdateSkillTreeInfo();
		Assert.True(skill.IsUsed);
		// It lasts its Period in hours. Levelled at guild level 2 (with the welcome mail's gems and the coupon's): the same type's
		// level-2 skill takes its place.
		Assert.InRange((buff.expire_time - DateTime.Now).TotalHours, (int)skill.BuffSkill.Period - 0.1, (int)skill.BuffSkill.Period);
		LobbyTests.Run(MailManager.instance.Coroutine_FttCouponReward("COUPON1"));
		ShopTests.TakeGemMail();
		LobbyTests.Run(GuildManager.instance.Coroutine_GuildLvUp(1));
		GuildManager.instance.UpdateSkillTreeInfo();
		GuildSkill_Tree_BuffInfo next = GuildManager.instance.GuildSkillTreeInfo.Single(t => t.SkillLv == 2).SkillList.Single(s => !s.IsLock);
		Assert.Equal(skill.BuffSkill.Type, next.BuffSkill.Type);
		LobbyTests.Run(GuildManager.instance.Coroutine_GuildBuff_Create(next, 1, true));
		Assert.Equal((int)next.BuffSkill.BuffValue, GuildManager.instance.MyGuildInfo.guild_BuffList.Single().buff_value_1);
	}

	[Fact]
	public void InviteRewardWaitsForTenInvitesAndIsMailedOnce()
	{
		NewUser();
		LobbyTests.RunRefused(MailManager.instance.Coroutine_FRIEND_INVITE_REWARD(10));
		Assert.Equal(0, CommunityManager.instance.InviteRewardCount);
		// Ten platform friends invited as the invite rows' Invite does (one of them twice: still ten).
		for (int i = 0; i <= 10; ++i)
			LobbyTests.Run(CommunityManager.instance.Coroutine_Invate_CU("friend" + Math.Min(i, 9)));
		Assert.Equal(10, CommunityManager.instance.UserCountInfo.invite_count);
		LobbyTests.Run(MailManager.instance.Coroutine_FRIEND_INVITE_REWARD(10));
		Assert.Equal(10, CommunityManager.instance.InviteRewardCount);
		Record_Invite_Reward reward = (Record_Invite_Reward)GameKernel.GameDatabase.FindRecord("Table_Invite_Reward", 10);
		Assert.Single(MailManager.instance.MailList.Values, m => m.title == "Invite" && LitJson.JsonMapper.ToObject<AttachedItemJson>(m.attach_item_string).amount == (int)reward.Amount);
		LobbyTests.RunRefused(MailManager.instance.Coroutine_FRIEND_INVITE_REWARD(10));
		Assert.Single(MailManager.instance.MailList.Values, m => m.title == "Invite");
		// Ten more invited: the 20 invites' row (Button_Reward2) by mail too.
		for (int i = 10; i < 20; ++i)
			LobbyTests.Run(CommunityManager.instance.Coroutine_Invate_CU("friend" + i));
		LobbyTests.Run(MailManager.instance.Coroutine_FRIEND_INVITE_REWARD(20));
		reward = (Record_Invite_Reward)GameKernel.GameDatabase.FindRecord("Table_Invite_Reward", 20);
		Assert.Single(MailManager.instance.MailList.Values, m => m.title == "Invite" && LitJson.JsonMapper.ToObject<AttachedItemJson>(m.attach_item_string).amount == (int)reward.Amount);

		// A guildless user's guild chat tab: the code's own line (Lobby.Chatting.NoGuild, a plain text body) in the public list.
		PanelRoot.Show<UIPanel_Chatting>().SendMessage("OnClick_CheckBox_Guild", true);
		var line = LitJson.JsonMapper.ToObject<ChattingManager.chat_msg.plain_text_body>(ChattingManager.instance.pushMessage.Last().body);
		Assert.Equal(Player_Info.instance.NicName, line.u_name);
		Assert.False(string.IsNullOrEmpty(line.text));
	}

	[Fact]
	public void RankingsShowArenaScoresInOrder()
	{
		string low = NewUser();
		long lowNo = Player_Info.instance.User_no;
		NewUser();
		ArenaRound(30);
		ArenaRound(25);
		long highNo = Player_Info.instance.User_no;
		SignInAgain(low);
		ArenaRound(20);

		LobbyTests.Run(RankingManager.instance.Coroutine_GetTopRank(RankingManager.eRankingType.Arena, 50, RankPeriod.WEEK));
		var shown = RankingManager.instance.ArenaRankingInfoTotalList;
		var high = shown.Single(r => r.user_no == highNo);
		var mine = shown.Single(r => r.user_no == lowNo);
		Assert.Equal(55, high.user_RankingPoint);
		Assert.Equal(20, mine.user_RankingPoint);
		Assert.True(high.user_Ranking < mine.user_Ranking);
		LobbyTests.Run(RankingManager.instance.Coroutine_GetMyRank(RankingManager.eRankingType.Arena, RankPeriod.WEEK));
		Assert.Equal(mine.user_Ranking, RankingManager.instance.MyRank);
	}

	/// <summary>An arena round won, as the arena panels and Level_Arena call it: a round (coin), the opponent, start, end with the rank points won.</summary>
	static void ArenaRound(int rankPoint)
	{
		LobbyTests.Run(ArenaManager.instance.Coroutine_P_ARENA_ROUND_C(false));
		LobbyTests.Run(ArenaManager.instance.Coroutine_P_ARENA_BATTLE_USER_R(2));
		LobbyTests.Run(ArenaManager.instance.Coroutine_P_ARENA_ROUND_START_U());
		LobbyTests.Run(ArenaManager.instance.Coroutine_P_ARENA_ROUND_END_U(true, rankPoint, 0, 60));
	}

	[Fact]
	public void RecommendedGuildsFreeJoinTabSortsByFreeJoin()
	{
		NewUser();
		PanelRoot.Show<UIPanel_Guild>();
		UIGuild_Join join = PanelRoot.Get<UIPanel_Guild>().GetComponent<UIGuild_Join>();
		// The join tab's list loaded (its search hint is shown last) and its rows built (the loading panel hidden).
		Func<bool> idle = () => join.Label_SearchComment.gameObject.activeSelf && !(PanelRoot.Contains<UIPanel_SyncLoading>() && PanelRoot.Get<UIPanel_SyncLoading>().gameObject.activeInHierarchy);
		LobbyTests.RunUntil(idle, 20);
		// Guilds whose level order mixes free and closed joining; the free-join tab (a checked tab calls its handler) groups them.
		var list = GuildManager.instance.RecommendGuildInfoList;
		list.Clear();
		for (int lv = 1; lv <= 4; ++lv)
			list.Add(new RecommendGuildInfo { guild_name = "F" + lv, Lv = lv, free_Join = lv % 2 == 0 });
		join.SendMessage("OnCheck_RecommendGuild_FreeJoinSort", true);
		LobbyTests.RunUntil(idle, 20);
		Assert.Equal(1, Enumerable.Range(1, list.Count - 1).Count(i => list[i].free_Join != list[i - 1].free_Join));
		PanelRoot.Hide<UIPanel_Guild>();
	}

	[Fact]
	public void MailRewardTakenAddsItsAmountAndLeavesTheMailbox()
	{
		NewUser();
		LobbyTests.Run(MailManager.instance.Coroutine_MailCheck());
		var gem = MailManager.instance.MailList.Values.First(m => m.attach_item_string.Contains("\"type\":2,"));
		int amount = LitJson.JsonMapper.ToObject<AttachedItemJson>(gem.attach_item_string).amount;
		uint before = Player_Info.instance.Gem;
		LobbyTests.Run(MailManager.instance.Coroutine_GetPointReward(gem.mail_no));
		Assert.Equal(before + (uint)amount, Player_Info.instance.Gem);
		Assert.DoesNotContain(gem.mail_no, MailManager.instance.MailList.Keys);

		MailManager.instance.MailList.Clear();
		MailManager.instance.MaxMailNo = 0;
		LobbyTests.Run(MailManager.instance.Coroutine_MailCheck());
		Assert.DoesNotContain(gem.mail_no, MailManager.instance.MailList.Keys);
	}
}
