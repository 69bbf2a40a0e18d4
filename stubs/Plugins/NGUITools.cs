// Stands for NGUI 2.x's helpers NGUITools and NGUIMath.
using UnityEngine;

public static class NGUITools
{
	/// <summary>Instantiates the prefab (or makes an empty object) under the parent, at the parent's origin and layer.</summary>
	public static GameObject AddChild(GameObject parent) { return AddChild(parent, null); }

	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		GameObject go = prefab != null ? (GameObject)Object.Instantiate(prefab) : new GameObject();
		if (prefab != null) go.name = prefab.name;
		if (parent != null)
		{
			Transform t = go.transform;
			t.parent = parent.transform;
			t.localPosition = prefab != null ? prefab.transform.localPosition : Vector3.zero;
			t.localRotation = prefab != null ? prefab.transform.localRotation : Quaternion.identity;
			t.localScale = prefab != null ? prefab.transform.localScale : Vector3.one;
			go.layer = parent.layer;
		}
		return go;
	}

	public static T FindInParents<T>(GameObject go) where T : Component
	{
		return go == null ? null : FindInParents<T>(go.transform);
	}

	public static T FindInParents<T>(Transform trans) where T : Component
	{
		for (; trans != null; trans = trans.parent)
		{
			T comp = trans.GetComponent<T>();
			if (comp != null) return comp;
		}
		return null;
	}

	public static void SetActive(GameObject go, bool state) { if (go != null) go.SetActive(state); }

	/// <summary>Removes the object from its parent at once, then destroys it at the end of the frame.</summary>
	public static void Destroy(Object obj)
	{
		if (obj == null) return;
		GameObject go = obj as GameObject;
		if (go != null) go.transform.parent = null;
		Object.Destroy(obj);
	}

	public static void DestroyImmediate(Object obj)
	{
		if (obj != null) Object.DestroyImmediate(obj);
	}
}

public static class NGUIMath
{
	/// <summary>The bounds of every widget under child, in root's local space.</summary>
	public static Bounds CalculateRelativeWidgetBounds(Transform root, Transform child)
	{
		UIWidget[] widgets = child.GetComponentsInChildren<UIWidget>();
		if (widgets.Length == 0) return new Bounds(Vector3.zero, Vector3.zero);
		Vector3 vMin = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue);
		Vector3 vMax = new Vector3(float.MinValue, float.MinValue, float.MinValue);
		Matrix4x4 toLocal = root.worldToLocalMatrix;
		foreach (UIWidget w in widgets)
		{
			Vector2 size = w.relativeSize;
			Vector2 offset = w.pivotOffset;
			float x = (offset.x + 0.5f) * size.x, y = (offset.y - 0.5f) * size.y;
			size *= 0.5f;
			Transform t = w.transform;
			for (int i = 0; i < 4; i++)
			{
				Vector3 corner = new Vector3(i < 2 ? x - size.x : x + size.x, (i & 1) == 0 ? y - size.y : y + size.y, 0f);
				Vector3 v = toLocal.MultiplyPoint3x4(t.TransformPoint(corner));
				vMax = Vector3.Max(v, vMax);
				vMin = Vector3.Min(v, vMin);
			}
		}
		var b = new Bounds(vMin, Vector3.zero);
		b.Encapsulate(vMax);
		return b;
	}

	/// <summary>How far the rectangle must move to lie inside the area (or, if larger, to cover it).</summary>
	public static Vector2 ConstrainRect(Vector2 minRect, Vector2 maxRect, Vector2 minArea, Vector2 maxArea, bool fromBottom = false)
	{
		Vector2 offset = Vector2.zero;
		float contentX = maxRect.x - minRect.x, contentY = maxRect.y - minRect.y;
		float areaX = maxArea.x - minArea.x, areaY = maxArea.y - minArea.y;
		if (contentX > areaX) { float diff = contentX - areaX; minArea.x -= diff; maxArea.x += diff; }
		if (contentY > areaY)
		{
			if (fromBottom) return new Vector2(ConstrainX(minRect, maxRect, minArea, maxArea), minArea.y - minRect.y);
			float diff = contentY - areaY; minArea.y -= diff; maxArea.y += diff;
		}
		offset.x = ConstrainX(minRect, maxRect, minArea, maxArea);
		if (minRect.y < minArea.y) offset.y += minArea.y - minRect.y;
		if (maxRect.y > maxArea.y) offset.y -= maxRect.y - maxArea.y;
		return offset;
	}

	static float ConstrainX(Vector2 minRect, Vector2 maxRect, Vector2 minArea, Vector2 maxArea)
	{
		float x = 0f;
		if (minRect.x < minArea.x) x += minArea.x - minRect.x;
		if (maxRect.x > maxArea.x) x -= maxRect.x - maxArea.x;
		return x;
	}

	/// <summary>Moves current toward target by a spring of the given strength over deltaTime.</summary>
	public static Vector3 SpringLerp(Vector3 from, Vector3 to, float strength, float deltaTime)
	{
		if (deltaTime > 1f) deltaTime = 1f;
		float factor = 1f - Mathf.Exp(-strength * deltaTime);
		return from + (to - from) * factor;
	}
}
