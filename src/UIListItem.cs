/*
 * Linked list nodes that pair a data index with a prefab instance whose cUIScrollListBase is
 * pointed back at the node.
 */
using UnityEngine;
using System;

public class ListItemBase
{
	public ListItemBase Prev;
	public ListItemBase Next;

	public ListItemBase()
	{
		Prev = Next = null;
	}
}

public class UIListItem : ListItemBase
{
	public int Index;//實際Index
	public GameObject Target;//itemPrefab

	public UIListItem()
	{
		Index = -1;
		Target = null;
	}

	public void SetIndex(int index)
	{
		// Rebinding happens only when the index actually changes.
		if(Index!=index)
		{
			Index = index;

			if (Target != null)
			{
				cUIScrollListBase script = Target.GetComponent<cUIScrollListBase>();
				script.ListItem = this;
			}
		}
	}
}
