/*
 * Adventure-mode panel for the mountain mode. It shows the current party group's party and
 * supporter slots, gates the start button on a selected stage, and hands off to the buff-shop
 * panel to begin play. Each show runs UpdateInfo, which resets the stage selection and redraws the
 * slots. Exit paths close the mode through UIEventReceiver_SelectCharState and reopen the
 * competition-mode popup. Start checks inventory space and supporters first, and may send the
 * player to team setting or ask for confirmation.
 */
using UnityEngine;
using System.Collections.Generic;

// 모험 모드에 있는 픽문산 패널 UI.
[UIPanelPrefab("Prefabs/UI/PikunMountain/Panel_PikunMountain", "Anchor_Center")]
public class UIPanel_PikunMountain : MonoBehaviour
{
    public GameObject PartySlotEmpty1;
    public GameObject PartySlotEmpty2;
    public UIButton Button_Start;		// 픽운산 시작 버튼.

	/// <summary>
	/// Zero means no stage is chosen. Direct writes to this field skip the button update done by
	/// the SelectedStageIndex setter.
	/// </summary>
	private int selectedStageIndex;

	public List<UIHero_Icon> m_PartySlotInfoList = new List<UIHero_Icon>();
	public List<UIHero_Icon_Sub> m_SupportersInfoList = new List<UIHero_Icon_Sub>();

	public int SelectedStageIndex
	{
		get { return selectedStageIndex; }
        set
        {
            selectedStageIndex = value;
            // Any nonzero index enables the start button; 0 disables it.
            if (selectedStageIndex != 0)
            {
                Button_Start.isEnabled = true;
            }
            else
            {
                Button_Start.isEnabled = false;
            }

        }

	}

	private void Awake()
	{
		PanelRoot.Register(this);

        // Back/undo runs onExit. Unlike the exit button, this path takes no touch lock.
        UndoRoot.StackCommand(this, onExit, false);
		GetComponent<ShowHidePanel>().onShowBegin = startUpdatePikunMountainInfo;

		selectedStageIndex = 0;
	}

	private void onExit()
	{
        selectedStageIndex = 0;
        RootScript.Get<UIEventReceiver_SelectCharState>().OnClosePikunMountain();
        PanelRoot.Show<UIPanel_CompetitionMode_Popup>();
	}

	private void startUpdatePikunMountainInfo()
	{
	    UpdateInfo();
	}

	private void Start() {
	}

	
	/// <summary>
	/// Resets the stage selection, then lists party slots by position as ePartySlot values 0 to
	/// Count-1. Only positions 1 and 2 have placeholder objects, which are shown when the slot is
	/// empty. Position 0 has none.
	/// </summary>
	private void UpdateInfo() {
        selectedStageIndex = 0;
        Button_Start.isEnabled = false;

		for (var alpha = 0; alpha < m_PartySlotInfoList.Count; alpha++) {
            if (Player_Info.instance.FindParty(Player_Info.instance.CurrentPartyGroup, (Player_Info.ePartySlot)alpha) != null)
            {
                m_PartySlotInfoList[alpha].gameObject.SetActive(true);
                m_PartySlotInfoList[alpha].heroInfo = Player_Info.instance.FindParty(Player_Info.instance.CurrentPartyGroup, (Player_Info.ePartySlot)alpha);
				if (alpha == 1)
				{
					PartySlotEmpty1.SetActive(false);
				}
				else if (alpha == 2) 
				{
					PartySlotEmpty2.SetActive(false);
				}
			}
            else
            {
                m_PartySlotInfoList[alpha].gameObject.SetActive(false);

				if (alpha == 1)
				{
					PartySlotEmpty1.SetActive(true);
				}
				else if (alpha == 2) 
				{
					PartySlotEmpty2.SetActive(true);
				}
			}
		}

        UpdateSupportersInfo();
	}

    public void UpdateSupportersInfo()
    {
        for (var i = 0; i < m_SupportersInfoList.Count; ++i)
        {
			// Supporter list entry i maps to ePartySlot_Support0 + i. The loop stops at
			// ePartySlot_End, so list entries past the enum range stay untouched.
			var slot = (Player_Info.ePartySlot)(Player_Info.ePartySlot.ePartySlot_Support0 + i);
			if (Player_Info.ePartySlot.ePartySlot_End <= slot)
                return;

			if (Player_Info.instance.FindParty(Player_Info.instance.CurrentPartyGroup, slot) != null)
            {
                m_SupportersInfoList[i].IsEmpty = false;
                m_SupportersInfoList[i].heroInfo = Player_Info.instance.FindParty(Player_Info.instance.CurrentPartyGroup, slot);
            }
            else
            {
                m_SupportersInfoList[i].IsEmpty = true;
                m_SupportersInfoList[i].heroInfo = null;
            }
        }
    }

	// 나가기 버튼.
	private void OnClick_Exit()
	{
		// If the touch lock cannot be taken, the click is ignored. This keeps repeated taps from
		// running the exit twice.
		if (!UITouchBlocker.TryLock(string.Empty))
			return;

        selectedStageIndex = 0;
        RootScript.Get<UIEventReceiver_SelectCharState>().OnClosePikunMountain();
        PanelRoot.Show<UIPanel_CompetitionMode_Popup>();
	}

	public void OnClick_TeamSetting()
	{
		if (!UITouchBlocker.TryLock(string.Empty))
			return;

        // The flag is set before the switch so the team-setting screen can tell it was opened from
        // this mode.
        RootScript.Get<UIEventReceiver_SelectCharState>().IsPikunMountain = true;
        RootScript.Get<UIEventReceiver_SelectCharState>().OnClosePikunMountain();
        RootScript.Get<UIEventReceiver_SelectCharState>().OnOpenTeamSetting();
	}

	/// <summary>
	/// Same as OnClick_TeamSetting but without the touch lock. It is used as the confirm callback
	/// of the inventory-full message.
	/// </summary>
	public void OnMove_TeamSetting()
	{
        RootScript.Get<UIEventReceiver_SelectCharState>().IsPikunMountain = true;
        RootScript.Get<UIEventReceiver_SelectCharState>().OnClosePikunMountain();
        RootScript.Get<UIEventReceiver_SelectCharState>().OnOpenTeamSetting();
    }

	public void OnClick_PikunMountainStart()
	{
        // Free hero slots. For example, 50 slots with 50 heroes leaves 0, which blocks the start
        // and offers a move to team setting.
        int remainSpace = (int)Player_Info.instance.HeroSlotCount - Player_Info.instance.HeroList.Count;

        if (remainSpace < 1)
        {
            PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.NotStartShortageInven"), OnMove_TeamSetting);
            return;
        }


        // With no supporters, the game starts only if the player answers yes. Answering no does
        // nothing.
        if (Player_Info.instance.GetSupportersCount() == 0)
        {
            PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(LocaleString.Find("Wave.NoSupporters"), OnStartGame, null, LocaleString.Find("Common.Yes"), LocaleString.Find("Common.No"));
            return;
        }


        
        OnStartGame();

	}

    public void OnStartGame()
    {
        // Show returns the buff-shop panel, which gets the battle state first. It is then fetched
        // again to receive the stage index selected here.
        PanelRoot.Show<UIPanel_BuffShopNFriends>().CurrentBattleState = UIPanel_BuffShopNFriends.eBattleState.eBattleState_PikunMoution;
        PanelRoot.Get<UIPanel_BuffShopNFriends>().stageIndex = selectedStageIndex;
    }
}
