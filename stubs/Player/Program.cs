// The host's part, standing in for the Unity player: it sets the engine stand-in's paths, builds
// each scene in code (Scenes.cs) and runs frames until Application.Quit or the frame bound.
using System;
using System.IO;
using System.Threading;
using UnityEngine;

public static class Program
{
	public const float FrameTime = 1.0f / 30.0f;

	/// <summary>
	/// Usage: Player.exe [--frames N] [--no-servers] [--data DIR] [--account-level L (new accounts' user level)] [--tutorial (new accounts start with the battle tutorial)] [--scene NAME (the first scene; Splash if absent)]
	/// N = 0 or absent: run until Application.Quit. The stand-in servers start in this process
	/// unless --no-servers is given (a second Player uses the first one's).
	/// </summary>
	public static int Main(string[] args)
	{
		int maxFrames = 0;
		string data = null;
		for (int i = 0; i + 1 < args.Length; ++i)
		{
			if (args[i] == "--frames")
				maxFrames = int.Parse(args[i + 1]);
			if (args[i] == "--data")
				data = Path.GetFullPath(args[i + 1]);
			if (args[i] == "--account-level")
				StandInServers.NewAccountLevel = uint.Parse(args[i + 1]);
		}

		if (Array.IndexOf(args, "--tutorial") >= 0)
			StandInServers.NewAccountTutorial = true;
		string root = FindRoot();
		StandInServers.AccountsFile = Path.Combine(data ?? Path.Combine(root, Path.Combine("run", "Data")), "standin-accounts.bin");
		if (Array.IndexOf(args, "--no-servers") < 0)
			StandInServers.Start(root);
		Setup(root, data);
		Commands.Listen();
		int scene = Array.IndexOf(args, "--scene");
		EngineHost.LoadFirstScene(scene >= 0 && scene + 1 < args.Length ? args[scene + 1] : "Splash");
		while (!EngineHost.QuitRequested && (maxFrames == 0 || EngineHost.FrameCount < maxFrames))
		{
			Commands.Run();
			EngineHost.RunFrame(FrameTime);
			Thread.Sleep((int)(FrameTime * 1000));
		}
		StandInServers.Stop();
		Console.WriteLine("[Player] stopped after " + EngineHost.FrameCount + " frames in scene " + Application.loadedLevelName);
		return 0;
	}

	/// <summary>Points the engine stand-in at the project's folders (data under root/run/Data unless given) and at the scene builder.</summary>
	public static void Setup(string root, string data = null)
	{
		EngineHost.ResourcesPath = Path.Combine(root, Path.Combine("src", "Resources"));
		EngineHost.DataPath = data ?? Path.Combine(root, Path.Combine("run", "Data"));
		EngineHost.PersistentDataPath = Path.Combine(EngineHost.DataPath, "_Data");
		Directory.CreateDirectory(EngineHost.PersistentDataPath);
		EngineHost.SceneBuilder = Scenes.Build;
		EngineHost.AdditiveSceneBuilder = Scenes.BuildAdditive;
		EngineHost.PlaceholderFiller = Scenes.Wire;
		EngineHost.PrefabFiller = prefab => { Scenes.Prefab(prefab); return Scenes.LobbyPrefab(prefab); };
		PlatformBridge.Install();
	}

	/// <summary>The project's root: the first folder above the program (else above the caller's source file, for builds outside the tree) that holds Game.sln.</summary>
	public static string FindRoot([System.Runtime.CompilerServices.CallerFilePath] string caller = "")
	{
		foreach (string start in new[] { AppDomain.CurrentDomain.BaseDirectory, Path.GetDirectoryName(caller) })
			for (DirectoryInfo dir = new DirectoryInfo(start); dir != null; dir = dir.Parent)
				if (File.Exists(Path.Combine(dir.FullName, "Game.sln")))
					return dir.FullName;
		return Directory.GetCurrentDirectory();
	}
}
