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
		string root = Program.FindRoot();
		Restart.Program(root, dir);
		StandInServers.Start(root);
		EngineHost.LoadFirstScene("Splash");
		// Each step as the Player's typed commands take it: once its object has been shown for a second.
		var seen = new System.Collections.Generic.Dictionary<string, DateTime>();
		Func<string, bool> ready = name =>
		{
			DateTime since;
			if (GameObject.Find(name) == null) { seen.Remove(name); return false; }
			if (!seen.TryGetValue(name, out since)) seen[name] = since = DateTime.Now;
			if (since == DateTime.MinValue || DateTime.Now < since.AddSeconds(1)) return false;
			seen[name] = DateTime.MinValue;
			return true;
		};
		// Up to the lobby, ready for clicks (the intro movie marked seen, as MoviePlayerManager reads it), so no scene change ends a manager's call.
		for (var end = DateTime.Now.AddSeconds(120); !(Application.loadedLevelName == "Character_select" && LobbyTests.LobbyReady()); Frame())
		{
			Assert.True(DateTime.Now < end, "sign-in timed out in " + Application.loadedLevelName + "; shown: " + string.Join(" | ", UnityEngine.Object.FindObjectsOfType<UILabel>().Where(l => l.gameObject.activeInHierarchy).Select(l => l.text)));
			if (ready("btn_GuestLogin")) { Commands.Execute("click Checkbox_Terms"); Commands.Execute("click btn_GuestLogin"); }
			if (ready("Yes")) Commands.Execute("click Yes");
			if (ready("input_NicName")) { Commands.Execute("type input_NicName " + nick); Commands.Execute("click Button_OK"); }
			if (ready("btn_Start"))
			{
				PlayerPrefs.SetString(Player_Info.instance.User_no + ".IntroMovie", SystemValue.version);
				Commands.Execute("click btn_Start");
			}
		}
		Run(CommunityManager.instance.isLogined ? Nothing() : CommunityManager.instance.Coroutine_CommunityRefresh());
		Assert.True(CommunityManager.instance.isLogined);
		Assert.Equal(nick, Player_Info.instance.NicName);
	}

	static string DirOf(string nick) { return Path.Combine(Path.GetTempPath(), "social-tests", nick); }

	static IEnumerator Nothing() { yield break; }

	static void Frame()
	{
		EngineHost.RunFrame(0.05f);
		Thread.Sleep(1);
	}

	/// <summary>Runs a manager's coroutine on the scene root to its end.</summary>
	static void Run(IEnumerator coroutine)
	{
		bool done = false;
		RootScript.StartRootCoroutine(Then(coroutine, () => done = true));
		for (var end = DateTime.Now.AddSeconds(30); !done; Frame())
			Assert.True(DateTime.Now < end, "coroutine timed out");
	}

	static IEnumerator Then(IEnumerator coroutine, Action done)
	{
		yield return RootScript.StartRootCoroutine(coroutine);
		done();
	}

	[Fact]
	public void GuildNameTakenIsNotCreatedAndTheGuildIsFoundAndJoined()
	{
		string master = NewUser();
		TakeGoldMail();
		string name = "G" + master;
		Run(GuildManager.instance.Coroutine_CreateGuild(name, 1, 1, "hello", 0));
		Assert.True(GuildManager.instance.guildBaseInfo.joined_Guild);
		Assert.Equal(name, GuildManager.instance.MyGuildInfo.guild_name);

		string other = NewUser();
		TakeGoldMail();
		uint gold = Player_Info.instance.Gold;
		Run(GuildManager.instance.Coroutine_CreateGuild(name, 1, 1, "again", 0));
		Assert.Equal((int)Result.ALREADY_EXISTS_CREW, GuildManager.instance.ErrorCode);
		Assert.False(GuildManager.instance.guildBaseInfo.joined_Guild);
		Assert.Equal(gold, Player_Info.instance.Gold);

		Run(GuildManager.instance.Coroutine_Clan_Search(name));
		Assert.Equal(name, GuildManager.instance.SearchGuildInfo.guild_name);
		Run(GuildManager.instance.Coroutine_ApplyGuild(GuildManager.instance.SearchGuildInfo.guild_no));
		Assert.True(GuildManager.instance.guildBaseInfo.joined_Guild);
		Run(GuildManager.instance.Coroutine_Guild_User_Read_All());
		Assert.Equal(new[] { master, other }.OrderBy(n => n), GuildManager.instance.GuildUserinfoList.Select(u => u.nick_name).OrderBy(n => n));
	}

	/// <summary>The new user's gold mail taken, as the mail panel's Get button does (a guild costs 10000 gold); then the lobby's chat is
	/// connected (a guild's creation and joining enter its chat channel, WebSocketClient.Send needs the socket).</summary>
	static void TakeGoldMail()
	{
		LobbyTests.RunUntil(() => (bool)typeof(WebSocketClient).GetField("connected", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(typeof(WebSocketClient).GetField("instance", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null)), 20);
		Run(MailManager.instance.Coroutine_MailCheck());
		long gold = MailManager.instance.MailList.Values.First(m => m.attach_item_string.Contains("\"type\":1,")).mail_no;
		Run(MailManager.instance.Coroutine_GetPointReward(gold));
	}

	[Fact]
	public void FriendRequestShowsOnTheOtherUserAndAcceptMakesFriends()
	{
		string a = NewUser();
		string b = NewUser();
		Run(CommunityManager.instance.Coroutine_UpdateFriendSerch(a));
		long aNo = (long)typeof(CommunityManager).GetField("user_ID", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(CommunityManager.instance);
		Assert.NotEqual(0L, aNo);
		Run(CommunityManager.instance.Coroutine_UpdateAddFriendRequest(aNo));
		Assert.Contains(aNo, CommunityManager.instance.FriendSendedRequestList.Keys);

		SignInAgain(a);
		var request = CommunityManager.instance.FriendRequestList.Values.Single();
		Assert.Equal(b, request.NickName);
		Run(CommunityManager.instance.Coroutine_UpdateDeleteFriendRequest(request.ID, 1));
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

		Run(RankingManager.instance.Coroutine_GetTopRank(RankingManager.eRankingType.Arena, 50, RankPeriod.WEEK));
		var shown = RankingManager.instance.ArenaRankingInfoTotalList;
		var high = shown.Single(r => r.user_no == highNo);
		var mine = shown.Single(r => r.user_no == lowNo);
		Assert.Equal(55, high.user_RankingPoint);
		Assert.Equal(20, mine.user_RankingPoint);
		Assert.True(high.user_Ranking < mine.user_Ranking);
		Run(RankingManager.instance.Coroutine_GetMyRank(RankingManager.eRankingType.Arena, RankPeriod.WEEK));
		Assert.Equal(mine.user_Ranking, RankingManager.instance.MyRank);
	}

	/// <summary>An arena round won, as the arena panels and Level_Arena call it: a round (coin), the opponent, start, end with the rank points won.</summary>
	static void ArenaRound(int rankPoint)
	{
		Run(ArenaManager.instance.Coroutine_P_ARENA_ROUND_C(false));
		Run(ArenaManager.instance.Coroutine_P_ARENA_BATTLE_USER_R(2));
		Run(ArenaManager.instance.Coroutine_P_ARENA_ROUND_START_U());
		Run(ArenaManager.instance.Coroutine_P_ARENA_ROUND_END_U(true, rankPoint, 0, 60));
	}

	[Fact]
	public void MailRewardTakenAddsItsAmountAndLeavesTheMailbox()
	{
		NewUser();
		Run(MailManager.instance.Coroutine_MailCheck());
		var gem = MailManager.instance.MailList.Values.First(m => m.attach_item_string.Contains("\"type\":2,"));
		int amount = LitJson.JsonMapper.ToObject<AttachedItemJson>(gem.attach_item_string).amount;
		uint before = Player_Info.instance.Gem;
		Run(MailManager.instance.Coroutine_GetPointReward(gem.mail_no));
		Assert.Equal(before + (uint)amount, Player_Info.instance.Gem);
		Assert.DoesNotContain(gem.mail_no, MailManager.instance.MailList.Keys);

		MailManager.instance.MailList.Clear();
		MailManager.instance.MaxMailNo = 0;
		Run(MailManager.instance.Coroutine_MailCheck());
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
