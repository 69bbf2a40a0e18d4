using System;
using System.IO;
using System.Linq;
using System.Threading;
using UnityEngine;
using Xunit;

/// <summary>The lobby's jobs through their panels and managers, as the typed clicks run them, against the stand-in servers.</summary>
public class LobbyTests
{
	internal static void Frame()
	{
		EngineHost.RunFrame(0.05f);
		Thread.Sleep(1);
	}

	internal static void RunUntil(Func<bool> done, int seconds = 60)
	{
		for (var end = DateTime.Now.AddSeconds(seconds); !done(); Frame())
			Assert.True(DateTime.Now < end, "timed out in " + Application.loadedLevelName);
	}

	/// <summary>Runs a manager's coroutine on the scene root (as the panels start them) to its end.</summary>
	internal static void Run(System.Collections.IEnumerator coroutine, int seconds = 30)
	{
		bool done = false;
		RootScript.StartRootCoroutine(Then(coroutine, () => done = true));
		RunUntil(() => done, seconds);
	}

	/// <summary>A manager's call that the server refuses: its error message shows, and its Confirm is clicked, as the user would.</summary>
	internal static void RunRefused(System.Collections.IEnumerator coroutine)
	{
		if (PanelRoot.Contains<UIPanel_Message_Confirm>()) PanelRoot.Hide<UIPanel_Message_Confirm>();
		RunUntil(() => !PanelRoot.Contains<UIPanel_Message_Confirm>(), 10);
		bool done = false;
		RootScript.StartRootCoroutine(Then(coroutine, () => done = true));
		RunUntil(() => done || PanelRoot.Contains<UIPanel_Message_Confirm>(), 20);
		Assert.False(done, "not refused");
		UITouchBlocker.Unlock();
		PanelRoot.Get<UIPanel_Message_Confirm>().SendMessage("OnClick_Confirm");
		RunUntil(() => done, 20);
	}

	static System.Collections.IEnumerator Then(System.Collections.IEnumerator coroutine, Action done)
	{
		yield return RootScript.StartRootCoroutine(coroutine);
		done();
	}

	static int s_users;

	/// <summary>A fresh guest signs in through the Patch scene into the lobby (a name of its own unless given: a taken one is refused); the intro movie is marked seen, as MoviePlayerManager reads it.</summary>
	internal static void ToLobby(string dir = null, string nick = null)
	{
		nick = nick ?? "Lobby" + DateTime.Now.ToString("mmss") + ++s_users;
		string root = Program.FindRoot();
		dir = dir ?? Path.Combine(Path.GetTempPath(), "lobby-tests", DateTime.Now.Ticks.ToString());
		Restart.Program(root, dir);
		StandInServers.Start(root);
		EngineHost.LoadFirstScene("Splash");
		// Each step as the typed commands take it: once its object has been shown for a second.
		var seen = new System.Collections.Generic.Dictionary<string, DateTime>();
		Func<string, bool> once = name =>
		{
			DateTime since;
			if (GameObject.Find(name) == null) { seen.Remove(name); return false; }
			if (!seen.TryGetValue(name, out since)) seen[name] = since = DateTime.Now;
			if (since == DateTime.MinValue || DateTime.Now < since.AddSeconds(1)) return false;
			seen[name] = DateTime.MinValue;
			return true;
		};
		RunUntil(() =>
		{
			// Commands a test has queued for the way (the battle tutorial's taps) run as the Player runs them.
			Commands.Run();
			if (once("btn_GuestLogin")) { Commands.Execute("click Checkbox_Terms"); Commands.Execute("click btn_GuestLogin"); }
			if (once("Yes")) Commands.Execute("click Yes");
			if (once("panelNickName/input_NicName")) { Commands.Execute("type input_NicName " + nick); Commands.Execute("click Button_OK"); }
			// No recommender: the skip, whose Yes the line above clicks.
			if (once("panelRecommender/Button_Exit")) Commands.Execute("click panelRecommender/Button_Exit");
			if (once("btn_Start"))
			{
				PlayerPrefs.SetString(Player_Info.instance.User_no + ".IntroMovie", SystemValue.version);
				Commands.Execute("click btn_Start");
			}
			// The server's banner (event notice), shown at the lobby's entry before the attendance reward: closed.
			if (once("Panel_EventAndNotice(Clone)/Close")) Commands.Execute("click Panel_EventAndNotice(Clone)/Close");
			// The day's attendance reward, shown before the lobby takes clicks.
			if (once("Panel_AttendRewardLoginEvent(Clone)/Button_OK")) Commands.Execute("click Panel_AttendRewardLoginEvent(Clone)/Button_OK");
			if (once("Panel_AttendRewardConfirm(Clone)/Close")) Commands.Execute("click Panel_AttendRewardConfirm(Clone)/Close");
			return Application.loadedLevelName == "Character_select" && LobbyReady();
		}, 180);
	}

	/// <summary>SceneState_SelectChar (internal to the game) has shown its notices: the lobby takes clicks.</summary>
	internal static bool LobbyReady()
	{
		Type state = typeof(UIPanel_TopMenu).Assembly.GetType("SceneState_SelectChar");
		object instance = state.GetProperty("instance").GetValue(null, null);
		return instance != null && (bool)state.GetProperty("isAfterNoticeEnded").GetValue(instance, null);
	}

	/// <summary>One sign-in (the process holds one session): the hero inventory, the team setting closed on party 2 (user level 10) read back
	/// at the next sign-in, then a stamina purchase with too few gems.</summary>
	[Fact]
	public void HeroInventoryListsTheHeroesThePartyGroupIsKeptAndTooFewGemsAreRefused()
	{
		string dir = Path.Combine(Path.GetTempPath(), "lobby-tests", DateTime.Now.Ticks.ToString());
		uint level = StandInServers.NewAccountLevel;
		StandInServers.NewAccountLevel = 10;
		try { ToLobby(dir); }
		finally { StandInServers.NewAccountLevel = level; }
		Assert.NotEmpty(Player_Info.instance.HeroList);
		// A click while a fade holds the touch lock is dropped, as on the device: clicked again each second.
		DateTime next = DateTime.Now;
		RunUntil(() =>
		{
			if (DateTime.Now > next && GameObject.Find("Button_TeamSetting") != null) { Commands.Execute("click Button_TeamSetting"); next = DateTime.Now.AddSeconds(1); }
			return PanelRoot.Contains<UIPanel_Inventory>();
		});

		// Party 2's tab, a spare its leader, the team setting closed (its save of the current group): signed in again on the
		// same device, the lobby's party is party 2.
		next = DateTime.Now;
		RunUntil(() =>
		{
			if (DateTime.Now > next) { Commands.Execute("click Radio_Party2"); next = DateTime.Now.AddSeconds(1); }
			return Player_Info.instance.CurrentPartyGroup == Player_Info.ePartyGroup.eGroup_2;
		});
		HeroInfo spare = Player_Info.instance.HeroList.Values.First(h => !h.used);
		Run(Player_Info.instance.Coroutine_InsertPartyList(Player_Info.ePartyGroup.eGroup_2, Player_Info.ePartySlot.eLeader, spare));
		next = DateTime.Now;
		RunUntil(() =>
		{
			if (DateTime.Now > next && GameObject.Find("Button_Close_Inventory") != null) { Commands.Execute("click Button_Close_Inventory"); next = DateTime.Now.AddSeconds(1); }
			return GameObject.Find("Button_Close_Inventory") == null && GameObject.Find("Button_TeamSetting") != null;
		});
		ToLobby(dir);
		Assert.Equal(Player_Info.ePartyGroup.eGroup_2, Player_Info.instance.CurrentPartyGroup);
		Assert.Equal(spare.char_no, Player_Info.instance.CurrentPartyList[Player_Info.ePartySlot.eLeader].char_no);

		uint gems = Player_Info.instance.Gem;
		UIPanel_Store_StaminaRecovery panel = PanelRoot.Show<UIPanel_Store_StaminaRecovery>();
		panel.ItemInfo = new ShopItemInfo { Index = 2, Type = ShopItem.eType.Stamina, CashType = ShopItem.eCashType.Gem, Price = (int)gems + 1 };
		panel.gameObject.SendMessage("OnClick_Accept");
		RunUntil(() => PanelRoot.Contains<UIPanel_Message_YesNo>());
		Assert.Equal(gems, Player_Info.instance.Gem);
	}

	/// <summary>The settings' account deletion (Unregister, Yes) goes back to the Patch scene; the device's next guest sign-in is a new account, named anew.</summary>
	[Fact]
	public void ADeletedAccountsDeviceSignsInToANewOne()
	{
		string dir = Path.Combine(Path.GetTempPath(), "lobby-tests", "unregister" + DateTime.Now.Ticks);
		ToLobby(dir);
		long deleted = Player_Info.instance.User_no;
		// Each click once its panel has been open a second, as the typed commands take them.
		DateTime next = DateTime.Now;
		RunUntil(() =>
		{
			if (DateTime.Now > next && GameObject.Find("Button_Setting") != null) { Commands.Execute("click Button_Setting"); next = DateTime.Now.AddSeconds(1); }
			return PanelRoot.Contains<UIPanel_Setting>();
		});
		next = DateTime.Now.AddSeconds(1);
		RunUntil(() => DateTime.Now > next);
		Commands.Execute("click Button_Unregister");
		RunUntil(() => PanelRoot.Contains<UIPanel_Message_YesNo>());
		Assert.Equal(LocaleString.Find("Lobby.Kakao.Confirm.UserUnregister"), PanelRoot.Get<UIPanel_Message_YesNo>().Label_messageTxt.text);
		next = DateTime.Now.AddSeconds(1);
		RunUntil(() => DateTime.Now > next);
		Commands.Execute("click Yes");
		RunUntil(() => Application.loadedLevelName == "Patch" && GameObject.Find("btn_GuestLogin") != null);

		string nick = "Anew" + DateTime.Now.ToString("mmss");
		ToLobby(dir, nick);
		Assert.NotEqual(deleted, Player_Info.instance.User_no);
		Assert.Equal(nick, Player_Info.instance.NicName);
	}

	[Fact]
	public void SettingsSurviveARestartThroughPlayerPrefs()
	{
		string root = Program.FindRoot();
		string dir = Path.Combine(Path.GetTempPath(), "lobby-tests", "settings" + DateTime.Now.Ticks);
		EngineHost.Reset();
		Program.Setup(root, dir);
		new GameOption().InitializeApplication();
		GameOption.autoBattle = true;
		GameOption.maxFPS = 30;
		PlayerPrefs.Save();

		// Another install reads the defaults; the first one, started again, reads its file.
		EngineHost.Reset();
		Program.Setup(root, dir + "-other");
		new GameOption().InitializeApplication();
		Assert.False(GameOption.autoBattle);
		EngineHost.Reset();
		Program.Setup(root, dir);
		new GameOption().InitializeApplication();
		Assert.True(GameOption.autoBattle);
		Assert.Equal(30, GameOption.maxFPS);
	}
}
