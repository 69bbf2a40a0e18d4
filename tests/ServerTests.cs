/*
 * Tests that drive the game's patch download and chat socket against servers that StandInServers
 * starts from the program root. Each test first builds a fresh scene through NewScene, which
 * resets the engine, sets the program up on an emptied temp data folder and loads the named scene.
 * Downloads and socket events only progress while RunUntil steps engine frames, so every
 * asynchronous result is awaited by polling a condition, and Wait builds a fixed pause on top of
 * it. The chat tests release the client in finally blocks.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Lemon.Model.API;
using UnityEngine;
using Xunit;

public class ServerTests
{
	static string NewScene(string name)
	{
		string root = Program.FindRoot();
		StandInServers.Start(root);
		string data = Path.Combine(Path.GetTempPath(), "servertests");
		// The folder is emptied so no patch files or records from an earlier run remain in the
		// target that CheckPatchInfo compares against.
		if (Directory.Exists(data)) Directory.Delete(data, true);
		EngineHost.Reset();
		Program.Setup(root, data);
		EngineHost.LoadFirstScene(name);
		// The persistent data path is where the patch files are saved and checked.
		return EngineHost.PersistentDataPath;
	}

	static void RunUntil(Func<bool> done)
	{
		// On timeout RunUntil returns silently, so a stalled wait shows up as the caller's failed
		// assertion, not an exception.
		DateTime end = DateTime.Now.AddSeconds(20);
		while (!done() && DateTime.Now < end)
		{
			// Each pass advances 0.1 s of game time but sleeps only 5 ms, so game timers run
			// faster than wall time; the sleep leaves the socket and download threads time to
			// deliver.
			EngineHost.RunFrame(0.1f);
			Thread.Sleep(5);
		}
	}

	[Fact]
	public void PatchFromTheCdnIsDownloadedUnpackedAndPassesItsHashChecks()
	{
		string target = NewScene("ServerTest");
		FileDownloader downloader = new GameObject("Patcher").AddComponent<FileDownloader>();
		downloader.DownloadFromUrl(SystemValue.CDN_Pach_Folder + "/patchinfo.tz");
		RunUntil(() => downloader.isDone);
		Assert.True(string.IsNullOrEmpty(downloader.error), downloader.error);
		var manager = new PatchFileManager();
		Assert.True(manager.LoadPatchInfo(downloader.bytes));
		// Against the emptied folder, at least one listed file must be missing or different.
		Assert.True(manager.CheckPatchInfo(target) > 0);
		Assert.Contains("Prepatch/PreGameDatabase.assetbundle", manager.PatchFiles.Select(f => f.FilePath));
		Assert.Contains("GameDatabase.assetbundle", manager.PatchFiles.Select(f => f.FilePath));

		// As Patcher.Coroutine_DownloadPatchFile: each file fetched (.tz), unzipped with its info hash checked, recorded.
		foreach (PatchInfo.Flyweight file in manager.PatchFiles.ToArray())
		{
			// This overload fetches the one file under the CDN folder.
			downloader.DownloadFromUrl(SystemValue.CDN_Pach_Folder, file);
			RunUntil(() => downloader.isDone);
			Assert.True(downloader.Save(target, file), file.FilePath);
			manager.UpdateLocalPatchInfo(file);
		}
		// The database files now match their MD5 (FileHash): nothing is left to patch.
		Assert.Equal(0, manager.CheckPatchInfo(target));
		// Appending one byte changes that file's hash, so exactly one file counts as needing a
		// patch again.
		File.AppendAllText(Path.Combine(target, "GameDatabase.assetbundle"), "x");
		Assert.Equal(1, manager.CheckPatchInfo(target));
	}

	[Fact]
	public void ChatMessageOfWebSocketClientReachesItsGuildOnly()
	{
		NewScene("ServerTest");
		new GameObject("RootScript").AddComponent<RootScript>();
		CryptoFacade.InitializeCrypto(new WebServiceFacade<Auth>().Service.PUB_KEY());
		Player_Info.instance.User_no = 501;
		Player_Info.instance.NicName = "Sender";
		// Guild 7 is the sender's guild, so its Clan message should reach only the listener that
		// entered clan 7.
		GuildManager.instance.MyGuildInfo.guild_no = 7;

		// Two other chat users: one of guild 7, one of guild 8.
		var heard = new Dictionary<int, List<string>> { { 7, new List<string>() }, { 8, new List<string>() } };
		var others = new List<BestHTTP.WebSocket.WebSocket>();
		foreach (int guild in heard.Keys)
		{
			// The listeners use user numbers 607 and 608, apart from the sender's 501, and each
			// enters its clan as soon as it opens.
			var socket = new BestHTTP.WebSocket.WebSocket(new Uri(new WebServiceFacade<Community>().Service.GetPushServer().address + "?uno=" + (600 + guild) + "&sid=x&uname=g" + guild));
			socket.OnOpen += s => s.Send("{\"text\":\"" + guild + "\",\"type\":\"EnterClan\"}");
			socket.OnMessage += (s, text) => heard[guild].Add(text);
			socket.Open();
			others.Add(socket);
		}
		GameObject chat = new GameObject("WebSocketClient");
		WebSocketClient client = chat.AddComponent<WebSocketClient>();
		try
		{
			WebSocketClient.Connect();
			// Waiting for a message on every listener means both clan entries have been handled
			// before anything is sent.
			RunUntil(() => client.isConnected && heard.Values.All(h => h.Count > 0));
			Assert.True(client.isConnected);

			WebSocketClient.Send(LitJson.JsonMapper.ToJson(new ChattingManager.input_msg { text = "hello guild", type = "Clan" }));
			RunUntil(() => heard[7].Any(m => m.Contains("hello guild")));
			// The extra 0.3 s gives a misrouted copy time to reach guild 8 before the negative
			// check.
			Wait(0.3f);
			Assert.Contains(heard[7], m => m.Contains("ClanText") && m.Contains("hello guild") && m.Contains("Sender"));
			Assert.DoesNotContain(heard[8], m => m.Contains("hello guild"));
		}
		finally
		{
			WebSocketClient.ReadyToDestroy();
			foreach (var socket in others) socket.Close();
			GuildManager.instance.MyGuildInfo.guild_no = 0;
		}
	}

	/// <summary>The chat's socket after five failed lookups or five failed sockets (the retry counts at their cap): the wait
	/// of five pauses ends and the client connects.</summary>
	[Theory]
	[InlineData("address_retry_cnt")]
	[InlineData("wschat_retry_cnt")]
	public void ChatConnectsAfterFiveFailures(string count)
	{
		NewScene("ServerTest");
		new GameObject("RootScript").AddComponent<RootScript>();
		CryptoFacade.InitializeCrypto(new WebServiceFacade<Auth>().Service.PUB_KEY());
		Player_Info.instance.User_no = 502;
		WebSocketClient client = new GameObject("WebSocketClient").AddComponent<WebSocketClient>();
		try
		{
			// The private retry counter named by the test case is set to its cap of five before
			// connecting.
			typeof(WebSocketClient).GetField(count, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(client, 5);
			WebSocketClient.Connect();
			RunUntil(() => client.isConnected);
			Assert.True(client.isConnected);
		}
		finally { WebSocketClient.ReadyToDestroy(); }
	}

	static void Wait(float seconds)
	{
		DateTime end = DateTime.Now.AddSeconds(seconds);
		RunUntil(() => DateTime.Now >= end);
	}
}
