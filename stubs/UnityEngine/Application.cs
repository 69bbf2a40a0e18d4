// Stand-in for Unity's Application, Time, Screen, Debug and PlayerPrefs.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;

namespace UnityEngine
{
	public enum RuntimePlatform
	{
		OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, OSXWebPlayer = 3, OSXDashboardPlayer = 4, WindowsWebPlayer = 5,
		WindowsEditor = 7, IPhonePlayer = 8, PS3 = 9, XBOX360 = 10, Android = 11, LinuxPlayer = 13, FlashPlayer = 15,
		MetroPlayerX86 = 18, MetroPlayerX64 = 19, MetroPlayerARM = 20, WP8Player = 21, BB10Player = 22
	}
	public enum LogType { Error = 0, Assert = 1, Warning = 2, Log = 3, Exception = 4 }
	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public class AsyncOperation : YieldInstruction
	{
		internal bool done;
		public bool allowSceneActivation = true;
		public int priority;
		public bool isDone { get { return done; } }
		/// <summary>
		/// This is only ever 0 or 1, unlike Unity, which reports intermediate values while the load
		/// runs.
		/// </summary>
		public float progress { get { return done ? 1f : 0f; } }
		internal override bool Waiting { get { return !done; } }
	}

	public static class Application
	{
		public delegate void LogCallback(string condition, string stackTrace, LogType type);
		internal static string levelName = "";
		internal static LogCallback logHandler;

		public static string loadedLevelName { get { return levelName; } }
		public static int loadedLevel { get { return EngineLoop.LevelIndex(levelName); } }
		public static bool isLoadingLevel { get { return EngineLoop.loading || EngineLoop.pendingLoads.Count > 0; } }
		public static void LoadLevel(string name) { EngineLoop.RequestLoad(name, false, null); }
		public static void LoadLevelAdditive(string name) { EngineLoop.RequestLoad(name, true, null); }
		public static AsyncOperation LoadLevelAsync(string name) { var op = new AsyncOperation(); EngineLoop.pendingLoads.Add(Tuple.Create(name, false, op)); return op; }
		public static AsyncOperation LoadLevelAdditiveAsync(string name) { var op = new AsyncOperation(); EngineLoop.pendingLoads.Add(Tuple.Create(name, true, op)); return op; }

		public static void Quit()
		{
			if (EngineHost.QuitRequested) return;
			EngineHost.QuitRequested = true;
			EngineLoop.SendAll("OnApplicationQuit", null);
		}
		public static RuntimePlatform platform { get { return EngineHost.Platform; } }
		public static bool isEditor { get { return platform == RuntimePlatform.WindowsEditor || platform == RuntimePlatform.OSXEditor; } }
		/// <summary>
		/// This is always true here; in Unity it is false in the editor outside play mode.
		/// </summary>
		public static bool isPlaying { get { return true; } }
		public static string persistentDataPath { get { return EngineHost.PersistentDataPath; } }
		public static string dataPath { get { return EngineHost.DataPath; } }
		/// <summary>
		/// This gives the same folder as persistentDataPath, whereas Unity has a separate cache
		/// folder.
		/// </summary>
		public static string temporaryCachePath { get { return EngineHost.PersistentDataPath; } }
		public static string streamingAssetsPath { get { return EngineHost.DataPath == null ? null : Path.Combine(EngineHost.DataPath, "StreamingAssets"); } }

		public static int targetFrameRate = -1;
		public static bool runInBackground;
		public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		// The host sees the requested addresses here; nothing is opened.
		public static readonly List<string> OpenedUrls = new List<string>();
		public static void OpenURL(string url) { OpenedUrls.Add(url); Debug.Log("OpenURL " + url); }
		public static void RegisterLogCallback(LogCallback handler) { logHandler = handler; }
		/// <summary>
		/// Both registrations share the one handler field, so each call replaces the other's
		/// handler; Unity keeps the threaded callback apart.
		/// </summary>
		public static void RegisterLogCallbackThreaded(LogCallback handler) { logHandler = handler; }
	}

	public static class Time
	{
		static readonly Stopwatch clock = Stopwatch.StartNew();
		internal static float timeNow, delta, fixedTimeNow, levelLoadTime, unscaledNow, unscaledDelta;
		internal static int frames;
		internal static bool inFixed;

		public static float timeScale = 1f;
		public static float fixedDeltaTime = 0.02f;
		public static float maximumDeltaTime = 0.3333333f;
		public static int captureFramerate;
		public static float time { get { return inFixed ? fixedTimeNow : timeNow; } }
		public static float deltaTime { get { return inFixed ? fixedDeltaTime : delta; } }
		/// <summary>
		/// This is the raw delta of the last frame with no smoothing, unlike Unity, which averages
		/// it over recent frames.
		/// </summary>
		public static float smoothDeltaTime { get { return delta; } }
		public static float fixedTime { get { return fixedTimeNow; } }
		public static float unscaledTime { get { return unscaledNow; } }
		public static float unscaledDeltaTime { get { return unscaledDelta; } }
		public static float timeSinceLevelLoad { get { return timeNow - levelLoadTime; } }
		public static float realtimeSinceStartup { get { return (float)clock.Elapsed.TotalSeconds; } }
		public static int frameCount { get { return frames; } }
		public static int renderedFrameCount { get { return frames; } }

		internal static void Advance(float dt)
		{
			frames++;
			delta = dt * timeScale;
			timeNow += delta;
			float now = realtimeSinceStartup;
			unscaledDelta = now - unscaledNow;
			unscaledNow = now;
		}
		internal static void Reset()
		{
			timeNow = delta = fixedTimeNow = levelLoadTime = unscaledNow = unscaledDelta = 0f;
			frames = 0;
			timeScale = 1f;
			inFixed = false;
			clock.Restart();
		}
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
		public const int SystemSetting = -2;
	}

	public enum ScreenOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, AutoRotation, Landscape = 3 }

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 720;
		public static int sleepTimeout = SleepTimeout.SystemSetting;
		public static bool fullScreen, showCursor = true, lockCursor;
		public static bool autorotateToPortrait, autorotateToPortraitUpsideDown, autorotateToLandscapeLeft = true, autorotateToLandscapeRight = true;
		public static ScreenOrientation orientation = ScreenOrientation.LandscapeLeft;
		/// <summary>
		/// The value is fixed at 96, whereas Unity reports the device's value.
		/// </summary>
		public static float dpi = 96f;
		public static void SetResolution(int w, int h, bool full, int preferredRefreshRate = 0) { width = w; height = h; fullScreen = full; }
	}

	public static class Debug
	{
		static readonly object gate = new object();
		public static bool isDebugBuild { get { return true; } }

		static void Write(LogType type, string prefix, string message, string stack)
		{
			lock (gate) Console.Out.WriteLine(type == LogType.Exception ? prefix + message + "\n" + stack : prefix + message);
			var h = Application.logHandler;
			// A script's log callback that throws is reported (not to the callback again) and the game goes on.
			try { if (h != null) h(message, stack, type); }
			catch (Exception e) { lock (gate) Console.Out.WriteLine("ERROR: " + e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace); }
		}
		static string Text(object message) { return message == null ? "Null" : message.ToString(); }

		public static void Log(object message) { Write(LogType.Log, "", Text(message), ""); }
		public static void Log(object message, Object context) { Log(message); }
		public static void LogWarning(object message) { Write(LogType.Warning, "WARNING: ", Text(message), ""); }
		public static void LogWarning(object message, Object context) { LogWarning(message); }
		public static void LogError(object message) { Write(LogType.Error, "ERROR: ", Text(message), new StackTrace(1, true).ToString()); }
		public static void LogError(object message, Object context) { LogError(message); }
		public static void LogException(Exception exception) { Write(LogType.Exception, "ERROR: ", exception.GetType().Name + ": " + exception.Message, exception.StackTrace ?? ""); }
		public static void LogException(Exception exception, Object context) { LogException(exception); }
		/// <summary>
		/// The body is empty, so nothing pauses here; in Unity this pauses the editor.
		/// </summary>
		public static void Break() { }
		public static void DrawLine(Vector3 start, Vector3 end, Color color = default(Color), float duration = 0f, bool depthTest = true) { }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color = default(Color), float duration = 0f, bool depthTest = true) { }
	}

	// Key-value settings kept in <persistentDataPath>/PlayerPrefs.txt, one "type<TAB>key<TAB>value" a line.
	public static class PlayerPrefs
	{
		static Dictionary<string, object> values;
		static string loadedFrom;

		static string FilePath { get { return EngineHost.PersistentDataPath == null ? null : Path.Combine(EngineHost.PersistentDataPath, "PlayerPrefs.txt"); } }
		static string Esc(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r"); }
		static string Unesc(string s)
		{
			var sb = new StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				if (s[i] != '\\' || i + 1 == s.Length) { sb.Append(s[i]); continue; }
				char c = s[++i];
				sb.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
			}
			return sb.ToString();
		}

		static Dictionary<string, object> Values
		{
			get
			{
				var path = FilePath;
				if (values != null && loadedFrom == path) return values;
				values = new Dictionary<string, object>();
				loadedFrom = path;
				if (path != null && File.Exists(path))
					foreach (var line in File.ReadAllLines(path, Encoding.UTF8))
					{
						var p = line.Split('\t');
						if (p.Length != 3) continue;
						string key = Unesc(p[1]), v = Unesc(p[2]);
						values[key] = p[0] == "i" ? (object)int.Parse(v) : p[0] == "f" ? (object)float.Parse(v, System.Globalization.CultureInfo.InvariantCulture) : v;
					}
				return values;
			}
		}

		public static void Save()
		{
			var path = FilePath;
			if (path == null) return;
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			File.WriteAllLines(path, Values.Select(kv =>
				(kv.Value is int ? "i" : kv.Value is float ? "f" : "s") + "\t" + Esc(kv.Key) + "\t" +
				Esc(kv.Value is float ? ((float)kv.Value).ToString("R", System.Globalization.CultureInfo.InvariantCulture) : kv.Value.ToString())), Encoding.UTF8);
		}
		/// <summary>
		/// Every set writes the whole file at once, whereas Unity writes to disk only on Save or on
		/// quit.
		/// </summary>
		static void Set(string key, object value) { Values[key] = value; Save(); }

		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetFloat(string key, float value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value ?? ""); }
		public static int GetInt(string key, int defaultValue = 0) { object v; return Values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue; }
		public static float GetFloat(string key, float defaultValue = 0f) { object v; return Values.TryGetValue(key, out v) && v is float ? (float)v : defaultValue; }
		public static string GetString(string key, string defaultValue = "") { object v; return Values.TryGetValue(key, out v) && v is string ? (string)v : defaultValue; }
		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static void DeleteKey(string key) { if (Values.Remove(key)) Save(); }
		public static void DeleteAll() { Values.Clear(); Save(); }
	}

	[AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
	[AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteInEditMode : Attribute { }
	[AttributeUsage(AttributeTargets.Class)] public sealed class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
		public AddComponentMenu(string menuName, int order) { }
	}
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public Type m_Type0, m_Type1, m_Type2;
		public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
		public RequireComponent(Type requiredComponent, Type requiredComponent2) { m_Type0 = requiredComponent; m_Type1 = requiredComponent2; }
		public RequireComponent(Type requiredComponent, Type requiredComponent2, Type requiredComponent3) { m_Type0 = requiredComponent; m_Type1 = requiredComponent2; m_Type2 = requiredComponent3; }
	}
	[AttributeUsage(AttributeTargets.Field)] public sealed class RangeAttribute : Attribute
	{
		public readonly float min, max;
		public RangeAttribute(float min, float max) { this.min = min; this.max = max; }
	}
}

namespace UnityEngine.Scripting
{
	[System.AttributeUsage(System.AttributeTargets.All)] public class PreserveAttribute : System.Attribute { }
}
