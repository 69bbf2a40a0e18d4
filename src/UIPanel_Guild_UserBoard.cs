/*
 * Shows the guild's board messages in a scrolling list. On start and after each submit, a copy of
 * GuildManager's member list is sorted with GuildInfoComparer_Time_ASC and reduced to members that
 * have a message. The draggable list is then emptied and rebuilt from that copy, and it scrolls to
 * the end when the list holds more than one page of rows. OnSubmit filters the typed text, writes
 * it into the local player's entry, clears the input, waits for the server update and then
 * refreshes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[UIPanelPrefab("Prefabs/UI/Guild/Panel_Guild_UserBoard", "Anchor_Center")]
public class UIPanel_Guild_UserBoard : MonoBehaviour
{
	public UIInput input_Message;
	public GameObject DragPanel;
	public UIGrid Grid;

	List<GuildUserinfo> m_GuildUserinfoList= new List<GuildUserinfo>();
	List<GuildUserinfo> m_GuildUserSortinfoList= new List<GuildUserinfo>();


	void Awake()
	{
		PanelRoot.Register<UIPanel_Guild_UserBoard>(this);

		// The undo stack's close command hides this panel.
		UndoRoot.StackCommand(this, OnClick_Button_Close);
	}

	private void Start()
	{
		StartCoroutine(Coroutine_RefreshGuildUser());
	}

	private void OnClick_Button_Close()
	{
		PanelRoot.Hide(this);
	}

	IEnumerator Coroutine_RefreshGuildUser()
	{
		m_GuildUserinfoList.Clear();
		m_GuildUserSortinfoList.Clear();

		foreach (var item in GuildManager.instance.GuildUserinfoList)
		{
			m_GuildUserSortinfoList.Add(item);
		}

		// Sorting happens on a copy, so the order of GuildManager's own list is left untouched.
		m_GuildUserSortinfoList.Sort(new GuildInfoComparer_Time_ASC());

		foreach (var item in m_GuildUserSortinfoList)
		{
			// Members with a null or empty message are left out of the board.
			if (string.IsNullOrEmpty(item.message))
			{
			}
			else
			{
				m_GuildUserinfoList.Add(item);
			}
		}
		
		yield return StartCoroutine(Coroutine_DeleteAllGuildUserList());
		yield return StartCoroutine(Coroutine_AddGuildUserList());

		// Four rows fill one page. For example, five messages scroll to the end and four do not.
		int pageMaxRow = 4;

		if (pageMaxRow < m_GuildUserinfoList.Count)
		{
			yield return StartCoroutine(Coroutine_ScrollToEnd());
		}
	}

	public IEnumerator Coroutine_ScrollToEnd()
	{
		UIDraggablePanel drag = DragPanel.GetComponent<UIDraggablePanel>();

		Vector4 range = drag.panel.clipRange;
		// Bottom edge of the clip area, taken as its center y minus half its height. For example,
		// y 0 and height 400 give -200.
		float areaY = range.y - drag.panel.clipRange.w * 0.5f;

		// Content for the current drag level
		float contentY = drag.bounds.min.y;

		float RowHeight = Grid.GetComponent<UIGrid>().cellHeight;

		// Set the final position
		drag.MoveRelative(new Vector3(0f, areaY - contentY - RowHeight, 0f));

		yield break;
	}

	void UpdateItem(UIListItem item, int index)
	{
		UIItem_GuildInfo_UserBoard tableguilduserItem = item.Target.GetComponent<UIItem_GuildInfo_UserBoard>();

		if (null != tableguilduserItem && index < m_GuildUserinfoList.Count)
		{
			tableguilduserItem.GuildUserinfo = m_GuildUserinfoList[index];
		}
	}

	IEnumerator Coroutine_AddGuildUserList()
	{
		UIPanel panel = NGUITools.FindInParents<UIPanel>(DragPanel);

		bool widgetsAreStatic = panel.widgetsAreStatic;
		// Widgets must not be static while the list items are created and laid out; the saved
		// value is put back after the refresh.
		panel.widgetsAreStatic = false;

		yield return StartCoroutine(DragPanel.GetComponent<UIDraggablePanel2>().Coroutine_Init(m_GuildUserinfoList.Count, UpdateItem, new WaitForEndOfFrame()));
		
		// Waits frame by frame until the list reports that it is built, so Reposition and
		// ResetPosition see every item.
		while (DragPanel.GetComponent<UIDraggablePanel2>().InitComplete == false)
		{
			yield return new WaitForEndOfFrame();
		}

		Grid.GetComponent<UIGrid>().Reposition();
		DragPanel.GetComponent<UIDraggablePanel2>().ResetPosition();
		
		panel.Refresh();
		panel.widgetsAreStatic = widgetsAreStatic;

		yield break;
	}

	IEnumerator Coroutine_DeleteAllGuildUserList()
	{
		DragPanel.GetComponent<UIDraggablePanel2>().RemoveAll();

		yield break;
	}


	public void OnSubmit()
	{
		string matchMessage = input_Message.text;

		string sendMessage = SlangFilter.instance.ReplaceFiltered(matchMessage, '*');

		// Only the local player's entry is changed, and the loop stops at the first match.
		foreach (GuildUserinfo item in GuildManager.instance.GuildUserinfoList )
		{
			if(item.user_no.Equals(Player_Info.instance.User_no))
			{
				item.message = sendMessage;
				item.last_message_time = System.DateTime.Now;
				break;
			}
		}

		input_Message.text = string.Empty;

		// The input is cleared before the send coroutine starts, so the field is empty while the
		// server call is running.
		StartCoroutine(Coroutine_Submit(sendMessage));
	}

	IEnumerator Coroutine_Submit(string i_Msg)
	{
		yield return StartCoroutine(GuildManager.instance.Coroutine_MESSAGE_UPDATE(i_Msg));
		yield return StartCoroutine(Coroutine_RefreshGuildUser());
	}

}
