// Stands for Camera Path Animator (CameraPath, CameraPathAnimator): a path of points with field-of-view values, and a component that carries an object along it.
using System.Collections.Generic;
using UnityEngine;

/// <summary>A polyline of points (relative to this transform) with a field of view at each point.</summary>
public class CameraPath : MonoBehaviour
{
	public List<Vector3> points = new List<Vector3>();
	public List<float> fovs = new List<float>();

	float Length()
	{
		float total = 0f;
		for (int i = 1; i < points.Count; i++) total += Vector3.Distance(points[i - 1], points[i]);
		return total;
	}

	/// <summary>The 0..1 percentage (by length) of the path point nearest to the world position.</summary>
	public float GetNearestPoint(Vector3 worldPosition)
	{
		if (points.Count < 2) return 0f;
		Vector3 p = worldPosition - transform.position;
		float total = Length(), run = 0f, best = float.MaxValue, bestAt = 0f;
		for (int i = 1; i < points.Count; i++)
		{
			Vector3 a = points[i - 1], ab = points[i] - a;
			float len = ab.magnitude;
			float t = len > 0f ? Mathf.Clamp01(Vector3.Dot(p - a, ab) / (len * len)) : 0f;
			float d = (a + ab * t - p).sqrMagnitude;
			if (d < best) { best = d; bestAt = run + len * t; }
			run += len;
		}
		return total > 0f ? bestAt / total : 0f;
	}

	/// <summary>The point at the percentage along the path, relative to this transform.</summary>
	public Vector3 GetPathPosition(float percentage, bool ignoreNormalisation = false)
	{
		// ignoreNormalisation is ignored, and the percentage goes straight to iTween's curve
		// through the points; in the plug-in, normalisation is what makes equal steps of
		// percentage cover equal distances along the path.
		return iTween.PointOnPath(points.ToArray(), percentage);
	}

	public float GetPathFOV(float percentage)
	{
		if (fovs.Count == 0) return 60f;
		if (fovs.Count == 1) return fovs[0];
		float f = Mathf.Clamp01(percentage) * (fovs.Count - 1);
		int i = Mathf.Min(Mathf.FloorToInt(f), fovs.Count - 2);
		return Mathf.Lerp(fovs[i], fovs[i + 1], f - i);
	}

	/// <summary>The percentage at which the numbered point lies.</summary>
	public float GetPointPercentage(int index)
	{
		float total = Length(), run = 0f;
		for (int i = 1; i <= index && i < points.Count; i++) run += Vector3.Distance(points[i - 1], points[i]);
		return total > 0f ? run / total : 0f;
	}
}

/// <summary>Moves animationObject along the path on this object over animationTime seconds.</summary>
[RequireComponent(typeof(CameraPath))]
public class CameraPathAnimator : MonoBehaviour
{
	public enum orientationModes { custom, target, mouselook, followpath, reverseFollowpath, followTransform, twoDimentions, fixedOrientation, none }
	public enum animationModes { once, loop, reverse, reverseLoop, pingPong }

	public delegate void AnimationStartedEventHandler();
	public delegate void AnimationPausedEventHandler();
	public delegate void AnimationStoppedEventHandler();
	public delegate void AnimationFinishedEventHandler();
	public delegate void AnimationLoopedEventHandler();
	public delegate void AnimationPingPongEventHandler();
	public delegate void AnimationPointReachedEventHandler();
	public delegate void AnimationPointReachedWithNumberEventHandler(int pointNumber);

	public event AnimationStartedEventHandler AnimationStartedEvent;
	public event AnimationPausedEventHandler AnimationPausedEvent;
	public event AnimationStoppedEventHandler AnimationStoppedEvent;
	public event AnimationFinishedEventHandler AnimationFinishedEvent;
	public event AnimationLoopedEventHandler AnimationLoopedEvent;
	public event AnimationPingPongEventHandler AnimationPingPongEvent;
	public event AnimationPointReachedEventHandler AnimationPointReachedEvent;
	public event AnimationPointReachedWithNumberEventHandler AnimationPointReachedWithNumberEvent;

	public Transform animationObject;
	public Transform orientationTarget;
	public orientationModes orientationMode = orientationModes.custom;
	public animationModes animationMode = animationModes.once;
	public float animationTime = 10f;
	public bool playOnStart;
	float _percentage;
	bool playing;
	int direction = 1;

	public float percentage { get { return _percentage; } }
	public bool isPlaying { get { return playing; } }
	public CameraPath cameraPath { get { return GetComponent<CameraPath>(); } }

	void Start() { if (playOnStart) Play(); }

	public void Play()
	{
		playing = true;
		if (AnimationStartedEvent != null) AnimationStartedEvent();
	}

	public void Pause()
	{
		playing = false;
		if (AnimationPausedEvent != null) AnimationPausedEvent();
	}

	public void Stop()
	{
		playing = false;
		_percentage = 0f;
		direction = 1;
		if (AnimationStoppedEvent != null) AnimationStoppedEvent();
	}

	public void Seek(float value) { _percentage = Mathf.Clamp01(value); UpdatePosition(); }

	/// <summary>Shakes the given object for a while (the shake is added to the camera by its controller).</summary>
	public void Shaking(float amountX, float amountY, float duration, GameObject shakeObject)
	{
		if (shakeObject != null) iTween.ShakePosition(shakeObject, new Vector3(amountX, amountY, 0f), duration);
	}

	void Update()
	{
		if (!playing) return;
		CameraPath path = cameraPath;
		float before = _percentage;
		_percentage += direction * (animationTime > 0f ? Time.deltaTime / animationTime : 1f);
		if (path != null)
		{
			for (int i = 0; i < path.points.Count; i++)
			{
				float at = path.GetPointPercentage(i);
				if ((before < at && at <= _percentage) || (before > at && at >= _percentage))
				{
					if (AnimationPointReachedEvent != null) AnimationPointReachedEvent();
					if (AnimationPointReachedWithNumberEvent != null) AnimationPointReachedWithNumberEvent(i);
				}
			}
		}
		if (_percentage >= 1f || _percentage <= 0f)
		{
			_percentage = Mathf.Clamp01(_percentage);
			UpdatePosition();
			// Only loop, reverseLoop and pingPong are handled apart. reverse falls to the default
			// and stops like once, and reverseLoop restarts forward, since direction starts at 1;
			// in the plug-in, the reverse modes run from the end of the path to its start.
			switch (animationMode)
			{
				case animationModes.loop:
				case animationModes.reverseLoop:
					_percentage = direction > 0 ? 0f : 1f;
					if (AnimationLoopedEvent != null) AnimationLoopedEvent();
					return;
				case animationModes.pingPong:
					direction = -direction;
					if (AnimationPingPongEvent != null) AnimationPingPongEvent();
					return;
				default:
					playing = false;
					if (AnimationFinishedEvent != null) AnimationFinishedEvent();
					return;
			}
		}
		UpdatePosition();
	}

	void UpdatePosition()
	{
		CameraPath path = cameraPath;
		if (animationObject == null || path == null) return;
		animationObject.position = path.GetPathPosition(_percentage) + path.transform.position;
		// Of the orientation modes, only target turns the object; every other mode leaves its
		// rotation as it was, whereas the plug-in orients the object for those modes as well, such
		// as along the path for followpath.
		if (orientationMode == orientationModes.target && orientationTarget != null) animationObject.LookAt(orientationTarget);
		Camera cam = animationObject.GetComponent<Camera>();
		if (cam != null && path.fovs.Count > 0) cam.fieldOfView = path.GetPathFOV(_percentage);
	}
}
