/*
 * Runs the tower lobby menu: the remaining tower play coins, the last cleared floor's reward, the
 * party and supporter slots, and the buttons to start a run, open team setting or leave.
 * OnClick_TowerStart checks the floor selected in UIPanel_TowerInfo, the stage before it and the
 * supporter count, then confirmTowerStart hands the stage to the buff shop panel. startNow fills
 * StartLevel_Info from the current party and begins the round through TowerManager. Leaving, by
 * button or through the undo stack entry added in Awake, closes the tower and shows the
 * competition mode popup.
 */
using UnityEngine;
using System.Collections.Generic;

[UIPanelPrefab("Prefabs/UI/Tower/Panel_TowerMenu", "Anchor_Center")]
class UIPanel_TowerMenu : MonoBehaviour {
    [SerializeField]
    UILabel labelLastFloorName;
    [SerializeField]
    UISprite spriteLastRewardIcon;
    [SerializeField]
    UILabel labelLastRewardText;
    [SerializeField]
    UILabel labelTowerPlayCount;
    [SerializeField]
    UILabel labelTowerPlayCountRecharge;

    /// <summary>
    /// OnClick_TowerStart sets this, and confirmTowerStart and startNow read it, so both depend on
    /// a start check having passed first.
    /// </summary>
    Stage_Info recordStageInfo;

    public GameObject PartySlotEmpty1;
    public GameObject PartySlotEmpty2;

    public List<UIHero_Icon> m_PartySlotInfoList = new List<UIHero_Icon>();
    public List<UIHero_Icon_Sub> m_SupportersInfoList = new List<UIHero_Icon_Sub>();

    void Awake()
    {
        PanelRoot.Register<UIPanel_TowerMenu>(this);

        // These stay hidden until SetLastReward finds a record.
        labelLastFloorName.enabled = false;
        labelLastRewardText.enabled = false;
        spriteLastRewardIcon.enabled = false;

        // Puts TowerExit on the undo stack, so the back action leaves the tower without taking the
        // touch lock.
        UndoRoot.StackCommand(this, TowerExit);
    }

    void TowerExit()
    {
        RootScript.Get<UIEventReceiver_SelectCharState>().OnCloseTower();
        PanelRoot.Show<UIPanel_CompetitionMode_Popup>();
    }

    void Start()
    {
        UpdatePartyInfo();
        UpdateSupportersInfo();
    }

	void Update () {
        PlayCoin playCoin = Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.Tower);
        // Refreshed every frame; for example, 3 of 5 coins shows as 3/5 followed by the localized
        // number suffix.
        labelTowerPlayCount.text = playCoin.Current + "/" + playCoin.Max + LocaleString.Find("Common.Number");
        labelTowerPlayCountRecharge.text = playCoin.SecondsToChargeText;
	}

    public void SetLastReward(int floorNumber)
    {
        int missionIndex = Record_TowerReward_Info.MissionIndex(floorNumber);
        Record_TowerReward_Info record = GameKernel.GameDatabase.FindRecord("Table_TowerReward", missionIndex) as Record_TowerReward_Info;
        // A floor without a record hides all three last-reward widgets.
        if ( record == null )
        {
            labelLastFloorName.enabled = false;
            labelLastRewardText.enabled = false;
            spriteLastRewardIcon.enabled = false;
            return;
        }

        labelLastFloorName.enabled = true;
        labelLastRewardText.enabled = true;
        spriteLastRewardIcon.enabled = true;

        labelLastFloorName.text = record.FloorName;
        labelLastRewardText.text = LocaleString.Find(record.RewardTextKey);
        spriteLastRewardIcon.spriteName = record.RewardIcon;
    }

    public void OnClick_TeamSetting() {
        // When TryLock fails, the click is dropped.
        if ( !UITouchBlocker.TryLock(string.Empty) ) {
            return;
        }

        RootScript.Get<UIEventReceiver_SelectCharState>().IsTowerOpen = true;
        RootScript.Get<UIEventReceiver_SelectCharState>().OnCloseTower();
        RootScript.Get<UIEventReceiver_SelectCharState>().OnOpenTeamSetting();
    }

    /// <summary>
    /// Performs the same steps as OnClick_TeamSetting but without taking the touch lock.
    /// </summary>
    public void OnMove_TeamSetting() {
        RootScript.Get<UIEventReceiver_SelectCharState>().IsTowerOpen = true;
        RootScript.Get<UIEventReceiver_SelectCharState>().OnCloseTower();
        RootScript.Get<UIEventReceiver_SelectCharState>().OnOpenTeamSetting();
    }

    void OnClick_TowerStart()
    {
        if ( !UITouchBlocker.TryLock(string.Empty) ) {
            return;
        }

        // The record last loaded into the info panel identifies the chosen floor; null means no
        // floor was selected.
        var nodeTowerFloors = PanelRoot.Get<UIPanel_TowerInfo>().Record;
        if (nodeTowerFloors == null)
        {
            PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(
                LocaleString.Find("Lobby.ClearSelectFloor"));
            return;
        }

        // 비어 있지 않으면 이전 미션을 클리어 할 때까지 게임을 진행할 수 없다.
        StageManager.Stage previousStage = StageManager.instance.FindStage(nodeTowerFloors.Index - 1);
        if ( previousStage != null && !previousStage.isClear ) {
            PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(
                LocaleString.Find("Lobby.ClearLastFloorFirst"));
            return;
        }

        recordStageInfo = WorldMapManager.instance.FindRecordStageInfo(nodeTowerFloors.Index);
        if ( recordStageInfo == null )
        {
            Debug.LogError("cannot find tower mission " + nodeTowerFloors.Index);
            return;
        }

        // 서포터를 한명도 설정하지 않았을 경우 경고 메시지를 노출
        if (0 >= Player_Info.instance.GetSupportersCount()) {
            // With no supporters, a yes/no prompt appears first; Yes calls confirmTowerStart and
            // No does nothing.
            PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(LocaleString.Find("Wave.NoSupporters"), confirmTowerStart, null, LocaleString.Find("Common.Yes"), LocaleString.Find("Common.No"));
            return;
        }

        confirmTowerStart();
    }

    void confirmTowerStart() {
        // Show returns the buff shop panel, which is put into tower state; the stage index comes
        // from the recordStageInfo set earlier.
        PanelRoot.Show<UIPanel_BuffShopNFriends>().CurrentBattleState = UIPanel_BuffShopNFriends.eBattleState.eBattleState_Tower;
        PanelRoot.Get<UIPanel_BuffShopNFriends>().stageIndex = recordStageInfo.Index;
    }

    void OnClick_TowerExit()
    {
        if ( !UITouchBlocker.TryLock(string.Empty) ) {
            return;
        }

        RootScript.Get<UIEventReceiver_SelectCharState>().OnCloseTower();
        PanelRoot.Show<UIPanel_CompetitionMode_Popup>();
    }

    void OnClick_About()
    {

    }

    void startNow()
    {
        // Clears all per-run state before filling it for this tower run.
        StartLevel_Info.Clear();
        Reward_Info.instance.RewardItemList.Clear();
        EndLevel_Info.Clear();
        StoryManager.instance.Clear();

        StartLevel_Info.recordStageInfo = recordStageInfo;

        // build party list
        Play_Hero_Info[] party_list = new Play_Hero_Info[4];
        List<Play_Hero_Info> deck_list = new List<Play_Hero_Info>();
        SortedDictionary<int, Play_Hero_Info> dic_sort = new SortedDictionary<int, Play_Hero_Info>();

        List<GameKernel.SecureInt> sklist = Player_Info.instance.CurrentTeamDeckEffectList_SkillIndex;

        foreach (var v in Player_Info.instance.CurrentPartyList) {
            GameKernel.SecureInt buffSkillIndex = Player_Info.instance.Buff_InGame_Mgr.GetEventHeroBuffSKill((int)v.Value.index);
            Play_Hero_Info phi = Builder_Play_Hero_Info.Build((int)v.Value.index, v.Value.lv, v.Value.enchant_lv, v.Value.transcend_Step, (int)v.Value.exp, v.Value.char_no, v.Value.Runes(), buffSkillIndex, sklist, Player_Info.instance.UserLvExtensionInfo.CurrentStatus, v.Value.EssenceStempList);
            phi.recordHeroInfo = v.Value.recordHeroInfo;

            // Slots 0 to 2 go straight into party_list. Higher slots are sorted by slot number
            // into the deck, and the loop stops once five of those have been collected.
            if ((int)v.Key < 3)
                party_list[(int)v.Key] = phi;
            else {
                dic_sort.Add((int)v.Key, phi);

                if (dic_sort.Count >= 5)
                    break;
            }
        }

        if (0 < dic_sort.Count) {
            // SortedDictionary returns its values in key order, so the deck follows slot order.
            deck_list = new List<Play_Hero_Info>(dic_sort.Values);
        }

        StartLevel_Info.partyList = party_list;
        StartLevel_Info.deckHeroList = deck_list.ToArray();
        StartLevel_Info.startSkillList.Clear();

        TowerManager mgr = GameKernel.Document.GetClass<TowerManager>();
        var nodeTowerFloors = PanelRoot.Get<UIPanel_TowerInfo>().Record;
        // The selected floor's record is passed along with the stage info.
        StartCoroutine(mgr.Coroutine_P_GAME_TOWER_ROUND_START(recordStageInfo, nodeTowerFloors, false));
    }

    void UpdatePartyInfo() {
        // Icon i shows party slot i; slots 1 and 2 also have an empty-slot placeholder, but slot 0
        // does not.
        for (int i = 0; i < m_PartySlotInfoList.Count; i++) { // 슬롯1~3
            if (Player_Info.instance.FindParty(Player_Info.instance.CurrentPartyGroup, (Player_Info.ePartySlot)i) != null) { // 캐릭터가 있을 경우
                m_PartySlotInfoList[i].heroInfo = Player_Info.instance.FindParty(Player_Info.instance.CurrentPartyGroup, (Player_Info.ePartySlot)i);
                m_PartySlotInfoList[i].gameObject.SetActive( true );
                if ( i == 1 ) {
                    PartySlotEmpty1.SetActive( false );
                }
                else if ( i == 2 ) {
                    PartySlotEmpty2.SetActive( false );
                }
            }
            else // 캐릭터가 없을 경우
            {
                // An empty slot hides its icon; it is shown again once the slot is filled.
                m_PartySlotInfoList[i].gameObject.SetActive( false );
                if ( i == 1 ) {
                    PartySlotEmpty1.SetActive( true );
                }
                else if ( i == 2 ) {
                    PartySlotEmpty2.SetActive( true );
                }
            }
        }
    }

    public void UpdateSupportersInfo() {
        for (int i = 0; i < m_SupportersInfoList.Count; i++) { // 슬롯4~7
            // Supporter icons start at party slot 3. The loop returns at slot 8, so at most five
            // icons (slots 3 to 7) are filled; for example, a sixth icon at i = 5 is never
            // touched.
            Player_Info.ePartySlot party = (Player_Info.ePartySlot)(3 + i);
            if (8 <= (int)party)
                return;

            if (Player_Info.instance.FindParty(Player_Info.instance.CurrentPartyGroup, party) != null) { // 캐릭터가 있을 경우
                m_SupportersInfoList[i].IsEmpty = false;
                m_SupportersInfoList[i].heroInfo = Player_Info.instance.FindParty(Player_Info.instance.CurrentPartyGroup, party);
            }
            else // 캐릭터가 없을 경우
            {
                // An empty slot clears heroInfo as well as setting IsEmpty.
                m_SupportersInfoList[i].IsEmpty = true;
                m_SupportersInfoList[i].heroInfo = null;
            }
        }
    }
}
