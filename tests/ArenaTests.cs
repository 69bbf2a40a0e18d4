using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using GameKernel;
using ICSharpCode.SharpZipLib.Zip;
using Swift.Infra;
using Swift.Infra.Network;
using Swift.Infra.Network.Packet;
using SwiftProxy;
using UnityEngine;
using Xunit;
using Flow = LevelArenaNetReceiver_Swift.UIFlow;
using Command = Avatar_NetPlayer.NetCommand_Type;

/// <summary>The real-time arena's Swift runtime, the Swift stand-in and the client's own packet code, two clients in one process.</summary>
public class ArenaTests
{
	/// <summary>One client: its connection and its ArenaNetManager, made current (Manager.INSTANCE and ArenaNetManager.instance are one a process) before it runs.</summary>
	class Client
	{
		public long User;
		public Entity<LevelArenaNetReceiver_Swift> Entity;
		public ArenaNetManager Arena = new ArenaNetManager { Mode = ArenaNetManager.eMode.ArenaNet, ArenaNetMode = ArenaNetManager.eArenaNetMode.Normal };
		public Flow Flow { get { return Entity.Logic.UIFLOW; } }

		public void Use()
		{
			typeof(ArenaNetManager).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, Arena);
			typeof(Manager).GetProperty("Entity").GetSetMethod(true).Invoke(Manager.INSTANCE, new object[] { Entity });
		}

		/// <summary>As UIPanel_BattleArenaNet.Coroutine_Ready does: Start, then the user number.</summary>
		public void Start(string ip, ushort port, uint code)
		{
			Use();
			Manager.INSTANCE.Start(ip, port, User, code);
			Entity = Manager.INSTANCE.Entity;
			Entity.UserId = User;
		}
	}

	static void Pump(params Client[] clients)
	{
		foreach (var c in clients)
		{
			c.Use();
			ManualFacade.INSTANCE.Update();
			c.Entity.Update();
		}
		EngineHost.RunFrame(0.05f);
		Thread.Sleep(5);
	}

	static void Until(Func<bool> done, Client[] clients, string what)
	{
		for (var end = DateTime.Now.AddSeconds(10); !done(); Pump(clients))
			Assert.True(DateTime.Now < end, "timed out waiting for " + what + "; flows " + string.Join(", ", clients.Select(c => c.User + ":" + c.Flow)));
	}

	static void Both(Client[] clients, Action<Client> act)
	{
		foreach (var c in clients) { c.Use(); act(c); }
	}

	static Client[] Setup()
	{
		EngineHost.Reset();
		Program.Setup(Program.FindRoot());
		StandInServers.Start(Program.FindRoot());
		new Player_Info();
		// As after the login: the seed is fresh, so the arena's SOAP calls go out without renewing it first.
		CryptoFacade.XcSeedUpdated = DateTime.Now;
		return new[] { new Client { User = 7001 }, new Client { User = 7002 } };
	}

	/// <summary>Matching, room, pick, loading and motion through the client's own commands and ArenaNetManager, to SN_BattleStart on both.</summary>
	static void MatchToBattle(Client[] c)
	{
		Both(c, x => x.Start("127.0.0.1", (ushort)SwiftServer.MatchPort, 0x00050003u));
		Until(() => c.All(x => x.Flow == Flow.Online), c, "match server open");
		Both(c, x => x.Entity.SendMatchStart());
		Until(() => c.All(x => x.Flow == Flow.MatchSync), c, "SN_MatchCompleteSyn");
		// The arena panel answers the sync (LevelArenaNetReceiver_Swift.OnMatchSync acks only while it is shown).
		Both(c, x => x.Entity.SendMatchCompleteAck(true));
		Until(() => c.All(x => x.Flow == Flow.MatchComplete), c, "SN_MatchComplete");
		Assert.Equal(c[0].Arena.RoomIndex, c[1].Arena.RoomIndex);
		Both(c, x => x.Start(x.Arena.PlayServerIP, x.Arena.PlayServerPort, 0x00060003u));
		Until(() => c.All(x => x.Flow == Flow.Online), c, "play server open");
		Both(c, x => x.Entity.SendEnterRoom());
		Until(() => c.All(x => x.Flow == Flow.CharacterSelect), c, "SN_CharacterSelectStart");
		// The first to enter starts at position 1 and bans first.
		Assert.Equal(new[] { 1, 2 }, c.Select(x => x.Entity.StartPosition).OrderBy(p => p));
		Both(c, x => x.Entity.SendCharacterInfos());
		Until(() => c.All(x => x.Flow == Flow.LoadingStart), c, "SN_LoadingStart");
		Both(c, x => x.Entity.SendLoading(100));
		Until(() => c.All(x => x.Flow == Flow.MotionStart), c, "SN_MotionStart");
		Both(c, x => x.Entity.SendMotionComplete());
		Until(() => c.All(x => x.Flow == Flow.BattleStart), c, "SN_BattleStart");
	}

	[Fact]
	public void WriterAndReaderRoundTripEveryType()
	{
		var w = new Writer(Writer.PACKET_TYPE_BASE | Writer.PACKET_TYPE_CLIENT | (uint)PacketArenaNet.PACKET_ENTER_ROOM);
		w.Write(-5L); w.Write(ulong.MaxValue); w.Write(-7); w.Write(7u); w.Write((short)-300); w.Write((ushort)65000);
		w.Write((byte)9); w.Write(true); w.Write(1.5f); w.Write("héllo 한"); w.write(new byte[] { 1, 2, 3 });
		var r = new Reader(w);
		long l; ulong ul; int i; uint ui; short s; ushort us; byte b; bool bo; float f; string st; var ms = new MemoryStream();
		Assert.True(r.Read(out l) & r.Read(out ul) & r.Read(out i) & r.Read(out ui) & r.Read(out s) & r.Read(out us)
			& r.Read(out b) & r.Read(out bo) & r.Read(out f) & r.Read(out st) & r.Read(ms));
		Assert.Equal(new object[] { -5L, ulong.MaxValue, -7, 7u, (short)-300, (ushort)65000, (byte)9, true, 1.5f, "héllo 한" }, new object[] { l, ul, i, ui, s, us, b, bo, f, st });
		Assert.Equal(new byte[] { 1, 2, 3 }, ms.ToArray());
		Assert.False(r.Read(out i));
		Assert.Equal(0x00060003u, r.Code);
		Assert.Equal(0x00060009u, Writer.PACKET_TYPE_BASE | Writer.PACKET_TYPE_CLIENT | (uint)PacketArenaNet.PACKET_SELECTED_HEROINFO);
		Assert.Equal(0x00060005u, Writer.PACKET_TYPE_BASE | Writer.PACKET_TYPE_CLIENT | (uint)PacketArenaNet.PACKET_SELECTED_BAN_PICK);

		var v = new Vector3(1, 2, 3); var q = new Quaternion(0.1f, 0.2f, 0.3f, 0.9f);
		var t = new GameObject("t").transform; t.position = v; t.localRotation = q;
		var bytes = new MemoryStream();
		var bw = new BinaryWriter(bytes);
		Writer.WriteVector3(bw, v); Writer.WriteQuaternion(bw, q); Writer.WriteTransform(bw, t);
		var br = new BinaryReader(new MemoryStream(bytes.ToArray()));
		Vector3 v2 = Vector3.zero; Quaternion q2 = Quaternion.identity; var t2 = new GameObject("t2").transform;
		Reader.ReadVector3(br, ref v2); Reader.ReadQuaternion(br, ref q2); Reader.ReadTransform(br, t2);
		Assert.Equal(v, v2); Assert.Equal(q, q2); Assert.Equal(v, t2.position); Assert.Equal(q, t2.localRotation);
	}

	[Fact]
	public void MatchThroughSwiftStandInReachesBattleStartOnBoth()
	{
		var c = Setup();
		try
		{
			MatchToBattle(c);
			// The enemy is the other client, as NN_EnterRoom told each.
			c[0].Use();
			Assert.Equal(c[1].User, (long)typeof(ArenaNetManager).GetField("m_enemyUserID", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(c[0].Arena));
		}
		finally { Both(c, x => Manager.INSTANCE.ShutDown()); }
	}

	[Fact]
	public void DroppedConnectionResendsFromLastSerial()
	{
		var c = Setup();
		try
		{
			MatchToBattle(c);
			// A's socket goes; both post ban picks (NN_BanPick, relayed to the other) while A is away.
			var channel = typeof(Entity<LevelArenaNetReceiver_Swift>).GetField("_channel", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(c[0].Entity);
			((System.Net.Sockets.Socket)channel.GetType().GetField("socket", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(channel)).Close();
			c[1].Use(); for (int k = 1; k <= 5; k++) c[1].Arena.PACKET_SYN_BAN_PICK(100 + k);
			Until(() => c[0].Entity.Logic.LocalPaused, c, "A's local pause");
			c[0].Use(); for (int k = 1; k <= 5; k++) c[0].Arena.PACKET_SYN_BAN_PICK(200 + k);
			Until(() => c[0].Entity.ReconnectSuccessCount == 1 && c[0].Arena.HeroLimit.Count == 5 && c[1].Arena.HeroLimit.Count == 5, c, "the reconnect and the resends");
			for (int k = 0; k < 20; k++) Pump(c);
			// Each side has every packet of the other once, in order.
			Assert.Equal(Enumerable.Range(101, 5), c[0].Arena.HeroLimit);
			Assert.Equal(Enumerable.Range(201, 5), c[1].Arena.HeroLimit);
			Assert.False(c[0].Entity.Logic.LocalPaused);
		}
		finally { Both(c, x => Manager.INSTANCE.ShutDown()); }
	}

	[Fact]
	public void PauseStopsTheReconnectAndResumeStartsItAgain()
	{
		var c = Setup();
		try
		{
			MatchToBattle(c);
			// A's socket goes, its reconnect starts; the app goes to the background before it connects.
			var channel = typeof(Entity<LevelArenaNetReceiver_Swift>).GetField("_channel", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(c[0].Entity);
			((System.Net.Sockets.Socket)channel.GetType().GetField("socket", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(channel)).Close();
			Until(() => c[0].Entity.Logic.LocalPaused, c, "A's local pause");
			c[0].Entity.ApplicationPause();
			for (var end = DateTime.Now.AddSeconds(2.5); DateTime.Now < end; ) Pump(c);
			Assert.Equal(0u, c[0].Entity.ReconnectSuccessCount);
			c[0].Entity.ApplicationResume();
			Until(() => c[0].Entity.ReconnectSuccessCount == 1, c, "the reconnect after the resume");
		}
		finally { Both(c, x => Manager.INSTANCE.ShutDown()); }
	}

	/// <summary>Wraps one of Avatar_NetUnit's command readers: notes the command, then lets the unit's own reader take it.</summary>
	class Seen
	{
		public List<Command> Commands; public Command Type; public Delegate Real;
		public bool Call(int gap, BinaryReader reader)
		{
			Commands.Add(Type);
			return (bool)Real.DynamicInvoke(gap, reader);
		}
	}

	/// <summary>The shipped tables, loaded as the patcher loads them (TableTests).</summary>
	static void LoadTables()
	{
		string bundles = Path.Combine(Program.FindRoot(), "src", "AssetBundles");
		// The bundles where the patch download leaves them (dataPath/_Data on Windows).
		EngineHost.DataPath = Path.Combine(Path.GetTempPath(), "arenatests");
		EngineHost.PersistentDataPath = Path.Combine(EngineHost.DataPath, "_Data");
		Directory.CreateDirectory(Path.Combine(EngineHost.PersistentDataPath, "Prepatch"));
		new FastZip().CreateZip(Path.Combine(EngineHost.PersistentDataPath, "Prepatch", "PreGameDatabase.assetbundle"), Path.Combine(bundles, "Prepatch", "PreGameDatabase"), false, null);
		new FastZip().CreateZip(Path.Combine(EngineHost.PersistentDataPath, "GameDatabase.assetbundle"), Path.Combine(bundles, "GameDatabase"), false, null);
		new GameObject("RootScript").AddComponent<RootScript>();
		TableLoading.LoadPreGameDatabase();
		foreach (float progress in TableLoading.LoadGameDatabase()) { }
	}

	[Fact]
	public void BroadcastStreamOfNetPlayerIsReadBackByNetUnit()
	{
		var c = Setup();
		LoadTables();
		c[0].Entity = new Entity<LevelArenaNetReceiver_Swift>(new LevelArenaNetReceiver_Swift()) { UserId = c[0].User };
		c[0].Use();
		Play_Hero_Info hero = Builder_Play_Hero_Info.Build(1001, 5, 0, 0);

		// The sender: its position and a move, then a combo attack and a finished skill into its command buffer.
		var player = new GameObject("player").AddComponent<Avatar_NetPlayer>();
		player.formula = new NetPlayerFormula(player, new[] { hero });
		player.formula.currentStatus.hp = 123;
		player.transform.position = new Vector3(1, 0, 2);
		player.transform.localRotation = new Quaternion(0, 0.6f, 0, 0.8f);
		player.MoveReservation(new Vector3(4, 0, 5));
		player.ComboAttackStart(1, c[1].User);
		player.DoneSkill(12);
		var packet = (Writer)typeof(Avatar_NetPlayer).GetMethod("CreatePacketForLevel", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(player, null);
		Assert.Equal(0x00060011u, packet.Code);

		// The receiver: the other side's unit for that user, with its command readers as InitializeAvatar sets them.
		var unit = new GameObject("unit").AddComponent<Avatar_NetUnit>();
		unit.formula = unit.netFormula = new NetFormula(unit, new[] { Builder_Play_Hero_Info.Build(1001, 5, 0, 0) });
		unit.netReady = true;
		var seen = new List<Command>();
		var processors = (Array)typeof(Avatar_NetUnit).GetField("netCommandProcessors", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(unit);
		Type processor = processors.GetType().GetElementType();
		foreach (var pair in new[] { Tuple.Create(Command.Sync, "OnNetCommand_Type_Sync"), Tuple.Create(Command.MoveToPosition, "OnNetCommand_Type_MoveToPosition"),
			Tuple.Create(Command.ComboAttackStart, "OnNetCommand_Type_ComboAttackStart"), Tuple.Create(Command.DoneSkill, "OnNetCommand_Type_DoneSkill") })
		{
			var real = Delegate.CreateDelegate(processor, unit, pair.Item2);
			processors.SetValue(Delegate.CreateDelegate(processor, new Seen { Commands = seen, Type = pair.Item1, Real = real }, "Call"), (int)pair.Item1);
		}
		foreach (var component in new Component[] { unit.gameObject.AddComponent<NetUnitMoveComponent>(), unit.gameObject.AddComponent<NetUnitComboAttckComponent>(), unit.gameObject.AddComponent<NetUnitSkillComponent>() })
		{
			component.GetType().GetMethod("Initialize").Invoke(component, new object[] { unit });
			typeof(Avatar_NetUnit).GetFields(BindingFlags.NonPublic | BindingFlags.Instance).First(f => f.FieldType == component.GetType()).SetValue(unit, component);
		}
		var receiver = c[0].Entity.Logic;
		receiver.ArenaPlayers[c[0].User] = new LevelArenaNetReceiver_Swift.Arena_User_Info(unit);

		receiver.OnRoomBroadcastExceptMe(new Reader(packet));

		Assert.Equal(new[] { Command.Sync, Command.MoveToPosition, Command.ComboAttackStart, Command.DoneSkill }, seen.ToArray());
		Assert.Equal(123, unit.netFormula.currentStatus.hp);
		Assert.Equal(new Vector3(4, 0, 5), unit.MoveDestination);
		Assert.Equal(player.transform.localRotation, unit.transform.localRotation);
	}

	/// <summary>A marionette's number (AvatarManager.CreateNetMarionette) is one no arena player holds: the first free number from the counter.</summary>
	[Fact]
	public void MarionetteNumberIsTheFreeOneNotTheNextPlayers()
	{
		var c = Setup();
		c[0].Entity = new Entity<LevelArenaNetReceiver_Swift>(new LevelArenaNetReceiver_Swift()) { UserId = c[0].User };
		c[0].Use();
		var unit = new GameObject("unit").AddComponent<Avatar_NetUnit>();
		unit.user_no = 6;
		c[0].Entity.Logic.ArenaPlayers[6] = new LevelArenaNetReceiver_Swift.Arena_User_Info(unit);
		Avatar_NetPlayer.uniqueMarionetteNo = 5;

		Assert.Equal(5L, Avatar_NetPlayer.GetUniqueMarionetteNo());
		Assert.Equal(7L, Avatar_NetPlayer.GetUniqueMarionetteNo());
	}

	/// <summary>The target's resistance to the other side's type cuts a net stun or silence once; a self-cast silence keeps its full life time.</summary>
	[Fact]
	public void NetStunAndSilenceAreResistedOnce()
	{
		Setup();
		LoadTables();
		var caster = new GameObject("caster").AddComponent<Avatar_NetUnit>();
		caster.formula = caster.netFormula = new NetFormula(caster, new[] { Builder_Play_Hero_Info.Build(1001, 5, 0, 0) });
		var target = new GameObject("target").AddComponent<Avatar_NetUnit>();
		target.formula = target.netFormula = new NetFormula(target, new[] { Builder_Play_Hero_Info.Build(1001, 5, 0, 0) });
		Hero_Formula_Info.eType type = caster.formula.currentStatus.playHeroInfo.recordHeroInfo.HeroFormulaInfo.Type;
		target.formula.formulaValue.AddResistRateAdd(type, 0.5f);
		target.formula.currentStatus.Refresh();
		float resist = target.formula.currentStatus.GetResistRate(type);
		Assert.InRange(resist, 0.01f, 0.99f);

		// Knight's stun, and a silence of the same length from the caster and from the target itself.
		Effect_Info stun = ((Record_Skill_Info)GameDatabase.FindRecord("Table_Skill_Info", 12)).ActionList[0].EffectList[1];
		var stunned = new NetFormula_Effect_Stun(target.netFormula, stun, 0, caster, false);
		stunned.OnStartEffect();
		Assert.Equal(stun.LifeTime * (1f - resist), stunned.lifeTime, 3);
		Effect_Info silence = new Effect_Info { Type = Effect_Info.eType.silence };
		typeof(Effect_Info).GetField("LifeTime").SetValue(silence, stun.LifeTime);
		var silenced = new NetFormula_Effect_Silence(target.netFormula, silence, 0, caster, false);
		silenced.OnStartEffect();
		Assert.Equal(stun.LifeTime * (1f - resist), silenced.lifeTime, 3);
		var self = new NetFormula_Effect_Silence(target.netFormula, silence, 0, target, false);
		self.OnStartEffect();
		Assert.Equal(stun.LifeTime, self.lifeTime, 3);
	}

	[Fact]
	public void DrawOrLossDuringAPauseRestartsTime()
	{
		var c = Setup();
		LoadTables();
		c[0].Entity = new Entity<LevelArenaNetReceiver_Swift>(new LevelArenaNetReceiver_Swift()) { UserId = c[0].User };
		c[0].Use();
		// The match ends while the local pause holds time; the result restarts it, as a win does.
		foreach (Action end in new Action[] { c[0].Entity.Logic.OnDraw, c[0].Entity.Logic.OnLose })
		{
			c[0].Entity.Logic.OnPause();
			Assert.Equal(0f, Time.timeScale);
			end();
			Assert.Equal(1f, Time.timeScale);
		}
	}

	/// <summary>The error popups a call would show: the refused calls' o_result.</summary>
	class Refusals : WebServiceHelper
	{
		public readonly List<int> results = new List<int>();
		public override void ShowWaiting() { }
		public override void ShowTimeout() { }
		public override void ShowRequestFailed(int code) { results.Add(code); }
		public override bool IsWaitingPopup() { return false; }
		public override void ClearPopup() { }
		public override void HandleLogicError<TOutput>(TOutput output) { results.Add((int)output.GetType().GetProperty("o_result").GetValue(output, null)); }
	}

	/// <summary>Runs a manager's call as the panels do (a root coroutine) until it has finished.</summary>
	static void Call(System.Collections.IEnumerator call)
	{
		bool done = false;
		RootScript.StartRootCoroutine(Then(call, () => done = true));
		Frames(() => done, call.GetType().Name);
	}

	static System.Collections.IEnumerator Then(System.Collections.IEnumerator call, Action after)
	{
		yield return RootScript.StartRootCoroutine(call);
		after();
	}

	static void Frames(Func<bool> done, string what)
	{
		for (int frame = 0; frame < 400 && !done(); ++frame)
		{
			EngineHost.RunFrame(0.05f);
			Thread.Sleep(5);
		}
		Assert.True(done(), "no reply to " + what);
	}

	/// <summary>Signs guests in, their calls under way together (devices signing in at once), and makes the last one's session the one the calls carry; their user numbers.</summary>
	static long[] SignIn(params string[] ids)
	{
		var calls = ids.Select(id =>
		{
			var auth = new WebServiceFacade<Lemon.Model.API.Auth>();
			return CryptoFacade.EncryptCallServiceEx<o_user_login_v20, i_user_login_v14, Lemon.Model.API.Auth>(
				auth, auth.Service.P_USER_LOGIN, auth.Service.BeginSP_CALL_RAW, auth.Service.EndSP_CALL_RAW,
				new i_user_login_v14 { i_platform_user_id = id, i_platform_type = 1, i_phone_num = string.Empty, i_os_type = SystemValue.os });
		}).ToArray();
		Frames(() => calls.All(c => c.Value != null), "P_USER_LOGIN");
		var login = calls.Last().Value;
		CryptoFacade.InitializeSession(login.o_session_no);
		Player_Info.instance.User_no = login.o_user_login_info.user_no;
		return calls.Select(c => c.Value.o_user_login_info.user_no).ToArray();
	}

	/// <summary>The member login that follows a sign-in (Patcher.Coroutine_UserLogin): the user's info that the client takes.</summary>
	static member_user_info MemberLogin()
	{
		var auth = new WebServiceFacade<Lemon.Model.API.Auth>();
		var call = CryptoFacade.EncryptCallServiceEx<o_member_login_v25, i_member_login_v16, Lemon.Model.API.Auth>(
			auth, auth.Service.P_MEMBER_LOGIN, auth.Service.BeginSP_CALL_RAW, auth.Service.EndSP_CALL_RAW,
			new i_member_login_v16 { i_user_no = Player_Info.instance.User_no, i_os_type = SystemValue.os });
		Frames(() => call.Value != null, "P_MEMBER_LOGIN");
		return call.Value.o_user_info[0];
	}

	/// <summary>
	/// The asynchronous arena's round as the arena and ready panels and Level_Arena run it through ArenaManager: the
	/// opponent is the other account with its party; a won round end brings back the points and counts and puts the
	/// attacker in the weekly ranking; the defender reads the lost defence as a revenge entry, once.
	/// </summary>
	[Fact]
	public void ArenaRoundEndSendsTheResultAndTheRankingAndTheDefenderSeeIt()
	{
		EngineHost.Reset();
		string root = Program.FindRoot();
		Program.Setup(root);
		StandInServers.Start(root);
		EngineHost.LoadFirstScene("ArenaTest");
		// The tables (the ready panel makes the opponent's heroes from them) and the root script.
		LoadTables();
		var refusals = new Refusals();
		RootScript.RegisterWebServiceHelper(refusals);
		// Two devices at once: the key asked on two threads is one key, and both sign-ins go through.
		var keys = new string[2];
		var threads = keys.Select((k, i) => new Thread(() => keys[i] = new WebServiceFacade<Lemon.Model.API.Auth>().Service.PUB_KEY())).ToArray();
		foreach (var thread in threads) thread.Start();
		foreach (var thread in threads) thread.Join();
		Assert.Equal(keys[0], keys[1]);
		CryptoFacade.InitializeCrypto(keys[0]);
		string tag = DateTime.Now.Ticks.ToString();
		long[] users = SignIn("arena-defender-" + tag, "arena-attacker-" + tag);
		long defender = users[0], attacker = users[1];
		Assert.True(defender > 0 && attacker > 0 && defender != attacker);
		ArenaManager arena = new ArenaManager();

		Call(arena.Coroutine_P_ARENA_ROUND_C(false));
		Assert.NotEqual(0, arena.Arena_no);
		Assert.Equal(9, Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.Arena).Current);
		// Each search answers the next account with a party (others of this test process come first).
		// The round's first search is free; another, the reroll, takes its 1,000 gold.
		Call(arena.Coroutine_P_ARENA_BATTLE_USER_R(0));
		uint gold = Player_Info.instance.Gold;
		Call(arena.Coroutine_P_ARENA_BATTLE_USER_R(0));
		Assert.Equal(gold - 1000u, Player_Info.instance.Gold);
		// The next search goes on from the last opponent: from just before the defender, past the other tests' accounts.
		object me = ((System.Collections.IDictionary)typeof(StandInServers).Assembly.GetType("Replies").GetField("byPlatformId", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null))
			.Values.Cast<object>().Single(a => (long)a.GetType().GetField("user_no").GetValue(a) == attacker);
		object state = me.GetType().GetField("arena").GetValue(me);
		state.GetType().GetField("target").SetValue(state, defender - 1);
		// At least one search: an earlier one may have answered the defender already, before the target was set.
		for (int search = 0; search < 50 && (search == 0 || arena.EnemyUserInfo.o_target_user_no != defender); ++search)
			Call(arena.Coroutine_P_ARENA_BATTLE_USER_R(0));
		Assert.Equal(defender, arena.EnemyUserInfo.o_target_user_no);
		Assert.Equal(3, arena.EnemyUserInfo.character_info_list.Length);
		// The ready panel (the arena's BattleStart opens it) lists the opponent's three heroes, in slot order, each with its level.
		PanelRoot.Show<UIPanel_BattleArenaReady>();
		Func<string[]> enemy = () => PanelRoot.Get<UIPanel_BattleArenaReady>().m_EnemyPartySlotInfoList.Where(s => s.gameObject.activeSelf && s.heroInfo != null).Select(s => (int)s.heroInfo.index + " " + s.label_LV.text).ToArray();
		Frames(() => enemy().Length == 3, "the opponent's heroes");
		Assert.Equal(arena.EnemyUserInfo.character_info_list.OrderBy(c => c.slot_no).Select(c => c.char_index + " Lv." + c.char_level), enemy());
		PanelRoot.Hide<UIPanel_BattleArenaReady>();
		// The ready panel's reroll (OnClick_ReserchEnemy) is open.
		Assert.True(arena.EnemyUserInfo.o_arena_start_flag >= 2);
		Call(arena.Coroutine_P_ARENA_ROUND_START_U());
		Call(arena.Coroutine_P_ARENA_ROUND_END_U(true, 24, 10, 60));
		Assert.Equal(24, (int)Player_Info.instance.Arena_rank_point);
		Assert.Equal(1, (int)Player_Info.instance.Arena_win_count);
		Assert.Equal(1, (int)Player_Info.instance.Arena_win_cnt_acc);
		Call(RankingManager.instance.Coroutine_GetMyRank(RankingManager.eRankingType.Arena, RankPeriod.WEEK));
		Assert.True(RankingManager.instance.MyRank >= 1);
		Assert.Empty(refusals.results);
		// The same round cannot be ended twice.
		Call(arena.Coroutine_P_ARENA_ROUND_END_U(true, 24, 10, 60));
		Assert.Equal(new[] { (int)GameServerResult.SP_ERROR_NULL }, refusals.results);
		Assert.Equal(24, (int)Player_Info.instance.Arena_rank_point);
		// Signed in again, the member login gives the arena's counts back.
		SignIn("arena-attacker-" + tag);
		member_user_info user = MemberLogin();
		Assert.Equal(new[] { 1, 0 }, new[] { user.arena_win_count, user.arena_defeat_count });

		// A real-time round (its start takes a coin) that ends in a draw keeps the honor and counts the draw.
		int honor = Player_Info.instance.Honor_point;
		ArenaNetManager.instance.Mode = ArenaNetManager.eMode.ArenaNet;
		Call(ArenaNetManager.instance.Coroutine_P_ARENA_PVP_ROUND_START());
		Assert.Equal(9, Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.Pvp).Current);
		Call(ArenaNetManager.instance.Coroutine_ArenaPvPEnd(3, 180));
		Assert.Equal(0, StartLevel_Info.getHonorPoint);
		Assert.Equal(honor, (int)Player_Info.instance.Honor_point);
		Assert.Equal(1, (int)Player_Info.instance.Pvp_draw_cnt);
		Assert.Equal(1, (int)Player_Info.instance.Pvp_total_draw_cnt);
		Assert.Equal(new[] { (int)GameServerResult.SP_ERROR_NULL }, refusals.results);
		// A league round (the ranking match; the party read as the lobby reads it) takes a play of its board; its win, against an
		// opponent of no more points, pays 20 rank points and the honor of a win, counted once; the sign-in and the league's ranking read them.
		Call(Player_Info.instance.Coroutine_ReadHeroInfo());
		ArenaNetManager.instance.Mode = ArenaNetManager.eMode.ArenaNetLeague;
		Call(ArenaNetManager.instance.Coroutine_P_ARENA_PVP_LEAGUE_ROUND_START());
		Assert.Equal(9, Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.PvpLeague).Current);
		Assert.NotEqual(0, (int)Player_Info.instance.Pvp_League_Rank_Month);
		Call(ArenaNetManager.instance.Coroutine_P_ARENA_PVP_LEAGUE_ROUND_START_U());
		Call(ArenaNetManager.instance.Coroutine_ArenaPvPEnd(1, 180));
		Assert.Equal(new[] { 20, 30 }, new[] { StartLevel_Info.getRankPoint, StartLevel_Info.getHonorPoint });
		Assert.Equal(new[] { 20, honor + 30, 1, 0 }, new[] { (int)Player_Info.instance.Pvp_League_Rank_Point, (int)Player_Info.instance.Honor_point, (int)Player_Info.instance.Pvp_League_Win_Cnt, (int)Player_Info.instance.Pvp_League_Lose_Cnt });
		Call(ArenaNetManager.instance.Coroutine_ArenaPvPEnd(1, 180));
		Assert.Equal(new[] { 20, honor + 30, 1 }, new[] { (int)Player_Info.instance.Pvp_League_Rank_Point, (int)Player_Info.instance.Honor_point, (int)Player_Info.instance.Pvp_League_Win_Cnt });
		user = MemberLogin();
		Assert.Equal(new[] { 1, 0, (int)Player_Info.instance.Pvp_League_Rank_Month }, new[] { user.pvp_league_win_cnt, user.pvp_league_lose_cnt, user.pvp_league_month });
		Player_Info.instance.Pvp_League_Rank_Point = 0;
		Call(RankingManager.instance.Coroutine_P_GAME_RECORD_RANK_RESET_U());
		Assert.Equal(20, (int)Player_Info.instance.Pvp_League_Rank_Point);
		Call(RankingManager.instance.Coroutine_GetMyRank(RankingManager.eRankingType.PvpLeague, RankPeriod.MONTH));
		Assert.True(RankingManager.instance.MyPvpLeagueRank >= 1);
		Assert.Equal(20, (int)Player_Info.instance.Pvp_League_Rank_Point);
		Assert.Equal(new[] { (int)GameServerResult.SP_ERROR_NULL }, refusals.results);
		// A real-time win: on the reward tab (the arena panels as the competition modes open them) the 1-win row's Receive is the
		// one button shown, and enabled; it mails the row's 10 gems, once: the row is then received (its button disabled, which the
		// Player's click refuses) and the server refuses the claim again.
		ArenaNetManager.instance.Mode = ArenaNetManager.eMode.ArenaNet;
		Call(ArenaNetManager.instance.Coroutine_P_ARENA_PVP_ROUND_START());
		Call(ArenaNetManager.instance.Coroutine_ArenaPvPEnd(1, 180));
		Assert.Equal(1, (int)Player_Info.instance.Pvp_win_cnt);
		PanelRoot.Show<UIPanel_BattleArenaNet>();
		PanelRoot.Show<UIPanel_BattleArenaNetReward>();
		Commands.Execute("click Radio_Reward");
		Func<Collider[]> buttons = () => UnityEngine.Object.FindObjectsOfType<Collider>().Where(c => c.gameObject.activeInHierarchy && c.name == "m_Button_Reward").ToArray();
		Frames(() => PanelRoot.Get<UIPanel_BattleArenaNetReward>().GetComponentsInChildren<UIItem_ArenaNet_Reward>().Length == 3 && buttons().Length == 1, "the reward rows");
		Assert.True(buttons().Single().enabled);
		MailManager.instance.Initialize();
		uint gems = Player_Info.instance.Gem;
		UITouchBlocker.Unlock();   // the tab's tap holds the touch a moment
		Commands.Execute("click m_DragPanel_Reward/Grid/TemplatePrefab/m_Button_Reward#1");
		Frames(() => Player_Info.instance.Pvp_reward_win_cnt == 1 && MailManager.instance.MailList.Values.Any(m => m.attach_item_string == "{\"type\":2,\"index\":0,\"amount\":10}"), "the 1-win reward's mail");
		Assert.Equal(gems, Player_Info.instance.Gem);
		Assert.False(buttons().Single().enabled);
		Call(ArenaNetManager.instance.Coroutine_P_ARENA_PVP_REWARD_U(1));
		Assert.Equal(221630001, refusals.results.Last());
		MailManager.instance.Initialize();
		Call(MailManager.instance.Coroutine_MailCheck(true));
		long reward = MailManager.instance.MailList.Values.Single(m => m.attach_item_string == "{\"type\":2,\"index\":0,\"amount\":10}").mail_no;
		Call(MailManager.instance.Coroutine_GetPointReward(reward));
		Assert.Equal(gems + 10, Player_Info.instance.Gem);
		PanelRoot.Hide<UIPanel_BattleArenaNetReward>();
		PanelRoot.Hide<UIPanel_BattleArenaNet>();
		// The arena's points are this week's (its ranking reward is the next week's): a claim now, nothing due, is refused and pays nothing.
		gems = Player_Info.instance.Gem;
		Call(RankingManager.instance.Coroutine_P_GAME_RECORD_RANKING_REWARD_C(RankingManager.eRankingType.Arena));
		Assert.Equal(220350001, refusals.results.Last());
		Assert.Equal(gems, Player_Info.instance.Gem);

		SignIn("arena-defender-" + tag);
		arena.Initialize();
		Call(arena.Coroutine_P_ARENA_BATTLE_RECORD_R());
		Assert.Equal(attacker, arena.RevengeList.Single().battle_record.attack_user_no);
		Assert.Equal(1, arena.RevengeList.Single().battle_record.defeat_flag);
		Call(arena.Coroutine_P_ARENA_REVENGE_START_U(arena.RevengeList[0].battle_record.seq_no, attacker, 1));
		Assert.Equal(3, arena.RevengeUserInfo.char_infos.Length);
		arena.Initialize();
		Call(arena.Coroutine_P_ARENA_BATTLE_RECORD_R());
		Assert.Empty(arena.RevengeList);

		// The defender's streak of one, lost: the lose panel's decline (0 gems) lets it go, so the next win is a streak of one;
		// lost again, its keep (the mail's gems taken) is Table_Arena_KeepWin_Price's 10 gems, and no other price.
		Action<bool> round = win => { Call(arena.Coroutine_P_ARENA_ROUND_C(false)); Call(arena.Coroutine_P_ARENA_BATTLE_USER_R(0)); Call(arena.Coroutine_P_ARENA_ROUND_START_U()); Call(arena.Coroutine_P_ARENA_ROUND_END_U(win, 0, 30, 60)); };
		round(true);
		round(false);
		Call(arena.Coroutine_P_ARENA_ROUND_KEEPWIN_U(0, 1));
		round(true);
		Assert.Equal(1, (int)Player_Info.instance.Arena_win_cnt_acc);
		round(false);
		MailManager.instance.Initialize();
		Call(MailManager.instance.Coroutine_MailCheck(true));
		Call(MailManager.instance.Coroutine_GetPointReward(MailManager.instance.MailList.Values.First(m => m.attach_item_string.Contains("\"type\":2,")).mail_no));
		gems = Player_Info.instance.Gem;
		Call(arena.Coroutine_P_ARENA_ROUND_KEEPWIN_U(5, 1));
		Assert.Equal((int)GameServerResult.SP_ERROR_NULL, refusals.results.Last());
		Call(arena.Coroutine_P_ARENA_ROUND_KEEPWIN_U(10, 1));
		Assert.Equal(1, (int)Player_Info.instance.Arena_win_cnt_acc);
		Assert.Equal(gems - 10, Player_Info.instance.Gem);
		RootScript.RegisterWebServiceHelper(new DefaultWebServiceHelper());
	}

	/// <summary>The lose panel of a real-time arena match: its Restart leaves the panel, as the win panel's does.</summary>
	[Fact]
	public void ArenaNetLoseRestartLeavesThePanel()
	{
		LobbyTests.ToLobby();
		StartLevel_Info.arenaNetMode = true;
		UIPanel_Level_Lose lose = PanelRoot.Show<UIPanel_Level_Lose>();
		try
		{
			LobbyTests.Frame();
			UITouchBlocker.Unlock();
			lose.SendMessage("OnClick_Button_Restart");
			Assert.False(StartLevel_Info.arenaNetMode);
			Assert.True(lose.isDone);
		}
		finally
		{
			StartLevel_Info.arenaNetMode = false;
			PanelRoot.Hide<UIPanel_Level_Lose>();
		}
	}

	/// <summary>
	/// The league from the lobby (user level 5): a new account owns the five kinds of grade-1 hero that ArenaNetManager.IsSameHero
	/// tells apart (Knight, Mage, Priest, Archer, Warlock), so the league panel's Ready goes on to the matching (its waiting
	/// message), not to "Put heroes in your party first.".
	/// </summary>
	[Fact]
	public void LeagueReadyGoesOnWithFiveKindsOfHero()
	{
		uint level = StandInServers.NewAccountLevel;
		StandInServers.NewAccountLevel = 5;
		try { LobbyTests.ToLobby(); }
		finally { StandInServers.NewAccountLevel = level; }
		try
		{
			foreach (var step in new[] { Tuple.Create("UIPanel_BottomMenu/Button_Challenge", "Button_Enter_RealTimeArana"), Tuple.Create("Button_Enter_RealTimeArana", "Button_Enter_RankingMatch"),
				Tuple.Create("Button_Enter_RankingMatch", "Panel_BattleArenaNet(Clone)/m_Button_Ready"), Tuple.Create("Panel_BattleArenaNet(Clone)/m_Button_Ready", "Panel_Message_Wating(Clone)") })
			{
				// Clicked again each second while a fade or a panel still coming drops the click; stops at a message.
				DateTime next = DateTime.Now;
				LobbyTests.RunUntil(() =>
				{
					if (DateTime.Now > next && GameObject.Find(step.Item1) != null) { Commands.Execute("click " + step.Item1); next = DateTime.Now.AddSeconds(1); }
					return GameObject.Find(step.Item2) != null || PanelRoot.Contains<UIPanel_Message_Confirm>();
				}, 30);
				Assert.False(PanelRoot.Contains<UIPanel_Message_Confirm>(), PanelRoot.Contains<UIPanel_Message_Confirm>() ? PanelRoot.Get<UIPanel_Message_Confirm>().Label_messageTxt.text : null);
			}
			Assert.Equal(ArenaNetManager.eMode.ArenaNetLeague, ArenaNetManager.instance.Mode);
			Assert.True(PanelRoot.Get<UIPanel_BattleArenaNet>().IsReady);
		}
		finally { Manager.INSTANCE.ShutDown(); }
	}
}

