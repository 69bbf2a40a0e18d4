/*
 * Lists the friend requests this user has sent, in a draggable panel. Awake registers the panel
 * and stacks it for undo, Start empties and rebuilds the list, and Exit hides the panel. The
 * rebuild keeps only requests with user_status 0, sorts them by upt_time and binds rows by index
 * through UpdateItem.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[UIPanelPrefab("Prefabs/UI/Community/Panel_FriendSendedRequest", "Anchor_Center")]
public class UIPanel_FriendSendedRequestList : MonoBehaviour
{
	public GameObject Grid;

	public GameObject DragPanel;

	private List<sended_req_info_v25> sendedList = new List<sended_req_info_v25>();

	private void Awake()
	{
		PanelRoot.Register<UIPanel_FriendSendedRequestList>(this, null);
		UndoRoot.StackPanel<UIPanel_FriendSendedRequestList>(this, false);
	}

	private void Start()
	{
		base.StartCoroutine(this.Coroutine_ReFreshList());
	}

	public IEnumerator Coroutine_ReFreshList()
	{
		yield return base.StartCoroutine(this.Coroutine_DeleteAllList());
		yield return base.StartCoroutine(this.Coroutine_AddList());
		yield break;
	}

	/// <summary>
	/// Skips rows without the item component and indexes past sendedList, so a leftover row index
	/// cannot read out of range.
	/// </summary>
	private void UpdateItem(UIListItem item, int index)
	{
		UIItem_FriendSendedRequest component = item.Target.GetComponent<UIItem_FriendSendedRequest>();
		if (null != component && index < this.sendedList.Count)
		{
			component.sendedRequestInfo = this.sendedList[index];
			component.Update_Info();
		}
	}

	private IEnumerator Coroutine_AddList()
	{
		UIPanel panel = NGUITools.FindInParents<UIPanel>(this.DragPanel);
		bool prevWidgetsAreStatic = panel.widgetsAreStatic;
		panel.widgetsAreStatic = false;
		// Cleared before refilling so a repeated refresh does not duplicate entries.
		this.sendedList.Clear();
		foreach (sended_req_info_v25 info in CommunityManager.instance.FriendSendedRequestList.Values)
		{
			if (info.user_status == 0L)
			{
				this.sendedList.Add(info);
			}
		}
		this.sendedList.Sort(new UIPanel_FriendSendedRequestList.RequestTimeComparer());
		yield return base.StartCoroutine(this.DragPanel.GetComponent<UIDraggablePanel2>().Coroutine_Init(this.sendedList.Count, new UIDraggablePanel2.ChangeIndexDelegate(this.UpdateItem), new WaitForEndOfFrame()));
		while (!this.DragPanel.GetComponent<UIDraggablePanel2>().InitComplete)
		{
			yield return new WaitForEndOfFrame();
		}
		this.Grid.GetComponent<UIGrid>().Reposition();
		this.DragPanel.GetComponent<UIDraggablePanel2>().ResetPosition();
		panel.Refresh();
		panel.widgetsAreStatic = prevWidgetsAreStatic;
		yield break;
	}

	private IEnumerator Coroutine_DeleteAllList()
	{
		this.DragPanel.GetComponent<UIDraggablePanel2>().RemoveAll();
		yield break;
	}

	private void OnClick_Exit()
	{
		// Ignores the click when the touch lock cannot be taken.
		if (!UITouchBlocker.TryLock(string.Empty))
		{
			return;
		}
		PanelRoot.Hide(this);
	}

	/// <summary>
	/// Orders ascending by upt_time, so the oldest update comes first.
	/// </summary>
	private class RequestTimeComparer : IComparer<sended_req_info_v25>
	{
		public int Compare(sended_req_info_v25 lhs, sended_req_info_v25 rhs)
		{
			return lhs.upt_time.CompareTo(rhs.upt_time);
		}
	}
}
