// Stands for NGUI 2.x (Tasharen Entertainment): the widget and panel core (UIWidget, UIPanel, UILabel, UISprite, UITexture).
using System.Collections.Generic;
using UnityEngine;

public abstract class UIWidget : MonoBehaviour
{
	public enum Pivot { TopLeft, Top, TopRight, Left, Center, Right, BottomLeft, Bottom, BottomRight }

	[SerializeField] protected Color mColor = Color.white;
	[SerializeField] protected Pivot mPivot = Pivot.Center;
	[SerializeField] protected int mDepth;
	protected UIPanel mPanel;
	bool mChanged = true;

	public Color color { get { return mColor; } set { if (mColor != value) { mColor = value; mChanged = true; } } }
	public float alpha { get { return mColor.a; } set { Color c = mColor; c.a = value; color = c; } }
	/// <summary>Alpha as drawn: the widget's own alpha times its panel's.</summary>
	public float finalAlpha { get { return mPanel != null ? mColor.a * mPanel.alpha : mColor.a; } }
	public Pivot pivot { get { return mPivot; } set { mPivot = value; mChanged = true; } }
	public int depth { get { return mDepth; } set { mDepth = value; mChanged = true; } }
	public UIPanel panel { get { if (mPanel == null) CreatePanel(); return mPanel; } set { mPanel = value; } }
	public bool changed { get { return mChanged; } set { mChanged = value; } }
	public virtual Material material { get; set; }
	public virtual Texture mainTexture { get { return material != null ? material.mainTexture : null; } set { } }
	public virtual Vector2 relativeSize { get { return Vector2.one; } }
	public GameObject cachedGameObject { get { return gameObject; } }
	public Transform cachedTransform { get { return transform; } }

	/// <summary>Where the pivot puts the widget's rectangle: x in -1..0, y in 0..1, in relativeSize units.</summary>
	public Vector2 pivotOffset
	{
		get
		{
			Vector2 v = Vector2.zero;
			if (mPivot == Pivot.Top || mPivot == Pivot.Center || mPivot == Pivot.Bottom) v.x = -0.5f;
			else if (mPivot == Pivot.TopRight || mPivot == Pivot.Right || mPivot == Pivot.BottomRight) v.x = -1f;
			if (mPivot == Pivot.Left || mPivot == Pivot.Center || mPivot == Pivot.Right) v.y = 0.5f;
			else if (mPivot == Pivot.BottomLeft || mPivot == Pivot.Bottom || mPivot == Pivot.BottomRight) v.y = 1f;
			return v;
		}
	}

	public virtual void MarkAsChanged() { mChanged = true; }
	public virtual void MakePixelPerfect() { }

	public void CreatePanel()
	{
		UIPanel p = UIPanel.Find(transform);
		if (p != mPanel)
		{
			if (mPanel != null) mPanel.RemoveWidget(this);
			mPanel = p;
			if (mPanel != null) mPanel.AddWidget(this);
		}
	}

	protected virtual void OnEnable() { mChanged = true; CreatePanel(); }
	protected virtual void OnDisable() { if (mPanel != null) mPanel.RemoveWidget(this); mPanel = null; }
	protected virtual void OnDestroy() { if (mPanel != null) mPanel.RemoveWidget(this); }
}

public class UIPanel : MonoBehaviour
{
	public enum DebugInfo { None, Gizmos, Geometry }

	public bool widgetsAreStatic;
	public bool depthPass;
	public UIDrawCall.Clipping clipping = UIDrawCall.Clipping.None;
	public Vector4 clipRange = Vector4.zero;
	public Vector2 clipSoftness = new Vector2(40f, 40f);
	[SerializeField] float mAlpha = 1f;
	readonly List<UIWidget> mWidgets = new List<UIWidget>();

	/// <summary>Alpha applied over every widget of the panel.</summary>
	public float alpha
	{
		get { return mAlpha; }
		set
		{
			float v = Mathf.Clamp01(value);
			if (mAlpha == v) return;
			mAlpha = v;
			foreach (UIWidget w in mWidgets) if (w != null) w.MarkAsChanged();
		}
	}

	public List<UIWidget> widgets { get { return mWidgets; } }
	public Transform cachedTransform { get { return transform; } }

	/// <summary>How far a rectangle (panel space) must move to sit inside the clipped area; fromBottom keeps a taller one's bottom edge in view.</summary>
	public Vector3 CalculateConstrainOffset(Vector2 min, Vector2 max, bool fromBottom = false)
	{
		float hx = clipRange.z * 0.5f, hy = clipRange.w * 0.5f;
		if (clipping == UIDrawCall.Clipping.None) { hx = Screen.width * 0.5f; hy = Screen.height * 0.5f; }
		Vector2 minArea = new Vector2(clipRange.x - hx, clipRange.y - hy);
		Vector2 maxArea = new Vector2(clipRange.x + hx, clipRange.y + hy);
		if (clipping == UIDrawCall.Clipping.SoftClip)
		{
			minArea.x += clipSoftness.x; minArea.y += clipSoftness.y;
			maxArea.x -= clipSoftness.x; maxArea.y -= clipSoftness.y;
		}
		return NGUIMath.ConstrainRect(min, max, minArea, maxArea, fromBottom);
	}

	public void AddWidget(UIWidget w) { if (w != null && !mWidgets.Contains(w)) mWidgets.Add(w); }
	public void RemoveWidget(UIWidget w) { mWidgets.Remove(w); }

	/// <summary>Collects the widgets below this panel again and marks them changed.</summary>
	public void Refresh()
	{
		foreach (UIWidget w in GetComponentsInChildren<UIWidget>(true))
		{
			if (UIPanel.Find(w.transform) == this) { w.panel = this; AddWidget(w); }
			w.MarkAsChanged();
		}
	}

	public static UIPanel Find(Transform trans) { return Find(trans, false); }

	public static UIPanel Find(Transform trans, bool createIfMissing)
	{
		Transform origin = trans;
		for (; trans != null; trans = trans.parent)
		{
			UIPanel p = trans.GetComponent<UIPanel>();
			if (p != null) return p;
		}
		return createIfMissing && origin != null ? origin.gameObject.AddComponent<UIPanel>() : null;
	}

	void Start() { Refresh(); }
}

public class UIDrawCall : MonoBehaviour
{
	public enum Clipping { None, HardClip, AlphaClip, SoftClip }
}

public class UILabel : UIWidget
{
	public enum Effect { None, Shadow, Outline }
	public enum Overflow { ShrinkContent, ClampContent, ResizeFreely, ResizeHeight }

	[SerializeField] string mText = "";
	[SerializeField] UIFont mFont;
	public int lineWidth;
	public int lineHeight;
	public int maxLineCount;
	public bool multiLine = true;
	public bool supportEncoding = true;
	public bool password;
	public bool shrinkToFit;
	public Effect effectStyle;
	public Color effectColor = Color.black;
	public Vector2 effectDistance = Vector2.one;

	public string text { get { return mText; } set { string v = value ?? ""; if (mText != v) { mText = v; MarkAsChanged(); } } }
	public UIFont font { get { return mFont; } set { mFont = value; MarkAsChanged(); } }

	/// <summary>Printed size in units of the font size: about half an em per character, one unit per line.</summary>
	public override Vector2 relativeSize
	{
		get
		{
			string plain = System.Text.RegularExpressions.Regex.Replace(mText, @"\[[0-9A-Fa-f]{6}\]|\[-\]", "");
			string[] lines = plain.Split('\n');
			int longest = 0;
			foreach (string l in lines) if (l.Length > longest) longest = l.Length;
			return new Vector2(Mathf.Max(longest * 0.5f, 1f), Mathf.Max(lines.Length, 1));
		}
	}
}

public class UISprite : UIWidget
{
	public enum Type { Simple, Sliced, Tiled, Filled }
	public enum FillDirection { Horizontal, Vertical, Radial90, Radial180, Radial360 }

	[SerializeField] UIAtlas mAtlas;
	[SerializeField] string mSpriteName = "";
	[SerializeField] float mFillAmount = 1f;
	public Type type = Type.Simple;
	public FillDirection fillDirection = FillDirection.Radial360;
	public bool invert;

	public UIAtlas atlas { get { return mAtlas; } set { mAtlas = value; MarkAsChanged(); } }
	public string spriteName { get { return mSpriteName; } set { if (mSpriteName != value) { mSpriteName = value; MarkAsChanged(); } } }
	public float fillAmount { get { return mFillAmount; } set { float v = Mathf.Clamp01(value); if (mFillAmount != v) { mFillAmount = v; MarkAsChanged(); } } }
	public override Material material { get { return mAtlas != null ? mAtlas.spriteMaterial : null; } set { } }
}

public class UITexture : UIWidget
{
	[SerializeField] Material mMat;
	[SerializeField] Texture mTex;
	public Rect uvRect = new Rect(0f, 0f, 1f, 1f);

	public override Material material { get { return mMat; } set { mMat = value; MarkAsChanged(); } }
	public override Texture mainTexture { get { return mTex != null ? mTex : (mMat != null ? mMat.mainTexture : null); } set { mTex = value; MarkAsChanged(); } }
}

public class UIAtlas : MonoBehaviour
{
	[System.Serializable]
	public class Sprite
	{
		public string name = "Unity Bug";
		public Rect outer = new Rect(0f, 0f, 1f, 1f);
		public Rect inner = new Rect(0f, 0f, 1f, 1f);
	}

	public Material spriteMaterial;
	public List<Sprite> spriteList = new List<Sprite>();

	public Sprite GetSprite(string name)
	{
		if (string.IsNullOrEmpty(name)) return null;
		foreach (Sprite s in spriteList) if (s.name == name) return s;
		return null;
	}
}

public class UIFont : MonoBehaviour
{
	public Material material;
	public int size = 16;
}
