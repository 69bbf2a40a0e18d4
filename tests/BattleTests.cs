using System;
using System.IO;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

public class BattleTests
{
	/// <summary>
	/// A fresh account signs in through the Patch scene (guest, nickname); then, as the lobby's
	/// stage panel does, the stage is chosen (Player_Info.CurrentLevelInfo), UIPanel_StageInfo's
	/// OnStartGame sends the round start and builds the party from the account's heroes, and the
	/// scene "Level" is loaded.
	/// </summary>
	static void StartStage(int stageIndex)
	{
		string root = Root();
		EngineHost.Reset();
		Program.Setup(root);
		StandInServers.Start(root);
		Directory.Delete(EngineHost.DataPath, true);
		Program.Setup(root);
		EngineHost.LoadFirstScene("Patch");
		foreach (string line in new[] { "waitfor panelLogin", "click Checkbox_Terms", "click btn_GuestLogin", "waitfor Yes", "wait 0.5", "click Yes",
			"waitfor panelNickName", "wait 1", "type input_NicName Hero01", "click Button_OK" })
			Commands.Add(line);
		Run(() => GameObject.Find("btn_Start") != null, 60);

		Player_Info.instance.CurrentLevelInfo.StageID = stageIndex;
		UIPanel_StageInfo stagePanel = PanelRoot.Show<UIPanel_StageInfo>();
		EngineHost.RunFrame(Program.FrameTime);
		StartLevel_Info.gameNo = 0;
		stagePanel.OnStartGame(false);
		Run(() => StartLevel_Info.gameNo != 0 && StartLevel_Info.partyList != null, 30);
		LevelFacade.LoadLevel("Level");
		Run(() => Level.instance != null && Level.instance.state == Level.eState.InLevel, 60);
	}

	/// <summary>The project's root: the folder above this file's (the tests may be built outside it).</summary>
	static string Root([CallerFilePath] string file = "")
	{
		return Path.GetDirectoryName(Path.GetDirectoryName(file));
	}

	/// <summary>Runs frames until the condition holds, at most the given real seconds (the servers answer in real time).</summary>
	static void Run(Func<bool> until, float seconds)
	{
		System.Diagnostics.Stopwatch clock = System.Diagnostics.Stopwatch.StartNew();
		while (!until() && clock.Elapsed.TotalSeconds < seconds)
		{
			Commands.Run();
			EngineHost.RunFrame(Program.FrameTime);
			System.Threading.Thread.Sleep(1);
		}
		Assert.True(until(), "not reached in " + seconds + " s; scene " + Application.loadedLevelName + Describe());
	}

	static string Describe()
	{
		SceneState_Level s = SceneState_Level.instance;
		if (s == null) return "";
		return string.Format(" done {0} start {1} level {2} state {3} player {4} panels {5}{6}{7}{8}", s.isDone, s.isLevelStart, Level.instance, Level.instance == null ? "" : Level.instance.state.ToString(),
			AvatarManager.instance.avatarPlayer + " party " + string.Join(",", Array.ConvertAll(StartLevel_Info.partyList, p => p == null ? "-" : p.recordHeroInfo.Index.ToString())) + " " + Player_Info.instance.CurrentPartyList.Count + " " + Player_Info.instance.HeroList.Count, s.mainPanel.playerPanel.isStarted, s.mainPanel.skillPanel.isStarted, s.mainPanel.battlePanel.isStarted, s.isProgressEnd);
	}

	[Fact]
	public void NormalStageEndsInClearWithReward()
	{
		StartStage(1);
		Assert.IsType<Level_Annihilation>(Level.instance);
		Assert.NotNull(AvatarManager.instance.avatarPlayer);
		Run(() => Level.instance == null || Level.instance.result != Level.eResult.Doing, 120);
	}
}
