/*
 * Guild main window with five tabs and a chat button. On show, the begin coroutine re-reads from
 * the server each guild data set whose GuildActionReceiver flag is pending. It refreshes guild
 * info when the shop allows it, then updates the join-waiting mark. After showing, the finished
 * coroutine requests today's attendance and reward for a user who has not attended, and the
 * MyGuild tab is checked. The OnCheck_ handlers route each checkbox change to OnTab, which
 * activates and refreshes the matching tab function.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

[UIPanelPrefab("Prefabs/UI/Guild/Panel_Guild_Info", "Anchor_Center")]
public class UIPanel_Guild_Info : MonoBehaviour
{
	public GameObject JoinWaitingNew;
	public GameObject sprite_beta;	// 베타버전표시 레이블
	
	/// <summary>
	/// Values double as indexes into m_tabs and m_tab_funcs, so both arrays must follow this order.
	/// </summary>
	public enum eTAB_INDEX
	{
		MyGuild = 0,
		Shop,
		Search,
		Member,
		Manager
	}
	
	[SerializeField] private UICheckbox[] m_tabs;
	
	/// <summary>
	/// Each tab's content implements this pair. OnTab calls SetActive on every check change, and
	/// calls Refresh only on activation.
	/// </summary>
	[System.Serializable]
	public abstract class GuildTabFunction : MonoBehaviour
	{
		public abstract void Refresh();
		public abstract void SetActive(bool isActive);
	}
	[SerializeField] private GuildTabFunction[] m_tab_funcs;
	
	[SerializeField] private GameObject m_ChattingButton;
    void Awake()
    {
		// The chat button is switched on for every platform except the iPhone player; there it
		// keeps the state it has in the prefab.
		if(Application.platform != RuntimePlatform.IPhonePlayer) {
			m_ChattingButton.SetActive(true);
		}
		
		PanelRoot.Register<UIPanel_Guild_Info>(this, null);
        UndoRoot.StackCommand(this, OnCallback_Close, false);
		GetComponent<ShowHidePanel>().onCoroutineShowBegin = OnCallbackCoroutine_ShowBegin;
		GetComponent<ShowHidePanel>().onCoroutineShowFinished = OnCallbackCoroutine_ShowFinished;
		GetComponent<ShowHidePanel>().onShowFinished = OnCallback_ShowFinished;
    }

    void OnCallback_Close()
    {
        PanelRoot.Hide(this);
    }
	
	void OnClick_Button_Close()
	{
		PanelRoot.Hide(this);
	}
	
	private IEnumerator OnCallbackCoroutine_ShowBegin()
	{
		sprite_beta.SetActive(true);
		
		// Each server read runs only when ResetAction returns true for its type. The reads are
		// awaited one after another, in this order, before the waiting mark is updated.
		if(GuildActionReceiver.instance.ResetAction(GuildActionReceiver.E_Type.OnClanUIClanReadRefresh))
		{
			yield return RootScript.StartRootCoroutine(GuildManager.instance.Coroutine_Clan_Read());
			//길드 정보 변경되었을 경우
		}
		
		if(GuildActionReceiver.instance.ResetAction(GuildActionReceiver.E_Type.OnClanUIClannerReadAll))
		{
			yield return RootScript.StartRootCoroutine(GuildManager.instance.Coroutine_Guild_User_Read_All());
			//길드 정보 변경되었을 경우
		}
		
		if(GuildActionReceiver.instance.ResetAction(GuildActionReceiver.E_Type.OnClanApplicationUser))
		{
			yield return RootScript.StartRootCoroutine(GuildManager.instance.Coroutine_ReadApplications());
			//길드 정보 변경되었을 경우
		}
		
		if(GuildActionReceiver.instance.ResetAction(GuildActionReceiver.E_Type.OnClanMissionClearReadRefresh))
		{
			yield return RootScript.StartRootCoroutine(GuildManager.instance.Coroutine_CLAN_MISSION_CLEAR_INFO_R());
			//길드 정보 변경되었을 경우
		}
		
		if(GuildManager.instance.IsCanGuildShopRefresh() == true)
			yield return StartCoroutine(GuildManager.instance.Coroutine_RefreshGuildInfo());
		
		//길드 가입 대기자 표시 업데이트
		EnableJoinWaitingNewMark();
	}
	
	private  IEnumerator OnCallbackCoroutine_ShowFinished ()
	{
		// Attendance is sent only for a user found among the guild members who has not attended
		// today.
		GuildUserinfo userInfo = GuildManager.instance.FindGuildUser(Player_Info.instance.User_no);
		if(userInfo != null && !userInfo.IsAttend_Today())
		{
			yield return StartCoroutine(GuildManager.instance.Coroutine_Attend_And_Reward());
		}
	}
	
	private void OnCallback_ShowFinished()
	{
        SetTab(UIPanel_Guild_Info.eTAB_INDEX.MyGuild);
	}
	
    public void SetTab(eTAB_INDEX index)
    {
		int a = (int)index;
        // The index must be below m_tabs.Length; unlike OnTab, this has no bounds check.
        m_tabs[a].isChecked = true;
    }

    // message from input delegate
    void OnTab(eTAB_INDEX eTabIndex, bool isActive)
    {
		// Tabs without a function object are ignored; for example, with four entries in
		// m_tab_funcs, the Manager tab (4) does nothing.
		if( ((int)eTabIndex) >= m_tab_funcs.Length)
            return;

		int i = (int)eTabIndex;
        m_tab_funcs[i].SetActive(isActive);
		
        if (isActive)
            m_tab_funcs[i].Refresh();
    }

    void OnCheck_MyGuild(bool isActive)
    {
        OnTab(eTAB_INDEX.MyGuild, isActive);
    }
	
	void OnCheck_Store(bool isActive)
    {
        OnTab(eTAB_INDEX.Shop, isActive);
    }
	
	void OnCheck_Search(bool isActive)
    {
        OnTab(eTAB_INDEX.Search, isActive);
    }

    void OnCheck_Member(bool isActive)
    {
        OnTab(eTAB_INDEX.Member, isActive);
    }

    void OnCheck_Manager(bool isActive)
    {
        OnTab(eTAB_INDEX.Manager, isActive);
    }
	
	//채팅창 열기
	void OnClick_Chat()
	{
		//채팅창 활성화
		if( !UITouchBlocker.TryLock(string.Empty) )
			return;
		
		// The chat group is set before the panel is shown, so the chat opens on the guild group.
		ChattingManager.instance.CurrentGroup = ChattingManager.CHATTING_GROUP.Chat_Guild;
		PanelRoot.Show<UIPanel_Chatting>();
	}
	
	//길드가입신청한 대기자 푯말 표시
	public void EnableJoinWaitingNewMark()
	{
		// Only a guild master with a new application sees the mark; for everyone else it is
		// hidden.
		if(GuildManager.instance.IsGuildMaster() == true)
		{
			if(GuildManager.instance.IsExistNewApplicationUser() == true)
				JoinWaitingNew.SetActive(true);
			else
				JoinWaitingNew.SetActive(false);
		}
		else
			JoinWaitingNew.SetActive(false);
	}
}
