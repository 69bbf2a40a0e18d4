using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Net.WebSockets;
using System.Text;
using System.Threading;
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
	public void FriendRequestShowsOnTheOtherUserAndAcceptMakesFriends()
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

	[Fact]
	public void ChatReachesTheSameGuildAndNotAnother()
	{
		string root = Program.FindRoot();
		EngineHost.Reset();
		Program.Setup(root, DirOf("chat"));
		StandInServers.Start(root);
		using (var sender = Socket(1, 11))
		using (var mate = Socket(2, 11))
		using (var stranger = Socket(3, 12))
		{
			foreach (var s in new[] { sender, mate, stranger }) Assert.Contains("\"Enter\"", Receive(s));
			Send(sender, new ChattingManager.input_msg { type = "Clan", text = "hi guild" });
			var got = LitJson.JsonMapper.ToObject<ChattingManager.chat_msg>(Receive(mate));
			Assert.Equal("ClanText", got.type);
			Assert.Equal(11, got.group_no);
			Assert.Equal("hi guild", LitJson.JsonMapper.ToObject<ChattingManager.chat_msg.plain_text_body>(got.body).text);
			Assert.Null(Receive(stranger, 500));

			// The world chat reaches everyone in the room, the stranger too; after ChangeRoom it does not.
			Send(stranger, new ChattingManager.input_msg { type = "ChangeRoom", text = "7" });
			Assert.Contains("\"group_no\":7", Receive(stranger));
			Send(sender, new ChattingManager.input_msg { type = "User", text = "hi world" });
			Assert.Contains("hi world", Receive(mate));
			Assert.Null(Receive(stranger, 500));
		}
	}

	/// <summary>A chat connection as WebSocketClient opens it (uno, uname, cindex for a guild member).</summary>
	static ClientWebSocket Socket(long uno, int clan)
	{
		var socket = new ClientWebSocket();
		// The push server listens on the SOAP host, next port (StandInServers.Start).
		var soap = new Uri(WebFacade.ServiceBaseUrl);
		string address = new UriBuilder("ws", soap.Host, soap.Port + 1, "chat").Uri.ToString();
		socket.ConnectAsync(new Uri(address + "?uno=" + uno + "&sid=x&uname=u" + uno + "&cindex=" + clan + "&lmsg=0"), CancellationToken.None).Wait();
		return socket;
	}

	static void Send(ClientWebSocket socket, ChattingManager.input_msg message)
	{
		socket.SendAsync(new ArraySegment<byte>(Encoding.UTF8.GetBytes(LitJson.JsonMapper.ToJson(message))), WebSocketMessageType.Text, true, CancellationToken.None).Wait();
	}

	static readonly System.Collections.Generic.Dictionary<ClientWebSocket, System.Threading.Tasks.Task<string>> s_reads = new System.Collections.Generic.Dictionary<ClientWebSocket, System.Threading.Tasks.Task<string>>();

	/// <summary>The next text frame, or null when none comes in time (the read stays pending for the next call).</summary>
	static string Receive(ClientWebSocket socket, int milliseconds = 5000)
	{
		System.Threading.Tasks.Task<string> read;
		if (!s_reads.TryGetValue(socket, out read))
		{
			var buffer = new byte[8192];
			s_reads[socket] = read = socket.ReceiveAsync(new ArraySegment<byte>(buffer), CancellationToken.None).ContinueWith(r => Encoding.UTF8.GetString(buffer, 0, r.Result.Count));
		}
		if (!read.Wait(milliseconds)) return null;
		s_reads.Remove(socket);
		return read.Result;
	}
}
