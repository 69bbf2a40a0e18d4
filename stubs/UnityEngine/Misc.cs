// Stand-in for Unity's smaller services: Random, SystemInfo, Handheld, the Android JNI bridge, immediate-mode GUI and Gizmos (no-ops).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Random
	{
		static int currentSeed = Environment.TickCount;
		static System.Random rng = new System.Random(currentSeed);
		public static int seed { get { return currentSeed; } set { currentSeed = value; rng = new System.Random(value); } }
		public static float value { get { return (float)rng.NextDouble(); } }
		/// <summary>
		/// Unlike Unity, whose float Range can return max, this stub never returns max, because
		/// NextDouble stays below 1.
		/// </summary>
		public static float Range(float min, float max) { return min + (float)rng.NextDouble() * (max - min); }
		public static int Range(int min, int max) { return max <= min ? min : rng.Next(min, max); }
		public static Vector3 insideUnitSphere { get { Vector3 v; do v = new Vector3(Range(-1f, 1f), Range(-1f, 1f), Range(-1f, 1f)); while (v.sqrMagnitude > 1f); return v; } }
		public static Vector2 insideUnitCircle { get { Vector2 v; do v = new Vector2(Range(-1f, 1f), Range(-1f, 1f)); while (v.sqrMagnitude > 1f); return v; } }
		public static Vector3 onUnitSphere { get { Vector3 v; do v = insideUnitSphere; while (v.sqrMagnitude < 1e-6f); return v.normalized; } }
		public static Quaternion rotation { get { return Quaternion.Euler(Range(0f, 360f), Range(0f, 360f), Range(0f, 360f)); } }
	}

	public static class SystemInfo
	{
		public static string deviceUniqueIdentifier { get { return ((uint)(Environment.MachineName + Environment.UserName).GetHashCode()).ToString("x8") + "standin"; } }
		public static string deviceName { get { return Environment.MachineName; } }
		/// <summary>
		/// Fixed values from here down, where Unity reports the actual device's hardware.
		/// </summary>
		public static string deviceModel { get { return "PC"; } }
		public static string operatingSystem { get { return Environment.OSVersion.ToString(); } }
		public static int processorCount { get { return Environment.ProcessorCount; } }
		public static string processorType { get { return "x86_64"; } }
		public static int systemMemorySize = 4096;
		public static int graphicsMemorySize = 1024;
		public static string graphicsDeviceName = "Null Device";
		public static string graphicsDeviceVendor = "None";
		public static string graphicsDeviceVersion = "NULL 1.0";
		public static int graphicsShaderLevel = 30;
		public static int maxTextureSize = 4096;
		public static bool supportsShadows = true, supportsImageEffects = true, supportsRenderTextures = true, supportsVibration, supportsAccelerometer, supportsGyroscope, supportsLocationService;
	}

	public enum FullScreenMovieControlMode { Full, Minimal, CancelOnInput, Hidden }
	public enum FullScreenMovieScalingMode { None, AspectFit, AspectFill, Fill }
	public static class Handheld
	{
		public static bool use32BitDisplayBuffer = true;
		// The app is paused while the movie plays: OnApplicationPause(true) now, OnApplicationPause(false) at the next frame.
		public static bool PlayFullScreenMovie(string path, Color bgColor = default(Color), FullScreenMovieControlMode controlMode = FullScreenMovieControlMode.Full, FullScreenMovieScalingMode scalingMode = FullScreenMovieScalingMode.AspectFit)
		{
			// No movie plays here, and true is always returned.
			Debug.Log("PlayFullScreenMovie " + path);
			EngineLoop.SendAll("OnApplicationPause", true);
			EngineLoop.nextFrame.Add(() => EngineLoop.SendAll("OnApplicationPause", false));
			return true;
		}
		public static void Vibrate() { }
		public static void SetActivityIndicatorStyle(int style) { }
		public static void StartActivityIndicator() { }
		public static void StopActivityIndicator() { }
	}

	public class AndroidJavaObject : IDisposable
	{
		public readonly string className;
		public AndroidJavaObject(string className, params object[] args) { this.className = className; }
		static T As<T>(object r)
		{
			if (r == null) return default(T);
			if (r is T) return (T)r;
			return (T)Convert.ChangeType(r, typeof(T));
		}
		/// <summary>
		/// Unity calls into a real Java object. This stub hands every call, field read and field
		/// write to AndroidBridge by class and member name, and gives null, so default(T), when no
		/// bridge is set.
		/// </summary>
		object Send(string name, object[] args) { var b = AndroidJavaClass.AndroidBridge; return b == null ? null : b(className, name, args); }
		public void Call(string methodName, params object[] args) { Send(methodName, args); }
		public T Call<T>(string methodName, params object[] args) { return As<T>(Send(methodName, args)); }
		public void CallStatic(string methodName, params object[] args) { Send(methodName, args); }
		public T CallStatic<T>(string methodName, params object[] args) { return As<T>(Send(methodName, args)); }
		public T Get<T>(string fieldName) { return As<T>(Send(fieldName, new object[0])); }
		public T GetStatic<T>(string fieldName) { return As<T>(Send(fieldName, new object[0])); }
		public void Set<T>(string fieldName, T val) { Send(fieldName, new object[] { val }); }
		public void SetStatic<T>(string fieldName, T val) { Send(fieldName, new object[] { val }); }
		public IntPtr GetRawObject() { return IntPtr.Zero; }
		public IntPtr GetRawClass() { return IntPtr.Zero; }
		public void Dispose() { }
	}
	public class AndroidJavaClass : AndroidJavaObject
	{
		// Set by the platform-bridge stand-in: (class name, method or field name, arguments) -> result.
		public static Func<string, string, object[], object> AndroidBridge;
		public AndroidJavaClass(string className) : base(className) { }
	}
	public static class AndroidJNIHelper { public static bool debug; }

	public class GUIStyle { public int fontSize; }
	public sealed class GUISkin : Object { public GUIStyle label = new GUIStyle(), button = new GUIStyle(), box = new GUIStyle(); }
	public sealed class GUILayoutOption { internal GUILayoutOption() { } }
	public static class GUI
	{
		public static GUISkin skin = new GUISkin();
		public static Color color = Color.white, backgroundColor = Color.white, contentColor = Color.white;
		public static bool enabled = true;
		public static int depth;
		public static void Label(Rect position, string text) { }
		/// <summary>
		/// Always false here, where Unity returns true on the frame the button is clicked.
		/// </summary>
		public static bool Button(Rect position, string text) { return false; }
		public static void Box(Rect position, string text) { }
		public static void DrawTexture(Rect position, Texture image) { }
	}
	public static class GUILayout
	{
		public static GUILayoutOption Width(float width) { return new GUILayoutOption(); }
		public static GUILayoutOption Height(float height) { return new GUILayoutOption(); }
		public static void Label(string text, params GUILayoutOption[] options) { }
		public static bool Button(string text, params GUILayoutOption[] options) { return false; }
		public static void BeginVertical(params GUILayoutOption[] options) { }
		public static void EndVertical() { }
		public static void BeginHorizontal(params GUILayoutOption[] options) { }
		public static void EndHorizontal() { }
		public static void Space(float pixels) { }
	}
	public static class Gizmos
	{
		public static Color color = Color.white;
		public static Matrix4x4 matrix = Matrix4x4.identity;
		public static void DrawSphere(Vector3 center, float radius) { }
		public static void DrawWireSphere(Vector3 center, float radius) { }
		public static void DrawLine(Vector3 from, Vector3 to) { }
		public static void DrawCube(Vector3 center, Vector3 size) { }
		public static void DrawWireCube(Vector3 center, Vector3 size) { }
	}
}

namespace UnityEngine.UI
{
	// Unity 4.6's UI namespace; the scripts import it, NGUI draws their UI.
	public class LayoutElement : UnityEngine.MonoBehaviour { public float minWidth = -1f, minHeight = -1f, preferredWidth = -1f, preferredHeight = -1f; }
}
