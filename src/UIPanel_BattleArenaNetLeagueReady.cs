/*
 * Drives the pre-battle screen of a networked league arena match. It shows both players' names and
 * heroes, runs timed ban-pick turns, then a timed party selection, and finally a countdown before
 * the fight. Start runs these phases as chained coroutines and swaps which of the two scrolling
 * hero lists is visible. Meanwhile Update pumps the shared Manager each frame and checks for a
 * forced result or a disconnect, either of which shows a confirm message that leads back to the
 * arena lobby. Selection state lives in ArenaNetManager: the panel reads it to redraw icons and
 * writes to it when auto-picking.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Swift.Infra;


[UIPanelPrefab("Prefabs/UI/ArenaNet/Panel_BattleArenaNetLeagueReady", "Anchor_Center")]
public class UIPanel_BattleArenaNetLeagueReady : MonoBehaviour
{
	/// <summary>
	/// Countdown lengths in seconds. Each loop below counts from its value down to 0 inclusive, so
	/// 15 gives 16 one-second ticks.
	/// </summary>
	public const int MAX_BANPICK_TIME = 15;
	public const int MAX_HERO_SELECT_TIME = 30;
	/// <summary>
	/// Used by Coroutine_WaitForBattleStart, where 5 shows 5, 4, 3, 2, 1, 0, which is six
	/// one-second ticks.
	/// </summary>
	public const int MAX_TIMER_TIME = 5;

	
	[SerializeField] UILabel		m_Label_MyNickName;
	[SerializeField] UILabel		m_Label_EnemyNickName;

	[SerializeField] GameObject				m_BanPickList;
	[SerializeField] UIPanel				m_Panel_BanPickList;
	[SerializeField] UIDraggablePanel2		m_DragPanel_BanPickList;
	[SerializeField] UIGrid					m_Grid_BanPickList;

	[SerializeField] GameObject				m_InvHeroList;
	[SerializeField] UIPanel				m_Panel_InvHeroList;
	[SerializeField] UIDraggablePanel2		m_DragPanel_InvHeroList;
	[SerializeField] UIGrid					m_Grid_InvHeroList;

	[SerializeField] UIHero_Icon_Sub				m_MyBanHero;
	[SerializeField] UIHero_Icon_Sub				m_EnemyBanHero;
	[SerializeField] UIHeroIconSelected_ArenaNet[]	m_MyParty;
	[SerializeField] UIHeroIconSelected_ArenaNet[]	m_EnemyParty;

	[SerializeField] GameObject		m_Time;
	[SerializeField] UILabel		m_Label_Time;

	[SerializeField] UILabel		m_Label_WaitForStartTime;
	[SerializeField] TweenScale		m_TweenScale_Count;

	[SerializeField] UILabel		m_Label_Title;
	[SerializeField] UIButton		m_Button_ReadyComplete;

	/// <summary>
	/// The player's own heroes, copied and sorted in Start. AutoSelect walks them in this order,
	/// and the inventory list items index into this list.
	/// </summary>
	List<HeroInfo>				m_HeroList;

	LevelArenaNetReceiver_Swift		logic;

	/// <summary>
	/// Set by OnClick_Start, so Coroutine_SelectHero ends its countdown without auto-selecting or
	/// sending the party again.
	/// </summary>
	bool						m_ReadySent;

	void Awake()
	{
		PanelRoot.Register<UIPanel_BattleArenaNetLeagueReady>(this);
		
		// Ban icons are filled from ArenaNetManager before Start runs, so a ban that is already
		// known appears on the first frame.
		this.Refresh_BanHeroIcon();

	}

	IEnumerator	Start()
	{
		m_Label_MyNickName.text = Player_Info.instance.NicName;
		m_Label_EnemyNickName.text = ArenaNetManager.instance.EnemyNickName;

		// A separate list is built so it can be sorted. Its elements are the same HeroInfo
		// objects, so clearing selected below changes the player's roster entries too.
		m_HeroList = new List<HeroInfo>(Player_Info.instance.HeroList.Values);

		foreach (var hero in m_HeroList)
			hero.selected = false;

		m_HeroList.Sort(new HeroInfoComparer_Class());

		this.Refresh_HeroInfo();

		// The ready button stays disabled through ban-pick and is enabled only after both ban-pick
		// runs have finished.
		m_Button_ReadyComplete.isEnabled = false;

		m_Label_Title.text = LocaleString.Find("Arena.Net.Party.Panel.Ready.Title2");


		// Ban-pick phase: the ban list is shown and the inventory list hidden. The two are swapped
		// before hero selection.
		m_BanPickList.SetActive(true);
		m_InvHeroList.SetActive(false);
		yield return StartCoroutine(Coroutine_BanPick());

		yield return StartCoroutine(Coroutine_BanPick());

		m_Button_ReadyComplete.isEnabled = true;
		m_Label_Title.text = LocaleString.Find("Arena.Net.Party.Panel.Ready.Title");

		m_BanPickList.SetActive(false);
		m_InvHeroList.SetActive(true);
		yield return StartCoroutine(Coroutine_SelectHero());
		// The timer is hidden once selection ends, whether through the ready button or the
		// timeout.
		m_Time.SetActive(false);
	}
	void Update()
	{
		// The manager's per-frame work is driven from here while this panel is active.
		Manager.INSTANCE.Update();

		CheckSession();
	}

	void CheckSession()
	{
		// Nothing is checked once IsStart is set, so this handling covers only the ready phase.
		if (ArenaNetManager.instance.IsStart)
			return;

		if (Manager.INSTANCE.Entity == null)
			return;

		// A result state is consumed here. It and UIFLOW are both reset to None before the message
		// opens, so the next frame does not open the same popup again.
		switch (Manager.INSTANCE.Entity.Logic.GAME_RESULT_STATE)
		{
		case LevelArenaNetReceiver_Swift.GameResultState.Draw:
			Manager.INSTANCE.Entity.Logic.GAME_RESULT_STATE = LevelArenaNetReceiver_Swift.GameResultState.None;
			Manager.INSTANCE.Entity.Logic.UIFLOW = LevelArenaNetReceiver_Swift.UIFlow.None;
			RootScript.StartRootCoroutine(PanelRoot.Show<UIPanel_Message_Confirm>().Coroutine_ShowMessage(LocaleString.Find("Arena.Net.NetworkDisconnected.Draw"), GotoLobby));
			break;
		case LevelArenaNetReceiver_Swift.GameResultState.Win:
			Manager.INSTANCE.Entity.Logic.GAME_RESULT_STATE = LevelArenaNetReceiver_Swift.GameResultState.None;
			Manager.INSTANCE.Entity.Logic.UIFLOW = LevelArenaNetReceiver_Swift.UIFlow.None;
			RootScript.StartRootCoroutine(PanelRoot.Show<UIPanel_Message_Confirm>().Coroutine_ShowMessage(LocaleString.Find("Arena.Net.NetworkDisconnected.Win"), GotoLobby));
			break;
		case LevelArenaNetReceiver_Swift.GameResultState.Lose:
			Manager.INSTANCE.Entity.Logic.GAME_RESULT_STATE = LevelArenaNetReceiver_Swift.GameResultState.None;
			Manager.INSTANCE.Entity.Logic.UIFLOW = LevelArenaNetReceiver_Swift.UIFlow.None;
			RootScript.StartRootCoroutine(PanelRoot.Show<UIPanel_Message_Confirm>().Coroutine_ShowMessage(LocaleString.Find("Arena.Net.NetworkDisconnected.Lose"), GotoLobby));
			break;
		default:
			break;
		}
		// Reached even after a result case above, but UIFLOW was reset there, so a disconnect is
		// not also reported on that frame.
		switch (Manager.INSTANCE.Entity.Logic.UIFLOW)
		{
		case LevelArenaNetReceiver_Swift.UIFlow.Disconnected:
			{
				Manager.INSTANCE.Entity.Logic.UIFLOW = LevelArenaNetReceiver_Swift.UIFlow.None;
			
				if (Manager.INSTANCE.Entity.Logic.GAME_RESULT_STATE == LevelArenaNetReceiver_Swift.GameResultState.None)
				{
					RootScript.StartRootCoroutine(ArenaNetManager.instance.Coroutine_ArenaPvPEnd(2, 0));
				}
			
			
				Manager.INSTANCE.Entity.Logic.GAME_RESULT_STATE = LevelArenaNetReceiver_Swift.GameResultState.None;

				// Once ReconnectSuccessCount reaches MAX_RECONNECT_COUNT, the limit message is
				// shown instead of the plain disconnect message. Confirming either one runs
				// GotoLobby.
				if( Manager.INSTANCE.Entity.ReconnectSuccessCount >= LevelArenaNetReceiver_Swift.MAX_RECONNECT_COUNT )
				{
					RootScript.StartRootCoroutine(PanelRoot.Show<UIPanel_Message_Confirm>().Coroutine_ShowMessage(LocaleString.Find("Arena.Net.Network.Reconnect.Limit.Msg"), GotoLobby));
				}
				else
				{
					RootScript.StartRootCoroutine(PanelRoot.Show<UIPanel_Message_Confirm>().Coroutine_ShowMessage(LocaleString.Find("Arena.Net.NetworkDisconnected"), GotoLobby));
				}
			}
			break;
		default:
			break;
		}
	}
	
	void GotoLobby()
	{
		// Time scale is set back to normal so the lobby does not run slowed or paused.
		Time.timeScale = 1.0f;

		PanelRoot.Hide(this);

		RootScript.Get<UIEventReceiver_SelectCharState>().OnOpenArenaNet();
	}

	/// <summary>
	/// One ban-pick turn. If IsBanPick is set, this player picks: the countdown runs until the flag
	/// is cleared or time runs out, and on timeout the flag is cleared here and
	/// PACKET_SYN_BAN_PICK(0) is sent. Otherwise a waiting popup is shown until the opponent
	/// finishes, and then the enemy's ban icon is updated.
	/// </summary>
	IEnumerator Coroutine_BanPick()
	{
		yield return StartCoroutine(Coroutine_RefreshBanPickList());

		if (ArenaNetManager.instance.IsBanPick)
		{
			//1초마다 바뀌는 시간을 보여준 다음 모든 종료 요건에서 마지막에자동풀린다.
			for (int i = MAX_BANPICK_TIME; i >= 0; --i)
			{
				m_Label_Time.text = i.ToString();
				yield return new WaitForSeconds(1.0f);

				if (ArenaNetManager.instance.IsBanPick == false )
				{
					// When the turn ends during the countdown, any open yes/no popup is closed
					// before leaving.
					if (PanelRoot.Contains<UIPanel_Message_YesNo>())
						PanelRoot.Hide<UIPanel_Message_YesNo>();
					yield break;
				}
			}

			// 시간내 선택이 없을 경우 랜덤하게 제외 시킵니다.
			ArenaNetManager.instance.IsBanPick = false;
			ArenaNetManager.instance.PACKET_SYN_BAN_PICK(0);
		}
		else
		{
			// Waits until an earlier waiting popup is gone before showing a new one.
			while (PanelRoot.Contains<UIPanel_Message_Wating>())
			{
				yield return new WaitForEndOfFrame();
			}
			PanelRoot.Show<UIPanel_Message_Wating>().ShowMessage(LocaleString.Find("Arena.Net.League.HeroSelect.Msg"));
			
			// This countdown only updates the display. It breaks early on either flag, but
			// reaching 0 does not end the wait.
			for (int i = MAX_BANPICK_TIME; i >= 0; --i)
			{
				m_Label_Time.text = i.ToString();
				yield return new WaitForSeconds(1.0f);
				
				if (ArenaNetManager.instance.IsBanPickComplete)
					break;

				if (ArenaNetManager.instance.IsBanPick)
					break;
			}

			// This is the real wait, and it can outlast the timer. It ends only when the turn
			// passes to this player or ban-pick completes.
			while (ArenaNetManager.instance.IsBanPick == false && ArenaNetManager.instance.IsBanPickComplete == false)
			{
				yield return new WaitForEndOfFrame();
			}

			
			// Only the enemy ban is refreshed here. The player's own ban icon is set by
			// Refresh_BanHeroIcon.
			m_EnemyBanHero.heroInfo = ArenaNetManager.instance.EnemyBanHero;
			
			PanelRoot.Hide<UIPanel_Message_Wating>();
		}
		if (PanelRoot.Contains<UIPanel_Message_YesNo>())
			PanelRoot.Hide<UIPanel_Message_YesNo>();
	}

	IEnumerator		Coroutine_SelectHero()
	{
		yield return StartCoroutine(Coroutine_RefreshInvenHeroList());
		
		// The selection window runs up to 31 seconds, 30 to 0, and ends early once the ready
		// button has sent the party.
		for (int i = MAX_HERO_SELECT_TIME; i >= 0; --i)
		{
			m_Label_Time.text = i.ToString();
			yield return new WaitForSeconds(1.0f);

			if (m_ReadySent)
				yield break;
		}
		
		// On timeout, the party is filled up to MAX_SELECTED_HERO_COUNT from the sorted list and
		// then sent.
		AutoSelect();

		// 챕터3 -> 서버로월 참여 알림.
		Manager.INSTANCE.Entity.SendCharacterInfos();


		m_Label_Time.text = string.Empty;
	}
	
	
	/// <summary>
	/// Copies both ban choices from ArenaNetManager into the icons. Awake calls it, and it is
	/// public for callers after bans change.
	/// </summary>
	public void Refresh_BanHeroIcon()
	{
		m_MyBanHero.heroInfo = ArenaNetManager.instance.MyBanHero;
		m_EnemyBanHero.heroInfo = ArenaNetManager.instance.EnemyBanHero;
	}
	
	/// <summary>
	/// Redraws the inventory items the draggable panel currently holds, skipping empty slots and
	/// items without UIItem_HeroSelect. The list itself is not rebuilt.
	/// </summary>
	public void Refresh_HeroList()
	{
		for (int i = 0; i < m_DragPanel_InvHeroList.GetItemCount(); ++i)
		{
			UIListItem item_bin = m_DragPanel_InvHeroList.GetItem(i);
			if (item_bin == null)
			 continue;
		
			UIItem_HeroSelect comp = item_bin.Target.GetComponent<UIItem_HeroSelect>();
			if (comp == null)
				continue;
		
			comp.UpdateInfo();
		}
	}
	
	

	/// <summary>
	/// Slot i of each party strip shows the i-th selected hero from ArenaNetManager. The length of
	/// each strip sets how many slots are read.
	/// </summary>
	public void Refresh_HeroInfo()
	{
		for (int i = 0; i < m_MyParty.Length; ++i)
		{
			HeroInfo my_heroInfo = ArenaNetManager.instance.GetMySelectedHero(i);
			m_MyParty[i].heroInfo = my_heroInfo;
		}
		for (int i = 0; i < m_EnemyParty.Length; ++i)
		{
			HeroInfo enemy_heroInfo = ArenaNetManager.instance.GetEnemySelectedHero(i);
			m_EnemyParty[i].heroInfo = enemy_heroInfo;
		}
	}

	void OnClick_Start()
	{
		if (!UITouchBlocker.TryLock(string.Empty))
			return;

		// With fewer than MAX_SELECTED_HERO_COUNT heroes chosen, a message is shown and nothing is
		// sent. The button stays enabled for another try.
		if (ArenaNetManager.instance.GetMySelectedHeroCount() < ArenaNetManager.MAX_SELECTED_HERO_COUNT)
		{
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Arena.Net.HeroNotSelected"));
			return;
		}

		m_Button_ReadyComplete.isEnabled = false;
		m_ReadySent = true;

		// 챕터3 -> 서버로월 참여 알림.
		m_Time.SetActive(false);
		Manager.INSTANCE.Entity.SendCharacterInfos();
	}
	

	/// <summary>
	/// Fills free party slots in m_HeroList order. Example with a limit of 3 and one hero already
	/// chosen: heroes rejected by IsHeroLimit are skipped, and so is any hero IsSameHero matches to
	/// a chosen one. The next two eligible heroes are added, and the method returns once the count
	/// reaches 3.
	/// </summary>
	void AutoSelect()
	{
		for (int i = 0; i < m_HeroList.Count; ++i)
		{
			if ( ArenaNetManager.instance.GetMySelectedHeroCount() >= ArenaNetManager.MAX_SELECTED_HERO_COUNT )
				return;
			
			// 기간 제한 된 캐릭터는 패스
			if ( ArenaNetManager.instance.IsHeroLimit((int) m_HeroList[i].index) == true )
				continue;
			
			bool bAdded = false;
			// The inner scan reads the live count, so heroes added earlier in this call are also
			// checked as duplicates.
			for (int j = 0; j < ArenaNetManager.instance.GetMySelectedHeroCount(); ++j)
			{
				HeroInfo extractHero = ArenaNetManager.instance.GetMySelectedHero(j);
				if (extractHero == null)
					continue;
				
				if (ArenaNetManager.instance.IsSameHero( (int) m_HeroList[i].index, (int) extractHero.index) == true)
				{
					bAdded = true;
					break;
				}
			}
			
			if (bAdded)
				continue;

			ArenaNetManager.instance.AddMySelectedHero(m_HeroList[i]);
		}
	}

	/// <summary>
	/// Closes popups that could cover the countdown and refreshes both parties to their final
	/// choices. It then runs the pre-battle countdown, one tick per second.
	/// </summary>
	public IEnumerator	Coroutine_WaitForBattleStart()
	{
		if (PanelRoot.Contains<UIPanel_SkillDesc_Simple_Popup>())
			PanelRoot.Hide<UIPanel_SkillDesc_Simple_Popup>();
		
		if (PanelRoot.Contains<UIPanel_HeroInfo_Simple_Popup>())
			PanelRoot.Hide<UIPanel_HeroInfo_Simple_Popup>();
		
		if (PanelRoot.Contains<UIPanel_Detail>())
			PanelRoot.Hide<UIPanel_Detail>();

		this.Refresh_HeroInfo();

		for (int i = MAX_TIMER_TIME; i >= 0; --i)
		{
			TimerEffect(i);
			yield return new WaitForSeconds(1.0f);
		}
	}

	void TimerEffect(int time)
	{
		m_Label_WaitForStartTime.text = string.Format("{0}", time);
		
		m_TweenScale_Count.gameObject.SetActive(true);
		// Reset before Play restarts the scale tween from its beginning on every tick.
		m_TweenScale_Count.Reset();
		m_TweenScale_Count.Play(true);
		
		AudioManager.instance.PlayOneShot( 2, "numbercount", true );
	}
	
	IEnumerator Coroutine_RefreshBanPickList()
	{
		yield return StartCoroutine(Coroutine_DeleteBanPickList());
		yield return StartCoroutine(Coroutine_AddBanPickList());
	}

	
	IEnumerator Coroutine_AddBanPickList()
	{
		// widgetsAreStatic is turned off while the list is built so the new items are laid out,
		// then restored to its earlier value.
		bool widgetsAreStatic = m_Panel_BanPickList.widgetsAreStatic;
		m_Panel_BanPickList.widgetsAreStatic = false; 
		
		yield return StartCoroutine(m_DragPanel_BanPickList.Coroutine_Init(ArenaNetManager.instance.BanPickHeroList.Count
		                                                                   ,new UIDraggablePanel2.ChangeIndexDelegate(UpdateItem_BanPickList)
		                                                                   ,new WaitForEndOfFrame()));
		// InitComplete is polled so that the reset and reposition below run only after the panel
		// reports it is ready.
		while (m_DragPanel_BanPickList.InitComplete == false)
		{
			yield return new WaitForEndOfFrame();
		}
		
		m_DragPanel_BanPickList.ResetPosition();
		m_Grid_BanPickList.Reposition();
		m_Panel_BanPickList.Refresh();

		m_Panel_BanPickList.widgetsAreStatic = widgetsAreStatic;
	}
	
	IEnumerator	Coroutine_DeleteBanPickList()
	{
		m_DragPanel_BanPickList.RemoveAll();
		
		yield break;
	}
	
	/// <summary>
	/// Binds a list item to an index. An index at or past the end of BanPickHeroList leaves the
	/// item unchanged.
	/// </summary>
	void UpdateItem_BanPickList(UIListItem item, int index)
	{
		UIItem_BanPick comp = item.Target.GetComponent<UIItem_BanPick>();

		if (ArenaNetManager.instance.BanPickHeroList.Count <= 0)
			return;
		
		if (ArenaNetManager.instance.BanPickHeroList.Count <= index)
			return;

		comp.heroInfo = ArenaNetManager.instance.BanPickHeroList[index];
	}

	
	IEnumerator Coroutine_RefreshInvenHeroList()
	{
		// Existing items are refreshed before the list is cleared and rebuilt from m_HeroList.
		for (int i = 0; i < m_DragPanel_InvHeroList.GetItemCount(); ++i)
		{
			UIListItem item_bin = m_DragPanel_InvHeroList.GetItem(i);
			if (item_bin == null)
				continue;
			
			UIItem_HeroSelect comp = item_bin.Target.GetComponent<UIItem_HeroSelect>();
			if (comp == null)
				continue;
			
			comp.UpdateInfo();
		}

		yield return StartCoroutine(Coroutine_DeleteInvenHeroList());
		yield return StartCoroutine(Coroutine_AddInvenHeroList());
	}
	
	IEnumerator Coroutine_AddInvenHeroList()
	{
		bool widgetsAreStatic = m_Panel_InvHeroList.widgetsAreStatic;
		m_Panel_InvHeroList.widgetsAreStatic = false;
		
		yield return StartCoroutine(m_DragPanel_InvHeroList.Coroutine_Init(m_HeroList.Count
		                                                                   ,new UIDraggablePanel2.ChangeIndexDelegate(UpdateItem_InvenHeroList)
		                                                                   ,new WaitForEndOfFrame()));
		while (m_DragPanel_InvHeroList.InitComplete == false)
		{
			yield return new WaitForEndOfFrame();
		}
		
		m_DragPanel_InvHeroList.ResetPosition();
		m_Grid_InvHeroList.Reposition();
		m_Panel_InvHeroList.Refresh();
		
		m_Panel_InvHeroList.widgetsAreStatic = widgetsAreStatic;
	}
	
	IEnumerator	Coroutine_DeleteInvenHeroList()
	{
		m_DragPanel_InvHeroList.RemoveAll();
		
		yield break;
	}
	
	//소환 업데이트 리스트
	void UpdateItem_InvenHeroList(UIListItem item, int index)
	{
		UIItem_HeroSelect comp = item.Target.GetComponent<UIItem_HeroSelect>();
		
		// The index comes from a panel initialised with m_HeroList.Count items, so it is read
		// without a range check.
		comp.heroInfo = m_HeroList[index];
	}

    /// <summary>
    /// Pause and resume are passed to the match entity whenever one exists.
    /// </summary>
    void OnApplicationPause( bool i_isPause )
    {
        if (Manager.INSTANCE.Entity == null)
            return;

        if(true == i_isPause)
        {
            Manager.INSTANCE.Entity.ApplicationPause();
        }
        else
        {
            Manager.INSTANCE.Entity.ApplicationResume();
        }
    }
}
