/*
 * Attribute dungeon entry panel showing the current party. When the panel starts showing,
 * UpdateInfo resets the selected stage and fills one icon per party slot, using the list index as
 * the slot number. It toggles the placeholders for slots 1 and 2, then fills supporter icons from
 * the slots that start at ePartySlot_1_1. Exiting through the button (with the touch lock) or the
 * undo command resets the stage index and tells the select-char state to close the dungeon. It
 * then reopens either the shortcut-events panel set or the competition popup, depending on
 * IsShortcutPopupOpen. Both team-setting paths set IsAttributeDungeonOpen before closing the
 * dungeon and opening team setting.
 */
using GameKernel;
using System.Collections.Generic;
using Schema;
using UnityEngine;

[UIPanelPrefab("Prefabs/UI/AttributeDungeon/Panel_AttributeDungeon", "Anchor_Center")]
public class UIPanel_AttributeDungeon : MonoBehaviour
{
	public GameObject PartySlotEmpty1;
	public GameObject PartySlotEmpty2;

	/// <summary>
	/// Element i is cast directly to ePartySlot, so list order must follow the enum order from 0.
	/// </summary>
	public List<UIHero_Icon> m_PartySlotInfoList = new List<UIHero_Icon>();
	public List<UIHero_Icon_Sub> m_SupportersInfoList = new List<UIHero_Icon_Sub>();

	int selectedStageIndex = 0;

	public int SelectedStageIndex {
		get { return selectedStageIndex; }
		set { selectedStageIndex = value; }
	}

	void Awake()
	{
		PanelRoot.Register( this );

		UndoRoot.StackCommand(this, onExit);
		
		GetComponent<ShowHidePanel>().onShowBegin = startUpdateInfo;

		// Stage selection always restarts at 0, and onExit and UpdateInfo reset it again.
		selectedStageIndex = 0;
	}

	void onExit()
	{
        selectedStageIndex = 0;
        RootScript.Get<UIEventReceiver_SelectCharState>().OnCloseAttributeDungeon();

		if (RootScript.Get<UIEventReceiver_SelectCharState>().IsShortcutPopupOpen)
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

	void Start()
	{
		
	}

	void UpdateInfo()
	{
		selectedStageIndex = 0;

		for (int i = 0; i < m_PartySlotInfoList.Count; i++)
		{
			if (Player_Info.instance.FindParty(Player_Info.instance.CurrentPartyGroup, (Player_Info.ePartySlot)i) != null)
			{
				m_PartySlotInfoList[i].heroInfo = Player_Info.instance.FindParty(Player_Info.instance.CurrentPartyGroup, (Player_Info.ePartySlot)i);
				m_PartySlotInfoList[i].gameObject.SetActive(true);

				// Only slots 1 and 2 have empty placeholders; for slot 0 the icon is simply
				// hidden.
				if (i == 1)
				{
					PartySlotEmpty1.SetActive(false);
				}
				else if (i == 2)
				{
					PartySlotEmpty2.SetActive(false);
				}
			}
			else
			{
				m_PartySlotInfoList[i].gameObject.SetActive(false);

				if (i == 1)
				{
					PartySlotEmpty1.SetActive(true);
				}
				else if (i == 2)
				{
					PartySlotEmpty2.SetActive(true);
				}
			}
		}

		UpdateSupportersInfo();
	}

	public void UpdateSupportersInfo()
	{
		for (int i = 0; i < m_SupportersInfoList.Count ; i++)
		{
			// Supporter i maps to ePartySlot_1_1 + i; for example, i = 2 is the third slot from
			// ePartySlot_1_1.
			Player_Info.ePartySlot slot = (Player_Info.ePartySlot)((int)Player_Info.ePartySlot.ePartySlot_1_1 + i);
			// Stops once the slot reaches eMaxPartySlot; any supporter icons after that keep their
			// previous state.
			if ((int)Player_Info.ePartySlot.eMaxPartySlot <= (int)slot)
			{
				return;
			}

			if (Player_Info.instance.FindParty(Player_Info.instance.CurrentPartyGroup, slot) != null)
			{
				m_SupportersInfoList[i].IsEmpty = false;
				m_SupportersInfoList[i].heroInfo =  Player_Info.instance.FindParty(Player_Info.instance.CurrentPartyGroup, slot);
			}
			else
			{
				m_SupportersInfoList[i].IsEmpty = true;
				m_SupportersInfoList[i].heroInfo = null;
			}
		}
		
	}

	void OnClick_Exit()
	{
		if(!UITouchBlocker.TryLock(string.Empty))
		{
			return;
		}

		selectedStageIndex = 0;
		RootScript.Get<UIEventReceiver_SelectCharState>().OnCloseAttributeDungeon();

		if (RootScript.Get<UIEventReceiver_SelectCharState>().IsShortcutPopupOpen)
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

	public void OnClick_TeamSetting()
	{
        if (!UITouchBlocker.TryLock(string.Empty))
        {
            return;
        }

		RootScript.Get<UIEventReceiver_SelectCharState>().IsAttributeDungeonOpen = true;
		RootScript.Get<UIEventReceiver_SelectCharState>().OnCloseAttributeDungeon();
		RootScript.Get<UIEventReceiver_SelectCharState>().OnOpenTeamSetting();
	}

	/// <summary>
	/// Same steps as OnClick_TeamSetting without taking the touch lock.
	/// </summary>
	public void OnMove_TeamSetting()
	{
		RootScript.Get<UIEventReceiver_SelectCharState>().IsAttributeDungeonOpen = true;
		RootScript.Get<UIEventReceiver_SelectCharState>().OnCloseAttributeDungeon();
		RootScript.Get<UIEventReceiver_SelectCharState>().OnOpenTeamSetting();
	}
}
