/*
 * Guild dungeon menu that shows the remaining play coins and recharge time every frame, plus the
 * current party and supporters. It also handles team setting, start and exit. Starting a run needs
 * a floor record from UIPanel_GuildDungeonInfo, a non-empty guild dungeon play coin and a stage
 * record. With no supporters, the player confirms through a yes/no dialog before the buff shop
 * panel opens in guild dungeon mode for that stage. Exiting through the button or the undo stack
 * closes the dungeon and shows the guild info panel.
 */
using UnityEngine;
using System.Collections.Generic;

[UIPanelPrefab("Prefabs/UI/GuildDungeon/Panel_GuildDungeonMenu", "Anchor_Center")]
internal class UIPanel_GuildDungeonMenu : MonoBehaviour
{
    [SerializeField]
    UILabel labelTowerPlayCount;
    [SerializeField]
    UILabel labelTowerPlayCountRecharge;

    private Stage_Info recordStageInfo;

    public List<UIHero_Icon> m_PartySlotInfoList = new List<UIHero_Icon>();
    public List<UIHero_Icon_Sub> m_SupportersInfoList = new List<UIHero_Icon_Sub>();

    private void Awake()
    {
        PanelRoot.Register<UIPanel_GuildDungeonMenu>(this);
        // Pushes TowerExit onto the undo stack, so the back action leaves the dungeon the same way
        // the exit button does.
        UndoRoot.StackCommand(this, TowerExit, false);
    }

    void TowerExit()
    {
        RootScript.Get<UIEventReceiver_SelectCharState>().OnCloseGuildDungeon();
        PanelRoot.Show<UIPanel_Guild_Info>();
    }
    
    private void Start()
    {
        UpdatePartyInfo();
        UpdateSupportersInfo();
    }

    private void Update()
    {
        PlayCoin playCoin = Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.GuildDungeon);
        // For example, 3 current and 5 max shows "3/5" followed by the localized count suffix.
        labelTowerPlayCount.text = playCoin.Current + "/" + playCoin.Max + LocaleString.Find("Common.Number");
        labelTowerPlayCountRecharge.text = playCoin.SecondsToChargeText;
    }

    public GameObject PartySlotEmpty1;
    public GameObject PartySlotEmpty2;

    public void OnClick_TeamSetting()
    {
        if (!UITouchBlocker.TryLock())
            return;

        // Order kept here: set IsGuildDungeonOpen, close the dungeon UI, then open team setting.
        RootScript.Get<UIEventReceiver_SelectCharState>().IsGuildDungeonOpen = true;
        RootScript.Get<UIEventReceiver_SelectCharState>().OnCloseGuildDungeon();
        RootScript.Get<UIEventReceiver_SelectCharState>().OnOpenTeamSetting();
    }

    void OnClick_TowerStart()
    {
        if (!UITouchBlocker.TryLock())
            return;

        Record_GuildDungeonReward_Info Record = PanelRoot.Get<UIPanel_GuildDungeonInfo>().Record;
        // A null Record means no floor has been loaded into the info panel yet.
        if(Record == null)
        {
            PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.ClearSelectFloor"), null);
            return;
        }
        
        if (Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.GuildDungeon).isEmpty)
        {
            PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString("Lobby.ShortageStaminaNumber", null);
            return;
        }

        // The floor record's Index serves as the stage's mission index, the same key the info
        // panel uses.
        recordStageInfo = WorldMapManager.instance.FindRecordStageInfo((int)Record.Index);
        if (recordStageInfo == null)
        {
            Debug.LogError("cannot find tower mission " + Record.Index);
            return;
        }

        // With zero supporters, Yes runs confirmTowerStart and No does nothing.
        if (0 >= Player_Info.instance.GetSupportersCount())
        {
            PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(LocaleString.Find("Wave.NoSupporters"), confirmTowerStart, null, LocaleString.Find("Common.Yes"), LocaleString.Find("Common.No"));
        }
        else
        {
            confirmTowerStart();
        }

    }

    /// <summary>
    /// Relies on recordStageInfo having been set by OnClick_TowerStart. The buff shop panel is
    /// shown first and then fetched to set the stage index.
    /// </summary>
    private void confirmTowerStart()
    {
        PanelRoot.Show<UIPanel_BuffShopNMultiSelect>().CurrentBattleState = UIPanel_BuffShopNMultiSelect.eBattleState.eBattleState_GuildDungeon;
        PanelRoot.Get<UIPanel_BuffShopNMultiSelect>().stageIndex = (int)recordStageInfo.Index;
    }

    void OnClick_TowerExit()
    {
        if (!UITouchBlocker.TryLock())
            return;

        RootScript.Get<UIEventReceiver_SelectCharState>().OnCloseGuildDungeon();
        PanelRoot.Show<UIPanel_Guild_Info>();
    }

    private void UpdatePartyInfo()
    {
        // List position i is party slot i. Only slots 1 and 2 have placeholder objects, shown when
        // that slot is empty.
        for (int i = 0; i < m_PartySlotInfoList.Count; i++)
        {
            if (Player_Info.instance.FindParty(Player_Info.instance.CurrentPartyGroup, (Player_Info.ePartySlot)i) != null)
            {
                m_PartySlotInfoList[i].heroInfo = Player_Info.instance.FindParty(Player_Info.instance.CurrentPartyGroup, (Player_Info.ePartySlot)i);
                m_PartySlotInfoList[i].gameObject.SetActive(true);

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
    }

    public void UpdateSupportersInfo()
    {
        for (int i = 0; i < m_SupportersInfoList.Count; i++)
        {
            // Supporters begin at party slot 3, and the loop stops before slot 8, so at most five
            // icons are filled. For a list of seven, icons 5 and 6 are left untouched.
            Player_Info.ePartySlot index = (Player_Info.ePartySlot)(3 + i);
            if (8 <= (int)index)
                break;

            if (Player_Info.instance.FindParty(Player_Info.instance.CurrentPartyGroup, index) != null)
            {
                m_SupportersInfoList[i].IsEmpty = false;
                m_SupportersInfoList[i].heroInfo = Player_Info.instance.FindParty(Player_Info.instance.CurrentPartyGroup, index);
            }
            else
            {
                m_SupportersInfoList[i].IsEmpty = true;
                m_SupportersInfoList[i].heroInfo = null;

            }
        }
    }

}
