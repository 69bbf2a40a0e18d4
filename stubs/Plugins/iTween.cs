// Stands for iTween (Bob Berkebile's tweening library) with its iTweenPath and iTweenEvent companions: the calls the scripts use, moving over time.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>One running tween, a component on the object it moves; it removes itself when done.</summary>
public class iTween : MonoBehaviour
{
	public enum EaseType
	{
		easeInQuad, easeOutQuad, easeInOutQuad, easeInCubic, easeOutCubic, easeInOutCubic,
		easeInQuart, easeOutQuart, easeInOutQuart, easeInQuint, easeOutQuint, easeInOutQuint,
		easeInSine, easeOutSine, easeInOutSine, easeInExpo, easeOutExpo, easeInOutExpo,
		easeInCirc, easeOutCirc, easeInOutCirc, linear, spring, bounce,
		easeInBounce, easeOutBounce, easeInOutBounce, easeInBack, easeOutBack, easeInOutBack,
		elastic, easeInElastic, easeOutElastic, easeInOutElastic, punch
	}

	public enum LoopType { none, loop, pingPong }

	enum Kind { Move, Scale, Rotate, Value, Fade, Shake, Punch }

	Kind kind;
	Hashtable args;
	float time = 1f, delay, percentage;
	bool reverse, isLocal, started;
	EaseType easeType = EaseType.easeOutExpo;
	LoopType loopType = LoopType.none;
	Vector3 from, to, origin;
	float[] alphaFrom;
	Renderer[] renderers;

	public static Hashtable Hash(params object[] args)
	{
		var table = new Hashtable(args.Length / 2);
		// An odd number of arguments throws here. iTween's own Hash logs an error and returns null
		// instead.
		if (args.Length % 2 != 0) throw new ArgumentException("iTween.Hash needs key/value pairs");
		for (int i = 0; i < args.Length; i += 2) table[((string)args[i]).ToLower()] = args[i + 1];
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, Kind.Move, args); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, Kind.Scale, args); }
	public static void ScaleTo(GameObject target, Vector3 scale, float time) { Launch(target, Kind.Scale, Hash("scale", scale, "time", time)); }
	public static void RotateTo(GameObject target, Hashtable args) { Launch(target, Kind.Rotate, args); }
	public static void ValueTo(GameObject target, Hashtable args) { Launch(target, Kind.Value, args); }
	public static void FadeTo(GameObject target, Hashtable args) { Launch(target, Kind.Fade, args); }
	public static void ShakePosition(GameObject target, Vector3 amount, float time) { Launch(target, Kind.Shake, Hash("amount", amount, "time", time)); }
	public static void PunchScale(GameObject target, Vector3 amount, float time) { Launch(target, Kind.Punch, Hash("amount", amount, "time", time)); }

	/// <summary>Sets the scale to the given one at once and tweens back to the current scale.</summary>
	public static void ScaleFrom(GameObject target, Hashtable args)
	{
		Hashtable a = Lower(args);
		Vector3 current = target.transform.localScale;
		target.transform.localScale = (Vector3)a["scale"];
		a["scale"] = current;
		Launch(target, Kind.Scale, a);
	}

	/// <summary>Stops (removes) every tween on the object.</summary>
	public static void Stop(GameObject target)
	{
		foreach (iTween t in target.GetComponents<iTween>()) Destroy(t);
	}

	/// <summary>Puts the object at a 0..1 point along the path, by length.</summary>
	public static void PutOnPath(GameObject target, Vector3[] path, float percent)
	{
		target.transform.position = PointOnPath(path, percent);
	}

	/// <summary>
	/// This walks straight segments between the points, placed by length. iTween's PointOnPath
	/// follows a Catmull-Rom curve through the nodes instead, so points between nodes land
	/// elsewhere here.
	/// </summary>
	public static Vector3 PointOnPath(Vector3[] path, float percent)
	{
		if (path == null || path.Length == 0) return Vector3.zero;
		float total = 0f;
		for (int i = 1; i < path.Length; i++) total += Vector3.Distance(path[i - 1], path[i]);
		float left = Mathf.Clamp01(percent) * total;
		for (int i = 1; i < path.Length; i++)
		{
			float d = Vector3.Distance(path[i - 1], path[i]);
			if (left <= d && d > 0f) return Vector3.Lerp(path[i - 1], path[i], left / d);
			left -= d;
		}
		return path[path.Length - 1];
	}

	static Hashtable Lower(Hashtable args)
	{
		var a = new Hashtable();
		foreach (DictionaryEntry e in args) a[((string)e.Key).ToLower()] = e.Value;
		return a;
	}

	static void Launch(GameObject target, Kind kind, Hashtable args)
	{
		// Each call adds one more component and leaves any running tween alone. iTween itself
		// stops an older tween of the same kind on the object when a new one starts. Here, two
		// MoveTo calls on one object both drive its position at once.
		iTween t = target.AddComponent<iTween>();
		t.kind = kind;
		t.args = Lower(args);
		if (t.args.Contains("time")) t.time = Convert.ToSingle(t.args["time"]);
		if (t.args.Contains("delay")) t.delay = Convert.ToSingle(t.args["delay"]);
		if (t.args.Contains("easetype")) t.easeType = t.args["easetype"] is string ? (EaseType)Enum.Parse(typeof(EaseType), (string)t.args["easetype"], true) : (EaseType)t.args["easetype"];
		else if (kind == Kind.Shake || kind == Kind.Punch) t.easeType = EaseType.linear;
		if (t.args.Contains("looptype")) t.looptypeFrom(t.args["looptype"]);
		if (t.args.Contains("islocal")) t.isLocal = (bool)t.args["islocal"];
		else t.isLocal = kind == Kind.Rotate ? false : kind != Kind.Move;
	}

	void looptypeFrom(object v) { loopType = v is string ? (LoopType)Enum.Parse(typeof(LoopType), (string)v, true) : (LoopType)v; }

	void Begin()
	{
		Transform tr = transform;
		switch (kind)
		{
			case Kind.Move:
				// Move reads only a Vector3 "position". The "path", "speed" and single-axis "x",
				// "y", "z" arguments that iTween's MoveTo takes are ignored, so a tween given only
				// "speed" runs for the default one second. A Transform given as the position fails
				// the cast.
				from = isLocal ? tr.localPosition : tr.position;
				// As iTween: a tween given no target stays where it is.
				to = args.Contains("position") ? (Vector3)args["position"] : from;
				break;
			case Kind.Scale:
				from = tr.localScale;
				to = args.Contains("scale") ? (Vector3)args["scale"] : from;
				break;
			case Kind.Rotate:
				from = isLocal ? tr.localEulerAngles : tr.eulerAngles;
				to = args.Contains("rotation") ? (Vector3)args["rotation"] : from;
				for (int i = 0; i < 3; i++) to[i] = from[i] + Mathf.DeltaAngle(from[i], to[i]);
				break;
			case Kind.Value:
				// Only float values are tweened. iTween's ValueTo also takes Vector2, Vector3,
				// Color and Rect, which Convert.ToSingle cannot turn into a float, so such a tween
				// throws here once it starts.
				from = new Vector3(Convert.ToSingle(args["from"]), 0f, 0f);
				to = new Vector3(Convert.ToSingle(args["to"]), 0f, 0f);
				break;
			case Kind.Fade:
				// This fades every Renderer under the object and ignores "includechildren".
				// iTween's FadeTo leaves the children alone when that argument is false.
				renderers = GetComponentsInChildren<Renderer>();
				alphaFrom = new float[renderers.Length];
				for (int i = 0; i < renderers.Length; i++) alphaFrom[i] = renderers[i].material.color.a;
				to = new Vector3(args.Contains("alpha") ? Convert.ToSingle(args["alpha"]) : 0f, 0f, 0f);
				break;
			case Kind.Shake:
				origin = tr.localPosition;
				to = (Vector3)args["amount"];
				break;
			case Kind.Punch:
				origin = tr.localScale;
				to = (Vector3)args["amount"];
				break;
		}
		Message("onstart", null);
	}

	void Update()
	{
		if (delay > 0f) { delay -= Time.deltaTime; return; }
		if (!started) { started = true; Begin(); }
		percentage += time > 0f ? Time.deltaTime / time : 1f;
		bool done = percentage >= 1f;
		float p = Mathf.Clamp01(percentage);
		Apply(reverse ? 1f - p : p, done);
		if (!done) return;

		Message("oncomplete", null);
		if (loopType == LoopType.none) { Destroy(this); return; }
		percentage = 0f;
		if (loopType == LoopType.pingPong) reverse = !reverse;
	}

	void Apply(float p, bool last)
	{
		float e = Ease(easeType, p);
		Transform tr = transform;
		switch (kind)
		{
			case Kind.Move:
			{
				Vector3 v = from + (to - from) * e;
				if (isLocal) tr.localPosition = v; else tr.position = v;
				break;
			}
			case Kind.Scale:
				tr.localScale = from + (to - from) * e;
				break;
			case Kind.Rotate:
			{
				Vector3 v = from + (to - from) * e;
				if (isLocal) tr.localEulerAngles = v; else tr.eulerAngles = v;
				break;
			}
			case Kind.Value:
				Message("onupdate", from.x + (to.x - from.x) * e);
				break;
			case Kind.Fade:
				for (int i = 0; i < renderers.Length; i++)
				{
					if (renderers[i] == null) continue;
					Color c = renderers[i].material.color;
					c.a = alphaFrom[i] + (to.x - alphaFrom[i]) * e;
					renderers[i].material.color = c;
				}
				break;
			case Kind.Shake:
			{
				float fade = 1f - p;
				tr.localPosition = last ? origin : origin + new Vector3(Jitter(to.x), Jitter(to.y), Jitter(to.z)) * fade;
				break;
			}
			case Kind.Punch:
			{
				float wave = last ? 0f : Mathf.Sin(p * Mathf.PI * 6f) * (1f - p);
				tr.localScale = origin + to * wave;
				break;
			}
		}
		if (kind != Kind.Value) Message("onupdate", null);
	}

	static readonly System.Random random = new System.Random();
	static float Jitter(float amount) { return ((float)random.NextDouble() * 2f - 1f) * amount; }

	/// <summary>Sends the named callback (onstart, onupdate, oncomplete) to its target, this object by default.</summary>
	void Message(string callback, object value)
	{
		if (!args.Contains(callback)) return;
		var target = args.Contains(callback + "target") ? (GameObject)args[callback + "target"] : gameObject;
		if (args.Contains(callback + "params")) value = args[callback + "params"];
		if (target != null) target.SendMessage((string)args[callback], value, SendMessageOptions.DontRequireReceiver);
	}

	/// <summary>The eased 0..1 progress for a linear 0..1 time.</summary>
	public static float Ease(EaseType type, float t)
	{
		switch (type)
		{
			case EaseType.linear: return t;
			case EaseType.easeInQuad: return t * t;
			case EaseType.easeOutQuad: return 1f - (1f - t) * (1f - t);
			case EaseType.easeInOutQuad: return InOut(t, 2f);
			case EaseType.easeInCubic: return t * t * t;
			case EaseType.easeOutCubic: return 1f - Mathf.Pow(1f - t, 3f);
			case EaseType.easeInOutCubic: return InOut(t, 3f);
			case EaseType.easeInQuart: return Mathf.Pow(t, 4f);
			case EaseType.easeOutQuart: return 1f - Mathf.Pow(1f - t, 4f);
			case EaseType.easeInOutQuart: return InOut(t, 4f);
			case EaseType.easeInQuint: return Mathf.Pow(t, 5f);
			case EaseType.easeOutQuint: return 1f - Mathf.Pow(1f - t, 5f);
			case EaseType.easeInOutQuint: return InOut(t, 5f);
			case EaseType.easeInSine: return 1f - Mathf.Cos(t * Mathf.PI * 0.5f);
			case EaseType.easeOutSine: return Mathf.Sin(t * Mathf.PI * 0.5f);
			case EaseType.easeInOutSine: return 0.5f * (1f - Mathf.Cos(Mathf.PI * t));
			case EaseType.easeInExpo: return t <= 0f ? 0f : Mathf.Pow(2f, 10f * (t - 1f));
			case EaseType.easeOutExpo: return t >= 1f ? 1f : 1f - Mathf.Pow(2f, -10f * t);
			case EaseType.easeInOutExpo: return t < 0.5f ? 0.5f * Ease(EaseType.easeInExpo, t * 2f) : 0.5f + 0.5f * Ease(EaseType.easeOutExpo, t * 2f - 1f);
			case EaseType.easeInCirc: return 1f - Mathf.Sqrt(1f - t * t);
			case EaseType.easeOutCirc: return Mathf.Sqrt(1f - (t - 1f) * (t - 1f));
			case EaseType.easeInOutCirc: return t < 0.5f ? 0.5f * Ease(EaseType.easeInCirc, t * 2f) : 0.5f + 0.5f * Ease(EaseType.easeOutCirc, t * 2f - 1f);
			case EaseType.easeInBounce: return 1f - Bounce(1f - t);
			case EaseType.bounce:
			case EaseType.easeOutBounce: return Bounce(t);
			case EaseType.easeInOutBounce: return t < 0.5f ? 0.5f * (1f - Bounce(1f - t * 2f)) : 0.5f + 0.5f * Bounce(t * 2f - 1f);
			case EaseType.easeInBack: return t * t * (2.70158f * t - 1.70158f);
			case EaseType.easeOutBack: { float u = t - 1f; return 1f + u * u * (2.70158f * u + 1.70158f); }
			case EaseType.easeInOutBack: return t < 0.5f ? 0.5f * Ease(EaseType.easeInBack, t * 2f) : 0.5f + 0.5f * Ease(EaseType.easeOutBack, t * 2f - 1f);
			case EaseType.easeInElastic: return 1f - Ease(EaseType.easeOutElastic, 1f - t);
			case EaseType.elastic:
			case EaseType.easeOutElastic: return t <= 0f || t >= 1f ? t : Mathf.Pow(2f, -10f * t) * Mathf.Sin((t - 0.075f) * (2f * Mathf.PI) / 0.3f) + 1f;
			case EaseType.easeInOutElastic: return t < 0.5f ? 0.5f * Ease(EaseType.easeInElastic, t * 2f) : 0.5f + 0.5f * Ease(EaseType.easeOutElastic, t * 2f - 1f);
			case EaseType.spring: return (Mathf.Sin(t * Mathf.PI * (0.2f + 2.5f * t * t * t)) * Mathf.Pow(1f - t, 2.2f) + t) * (1f + 1.2f * (1f - t));
			case EaseType.punch: return t <= 0f || t >= 1f ? 0f : Mathf.Pow(2f, -10f * t) * Mathf.Sin(t * 2f * Mathf.PI / 0.3f);
		}
		return t;
	}

	static float InOut(float t, float power)
	{
		return t < 0.5f ? 0.5f * Mathf.Pow(t * 2f, power) : 1f - 0.5f * Mathf.Pow((1f - t) * 2f, power);
	}

	static float Bounce(float t)
	{
		if (t < 1f / 2.75f) return 7.5625f * t * t;
		if (t < 2f / 2.75f) { t -= 1.5f / 2.75f; return 7.5625f * t * t + 0.75f; }
		if (t < 2.5f / 2.75f) { t -= 2.25f / 2.75f; return 7.5625f * t * t + 0.9375f; }
		t -= 2.625f / 2.75f;
		return 7.5625f * t * t + 0.984375f;
	}
}

/// <summary>A named path of world points, drawn in the editor; GetPath finds it by name.</summary>
public class iTweenPath : MonoBehaviour
{
	public static readonly Dictionary<string, iTweenPath> paths = new Dictionary<string, iTweenPath>();

	public string pathName = "";
	public List<Vector3> nodes = new List<Vector3>();

	void OnEnable() { if (!string.IsNullOrEmpty(pathName)) paths[pathName.ToLower()] = this; }
	void OnDisable() { iTweenPath p; if (paths.TryGetValue(pathName.ToLower(), out p) && p == this) paths.Remove(pathName.ToLower()); }

	public static Vector3[] GetPath(string requestedName)
	{
		iTweenPath p;
		if (requestedName != null && paths.TryGetValue(requestedName.ToLower(), out p)) return p.nodes.ToArray();
		Debug.Log("No path with that name (" + requestedName + ") exists! Are you sure you wrote it correctly?");
		return null;
	}
}

/// <summary>A tween set up on the object (the iTween visual editor); Play starts it.</summary>
public class iTweenEvent : MonoBehaviour
{
	/// <summary>
	/// Only these seven types exist here. The visual editor's iTweenEvent offers many more, such as
	/// MoveBy, ColorTo, LookTo and the audio and camera tweens, which Play here cannot start.
	/// </summary>
	public enum TweenType { MoveTo, ScaleTo, RotateTo, ValueTo, FadeTo, ShakePosition, PunchScale }

	public string tweenName = "";
	public bool playAutomatically = true;
	public float delay;
	public TweenType type = TweenType.MoveTo;
	public Hashtable values = new Hashtable();

	void Start() { if (playAutomatically) Play(); }

	public void Play()
	{
		Hashtable args = new Hashtable(values);
		if (delay > 0f && !args.Contains("delay")) args["delay"] = delay;
		switch (type)
		{
			case TweenType.MoveTo: iTween.MoveTo(gameObject, args); break;
			case TweenType.ScaleTo: iTween.ScaleTo(gameObject, args); break;
			case TweenType.RotateTo: iTween.RotateTo(gameObject, args); break;
			case TweenType.ValueTo: iTween.ValueTo(gameObject, args); break;
			case TweenType.FadeTo: iTween.FadeTo(gameObject, args); break;
			case TweenType.ShakePosition: iTween.ShakePosition(gameObject, (Vector3)args["amount"], Convert.ToSingle(args["time"])); break;
			case TweenType.PunchScale: iTween.PunchScale(gameObject, (Vector3)args["amount"], Convert.ToSingle(args["time"])); break;
		}
	}

	public void Stop() { iTween.Stop(gameObject); }
}
