// Stand-in for Unity's animation: clips and states keep time (a state plays for its clip's length), curves evaluate for real; no pose is applied.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum WrapMode { Default = 0, Once = 1, Clamp = 1, Loop = 2, PingPong = 4, ClampForever = 8 }
	public enum PlayMode { StopSameLayer = 0, StopAll = 4 }
	public enum QueueMode { CompleteOthers = 0, PlayNow = 2 }

	public struct Keyframe
	{
		public float time { get; set; }
		public float value { get; set; }
		public float inTangent { get; set; }
		public float outTangent { get; set; }
		public int tangentMode { get; set; }
		public Keyframe(float time, float value) : this(time, value, 0f, 0f) { }
		public Keyframe(float time, float value, float inTangent, float outTangent) : this()
		{
			this.time = time; this.value = value; this.inTangent = inTangent; this.outTangent = outTangent;
		}
	}

	[Serializable]
	public class AnimationCurve
	{
		List<Keyframe> keyList = new List<Keyframe>();
		public WrapMode preWrapMode = WrapMode.ClampForever, postWrapMode = WrapMode.ClampForever;
		public AnimationCurve(params Keyframe[] keys) { this.keys = keys; }
		public AnimationCurve() { }
		public Keyframe[] keys { get { return keyList.ToArray(); } set { keyList = value.OrderBy(k => k.time).ToList(); } }
		public int length { get { return keyList.Count; } }
		public Keyframe this[int index] { get { return keyList[index]; } }
		public int AddKey(float time, float value) { return AddKey(new Keyframe(time, value)); }
		public int AddKey(Keyframe key)
		{
			int i = keyList.FindIndex(k => k.time >= key.time);
			if (i >= 0 && keyList[i].time == key.time) return -1;
			if (i < 0) i = keyList.Count;
			keyList.Insert(i, key);
			return i;
		}
		public int MoveKey(int index, Keyframe key) { keyList.RemoveAt(index); return AddKey(key); }
		public void RemoveKey(int index) { keyList.RemoveAt(index); }
		/// <summary>
		/// The body is empty and the key's tangents are left unchanged, unlike Unity, which smooths
		/// them.
		/// </summary>
		public void SmoothTangents(int index, float weight) { }

		static float Wrap(float t, float start, float end, WrapMode mode)
		{
			float len = end - start;
			if (len <= 0f) return start;
			if (mode == WrapMode.Loop) return start + Mathf.Repeat(t - start, len);
			if (mode == WrapMode.PingPong) return start + Mathf.PingPong(t - start, len);
			return Mathf.Clamp(t, start, end);
		}
		// Cubic Hermite between keys, using the keys' tangents.
		public float Evaluate(float time)
		{
			int n = keyList.Count;
			if (n == 0) return 0f;
			if (n == 1) return keyList[0].value;
			float start = keyList[0].time, end = keyList[n - 1].time;
			time = Wrap(time, start, end, time < start ? preWrapMode : postWrapMode);
			int i = 1;
			while (i < n - 1 && keyList[i].time < time) i++;
			Keyframe a = keyList[i - 1], b = keyList[i];
			float dt = b.time - a.time;
			if (dt <= 0f) return b.value;
			float t = (time - a.time) / dt, t2 = t * t, t3 = t2 * t;
			if (float.IsInfinity(a.outTangent) || float.IsInfinity(b.inTangent)) return t < 1f ? a.value : b.value;
			return (2 * t3 - 3 * t2 + 1) * a.value + (t3 - 2 * t2 + t) * dt * a.outTangent + (-2 * t3 + 3 * t2) * b.value + (t3 - t2) * dt * b.inTangent;
		}
		public static AnimationCurve Linear(float timeStart, float valueStart, float timeEnd, float valueEnd)
		{
			float s = (valueEnd - valueStart) / (timeEnd - timeStart);
			return new AnimationCurve(new Keyframe(timeStart, valueStart, 0f, s), new Keyframe(timeEnd, valueEnd, s, 0f));
		}
		public static AnimationCurve EaseInOut(float timeStart, float valueStart, float timeEnd, float valueEnd)
		{
			return new AnimationCurve(new Keyframe(timeStart, valueStart, 0f, 0f), new Keyframe(timeEnd, valueEnd, 0f, 0f));
		}
	}

	// A clip's event: at its time in the clip, the function is called on the animated object (SendMessage with the string parameter).
	public sealed class AnimationEvent
	{
		public string functionName, stringParameter;
		public float time, floatParameter;
		public int intParameter;
		public Object objectReferenceParameter;
		public SendMessageOptions messageOptions = SendMessageOptions.DontRequireReceiver;
	}

	public sealed class AnimationClip : Object
	{
		internal readonly List<AnimationEvent> eventList = new List<AnimationEvent>();
		public AnimationEvent[] events { get { return eventList.ToArray(); } set { eventList.Clear(); eventList.AddRange(value); } }
		public void AddEvent(AnimationEvent e) { eventList.Add(e); }
		public float length, frameRate = 30f;
		public WrapMode wrapMode;
		public Bounds localBounds;
		/// <summary>
		/// Only the clip's length grows to the curve's last key time, and the curve itself is
		/// dropped; in Unity the curve is stored and animates the named property.
		/// </summary>
		public void SetCurve(string relativePath, Type type, string propertyName, AnimationCurve curve) { if (curve != null && curve.length > 0) length = Mathf.Max(length, curve[curve.length - 1].time); }
		public void ClearCurves() { length = 0f; }
		public void EnsureQuaternionContinuity() { }
	}

	// Serializable: a copied object (Instantiate) plays its own states.
	[Serializable]
	public sealed class AnimationState
	{
		internal float startedAt = -1f, firedUpTo = -1f;
		public AnimationClip clip;
		public string name;
		public bool enabled;
		public float weight, speed = 1f;
		public int layer;
		public WrapMode wrapMode;
		public float length { get { return clip != null ? clip.length : 0f; } }
		public float time
		{
			get { return enabled && startedAt >= 0 ? (Time.time - startedAt) * speed : 0f; }
			set { startedAt = Time.time - (speed != 0 ? value / speed : 0f); }
		}
		public float normalizedTime { get { return length > 0 ? time / length : 1f; } set { time = value * length; } }
		internal bool Running { get { return enabled && (wrapMode == WrapMode.Loop || wrapMode == WrapMode.PingPong || wrapMode == WrapMode.ClampForever || Mathf.Abs(time) < length); } }
		public void AddMixingTransform(Transform mix, bool recursive = true) { }
		public void RemoveMixingTransform(Transform mix) { }
	}

	public class Animation : Behaviour, IEnumerable
	{
		// The animations that have played a clip with events; each frame the events their playing clips passed are sent.
		static readonly List<Animation> withEvents = new List<Animation>();
		readonly List<AnimationState> states = new List<AnimationState>();

		internal static void FireEvents()
		{
			withEvents.RemoveAll(a => a.destroyed);
			foreach (var a in withEvents.ToArray())
				foreach (var s in a.states.ToArray())
				{
					if (!s.enabled || s.clip == null || !a.gameObject.activeInHierarchy) continue;
					float t = s.time;
					foreach (var e in s.clip.events)
						if (e.time > s.firedUpTo && e.time <= t && s.enabled)
							a.gameObject.SendMessage(e.functionName, e.stringParameter, e.messageOptions);
					s.firedUpTo = t;
				}
		}
		public AnimationClip clip;
		public bool playAutomatically = true, animatePhysics;
		public WrapMode wrapMode;
		public Bounds localBounds;

		public AnimationState this[string name] { get { return states.FirstOrDefault(s => s.name == name); } }
		public IEnumerator GetEnumerator() { return states.ToArray().GetEnumerator(); }
		public int GetClipCount() { return states.Count; }
		public AnimationClip GetClip(string name) { var s = this[name]; return s != null ? s.clip : null; }
		public void AddClip(AnimationClip c, string newName)
		{
			RemoveClip(newName);
			states.Add(new AnimationState { clip = c, name = newName, wrapMode = c != null ? c.wrapMode : WrapMode.Default });
		}
		/// <summary>
		/// The firstFrame, lastFrame and addLoopFrame arguments are ignored and the whole clip is
		/// added; Unity adds only that frame range as the new clip.
		/// </summary>
		public void AddClip(AnimationClip c, string newName, int firstFrame, int lastFrame, bool addLoopFrame = false) { AddClip(c, newName); }
		public void RemoveClip(string clipName) { states.RemoveAll(s => s.name == clipName); }
		public void RemoveClip(AnimationClip c) { states.RemoveAll(s => s.clip == c); }

		AnimationState State(string name)
		{
			var s = this[name];
			if (s == null && clip != null && (name == null || name == clip.name)) { AddClip(clip, clip.name); s = this[clip.name]; }
			return s;
		}
		public bool isPlaying { get { return states.Any(s => s.Running); } }
		public bool IsPlaying(string name) { var s = this[name]; return s != null && s.Running; }
		public bool Play() { return Play(clip != null ? clip.name : null, PlayMode.StopSameLayer); }
		public bool Play(PlayMode mode) { return Play(clip != null ? clip.name : null, mode); }
		public bool Play(string animationName, PlayMode mode = PlayMode.StopSameLayer)
		{
			var s = State(animationName);
			if (s == null) return false;
			foreach (var o in states) if (o != s && (mode == PlayMode.StopAll || o.layer == s.layer)) o.enabled = false;
			if (s.wrapMode == WrapMode.Default) s.wrapMode = wrapMode;
			s.enabled = true; s.weight = 1f; s.startedAt = Time.time; s.firedUpTo = -1f;
			if (s.clip != null && s.clip.eventList.Count > 0 && !withEvents.Contains(this)) withEvents.Add(this);
			return true;
		}
		/// <summary>
		/// fadeLength is ignored and the state starts playing at full weight at once; Unity fades
		/// it in over fadeLength seconds while fading the others out.
		/// </summary>
		public void CrossFade(string animationName, float fadeLength = 0.3f, PlayMode mode = PlayMode.StopSameLayer) { Play(animationName, mode); }
		public void Blend(string animationName, float targetWeight = 1f, float fadeLength = 0.3f)
		{
			var s = State(animationName);
			if (s != null && !s.enabled) { s.enabled = true; s.startedAt = Time.time; }
			if (s != null) s.weight = targetWeight;
		}
		/// <summary>
		/// The queue mode is ignored, so the state plays at once and is returned as it is; Unity
		/// waits for the others to finish and returns a new copy of the state.
		/// </summary>
		public AnimationState PlayQueued(string animationName, QueueMode queue = QueueMode.CompleteOthers, PlayMode mode = PlayMode.StopSameLayer)
		{
			return Play(animationName, mode) ? this[animationName] : null;
		}
		public AnimationState CrossFadeQueued(string animationName, float fadeLength = 0.3f, QueueMode queue = QueueMode.CompleteOthers, PlayMode mode = PlayMode.StopSameLayer)
		{
			return PlayQueued(animationName, queue, mode);
		}
		public void Stop() { foreach (var s in states) s.enabled = false; }
		public void Stop(string name) { var s = this[name]; if (s != null) s.enabled = false; }
		public void Rewind() { foreach (var s in states) s.startedAt = Time.time; }
		public void Rewind(string name) { var s = this[name]; if (s != null) s.startedAt = Time.time; }
		/// <summary>
		/// The body is empty and no pose is applied, unlike Unity, which samples the current states
		/// onto the object's transforms.
		/// </summary>
		public void Sample() { }
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<int, object> parameters = new Dictionary<int, object>();
		public float speed = 1f;
		public bool applyRootMotion;
		public static int StringToHash(string name) { unchecked { int h = 0; foreach (char c in name ?? "") h = h * 31 + c; return h; } }
		object Get(int id) { object v; return parameters.TryGetValue(id, out v) ? v : null; }
		public void SetBool(string name, bool v) { parameters[StringToHash(name)] = v; }
		public void SetBool(int id, bool v) { parameters[id] = v; }
		public bool GetBool(string name) { return Get(StringToHash(name)) as bool? ?? false; }
		public bool GetBool(int id) { return Get(id) as bool? ?? false; }
		public void SetFloat(string name, float v) { parameters[StringToHash(name)] = v; }
		public void SetFloat(int id, float v) { parameters[id] = v; }
		public float GetFloat(string name) { return Get(StringToHash(name)) as float? ?? 0f; }
		public float GetFloat(int id) { return Get(id) as float? ?? 0f; }
		public void SetInteger(string name, int v) { parameters[StringToHash(name)] = v; }
		public void SetInteger(int id, int v) { parameters[id] = v; }
		public int GetInteger(string name) { return Get(StringToHash(name)) as int? ?? 0; }
		public int GetInteger(int id) { return Get(id) as int? ?? 0; }
		public void SetTrigger(string name) { parameters[StringToHash(name)] = true; }
		public void ResetTrigger(string name) { parameters.Remove(StringToHash(name)); }
	}
}
