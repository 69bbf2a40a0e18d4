// Stands for 2D Toolkit (tk2d): sprites, sprite animation, text mesh and progress bar, as plain components.
using System.Collections.Generic;
using UnityEngine;

public class tk2dSpriteCollectionData : MonoBehaviour
{
	public List<string> spriteNames = new List<string>();

	public int GetSpriteIdByName(string name, int defaultValue)
	{
		int i = spriteNames.IndexOf(name);
		return i >= 0 ? i : defaultValue;
	}
}

public class tk2dBaseSprite : MonoBehaviour
{
	public tk2dSpriteCollectionData Collection;
	[SerializeField] Color _color = Color.white;
	[SerializeField] Vector3 _scale = Vector3.one;
	[SerializeField] int _spriteId;

	/// <summary>
	/// Setting color, scale or spriteId only stores the value in this stub; in tk2d these setters
	/// also rebuild or recolor the sprite's mesh.
	/// </summary>
	public Color color { get { return _color; } set { _color = value; } }
	public Vector3 scale { get { return _scale; } set { _scale = value; } }
	public int spriteId { get { return _spriteId; } set { _spriteId = value; } }

	/// <summary>The sprite's index in its collection; 0 when the name is not there.</summary>
	public int GetSpriteIdByName(string name) { return Collection != null ? Collection.GetSpriteIdByName(name, 0) : 0; }
}

public class tk2dSprite : tk2dBaseSprite { }

public class tk2dSlicedSprite : tk2dBaseSprite
{
	public Vector2 dimensions = new Vector2(50f, 50f);
}

public class tk2dSpriteAnimationFrame
{
	public tk2dSpriteCollectionData spriteCollection;
	public int spriteId;
}

public class tk2dSpriteAnimationClip
{
	public enum WrapMode { Loop, LoopSection, Once, PingPong, RandomFrame, RandomLoop, Single }

	public string name = "";
	public tk2dSpriteAnimationFrame[] frames = new tk2dSpriteAnimationFrame[0];
	public float fps = 30f;
	public WrapMode wrapMode = WrapMode.Loop;
}

/// <summary>Steps its sprite through the current clip's frames at the clip's rate.</summary>
public class tk2dSpriteAnimator : MonoBehaviour
{
	public tk2dSpriteAnimationClip DefaultClip;
	public bool playAutomatically;
	tk2dSpriteAnimationClip currentClip;
	float clipTime;
	bool playing;

	public tk2dBaseSprite Sprite { get { return GetComponent<tk2dBaseSprite>(); } }
	public tk2dSpriteAnimationClip CurrentClip { get { return currentClip ?? DefaultClip; } }
	public bool Playing { get { return playing; } }

	void Start() { if (playAutomatically && DefaultClip != null) Play(DefaultClip); }

	public void Play(tk2dSpriteAnimationClip clip) { currentClip = clip; clipTime = 0f; playing = clip != null; SetFrame(0); }
	public void Play() { Play(CurrentClip); }
	public void Stop() { playing = false; }

	public void PlayFromFrame(int frame)
	{
		currentClip = CurrentClip;
		if (currentClip == null) return;
		playing = true;
		clipTime = currentClip.fps > 0f ? frame / currentClip.fps : 0f;
		SetFrame(frame);
	}

	void Update()
	{
		if (!playing || currentClip == null || currentClip.frames.Length == 0) return;
		clipTime += Time.deltaTime;
		int frame = Mathf.FloorToInt(clipTime * currentClip.fps);
		int count = currentClip.frames.Length;
		// Only Once and PingPong get their own handling in this stub. LoopSection, RandomFrame,
		// RandomLoop and Single all fall through to the plain loop below, unlike tk2d, which plays
		// each of them its own way.
		if (currentClip.wrapMode == tk2dSpriteAnimationClip.WrapMode.Once && frame >= count) { SetFrame(count - 1); playing = false; return; }
		if (currentClip.wrapMode == tk2dSpriteAnimationClip.WrapMode.PingPong && count > 1)
		{
			int period = 2 * count - 2;
			frame %= period;
			if (frame >= count) frame = period - frame;
		}
		else frame %= count;
		SetFrame(frame);
	}

	void SetFrame(int frame)
	{
		tk2dBaseSprite sprite = Sprite;
		if (sprite == null || currentClip == null || frame < 0 || frame >= currentClip.frames.Length) return;
		tk2dSpriteAnimationFrame f = currentClip.frames[frame];
		if (f == null) return;
		if (f.spriteCollection != null) sprite.Collection = f.spriteCollection;
		sprite.spriteId = f.spriteId;
	}
}

public class tk2dTextMesh : MonoBehaviour
{
	[SerializeField] string _text = "";
	[SerializeField] Color _color = Color.white;

	public string text { get { return _text; } set { _text = value ?? ""; } }
	public Color color { get { return _color; } set { _color = value; } }

	/// <summary>Rebuilds the mesh from text and color; there is no mesh to build here.</summary>
	public void Commit() { }
}

/// <summary>A 0..1 bar: the sliced sprite's width (or the scalable bar's x scale) follows Value.</summary>
public class tk2dUIProgressBar : MonoBehaviour
{
	public Transform scalableBar;
	public tk2dSlicedSprite slicedSpriteBar;
	public Vector2 emptySlicedSpriteBarDimensions = Vector2.zero;
	public Vector2 fullSlicedSpriteBarDimensions = new Vector2(100f, 10f);
	float percent;

	public float Value
	{
		get { return percent; }
		set
		{
			percent = Mathf.Clamp01(value);
			if (scalableBar != null) { Vector3 s = scalableBar.localScale; s.x = percent; scalableBar.localScale = s; }
			if (slicedSpriteBar != null) slicedSpriteBar.dimensions = Vector2.Lerp(emptySlicedSpriteBarDimensions, fullSlicedSpriteBarDimensions, percent);
		}
	}
}
