/*
 * Shows another guild's details to a visiting player. Assigning guildInfo fills the labels, mark,
 * buff slots and join button, then starts the member list load through the sort radios. The member
 * list always puts the first grade-1 member at the head, followed by the other members sorted by
 * contribution or attendance. Both radios are disabled while the list reloads. The four buff
 * handlers point the shared description panel at slots 0 to 3 and open it if it is hidden.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[UIPanelPrefab("Prefabs/UI/Guild/Panel_Guild_Visit_Info", "Anchor_Center")]
public class UIPanel_Guild_Visit_Info : MonoBehaviour
{
	/// <summary>
	/// Fixed buff slots from the scene; guild buffs beyond this count are not shown.
	/// </summary>
	public List<Guild_Buff_ButtonInfo> buffList = new List<Guild_Buff_ButtonInfo>();

	public UILabel Label_GuildLeaderName;
	public UILabel Label_GuildName;
	public UILabel Label_GuildLv;
	public UILabel Label_GuildUserCount_Value;

	public GameObject FreeJoinTab;

	public UITextureFromAssetBundle GuildMarkIcon;
	public UITextureFromAssetBundle GuildMarkBack;

	public UILabel Label_GuildIntroduction_value;


	public UIPanel_GuildSkill_Desc Panel_GuildSkill_Desc;


	public GameObject DragPanel;
	public UIGrid Grid;

	public UICheckbox Radio_Sort_Attendance;
	public UICheckbox Radio_Sort_Contribution;

	public UIButton Btn_RequestJoin;

	GuildInfo m_guildInfo;
	List<GuildUserinfo> m_GuildUserinfoList = new List<GuildUserinfo>();
	List<GuildUserinfo> m_GuildUserSortinfoList = new List<GuildUserinfo>();

	/// <summary>
	/// The chosen sort is kept between guildInfo assignments and starts as contribution.
	/// </summary>
	bool Sort_Contribution = true;

	/// <summary>
	/// Assigning a guild redraws the whole panel at once, so the value must not be null.
	/// </summary>
	public GuildInfo guildInfo
	{
		set
		{
			m_guildInfo = value;
			UpdateInfo();
		}
		get
		{
			return m_guildInfo;
		}
	}

	void Awake()
	{
		PanelRoot.Register<UIPanel_Guild_Visit_Info>(this);

		UndoRoot.StackCommand(this, onExit);
	}

    void onExit()
    {
		PanelRoot.Hide(this);
    }

	private void UpdateInfo()
	{
		// Closes any buff description left open from an earlier guild or slot.
		Panel_GuildSkill_Desc.gameObject.SetActive(false);
		
		m_GuildUserinfoList.Clear();
		
		GuildMarkIcon.spriteName = m_guildInfo.mark_icon_index.ToString();
		GuildMarkBack.spriteName = m_guildInfo.markBack_icon_index.ToString();

		Label_GuildName.text = m_guildInfo.guild_name;
		Label_GuildLeaderName.text = m_guildInfo.master_nickName;

		Label_GuildLv.text = "Lv." + m_guildInfo.Lv.ToString();

		Label_GuildIntroduction_value.text = m_guildInfo.introduction_msg;

		Label_GuildUserCount_Value.text = m_guildInfo.member_Count.ToString() + "/" + m_guildInfo.member_CountMax.ToString();

		if (m_guildInfo.free_Join)
		{
			FreeJoinTab.SetActive(true);
		}
		else
		{
			FreeJoinTab.SetActive(false);
		}

		UpdateBuffSkillInfo();

		// Sets the radio that matches the kept sort order, so the list loads once whether or not
		// that radio was already checked.
		if (Sort_Contribution)
		{
			// Checking an unchecked radio fires its click handler, which starts the member list
			// load; when the radio is already checked the load is started here instead.
			if (Radio_Sort_Contribution.isChecked)
				StartCoroutine(Coroutine_Radio_Sort());
			Radio_Sort_Contribution.isChecked = true;
		}
		else
		{
			if (Radio_Sort_Attendance.isChecked)
				StartCoroutine(Coroutine_Radio_Sort());
			Radio_Sort_Attendance.isChecked = true;
		}

		// The join button is enabled only when the player has no guild and no application waiting.
		if (GuildManager.instance.guildBaseInfo.joined_Guild == true)
		{
			Btn_RequestJoin.isEnabled = false;
		}
		else
		{
			if (GuildManager.instance.guildBaseInfo.submmitted_Guild == true)
			{
				Btn_RequestJoin.isEnabled = false;
			}
			else
			{
				Btn_RequestJoin.isEnabled = true;
			}
		}
	}

	private void UpdateBuffSkillInfo()
	{
		// Every slot is hidden first so that slots filled for a guild with more buffs do not stay
		// visible.
		foreach (Guild_Buff_ButtonInfo itemValue in buffList)
		{
			itemValue.buff.SetActive(false);
		}

		for (int i = 0; i < m_guildInfo.guild_BuffList.Count; i++)
		{
			// For example, five guild buffs and four slots fill slots 0 to 3, and the fifth buff
			// is skipped.
			if (i < buffList.Count)
			{
				buffList[i].Index = i;
				buffList[i].buffinfo = m_guildInfo.guild_BuffList[i];

				buffList[i].icon.spriteName = buffList[i].buffinfo.sprite;
				// The level label comes from GuildManager, looked up from the buff's type and
				// first value.
				buffList[i].Lv.text = "Lv." + GuildManager.instance.FindGuildBuffLevel(buffList[i].buffinfo.buff_type, buffList[i].buffinfo.buff_value_1);
				buffList[i].buff.SetActive(true);
			}
		}
	}

	void UpdateItem(UIListItem item, int index)
	{
		UIItem_GuildInfo_User tableguilduserItem = item.Target.GetComponent<UIItem_GuildInfo_User>();

		if (null != tableguilduserItem && index < m_GuildUserinfoList.Count)
		{
			// Marks the item as a visit entry before its member info is assigned.
			tableguilduserItem.IsVisit = true;
			tableguilduserItem.GuildUserinfo = m_GuildUserinfoList[index];
		}
	}


	IEnumerator Coroutine_ReFreshGuildUserList()
	{
		m_GuildUserinfoList.Clear();

		// The server read has to finish before VisitGuildUserinfoList is read below.
		yield return StartCoroutine(GuildManager.instance.Coroutine_Visit_Guild_User_Read_All(m_guildInfo.guild_no));

		foreach (GuildUserinfo item in GuildManager.instance.VisitGuildUserinfoList)
		{
			// Only the first grade-1 member is taken for the head of the list.
			if (item.clanner_grade == 1)
			{
				m_GuildUserinfoList.Add(item);
				break;
			}
		}

		m_GuildUserSortinfoList.Clear();

		// All non-grade-1 members are collected here and sorted after the head entry.
		foreach (GuildUserinfo item in GuildManager.instance.VisitGuildUserinfoList)
		{
			if (item.clanner_grade != 1)
			{
				m_GuildUserSortinfoList.Add(item);
			}
		}

		if (Sort_Contribution)
		{
			m_GuildUserSortinfoList.Sort(new GuildInfoComparer_Contribution());
		}
		else
		{
			m_GuildUserSortinfoList.Sort(new GuildInfoComparer_Attendance());
		}

		foreach (GuildUserinfo item in m_GuildUserSortinfoList)
		{
			m_GuildUserinfoList.Add(item);
		}

		// The old rows are removed before the list is rebuilt with the new count.
		yield return StartCoroutine(Coroutine_DeleteAllGuildUserList());
		yield return StartCoroutine(Coroutine_AddGuildUserList());
		yield break;
	}

	IEnumerator Coroutine_AddGuildUserList()
	{
		UIPanel panel = NGUITools.FindInParents<UIPanel>(DragPanel);

		bool widgetsAreStatic = panel.widgetsAreStatic;
		panel.widgetsAreStatic = false;

		// UpdateItem fills each row from m_GuildUserinfoList by index, so the list must be
		// complete before this call.
		yield return StartCoroutine(DragPanel.GetComponent<UIDraggablePanel2>().Coroutine_Init(m_GuildUserinfoList.Count, UpdateItem, new WaitForEndOfFrame()));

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


	void OnClick_Radio_Sort_Attendance(bool isActive)
	{
		// Radios report both checking and unchecking, so only the newly checked radio acts.
		if (isActive == false)
			return;

		Sort_Contribution = false;

		StartCoroutine(Coroutine_Radio_Sort());
	}
	void OnClick_Radio_Sort_Contribution(bool isActive)
	{
		if (isActive == false)
			return;

		Sort_Contribution = true;

		StartCoroutine(Coroutine_Radio_Sort());
	}

	IEnumerator Coroutine_Radio_Sort()
	{
		// Both radios stay disabled while the list reloads, so a second sort cannot start a reload
		// that runs alongside this one.
		Radio_Sort_Attendance.enabled = false;
		Radio_Sort_Contribution.enabled = false;

		yield return StartCoroutine(Coroutine_ReFreshGuildUserList());

		Radio_Sort_Attendance.enabled = true;
		Radio_Sort_Contribution.enabled = true;
	}

	#region Desc_Event

	void OnClick_Buff_1()
	{
		// Both branches give the panel slot 0's index and buff info. The branches differ only in
		// that a hidden panel is opened afterward.
		if (Panel_GuildSkill_Desc.gameObject.activeSelf)
		{
			foreach (Guild_Buff_ButtonInfo itemValue in buffList)
			{
				if (itemValue.Index == 0)
				{
					Panel_GuildSkill_Desc.Index = itemValue.Index;
					Panel_GuildSkill_Desc.buffInfo = itemValue.buffinfo;
					break;
				}
			}
		}
		else
		{
			foreach (Guild_Buff_ButtonInfo itemValue in buffList)
			{
				if (itemValue.Index == 0)
				{
					Panel_GuildSkill_Desc.Index = itemValue.Index;
					Panel_GuildSkill_Desc.buffInfo = itemValue.buffinfo;
					break;
				}
			}

			Panel_GuildSkill_Desc.gameObject.SetActive(true);
		}
	}

	void OnClick_Buff_2()
	{
		// Same as the slot 0 handler, but for the slot whose Index is 1.
		if (Panel_GuildSkill_Desc.gameObject.activeSelf)
		{
			foreach (Guild_Buff_ButtonInfo itemValue in buffList)
			{
				if (itemValue.Index == 1)
				{
					Panel_GuildSkill_Desc.Index = itemValue.Index;
					Panel_GuildSkill_Desc.buffInfo = itemValue.buffinfo;
					break;
				}
			}
		}
		else
		{
			foreach (Guild_Buff_ButtonInfo itemValue in buffList)
			{
				if (itemValue.Index == 1)
				{
					Panel_GuildSkill_Desc.Index = itemValue.Index;
					Panel_GuildSkill_Desc.buffInfo = itemValue.buffinfo;
					break;
				}
			}

			Panel_GuildSkill_Desc.gameObject.SetActive(true);
		}
	}

	void OnClick_Buff_3()
	{
		// Same as the slot 0 handler, but for the slot whose Index is 2.
		if (Panel_GuildSkill_Desc.gameObject.activeSelf)
		{
			foreach (Guild_Buff_ButtonInfo itemValue in buffList)
			{
				if (itemValue.Index == 2)
				{
					Panel_GuildSkill_Desc.Index = itemValue.Index;
					Panel_GuildSkill_Desc.buffInfo = itemValue.buffinfo;
					break;
				}
			}
		}
		else
		{
			foreach (Guild_Buff_ButtonInfo itemValue in buffList)
			{
				if (itemValue.Index == 2)
				{
					Panel_GuildSkill_Desc.Index = itemValue.Index;
					Panel_GuildSkill_Desc.buffInfo = itemValue.buffinfo;
					break;
				}
			}

			Panel_GuildSkill_Desc.gameObject.SetActive(true);
		}
	}

	void OnClick_Buff_4()
	{
		// Same as the slot 0 handler, but for the slot whose Index is 3.
		if (Panel_GuildSkill_Desc.gameObject.activeSelf)
		{
			foreach (Guild_Buff_ButtonInfo itemValue in buffList)
			{
				if (itemValue.Index == 3)
				{
					Panel_GuildSkill_Desc.Index = itemValue.Index;
					Panel_GuildSkill_Desc.buffInfo = itemValue.buffinfo;
					break;
				}
			}
		}
		else
		{
			foreach (Guild_Buff_ButtonInfo itemValue in buffList)
			{
				if (itemValue.Index == 3)
				{
					Panel_GuildSkill_Desc.Index = itemValue.Index;
					Panel_GuildSkill_Desc.buffInfo = itemValue.buffinfo;
					break;
				}
			}

			Panel_GuildSkill_Desc.gameObject.SetActive(true);
		}
	}
	#endregion

	void OnClick_GuildJoin()
	{
		// Does nothing when the touch lock cannot be taken.
		if (UITouchBlocker.TryLock(string.Empty) == false)
		{
			return;
		}

		string msg = string.Format(LocaleString.Find("Lobby.Guild.RequestJoin"), guildInfo.guild_name);

		// Choosing Request calls OnApplyGuild with this guild's number. Cancel has no callback.
		PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(msg, OnApplyGuild, null, LocaleString.Find("Common.Request"), LocaleString.Find("Common.Cancel"));
	}
	private void OnApplyGuild()
	{
		GuildManager.instance.ApplyGuild(guildInfo.guild_no);
	}
	private void OnClick_Button_Close()
	{
		PanelRoot.Hide(this);
	}

	void OnBtnClick_GuildDetailInfo()
	{
		var panel = PanelRoot.Show<UIPanel_Guild_AttendanceReward>();
		// The reward panel is given GuildManager's VisitGuildInfo, not the guildInfo field of this
		// panel.
		panel.GuildInfo = GuildManager.instance.VisitGuildInfo;
	}
}
