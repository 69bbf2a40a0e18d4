/*
 * Runs the character-select lobby scene. Start preloads shared bundles and builds either the
 * player's lobby hero party or, when StartLevel_Info.visitUesr_no is set, a friend visit. It then
 * calls ShowEventAndNotice, which shows queued notices one per call; once none remain, it starts
 * Coroutine_AfterNotice at most once per instance to fade in, refresh community and quest data,
 * and step through attendance, story, redeem, shop, revenge and advice popups. Static
 * StartLevel_Info flags left by the previous scene choose these branches, and several are cleared
 * here once used. Coroutines that lock touch input count each lock in thisTouchLock, so Start and
 * OnDestroy can force-release locks left by a stopped coroutine.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 초기화면
/// </summary>
internal class SceneState_SelectChar : SceneState
{
    /// <summary>
    /// The private constructor assigns this field, so it always refers to the most recently
    /// constructed instance.
    /// </summary>
    private static SceneState_SelectChar _instance = null;
    public static SceneState_SelectChar instance { get { return _instance; } }
    private SceneState_SelectChar()
    {
        _instance = this;
    }

    /// <summary>
    /// Becomes true in Coroutine_AfterNotice once quest progress has been flushed, which is before
    /// the popup chain runs.
    /// </summary>
    public bool isStarted { get { return m_isStarted; } }
    /// <summary>
    /// Becomes true at the very end of Coroutine_AfterNotice, or earlier when that coroutine exits
    /// because the EndTutorial history is missing.
    /// </summary>
    public bool isAfterNoticeEnded { get { return m_isAfterNoticeEnded; } }

    /// <summary>
    /// Queue of pending notices, consumed from the front by ShowEventAndNotice. Start takes it from
    /// GameKernel.Document, and Coroutine_ReadBannerInfo refills it.
    /// </summary>
    private List<NoticeTokenBase> m_NoticeList;
    /// <summary>
    /// Guards Coroutine_AfterNotice so that it starts only once. Only Awake resets it; Start does
    /// not.
    /// </summary>
    private bool m_isShowEventAndNotice = false;
    private bool m_isStarted = false;
    private bool m_isAfterNoticeEnded = false;
    public GameObject RenderTargetTrans;
    public GameObject AvatarTempTrans;
    public GameObject UIGaChaRenderTarget;
    public GameObject UIRenderTarget;
    public GameObject UIGaChaCamera;
    public GameObject NGUI_Camera;
    public GameObject GaChaRenderTargetTrans;
    public Avatar GaChaRenderTargetAvatar { get { return GaCharenderTargetAvatar; } }
    private Avatar GaCharenderTargetAvatar;
    public Avatar RenderTargetAvatar { get { return renderTargetAvatar; } }
    public UISprite blackSprite;
    public UISprite whiteSprite;
    public Camera mainCamera;

    private Avatar renderTargetAvatar;
    /// <summary>
    /// Number of UITouchBlocker locks currently held by this component's coroutines. Each lock
    /// increments it and each unlock decrements it.
    /// </summary>
    int thisTouchLock = 0;

    /// <summary>
    /// Live gacha preview avatars per hero index. The asset bundle is unloaded only when a count
    /// drops to zero.
    /// </summary>
    Dictionary<int, int> AvatarBundleRefList = new Dictionary<int, int>();
    /// <summary>
    /// Update forwards to Player_Info.Update once every activeTime seconds instead of every frame.
    /// delaTime accumulates the elapsed time.
    /// </summary>
    float activeTime = 1;
    float delaTime = 0;

    void Awake()
    {
        RootScript.Register(this);
        // The screen starts fully black and stays that way until Coroutine_Fadein lowers this
        // alpha.
        blackSprite.alpha = 1.0f;
        m_isShowEventAndNotice = false;
        AvatarManager.instance.InitializeAvatarManager();
        if (SceneState.LoadingLog == true)
        {
            Debug.Log("------- Awake selectChar");
        }
    }


    void OnDestroy()
    {
        // Releases every lock that an interrupted fade or party coroutine still holds, one
        // ForcedUnlock per counted lock.
        for (int n = 0; n < thisTouchLock; n++)
        {
            UITouchBlocker.ForcedUnlock();
        }
        thisTouchLock = 0;
        // Frees the avatars created for this level, including the party avatars built by this
        // scene.
        AvatarManager.instance.ReleaseLevelAvatar();

    }

    protected override void Update()
    {
        base.Update();
        // At 60 fps, delaTime reaches 1 after about 60 frames. It is then reset to 0 rather than
        // reduced by activeTime, so the leftover fraction of a frame is dropped.
        delaTime += Time.deltaTime;
        if (delaTime < activeTime)
        {
            return;
        }
        delaTime = 0;
        if (Player_Info.instance != null)
        {
            Player_Info.instance.Update();
        }
    }

    /// <summary>
    /// 이벤트 및 공지 표시
    /// </summary>
    public void ShowEventAndNotice()
    {
        if (SceneState.LoadingLog == true)
        {
            Debug.Log("------- show notice");
        }
        // A null list and an empty list are treated the same way: both go on to the after-notice
        // sequence.
        if (m_NoticeList == null)
        {
            if (m_isShowEventAndNotice == false)
            {
                m_isShowEventAndNotice = true;
                StartCoroutine(Coroutine_AfterNotice());
            }
        }
        else if (m_NoticeList.Count <= 0)
        {
            // Without this flag, repeated calls with an empty queue would start overlapping
            // after-notice sequences.
            if (m_isShowEventAndNotice == false)
            {
                m_isShowEventAndNotice = true;
                StartCoroutine(Coroutine_AfterNotice());
            }
        }
        else
        {
            // Each call shows only the front notice. For example, with two notices queued, the
            // first call shows notice A, the second shows notice B, the third starts
            // Coroutine_AfterNotice, and later calls do nothing.
            m_NoticeList[0].Show();
            m_NoticeList.RemoveAt(0);
        }
    }


    IEnumerator Start()
    {
        // The flags are reset here, but m_isShowEventAndNotice is not, so the after-notice
        // sequence still cannot run a second time.
        m_isStarted = false;
        m_isAfterNoticeEnded = false;
        // Clears any locks left over before this scene starts its own locking coroutines.
        for (int n = 0; n < thisTouchLock; n++)
        {
            UITouchBlocker.ForcedUnlock();
        }
        thisTouchLock = 0;
        GameKernel.Document.GetClass<EventManager>().TryCheck("BeforeLobbyEnter");

        if (SceneState.LoadingLog == true)
        {
            Debug.Log("------- Start selectChar");
        }
        // The event blocker panel covers the screen while the common bundles load, and it is
        // hidden again once the background is set.
        PanelRoot.Show<UIPanel_UIEventBlocker>();

        m_NoticeList = GameKernel.Document.GetClass<List<NoticeTokenBase>>();

        if (SceneState.LoadingLog == true)
        {
            Debug.Log("------- before preload common");
        }
        yield return StartCoroutine(Coroutine_PreloadCommonAssetBundle());
        if (SceneState.LoadingLog == true)
        {
            Debug.Log("------- after preload common");
        }

        // Any friend chosen for a party or a join in an earlier scene is dropped when the lobby is
        // entered.
        Player_Info.instance.PartyFriend = null;
        CommunityManager.instance.JoinFriend = null;


        RootScript.Get<LobbyBGRoot>().SetBG(Player_Info.instance.difficulty, true);

        PanelRoot.Hide<UIPanel_UIEventBlocker>();

        // Visit branch: a nonzero user number means the lobby opens on a friend's visit instead of
        // the player's own party.
        if (StartLevel_Info.visitUesr_no != 0)
        {
            // worldmapOpenMode is cleared here. Because of that, the world map path below is only
            // taken if something awaited in between sets it again.
            StartLevel_Info.worldmapOpenMode = false;
            UIPanel_BottomMenu panelBottomMenu = PanelRoot.Get<UIPanel_BottomMenu>();
            panelBottomMenu.moveLobby.SetActive(false);
            panelBottomMenu.arenaButton.SetActive(true);
            panelBottomMenu.startButton.SetActive(true);

            yield return StartCoroutine(VisitFriendManager.instance.Coroutine_RequestVisiter(StartLevel_Info.visitUesr_no, true));

            // When the visit request fails, the player's own party and lobby are built instead.
            if (!VisitFriendManager.instance.RequestVisiterOK)
            {
                if (!StartLevel_Info.worldmapOpenMode)
                {
                    yield return StartCoroutine(Coroutine_CreateHeroParty());
                }

                if (StartLevel_Info.worldmapOpenMode)
                {
                    yield return StartCoroutine(RootScript.Get<UIEventReceiver_SelectCharState>().Coroutine_OpenWorldMap(false));
                    StartLevel_Info.worldmapOpenMode = false;
                }
                else
                {
                    PanelRoot.Show<UIPanel_LevelDifficulty>();

                    StartLevel_Info.worldmapOpenMode = false;
                    panelBottomMenu.moveLobby.SetActive(false);
                    panelBottomMenu.arenaButton.SetActive(true);
                    panelBottomMenu.startButton.SetActive(true);
                }
            }
        }
        else
        {
            // The blocker stays up across party creation and any world map opening, and it is
            // hidden near the end of this branch.
            PanelRoot.Show<UIPanel_UIEventBlocker>();


            if (!StartLevel_Info.worldmapOpenMode)
            {
                if (SceneState.LoadingLog == true)
                {
                    Debug.Log("------- before create hero");
                }
                yield return StartCoroutine(Coroutine_CreateHeroParty());
                if (SceneState.LoadingLog == true)
                {
                    Debug.Log("------- after create hero");
                }
            }

            // In world map mode, guild dungeon mode opens the world map. So does a false result
            // from StageManager.FristClearDifficulty. Otherwise the code falls back to the
            // difficulty panel with the party rebuilt.
            if (StartLevel_Info.worldmapOpenMode)
            {
                if (StartLevel_Info.guildDungeonMode)
                {
                    yield return StartCoroutine(RootScript.Get<UIEventReceiver_SelectCharState>().Coroutine_OpenWorldMap(false));
                    StartLevel_Info.worldmapOpenMode = false;
                }
                else if (!StageManager.instance.FristClearDifficulty())
                {
                    yield return StartCoroutine(RootScript.Get<UIEventReceiver_SelectCharState>().Coroutine_OpenWorldMap(false));
                    StartLevel_Info.worldmapOpenMode = false;
                }

                else
                {
                    PanelRoot.Show<UIPanel_LevelDifficulty>();
                    if (SceneState.LoadingLog == true)
                    {
                        Debug.Log("------- before create hero 2");
                    }
                    // This branch runs only when the earlier creation was skipped because
                    // worldmapOpenMode was set, so the party is built exactly once per path.
                    yield return StartCoroutine(Coroutine_CreateHeroParty());
                    if (SceneState.LoadingLog == true)
                    {
                        Debug.Log("------- after create hero2 ");
                    }
                    StartLevel_Info.worldmapOpenMode = false;
                    UIPanel_BottomMenu panelBottomMenu = PanelRoot.Get<UIPanel_BottomMenu>();
                    panelBottomMenu.moveLobby.SetActive(false);
                    panelBottomMenu.arenaButton.SetActive(true);
                    panelBottomMenu.startButton.SetActive(true);
                }
            }
            else
            {
                PanelRoot.Show<UIPanel_LevelDifficulty>();
                StartLevel_Info.worldmapOpenMode = false;
                UIPanel_BottomMenu panelBottomMenu = PanelRoot.Get<UIPanel_BottomMenu>();
                panelBottomMenu.moveLobby.SetActive(false);
                panelBottomMenu.arenaButton.SetActive(true);
                panelBottomMenu.startButton.SetActive(true);
            }

            PanelRoot.Hide<UIPanel_UIEventBlocker>();
        }
        // The party formula is refreshed on every path before any notices appear.
        yield return StartCoroutine(Player_Info.instance.Coroutine_Refresh_CurrentPartyFormula());

        // This starts the notice queue. The after-notice sequence begins only once the queue is
        // null or empty.
        ShowEventAndNotice();
    }

    private IEnumerator Coroutine_ReservePanels()
    {
        yield break;
    }

    private IEnumerator Coroutine_AfterNotice()
    {
        // The blocker is held until m_isStarted is set, so input stays blocked through the fade
        // and the data refreshes.
        PanelRoot.Show<UIPanel_UIEventBlocker>();

        //Visit 패널 숨기기
        PanelRoot.Hide<UIPanel_TopMenu_Visit>();
        PanelRoot.Hide<UIPanel_BottomMenu_Visit>();

        // The black cover is faded away only for a normal entry. During a visit or an arena
        // restart this coroutine leaves blackSprite unchanged.
        if ((StartLevel_Info.visitUesr_no == 0) && (!StartLevel_Info.arenaRestart))
        {
            if (SceneState.LoadingLog == true)
            {
                Debug.Log("------- before fadein");
            }
            yield return StartCoroutine(Coroutine_Fadein(0.5f));
            if (SceneState.LoadingLog == true)
            {
                Debug.Log("------- after fadein");
            }
        }

        // Rankings, community, guild and game-event data are refreshed only when CommunityManager
        // reports that its refresh interval has passed.
        if (CommunityManager.instance.RefreshTimeCheck())
        {
            if (SceneState.LoadingLog == true)
            {
                Debug.LogWarning("Community RefreshTimeCheck");
            }
            RankingManager.instance.RefreshTotalRanking();
            if (SceneState.LoadingLog == true)
            {
                Debug.Log("------- before community");
            }
            yield return StartCoroutine(CommunityManager.instance.Coroutine_CommunityRefresh());
            yield return StartCoroutine(GuildManager.instance.Coroutine_RefreshGuildInfo());
            yield return StartCoroutine(Player_Info.instance.Coroutine_GAME_EVENT_R());

            if (SceneState.LoadingLog == true)
            {
                Debug.Log("------- after community");
            }
        }
        RootScript.Get<LobbyBGRoot>().PlayBGMForCurrentDifficuty(); //로딩 타이밍이 틀어진 관계로 우선 이렇게 로딩했다.

        // Only the first element is set, to the player's level. The second keeps its default value
        // of 0.
        int[] argForLevel = new int[2];
        argForLevel[0] = (int)Player_Info.instance.Lv;
        if (SceneState.LoadingLog == true)
        {
            Debug.Log("------- before quest");
        }
        yield return StartCoroutine(QuestManager.instance.Coroutine_UpdateQuestProgress(Quest_Task.eType.account_lv_achieve, argForLevel));
        if (SceneState.LoadingLog == true)
        {
            Debug.Log("------- after quest progress");
        }
        QuestManager.instance.RefreshDaliyQuestView();
        yield return StartCoroutine(QuestManager.instance.Coroutine_FlushQuestCreateAndUpdate());
        if (SceneState.LoadingLog == true)
        {
            Debug.Log("------- after quest update");
        }

        m_isStarted = true;

        PanelRoot.Hide<UIPanel_UIEventBlocker>();

        GameKernel.Document.GetClass<EventManager>().TryCheck("AfterLobbyEnter");
        //이벤트 체크에서 경우에 따라 이벤트 이후의 순서대로 진행되어야 하는 것들이 있다.. 그래서 그 사이에 예약 코드를 날려주도록 수정....
        GameKernel.Document.GetClass<EventManager>().ExecuteAllReservation();

        if (StartLevel_Info.worldmapOpenMode)
        {
            // difficulty panel은 World map이 오픈된 다음에 Open해야 카메라 맞춰진다
            PanelRoot.Hide<UIPanel_LevelDifficulty>();
        }

        // For a visit, the back state is taken from the first arena flag that is set, in the order
        // arena, arena net, monster arena. Only that one flag is cleared.
        if (StartLevel_Info.visitUesr_no != 0)
        {
            if (StartLevel_Info.arenaMode)
            {
                RootScript.Get<UIEventReceiver_SelectCharState>().CurrentBackState = UIEventReceiver_SelectCharState.eBackState.eState_Arena;
                StartLevel_Info.arenaMode = false;
            }
            else if (StartLevel_Info.arenaNetMode)
            {
                RootScript.Get<UIEventReceiver_SelectCharState>().CurrentBackState = UIEventReceiver_SelectCharState.eBackState.eState_ArenaNet;
                StartLevel_Info.arenaNetMode = false;
            }
            else if (StartLevel_Info.monsterArenaMode)
            {
                RootScript.Get<UIEventReceiver_SelectCharState>().CurrentBackState = UIEventReceiver_SelectCharState.eBackState.eState_Monster;
                StartLevel_Info.monsterArenaMode = false;
            }

            yield return StartCoroutine(RootScript.Get<UIEventReceiver_SelectCharState>().Coroutine_OpenVisit(true, false));
            // Clearing the user number marks the visit as consumed, so the next lobby entry takes
            // the normal branch.
            StartLevel_Info.visitUesr_no = 0;
        }
        else
        {
            // Any special mode returning to the lobby hides both menus. Otherwise the top menu
            // hides its sub-buttons while the world map is open.
            if (StartLevel_Info.arenaMode || StartLevel_Info.revengeMode || StartLevel_Info.waveMode || StartLevel_Info.towerMode || StartLevel_Info.pigMode || StartLevel_Info.arenaRestart || StartLevel_Info.monsterArenaMode || StartLevel_Info.monsterArenaRestart
                || StartLevel_Info.attributeDungeonMode || StartLevel_Info.eventDungeonMode || StartLevel_Info.arenaNetMode)
            {
                PanelRoot.Hide<UIPanel_TopMenu>();
                PanelRoot.Hide<UIPanel_BottomMenu>();
            }
            else
            {
                //보여준다
                if (RootScript.Get<UIEventReceiver_SelectCharState>().IsWorldMapOpen)
                {
                    PanelRoot.Show<UIPanel_TopMenu>().SetShowTopSubButtons(false);
                }
                else
                {
                    PanelRoot.Show<UIPanel_TopMenu>().SetShowTopSubButtons(true);
                }
                PanelRoot.Show<UIPanel_BottomMenu>();
            }

            // The attendance steps run in a fixed order. Each step waits until its reward panel
            // has closed before the next request is sent.
            yield return StartCoroutine(AttendRewardManager.instance.Coroutine_ReadAttendEventTable());

            yield return StartCoroutine(AttendRewardManager.instance.Coroutine_NewUserAttendEventRequest());
            while (PanelRoot.Contains<UIPanel_NewUserAttendEventReward>())
            {
                yield return new WaitForEndOfFrame();
            }
            //Special.. 편집 유의!!
            yield return StartCoroutine(AttendRewardManager.instance.Coroutine_SpecialAttendEventRequest());
            while (PanelRoot.Contains<UIPanel_SpecialAttendEventReward>())
            {
                yield return new WaitForEndOfFrame();
            }
            yield return StartCoroutine(AttendRewardManager.instance.Coroutine_AttendEventRequest_DD());
            while (PanelRoot.Contains<UIPanel_AttendEventReward>())
            {
                yield return new WaitForEndOfFrame();
            }
            yield return StartCoroutine(AttendRewardManager.instance.Coroutine_AttendRewardCheck());
            while (PanelRoot.Contains<UIPanel_AttendRewardLoginEvent>())
            {
                yield return new WaitForEndOfFrame();
            }

            EventManager eventManager = GameKernel.Document.GetClass<EventManager>();
            // Before the tutorial has ended, the coroutine stops here. This skips story, redeem,
            // shop, revenge, advice, VIP reward, the illustration update and the transcend popup.
            if (!eventManager.HasHistory("EndTutorial"))
            {
                StartLevel_Info.showAdvice = false;
                m_isAfterNoticeEnded = true;
                yield break;
            }

            // The code waits for the next-stage advice panel and the lobby background presentation
            // to finish before starting the story.
            while (PanelRoot.Contains<UIPanel_Advice_NextStage>())
            {
                yield return new WaitForEndOfFrame();
            }

            while (RootScript.Get<LobbyBGRoot>().isShowed)
            {
                yield return new WaitForEndOfFrame();
            }

            // The story runs after those waits, and the friendship notice follows only when
            // CheckFriendShipReward returns true.
            yield return StartCoroutine(StoryManager.instance.Coroutine_RunStory());

            if (CommunityManager.instance.CheckFriendShipReward())
            {
                yield return RootScript.StartRootCoroutine(PanelRoot.Show<UIPanel_FriendShipNotice>().Coroutine_Open());
                while (PanelRoot.Contains<UIPanel_FriendShipNotice>())
                {
                    yield return new WaitForEndOfFrame();
                }
            }

            // The loop after this call holds the popup chain until isRedeem is false.
            // Coroutine_RedeemCheck sets that flag before redeeming.
            yield return RootScript.StartRootCoroutine(Coroutine_RedeemCheck());
            while (TALNORELPayment.Instance.isRedeem)
            {
                yield return new WaitForEndOfFrame();
            }

            // The shop popup check runs twice. The second run comes after the CRM day type is set
            // to JoinAfterDay.
            yield return RootScript.StartRootCoroutine(CRMManager.instance.Coroutine_ShowPopupShop());
            CRMManager.instance.SetCrmDay(CRMManager.E_CRM_TYPE.JoinAfterDay);
            yield return RootScript.StartRootCoroutine(CRMManager.instance.Coroutine_ShowPopupShop());

            yield return RootScript.StartRootCoroutine(ArenaManager.instance.Coroutine_P_ARENA_BATTLE_RECORD_R());

            // The revenge panel opens only for level 5 or higher with at least one revenge entry.
            // Setting ClosedRevengePanel first keeps it from reopening on later lobby entries.
            if (Player_Info.instance.Lv >= 5 && !ArenaManager.instance.ClosedRevengePanel && ArenaManager.instance.RevengeList.Count > 0)
            {
                ArenaManager.instance.ClosedRevengePanel = true;
                yield return RootScript.StartRootCoroutine(PanelRoot.Show<UIPanel_Revenge>().Coroutine_ReFreshList());
                while (PanelRoot.Contains<UIPanel_Revenge>())
                    yield return new WaitForEndOfFrame();
            }

            // Advice appears only for players below level 16, and showAdvice is cleared so that it
            // is shown once.
            if ((StartLevel_Info.showAdvice) && (Player_Info.instance.Lv < 16))
            {
                PanelRoot.Show<UIPanel_Advice>();
                StartLevel_Info.showAdvice = false;
                while (PanelRoot.Contains<UIPanel_Advice>())
                {
                    yield return new WaitForEndOfFrame();
                }
            }

            yield return StartCoroutine(VIPManager.instance.Coroutine_P_MAILBOX_VIP_DAILY_REWARD_C());
        }

        // The illustration update receives the index of every owned hero, not only the party
        // members.
        List<int> heroIndexList = new List<int>();
        foreach (HeroInfo hero in Player_Info.instance.HeroList.Values)
        {
            heroIndexList.Add((int)hero.index);
        }
        yield return RootScript.StartRootCoroutine(Player_Info.instance.Coroutine_UpdateIllust(heroIndexList.ToArray()));


        //모든 특수 연출 완료 후 Transendence Popup 보여줌
        StoryManager.instance.ShowTranscendPopup_Reserved();

        // This is reached on both the visit path and the normal path, but not after the early
        // tutorial exit.
        m_isAfterNoticeEnded = true;
    }

    private IEnumerator Coroutine_RedeemCheck()
    {
        // Redeeming starts only when the stored return code is 0. isRedeem is raised before
        // RedeemAll so that the wait loop in Coroutine_AfterNotice blocks until the callback runs.
        if (TALNORELPayment.Instance.redeemRtnCode == 0)
        {
            //////////////////////////////////////////////////////////////////////////
            // Redeem   
            TALNORELPayment.Instance.isRedeem = true;
            TALNORELPayment.Instance.RedeemAll(OnRedeemCallback,
                Player_Info.instance.CalsariaServerID,
                99999
                );
        }
        yield break;
    }

    private void OnRedeemCallback(TORVITRO.RedeemRet ret)
    {
        Debug.Log("OnRedeemCallback !!");
        Debug.Log("flag " + ret.flag);
        Debug.Log("totalRedeemed " + ret.totalRedeemed);

        // A nonzero flag is kept as the new return code and clears isRedeem, which releases the
        // wait loop. A zero flag leaves isRedeem as it is and starts the balance query.
        TALNORELPayment.Instance.redeemRtnCode = ret.flag;
        if (TALNORELPayment.Instance.redeemRtnCode != 0)
        {
            TALNORELPayment.Instance.isRedeem = false;
        }
        else
        {
            StartCoroutine(TALNORELPayment.Instance.Coroutine_GopGetBalance());

            //하루 1회로 무료 획득할 수 있는 릴리즈 금액 
            //프리미엄 쇼핑몰 상품 구입하지 않은 경우 
            //최대 기준 금액(?천 루비) 이하인 경우에만 지급)
            //Rebate rate * charge_so_far + release_amount_so_far 
            if (TALNORELPayment.Instance.isRebateNotPremium(ret))
            {
                // When isRebateNotPremium returns true for this result, the redeem details are
                // shown through the friendship notice panel.
                RootScript.StartRootCoroutine(PanelRoot.Show<UIPanel_FriendShipNotice>().Coroutine_Redeem(ret));
            }
        }
    }

    void OnEpilogueOk()
    {
    }

    void OnEpilogueCancel()
    {
    }

    void OnApplicationPause(bool i_isPause)
    {

    }

    /// <summary>
    /// Lowers the black cover's alpha as 1 minus each factor that Loops.LinearFactor yields, one
    /// step per frame, with touch input locked throughout.
    /// </summary>
    public IEnumerator Coroutine_Fadein(float i_fTime = 0.5f)
    {
        UITouchBlocker.ForcedtLock();
        thisTouchLock++;
        foreach (float fFactor in Loops.LinearFactor(i_fTime))
        {
            blackSprite.alpha = 1.0f - fFactor;
            yield return new WaitForEndOfFrame();
        }
        UITouchBlocker.ForcedUnlock();
        thisTouchLock--;
    }

    public IEnumerator Coroutine_FadeOut(float i_fTime = 0.5f)
    {
        UITouchBlocker.ForcedtLock();
        thisTouchLock++;
        // The 0.6 alpha is replaced by the first yielded factor, so the fade itself starts from
        // that factor.
        blackSprite.alpha = 0.6f;
        foreach (float fFactor in Loops.LinearFactor(i_fTime))
        {
            blackSprite.alpha = fFactor;
            yield return new WaitForEndOfFrame();
        }
        UITouchBlocker.ForcedUnlock();
        thisTouchLock--;
    }

    /// <summary>
    /// Same as Coroutine_Fadein but uses the white sprite with a fixed 0.7 second duration.
    /// </summary>
    public IEnumerator Coroutine_WhiteFadein()
    {
        UITouchBlocker.ForcedtLock();
        thisTouchLock++;
        foreach (float fFactor in Loops.LinearFactor(0.7f))
        {
            whiteSprite.alpha = 1.0f - fFactor;
            yield return new WaitForEndOfFrame();
        }
        UITouchBlocker.ForcedUnlock();
        thisTouchLock--;
    }

    /// <summary>
    /// A white flash: the alpha follows SinFactor up over 0.2 seconds, then as 1 minus SinFactor
    /// back down over another 0.2 seconds.
    /// </summary>
    public IEnumerator Coroutine_WhiteFadeInOut()
    {
        UITouchBlocker.ForcedtLock();
        thisTouchLock++;
        whiteSprite.alpha = 0.6f;
        foreach (float fFactor in Loops.SinFactor(0.2f))
        {
            whiteSprite.alpha = fFactor;
            yield return new WaitForEndOfFrame();
        }
        foreach (float fFactor in Loops.SinFactor(0.2f))
        {
            whiteSprite.alpha = 1.0f - fFactor;
            yield return new WaitForEndOfFrame();
        }
        UITouchBlocker.ForcedUnlock();
        thisTouchLock--;
    }

    public IEnumerator Coroutine_FadeOut_LoadLevel(string i_level)
    {
        UITouchBlocker.ForcedtLock();
        thisTouchLock++;
        blackSprite.alpha = 0.6f;
        foreach (float fFactor in Loops.LinearFactor(0.5f))
        {
            blackSprite.alpha = fFactor;
            yield return new WaitForEndOfFrame();
        }
        // The level load is requested before the lock is released, so input stays blocked until
        // the scene switch starts.
        LevelFacade.LoadLevel(i_level);
        UITouchBlocker.ForcedUnlock();
        thisTouchLock--;
    }

    public void FadeOutLoadLevel(string i_level)
    {
        StartCoroutine(Coroutine_FadeOut_LoadLevel(i_level));
    }

    /// <summary>
    /// Static, so the prefab list outlives this scene instance and is shared by every instance of
    /// the class.
    /// </summary>
    static StaticPrefabList staticHeroPrefabList = new StaticPrefabList();
    /// <summary>
    /// Rebuilds the lobby avatars for party slots up to index_2. It first updates
    /// staticHeroPrefabList with the base and figure prefabs those heroes need, then replaces each
    /// slot's avatar on its LobbyBGHeroNode.
    /// </summary>
    public IEnumerator Coroutine_CreateHeroParty()
    {
        UITouchBlocker.ForcedtLock();
        thisTouchLock++;
        HashSet<string> heroPrefabs = new HashSet<string>();
        {
            foreach (KeyValuePair<Player_Info.ePartySlot, HeroInfo> kv in Player_Info.instance.CurrentPartyList)
            {
                // Slots after index_2 are ignored, both when collecting prefabs and when building
                // avatars.
                if (kv.Key > Player_Info.ePartySlot.index_2)
                {
                    continue;
                }

                Record_Hero_Info recordHero = GameKernel.GameDatabase.FindRecord("Table_Hero_Info", (int)kv.Value.index) as Record_Hero_Info;
                if (recordHero == null)
                {
                    // A hero with no table record adds no prefabs, but it still gets an avatar
                    // built in the loop below.
                    Debug.LogError("Builder_Play_Hero_Info - Find failed!! Record_Hero_Info :" + (int)kv.Value.index);
                    continue;
                }

                if (heroPrefabs.Contains(recordHero.BasePrefabName) == false)
                {
                    heroPrefabs.Add(recordHero.BasePrefabName);
                }

                if (heroPrefabs.Contains(recordHero.FigurePrefabName) == false)
                {
                    heroPrefabs.Add(recordHero.FigurePrefabName);
                }
            }
        }
        // The HashSet removes duplicate names, for example two heroes sharing a base prefab.
        staticHeroPrefabList.UpdateList(heroPrefabs);

        //우선 현재 파티원 파괴해준다
        foreach (KeyValuePair<Player_Info.ePartySlot, HeroInfo> kv in Player_Info.instance.CurrentPartyList)
        {
            if (kv.Key > Player_Info.ePartySlot.index_2)
            {
                continue;
            }
            if (null != kv.Value.heroAvatar)
            {
                // The old avatar is destroyed and unloaded before the new one is created, so each
                // slot holds at most one avatar.
                AvatarManager.instance.DestroyAvatarAndUnload(kv.Value.heroAvatar.Index);
                kv.Value.heroAvatar = null;
            }

            LobbyBGHeroNode node = RootScript.Get<LobbyBGRoot>().GetNode(kv.Key);
            // A missing node stops the whole rebuild and releases the lock. Slots already rebuilt
            // keep their new avatars, and later slots keep whatever they held before.
            if (null == node)
            {
                Debug.Log("CreateHeroParty : node is  null");
                UITouchBlocker.ForcedUnlock();
                thisTouchLock--;
                yield break;
            }

            Avatar avatarlayer = AvatarManager.instance.CreateUnit(
                Builder_Play_Hero_Info.Build((int)kv.Value.index,
                kv.Value.lv,
                kv.Value.enchant_lv,
                kv.Value.transcend_Step,
                (int)kv.Value.exp,
                kv.Value.char_no,
                kv.Value.Runes(),
                null,
                null,
                null,
                kv.Value.EssenceStempList
            ),
                Avatar.eGroup.Party,
                new AvatarController_HeroInfo(),
                node.transform,
                true);

            if (null == avatarlayer)
            {
                Debug.LogError("CreateHeroParty avatar is null heroIndex : " + kv.Value.ToString());
                UITouchBlocker.ForcedUnlock();
                thisTouchLock--;
                yield break;
            }
            // The avatar is attached to the node and stored on the HeroInfo, which is how
            // Coroutine_DestroyHeroParty finds it later.
            node.SetAvatar(avatarlayer);
            kv.Value.heroAvatar = avatarlayer;
        }

        // Name labels are refreshed only after every slot has succeeded. The early exits skip this
        // step.
        PanelRoot.Get<UIPanel_ShowWindowMain>().UpdateHeroName();
        UITouchBlocker.ForcedUnlock();
        thisTouchLock--;
        yield break;
    }

    /// <summary>
    /// Hides the names and destroys and unloads the avatars of party slots up to index_2, clearing
    /// each heroAvatar reference.
    /// </summary>
    public IEnumerator Coroutine_DestroyHeroParty()
    {
        UITouchBlocker.ForcedtLock();
        thisTouchLock++;
        PanelRoot.Get<UIPanel_ShowWindowMain>().HideAllNames();

        foreach (KeyValuePair<Player_Info.ePartySlot, HeroInfo> kv in Player_Info.instance.CurrentPartyList)
        {
            if (kv.Key > Player_Info.ePartySlot.index_2)
            {
                continue;
            }

            if (null != kv.Value.heroAvatar)
            {
                AvatarManager.instance.DestroyAvatarAndUnload(kv.Value.heroAvatar.Index);
                kv.Value.heroAvatar = null;
            }
        }

        UITouchBlocker.ForcedUnlock();
        thisTouchLock--;
        yield break;
    }

    //visit............
    public IEnumerator Coroutine_CreateVisitHeroParty()
    {
        // Builds the visited friend's party the same way as the player's party, but with no slot
        // filter: every entry in VisitPartyList gets an avatar.
        UITouchBlocker.ForcedtLock();
        thisTouchLock++;

        foreach (KeyValuePair<Player_Info.ePartySlot, HeroInfo> kv in VisitFriendManager.instance.VisitPartyList)
        {
            if (null != kv.Value.heroAvatar)
            {
                AvatarManager.instance.DestroyAvatarAndUnload(kv.Value.heroAvatar.Index);
                kv.Value.heroAvatar = null;
            }

            LobbyBGHeroNode node = RootScript.Get<LobbyBGRoot>().GetNode(kv.Key);
            if (null == node)
            {
                Debug.Log("CreateHeroParty : node is  null");
                UITouchBlocker.ForcedUnlock();
                thisTouchLock--;
                yield break;
            }

            Avatar avatarlayer = AvatarManager.instance.CreateUnit(
                Builder_Play_Hero_Info.Build((int)kv.Value.index,
                kv.Value.lv,
                kv.Value.enchant_lv,
                kv.Value.transcend_Step,
                (int)kv.Value.exp,
                kv.Value.char_no,
                kv.Value.Runes(),
                null,
                null,
                null,
                kv.Value.EssenceStempList
				),
                Avatar.eGroup.Party,
                new AvatarController_HeroInfo(),
                node.transform,
                true);

            if (null == avatarlayer)
            {
                Debug.LogError("CreateHeroParty avatar is null heroIndex : " + kv.Value.ToString());
                UITouchBlocker.ForcedUnlock();
                thisTouchLock--;
                yield break;
            }
            node.SetAvatar(avatarlayer);
            kv.Value.heroAvatar = avatarlayer;
        }

        PanelRoot.Get<UIPanel_ShowWindowMain>().UpdateVisitHeroName();
        UITouchBlocker.ForcedUnlock();
        thisTouchLock--;
        yield break;
    }

    //visit............
    public IEnumerator Coroutine_DestroyVisitParty()
    {
        // Destroys the avatar of every entry in VisitPartyList and hides all names. Party slots
        // are not filtered here.
        UITouchBlocker.ForcedtLock();
        thisTouchLock++;
        PanelRoot.Get<UIPanel_ShowWindowMain>().HideAllNames();

        foreach (KeyValuePair<Player_Info.ePartySlot, HeroInfo> kv in VisitFriendManager.instance.VisitPartyList)
        {
            if (null != kv.Value.heroAvatar)
            {
                AvatarManager.instance.DestroyAvatarAndUnload(kv.Value.heroAvatar.Index);
                kv.Value.heroAvatar = null;
            }
        }

        UITouchBlocker.ForcedUnlock();
        thisTouchLock--;
        yield break;
    }



    /// <summary>
    /// Replaces the single preview avatar under RenderTargetTrans. It is built without runes or
    /// extra stats, set to its special idle and the preview camera is reset. A null hero leaves the
    /// current avatar in place.
    /// </summary>
    public void ChangeRenderTargetAvatar(HeroInfo i_heroInfo)
    {
        if (i_heroInfo != null)
        {
            DestroyRenderTargetAvatar();

            renderTargetAvatar = AvatarManager.instance.CreateUnit(
                Builder_Play_Hero_Info.Build((int)i_heroInfo.index,
                    i_heroInfo.lv,
                    i_heroInfo.enchant_lv,
                    i_heroInfo.transcend_Step,
                    (int)i_heroInfo.exp,
                    i_heroInfo.char_no,
                    //equip
                    null,
                    //star hp
                    null,
                    //star attack
                    null,
                    //star defence
                    null,
                    null
                    ),
                Avatar.eGroup.Party,
                new AvatarController_HeroInfo(),
                RenderTargetTrans.transform,
                true);
            if (null != renderTargetAvatar)
            {
                renderTargetAvatar.SpecialIdle();
            }
            RootScript.Get<HeroPreviewCameraControl>().ResetToDefault(false);
        }
    }
    /// <summary>
    /// Replaces the gacha preview avatar, this time built with the hero's runes. A null hero leaves
    /// the current avatar in place.
    /// </summary>
    public void ChangeGaChaRenderTargetAvatar(HeroInfo i_heroInfo, bool skip_hideShader = false)
    {
        if (i_heroInfo != null)
        {
            DestroyGaChaRenderTargetAvatar();

            GaCharenderTargetAvatar = AvatarManager.instance.CreateUnit(
                Builder_Play_Hero_Info.Build((int)i_heroInfo.index,
                    i_heroInfo.lv,
                    i_heroInfo.enchant_lv,
                    i_heroInfo.transcend_Step,
                    (int)i_heroInfo.exp,
                    i_heroInfo.char_no,
                    //equip
                    i_heroInfo.Runes(),
                    //star hp
                    null,
                    //star attack
                    null,
                    //star defence
                    null,
                    null
                    ),
                Avatar.eGroup.Party,
                new AvatarController_HeroInfo(),
                GaChaRenderTargetTrans.transform,
                true);
            if (null != GaCharenderTargetAvatar)
            {
                // The count is raised only when creation succeeded, so a failed build leaves the
                // counter unchanged.
                IncrementAvatarRef((int)i_heroInfo.index);
            }
        }
    }

    /// <summary>
    /// Releases the gacha avatar through the reference count rather than destroying it directly.
    /// </summary>
    public void DestroyGaChaRenderTargetAvatar()
    {
        if (GaCharenderTargetAvatar != null)
        {
            RemoveAvatarRef(GaCharenderTargetAvatar.Index);
            GaCharenderTargetAvatar = null;
        }
    }

    /// <summary>
    /// A missing key is seeded with 0 before the increment. For example, the first create for hero
    /// 10 stores 1.
    /// </summary>
    private void IncrementAvatarRef(int avatarIndex)
    {
        if (AvatarBundleRefList.ContainsKey(avatarIndex) == false)
        {
            AvatarBundleRefList.Add(avatarIndex, 0);
        }
        AvatarBundleRefList[avatarIndex]++;
    }

    /// <summary>
    /// Finds the live avatar, reads its hero record index and decrements that count. At 0 or below
    /// the count is clamped to 0 and the avatar is destroyed together with its bundle; otherwise
    /// only the avatar is destroyed. For example, a count of 2 falls to 1 and only the avatar is
    /// destroyed.
    /// </summary>
    private void RemoveAvatarRef(int avatarIndex)
    {
        Avatar av = AvatarManager.instance.FindAvatar(avatarIndex);
        if (av == null || av.formula == null || av.formula.currentStatus == null || av.formula.currentStatus.playHeroInfo == null)
        {
            Debug.LogError("Error! invalid avatar index : " + avatarIndex);
            return;
        }

        int avatarRecordIndex = (int)av.formula.currentStatus.playHeroInfo.recordHeroInfo.Index;
        if (AvatarBundleRefList.ContainsKey(avatarRecordIndex) == false)
        {
            Debug.LogError("Error! invalid avatar index(record) : " + av.formula.currentStatus.playHeroInfo.recordHeroInfo.Index);
        }
        AvatarBundleRefList[avatarRecordIndex]--;
        if (AvatarBundleRefList[avatarRecordIndex] <= 0)
        {
            AvatarBundleRefList[avatarRecordIndex] = 0;
            AvatarManager.instance.DestroyAvatarAndUnload(avatarIndex);
        }
        else
        {
            AvatarManager.instance.DestroyAvatar(avatarIndex);
        }
    }

    /// <summary>
    /// The plain preview avatar is not reference-counted, so it is always destroyed and unloaded.
    /// </summary>
    public void DestroyRenderTargetAvatar()
    {
        if (renderTargetAvatar != null)
        {
            AvatarManager.instance.DestroyAvatarAndUnload(renderTargetAvatar.Index);
            renderTargetAvatar = null;
        }
    }



    /// <summary>
    /// Spins the preview avatar around the vertical axis by -0.5 degrees per pixel of horizontal
    /// drag. For example, delta.x = 20 turns it -10 degrees.
    /// </summary>
    public void RotateRenderTargetAvatar(Vector2 delta)
    {
        if (UICamera.currentTouch == null)
        {
            return;
        }

        float fSpeed = 1.0f;

        // The drag cancels the click notification, so releasing the touch does not also trigger a
        // click.
        UICamera.currentTouch.clickNotification = UICamera.ClickNotification.None;

        if (renderTargetAvatar != null)
        {
            // The yaw is multiplied on the left, so it is applied in the parent's space on top of
            // the current local rotation.
            renderTargetAvatar.transform.localRotation = Quaternion.Euler(0.0f, -0.5f * delta.x * fSpeed, 0.0f) * renderTargetAvatar.transform.localRotation;
        }
    }
    public void RotateGaChaRenderTargetAvatar(Vector2 delta)
    {
        if (UICamera.currentTouch == null)
        {
            return;
        }

        float fSpeed = 1.0f;

        UICamera.currentTouch.clickNotification = UICamera.ClickNotification.None;

        if (GaCharenderTargetAvatar != null)
        {
            GaCharenderTargetAvatar.transform.localRotation = Quaternion.Euler(0.0f, -0.5f * delta.x * fSpeed, 0.0f) * GaCharenderTargetAvatar.transform.localRotation;
        }
    }

    /// <summary>
    /// Loads banner data from the web service and then continues the notice flow.
    /// </summary>
    public void OnStartCheckEventAndNotice()
    {
        Debug.Log("OnStartCheckEventAndNotice");

        StartCoroutine(Coroutine_ReadBannerInfo());
    }


    private IEnumerator Coroutine_ReadBannerInfo()
    {
        {
            // create WebFacade

            WebServiceFacade<Game> webFacade = new WebServiceFacade<Game>();
            // Requests the banner table for SystemValue.market and waits for the asynchronous call
            // to complete before reading its result.
            IAsyncResult arAsyncResult = webFacade.Service.BeginReadBannerInfoTable(SystemValue.market, null, null);
            yield return RootScript.WaitWebService(arAsyncResult);

            try
            {
                // The queue is emptied before the result is read, so if reading fails the queue is
                // left empty or only partly filled.
                m_NoticeList.Clear();

                BannerInfo[] bannerInfoList = webFacade.Service.EndReadBannerInfoTable(arAsyncResult);

                foreach (BannerInfo info in bannerInfoList)
                {
                    Debug.Log(string.Format("{0} {1} {2}", info.seq_no, info.image_url, info.link_url));
                    NoticeTokenEvent noticeToken = new NoticeTokenEvent();
                    noticeToken.Index = info.seq_no;
                    noticeToken.PageURL = info.image_url;
                    noticeToken.LinkURL = info.link_url;
                    m_NoticeList.Add(noticeToken);
                }

                // Showing the first banner here starts the same queue flow that Start uses, and it
                // leads to the after-notice sequence once the queue is empty.
                ShowEventAndNotice();
            }
            catch (Exception e)
            {
                // Any exception from reading or converting the banners is only logged, and
                // ShowEventAndNotice is not called.
                Debug.Log(e.Message);
            }
        }
    }
}
