using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A recycling list on a draggable panel. Coroutine_Init makes only as many rows (copies of
/// TemplatePrefab under Grid) as fill the clipped view plus one spare line; as the content scrolls,
/// rows that leave the view are moved to the free cells and handed their new data index through
/// the ChangeIndexDelegate. Cells follow the Grid's arrangement, cell size and maxPerLine.
/// </summary>
public class UIDraggablePanel2 : UIDraggablePanel
{
	public delegate void ChangeIndexDelegate(UIListItem item, int index);

	public GameObject TemplatePrefab;
	public UIGrid Grid;

	readonly List<UIListItem> items = new List<UIListItem>();
	ChangeIndexDelegate onChangeIndex;
	int itemCount;
	bool initComplete;

	public bool InitComplete { get { return initComplete; } }
	public int GetItemCount() { return items.Count; }
	public UIListItem GetItem(int i) { return i >= 0 && i < items.Count ? items[i] : null; }

	// Lines run down the panel for a horizontal grid with maxPerLine, across it otherwise.
	bool Vertical { get { return (Grid.arrangement == UIGrid.Arrangement.Horizontal) == (Grid.maxPerLine > 0); } }
	int PerLine { get { return Grid.maxPerLine > 0 ? Grid.maxPerLine : 1; } }
	float LineSize { get { return Vertical ? Grid.cellHeight : Grid.cellWidth; } }

	public IEnumerator Coroutine_Init(int count, ChangeIndexDelegate changeIndex, YieldInstruction wait)
	{
		initComplete = false;
		if (Grid == null) Grid = GetComponentInChildren<UIGrid>();
		RemoveAll();
		itemCount = count;
		onChangeIndex = changeIndex;

		int rows = Mathf.Min(count, RowsInView());
		UIListItem prev = null;
		for (int i = 0; i < rows; i++)
		{
			GameObject go = NGUITools.AddChild(Grid.gameObject, TemplatePrefab);
			go.SetActive(true);
			UIListItem item = new UIListItem();
			item.Target = go;
			item.Prev = prev;
			if (prev != null) prev.Next = item;
			items.Add(item);
			Place(item, i);
			prev = item;
		}
		if (wait != null) yield return wait;
		initComplete = true;
	}

	public void RemoveAll()
	{
		foreach (UIListItem item in items)
			if (item.Target != null) NGUITools.Destroy(item.Target);
		items.Clear();
		itemCount = 0;
	}

	int RowsInView()
	{
		float view = Vertical ? panel.clipRange.w : panel.clipRange.z;
		if (view <= 0f || LineSize <= 0f) return itemCount;
		return (Mathf.CeilToInt(view / LineSize) + 1) * PerLine;
	}

	Vector3 CellPosition(int index)
	{
		int a = Grid.maxPerLine > 0 ? index % Grid.maxPerLine : index;
		int b = Grid.maxPerLine > 0 ? index / Grid.maxPerLine : 0;
		return Grid.arrangement == UIGrid.Arrangement.Horizontal
			? new Vector3(Grid.cellWidth * a, -Grid.cellHeight * b, 0f)
			: new Vector3(Grid.cellWidth * b, -Grid.cellHeight * a, 0f);
	}

	void Place(UIListItem item, int index)
	{
		Vector3 pos = CellPosition(index);
		pos.z = item.Target.transform.localPosition.z;
		item.Target.transform.localPosition = pos;
		item.SetIndex(index);
		if (onChangeIndex != null) onChangeIndex(item, index);
	}

	/// <summary>The whole list's extent, rows not made yet included, in the panel's space.</summary>
	public override Bounds bounds
	{
		get
		{
			Bounds b = base.bounds;
			if (Grid == null || itemCount == 0) return b;
			Vector3 half = new Vector3(Grid.cellWidth * 0.5f, Grid.cellHeight * 0.5f, 0f);
			Transform g = Grid.transform;
			Vector3 first = CellPosition(0), last = CellPosition(itemCount - 1);
			if (items.Count == 0) b = new Bounds(transform.InverseTransformPoint(g.TransformPoint(first)), Vector3.zero);
			b.Encapsulate(transform.InverseTransformPoint(g.TransformPoint(first - new Vector3(half.x, -half.y, 0f))));
			b.Encapsulate(transform.InverseTransformPoint(g.TransformPoint(last + new Vector3(half.x, -half.y, 0f))));
			return b;
		}
	}

	void LateUpdate()
	{
		if (!initComplete || Grid == null || items.Count == 0 || items.Count >= itemCount) return;

		// The first line that shows at the top (or left) edge of the clipped view.
		Vector4 cr = panel.clipRange;
		Vector3 edge = Vertical ? new Vector3(cr.x, cr.y + cr.w * 0.5f, 0f) : new Vector3(cr.x - cr.z * 0.5f, cr.y, 0f);
		Vector3 inGrid = Grid.transform.InverseTransformPoint(transform.TransformPoint(edge));
		float along = Vertical ? -inGrid.y : inGrid.x;
		int lines = (itemCount + PerLine - 1) / PerLine, poolLines = items.Count / PerLine;
		int firstLine = Mathf.Clamp(Mathf.FloorToInt((along + LineSize * 0.5f) / LineSize), 0, Mathf.Max(0, lines - poolLines));
		int from = firstLine * PerLine, to = Mathf.Min(itemCount, from + items.Count);

		var shown = new HashSet<int>();
		foreach (UIListItem item in items) if (item.Index >= from && item.Index < to) shown.Add(item.Index);
		int next = from;
		foreach (UIListItem item in items)
		{
			if (item.Index >= from && item.Index < to) continue;
			while (next < to && shown.Contains(next)) next++;
			if (next >= to) break;
			shown.Add(next);
			Place(item, next);
		}
	}
}
