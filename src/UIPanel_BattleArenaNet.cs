/*
 * Drives the real-time arena lobby panel in one of two modes, normal or league, picked from
 * ArenaNetManager.instance.Mode when the panel wakes. Awake shows the matching root object,
 * registers the back handler and sets the stats refresh that runs each time the panel is shown.
 * Update refreshes the play-coin labels and ticks the retry cooldown. A Ready press runs OnReady's
 * checks and then Coroutine_Ready, which connects to the matching server, waits for a match, then
 * reconnects to the play server and waits to enter character select. IsReady, IsPlayConnecting and
 * CoroutineReadyStop are shared between that coroutine and the cancel, back and close paths, and
 * MatchCancel stops the coroutine through CoroutineReadyStop.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Swift.Infra;

[UIPanelPrefab("Prefabs/UI/ArenaNet/Panel_BattleArenaNet", "Anchor_Center")]
public class UIPanel_BattleArenaNet : MonoBehaviour
{
    /// <summary>
    /// Root for the normal-mode layout; Awake keeps it active only in ArenaNet mode, and m_League
    /// only in ArenaNetLeague mode.
    /// </summary>
    [SerializeField] private GameObject m_Normal;
    [SerializeField] private GameObject m_League;
    [SerializeField] private UIButton_About m_Button_About;
    [SerializeField] private UILabel m_Label_Strikerate_Value;
    [SerializeField] private UILabel m_Label_WinCount_Value;
    [SerializeField] private UILabel m_Label_DefeatCount_Value;
    [SerializeField] private UILabel m_Label_WeekWinCount_Value;
    [SerializeField] private UILabel m_Label_WeekDefeatCount_Value;
    /// <summary>
    /// Index i of this list is cast to Player_Info.ePartySlot, so list order must follow that enum;
    /// indices 1 and 2 pair with m_PartySlotEmpty1 and m_PartySlotEmpty2.
    /// </summary>
    [SerializeField] private List<UIHero_Icon> m_PartySlotInfoList;
    [SerializeField] private GameObject m_PartySlotEmpty1;
    [SerializeField] private GameObject m_PartySlotEmpty2;
    [SerializeField] private GameObject m_Button_Ready;
    [SerializeField] private GameObject m_Button_Cancel;
    [SerializeField] private UIButton m_Button_TeamSetting;
    [SerializeField] private UILabel m_Label_JoinCount;
    [SerializeField] private UILabel m_Label_JoinRecharge;
    [SerializeField] private UISprite m_Sprite_MyRank_League;
    [SerializeField] private UILabel m_Label_MyRank_Type_League;
    [SerializeField] private UILabel m_Label_MyRank_Point_League;
    [SerializeField] private UILabel m_Label_MyRank_SubRank;
    [SerializeField] private UILabel m_Label_MyRank_League_Value;
    [SerializeField] private UILabel m_Label_Strikerate_League_Value;
    [SerializeField] private UILabel m_Label_WinCount_League_Value;
    [SerializeField] private UILabel m_Label_DefeatCount_League_Value;
    [SerializeField] private GameObject m_Button_Ready_League;
    [SerializeField] private GameObject m_Button_Cancel_League;
    [SerializeField] private UILabel m_Label_JoinCount_League;
    [SerializeField] private UILabel m_Label_JoinRecharge_League;
        /// <summary>
        /// Seconds left before another Ready is allowed: OnReady sets it to 10 and Update lowers it
        /// to no less than 0.
        /// </summary>
        private float m_RestartTimer;
        
    /// <summary>
    /// Gem cost offered when the mode's play coin is empty; it fills the prompt text and is the
    /// minimum balance OnUseGem_InstedStamina_ArenaNet accepts.
    /// </summary>
    static public readonly int PRICE_GEM = 5;

    /// <summary>
    /// Set when Coroutine_Ready starts a match attempt and cleared by cancels and by each failure
    /// path; while true, OnReady and Coroutine_Ready refuse to start again.
    /// </summary>
    public bool IsReady { get; set; }
    /// <summary>
    /// Set once matching completes and the client moves to the play server; while true OnCancel
    /// ignores input and MatchCancel shuts the connection down instead of sending a match cancel.
    /// </summary>
    public bool IsPlayConnecting { get; set; }
    /// <summary>
    /// Raised by MatchCancel and checked by Coroutine_Ready after each wait, which then ends with
    /// no UI cleanup of its own; the coroutine resets it on start.
    /// </summary>
    public bool CoroutineReadyStop { get; set; }

    void Awake()
    {
        // Registration lets other code reach this panel through PanelRoot.Get, the same way this
        // class reaches the reward panel.
        PanelRoot.Register<UIPanel_BattleArenaNet>(this);

        m_Normal.SetActive(ArenaNetManager.instance.Mode == ArenaNetManager.eMode.ArenaNet);
        m_League.SetActive(ArenaNetManager.instance.Mode == ArenaNetManager.eMode.ArenaNetLeague);

        // The mode picks the help index, which back handler is stacked, and which refresh runs
        // when the panel shows; any other mode gets none of these.
        switch (ArenaNetManager.instance.Mode)
        {
            case ArenaNetManager.eMode.ArenaNet:
                m_Button_About.aboutIndex = 35;
                UndoRoot.StackCommand(this, OnCallback_UndoCommand);
                // Hooking onShowBegin recomputes the records and party slots on every show, not
                // just once at wake.
                GetComponent<ShowHidePanel>().onShowBegin = UpdateBattleArenaNet;
                break;

            case ArenaNetManager.eMode.ArenaNetLeague:
                m_Button_About.aboutIndex = 36;
                UndoRoot.StackCommand(this, OnCallback_UndoCommand_League);
                GetComponent<ShowHidePanel>().onShowBegin = UpdateBattleArenaNetLeague;
                break;
        }
    }
    void Start()
    {
        // Ends any network session still open before the manager state is cleared.
        Swift.Infra.Manager.INSTANCE.ShutDown();

        ArenaNetManager.instance.Clear();

        // The record reset runs on every start; the rank reset also runs when the stored date's
        // day of month differs from today's, e.g. stored 14 and now 15.
        StartCoroutine(ArenaNetManager.instance.Coroutine_P_ARENA_PVP_RECORD_RESET_U());
        System.DateTime time = ArenaNetManager.instance.CurDateTime;
        if (time.Day != System.DateTime.Now.Day)
            StartCoroutine(RankingManager.instance.Coroutine_P_GAME_RECORD_RANK_RESET_U());
    }
    void Update()
    {
        // Advances the network manager once per frame from this panel's Update.
        Swift.Infra.Manager.INSTANCE.Update();

        switch (ArenaNetManager.instance.Mode)
        {
            case ArenaNetManager.eMode.ArenaNet:
                {
                    var playCoin = Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.Pvp);
                    // With Current 3 and Max 5 this shows "3/5" followed by the localized count
                    // suffix.
                    m_Label_JoinCount.text = playCoin.Current + "/" + playCoin.Max + LocaleString.Find("Common.Number");
                    m_Label_JoinRecharge.text = playCoin.SecondsToChargeText;
                }
                break;
            case ArenaNetManager.eMode.ArenaNetLeague:
                {
                    var playCoin = Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.PvpLeague);
                    m_Label_JoinCount_League.text = playCoin.Current + "/" + playCoin.Max + LocaleString.Find("Common.Number");
                    m_Label_JoinRecharge_League.text = playCoin.SecondsToChargeText;
                }
                break;
        }
        // Unscaled time keeps the cooldown running even when Time.timeScale is zero.
        m_RestartTimer = Mathf.Max(0, m_RestartTimer - Time.unscaledDeltaTime);
    }

    /// <summary>
    /// Back handler for normal mode: a first back press while matching returns to the ready state,
    /// a later one leaves the arena.
    /// </summary>
    void OnCallback_UndoCommand()
    {
            if (Manager.INSTANCE.Entity != null)
            {
                // While the game logic reports a local pause or a paused user, the handler only
                // re-registers itself so the back press is not lost.
                if (Manager.INSTANCE.Entity.Logic.LocalPaused || Manager.INSTANCE.Entity.Logic.PausedUserNo != 0u)
                {
                    UndoRoot.StackCommand(this, OnCallback_UndoCommand);
                    return;
                }
            }

        // The visible Cancel button means a match attempt is running; the UI goes back to ready
        // state before MatchCancel runs.
        if (m_Button_Cancel.activeSelf)
        {
            m_Button_Cancel.SetActive(false);
            m_Button_Ready.SetActive(true);
            m_Button_TeamSetting.isEnabled = true;
            PanelRoot.Get<UIPanel_BattleArenaNetReward>().RewardButtonActive(true);
            IsReady = false;

            // Re-registering keeps a back handler on the stack, so the next back press reaches the
            // else branch and closes the arena.
            UndoRoot.StackCommand(this, OnCallback_UndoCommand);
            
            MatchCancel();
        }
        else
        {
            // Leaving the arena cancels any match, tells the character-select receiver the arena
            // closed and opens the competition mode popup.
            MatchCancel();
            RootScript.Get<UIEventReceiver_SelectCharState>().OnCloseArenaNet();
            PanelRoot.Show<UIPanel_CompetitionMode_Popup>();
        }
    }
    /// <summary>
    /// League twin of OnCallback_UndoCommand; the league layout has no team-setting or reward
    /// button to restore.
    /// </summary>
    void OnCallback_UndoCommand_League()
    {
            if (Manager.INSTANCE.Entity != null)
            {
                if (Manager.INSTANCE.Entity.Logic.LocalPaused || Manager.INSTANCE.Entity.Logic.PausedUserNo != 0u)
                {
                    UndoRoot.StackCommand(this, OnCallback_UndoCommand_League);
                    return;
                }
            }

        if (m_Button_Cancel_League.activeSelf)
        {
            m_Button_Cancel_League.SetActive(false);
            m_Button_Ready_League.SetActive(true);
            IsReady = false;

            UndoRoot.StackCommand(this, OnCallback_UndoCommand_League);

            MatchCancel();
        }
        else
        {
            MatchCancel();
            RootScript.Get<UIEventReceiver_SelectCharState>().OnCloseArenaNet();
            PanelRoot.Show<UIPanel_CompetitionMode_Popup>();
        }
    }
    
    void CheckSession()
    {
    }

    /// <summary>
    /// Fills the normal-mode records and the party slots; pvpTotalCount is a float so the win rate
    /// keeps its fraction.
    /// </summary>
    void UpdateBattleArenaNet()
    {
        // 지난주 PVP 기록
        float pvpTotalCount       = Player_Info.instance.Pvp_total_win_cnt + Player_Info.instance.Pvp_total_lose_cnt;
        // A zero total would divide by zero, so "0%" is shown directly.
        if (pvpTotalCount == 0)
            m_Label_Strikerate_Value.text = "0%";
        else
        {
            // With 3 wins and 1 loss: 3 / 4.0 * 100 = 75, shown as "75.00%".
            float pvpPercent         = (int) Player_Info.instance.Pvp_total_win_cnt / pvpTotalCount * 100.0f;
            m_Label_Strikerate_Value.text = pvpPercent.ToString("0.00") + "%";
        }
        m_Label_WinCount_Value.text = Player_Info.instance.Pvp_total_win_cnt.ToString()   + LocaleString.Find("Arena.Win");
        m_Label_DefeatCount_Value.text = Player_Info.instance.Pvp_total_lose_cnt.ToString() + LocaleString.Find("Arena.Lose");

        // These two labels use the Pvp_win_cnt and Pvp_lose_cnt counters, while the two above use
        // the total counters.
        m_Label_WeekWinCount_Value.text = Player_Info.instance.Pvp_win_cnt.ToString()     + LocaleString.Find("Arena.Win");
        m_Label_WeekDefeatCount_Value.text = Player_Info.instance.Pvp_lose_cnt.ToString() + LocaleString.Find("Arena.Lose");
    
        // 출전 파티 정보 리스트
        for (int i = 0; i < m_PartySlotInfoList.Count; i++)
        {
            // FindParty looks up the hero placed in slot i of the current party group; a null
            // means the slot is empty.
            if (Player_Info.instance.FindParty(Player_Info.instance.CurrentPartyGroup, (Player_Info.ePartySlot)i) != null)
            {
                m_PartySlotInfoList[i].heroInfo = Player_Info.instance.FindParty(Player_Info.instance.CurrentPartyGroup, (Player_Info.ePartySlot)i);
                m_PartySlotInfoList[i].gameObject.SetActive(true);

                // Only slots 1 and 2 have placeholder objects; slot 0 just shows or hides its
                // icon.
                if (i == 1)
                    m_PartySlotEmpty1.SetActive(false);
                else if (i == 2)
                    m_PartySlotEmpty2.SetActive(false);
            }
            else
            {
                // An empty slot's icon is hidden here; it is switched back on once the slot is
                // filled.
                m_PartySlotInfoList[i].gameObject.SetActive(false);

                if (i == 1)
                    m_PartySlotEmpty1.SetActive(true);
                else if (i == 2)
                    m_PartySlotEmpty2.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Fills the league rank and record; a missing rank row for the current point value returns
    /// before any label changes, so the previous texts stay.
    /// </summary>
    void UpdateBattleArenaNetLeague()
    {
        // 랭크 정보
        Record_ArenaNetLeagueRankInfo info = Record_ArenaNetLeagueRankInfo.FindRankInfo((int)Player_Info.instance.Pvp_League_Rank_Point);
        if (info == null)
            return;

        m_Sprite_MyRank_League.spriteName = info.SpriteName;
        // The rank type and sub rank are joined directly, then the localized rank suffix is added.
        m_Label_MyRank_Type_League.text   = info.RankType + info.SubRank + LocaleString.Find("Arena.Net.League.Rank");
        m_Label_MyRank_SubRank.text       = info.SubRank;
        m_Label_MyRank_Point_League.text  = Player_Info.instance.Pvp_League_Rank_Point + LocaleString.Find("Arena.Net.League.Rank.Point");
        m_Label_MyRank_League_Value.text  = RankingManager.instance.MyPvpLeagueRank + LocaleString.Find("Arena.rank");

        // 기록
        float pvpTotalCount = Player_Info.instance.Pvp_League_Win_Cnt + Player_Info.instance.Pvp_League_Lose_Cnt;
        
        if (pvpTotalCount == 0)
            m_Label_Strikerate_League_Value.text = "0%";
        else
        {
            // Same win-rate formula as normal mode: 7 wins and 3 losses give 70, shown as
            // "70.00%".
            float pvpPercent = (int)Player_Info.instance.Pvp_League_Win_Cnt / pvpTotalCount * 100.0f;
            m_Label_Strikerate_League_Value.text = pvpPercent.ToString("0.00") + "%";
        }

        // 승/패
        m_Label_WinCount_League_Value.text    = Player_Info.instance.Pvp_League_Win_Cnt + LocaleString.Find("Arena.Win");
        m_Label_DefeatCount_League_Value.text = Player_Info.instance.Pvp_League_Lose_Cnt + LocaleString.Find("Arena.Lose");        
    }
 
    /// <summary>
    /// Each click handler ignores the tap when UITouchBlocker.TryLock returns false.
    /// </summary>
    void OnClick_Close()
    {
        if (!UITouchBlocker.TryLock()) return;

        MatchCancel();
        RootScript.Get<UIEventReceiver_SelectCharState>().OnCloseArenaNet();
        PanelRoot.Show<UIPanel_CompetitionMode_Popup>();
    }
    /// <summary>
    /// IsArenaNetOpen is set before the arena closes and team setting opens, so the receiver knows
    /// team setting came from the arena.
    /// </summary>
    void OnClick_TeamSetting()
    {
        if (!UITouchBlocker.TryLock()) return;

        RootScript.Get<UIEventReceiver_SelectCharState>().IsArenaNetOpen = true;
        RootScript.Get<UIEventReceiver_SelectCharState>().OnCloseArenaNet();
        RootScript.Get<UIEventReceiver_SelectCharState>().OnOpenTeamSetting();
    }
    void OnClick_Ready()
    {
        if (!UITouchBlocker.TryLock()) return;
        OnReady();
    }

    /// <summary>
    /// Checks run in order: party validity for the mode, an attempt already running, the retry
    /// cooldown, then the play coin; only a full pass starts Coroutine_Ready directly.
    /// </summary>
    public void OnReady()
    {
        // Normal mode checks IsCanStart and league mode IsCanStartLeague, each with its own error
        // text.
        if (ArenaNetManager.instance.Mode == ArenaNetManager.eMode.ArenaNet) // 리얼타임 대전
        {
                if (!ArenaNetManager.instance.IsCanStart())
                {
                    PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Arena.Net.Party.Error"), null);
                    return;
                }
        }
        else // 리얼타임 대전 (리그)
        {
                if (!ArenaNetManager.instance.IsCanStartLeague())
                {
                    PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Arena.Net.Party.Error2"), null);
                    return;
                }
        }

        // A running attempt makes a repeat press do nothing, with no message.
        if (IsReady)  
            return;

        if (m_RestartTimer > 0.0f)
        {
            PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Arena.Net.Ready.Limit"), null);
            return;
        }

        // The cooldown starts before the coin check, so showing the gem prompt also starts it: a
        // press at 0 s and another at 4 s shows the limit message.
        m_RestartTimer = 10.0f;
        ArenaNetManager.instance.UseGem = 0;

        PlayCoin.PlayCoinType playCoinType = ArenaNetManager.instance.Mode == ArenaNetManager.eMode.ArenaNet ? PlayCoin.PlayCoinType.Pvp : PlayCoin.PlayCoinType.PvpLeague;
        
        // An empty coin asks to pay PRICE_GEM gems; on yes, OnUseGem_InstedStamina_ArenaNet starts
        // Coroutine_Ready itself, skipping the checks above.
        if (Player_Info.instance.GetPlayCoin(playCoinType).isEmpty)
        {
            string str = string.Format(LocaleString.Find("Shop.ModeStaminaShortageUseGem"), PRICE_GEM);
            ArenaNetManager.instance.UseGem = 1;
            PanelRoot.Show<UIPanel_Message_YesNo_UseGem>().ShowMessage(str, PRICE_GEM, OnUseGem_InstedStamina_ArenaNet);
            return;
        }

        StartCoroutine(Coroutine_Ready());
    }

    void OnClick_Cancel()
    {
        if (!UITouchBlocker.TryLock()) return;
        OnCancel();
    }

    /// <summary>
    /// Also passed as the waiting popup's cancel callback; once the play-server stage has begun it
    /// is ignored.
    /// </summary>
    void OnCancel()
    {
        if (IsPlayConnecting)
            return;

        switch (ArenaNetManager.instance.Mode)
        {
            case ArenaNetManager.eMode.ArenaNet:
                m_Button_Cancel.SetActive(false);
                m_Button_Ready.SetActive(true);
               m_Button_TeamSetting.isEnabled = true;
                PanelRoot.Get<UIPanel_BattleArenaNetReward>().RewardButtonActive(true);
                break;

            case ArenaNetManager.eMode.ArenaNetLeague:
                m_Button_Cancel_League.SetActive(false);
                m_Button_Ready_League.SetActive(true);
                break;
        }
        
        // Cancelling drops a Friend setting, which Coroutine_Ready reads to pick its waiting text.
        ArenaNetManager.instance.ArenaNetMode = ArenaNetManager.eArenaNetMode.Normal;
        IsReady = false;

        MatchCancel();
    }

	/// <summary>
	/// Runs one match attempt in two stages: matching server until MatchComplete, then play server
	/// until CharacterSelect. A MatchRetry at the second stage restarts from the matching server;
	/// every failure shows a connection message, hides the waiting popup and clears the flags.
	/// </summary>
	IEnumerator Coroutine_Ready()
	{
        // MatchCancel leaves this true, so it must be cleared before the first wait or the
        // coroutine would end at once.
        CoroutineReadyStop = false;

		 if (IsReady)
             yield break;

		 IsReady = true;
         IsPlayConnecting = false;

        // Cleared first so a success left from an earlier call cannot pass the check below.
        ArenaNetManager.instance.ProcedureCallSuccess = false;
        yield return StartCoroutine(ArenaNetManager.instance.Coroutine_P_GET_PVP_IP());
        // A cancel during the IP fetch ends here without a message.
        if (CoroutineReadyStop) yield break;
        if (!ArenaNetManager.instance.ProcedureCallSuccess)
        {
            PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("System.Patch.State.CannotConnectServer"), null);
            IsReady = false;
            yield break;
        }

        // The friend wording is used only in normal mode with Friend set; both popups cancel
        // through OnCancel.
        if (ArenaNetManager.instance.Mode == ArenaNetManager.eMode.ArenaNet && ArenaNetManager.instance.ArenaNetMode == ArenaNetManager.eArenaNetMode.Friend)
            PanelRoot.Show<UIPanel_Message_Wating>().ShowMessage(LocaleString.Find("Lobby.RealTimeArana.WaitingMsg.Friend"), OnCancel, true, true);
        else
            PanelRoot.Show<UIPanel_Message_Wating>().ShowMessage(LocaleString.Find("Lobby.RealTimeArana.WaitingMsg"), OnCancel, true, true);

        // One pass of this loop is one match plus play-server entry; only a MatchRetry starts
        // another pass, every other exit leaves the coroutine.
        while (true)
        {
            // 매칭 서버로 연결
            try
            {
                ArenaNetManager.instance.IsReconnectable = false;
                // Start may throw; the catch breaks out of the outer loop, which ends the
                // coroutine.
                Manager.INSTANCE.Start(ArenaNetManager.instance.MatchServerIP, ArenaNetManager.instance.MatchServerPort, Player_Info.instance.User_no, 0x00050003u);
            }
            catch
            {
                PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("System.Patch.State.CannotConnectServer"), null);
                PanelRoot.Hide<UIPanel_Message_Wating>();
                IsReady = false;
                break;
            }

            // Setting Connecting first keeps a Disconnected or Online value left from an earlier
            // session from being read by the poll below.
            Manager.INSTANCE.Entity.Logic.UIFLOW = LevelArenaNetReceiver_Swift.UIFlow.Connecting;
            Manager.INSTANCE.Entity.UserId = Player_Info.instance.User_no;

            // 연결 대기 - 온라인 될 때까지
            while (true)
            {
                // A vanished entity leaves the poll, and the check after the loop reports it.
                if (Manager.INSTANCE.Entity == null)
                    break;

                if (Manager.INSTANCE.Entity.Logic.UIFLOW == LevelArenaNetReceiver_Swift.UIFlow.Disconnected)
                {
                    PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("System.Patch.State.CannotConnectServer"), null);
                    PanelRoot.Hide<UIPanel_Message_Wating>();
                    IsReady = false;
                    yield break;
                }

                if (Manager.INSTANCE.Entity.Logic.UIFLOW == LevelArenaNetReceiver_Swift.UIFlow.Online)
                    break;

                // Polls once per frame; a cancel is noticed right after each wait.
                yield return new WaitForEndOfFrame();
                if (CoroutineReadyStop) yield break;
            }

            if (Manager.INSTANCE.Entity == null)
            {
                PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("System.Patch.State.CannotConnectServer"), null);
                PanelRoot.Hide<UIPanel_Message_Wating>();
                IsReady = false;
                yield break;
            }

            // The Ready button turns into Cancel only once the matching connection is online.
            switch (ArenaNetManager.instance.Mode)
            {
                case ArenaNetManager.eMode.ArenaNet:
                    m_Button_TeamSetting.isEnabled = false;
                    m_Button_Cancel.SetActive(true);
                    m_Button_Ready.SetActive(false);
                    PanelRoot.Get<UIPanel_BattleArenaNetReward>().RewardButtonActive(false);
                    break;

                case ArenaNetManager.eMode.ArenaNetLeague:
                    m_Button_Cancel_League.SetActive(true);
                    m_Button_Ready_League.SetActive(false);
                    break;
            }
            
            // 매칭 시작!
            Manager.INSTANCE.Entity.SendMatchStart();

            // 응답 대기
            bool bBreak = false;
            // Each frame the entity is checked, then the flow state decides: timeout or disconnect
            // ends the attempt, MatchComplete moves on, any other value keeps waiting.
            while (bBreak == false)
            {
                yield return new WaitForEndOfFrame();
                if (CoroutineReadyStop) yield break;

                if (Manager.INSTANCE.Entity == null)
                {
                    PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("System.Patch.State.CannotConnectServer"), null);
                    PanelRoot.Hide<UIPanel_Message_Wating>();
                    IsReady = false;
                    yield break;
                }

                switch (Manager.INSTANCE.Entity.Logic.UIFLOW)
                {
                    // UIFLOW is reset to None before the shutdown; the message runs as a root
                    // coroutine, not on this panel.
                    case LevelArenaNetReceiver_Swift.UIFlow.MatchSyncTimeOut:
                        Manager.INSTANCE.Entity.Logic.UIFLOW = LevelArenaNetReceiver_Swift.UIFlow.None;
                        RootScript.StartRootCoroutine(PanelRoot.Show<UIPanel_Message_Confirm>().Coroutine_ShowMessage(LocaleString.Find("Arena.Net.MatchSyncTimeOut"), null));
                        switch (ArenaNetManager.instance.Mode)
                        {
                            case ArenaNetManager.eMode.ArenaNet:
                                m_Button_Cancel.SetActive(false);
                                m_Button_Ready.SetActive(true);
                                break;

                            case ArenaNetManager.eMode.ArenaNetLeague:
                                m_Button_Cancel_League.SetActive(false);
                                m_Button_Ready_League.SetActive(true);
                                break;
                        }
                        Manager.INSTANCE.ShutDown();
                        if (PanelRoot.Contains<UIPanel_Message_Wating>())
                            PanelRoot.Hide<UIPanel_Message_Wating>();

                        IsReady = false;
                        yield break;

                    case LevelArenaNetReceiver_Swift.UIFlow.MatchComplete:
                        bBreak = true;
                        break;

                    case LevelArenaNetReceiver_Swift.UIFlow.Disconnected:
                        Manager.INSTANCE.Entity.Logic.UIFLOW = LevelArenaNetReceiver_Swift.UIFlow.None;
                        RootScript.StartRootCoroutine(PanelRoot.Show<UIPanel_Message_Confirm>().Coroutine_ShowMessage(LocaleString.Find("Arena.Net.NetworkDisconnected"), null));
                        switch (ArenaNetManager.instance.Mode)
                        {
                            case ArenaNetManager.eMode.ArenaNet:
                                m_Button_Cancel.SetActive(false);
                                m_Button_Ready.SetActive(true);
                                break;

                            case ArenaNetManager.eMode.ArenaNetLeague:
                                m_Button_Cancel_League.SetActive(false);
                                m_Button_Ready_League.SetActive(true);
                                break;
                        }
                        Manager.INSTANCE.ShutDown();
                        if (PanelRoot.Contains<UIPanel_Message_Wating>())
                            PanelRoot.Hide<UIPanel_Message_Wating>();

                        IsReady = false;
                        yield break;
                }
            }

            // Manager 초기화
            Manager.INSTANCE.ShutDown();
            // From here on, cancel requests shut the connection down rather than sending a match
            // cancel.
            IsPlayConnecting = true;

            // IsReady cleared during the match wait means this attempt was dropped, so the play
            // server is not joined.
            if (!IsReady)
                yield break;

            // 인게임 서버로 연결
            try
            {
                // Reconnect is allowed for the play-server session, while the matching stage set
                // it off.
                ArenaNetManager.instance.IsReconnectable = true;
                Manager.INSTANCE.Start(ArenaNetManager.instance.PlayServerIP, ArenaNetManager.instance.PlayServerPort, Player_Info.instance.User_no, 0x00060003u);
            }
            catch
            {
                PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("System.Patch.State.CannotConnectServer"), null);
                PanelRoot.Hide<UIPanel_Message_Wating>();
                IsReady = false;
                IsPlayConnecting = false;
                break;
            }

            Manager.INSTANCE.Entity.Logic.UIFLOW = LevelArenaNetReceiver_Swift.UIFlow.Connecting;
            Manager.INSTANCE.Entity.UserId = Player_Info.instance.User_no;

            // 연결 대기 - 온라인 될 때까지
            while (true)
            {
                if (Manager.INSTANCE.Entity == null)
                    break;

                if (Manager.INSTANCE.Entity.Logic.UIFLOW == LevelArenaNetReceiver_Swift.UIFlow.Disconnected)
                {
                    PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("System.Patch.State.CannotConnectServer"), null);
                    PanelRoot.Hide<UIPanel_Message_Wating>();
                    IsReady = false;
                    IsPlayConnecting = false;
                    yield break;
                }

                if (Manager.INSTANCE.Entity.Logic.UIFLOW == LevelArenaNetReceiver_Swift.UIFlow.Online)
                    break;

                yield return new WaitForEndOfFrame();
                if (CoroutineReadyStop) yield break;
            }

            if (Manager.INSTANCE.Entity == null)
            {
                PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("System.Patch.State.CannotConnectServer"), null);
                PanelRoot.Hide<UIPanel_Message_Wating>();
                IsReady = false;
                IsPlayConnecting = false;
                yield break;
            }
            
            // 캐릭터 선택으로 입장
            Manager.INSTANCE.Entity.SendEnterRoom();

            // 응답 대기
            bool bRetry = false;
            // Waits for CharacterSelect, which ends the attempt as a success, or MatchRetry, which
            // leads back to matching.
            while (true)
            {
                if (Manager.INSTANCE.Entity == null)
                    break;

                if (Manager.INSTANCE.Entity.Logic.UIFLOW == LevelArenaNetReceiver_Swift.UIFlow.Disconnected)
                {
                    PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("System.Patch.State.CannotConnectServer"), null);
                    PanelRoot.Hide<UIPanel_Message_Wating>();
                    IsReady = false;
                    IsPlayConnecting = false;
                    yield break;
                }

                if (Manager.INSTANCE.Entity.Logic.UIFLOW == LevelArenaNetReceiver_Swift.UIFlow.CharacterSelect)
                    break;
                // A retry shuts the play connection and clears IsPlayConnecting; IsReady stays
                // true and the waiting popup stays up for the next pass.
                if (Manager.INSTANCE.Entity.Logic.UIFLOW == LevelArenaNetReceiver_Swift.UIFlow.MatchRetry)
                {
                    bRetry = true;
                    IsPlayConnecting = false;
                    Manager.INSTANCE.ShutDown();
                    break;
                }

                yield return new WaitForEndOfFrame();
                if (CoroutineReadyStop) yield break;
            }

            if (bRetry)
                continue;

            if (Manager.INSTANCE.Entity == null)
            {
                PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("System.Patch.State.CannotConnectServer"), null);
                PanelRoot.Hide<UIPanel_Message_Wating>();
                IsReady = false;
                IsPlayConnecting = false;
                yield break;
            }
            
            // Success leaves the play-server session open with IsReady and IsPlayConnecting both
            // still true.
            break;
        }
    }

    /// <summary>
    /// Yes handler of the gem prompt: with too few gems it offers the gem shop, otherwise it starts
    /// the attempt; no gems are deducted here.
    /// </summary>
    void OnUseGem_InstedStamina_ArenaNet()
    {
        if (Player_Info.instance.Gem < PRICE_GEM)
        {
            PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(LocaleString.Find("Shop.GemShortageBuyGem"), OnOpenGemShop, null, LocaleString.Find("Common.Yes"), LocaleString.Find("Common.No"));
            return;
        }
        
        StartCoroutine(Coroutine_Ready());
    }

    void OnOpenGemShop()
    {
        PanelRoot.Show<UIPanel_GemShop>();
    }

    /// <summary>
    /// With no network entity nothing happens, and CoroutineReadyStop is not raised.
    /// </summary>
    void MatchCancel()
    {
        if (Manager.INSTANCE.Entity == null)
            return;

        CoroutineReadyStop = true;
        PanelRoot.Hide<UIPanel_Message_Wating>();

        // After matching, a shutdown ends the play connection; before it, the server is told to
        // cancel and the flow is marked MatchCanceling.
        if (IsPlayConnecting)
        {
            Manager.INSTANCE.ShutDown();
        }
        else
        {
            Manager.INSTANCE.Entity.SendMatchCancel();
            Manager.INSTANCE.Entity.Logic.UIFLOW = LevelArenaNetReceiver_Swift.UIFlow.MatchCanceling;            
        }
    }
	/// <summary>
	/// Forwards app pause and resume to the network entity, if one exists.
	/// </summary>
	void OnApplicationPause(bool i_isPause)
	{
        if (Manager.INSTANCE.Entity == null)
            return;

		if (i_isPause)
		{
			Manager.INSTANCE.Entity.ApplicationPause();
		}
		else
		{
            Manager.INSTANCE.Entity.ApplicationResume();
		}
	}
	/// <summary>
	/// Disconnects an open network entity when the application quits.
	/// </summary>
	void OnApplicationQuit()
	{
        if (Manager.INSTANCE.Entity != null)
        {
            Manager.INSTANCE.Entity.Disconnect();
        }
	}
}
