/*
 * Drives the event dungeon panel. It registers with PanelRoot, pushes onExit onto the undo stack,
 * and refreshes the party and supporter icons from Player_Info each time the panel begins to show.
 * Update redraws the remaining-time and coin labels once a second from
 * Player_Info.instance.EventDungeonInfo. Closing, whether by undo or by the exit button, resets
 * selectedStageIndex to 0 and tells UIEventReceiver_SelectCharState the dungeon closed. It then
 * shows either the shortcut panel set or the competition popup, depending on IsShortcutPopupOpen.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[UIPanelPrefab("Prefabs/UI/EventDungeon/Panel_EventDungeon", "Anchor_Center")]
public class UIPanel_EventDungeon : MonoBehaviour
{
	public GameObject PartySlotEmpty1;								// 1파티 Empty
	public GameObject PartySlotEmpty2;								// 2파티 Empty
	public List<UIHero_Icon> m_PartySlotInfoList = new List<UIHero_Icon>();	// 파티 인포
	public List<UIHero_Icon_Sub> m_SupportersInfoList = new List<UIHero_Icon_Sub>();	// 서포터 인포

	public UILabel Label_Coin_val;									// 재화
	public UILabel Label_RemainTime;									// 남은 시간
	public int SelectedStageIndex 									// 선택한 스테이지 인덱스
	{
		get { return selectedStageIndex; }
		set { selectedStageIndex = value; }
	}
	int selectedStageIndex;	// 선택한 스테이지 인덱스

	/// <summary>
	/// Starts at 2, so the first Update already passes the 1-second activeTime check and fills the
	/// labels without waiting.
	/// </summary>
	float delaTime = 2f;
	float activeTime = 1f;
	void Awake()
	{
		PanelRoot.Register<UIPanel_EventDungeon>(this);
		UndoRoot.StackCommand(this, new UndoRoot.UndoCommand(onExit));
		
		// 패널 표시 시작 시 이벤트 던전 정보 갱신
		GetComponent<ShowHidePanel>().onShowBegin = startUpdateInfo;
		
		selectedStageIndex = 0;
	}
	
	/// <summary>
	/// Undo-stack path for closing; it runs the same sequence as OnClick_Exit but without the
	/// touch-lock check.
	/// </summary>
	void onExit()
	{
		// 이벤트 던전 종료처리
		selectedStageIndex = 0;

		RootScript.Get<UIEventReceiver_SelectCharState>().OnCloseEventDungeon();

		// The flag picks which panels come back: the four shortcut-event panels, or only the
		// competition mode popup.
		if( RootScript.Get<UIEventReceiver_SelectCharState>().IsShortcutPopupOpen )
		{
			PanelRoot.Show<UIPanel_ShortcutEvents>();
			PanelRoot.Show<UIPanel_TopMenu>();
			PanelRoot.Show<UIPanel_LevelDifficulty>();
			PanelRoot.Show<UIPanel_BottomMenu>();
		}
		else
		{
			PanelRoot.Show<UIPanel_CompetitionMode_Popup>();
		}
	}
	
	void startUpdateInfo()
	{
		UpdateInfo();
	}

	void Start ()
	{
	}
	
	void Update()
	{
		// Adds up frame time and refreshes only once a full second has built up, then resets to 0,
		// so the labels change at most once per second.
		delaTime += Time.deltaTime;
		if( delaTime < activeTime )
			return;
		delaTime = 0f;
		
		// float.MaxValue marks an event with no end; it is shown as the remaining-time prefix plus
		// a fixed locale text instead of a countdown.
		if( Player_Info.instance.EventDungeonInfo.remainSec == float.MaxValue )
			Label_RemainTime.text = string.Format( "{0}{1}", LocaleString.Find( "Lobby.Competition.Event.RemainTime" ), LocaleString.Find("Lobby.Competition.Event.RemainTimeMax") );
		else
		{
			// Only days, hours and minutes are shown: remainSec 90061 gives 1 day, 1 hour, 1
			// minute, and the leftover second is dropped.
			TimeSpan tsDate = TimeSpan.FromSeconds( Player_Info.instance.EventDungeonInfo.remainSec );
			Label_RemainTime.text = string.Format( "{0}{1}{2} {3}{4} {5}{6}", LocaleString.Find( "Lobby.Competition.Event.RemainTime" )
			                                      , tsDate.Days, LocaleString.Find( "Common.Day" ), tsDate.Hours, LocaleString.Find( "Common.Hour_1" ), tsDate.Minutes, LocaleString.Find( "Common.Minute" ) );
		}
		
		// "#,0" adds group separators and no decimals, e.g. 1234567 shows as 1,234,567 in a
		// culture that groups with commas.
		Label_Coin_val.text = Player_Info.instance.EventDungeonInfo.coin.ToString( "#,0" );
	}
	
	void UpdateInfo()
	{
		selectedStageIndex = 0;
		
		// 파티 정보
		for( int i = 0; i < m_PartySlotInfoList.Count; i++ )
		{
			if( Player_Info.instance.FindParty( Player_Info.instance.CurrentPartyGroup, (Player_Info.ePartySlot)i ) != null )
			{
				m_PartySlotInfoList[i].heroInfo = Player_Info.instance.FindParty( Player_Info.instance.CurrentPartyGroup, (Player_Info.ePartySlot)i );
				m_PartySlotInfoList[i].gameObject.SetActive( true );
				
				if( i == 1 )
				{
					PartySlotEmpty1.SetActive( false );
				}
				else if( i == 2 )
				{
					PartySlotEmpty2.SetActive( false );
				}
			}
			else
			{
				// An empty slot hides its icon; an occupied slot sets heroInfo and shows the icon
				// again.
				m_PartySlotInfoList[i].gameObject.SetActive( false );
				
				if( i == 1 )
				{
					PartySlotEmpty1.SetActive( true );
				}
				else if( i == 2 )
				{
					PartySlotEmpty2.SetActive( true );
				}
			}
		}
		
		// 서포터 정보
		UpdateSupportersInfo();
	}
	
	public void UpdateSupportersInfo()
	{
		// Supporter icon i shows party slot 3 + i, because slots 0 to 2 belong to the party icons;
		// slot 8 and above are never read, so at most five supporters (slots 3 to 7) are shown.
		for( int i = 0; i < m_SupportersInfoList.Count; i++ )
		{
			Player_Info.ePartySlot partySlot = (Player_Info.ePartySlot)(3 + i);
			if( 8 <= (int)partySlot )
				return;
			
			if( Player_Info.instance.FindParty( Player_Info.instance.CurrentPartyGroup, partySlot ) != null )
			{
				m_SupportersInfoList[i].IsEmpty = false;
				m_SupportersInfoList[i].heroInfo = Player_Info.instance.FindParty( Player_Info.instance.CurrentPartyGroup, partySlot );
			}
			else
			{
				// An empty slot gets both IsEmpty set and heroInfo cleared to null.
				m_SupportersInfoList[i].IsEmpty = true;
				m_SupportersInfoList[i].heroInfo = null;
			}
		}
	}
	
	void OnClick_Exit()
	{
		// If UITouchBlocker.TryLock fails, the click is dropped.
		if( false == UITouchBlocker.TryLock() )
			return;

		selectedStageIndex = 0;
		RootScript.Get<UIEventReceiver_SelectCharState>().OnCloseEventDungeon();

		if( RootScript.Get<UIEventReceiver_SelectCharState>().IsShortcutPopupOpen )
		{
			PanelRoot.Show<UIPanel_ShortcutEvents>();
			PanelRoot.Show<UIPanel_TopMenu>();
			PanelRoot.Show<UIPanel_LevelDifficulty>();
			PanelRoot.Show<UIPanel_BottomMenu>();
		}
		else
		{
			PanelRoot.Show<UIPanel_CompetitionMode_Popup>();
		}
	}
	
	// 팀 설정
	public void OnClick_TeamSetting()
	{
		if( false == UITouchBlocker.TryLock() )
			return;

		// IsEventDungeonOpen is set before the dungeon is closed and team setting is opened, so
		// the receiver already has the flag during both calls.
		RootScript.Get<UIEventReceiver_SelectCharState>().IsEventDungeonOpen = true;
		RootScript.Get<UIEventReceiver_SelectCharState>().OnCloseEventDungeon();
		RootScript.Get<UIEventReceiver_SelectCharState>().OnOpenTeamSetting();
	}
	
	// 팀 설정으로 이동
	public void OnMove_TeamSetting()
	{
		RootScript.Get<UIEventReceiver_SelectCharState>().IsEventDungeonOpen = true;
		RootScript.Get<UIEventReceiver_SelectCharState>().OnCloseEventDungeon();
		RootScript.Get<UIEventReceiver_SelectCharState>().OnOpenTeamSetting();
	}

	void OnClick_Reward()
	{
		if( false == UITouchBlocker.TryLock() )
			return;

		PanelRoot.Show<UIPanel_EventDungeonReward>();
	}
}
