// Stand-in for the Unity player loop: object registry, messages, frame loop, scene loading, and the host's entry points.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;

namespace UnityEngine
{
	public static class EngineHost
	{
		public static Action<string> SceneBuilder;
		public static Action<string> AdditiveSceneBuilder;
		// The host fills a script that a blank placeholder (a missing prefab) takes on, as the prefab would have, before its Awake.
		public static Action<Component> PlaceholderFiller;
		// The host gives a missing prefab, when it is made, the scripts and parts its prefab carries (by the prefab's name);
		// true when it built the whole prefab (then it is no longer a placeholder that takes on what is looked up).
		public static Func<GameObject, bool> PrefabFiller;
		public static string PersistentDataPath, DataPath, ResourcesPath;
		public static RuntimePlatform Platform = RuntimePlatform.WindowsEditor;
		public static bool QuitRequested { get; internal set; }
		public static int FrameCount { get { return Time.frames; } }

		public static void LoadFirstScene(string name) { EngineLoop.DoLoad(name, false, null); }

		public static void RunFrame(float deltaTime)
		{
			EngineLoop.inFrame = true;
			try
			{
				EngineLoop.ApplyLoads();
				Time.Advance(deltaTime);
				var due = EngineLoop.nextFrame.ToArray();
				EngineLoop.nextFrame.Clear();
				foreach (var a in due) a();
				EngineLoop.RunStarts();
				if (Time.timeNow - Time.fixedTimeNow > Time.maximumDeltaTime) Time.fixedTimeNow = Time.timeNow - Time.maximumDeltaTime;
				while (Time.fixedTimeNow + Time.fixedDeltaTime <= Time.timeNow)
				{
					Time.fixedTimeNow += Time.fixedDeltaTime;
					Time.inFixed = true;
					EngineLoop.CallAll("FixedUpdate");
					Time.inFixed = false;
					EngineLoop.Resume(EngineLoop.Wait.Fixed);
				}
				EngineLoop.RunStarts();
				EngineLoop.CallAll("Update");
				Animation.FireEvents();
				EngineLoop.Resume(EngineLoop.Wait.Next, EngineLoop.Wait.Seconds, EngineLoop.Wait.Poll);
				EngineLoop.RunInvokes();
				EngineLoop.CallAll("LateUpdate");
				EngineLoop.Resume(EngineLoop.Wait.EndOfFrame);
				EngineLoop.RunDestroys();
				EngineLoop.ApplyLoads();
				Input.EndFrame();
			}
			finally { EngineLoop.inFrame = false; }
		}

		public static void Reset()
		{
			foreach (var g in EngineLoop.objects.ToArray()) if (g.transform.parent == null) EngineLoop.DestroyNow(g);
			EngineLoop.objects.Clear();
			EngineLoop.behaviours.Clear();
			EngineLoop.routines.Clear();
			EngineLoop.invokes.Clear();
			EngineLoop.pendingDestroy.Clear();
			EngineLoop.pendingLoads.Clear();
			EngineLoop.nextFrame.Clear();
			EngineLoop.inFrame = EngineLoop.loading = false;
			Time.Reset();
			Input.Clear();
			QuitRequested = false;
			Application.levelName = "";
		}
	}

	internal static partial class EngineLoop
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<KeyValuePair<Object, float>> pendingDestroy = new List<KeyValuePair<Object, float>>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		internal static readonly List<Tuple<string, bool, AsyncOperation>> pendingLoads = new List<Tuple<string, bool, AsyncOperation>>();
		internal static readonly List<Action> nextFrame = new List<Action>();
		internal static bool inFrame, loading;
		internal static int buildingAsset;
		static readonly Dictionary<string, int> levelIndex = new Dictionary<string, int>();

		internal class Invocation { public MonoBehaviour owner; public string method; public float at, rate; public int frame; }

		// ---- reflection ----
		static readonly Dictionary<Type, Dictionary<string, MethodInfo[]>> methodCache = new Dictionary<Type, Dictionary<string, MethodInfo[]>>();
		static readonly Dictionary<string, Type> typeCache = new Dictionary<string, Type>();

		static MethodInfo[] Methods(Type type, string name)
		{
			Dictionary<string, MethodInfo[]> byName;
			lock (methodCache)
			{
				if (!methodCache.TryGetValue(type, out byName))
				{
					var list = new List<MethodInfo>();
					for (var t = type; t != null && t.Assembly != typeof(Object).Assembly; t = t.BaseType)
						list.AddRange(t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
							.Where(m => !m.IsGenericMethodDefinition && m.GetParameters().Length <= 1));
					methodCache[type] = byName = list.GroupBy(m => m.Name).ToDictionary(g => g.Key, g => g.ToArray());
				}
			}
			MethodInfo[] ms;
			return byName.TryGetValue(name, out ms) ? ms : null;
		}

		internal static MethodInfo FindMethod(Type type, string name, bool withArg = false)
		{
			var ms = Methods(type, name);
			if (ms == null) return null;
			return ms.FirstOrDefault(m => m.GetParameters().Length == (withArg ? 1 : 0)) ?? ms[0];
		}

		internal static object Invoke(object target, MethodInfo m, object value)
		{
			var ps = m.GetParameters();
			object[] args = null;
			if (ps.Length == 1)
				args = new[] { value ?? (ps[0].ParameterType.IsValueType ? Activator.CreateInstance(ps[0].ParameterType) : null) };
			try { return m.Invoke(target, args); }
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
			catch (ArgumentException e) { Debug.LogException(e); }
			return null;
		}

		// Calls a message on one component; an IEnumerator result runs as a coroutine. False when it has no such method.
		internal static bool Call(object c, string name, object arg = null, bool withArg = false)
		{
			var m = FindMethod(c.GetType(), name, withArg);
			if (m == null) return false;
			var r = Invoke(c, m, arg) as IEnumerator;
			// Any message whose method returns an IEnumerator is started as a coroutine here,
			// Update and the other per-frame messages included; Unity does not run Update as a
			// coroutine and reports a script error for it instead.
			if (r != null && c is MonoBehaviour) StartRoutine((MonoBehaviour)c, r, null);
			return true;
		}

		internal static bool Send(GameObject go, string name, object value, bool any)
		{
			bool got = false;
			foreach (var c in go.components.ToArray())
				if (!c.destroyed && Call(c, name, value, value != null)) got = true;
			return got;
		}

		internal static Type FindType(string name, Type baseType)
		{
			Type t;
			lock (typeCache)
			{
				if (typeCache.TryGetValue(baseType.Name + ":" + name, out t)) return t;
				foreach (var a in AppDomain.CurrentDomain.GetAssemblies())
				{
					Type[] ts;
					try { ts = a.GetTypes(); } catch (ReflectionTypeLoadException e) { ts = e.Types.Where(x => x != null).ToArray(); }
					t = ts.FirstOrDefault(x => IsNamed(x, name) && baseType.IsAssignableFrom(x));
					if (t != null) break;
				}
				return typeCache[baseType.Name + ":" + name] = t;
			}
		}
		internal static bool IsNamed(Type t, string name) { return t.Name == name || t.FullName == name; }

		// ---- lifecycle ----
		internal static IEnumerable<GameObject> Subtree(GameObject go)
		{
			yield return go;
			foreach (var child in go.transform.children.ToArray())
				foreach (var g in Subtree(child.gameObject)) yield return g;
		}

		internal static void Wake(Component c)
		{
			var b = c as Behaviour;
			if (b == null || b.destroyed) return;
			if (!b.awoken) { b.awoken = true; Call(b, "Awake"); }
			if (b.enabled && !b.onEnabled && !b.destroyed && b.go.activeInHierarchy) { b.onEnabled = true; Call(b, "OnEnable"); }
		}

		internal static void Activate(GameObject root)
		{
			foreach (var g in Subtree(root).ToArray())
				if (g.activeInHierarchy)
					foreach (var c in g.components.ToArray()) Wake(c);
		}

		internal static void Deactivate(GameObject g)
		{
			foreach (var c in g.components.ToArray())
			{
				var b = c as Behaviour;
				if (b != null && b.onEnabled) { b.onEnabled = false; Call(b, "OnDisable"); }
				if (c is MonoBehaviour) StopRoutines(r => r.owner == c);
			}
		}

		static void DestroyComponent(Component c)
		{
			if (c.destroyed) return;
			var b = c as Behaviour;
			if (b != null && b.onEnabled) { b.onEnabled = false; Call(b, "OnDisable"); }
			if (b != null && b.awoken) Call(b, "OnDestroy");
			c.destroyed = true;
			if (c is MonoBehaviour)
			{
				StopRoutines(r => r.owner == c);
				invokes.RemoveAll(i => i.owner == c);
			}
		}

		internal static void DestroyNow(Object obj)
		{
			if ((object)obj == null || obj.destroyed) return;
			var go = obj as GameObject;
			if (go != null)
			{
				foreach (var g in Subtree(go).ToArray())
				{
					foreach (var c in g.components.ToArray()) DestroyComponent(c);
					g.destroyed = true;
				}
				go.transform.Detach();
				objects.RemoveAll(g => g.destroyed);
				behaviours.RemoveAll(b => b.destroyed);
			}
			else if (obj is Transform) Debug.LogError("Destroying the transform component is not permitted.");
			else if (obj is Component)
			{
				var c = (Component)obj;
				DestroyComponent(c);
				c.go.components.Remove(c);
				behaviours.RemoveAll(b => b.destroyed);
			}
			else obj.destroyed = true;
		}

		static bool Ready(MonoBehaviour b) { return !b.destroyed && b.enabled && b.awoken && b.go.activeInHierarchy; }

		internal static void RunStarts()
		{
			for (int pass = 0; pass < 16; pass++)
			{
				var todo = behaviours.Where(b => !b.started && Ready(b)).ToArray();
				if (todo.Length == 0) return;
				foreach (var b in todo)
				{
					if (b.started || !Ready(b)) continue;
					b.started = true;
					Call(b, "Start");
				}
			}
		}

		internal static void CallAll(string message)
		{
			foreach (var b in behaviours.ToArray())
				if (b.started && Ready(b)) Call(b, message);
		}

		internal static void SendAll(string message, object arg)
		{
			foreach (var b in behaviours.ToArray())
				if (!b.destroyed && b.awoken && b.go.activeInHierarchy) Call(b, message, arg, arg != null);
		}

		internal static void RunInvokes()
		{
			foreach (var i in invokes.ToArray())
			{
				if (i.owner.destroyed) { invokes.Remove(i); continue; }
				if (i.frame >= Time.frameCount || Time.time < i.at || !invokes.Contains(i)) continue;
				if (i.rate < 0) invokes.Remove(i); else i.at += Math.Max(i.rate, 0.0001f);
				var m = FindMethod(i.owner.GetType(), i.method);
				if (m == null) Debug.LogError("Trying to Invoke method: " + i.owner.GetType().Name + "." + i.method + " couldn't be called.");
				else Invoke(i.owner, m, null);
			}
		}

		internal static void RunDestroys()
		{
			var due = pendingDestroy.Where(p => p.Value <= Time.time).ToArray();
			pendingDestroy.RemoveAll(p => p.Value <= Time.time);
			foreach (var p in due) DestroyNow(p.Key);
		}

		// ---- scenes ----
		internal static void RequestLoad(string name, bool additive, AsyncOperation op)
		{
			if (inFrame || loading) pendingLoads.Add(Tuple.Create(name, additive, op));
			else DoLoad(name, additive, op);
		}

		internal static void ApplyLoads()
		{
			while (pendingLoads.Count > 0)
			{
				var p = pendingLoads[0];
				pendingLoads.RemoveAt(0);
				DoLoad(p.Item1, p.Item2, p.Item3);
			}
		}

		internal static void DoLoad(string name, bool additive, AsyncOperation op)
		{
			loading = true;
			try
			{
				if (!additive)
				{
					foreach (var g in objects.ToArray())
						if (!g.destroyed && g.transform.parent == null && !g.keepOnLoad) DestroyNow(g);
					// Indexes are handed out in the order scenes are first loaded, so the first
					// scene loaded is 0 and each later new name gets the next number; in Unity the
					// index passed to OnLevelWasLoaded is the scene's place in the build settings.
					if (!levelIndex.ContainsKey(name)) levelIndex[name] = levelIndex.Count;
					Application.levelName = name;
					Time.levelLoadTime = Time.timeNow;
					if (EngineHost.SceneBuilder != null) EngineHost.SceneBuilder(name);
					SendAll("OnLevelWasLoaded", levelIndex[name]);
				}
				else if (EngineHost.AdditiveSceneBuilder != null) EngineHost.AdditiveSceneBuilder(name);
			}
			finally { loading = false; }
			// The operation is marked done as soon as the scene builder returns: at once when
			// requested outside a frame, or at the end of the requesting frame; an asynchronous
			// load in Unity finishes in a later frame.
			if (op != null) op.done = true;
		}
		internal static int LevelIndex(string name) { int i; return levelIndex.TryGetValue(name, out i) ? i : -1; }

		// ---- Instantiate ----
		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			if ((object)original == null) throw new ArgumentException("The thing you want to instantiate is null.");
			var srcGo = original as GameObject ?? (original as Component)?.gameObject;
			if (srcGo == null)
			{
				var o = original.CloneAsset();
				o.destroyed = false;
				o.name = original.name + "(Clone)";
				return o;
			}
			var map = new Dictionary<Object, Object>();
			var root = CloneTree(srcGo, map);
			root.name = srcGo.name + "(Clone)";
			if (position.HasValue) { root.transform.localPosition = position.Value; root.transform.localRotation = rotation.Value; }
			foreach (var pair in map.ToArray())
				if (pair.Key is Component && !(pair.Key is Transform)) CopyFields(pair.Key, pair.Value, map);
			root.selfActive = srcGo.selfActive;
			if (root.activeInHierarchy) Activate(root);
			return map[original];
		}

		static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map)
		{
			var g = new GameObject(src.name, true) { tag = src.tag, layer = src.layer, selfActive = false, placeholder = src.placeholder };
			map[src] = g;
			map[src.transform] = g.transform;
			g.transform.localPosition = src.transform.localPosition;
			g.transform.localRotation = src.transform.localRotation;
			g.transform.localScale = src.transform.localScale;
			foreach (var c in src.components)
			{
				if (c is Transform || c.destroyed) continue;
				var n = (Component)Activator.CreateInstance(c.GetType(), true);
				n.gameObject = g;
				g.components.Add(n);
				if (n is MonoBehaviour) behaviours.Add((MonoBehaviour)n);
				map[c] = n;
			}
			foreach (var child in src.transform.children)
			{
				var cg = CloneTree(child.gameObject, map);
				cg.transform.SetParent(g.transform, false);
			}
			g.selfActive = src.selfActive;
			return g;
		}

		static readonly object Skip = new object();

		static IEnumerable<FieldInfo> CopiedFields(Type type)
		{
			for (var t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(Object) && t != typeof(object); t = t.BaseType)
			{
				bool engineType = t.Assembly == typeof(Object).Assembly;
				foreach (var f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
					if (engineType || (!f.IsInitOnly && !f.IsNotSerialized && (f.IsPublic || f.IsDefined(typeof(SerializeField), true))))
						yield return f;
			}
		}

		static void CopyFields(object src, object dst, Dictionary<Object, Object> map, int depth = 0)
		{
			foreach (var f in CopiedFields(src.GetType()))
			{
				var v = CopyValue(f.GetValue(src), map, depth, f.DeclaringType.Assembly == typeof(Object).Assembly);
				if (v != Skip) f.SetValue(dst, v);
			}
			var b = src as Behaviour;
			if (b != null) ((Behaviour)dst).isEnabled = b.isEnabled;
		}

		static object CopyValue(object v, Dictionary<Object, Object> map, int depth, bool shallowOk)
		{
			if (v == null || v is string || v.GetType().IsValueType) return v;
			var o = v as Object;
			if ((object)o != null) { Object n; return map.TryGetValue(o, out n) ? n : o; }
			if (depth > 7) return Skip;
			var arr = v as Array;
			if (arr != null)
			{
				var copy = Array.CreateInstance(arr.GetType().GetElementType(), arr.Length);
				for (int i = 0; i < arr.Length; i++) { var e = CopyValue(arr.GetValue(i), map, depth + 1, shallowOk); if (e != Skip) copy.SetValue(e, i); }
				return copy;
			}
			var type = v.GetType();
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
			{
				var list = (IList)Activator.CreateInstance(type);
				foreach (var e in (IList)v) { var x = CopyValue(e, map, depth + 1, shallowOk); list.Add(x == Skip ? null : x); }
				return list;
			}
			if (type.IsSerializable && !(v is Delegate) && !(type.Namespace ?? "").StartsWith("System"))
			{
				var n = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
					? Activator.CreateInstance(type, true) : FormatterServices.GetUninitializedObject(type);
				CopyFields(v, n, map, depth + 1);
				return n;
			}
			return shallowOk ? v : Skip;
		}
	}
}
