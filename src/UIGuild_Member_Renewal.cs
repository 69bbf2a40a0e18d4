/*
 * Shows guild members in a scrolling list with three tabs: total score, attendance and join
 * requests. Refresh shows the join-waiting tab and its new marker only to the guild master, then
 * checks the total-score tab. Each tab handler calls OnTab, which copies the chosen user list,
 * sorts it for the score tabs, updates the count label and rebuilds the list rows. A static
 * current points to the most recently awoken instance.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIGuild_Member_Renewal : UIPanel_Guild_Info.GuildTabFunction
{
	public enum eTAB_TYPE
	{
		TotalScore,
		Attend,
		JoinWaiting,
	}
	/// <summary>
	/// Set in Awake, so it refers to the last instance that woke.
	/// </summary>
	public static UIGuild_Member_Renewal current;

	[SerializeField] private GameObject m_JoinWaiting;
	[SerializeField] private GameObject m_JoinWaiting_new;
	[SerializeField] private UICheckbox[] m_Tabs;

	[SerializeField]
	private UIDraggablePanel2 m_DraggablePanel;
	[SerializeField]
	private UIPanel m_Panel;
	[SerializeField]
	private UIGrid m_Grid;

	[SerializeField]
	private UILabel				m_Label_GuildMemberCount;

	private List<GuildUserinfo> m_GuildUsers;

	void Awake()
	{
		current = this;
	}

	public override void Refresh()
	{
		m_JoinWaiting.SetActive(GuildManager.instance.guildBaseInfo.isGuild_Master);

		if (GuildManager.instance.IsGuildMaster() == true)
		{
			// The new marker appears only for the master, and only when GuildManager reports a new
			// applicant.
			if (GuildManager.instance.IsExistNewApplicationUser() == true)
			{
				m_JoinWaiting_new.SetActive(true);
			}
			else
			{
				m_JoinWaiting_new.SetActive(false);
			}
		}
		else
		{
			m_JoinWaiting_new.SetActive(false);
		}

		SetTab(eTAB_TYPE.TotalScore);
	}

	public override void SetActive(bool isActive)
	{
		gameObject.SetActive(isActive);
	}

	public void SetTab(eTAB_TYPE eType)
	{
		// Uses the enum value as an index, so m_Tabs must follow enum order: TotalScore 0, Attend
		// 1, JoinWaiting 2. This only marks the checkbox. The list itself is built in OnTab.
		int indexType = (int)eType;
		m_Tabs[indexType].isChecked = true;
	}

	public void OnTab(eTAB_TYPE eType, List<GuildUserinfo> guildUsers)
	{
		// Copied so that sorting and inserting do not change GuildManager's list.
		m_GuildUsers = new List<GuildUserinfo>(guildUsers);

		switch (eType)
		{
			case eTAB_TYPE.TotalScore:
				m_GuildUsers.Sort(new GuildInfoComparer_Contribution());
				// Puts the viewer's own entry at index 0, ahead of the list sorted by
				// contribution.
				m_GuildUsers.Insert(0,	GuildManager.instance.FindGuildUser(Player_Info.instance.User_no));
				m_Label_GuildMemberCount.text = string.Format("{0}/{1}", GuildManager.instance.MyGuildInfo.member_Count, GuildManager.instance.MyGuildInfo.member_CountMax);
				break;

			case eTAB_TYPE.Attend:
				m_GuildUsers.Sort(new GuildInfoComparer_Attendance());
				m_GuildUsers.Insert(0, GuildManager.instance.FindGuildUser(Player_Info.instance.User_no));
				m_Label_GuildMemberCount.text = string.Format("{0}/{1}", GuildManager.instance.MyGuildInfo.member_Count, GuildManager.instance.MyGuildInfo.member_CountMax);
				break;

			case eTAB_TYPE.JoinWaiting:
				// The join-request tab shows only the applicant count and is not sorted.
				m_Label_GuildMemberCount.text = string.Format("{0}", GuildManager.instance.ApplicationUserinfoList.Count);
				break;
		}

		StartCoroutine(Coroutine_RefreshGuildMember());
	}

	void OnTab_Weekly_Score(bool isChecked)
	{
	}

	void OnTab_Total_Score(bool isChecked)
	{
		// Unchecked events are ignored, so only the tab being selected rebuilds the list.
		if(isChecked == false)
			return;

		OnTab(eTAB_TYPE.TotalScore, GuildManager.instance.GuildUserinfoList);
	}

	void OnTab_Attendence_Score(bool isChecked)
	{
		if(isChecked == false)
			return;

		OnTab(eTAB_TYPE.Attend, GuildManager.instance.GuildUserinfoList);
	}

	void OnTab_Join_Waiting(bool isChecked)
	{
		if(isChecked == false)
			return;

		OnTab(eTAB_TYPE.JoinWaiting, GuildManager.instance.ApplicationUserinfoList);
	}

	private IEnumerator Coroutine_RefreshGuildMember()
	{
		bool widgetsAreStatic = m_Panel.widgetsAreStatic;
		m_Panel.widgetsAreStatic = false;

		m_DraggablePanel.RemoveAll();

		yield return StartCoroutine(m_DraggablePanel.Coroutine_Init(m_GuildUsers.Count, OnUpdateItem_Member, new WaitForEndOfFrame()));
		while (m_DraggablePanel.InitComplete == false)
		{
			yield return new WaitForEndOfFrame();
		}

		m_Grid.Reposition();
		m_DraggablePanel.ResetPosition();
		m_Panel.Refresh();

		m_Panel.widgetsAreStatic = widgetsAreStatic;
	}

	void OnUpdateItem_Member(UIListItem listItem, int index)
	{
		UIItem_GuildInfo_User info = listItem.Target.GetComponent<UIItem_GuildInfo_User>();
		// Each row also gets the draggable panel that contains it.
		info.GuildUserinfo = m_GuildUsers[index];
		info.DraggablePanel = m_DraggablePanel;
	}
}
