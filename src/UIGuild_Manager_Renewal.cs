/*
 * Builds the guild management tab, which shows different controls to the guild master, the
 * sub-master and ordinary members. A refresh runs one frame later and fills three areas in turn:
 * the role-based admin controls, the buff slots and the member list. Button handlers send changes
 * through GuildManager coroutines and then re-read MyGuildInfo to update the toggle buttons, often
 * with a loading panel shown while waiting. A dormant-master prompt is offered at most once while
 * GuildManager's Onedaycheck_Dormancy flag stays set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIGuild_Manager_Renewal : UIPanel_Guild_Info.GuildTabFunction
{
	[SerializeField]	private UIDraggablePanel	m_DraggablePanel_Manage;
	[SerializeField]	private UIPanel				m_Panel_Manage;
	[SerializeField]	private UIGrid				m_Grid_Manage;
	[SerializeField]	private GameObject			m_GuildLevelUp;
	[SerializeField]	private GameObject			m_GuildFreeJoin;
	[SerializeField]	private GameObject			m_GuildDismiss;
	[SerializeField]	private GameObject			m_GuildAllowDelegate;
	[SerializeField]	private GameObject			m_GuildWithdraw;

	[SerializeField]	private UILabel				m_Label_GuildLevel;
	[SerializeField]	private GameObject			m_Btn_GuildFreeJoin_Allow;
	[SerializeField]	private GameObject			m_Btn_GuildFreeJoin_Refused;
	[SerializeField]	private GameObject			m_Btn_GuildMasterAllow;
	[SerializeField]	private GameObject			m_Btn_GuildMasterRefused;
	[SerializeField]	private UIInput				m_Input_GuildIntro;
	[SerializeField]	private GameObject			m_Btn_GuildIntro;
	[SerializeField]	private UIInput				m_Input_GuildNotice;
	[SerializeField]	private GameObject			m_Btn_GuildNotice;
	[SerializeField]	private GameObject			m_Btn_EditSkill;
	[SerializeField]	private UIIcon_GuildBuff[]	m_GuildBuff;
	
	[SerializeField]	private UIDraggablePanel2	m_DraggablePanel_Member;
	[SerializeField]	private UIPanel				m_Panel_Member;
	[SerializeField]	private UIGrid				m_Grid_Member;

	[SerializeField]	private UILabel				m_label_memeber_title;

	[SerializeField]	private UIPanel_GuildSkill_Desc 	m_Panel_GuildBuffDesc;


	/// <summary>
	/// Rows of the member list. When the viewer is guild master it holds every member who is not
	/// the master; otherwise it holds only members flagged IsGuildAdmin.
	/// </summary>
	private List<GuildUserinfo>		m_GuildUser_ExpectMaster = new List<GuildUserinfo>();


	public override void Refresh()
	{
		StartCoroutine(Coroutine_Refresh());
	}

	private IEnumerator Coroutine_Refresh()
	{
		// Waits one frame, so the Init calls run on the frame after Refresh.
		yield return null;

		InitAdmin();
		InitGuildBuff();
		// Only starts its own coroutine, so the manage grid below is repositioned before the
		// member list has finished building.
		InitGuildMember();

		m_Grid_Manage.Reposition();
		m_DraggablePanel_Manage.ResetPosition();
		m_Panel_Manage.Refresh();

		// Runs after the panels are laid out, because it may open a confirmation dialog over them.
		MasterDormancyProcess();
	}

	public override void SetActive(bool isActive)
	{
		gameObject.SetActive(isActive);
	}

	void InitAdmin()
	{
		// Every role-dependent control is hidden first, so each branch below only needs to switch
		// on what that role may use.
		m_GuildLevelUp.SetActive(false);
		m_GuildFreeJoin.SetActive(false);
		m_GuildDismiss.SetActive(false);
		m_GuildAllowDelegate.SetActive(false);
		m_GuildWithdraw.SetActive(false);

		m_Btn_GuildIntro.SetActive(false);
		m_Btn_GuildNotice.SetActive(false);
		m_Btn_EditSkill.SetActive(false);
		if (GuildManager.instance.guildBaseInfo.isGuild_Master)
		{
			m_GuildLevelUp.SetActive(true);
			m_GuildFreeJoin.SetActive(true);
			m_GuildDismiss.SetActive(true);

			m_Btn_GuildIntro.SetActive(true);
			m_Btn_GuildNotice.SetActive(true);
			m_Btn_EditSkill.SetActive(true);

			// Exactly one of the Allow/Refused pair is shown, chosen by the current free_Join
			// flag.
			m_Btn_GuildFreeJoin_Allow.SetActive(GuildManager.instance.MyGuildInfo.free_Join);
			m_Btn_GuildFreeJoin_Refused.SetActive(!GuildManager.instance.MyGuildInfo.free_Join);

			m_label_memeber_title.text = LocaleString.Find("Lobby.Guild.Manager.MemberTitle1");
		}
		else if (GuildManager.instance.guildBaseInfo.isGuild_SubMaster)
		{
			m_GuildLevelUp.SetActive(true);
			m_GuildFreeJoin.SetActive(true);
			m_GuildAllowDelegate.SetActive(true);
			m_GuildWithdraw.SetActive(true);

			m_Btn_GuildIntro.SetActive(true);
			m_Btn_GuildNotice.SetActive(true);
			m_Btn_EditSkill.SetActive(true);

			m_Btn_GuildFreeJoin_Allow.SetActive(GuildManager.instance.MyGuildInfo.free_Join);
			m_Btn_GuildFreeJoin_Refused.SetActive(!GuildManager.instance.MyGuildInfo.free_Join);

			m_Btn_GuildMasterAllow.SetActive(GuildManager.instance.MyGuildInfo.delegate_Master);
			m_Btn_GuildMasterRefused.SetActive(!GuildManager.instance.MyGuildInfo.delegate_Master);

			m_label_memeber_title.text = LocaleString.Find("Lobby.Guild.Manager.MemberTitle2");
		}
		else
		{
			// Members who are neither master nor sub-master only get the delegate setting and
			// withdraw.
			m_GuildAllowDelegate.SetActive(true);
			m_GuildWithdraw.SetActive(true);

			m_Btn_GuildMasterAllow.SetActive(GuildManager.instance.MyGuildInfo.delegate_Master);
			m_Btn_GuildMasterRefused.SetActive(!GuildManager.instance.MyGuildInfo.delegate_Master);

			m_label_memeber_title.text = LocaleString.Find("Lobby.Guild.Manager.MemberTitle2");
		}
		
		m_Label_GuildLevel.text = GuildManager.instance.MyGuildInfo.Lv.ToString();
		m_Input_GuildIntro.text = GuildManager.instance.MyGuildInfo.introduction_msg;
		m_Input_GuildNotice.text = GuildManager.instance.MyGuildInfo.notice_msg;
	}

	public void InitGuildBuff()
	{
		// Slots beyond the buff count are cleared with index -1 and hidden. For example, 5 slots
		// and 3 buffs show slots 0 to 2 and hide slots 3 and 4.
		for (int i = 0; i < m_GuildBuff.Length; ++i)
		{
			if (i < GuildManager.instance.MyGuildInfo.guild_BuffList.Count)
			{
				m_GuildBuff[i].gameObject.SetActive(true);
				m_GuildBuff[i].SettingDatas(i, GuildManager.instance.MyGuildInfo.guild_BuffList[i]);
			}
			else
			{
				m_GuildBuff[i].SettingDatas(-1, null);
				m_GuildBuff[i].gameObject.SetActive(false);
			}
		}
	}

	public void InitGuildMember()
	{
		StartCoroutine(Coroutine_RefreshGuildMember());
	}

	void OnBtnClick_GuildLevelup()
	{
		// Stops when TryLock returns false. The same guard is used by the other buttons that open
		// panels.
		if (!UITouchBlocker.TryLock(string.Empty))
			return;

		if (GuildManager.instance.IsMyGuildMaxLevel() == true)
		{
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.Guild.GuildLvUp.Max"), null);
		}
		else
		{
			// Rebuilds the whole tab once the level-up panel has finished hiding.
			PanelRoot.Show<UIPanel_GuildLvUp>().GetComponent<ShowHidePanel>().onHideFinished = this.Refresh;
		}
	}

	void OnBtnClick_GuildFreeJoin()
	{
		StartCoroutine(Coroutine_GuildFreeJoin());
	}

	private IEnumerator Coroutine_GuildFreeJoin()
	{
		// Inverts the current setting. need_accept is 0 when joining becomes free, so free_Join
		// false gives freeJoin true and need_accept 0.
		bool freeJoin = !GuildManager.instance.MyGuildInfo.free_Join;
		byte need_accept = (byte)(freeJoin ? 0 : 1);
		// Sends the existing intro and notice back unchanged, so that only the join setting
		// changes.
		string comment = GuildManager.instance.MyGuildInfo.introduction_msg;
		string notice = GuildManager.instance.MyGuildInfo.notice_msg;

		yield return StartCoroutine(GuildManager.instance.Coroutine_Guild_Info_Update(comment, notice, need_accept));

		// Reads the flag after the update finishes, so the buttons show what the manager holds and
		// not the value that was requested.
		m_Btn_GuildFreeJoin_Allow.SetActive(GuildManager.instance.MyGuildInfo.free_Join);
		m_Btn_GuildFreeJoin_Refused.SetActive(!GuildManager.instance.MyGuildInfo.free_Join);
	}

	void OnBtnClick_GuildDestroy()
	{
		if (!UITouchBlocker.TryLock(string.Empty))
			return;

		PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(LocaleString.Find("Lobby.Guild.Destroy.Apply"), OnCallback_GuildDestroy, null);
	}

	void OnCallback_GuildDestroy()
	{
		StartCoroutine(Coroutine_GuildDestroy());
	}

	IEnumerator Coroutine_GuildDestroy()
	{
		PanelRoot.Show<UIPanel_SyncLoading>();

		yield return StartCoroutine(GuildManager.instance.Coroutine_GuildDestroy());

		// The guild info panel is closed only on success. The loading panel is hidden in both
		// cases.
		if (true == GuildManager.instance.ServerReadOK)
		{
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.Guild.Destroy.OK"), null);
			PanelRoot.Hide<UIPanel_Guild_Info>();
		}

		PanelRoot.Hide<UIPanel_SyncLoading>();
	}
	
	void OnBtnClick_GuildMasterAllow()
	{
        StartCoroutine(Coroutine_GuildMasterAllow());
	}

    IEnumerator Coroutine_GuildMasterAllow()
    {
        PanelRoot.Show<UIPanel_SyncLoading>();

		// Inverts delegate_Master. veto is 0 when delegation becomes allowed and 1 when it becomes
		// refused.
		bool allowMaster = !GuildManager.instance.MyGuildInfo.delegate_Master;
		byte veto = (byte)(allowMaster ? 0 : 1);
            
		yield return StartCoroutine(GuildManager.instance.Coroutine_GuildUser_Info_Update(veto));

		m_Btn_GuildMasterAllow.SetActive(GuildManager.instance.MyGuildInfo.delegate_Master);
		m_Btn_GuildMasterRefused.SetActive(!GuildManager.instance.MyGuildInfo.delegate_Master);

        PanelRoot.Hide<UIPanel_SyncLoading>();
	}

	void OnBtnClick_GuildWithdraw()
	{
		if (!UITouchBlocker.TryLock(string.Empty))
			return;

		PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(LocaleString.Find("Lobby.Guild.Withdrawal.Apply"), OnCallback_GuildWithdraw, null);
	}

	void OnCallback_GuildWithdraw()
	{
		StartCoroutine(Coroutine_GuildWithdraw());
	}

	IEnumerator Coroutine_GuildWithdraw()
	{
		PanelRoot.Show<UIPanel_SyncLoading>();

		yield return StartCoroutine(GuildManager.instance.Coroutine_GuildWithdrawal());

		// On success it hides the loading panel before breaking out. Otherwise it hides it at the
		// end.
		if (true == GuildManager.instance.ServerReadOK)
		{
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.Guild.Withdrawal.OK"), null);
			PanelRoot.Hide<UIPanel_Guild_Info>();

			PanelRoot.Hide<UIPanel_SyncLoading>();
			yield break;
		}

		PanelRoot.Hide<UIPanel_SyncLoading>();
	}


	void OnBtnClick_GuildIntro_Modify()
	{
		m_Input_GuildIntro.selected = true;
	}

	void OnSubmit_GuildIntro(string text)
	{
		// Text longer than 50 characters is rejected before it is filtered or sent.
		if(text.Length > 50)
		{
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.Guild.Introduction.Wanning"), null);
			return;
		}
		// Flagged words are replaced with '*'. The filtered text is written back into the input
		// and is also the text that gets sent.
		string slangChecked = SlangFilter.instance.ReplaceFiltered(text, '*');
		m_Input_GuildIntro.text = slangChecked;
		StartCoroutine(Coroutine_GuildIntro(slangChecked));
	}

	IEnumerator Coroutine_GuildIntro(string text)
	{
		PanelRoot.Show<UIPanel_SyncLoading>();

		// Derived from the current free_Join flag so that the join setting is kept, with 0 meaning
		// free join.
		byte need_accept = (byte)(GuildManager.instance.MyGuildInfo.free_Join ? 0 : 1);
		string notice = GuildManager.instance.MyGuildInfo.notice_msg;

		yield return StartCoroutine(GuildManager.instance.Coroutine_Guild_Info_Update(text, notice, need_accept));

		PanelRoot.Hide<UIPanel_SyncLoading>();
	}


	void OnBtnClick_GuildNotice_Modify()
	{
		m_Input_GuildNotice.selected = true;
	}

	void OnSubmit_GuildNotice(string text)
	{
		// The notice has no length check here. Filtering happens inside the coroutine after the
		// loading panel is shown.
		StartCoroutine(Coroutine_GuildNotice(text));
	}

	IEnumerator Coroutine_GuildNotice(string text)
	{
		PanelRoot.Show<UIPanel_SyncLoading>();

		byte need_accept = (byte)(GuildManager.instance.MyGuildInfo.free_Join ? 0 : 1);
		string intro = GuildManager.instance.MyGuildInfo.introduction_msg;

		string	slangChecked = SlangFilter.instance.ReplaceFiltered(text, '*');
		m_Input_GuildNotice.text = slangChecked;

		yield return StartCoroutine(GuildManager.instance.Coroutine_Guild_Info_Update(intro, slangChecked, need_accept));

		PanelRoot.Hide<UIPanel_SyncLoading>();
	}

	

	void OnBtnClick_SkillModify()
	{
		if (!UITouchBlocker.TryLock(string.Empty))
			return;

		// Only the buff slots are rebuilt when the skill panel hides.
		PanelRoot.Show<UIPanel_Guild_Skill_Info>().GetComponent<ShowHidePanel>().onHideFinished = InitGuildBuff;
	}


	IEnumerator Coroutine_RefreshGuildMember()
	{
		m_DraggablePanel_Member.RemoveAll();

		// widgetsAreStatic is turned off while the rows are rebuilt and restored to its saved
		// value at the end.
		bool widgetsAreStatic = m_Panel_Member.widgetsAreStatic;
		m_Panel_Member.widgetsAreStatic = false;

		m_GuildUser_ExpectMaster.Clear();
		for (int i = 0; i < GuildManager.instance.GuildUserinfoList.Count; i++)
		{
			// Uses IsGuildMaster() for the viewer and the user's IsGuildMaster or IsGuildAdmin for
			// each row.
			if (GuildManager.instance.IsGuildMaster())
			{
				if (!GuildManager.instance.GuildUserinfoList[i].IsGuildMaster)
				{
					m_GuildUser_ExpectMaster.Add(GuildManager.instance.GuildUserinfoList[i]);
				}
			}
			else
			{
				if (GuildManager.instance.GuildUserinfoList[i].IsGuildAdmin)
				{
					m_GuildUser_ExpectMaster.Add(GuildManager.instance.GuildUserinfoList[i]);
				}
			}
		}

		
		// Creates one row per collected user and fills each through OnUpdateItem_GuildMember. It
		// then polls InitComplete at the end of each frame before laying out.
		yield return StartCoroutine(m_DraggablePanel_Member.Coroutine_Init(m_GuildUser_ExpectMaster.Count, OnUpdateItem_GuildMember, new WaitForEndOfFrame()));
		while (m_DraggablePanel_Member.InitComplete == false)
		{
			yield return new WaitForEndOfFrame();
		}
		
		m_Grid_Member.Reposition();
		m_DraggablePanel_Member.ResetPosition();
		m_Panel_Member.Refresh();

		m_Panel_Member.widgetsAreStatic = widgetsAreStatic;
	}
	
	void OnUpdateItem_GuildMember(UIListItem listItem, int index)
	{
		UIItem_GuildInfo_User info = listItem.Target.GetComponent<UIItem_GuildInfo_User>();

		// Rows without UIItem_GuildInfo_User are skipped. The index refers to
		// m_GuildUser_ExpectMaster.
		if (info != null)
		{
			info.GuildUserinfo = m_GuildUser_ExpectMaster[index];
		}
	}

	void OnClick_GuildSkill(int index)
	{
		// The index must be valid for both the buff list and the slot array before the description
		// panel opens with that slot's BuffInfo.
		if (index < 0 || index >= GuildManager.instance.MyGuildInfo.guild_BuffList.Count)
			return;

		if (index < 0 || index >= m_GuildBuff.Length)
			return;

		m_Panel_GuildBuffDesc.gameObject.SetActive(true);
		m_Panel_GuildBuffDesc.Index = index;
		m_Panel_GuildBuffDesc.buffInfo = m_GuildBuff[index].BuffInfo;
	}

	void OnClick_GuildSkill_1()
	{
		// The five button handlers map to slot indices 0 to 4.
		OnClick_GuildSkill(0);
	}

	void OnClick_GuildSkill_2()
	{
		OnClick_GuildSkill(1);
	}

	void OnClick_GuildSkill_3()
	{
		OnClick_GuildSkill(2);
	}

	void OnClick_GuildSkill_4()
	{
		OnClick_GuildSkill(3);
	}

	void OnClick_GuildSkill_5()
	{
		OnClick_GuildSkill(4);
	}


	private void MasterDormancyProcess()
	{
		// The steps run in a fixed order: delegation must be enabled, then the session flag is
		// checked and set, then dormancy is tested. The flag is set even when the master turns out
		// not to be dormant, so the test also runs only once while the flag stays set.
		if (GuildManager.instance.MyGuildInfo.delegate_Master == false)
			return;

		if (GuildManager.instance.Onedaycheck_Dormancy == true) 
			return;
		GuildManager.instance.Onedaycheck_Dormancy = true;

		if (GuildManager.instance.IsMasterDormancy () == false)
			return;

		PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(LocaleString.Find("Lobby.Guild.Guild.MasterDormancyMsg1"), OnCallback_YesClick_MasterDormancy, null, LocaleString.Find("Lobby.Guild.Delegate"), LocaleString.Find("Common.Cancel"));
	}

	private void OnCallback_YesClick_MasterDormancy()
	{
		// Dormancy is checked again at click time, and a message is shown if delegation is no
		// longer possible.
		if(GuildManager.instance.IsMasterDormancy() == true)
		{
			// Started through RootScript and not through this component's StartCoroutine.
			RootScript.StartRootCoroutine(GuildManager.instance.Coroutine_Delegate_DormancyMaster());
			return;
		}
		else
		{
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.Guild.Guild.DontDelegate"), null);
		}
	}

	private bool IsOnedayCheck_MasterDormancy()
	{
		// Compares the stored text with today's date in the short date format "d". It returns true
		// and saves today's date only on the first call of a given day.
		string lastTime = PlayerPrefs.GetString("GUILD_MASTER_DORMANCY");
		if (lastTime.Equals(System.DateTime.Now.Date.ToString("d")) == true)
			return false;

		PlayerPrefs.SetString("GUILD_MASTER_DORMANCY", System.DateTime.Now.Date.ToString("d"));
		PlayerPrefs.Save();
		return true;
	}	
}
