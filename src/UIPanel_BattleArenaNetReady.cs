/*
 * Runs the hero pick screen that comes before a networked arena battle. Start fills the player's
 * and the enemy's party icons. Each Update first ticks the shared Manager, then counts down the
 * pick time. When time runs out it auto-selects and sends the player's character infos once. It
 * then polls the session for a result or a disconnect, and either one ends in a confirm message
 * that returns to the lobby. Coroutine_WaitForBattleStart is started from outside; it shows the
 * enemy's picks and a five-second start countdown.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Swift;
using Swift.Infra;

[UIPanelPrefab("Prefabs/UI/ArenaNet/Panel_BattleArenaNetReady", "Anchor_Center")]
public class UIPanel_BattleArenaNetReady : MonoBehaviour
{
	/// <summary>
	/// The four own-party arrays are one per party group, indexed by slot; the loops below expect
	/// at least three entries in each.
	/// </summary>
	[SerializeField]
	UIHeroIcon_ArenaNet[] m_PartyAll1;
	[SerializeField]
	UIHeroIcon_ArenaNet[] m_PartyAll2;
	[SerializeField]
	UIHeroIcon_ArenaNet[] m_PartyAll3;
	[SerializeField]
	UIHeroIcon_ArenaNet[] m_PartyAll4;
	[SerializeField]
	UIHeroIcon_ArenaNet[] m_EnemyPartyAll1;
	[SerializeField]
	UIHeroIcon_ArenaNet[] m_EnemyPartyAll2;
	[SerializeField]
	UIHeroIcon_ArenaNet[] m_EnemyPartyAll3;
	[SerializeField]
	UIHeroIcon_ArenaNet[] m_EnemyPartyAll4;
	/// <summary>
	/// Rows for the picked heroes, filled in pick order rather than by group and slot.
	/// </summary>
	[SerializeField]
	UIHeroIconSelected_ArenaNet[] m_MyParty;
	[SerializeField]
	UIHeroIconSelected_ArenaNet[] m_EnemyParty;

	[SerializeField]
	GameObject m_SelectTime;
	[SerializeField]
	UILabel	m_Label_SelectTime;
	[SerializeField]
	UILabel	m_Label_WaitForStartTime;
	[SerializeField]
	UIButton m_Button_ReadyComplete;

	[SerializeField]
	UILabel m_Label_NickName;
	[SerializeField]
	UILabel m_Label_EnemyNickName;

	/// <summary>
	/// Seconds since Awake, accumulated from Time.deltaTime; it is never reset, so the panel
	/// expects a fresh instance per match.
	/// </summary>
	float m_PassedTime;
	/// <summary>
	/// Set once character infos have been sent, either by the button or by the timeout, so that
	/// they are sent only once.
	/// </summary>
	bool m_Ready;

	[SerializeField]
	TweenScale m_TweenScale_Count;

	/// <summary>
	/// Both limits are whole seconds.
	/// </summary>
	public static int MAX_HERO_SELECT_TIME = 15;
	public static int MAX_WAIT_FOR_BATTLE_START_TIME = 5;

	LevelArenaNetReceiver_Swift logic;

	// Use this for initialization
	void Awake()
	{
		m_PassedTime = 0;
		m_Ready = false;
		PanelRoot.Register<UIPanel_BattleArenaNetReady>(this);
	}

	void Start()
	{
		logic = Manager.INSTANCE.Entity.Logic;
		UpdateHeroInfo();
	}

	// Update is called once per frame
	void Update()
	{
		Manager.INSTANCE.Update();

		// The display truncates rather than rounds: after 3.4 s the label shows (int)(15 - 3.4) =
		// 11, and it reads 0 during the last second.
		m_PassedTime += Time.deltaTime;
		if(m_PassedTime < MAX_HERO_SELECT_TIME)
		{
			m_Label_SelectTime.text = string.Format("{0}", (int)(MAX_HERO_SELECT_TIME - m_PassedTime));
		}
		else if(!m_Ready)
		{
			m_SelectTime.SetActive(false);
			m_Button_ReadyComplete.isEnabled = false;
			// The auto-select covers three slots in each of the four groups, matching the 4×3
			// layout used in UpdateHeroInfo.
			for(int i=0; i<3; ++i)
			{
				m_PartyAll1[i].OnAutoSelect();
				m_PartyAll2[i].OnAutoSelect();
				m_PartyAll3[i].OnAutoSelect();
				m_PartyAll4[i].OnAutoSelect();
			}
			// Redraws the icons so that the auto-selected heroes show before the infos are sent.
			RefreshHeroInfo();

			Manager.INSTANCE.Entity.SendCharacterInfos();

			m_Ready = true;
		}

		CheckSession();
	}

	void CheckSession()
	{
		// Session polling stops once the battle has started, and also while no entity exists.
		if(ArenaNetManager.instance.IsStart) return;
		if(Manager.INSTANCE.Entity == null) return;
		// Each result is reset to None before its message is shown, so that later frames do not
		// open the same message again.
		if(Manager.INSTANCE.Entity.Logic.GAME_RESULT_STATE == LevelArenaNetReceiver_Swift.GameResultState.Draw)
		{
			Manager.INSTANCE.Entity.Logic.GAME_RESULT_STATE = LevelArenaNetReceiver_Swift.GameResultState.None;
			Manager.INSTANCE.Entity.Logic.UIFLOW = LevelArenaNetReceiver_Swift.UIFlow.None;
			RootScript.StartRootCoroutine(PanelRoot.Show<UIPanel_Message_Confirm>().Coroutine_ShowMessage(LocaleString.Find("Arena.Net.NetworkDisconnected.Draw"), GotoLobby));
		}
		else if(Manager.INSTANCE.Entity.Logic.GAME_RESULT_STATE == LevelArenaNetReceiver_Swift.GameResultState.Win)
		{
			Manager.INSTANCE.Entity.Logic.GAME_RESULT_STATE = LevelArenaNetReceiver_Swift.GameResultState.None;
			Manager.INSTANCE.Entity.Logic.UIFLOW = LevelArenaNetReceiver_Swift.UIFlow.None;
			RootScript.StartRootCoroutine(PanelRoot.Show<UIPanel_Message_Confirm>().Coroutine_ShowMessage(LocaleString.Find("Arena.Net.NetworkDisconnected.Win"), GotoLobby));
		}
		else if(Manager.INSTANCE.Entity.Logic.GAME_RESULT_STATE == LevelArenaNetReceiver_Swift.GameResultState.Lose)
		{
			Manager.INSTANCE.Entity.Logic.GAME_RESULT_STATE = LevelArenaNetReceiver_Swift.GameResultState.None;
			Manager.INSTANCE.Entity.Logic.UIFLOW = LevelArenaNetReceiver_Swift.UIFlow.None;
			RootScript.StartRootCoroutine(PanelRoot.Show<UIPanel_Message_Confirm>().Coroutine_ShowMessage(LocaleString.Find("Arena.Net.NetworkDisconnected.Lose"), GotoLobby));
		}

		// The disconnect flag is cleared at once so that it is handled only once. The end-of-PvP
		// coroutine starts only when no result was already recorded.
		if(Manager.INSTANCE.Entity.Logic.UIFLOW == LevelArenaNetReceiver_Swift.UIFlow.Disconnected)
		{
			Manager.INSTANCE.Entity.Logic.UIFLOW = LevelArenaNetReceiver_Swift.UIFlow.None;
			if(Manager.INSTANCE.Entity.Logic.GAME_RESULT_STATE == LevelArenaNetReceiver_Swift.GameResultState.None)
			{
				RootScript.StartRootCoroutine(ArenaNetManager.instance.Coroutine_ArenaPvPEnd(2, 0));
			}
			Manager.INSTANCE.Entity.Logic.GAME_RESULT_STATE = LevelArenaNetReceiver_Swift.GameResultState.None;

			// Both branches return to the lobby; the reconnect count only decides which message
			// text appears.
			if(Manager.INSTANCE.Entity.ReconnectSuccessCount >= LevelArenaNetReceiver_Swift.MAX_RECONNECT_COUNT)
			{
				RootScript.StartRootCoroutine(PanelRoot.Show<UIPanel_Message_Confirm>().Coroutine_ShowMessage(LocaleString.Find("Arena.Net.Network.Reconnect.Limit.Msg"), GotoLobby));
			}
			else
			{
				RootScript.StartRootCoroutine(PanelRoot.Show<UIPanel_Message_Confirm>().Coroutine_ShowMessage(LocaleString.Find("Arena.Net.NetworkDisconnected"), GotoLobby));
			}
		}
	}

	void GotoLobby()
	{
		// Restores normal time in case something else changed the time scale. This runs before the
		// panel hides and the lobby opens.
		Time.timeScale = 1f;
		PanelRoot.Hide(this);
		RootScript.Get<UIEventReceiver_SelectCharState>().OnOpenArenaNet();
	}

	void UpdateHeroInfo()
	{
		// Clears the manager's selection so each match starts with no picks. The loops below then
		// clear each hero's selected flag.
		ArenaNetManager.instance.ClearSelectedHero();

		m_Label_NickName.text = Player_Info.instance.NicName;
		m_Label_EnemyNickName.text = ArenaNetManager.instance.EnemyNickName;

		for(int i=0; i<4; ++i)
		{
			for(int j=0; j<3; ++j)
			{
				HeroInfo hero = ArenaNetManager.instance.GetMyHeroAll((Player_Info.ePartyGroup)i, (Player_Info.ePartySlot)j);
				if(hero != null) hero.selected = false;
				// A null hero is passed through as well, so empty slots are cleared and not left
				// with an earlier hero.
				SetPartyHero(false, (Player_Info.ePartyGroup)i, (Player_Info.ePartySlot)j, hero);
			}
		}

		for(int i=0; i<4; ++i)
		{
			for(int j=0; j<3; ++j)
			{
				HeroInfo hero = ArenaNetManager.instance.GetEnemyHeroAll((Player_Info.ePartyGroup)i, (Player_Info.ePartySlot)j);
				if(hero != null) hero.selected = false;
				SetPartyHero(true, (Player_Info.ePartyGroup)i, (Player_Info.ePartySlot)j, hero);
			}
		}

		// Empties the picked-hero rows on both sides; the enemy row stays empty until
		// Coroutine_WaitForBattleStart.
		for(int i = 0; i < m_MyParty.Length; ++i)
		{
			m_MyParty[i].heroInfo = null;
		}

		for(int i=0 ; i<m_EnemyParty.Length; ++i)
		{
			m_EnemyParty[i].heroInfo = null;
		}
	}

	/// <summary>
	/// The group chooses one of the four arrays and the slot is used directly as its index. A group
	/// outside the four cases changes nothing.
	/// </summary>
	public void SetPartyHero(bool isEnemy, Player_Info.ePartyGroup group, Player_Info.ePartySlot slot, HeroInfo hero)
	{
		if(isEnemy)
		{
			switch(group)
			{
			case Player_Info.ePartyGroup.eGroup_1:
				m_EnemyPartyAll1[(int)slot].heroInfo = hero;
				break;
			case Player_Info.ePartyGroup.eGroup_2:
				m_EnemyPartyAll2[(int)slot].heroInfo = hero;
				break;
			case Player_Info.ePartyGroup.eGroup_3:
				m_EnemyPartyAll3[(int)slot].heroInfo = hero;
				break;
			case Player_Info.ePartyGroup.eGroup_4:
				m_EnemyPartyAll4[(int)slot].heroInfo = hero;
				break;
			}
		}
		else
		{
			switch(group)
			{
			case Player_Info.ePartyGroup.eGroup_1:
				m_PartyAll1[(int)slot].heroInfo = hero;
				break;
			case Player_Info.ePartyGroup.eGroup_2:
				m_PartyAll2[(int)slot].heroInfo = hero;
				break;
			case Player_Info.ePartyGroup.eGroup_3:
				m_PartyAll3[(int)slot].heroInfo = hero;
				break;
			case Player_Info.ePartyGroup.eGroup_4:
				m_PartyAll4[(int)slot].heroInfo = hero;
				break;
			}
		}
	}

	/// <summary>
	/// Unlike UpdateHeroInfo, this leaves the selected flags alone and clears no selection. It
	/// redraws only the player's side, and takes the pick rows from the manager's selected list by
	/// index.
	/// </summary>
	public void RefreshHeroInfo()
	{
		for(int i=0; i<4; ++i)
		{
			for(int j=0; j<3; ++j)
			{
				HeroInfo hero = ArenaNetManager.instance.GetMyHeroAll((Player_Info.ePartyGroup)i, (Player_Info.ePartySlot)j);
				SetPartyHero(false, (Player_Info.ePartyGroup)i, (Player_Info.ePartySlot)j, hero);
			}
		}

		for(int i = 0; i < m_MyParty.Length; ++i)
		{
			HeroInfo hero = ArenaNetManager.instance.GetMySelectedHero(i);
			m_MyParty[i].heroInfo = hero;
		}
	}

	void OnClick_Start()
	{
		// Nothing happens if the touch lock is not free.
		if(!UITouchBlocker.TryLock()) return;

		// With fewer picks than required, a message is shown and the panel stays in the pick
		// state.
		if(ArenaNetManager.instance.GetMySelectedHeroCount() < ArenaNetManager.MAX_SELECTED_HERO_COUNT)
		{
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Arena.Net.HeroNotSelected"));
			return;
		}

		m_Button_ReadyComplete.isEnabled = false;
		// Setting m_Ready here stops the timeout branch in Update from auto-selecting and sending
		// a second time.
		m_Ready = true;
		m_SelectTime.SetActive(false);
		
		Manager.INSTANCE.Entity.SendCharacterInfos();
	}

	public IEnumerator Coroutine_WaitForBattleStart()
	{
		// Closes any open detail popups so that they do not cover the countdown.
		if(PanelRoot.Contains<UIPanel_SkillDesc_Simple_Popup>()) PanelRoot.Hide<UIPanel_SkillDesc_Simple_Popup>();
		if(PanelRoot.Contains<UIPanel_HeroInfo_Simple_Popup>()) PanelRoot.Hide<UIPanel_HeroInfo_Simple_Popup>();
		if(PanelRoot.Contains<UIPanel_Detail>()) PanelRoot.Hide<UIPanel_Detail>();

		for(int i=0; i<ArenaNetManager.MAX_SELECTED_HERO_COUNT; ++i)
		{
			HeroInfo hero = ArenaNetManager.instance.GetEnemySelectedHero(i);
			// A null enemy pick leaves its row as it was, and m_EnemyParty needs at least
			// MAX_SELECTED_HERO_COUNT entries.
			if(hero != null) m_EnemyParty[i].heroInfo = hero;
		}

		// Six ticks, from 5 down to 0, one second apart, so the coroutine ends about five seconds
		// after it starts.
		TimerEffect(5);
		yield return new WaitForSeconds(1.0f);
		TimerEffect(4);
		yield return new WaitForSeconds(1.0f);
		TimerEffect(3);
		yield return new WaitForSeconds(1.0f);
		TimerEffect(2);
		yield return new WaitForSeconds(1.0f);
		TimerEffect(1);
		yield return new WaitForSeconds(1.0f);
		TimerEffect(0);
	}

	void TimerEffect(int time)
	{
		m_Label_WaitForStartTime.text = string.Format("{0}", time);
		m_TweenScale_Count.gameObject.SetActive(true);
		// The tween is reset before each Play so that the scale animation restarts on every tick.
		m_TweenScale_Count.Reset();
		m_TweenScale_Count.Play(true);

		AudioManager.instance.PlayOneShot(2, "numbercount", true);
	}

	void OnApplicationPause(bool i_isPause)
	{
		// Pause and resume are passed to the entity only while one exists.
		if(Manager.INSTANCE.Entity == null)   return;

		if(i_isPause)
			Manager.INSTANCE.Entity.ApplicationPause();
		else
			Manager.INSTANCE.Entity.ApplicationResume();
	}
}
