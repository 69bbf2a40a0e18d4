/*
 * Drives the team-setting panel, where the player picks one of four hero party tabs or a monster
 * party tab and moves heroes into leader, party and supporter slots. The radio handlers set
 * Player_Info's current party group, and then the slot widgets, leader-skill label and team-deck
 * label are refreshed from Player_Info. Selecting a hero turns on select mode: the tabs are locked
 * and arrows appear on the slots it may go to. A slot click or drag then runs
 * Coroutine_SwitchHero. That coroutine either opens a change popup or calls Player_Info's insert,
 * remove or move coroutines and ends with exitEditMode. The updating flag stops a second switch
 * from starting while one is still running.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using GameKernel;

[UIPanelPrefab("Prefabs/UI/TeamSetting/Panel_TeamSetting", "Anchor_Center")]
public class UIPanel_TeamSetting : MonoBehaviour
{
	// 파티탭
	public UICheckbox Radio_Party1;
	public UICheckbox Radio_Party2;
	public UICheckbox Radio_Party3;
	public UICheckbox Radio_Party4;
	public UICheckbox Radio_PartyMonster;
	
	public GameObject Party2_Lock;
	public GameObject Party3_Lock;
	public GameObject Party4_Lock;
	
	public GameObject Deco_MonsterTab;

	public GameObject Button_Cancel;

	public GameObject fxObject;
	
	/// <summary>
	/// Indexed by the party slot number starting at 0, so entry i shows Player_Info slot
	/// (ePartySlot)i for the current hero group.
	/// </summary>
	public List<PartySlotInfo> m_PartySlotInfoList = new List<PartySlotInfo>();
	/// <summary>
	/// Entry i shows slot eSupporters_1 + i, so a supporter slot number minus eSupporters_1 gives
	/// its position in this list.
	/// </summary>
	public List<SupporterSlotInfo> m_SupportersSlotInfoList = new List<SupporterSlotInfo>();
	
	public UILabel label_leaderSkill_value;
	public UILabel label_teamDeckEffect_value;

	public GameObject HeroPartySettingsRoot;
	public GameObject MonsterPartySettingsRoot;

	/// <summary>
	/// Indexed like m_PartySlotInfoList, but always read from the monster group, whatever group is
	/// current.
	/// </summary>
	public List<PartySlotInfo> m_MonsterPartySlotInfoList = new List<PartySlotInfo>();

	/// <summary>
	/// True from a non-null SelectHero until ClearSelectedHero, and Coroutine_ClickSlot uses it to
	/// choose between showing hero details and placing the selected hero.
	/// </summary>
	private bool isSelectMode;
	private HeroInfo m_selectHeroInfo;

	public UIPanel_DragSlot DragSlot;
	
	public bool IsSelectMode { get { return isSelectMode; } }
	public HeroInfo selectHeroInfo { get { return m_selectHeroInfo; } }
	
	void Awake()
	{
		PanelRoot.Register<UIPanel_TeamSetting>(this);
		// Registers exitTeamSetting as the back/undo action for this panel, so leaving the panel
		// goes through its leader checks.
		UndoRoot.StackCommand(this, exitTeamSetting);

		fxObject.SetActive(false);

		GetComponent<ShowHidePanel>().onShowFinished = onShowFinished;
		GetComponent<ShowHidePanel>().onHideBegin = onHideBegin;

		// Only a hero group is saved as PrevPartyGroup, so opening the panel while on the monster
		// tab keeps the last hero group.
		if (Player_Info.instance.CurrentPartyGroup != Player_Info.ePartyGroup.eGroup_Monster)
		{
			Player_Info.instance.PrevPartyGroup = Player_Info.instance.CurrentPartyGroup;
		}
		
		// The monster tab button and its decoration are shown only when the console value
		// MonsterArenaOpen equals exactly 1.
		Radio_PartyMonster.gameObject.SetActive(ConsoleValue.Find("MonsterArenaOpen") == 1);
		Deco_MonsterTab.SetActive(ConsoleValue.Find("MonsterArenaOpen") == 1);
	}

	private void onShowFinished()
	{
		fxObject.SetActive(true);
	}

	private void onHideBegin()
	{
		fxObject.SetActive(false);
	}

	// 팀 설정에서 빠져나가려 할때에 리더 유무 판정 팝업
	void exitTeamSetting()
	{
		// Looks the panel up through PanelRoot instead of using this, and then runs the same
		// monster-leader check the tab handlers use, which shows its own message when it fails.
		UIPanel_TeamSetting teamSettingPanel = PanelRoot.Get<UIPanel_TeamSetting>();

		// 몬스터 파티는 리더가 빠진 상태에서 나갈 수 없다
		if (!teamSettingPanel.HasMonsterPartyLeader())
		{
			// The undo command is used up when it runs, so a refused exit stacks it again and the
			// next back press repeats the check.
			UndoRoot.StackCommand(this, exitTeamSetting);
			return;
		}

		if (!Player_Info.instance.HasCurrentPartyLeader())
		{
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString("Lobby.TeamSetting.NeedLeader");
			UndoRoot.StackCommand(this, exitTeamSetting);
			return;
		}

		// 팀설정 패널을 닫으면서 필요한 처리 수행
		RootScript.Get<UIEventReceiver_SelectCharState>().OnCloseTeamSetting();
	}

	void Start()
	{
		m_selectHeroInfo = null;
		
		UpdateTabState();
	}
	
	void OnClick_Radio_Party1(bool isActive)
	{
		// The checkbox callback also fires when a tab is unchecked, and only the newly checked tab
		// should act.
		if (!isActive)
			return;

		if (RootScript.Get<UIEventReceiver_SelectCharState>().IsTeamSettingPanelHiding)
			return;

		// 몬스터 파티는 리더가 빠져있을경우 파티변경등을 막는다
		if (!HasMonsterPartyLeader())
			return;
		
		HeroPartySettingsRoot.SetActive(true);
		MonsterPartySettingsRoot.SetActive(false);

		Player_Info.instance.CurrentPartyGroup = Player_Info.ePartyGroup.eGroup_1;

		// A hero that is still selected stays selected, and its target arrows are redrawn for the
		// new group's slots. With no selection, the inventory filter and choices are reset
		// instead.
		if(m_selectHeroInfo != null)
		{
			UpdatePartySlotInfo();
			SelectHero(m_selectHeroInfo);
		}
		else
		{
			ClearSelectedHero();
			UpdatePartySlotInfo();

			PanelRoot.Get<UIPanel_Inventory>().CurrentFilterType = UIPanel_Inventory.eFilterType.eNone;
			PanelRoot.Get<UIPanel_Inventory>().ClearAllChoicedHeroList();
			PanelRoot.Get<UIPanel_Inventory>().UpdateStateHeroList();
		}
	}
	
	void OnClick_Radio_Party2(bool isActive)
	{
		if (!isActive)
			return;
		
		if (RootScript.Get<UIEventReceiver_SelectCharState>().IsTeamSettingPanelHiding)
			return;
		
		// 몬스터 파티는 리더가 빠져있을경우 파티변경등을 막는다
		if (!HasMonsterPartyLeader())
			return;
		
		HeroPartySettingsRoot.SetActive(true);
		MonsterPartySettingsRoot.SetActive(false);

		// The hero roots are already switched before this level check. Below level 10, the check
		// re-ticks tab 1 and leaves CurrentPartyGroup unchanged.
		if (Player_Info.instance.Lv < 10)
		{
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString("Lobby.TeamSetting.LockParty2");
			Radio_Party2.isChecked = false;
			Radio_Party1.isChecked = true;
			return;
		}
		
		Player_Info.instance.CurrentPartyGroup = Player_Info.ePartyGroup.eGroup_2;
		
		if(m_selectHeroInfo != null)
		{
			UpdatePartySlotInfo();
			SelectHero(m_selectHeroInfo);
		}
		else
		{
			ClearSelectedHero();
			UpdatePartySlotInfo();
			
			PanelRoot.Get<UIPanel_Inventory>().CurrentFilterType = UIPanel_Inventory.eFilterType.eNone;
			PanelRoot.Get<UIPanel_Inventory>().ClearAllChoicedHeroList();
			PanelRoot.Get<UIPanel_Inventory>().UpdateStateHeroList();
		}
	}
	
	void OnClick_Radio_Party3(bool isActive)
	{
		if (!isActive)
			return;
		
		if (RootScript.Get<UIEventReceiver_SelectCharState>().IsTeamSettingPanelHiding)
			return;
		
		// 몬스터 파티는 리더가 빠져있을경우 파티변경등을 막는다
		if (!HasMonsterPartyLeader())
			return;
		
		HeroPartySettingsRoot.SetActive(true);
		MonsterPartySettingsRoot.SetActive(false);

		// The same gate as party 2, with level 15 as the threshold.
		if (Player_Info.instance.Lv < 15)
		{
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString("Lobby.TeamSetting.LockParty3");
			Radio_Party3.isChecked = false;
			Radio_Party1.isChecked = true;
			return;
		}
		
		Player_Info.instance.CurrentPartyGroup = Player_Info.ePartyGroup.eGroup_3;
		
		if(m_selectHeroInfo != null)
		{
			UpdatePartySlotInfo();
			SelectHero(m_selectHeroInfo);
		}
		else
		{
			ClearSelectedHero();
			UpdatePartySlotInfo();
			
			PanelRoot.Get<UIPanel_Inventory>().CurrentFilterType = UIPanel_Inventory.eFilterType.eNone;
			PanelRoot.Get<UIPanel_Inventory>().ClearAllChoicedHeroList();
			PanelRoot.Get<UIPanel_Inventory>().UpdateStateHeroList();
		}
	}
	
	void OnClick_Radio_Party4(bool isActive)
	{
		if (!isActive)
			return;

		if (RootScript.Get<UIEventReceiver_SelectCharState>().IsTeamSettingPanelHiding)
			return;

		// 몬스터 파티는 리더가 빠져있을경우 파티변경등을 막는다
		if (!HasMonsterPartyLeader())
			return;

		HeroPartySettingsRoot.SetActive(true);
		MonsterPartySettingsRoot.SetActive(false);

		// The same gate as party 2, with level 20 as the threshold.
		if (Player_Info.instance.Lv < 20)
		{
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString("Lobby.TeamSetting.LockParty4");
			Radio_Party4.isChecked = false;
			Radio_Party1.isChecked = true;
			return;
		}
		
		Player_Info.instance.CurrentPartyGroup = Player_Info.ePartyGroup.eGroup_4;
	
		if(m_selectHeroInfo != null)
		{
			UpdatePartySlotInfo();
			SelectHero(m_selectHeroInfo);
		}
		else
		{
			ClearSelectedHero();
			UpdatePartySlotInfo();
			
			PanelRoot.Get<UIPanel_Inventory>().CurrentFilterType = UIPanel_Inventory.eFilterType.eNone;
			PanelRoot.Get<UIPanel_Inventory>().ClearAllChoicedHeroList();
			PanelRoot.Get<UIPanel_Inventory>().UpdateStateHeroList();
		}
	}

	void OnClick_Radio_PartyMonster(bool isActive)
	{
		if (!isActive)
			return;
		
		if (RootScript.Get<UIEventReceiver_SelectCharState>().IsTeamSettingPanelHiding)
			return;

		HeroPartySettingsRoot.SetActive(false);
		MonsterPartySettingsRoot.SetActive(true);
		
		Player_Info.instance.CurrentPartyGroup = Player_Info.ePartyGroup.eGroup_Monster;
		
		if (m_selectHeroInfo != null)
		{
			UpdatePartySlotInfo();
			SelectHero(m_selectHeroInfo);
		}
		else
		{
			ClearSelectedHero();
			UpdatePartySlotInfo();
			
			// The monster group's inventory uses the eLessThanLevel3 filter, while the hero tabs
			// reset it to eNone.
			PanelRoot.Get<UIPanel_Inventory>().CurrentFilterType = UIPanel_Inventory.eFilterType.eLessThanLevel3;
			PanelRoot.Get<UIPanel_Inventory>().ClearAllChoicedHeroList();
			PanelRoot.Get<UIPanel_Inventory>().UpdateStateHeroList();
		}
	}

	// 몬스터 파티에는 리더의 존재유무가 중요하므로 체크할때 확인
	public bool HasMonsterPartyLeader()
	{
		// 몬스터 파티이고, 리더가 없는상태에서 몬스터 파티 탭에 들어오고자 하면
		if (Player_Info.instance.CurrentPartyGroup == Player_Info.ePartyGroup.eGroup_Monster && 
		    !PanelRoot.Get<UIPanel_Inventory>().IsHeroListEmpty &&
		    !Player_Info.instance.HasCurrentPartyLeader())
		{
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString("Lobby.TeamSetting.NeedLeader");
			// Forces the monster tab back on so the visible tab still matches CurrentPartyGroup
			// after a refused switch.
			Radio_PartyMonster.isChecked = true;
			return false;
		}
		
		return true;
	}
	
	private void UpdateTabState()
	{
		// When the select-char state says the monster mode is open, the monster tab is checked no
		// matter which group is current. Otherwise the tab matching CurrentPartyGroup is checked.
		if (!SceneState_SelectChar.instance.GetComponent<UIEventReceiver_SelectCharState>().IsMonsterOpen)
		{
			switch (Player_Info.instance.CurrentPartyGroup)
			{
				case Player_Info.ePartyGroup.eGroup_1:
					Radio_Party1.isChecked = true;
					break;
				case Player_Info.ePartyGroup.eGroup_2:
					Radio_Party2.isChecked = true;
					break;
				case Player_Info.ePartyGroup.eGroup_3:
					Radio_Party3.isChecked = true;
					break;
				case Player_Info.ePartyGroup.eGroup_4:
					Radio_Party4.isChecked = true;
					break;
				case Player_Info.ePartyGroup.eGroup_Monster:
					Radio_PartyMonster.isChecked = true;
					break;
			}
		}
		else
		{
			Radio_PartyMonster.isChecked = true;
		}

		// The lock icons hide at levels 10, 15 and 20, the same thresholds the tab handlers check.
		if (Player_Info.instance.Lv >= 10)
			Party2_Lock.SetActive(false);
			
		if (Player_Info.instance.Lv >= 15)
			Party3_Lock.SetActive(false);
				
		if (Player_Info.instance.Lv >= 20)
			Party4_Lock.SetActive(false);
	}
	
	/// <summary>
	/// Picks the hero or monster refresh by the current group. Passing false skips restarting
	/// Player_Info's team-deck-effect update coroutine.
	/// </summary>
	public void UpdatePartySlotInfo(bool i_findTeamDeck = true)
	{
		if (Player_Info.instance.CurrentPartyGroup == Player_Info.ePartyGroup.eGroup_Monster)
		{
			_UpdateMonsterPartySlotInfo(i_findTeamDeck);
		}
		else
		{
			_UpdatePartySlotInfo(i_findTeamDeck);
		}
	}
	
	private void _UpdatePartySlotInfo(bool i_findTeamDeck = true)
	{
		
		for (int i = 0; i < m_PartySlotInfoList.Count; i++)
		{
			// Slot list position i is cast straight to ePartySlot, so the order of the serialized
			// list must follow the enum.
			if (Player_Info.instance.FindParty(Player_Info.instance.CurrentPartyGroup, (Player_Info.ePartySlot)i) != null)
			{
				m_PartySlotInfoList[i].partySlot.heroInfo = Player_Info.instance.FindParty(Player_Info.instance.CurrentPartyGroup, (Player_Info.ePartySlot)i);
				m_PartySlotInfoList[i].partySlot.IsEmpty = false;
			}
			else
			{
				m_PartySlotInfoList[i].partySlot.heroInfo = null;
				m_PartySlotInfoList[i].partySlot.IsEmpty = true;
			}
			
			// Arrows are hidden on every refresh, so a caller in select mode must run SelectHero
			// afterwards to show them again, as the tab handlers do.
			m_PartySlotInfoList[i].partySlot.UpdateInfo();
			m_PartySlotInfoList[i].allow.SetActive(false);
		}

		for (int i = 0; i < m_SupportersSlotInfoList.Count; i++)
		{
			Player_Info.ePartySlot eSlot = Player_Info.ePartySlot.eSupporters_1 + i;
			
			// This is a return, not a break, so once a supporter slot would run past
			// ePartySlot.Count, the leader-skill and team-deck labels below are left unchanged.
			if (eSlot >= Player_Info.ePartySlot.Count)
				return;
			
			if (Player_Info.instance.FindParty(Player_Info.instance.CurrentPartyGroup, eSlot) != null)
			{
				m_SupportersSlotInfoList[i].supporterSlot.heroInfo = Player_Info.instance.FindParty(Player_Info.instance.CurrentPartyGroup, eSlot);
				m_SupportersSlotInfoList[i].supporterSlot.IsEmpty = false;
			}
			else
			{
				m_SupportersSlotInfoList[i].supporterSlot.heroInfo = null;
				m_SupportersSlotInfoList[i].supporterSlot.IsEmpty = true;
			}
			
			m_SupportersSlotInfoList[i].supporterSlot.UpdateInfo();
			m_SupportersSlotInfoList[i].allow.SetActive(false);
		}

		HeroInfo leader = Player_Info.instance.FindParty(Player_Info.instance.CurrentPartyGroup, Player_Info.ePartySlot.eLeader);
		
		if (leader != null)
		{
			// A leader without a leader-skill record shows the same red "none" text as an empty
			// leader slot.
			if (leader.recordHeroInfo.HeroLeaderSkill.recordSkillInfo != null)
				label_leaderSkill_value.text = leader.recordHeroInfo.HeroLeaderSkill.recordSkillInfo.Description;
			else
				label_leaderSkill_value.text = "[ff0000]" + LocaleString.Find("Common.NoHave") + "[-]";
		}
		else
		{
			label_leaderSkill_value.text = "[ff0000]" + LocaleString.Find("Common.NoHave") + "[-]";
		}

		if (i_findTeamDeck)
			StartCoroutine(Player_Info.instance.Coroutine_Update_Current_TeamDeckEffect());

		List<SecureInt> currEffectList = Player_Info.instance.GetTeamDeckEffectList(Player_Info.instance.CurrentPartyGroup);
		
		if (currEffectList == null)
		{
			label_teamDeckEffect_value.text = "[ff0000]" + LocaleString.Find("Common.NoHave") + "[-]";
		}
		else if (currEffectList.Count == 0)
		{
			label_teamDeckEffect_value.text = "[ff0000]" + LocaleString.Find("Common.NoHave") + "[-]";
		}
		else
		{
			// Only the first effect in the list is shown. A null list, an empty list or an id with
			// no table record all show the red "none" text.
			Record_TeamDeckEffect_Info currTeamDeckEffectInfo = GameDatabase.FindRecord("Table_TeamDeckEffect_Info", currEffectList[0]) as Record_TeamDeckEffect_Info;
				
			if (currTeamDeckEffectInfo == null)
			{
				label_teamDeckEffect_value.text = "[ff0000]" + LocaleString.Find("Common.NoHave") + "[-]";
			}
			else
			{
				label_teamDeckEffect_value.text = currTeamDeckEffectInfo.desc;
			}

		}
	}

	// 몬스터파티 슬롯 인포 갱신
	private void _UpdateMonsterPartySlotInfo(bool i_findTeamDeck = true)
	{
		for (int i = 0; i < m_MonsterPartySlotInfoList.Count; i++)
		{
			if (Player_Info.instance.FindParty(Player_Info.ePartyGroup.eGroup_Monster, (Player_Info.ePartySlot)i) != null)
			{
				m_MonsterPartySlotInfoList[i].partySlot.heroInfo = Player_Info.instance.FindParty(Player_Info.ePartyGroup.eGroup_Monster, (Player_Info.ePartySlot)i);
				m_MonsterPartySlotInfoList[i].partySlot.IsEmpty = false;
			}
			else
			{
				m_MonsterPartySlotInfoList[i].partySlot.heroInfo = null;
				m_MonsterPartySlotInfoList[i].partySlot.IsEmpty = true;
			}
			
			m_MonsterPartySlotInfoList[i].partySlot.UpdateInfo();
			m_MonsterPartySlotInfoList[i].allow.SetActive(false);
		}
	}

	// 유닛 선택
	public void SelectHero(HeroInfo i_heroInfo)
	{
		// A null hero is treated as a request to leave select mode.
		if (i_heroInfo == null)
		{
			ClearSelectedHero();
			return;
		}
		
		m_selectHeroInfo = i_heroInfo;
		
		isSelectMode = true;
		
		// The tab colliders are turned off during selection, so the group cannot change while
		// arrows point at its slots.
		SetRadioColliderState(false);
		
		Button_Cancel.SetActive(true);
		
		if (Player_Info.instance.CurrentPartyGroup == Player_Info.ePartyGroup.eGroup_Monster)
		{
			_SelectMonster();
		}
		else
		{
			_SelectHero();
		}
	}
	
	public void SetRadioColliderState(bool i_flag)
	{
		Radio_Party1.gameObject.GetComponent<BoxCollider>().enabled = i_flag;
		Radio_Party2.gameObject.GetComponent<BoxCollider>().enabled = i_flag;
		Radio_Party3.gameObject.GetComponent<BoxCollider>().enabled = i_flag;
		Radio_Party4.gameObject.GetComponent<BoxCollider>().enabled = i_flag;
		Radio_PartyMonster.gameObject.GetComponent<BoxCollider>().enabled = i_flag;
	}
	
	/// <summary>
	/// Shows arrows on the slots where the selected hero could go. A current leader gets arrows
	/// only on filled slots, since it can only trade places with another member, while any other
	/// hero gets arrows on every slot.
	/// </summary>
	private void _SelectHero()
	{
		foreach (PartySlotInfo info in m_PartySlotInfoList)
		{
			if (Player_Info.instance.IsCurrentLeader(m_selectHeroInfo))
			{
				if (!info.partySlot.IsEmpty)
				{
					info.allow.SetActive(true);
					info.allow.GetComponent<TweenPosition>().Reset();
				}
			}
			else
			{
				info.allow.SetActive(true);
				info.allow.GetComponent<TweenPosition>().Reset();
			}
		}
		
		foreach (SupporterSlotInfo info in m_SupportersSlotInfoList)
		{
			if (Player_Info.instance.IsCurrentLeader(m_selectHeroInfo))
			{
				if (!info.supporterSlot.IsEmpty)
				{
					info.allow.SetActive(true);
					info.allow.GetComponent<TweenPosition>().Reset();
				}
			}
			else
			{
				info.allow.SetActive(true);
				info.allow.GetComponent<TweenPosition>().Reset();
			}
		}
		
		// Hides the arrow on the slot the hero already holds. If the hero is not in the current
		// group, -1 is returned and every arrow stays on.
		int	iIndex = Player_Info.instance.FindPartySlot(Player_Info.instance.CurrentPartyGroup, m_selectHeroInfo);
		if (iIndex == -1)
			return;
		
		if (iIndex < (int)Player_Info.ePartySlot.eSupporters_1)
		{
			m_PartySlotInfoList[iIndex].allow.SetActive(false);
		}
		else
		{
			// The number is converted to a supporter list position. For example, slot
			// eSupporters_1 + 2 maps to supporter entry 2.
			int	supIndex = iIndex - (int)Player_Info.ePartySlot.eSupporters_1;
			m_SupportersSlotInfoList[supIndex].allow.SetActive(false);
		}
	}

	/// <summary>
	/// Uses the same leader rule as _SelectHero, but there is no step here that hides the arrow on
	/// the hero's own slot.
	/// </summary>
	private void _SelectMonster()
	{
		foreach (PartySlotInfo info in m_MonsterPartySlotInfoList)
		{
			if (Player_Info.instance.IsCurrentLeader(m_selectHeroInfo))
			{
				if (!info.partySlot.IsEmpty)
				{
					info.allow.SetActive(true);
					info.allow.GetComponent<TweenPosition>().Reset();
				}
			}
			else
			{
				info.allow.SetActive(true);
				info.allow.GetComponent<TweenPosition>().Reset();
			}
		}
	}
	
	public void ClearSelectedHero()
	{
		m_selectHeroInfo = null;
		
		isSelectMode = false;
		
		SetRadioColliderState(true);
		
		Button_Cancel.SetActive(false);
		
		foreach (PartySlotInfo info in m_PartySlotInfoList)
		{
			// Each tween is reset before its arrow is hidden, so the next SelectHero starts the
			// arrow animation from its beginning.
			info.allow.GetComponent<TweenPosition>().Reset();
			info.allow.SetActive(false);
		}
		foreach (SupporterSlotInfo info in m_SupportersSlotInfoList)
		{
			info.allow.GetComponent<TweenPosition>().Reset();
			info.allow.SetActive(false);
		}
		
		foreach (PartySlotInfo info in m_MonsterPartySlotInfoList)
		{
			info.allow.GetComponent<TweenPosition>().Reset();
			info.allow.SetActive(false);
		}
	}
	
	public void OnClickSlot(HeroInfo i_heroInfo, int i_iSlotIndex)
	{
		// Clicks are ignored while a set or move coroutine started by Coroutine_SwitchHero is
		// still running.
		if (updating)
			return;
		
		StartCoroutine(Coroutine_ClickSlot(i_heroInfo, i_iSlotIndex));
	}
	
	public void SwitchHero(int inCurSlotIndex, HeroInfo inNewHeroInfo)
	{
		if (updating)
			return;
		
		StartCoroutine(Coroutine_SwitchHero(inCurSlotIndex, inNewHeroInfo));
	}
	
	/// <summary>
	/// indexObject names the target slot through its slotIndex, from either a UIHero_Icon_Sub or a
	/// UIItem_PartySlot. heroinfoObject is searched for a hero in the order UIItem,
	/// UIHero_Icon_Sub, UIItem_PartySlot, and the first non-null heroInfo found is used. If no pair
	/// matches, the drop does nothing.
	/// </summary>
	public void DragSwitchHero(GameObject indexObject, GameObject heroinfoObject)
	{
		if (updating)
			return;
		
		UIHero_Icon_Sub iconComponent = indexObject.GetComponent<UIHero_Icon_Sub>();
		if(iconComponent != null)
		{
			UIItem iconInfoComponent = heroinfoObject.GetComponent<UIItem>();
			if(iconInfoComponent != null)
			{
				if(iconInfoComponent.heroInfo != null)
				{
					StartCoroutine(Coroutine_SwitchHero(iconComponent.slotIndex, iconInfoComponent.heroInfo));
					return;
				}
			}
			
			UIHero_Icon_Sub heroIconInfoComponent = heroinfoObject.GetComponent<UIHero_Icon_Sub>();
			if(heroIconInfoComponent != null)
			{
				if(heroIconInfoComponent.heroInfo != null)
				{
					StartCoroutine(Coroutine_SwitchHero(iconComponent.slotIndex, heroIconInfoComponent.heroInfo));
					return;
				}
			}
			
			UIItem_PartySlot partySlotInfoComponent = heroinfoObject.GetComponent<UIItem_PartySlot>();
			if(partySlotInfoComponent != null)
			{
				if(partySlotInfoComponent.heroInfo != null)
				{
					StartCoroutine(Coroutine_SwitchHero(iconComponent.slotIndex, partySlotInfoComponent.heroInfo));
					return;
				}
			}
		}
		
		UIItem_PartySlot partySlotComponent = indexObject.GetComponent<UIItem_PartySlot>();
		if(partySlotComponent != null)
		{
			UIItem iconInfoComponent = heroinfoObject.GetComponent<UIItem>();
			if(iconInfoComponent != null)
			{
				if(iconInfoComponent.heroInfo != null)
				{
					StartCoroutine(Coroutine_SwitchHero(partySlotComponent.slotIndex, iconInfoComponent.heroInfo));
					return;
				}
			}
			
			UIHero_Icon_Sub heroIconInfoComponent = heroinfoObject.GetComponent<UIHero_Icon_Sub>();
			if(heroIconInfoComponent != null)
			{
				if(heroIconInfoComponent.heroInfo != null)
				{
					StartCoroutine(Coroutine_SwitchHero(partySlotComponent.slotIndex, heroIconInfoComponent.heroInfo));
					return;
				}
			}
			
			UIItem_PartySlot partySlotInfoComponent = heroinfoObject.GetComponent<UIItem_PartySlot>();
			if(partySlotInfoComponent != null)
			{
				if(partySlotInfoComponent.heroInfo != null)
				{
					StartCoroutine(Coroutine_SwitchHero(partySlotComponent.slotIndex, partySlotInfoComponent.heroInfo));
					return;
				}
			}
		}
	}
	
	IEnumerator Coroutine_SwitchHero(int inCurSlotIndex, HeroInfo inNewHeroInfo)
	{
		HeroInfo oldHero = Player_Info.instance.FindCurrentParty((Player_Info.ePartySlot)inCurSlotIndex);
		HeroInfo newHero = inNewHeroInfo;
		// newHeroSlotIndex is -1 when the new hero is not in the current group, for example when
		// it comes from the inventory.
		int newHeroSlotIndex = Player_Info.instance.FindCurrentPartySlot(newHero);
		
		// Dropping a hero onto its own slot just cancels the selection.
		if (oldHero == newHero)
		{
			ClearSelectedHero();
			
			var panel = PanelRoot.Get<UIPanel_Inventory>();
			panel.ClearAllChoicedHeroList();
			
			yield break;
		}
		
		// A trial copy of the party, in the order leader, two party slots and five supporters,
		// indexed directly by slot number. The proposed swap is applied here before the duplicate
		// check.
		List<HeroInfo> listParty = new List<HeroInfo>();
		listParty.Add(Player_Info.instance.FindCurrentParty(Player_Info.ePartySlot.eLeader));
		listParty.Add(Player_Info.instance.FindCurrentParty(Player_Info.ePartySlot.eParty_1));
		listParty.Add(Player_Info.instance.FindCurrentParty(Player_Info.ePartySlot.eParty_2));
		listParty.Add(Player_Info.instance.FindCurrentParty(Player_Info.ePartySlot.eSupporters_1));
		listParty.Add(Player_Info.instance.FindCurrentParty(Player_Info.ePartySlot.eSupporters_2));
		listParty.Add(Player_Info.instance.FindCurrentParty(Player_Info.ePartySlot.eSupporters_3));
		listParty.Add(Player_Info.instance.FindCurrentParty(Player_Info.ePartySlot.eSupporters_4));
		listParty.Add(Player_Info.instance.FindCurrentParty(Player_Info.ePartySlot.eSupporters_5));

		// 기존 멤버 대신 새로운 멤버를 삽입
		listParty[inCurSlotIndex] = newHero;

		if (newHeroSlotIndex != -1)
		{
			// 우측 슬롯에 이미 멤버가 있었다면 새로운 멤버의 슬롯자리에 이전 멤버를 넣어준다
			listParty[newHeroSlotIndex] = oldHero;
		}

		// 같은 ID의 영웅을 중복장착했는지 검사
		for(int i = 0; i < (int)Player_Info.ePartySlot.Count; ++i)
		{
			// 몬스터 파티는 검사하지 않는다
			if (Player_Info.instance.CurrentPartyGroup == Player_Info.ePartyGroup.eGroup_Monster)
			{
				// The duplicate rule is skipped entirely for the monster group.
				break;
			}

			HeroInfo hero1 = listParty[i];

			if (null == hero1)
			{
				continue;
			}

			for(int j = 0; j < (int)Player_Info.ePartySlot.Count; ++j)
			{
				HeroInfo hero2 = listParty[j];

				if (null == hero2)
				{
					continue;
				}

				// Reference equality skips comparing an entry with itself, so only two distinct
				// hero objects can count as a duplicate.
				if (object.ReferenceEquals(hero1, hero2))
				{
					continue;
				}

				// 같은 아이디를 갖는 영웅을 찾으면 실패
				if (0 == (hero1.index % 10000) - (hero2.index % 10000) && (hero1.index / 1000000) == (hero2.index / 1000000))
				{
					ClearSelectedHero();
					PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString("Lobby.TeamSetting.JoinParty.Error");
					yield break;
				}
			}
		}

		// 파티 등록에 필요 없으니 리스트 정리
		listParty.Clear();

		bool includeLeader = false;
		
		if (Player_Info.instance.IsCurrentLeader(oldHero))
			includeLeader = true;
		
		if (Player_Info.instance.IsCurrentLeader(newHero))
			includeLeader = true;
		
		// An occupied target slot is not changed here. The popup is handed the source slot, the
		// outgoing hero and the incoming hero, and the coroutine ends without setting updating.
		if (oldHero != null)
		{
			UIPanel_ChangePopup panelChangePopup = PanelRoot.Show<UIPanel_ChangePopup>();
			panelChangePopup.Src_SlotIndex = inCurSlotIndex;
			panelChangePopup.src_heroInfo = oldHero;
			panelChangePopup.dest_heroInfo = newHero;

			yield break;
		}
		
		updating = true;
		
		// For an empty target, a hero from outside the party is inserted into that slot, while a
		// hero already in the party is moved from its old slot.
		if (newHeroSlotIndex < 0)
		{
			yield return StartCoroutine(Coroutine_SetParty(inCurSlotIndex, newHero));
			updating = false;
			
			yield break;
		}
		
		yield return StartCoroutine(Coroutine_MoveParty(newHero, newHeroSlotIndex, inCurSlotIndex));
		
		updating = false;
	}
	
	/// <summary>
	/// Set only around the set or move step in Coroutine_SwitchHero, and read by the three public
	/// entry points to refuse re-entry.
	/// </summary>
	bool	updating;
	
	IEnumerator Coroutine_ClickSlot(HeroInfo i_heroInfo, int i_iSlotIndex)
	{
		if (!isSelectMode)
		{
			// Outside select mode, a click on a filled slot opens the hero detail popup, and a
			// click on an empty slot does nothing.
			if (i_heroInfo == null)
				yield break;
			
			// 팀배치 조건에서 선택된 캐릭터 없이 ? 누를경우
			UIPanel_HeroInfo_Popup panelHeroInfo_Popup = PanelRoot.Show<UIPanel_HeroInfo_Popup>();
			panelHeroInfo_Popup.heroInfo = i_heroInfo;
			
			yield break;
		}
		
		yield return StartCoroutine(Coroutine_SwitchHero(i_iSlotIndex, m_selectHeroInfo));
	}
	
	/// <summary>
	/// Leaves select mode and redraws the slots. If the inventory is in sell, extraction or crush
	/// mode, its list is refreshed rather than cleared, so those modes keep their own selections.
	/// </summary>
	private void exitEditMode()
	{
		ClearSelectedHero();
		UpdatePartySlotInfo();

		if (PanelRoot.Get<UIPanel_Inventory>().SellMode ||
		    PanelRoot.Get<UIPanel_Inventory>().ExtractionMode || 
		    PanelRoot.Get<UIPanel_Inventory>().HeroCrushMode)
			PanelRoot.Get<UIPanel_Inventory>().ReFreshHeroList();
		else
		{
			PanelRoot.Get<UIPanel_Inventory>().ClearAllChoicedHeroList();
			PanelRoot.Get<UIPanel_Inventory>().UpdateStateHeroList();
		}
	}
	
	public void OnExitParty()
	{
		if (m_selectHeroInfo == null)
			return;
		
		// The hero is passed as an argument, so clearing m_selectHeroInfo in exitEditMode right
		// after does not affect the running coroutine.
		StartCoroutine(Coroutine_ExitParty(m_selectHeroInfo));
		exitEditMode();
	}
	
	public void OnClick_Cancel()
	{
		// The touch lock is taken before cancelling, and a second tap is ignored while it is held.
		if (!UITouchBlocker.TryLock())
			return;
		
		exitEditMode(); // 이전 상태로 돌아가기
	}
	
	private IEnumerator Coroutine_MoveParty(HeroInfo i_heroInfo, int i_slotFrom, int i_slotTo)
	{		
		// A current leader is never moved, and the method exits without calling exitEditMode.
		if (Player_Info.instance.IsCurrentLeader(i_heroInfo))
			yield break;
		
		// The hero is removed from its old slot before being inserted into the new one.
		yield return StartCoroutine(Player_Info.instance.Coroutine_RemovePartyList(Player_Info.instance.CurrentPartyGroup, (Player_Info.ePartySlot)i_slotFrom));
		yield return StartCoroutine(Player_Info.instance.Coroutine_InsertPartyList(Player_Info.instance.CurrentPartyGroup, (Player_Info.ePartySlot)i_slotTo, i_heroInfo));
		
		exitEditMode();
	}

	private IEnumerator Coroutine_ExitParty(HeroInfo i_heroInfo)
	{
		// The leader cannot be removed from the party, so a notice is shown and select mode ends
		// instead.
		if (Player_Info.instance.IsCurrentLeader(i_heroInfo))
		{
			// 파티창으로 돌아가서 선택 중인 유닛들을 초기화
			PanelRoot.Show<UIPanel_Message_Notice>().ShowLocaleString("Lobby.TeamSetting.CannotMoveLeader", null, true);
			exitEditMode();
			
			yield break;
		}

		int slotIndex = Player_Info.instance.FindPartySlot(Player_Info.instance.CurrentPartyGroup, i_heroInfo);
		if (slotIndex != -1)
		{
			yield return StartCoroutine(Player_Info.instance.Coroutine_RemovePartyList(Player_Info.instance.CurrentPartyGroup, (Player_Info.ePartySlot)slotIndex));
			
			exitEditMode();
		}
	}
	
	private IEnumerator Coroutine_SwapParty(int i_iSlotIndexA, int i_iSlotIndexB)
	{
		yield return StartCoroutine(Player_Info.instance.Coroutine_SwapPartyList(Player_Info.instance.CurrentPartyGroup, (Player_Info.ePartySlot)i_iSlotIndexA, (Player_Info.ePartySlot)i_iSlotIndexB));
		
		exitEditMode();
	}

	/// <summary>
	/// If the destination hero is not in the party, it is placed into the source hero's slot. If
	/// both heroes are in the party, their slots are swapped.
	/// </summary>
	public void OnChangeParty(HeroInfo i_heroInfoSrc, HeroInfo i_heroInfoDest)
	{
		int iIndex_A = Player_Info.instance.FindCurrentPartySlot(i_heroInfoSrc);
		int iIndex_B = Player_Info.instance.FindCurrentPartySlot(i_heroInfoDest);

		if (iIndex_A < 0 && iIndex_B < 0)
			return;

		// 자리 변경이 불가능한 상황
		if (iIndex_B <0)
			StartCoroutine(Coroutine_SetParty(iIndex_A, i_heroInfoDest));
		else
			StartCoroutine(Coroutine_SwapParty(iIndex_A, iIndex_B));
	}
	
	/// <summary>
	/// Inserts the selected hero into the given slot and then leaves select mode, and it does
	/// nothing when no hero is selected.
	/// </summary>
	private IEnumerator Coroutine_ChangeParty(int i_iSlotIndex)
	{
		if (m_selectHeroInfo == null)
			yield break;
		
		yield return StartCoroutine(Player_Info.instance.Coroutine_InsertPartyList(Player_Info.instance.CurrentPartyGroup, (Player_Info.ePartySlot)i_iSlotIndex, m_selectHeroInfo));

		exitEditMode();
	}
	
	private IEnumerator Coroutine_SetParty(int i_iSlotIndex, HeroInfo i_newHeroInfo)
	{		
		Player_Info.ePartySlot	eSlot = (Player_Info.ePartySlot)i_iSlotIndex;
		// A null hero on a slot that is already empty needs no server change, so the method stops
		// early.
		if (i_newHeroInfo == null)
		{
			HeroInfo heroInfo = Player_Info.instance.FindCurrentParty(eSlot);			
			if (heroInfo == null)
				yield break;
		}

		// Sets Player_Info's IsPartyChange flag before the insert.
		Player_Info.instance.IsPartyChange = true;

		yield return StartCoroutine(Player_Info.instance.Coroutine_InsertPartyList(Player_Info.instance.CurrentPartyGroup, eSlot, i_newHeroInfo));
		
		exitEditMode();
	}

	private void OnClick_TeamDeckEffect()
	{
		if (!UITouchBlocker.TryLock())
			return;

		// The team-deck popup is blocked during selection, while the item inventory panel is open,
		// and while the hero inventory is in sell, extraction or crush mode.
		if (isSelectMode)
			return;

		if (PanelRoot.Contains<UIPanel_ItemInventory>())
			return;

		UIPanel_Inventory	Inven = PanelRoot.Get<UIPanel_Inventory>();
		if (!Inven.SellMode && !Inven.ExtractionMode  && !Inven.HeroCrushMode)
		{
			PanelRoot.Show<UIPanel_TeamDeckEffect>();
		}
	}
	
	public void OnEquip_TeamDeckEffect(int i_TeamDeckEffectIndex)
	{
		StartCoroutine(Coroutine_AutoEquip_TeamDeckEffect(i_TeamDeckEffectIndex));
	}

	private IEnumerator Coroutine_AutoEquip_TeamDeckEffect(int i_TeamDeckEffectIndex)
	{
		// Touch stays locked during the auto-equip request. If autoEquip_OK is false, the lock is
		// released before the method returns.
		UITouchBlocker.ForcedtLock();
		
		yield return StartCoroutine(Player_Info.instance.Coroutine_AutoEquip_TeamDeckEffect(Player_Info.instance.CurrentPartyGroup, i_TeamDeckEffectIndex));
	
		if (Player_Info.instance.autoEquip_OK == false)
		{
			UITouchBlocker.ForcedUnlock();
			yield break;
		}
		
		// Passing false stops the team-deck-effect update coroutine from being started again
		// during the refresh that follows the auto-equip.
		UpdatePartySlotInfo(false);
		
		PanelRoot.Get<UIPanel_Inventory>().ClearAllChoicedHeroList();
		PanelRoot.Get<UIPanel_Inventory>().UpdateStateHeroList();
		// The team-deck panel is looked up through PanelRoot, so this step expects it to still be
		// open when the auto-equip finishes.
		PanelRoot.Get<UIPanel_TeamDeckEffect>().RefreshTeamDeckEffectList();

		UITouchBlocker.ForcedUnlock();
	}
}
