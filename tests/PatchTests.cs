using System;
using System.IO;
using System.Threading;
using GameKernel;
using UnityEngine;
using Xunit;

public class PatchTests
{
	/// <summary>The Patch scene on a fresh device (an empty data folder), with the stand-in servers.</summary>
	static Patcher StartPatch(string statusCode, string device = "patchtests")
	{
		string root = Program.FindRoot();
		StandInServers.Start(root);
		StandInServers.StatusCode = statusCode;
		string data = Path.Combine(Path.GetTempPath(), device);
		if (Directory.Exists(data)) Directory.Delete(data, true);
		Restart.Program(root, data);
		EngineHost.LoadFirstScene("Patch");
		return GameObject.Find("Patcher").GetComponent<Patcher>();
	}

	/// <summary>Runs frames (real time passing, as the network and the touch guard need) until the condition holds.</summary>
	static void RunUntil(Func<bool> done, float seconds = 30f)
	{
		DateTime end = DateTime.Now.AddSeconds(seconds);
		while (!done() && DateTime.Now < end)
		{
			EngineHost.RunFrame(Program.FrameTime);
			Thread.Sleep(5);
		}
	}

	static void Wait(float seconds)
	{
		DateTime end = DateTime.Now.AddSeconds(seconds);
		RunUntil(() => DateTime.Now >= end);
	}

	static void WaitFor(string name)
	{
		RunUntil(() => GameObject.Find(name) != null);
		Assert.NotNull(GameObject.Find(name));
	}

	/// <summary>The terms ticked and a guest sign-in, to the nickname panel of a new user.</summary>
	static void GuestToNickname()
	{
		WaitFor("panelLogin");
		Commands.Execute("click Checkbox_Terms");
		Commands.Execute("click btn_GuestLogin");
		Wait(0.5f);
		Commands.Execute("click Yes");
		WaitFor("panelNickName");
	}

	[Fact]
	public void GuestLoginWithANicknameReachesStartAndAnEmptyNicknameIsRefused()
	{
		try
		{
			Patcher patcher = StartPatch("0");
			GuestToNickname();

			// UIPanel_InputNicName.OnClick_Button_OK: an empty name shows the slang message and goes no further.
			Wait(0.5f);
			Commands.Execute("click Button_OK");
			Wait(1f);
			UIPanel_InputNicName nickName = patcher.panelNickName.GetComponent<UIPanel_InputNicName>();
			Assert.Equal(LocaleString.Find("System.Patch.Slang"), nickName.Label_duplication.text);
			Assert.True(patcher.panelNickName.activeInHierarchy);
			Assert.False(patcher.btn_Start.activeInHierarchy);

			Commands.Execute("type input_NicName Hero01");
			Commands.Execute("click Button_OK");
			// The recommender panel (UIPanel_InputRecommender): a nickname no other account holds is refused, the panel stays; the skip goes on.
			WaitFor("panelRecommender");
			Wait(1f);
			Commands.Execute("type input_NicName Nobody" + DateTime.Now.Ticks % 100000);
			Commands.Execute("click Button_OK");
			UIPanel_InputRecommender recommender = GameObject.Find("panelRecommender").GetComponent<UIPanel_InputRecommender>();
			RunUntil(() => recommender.Label_duplication.text.Length > 0, 10f);
			Assert.Equal(LocaleString.Find("System.Patch.RecommanderNotExit"), recommender.Label_duplication.text);
			Assert.True(recommender.gameObject.activeInHierarchy);
			Assert.False(patcher.btn_Start.activeInHierarchy);
			Wait(1f);
			Commands.Execute("click Button_Exit");
			Wait(1f);
			Commands.Execute("click Yes");
			WaitFor("btn_Start");
			// The login through Auth.PUB_KEY, P_USER_LOGIN and P_MEMBER_LOGIN gave a user number and the starter party.
			Assert.True(Player_Info.instance.User_no > 0);
			Assert.Equal("Hero01", Player_Info.instance.NicName);
			Assert.True(TableLoading.isTableLoaded);
			Assert.False(patcher.panelNickName.activeInHierarchy);

			// A second device (a fresh data folder) asks for the same name: refused as taken, the panel stays; another goes through.
			patcher = StartPatch("0", "patchtests2");
			GuestToNickname();
			Wait(0.5f);
			Commands.Execute("type input_NicName Hero01");
			Commands.Execute("click Button_OK");
			nickName = patcher.panelNickName.GetComponent<UIPanel_InputNicName>();
			RunUntil(() => nickName.Label_duplication.text.Length > 0, 10f);
			Assert.Equal(LocaleString.Find("System.Patch.InputNicNameDuplication"), nickName.Label_duplication.text);
			Assert.True(patcher.panelNickName.activeInHierarchy);
			Wait(1f);
			Commands.Execute("type input_NicName Hero02");
			Commands.Execute("click Button_OK");
			// The first device's nickname is a known recommender: accepted, the sign-in goes on.
			WaitFor("panelRecommender");
			Wait(1f);
			Commands.Execute("type input_NicName Hero01");
			Commands.Execute("click Button_OK");
			WaitFor("btn_Start");
			Assert.Null(GameObject.Find("panelRecommender"));
			Assert.Equal("Hero02", Player_Info.instance.NicName);
		}
		finally { StandInServers.StatusCode = "0"; }
	}

	[Fact]
	public void AServiceStatusOtherThanZeroStopsThePatch()
	{
		try
		{
			// "1": the system popup with the server's message; any code it does not know: the state line only.
			Patcher patcher = StartPatch("1");
			RunUntil(() => PanelRoot.Contains<UIPanel_SystemPopUp>(), 10f);
			Assert.True(PanelRoot.Contains<UIPanel_SystemPopUp>());

			patcher = StartPatch("7");
			string invalid = LocaleString.Find("System.Patch.State.InvalidServiceCode");
			RunUntil(() => patcher.state == invalid, 10f);
			Assert.Equal(invalid, patcher.state);
			Wait(1f);
			Assert.Null(GameObject.Find("panelLogin"));
			Assert.False(PanelRoot.Contains<UIPanel_SystemPopUp>());
		}
		finally { StandInServers.StatusCode = "0"; }
	}

	[Fact]
	public void AFileChangedToTheSameLengthHasAnotherInfoHash()
	{
		string dir = Path.Combine(Path.GetTempPath(), "patchtests-infohash");
		Directory.CreateDirectory(dir);
		string a = Path.Combine(dir, "a.assetbundle"), b = Path.Combine(dir, "b.assetbundle");
		File.WriteAllBytes(a, new byte[] { 1, 2, 3, 4 });
		File.WriteAllBytes(b, new byte[] { 1, 2, 3, 5 });
		Assert.NotEqual(PatchFileManager.GenerateFileInfoHash(a), PatchFileManager.GenerateFileInfoHash(b));
		File.WriteAllBytes(b, new byte[] { 1, 2, 3, 4 });
		Assert.Equal(PatchFileManager.GenerateFileInfoHash(a), PatchFileManager.GenerateFileInfoHash(b));
	}
}
