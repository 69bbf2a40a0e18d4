/*
 * Shows the player's wave-mode record and party, and starts or leaves wave mode. Each time the
 * panel begins to show, UpdateWaveInfo fills the rank, point, stage and time labels from
 * RankingManager and Player_Info and lays out the party and supporter icons from the current party
 * group. Update rewrites the entry-count and recharge labels every frame. Leaving, by button or
 * undo, closes wave through the select-character receiver and shows the competition-mode popup.
 * Starting asks for confirmation when no supporters are set, then opens the buff shop panel in the
 * wave battle state.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using static GameData;
using Protocol;

[UIPanelPrefab("Prefabs/UI/Wave/Panel_Wave", "Anchor_Center")]
public class UIPanel_Wave : MonoBehaviour
{
    public GameObject PartySlotEmpty1 = null;
    public GameObject PartySlotEmpty2 = null;
  
    public UILabel Label_MyRank_Value    = null;
    public UILabel Label_RankPoint_Value = null;
    public UILabel Label_ClearStage_Value = null;
    public UILabel Label_ClearTime_Value = null;
    public UILabel Label_JoinCount_Value = null;
    public UILabel Label_JoinRecharge_Value = null;

    public List<UIHero_Icon> m_PartySlotInfoList = new List<UIHero_Icon>();
    public List<UIHero_Icon_Sub> m_SupportersInfoList = new List<UIHero_Icon_Sub>();

    void Awake()
    {
        PanelRoot.Register(this);
        // Registered as an undo command, so backing out runs waveExit: the same steps as the exit
        // button, but without the touch lock.
        UndoRoot.StackCommand(this, waveExit);
        // Runs on every show, not only the first, so the labels and icons are rebuilt each time
        // the panel opens.
        GetComponent<ShowHidePanel>().onShowBegin = startUpdateWaveInfo;
    }

    void waveExit()
    {    
        RootScript.Get<UIEventReceiver_SelectCharState>().OnCloseWave();
        PanelRoot.Show<UIPanel_CompetitionMode_Popup>();
    }

    void startUpdateWaveInfo()
    {
        StartCoroutine(Coroutine_UpdateWaveInfo());
    }

    void Start()
    {
      
    }

    void Update()
    {
        // Read every frame so the entry count and the recharge countdown stay current while the
        // panel is open.
        PlayCoin _playCoin = Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.Wave);

        Label_JoinCount_Value.text = _playCoin.Current + "/" + _playCoin.Max + LocaleString.Find("Common.Number");
        Label_JoinRecharge_Value.text =  _playCoin.SecondsToChargeText;
    }
    

    /// <summary>
    /// Converts seconds to localized text. 0 gives "0", and 45 gives "45" plus the second suffix.
    /// 75 gives minute 1 and second 15, written as "1", the minute suffix, a space, "15" and the
    /// second suffix.
    /// </summary>
    string clearTimeToString_Locale(int i_clearTime)
    {
        if (i_clearTime == 0)
            return "0";

        string str = string.Empty;

        int minute = (int)((float)i_clearTime / 60f);
        int second = (int)((float)i_clearTime % 60f);

        if (minute == 0)
        {
            str = second.ToString() + LocaleString.Find("Level.Window.LevelClearResult.Second");
        }
        else
        {
            str = minute.ToString() + LocaleString.Find("Level.Window.LevelClearResult.Minute") + " " + second.ToString() + LocaleString.Find("Level.Window.LevelClearResult.Second");
        }

        return str;
    }

    void UpdateWaveInfo()
    {
        // The bracketed percentage, with two decimals, is added only when it is above zero;
        // otherwise only the rank and its suffix are shown.
        if (0.0 < RankingManager.instance.MyWaveRankPercent)
        {
            string percentString = string.Format("{0:F2}", RankingManager.instance.MyWaveRankPercent);
            Label_MyRank_Value.text = RankingManager.instance.MyWaveRank.ToString() + LocaleString.Find("Wave.rank") + "(" + percentString + "%)";
        }
        else
            Label_MyRank_Value.text = RankingManager.instance.MyWaveRank.ToString() + LocaleString.Find("Wave.rank");
        Label_RankPoint_Value.text = Player_Info.instance.Wave_rank_point.ToString() + LocaleString.Find("Wave.point");
        Label_ClearStage_Value.text = RankingManager.instance.MyWaveClearStage.ToString();
        Label_ClearTime_Value.text = clearTimeToString_Locale(RankingManager.instance.MyWaveClearTime);
       
        // List position i is cast straight to a party slot, so icon order must match ePartySlot
        // order. Only the first and second slots have an empty placeholder, and it is shown
        // exactly when that slot has no hero.
        for (int i = 0; i < m_PartySlotInfoList.Count; i++)
        {
            if (Player_Info.instance.FindParty(Player_Info.instance.CurrentPartyGroup, (Player_Info.ePartySlot)i) != null)
            {
                m_PartySlotInfoList[i].heroInfo = Player_Info.instance.FindParty(Player_Info.instance.CurrentPartyGroup, (Player_Info.ePartySlot)i);
                m_PartySlotInfoList[i].gameObject.SetActive(true);

                if(i==(int)Player_Info.ePartySlot.eFirstSlot)
                    PartySlotEmpty1.SetActive(false);
                else if (i == (int)Player_Info.ePartySlot.eSecondSlot)
                    PartySlotEmpty2.SetActive(false);

            }
               
            else
            {
                m_PartySlotInfoList[i].gameObject.SetActive(false);

                if (i == (int)Player_Info.ePartySlot.eFirstSlot)
                    PartySlotEmpty1.SetActive(true);
                else if (i == (int)Player_Info.ePartySlot.eSecondSlot)
                    PartySlotEmpty2.SetActive(true);
            }
               

        }

        UpdateSupportersInfo();
    }

    public void UpdateSupportersInfo()
    {
        for (int i = 0; i < m_SupportersInfoList.Count; i++)
        {
            // Supporter icon i maps to slot eWaveSupporterSlot + i; once that reaches
            // eMaxSubPartySlotCount the method returns and the remaining icons are left unchanged.
            Player_Info.ePartySlot _ePartySlot = (Player_Info.ePartySlot)(Player_Info.ePartySlot.eWaveSupporterSlot + i);

            if ((int)_ePartySlot >= (int)Player_Info.ePartySlot.eMaxSubPartySlotCount)
                return;

            if (Player_Info.instance.FindParty(Player_Info.instance.CurrentPartyGroup, _ePartySlot) != null)
            {
                m_SupportersInfoList[i].IsEmpty = false;
                m_SupportersInfoList[i].heroInfo = Player_Info.instance.FindParty(Player_Info.instance.CurrentPartyGroup, _ePartySlot);
            }
            else
            {
                m_SupportersInfoList[i].IsEmpty = true;
                m_SupportersInfoList[i].heroInfo = null;
            }
        }
    }

    /// <summary>
    /// Calls UpdateWaveInfo immediately and ends, so all the work happens inside the StartCoroutine
    /// call.
    /// </summary>
    IEnumerator Coroutine_UpdateWaveInfo()
    {
        UpdateWaveInfo();
        yield break;
    }

    void OnClick_WaveStart()
    {
        // When TryLock returns false the click is ignored.
        if (!UITouchBlocker.TryLock(string.Empty))
            return;

        if (Player_Info.instance.GetSupportersCount() == 0)
        {

            // With no supporters the player must confirm first: Yes runs onWaveStart, and No does
            // nothing further here.
            PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage
                (LocaleString.Find("Wave.NoSupporters"), 
                onWaveStart,
                null,
                LocaleString.Find("Common.Yes"),
                LocaleString.Find("Common.No"));
            return;
        }
        else
            onWaveStart();

    }

    void onWaveStart()
    {
        PanelRoot.Show<UIPanel_BuffShopNFriends>().CurrentBattleState = UIPanel_BuffShopNFriends.eBattleState.eBattleState_Wave;
    }

    void OnClick_WaveExit()
    {
        if (!UITouchBlocker.TryLock(string.Empty))
            return;

        RootScript.Get<UIEventReceiver_SelectCharState>().OnCloseWave();
        PanelRoot.Show<UIPanel_CompetitionMode_Popup>();
    }

    public void OnClick_TeamSetting()
    {
        if (!UITouchBlocker.TryLock(string.Empty))
            return;

        // IsWaveOpen is set before wave is closed and team setting is opened, in that order.
        RootScript.Get<UIEventReceiver_SelectCharState>().IsWaveOpen = true;
        RootScript.Get<UIEventReceiver_SelectCharState>().OnCloseWave();
        RootScript.Get<UIEventReceiver_SelectCharState>().OnOpenTeamSetting();
    }
}
