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

	public Color color { get { return mColor; } set { mColor = value; } }
	public float alpha { get { return mColor.a; } set { Color c = mColor; c.a = value; color = c; } }
	/// <summary>Alpha as drawn: the widget's own alpha times its panel's.</summary>
	public float finalAlpha { get { UIPanel p = panel; return p != null ? mColor.a * p.alpha : mColor.a; } }
	public Pivot pivot { get { return mPivot; } set { mPivot = value; } }
	public int depth { get { return mDepth; } set { mDepth = value; } }
	public UIPanel panel { get { if (mPanel == null) CreatePanel(); return mPanel; } set { mPanel = value; } }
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

	/// <summary>Asks for the geometry to be rebuilt; nothing is drawn here, so there is none.</summary>
	public virtual void MarkAsChanged() { }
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

	protected virtual void OnEnable() { CreatePanel(); }
	protected virtual void OnDisable() { if (mPanel != null) mPanel.RemoveWidget(this); mPanel = null; }
	protected virtual void OnDestroy() { if (mPanel != null) mPanel.RemoveWidget(this); }
}

public class UIPanel : MonoBehaviour
{
	public bool widgetsAreStatic;
	public UIDrawCall.Clipping clipping = UIDrawCall.Clipping.None;
	public Vector4 clipRange = Vector4.zero;
	public Vector2 clipSoftness = new Vector2(40f, 40f);
	[SerializeField] float mAlpha = 1f;
	readonly List<UIWidget> mWidgets = new List<UIWidget>();

	/// <summary>Alpha applied over every widget of the panel.</summary>
	public float alpha
	{
		get { return mAlpha; }
		set { mAlpha = Mathf.Clamp01(value); }
	}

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

	/// <summary>Collects the widgets below this panel (and under no nearer panel) again.</summary>
	public void Refresh()
	{
		mWidgets.RemoveAll(w => w == null);
		foreach (UIWidget w in GetComponentsInChildren<UIWidget>(true))
			if (UIPanel.Find(w.transform) == this) { w.panel = this; AddWidget(w); }
	}

	/// <summary>The nearest panel at or above the transform.</summary>
	public static UIPanel Find(Transform trans)
	{
		for (; trans != null; trans = trans.parent)
		{
			UIPanel p = trans.GetComponent<UIPanel>();
			if (p != null) return p;
		}
		return null;
	}

	void Start() { Refresh(); }
}

public class UIDrawCall : MonoBehaviour
{
	public enum Clipping { None, HardClip, AlphaClip, SoftClip }
}

public class UILabel : UIWidget
{
	[SerializeField] string mText = "";
	[SerializeField] UIFont mFont;

	public string text { get { return mText; } set { mText = value ?? ""; } }
	public UIFont font { get { return mFont; } set { mFont = value; } }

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

	[SerializeField] UIAtlas mAtlas;
	[SerializeField] string mSpriteName = "";
	[SerializeField] float mFillAmount = 1f;
	public Type type = Type.Simple;

	public UIAtlas atlas { get { return mAtlas; } set { mAtlas = value; } }
	public string spriteName { get { return mSpriteName; } set { mSpriteName = value; } }
	public float fillAmount { get { return mFillAmount; } set { mFillAmount = Mathf.Clamp01(value); } }
	public override Material material { get { return mAtlas != null ? mAtlas.spriteMaterial : null; } set { } }
	/// <summary>Whether the atlas holds a sprite of this name.</summary>
	public bool isValid { get { return mAtlas != null && mAtlas.GetSprite(mSpriteName) != null; } }
}

public class UITexture : UIWidget
{
	[SerializeField] Material mMat;
	[SerializeField] Texture mTex;
	public Rect uvRect = new Rect(0f, 0f, 1f, 1f);

	public override Material material { get { return mMat; } set { mMat = value; } }
	public override Texture mainTexture { get { return mTex != null ? mTex : (mMat != null ? mMat.mainTexture : null); } set { mTex = value; } }
}

public class UIAtlas : MonoBehaviour
{
	[System.Serializable]
	public class Sprite
	{
		public string name = "";
		public Rect outer = new Rect(0f, 0f, 1f, 1f);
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
