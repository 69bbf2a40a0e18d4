/*
 * Runs an endless wave level: the start coroutine spawns the leader party at startPoint, records
 * which heroes must never be unloaded, plays the one-time tutorial and opening skills, then starts
 * the first wave and the per-frame update loop. The update loop moves to the next wave whenever
 * the current level design is cleared, through StartWave, which loads the matching "Design_N"
 * design, swaps hero assets and reports each round to the server from a fixed wave threshold on.
 * When the player dies, or no further design exists, the end coroutine reports the result, may
 * request a reward, shows the clear or fail panel and returns to character select. On the fail
 * path, a non-zero resurrection panel result resumes the loop instead. currentWave, clearWave,
 * clearTime and the stage_start_* snapshots are shared state that these coroutines read and
 * advance in turn.
 */
using System.Collections;
using System.Collections.Generic;
using GameKernel;
using UnityEngine;

/// <summary>
/// Overrides the Level start, update and end coroutines and Preload_LevelData. Everything else here
/// is helper coroutines that those overrides chain together with StartCoroutine.
/// </summary>
public class Level_InfiniteWave : Level
{
    /// <summary>
    /// Spawn transform for the player party. When it is unassigned, the start coroutine logs a
    /// warning and stops before any avatar is created, so no wave or update loop ever starts.
    /// </summary>
    public Transform startPoint;
    /// <summary>
    /// Wave being played. StartWave increments it before looking up "Design_{currentWave}". When
    /// that design does not exist, it decrements it back, so after the final wave it holds the last
    /// wave that actually exists.
    /// </summary>
    public GameKernel.SecureInt currentWave { get; protected set; }
    /// <summary>
    /// Last wave whose design was cleared. The update loop copies currentWave into it before
    /// starting the next wave. Rank points, reward requests and both result panels use it.
    /// </summary>
    public GameKernel.SecureInt clearWave { get; protected set; }
    /// <summary>
    /// Snapshot of playtime taken when clearWave was last set. Rank points therefore use the time
    /// of the last clear, not time spent in an unfinished wave.
    /// </summary>
    public GameKernel.SecureFloat clearTime { get; protected set; }
    /// <summary>
    /// Hero record indexes that Coroutine_WaveInfoLoadNUnload must not unload: party, deck, friend
    /// and ranker heroes gathered at level start. Only the keys are consulted; every value stored
    /// is true.
    /// </summary>
    Dictionary<int, bool> unloadExceptHeros = new Dictionary<int, bool>();
    /// <summary>
    /// Honor, potion and revive snapshots taken at the last round report. Each report sends the
    /// difference since the snapshot and then moves the snapshot forward. For example, honor of
    /// 1200 at the last report and 1350 now sends 150 and stores 1350.
    /// </summary>
    int stage_start_honor = 0;
    int stage_start_hp_potion = 0;
    int stage_start_revive_cnt = 0;
    /// <summary>
    /// Becomes 0 only after a reward request succeeded and Reward_Info was refilled, and is 2
    /// otherwise. The result panels show a reward card only when it is 0.
    /// </summary>
    int rewardResult = 2;
    [SerializeField]
    private LevelObject tutorialStartLevelObject;
    [SerializeField]
    private LevelObject_AvatarSpawner[] rankerBossSpawners = default;

    /// <summary>
    /// Set by StartWave once no design exists for the wave after the current one. This class does
    /// not reset it.
    /// </summary>
    protected bool lastWaveFlag = false;
    /// <summary>
    /// Wave threshold for per-round server reports. The round start report fires for waves at or
    /// above 40. StartWave's round end report fires after the increment when currentWave exceeds
    /// 40, so entering wave 41 reports wave 40 as finished.
    /// </summary>
    private static int start_count_round_log = 40;
    /// <summary>
    /// Resets counters, creates the player avatar and gathers protected heroes. It then runs
    /// tutorial and opening skills in sequence, applies quick start, awaits the first StartWave and
    /// only then launches the update loop.
    /// </summary>
    protected override IEnumerator Coroutine_StartLevel()
    {
        state = eState.StartLevel;
        type = eType.InfiniteWave;
        playtime = 0.0f;

        // The potion and resurrection counters start at zero, matching the zeroed stage_start_*
        // snapshots, so the first round report sends the full counts used since the start.
        StartLevel_Info.hpPotionCount = 0;
        StartLevel_Info.resurrectionCount = 0;

        stage_start_honor = 0;
        stage_start_hp_potion = 0;
        stage_start_revive_cnt = 0;

        playtime = 0.0f;
        clearWave = 0;
        currentWave = 0;
        clearTime = 0.0f;

        StartLevel_Info.getGuildPoint = 0;
        StartLevel_Info.getServicePoint = 0;

        // Every early exit here leaves state at StartLevel with no avatar and no update loop
        // running.
        if (null == startPoint)
        {
            Debug.LogWarning("startPoint is null!!!");
            yield break;
        }

        // 캐릭터의 생성된 정보를 가져온다.
        Slot_Play_Hero_Info slot = SceneState_Level.instance.playerPartyInfo.GetSlot(GameData_Party_Info.eSlot.Leader);
        // A missing or empty leader slot also aborts silently.
        if (null == slot)
            yield break;
        if (slot.isEmpty)
            yield break;

        // Party heroes go into a list for CreatePlayer's array and into unloadExceptHeros. The
        // ContainsKey guard is needed because Dictionary.Add throws on a duplicate key.
        List<Play_Hero_Info> listPlayHeroInfo = new List<Play_Hero_Info>();
        foreach (Play_Hero_Info playHeroInfo in SceneState_Level.instance.playerPartyInfo.playHeroInfos)
        {
            listPlayHeroInfo.Add(playHeroInfo);
            if (unloadExceptHeros.ContainsKey((int)playHeroInfo.recordHeroInfo.Index) == false)
            {
                unloadExceptHeros.Add((int)playHeroInfo.recordHeroInfo.Index, true);
            }
        }

        SceneState_Level.instance.mainPanel.SetAlpha_GameUI(1.0f);
        // The lines after this use avatarPlayer directly to place it on startPoint and make the
        // camera follow it.
        AvatarManager.instance.CreatePlayer(listPlayHeroInfo.ToArray(), new AvatarController_Player(), Level.instance.levelObjectRoot.transform, "Prefabs/Avatar/Units/Player");
        AvatarManager.instance.avatarPlayer.transform.position = startPoint.position;
        AvatarManager.instance.avatarPlayer.transform.rotation = startPoint.rotation;
        SceneState_Level.instance.mainCameraController.targetAvatar = AvatarManager.instance.avatarPlayer;
        SceneState_Level.instance.mainCameraController.SetView(GameOption.cameraMode);
        // Deck heroes are protected from unloading as well, even though they are not part of the
        // spawned party.
        foreach (Play_Hero_Info playHeroInfo in SceneState_Level.instance.deckHeroList)
        {
            if (unloadExceptHeros.ContainsKey((int)playHeroInfo.recordHeroInfo.Index) == false)
            {
                unloadExceptHeros.Add((int)playHeroInfo.recordHeroInfo.Index, true);
            }
        }
        // A friend avatar is optional; its hero is protected only when one exists.
        if (null != AvatarManager.instance.avatarFriend)
        {
            if (unloadExceptHeros.ContainsKey((int)AvatarManager.instance.avatarFriend.formula.currentStatus.playHeroInfo.recordHeroInfo.Index) == false)
            {
                unloadExceptHeros.Add((int)AvatarManager.instance.avatarFriend.formula.currentStatus.playHeroInfo.recordHeroInfo.Index, true);
            }
        }

        // Ranker heroes of the first wave enemy list are protected too. Entries without a record,
        // or with index 0, are skipped.
        foreach (Play_Hero_Info rankerHero in StartLevel_Info.waveEnemyList1.HeroInfo)
        {
            if (rankerHero == null || rankerHero.recordHeroInfo == null)
                continue;
            if ((int)rankerHero.recordHeroInfo.Index == 0)
                continue;

            if (unloadExceptHeros.ContainsKey((int)rankerHero.recordHeroInfo.Index) == false)
            {
                unloadExceptHeros.Add((int)rankerHero.recordHeroInfo.Index, true);
            }
        }

        // The event key is saved before the tutorial object is activated, not after the tutorial
        // completes.
        if (GameKernel.Document.GetClass<EventManager>().HasHistory("TowoerOfThroneTutorial") == false)
        {
            GameKernel.Document.GetClass<EventManager>().SaveEventKey("TowoerOfThroneTutorial");

            // 튜토리얼 시작!!!!

            if (null != tutorialStartLevelObject)
            {
                tutorialStartLevelObject.Activate();

                // 완료될 때까지 대기!!!
                while (Level.instance.pause)
                {
                    yield return new WaitForEndOfFrame();
                }
            }
        }

        SceneState_Level.instance.mainPanel.levelNoticePanel.titleNoticeText.text = SceneState_Level.instance.stageInfo.Name;

        // Both conditions must hold: the player panel has started and the scene flags the level as
        // started.
        while (!SceneState_Level.instance.mainPanel.playerPanel.isStarted || !SceneState_Level.instance.isLevelStart)
        {
            yield return new WaitForEndOfFrame();
        }


        // The leader skill is cast first. The loop then polls the state name until it is no longer
        // "Skill", so the next casts do not overlap it.
        AvatarManager.instance.avatarPlayer.CastSkill(Avatar.eSkillSlot.LeaderSkill);

        while (AvatarManager.instance.avatarPlayer.stateCurrent.ToString() == "Skill")
        {
            yield return new WaitForEndOfFrame();
        }


        List<int> listStartSkill = new List<int>();

        // SecureInt entries are copied into plain ints for CreateSpawnSkillEffect.
        foreach (SecureInt index in StartLevel_Info.startSkillList)
        {
            listStartSkill.Add(index);
        }

        AvatarManager.instance.avatarPlayer.formula.CreateSpawnSkillEffect(listStartSkill);

        // 계약석 스킬 시전

        // 팀 계약석 검사.
        if (null != AvatarManager.instance.avatarPlayer.formula.currentStatus.playHeroInfo.teamDeckSkills)
        {
            // Each team deck skill is cast on the player itself and waited out before the next, so
            // the skills run one after another.
            foreach (SecureInt teamDeckSkill in AvatarManager.instance.avatarPlayer.formula.currentStatus.playHeroInfo.teamDeckSkills)
            {
                AvatarManager.instance.avatarPlayer.CastSkill(teamDeckSkill.Value, AvatarManager.instance.avatarPlayer);

                while (AvatarManager.instance.avatarPlayer.stateCurrent.ToString() == "Skill")
                {
                    yield return new WaitForEndOfFrame();
                }
            }
        }

        // Quick start sets both clearWave and currentWave to QuickStartStage. Because StartWave
        // increments first, QuickStartStage 30 makes 31 the first wave played. The honor snapshot
        // equals the granted honor, so reports count only honor earned afterward.
        if (WaveManager.instance.QuickStart != 0)
        {
            int clearStage = WaveManager.instance.QuickStartStage;
            clearWave = clearStage;
            currentWave = clearStage;
            AvatarManager.instance.avatarPlayer.formula.honor = WaveManager.instance.BeginHonorPoint;
            stage_start_honor = (int)AvatarManager.instance.avatarPlayer.formula.honor;
        }

        // Shown before StartWave, which fetches this panel for its countdown and intro.
        PanelRoot.Show<UIPanel_Level_InfiniteWaveStatus>();

        // The first wave is awaited here. The update loop is started without waiting, so this
        // coroutine ends while the loop keeps running.
        yield return StartCoroutine(StartWave());

        StartCoroutine(Coroutine_UpdateLevel());

        // Passes true at level start; both end paths call the same coroutine with false, true.
        StartCoroutine(Player_Info.instance.Coroutine_HeroOptionValue(WaveManager.instance.Wave_game_no, "W", StartLevel_Info.game_start_time, true));
    }

    /// <summary>
    /// Slides a guild point message, then a service point message with a 0.3 s gap, each only when
    /// nonzero. It adds a quest notice when the completed quest count rose since the level started.
    /// </summary>
    IEnumerator Coroutine_ShowNoticeMessage()
    {
        if (StartLevel_Info.getGuildPoint != 0)
        {
            PanelRoot.Show<UIPanel_Message_GuildPoint_Slide>().ShowMessage(StartLevel_Info.getGuildPoint);
            yield return new WaitForSeconds(0.3f);
        }

        if (StartLevel_Info.getServicePoint != 0)
        {
            PanelRoot.Show<UIPanel_Message_ServicePoint_Slide>().ShowMessage(StartLevel_Info.getServicePoint);
            yield return new WaitForSeconds(0.3f);
        }
        if (StartLevel_Info.preQuestCompleteCount < QuestManager.instance.QuestCompleteCount)
        {
            PanelRoot.Show<UIPanel_Message_Notice_Slide>().ShowLocaleString("Level.Window.QuestCompleteOK");
        }
        yield break;
    }
    /// <summary>
    /// Handles the result set by the update loop. Success plays a slow-motion finale, reports,
    /// rewards and shows the clear panel. Fail shows the resurrection panel and either finishes as
    /// a loss or resumes play.
    /// </summary>
    protected override IEnumerator Coroutine_EndLevel()
    {
        state = eState.EndLevel;


        // Time scale starts at 0.3 and rises linearly toward 1 with each factor yielded. A factor
        // of 0.5 gives 0.3 + 0.7 × 0.5 = 0.65. The victory voice plays once, on the first factor
        // above 0.1.
        float finaleTime = 1.0f;
        float finaleTimeScale = 0.3f;

        if (result == Level.eResult.Success)
        {
            VibrateFacade.VibrateNotify();
            AudioManager.instance.Stop(AudioManager.eTYPE.VOICE);
            SceneState_Level.instance.mainCameraController.InterpolationView(1);

            bool isPlaySound = false;

            Time.timeScale = finaleTimeScale;
            foreach (float factor in Loops.LinearFactor(finaleTime, 1.0f))
            {
                if (factor > 0.1f && !isPlaySound)
                {
                    isPlaySound = true;
                    AudioManager.instance.PlayOneShot(AudioManager.eTYPE.VOICE, "victory");
                }

                Time.timeScale = finaleTimeScale + (1.0f - finaleTimeScale) * factor;
                yield return new WaitForEndOfFrame();
            }
            // Forces exactly 1, since the last factor yielded may stop short of 1.
            Time.timeScale = 1.0f;

            AvatarManager.instance.avatarPlayer.LookAt(Camera.main.transform.position);
            AvatarManager.instance.avatarPlayer.Cheer();

            // Random.Range with int arguments excludes the upper bound, so this is 0 or 1 and the
            // suffix is 1 or 2.
            int iRandom = UnityEngine.Random.Range(0, 2) + 1;
            AudioManager.instance.Play(AudioManager.eTYPE.FX_LOOP_3D, "HeroComment.Player.MissionSuccess" + iRandom.ToString() + "." + AvatarManager.instance.avatarPlayer.formula.currentStatus.playHeroInfo.recordHeroInfo.Sex);

            // Captured before the round-end server calls, so the new-record check compares against
            // the value held when the level ended.
            SecureInt beforeRankPoint = Player_Info.instance.Wave_rank_point;

            // Round end report and quest updates are awaited in order. The notice slides then run
            // alongside the reward request that follows.
            yield return StartCoroutine(Coroutine_RoundEndClear());
            yield return StartCoroutine(Coroutine_RoundEndClear_QuestUpdate());
            StartCoroutine(Coroutine_ShowNoticeMessage());

            if (PanelRoot.Contains<UIPanel_SelectChannel>())
            {
                PanelRoot.Hide<UIPanel_SelectChannel>();
            }

            if (PanelRoot.Contains<UIPanel_Chatting>())
            {
                PanelRoot.Hide<UIPanel_Chatting>();
            }

            // The success path always requests a reward; the fail path does so only at the
            // configured stage threshold.
            yield return StartCoroutine(Coroutine_RequestWaveRoundReward(clearWave));
            yield return StartCoroutine(Player_Info.instance.Coroutine_HeroOptionValue(WaveManager.instance.Wave_game_no, "W", StartLevel_Info.game_start_time, false, true));

            // IsNewRecord below is true only when the new rank point is strictly greater than the
            // one captured before.
            SecureInt takeRankPoint = RankingManager.instance.GetTakeWaveRankPoint(clearWave.Value, clearTime);
            PanelRoot.Show<UIPanel_Level_WaveClear>();
            PanelRoot.Get<UIPanel_Level_WaveClear>().PlayTime = (int)clearTime;
            PanelRoot.Get<UIPanel_Level_WaveClear>().RankPt = takeRankPoint;
            PanelRoot.Get<UIPanel_Level_WaveClear>().HonorPt = (int)AvatarManager.instance.avatarPlayer.formula.honor;
            PanelRoot.Get<UIPanel_Level_WaveClear>().ClearStage = clearWave.Value;

            // Only the first item of RewardItemList is shown on the card; the loop breaks after
            // one.
            if (rewardResult == 0)
            {
                foreach (Candidate_RewardItem item in Reward_Info.instance.RewardItemList.Values)
                {
                    PanelRoot.Get<UIPanel_Level_WaveClear>().RewardCard.RewardItemInfo = item;
                    break;
                }
            }
            if (beforeRankPoint < takeRankPoint)
            {
                PanelRoot.Get<UIPanel_Level_WaveClear>().IsNewRecord = true;
            }
            else
            {
                PanelRoot.Get<UIPanel_Level_WaveClear>().IsNewRecord = false;
            }
            // Leaving the level waits for the panel to report done, then records the CRM level,
            // fades out over 0.2 s and loads character select.
            while (!PanelRoot.Get<UIPanel_Level_WaveClear>().isDone)
            {
                yield return new WaitForEndOfFrame();
            }
            CRMManager.instance.SetCrmLevel(CRMManager.E_CRM_TYPE.Wave, clearWave.Value);
            PanelRoot.Show<UIPanel_Fade>();
            yield return StartCoroutine(PanelRoot.Get<UIPanel_Fade>().Coroutine_FadeOut(0.2f));
            LevelFacade.LoadLevel("Character_select");
        }
        else if (result == Level.eResult.Fail)
        {
            // Fail path: it plays a fail voice line and restores the camera, then waits 1 s before
            // offering resurrection.
            int iRandom = UnityEngine.Random.Range(0, 2) + 1;
            AudioManager.instance.Play(AudioManager.eTYPE.FX_LOOP_3D, "HeroComment.Player.MissionFail" + iRandom.ToString() + "." + AvatarManager.instance.avatarPlayer.formula.currentStatus.playHeroInfo.recordHeroInfo.Sex);
            SceneState_Level.instance.mainCameraController.InterpolationView(1);

            if (PanelRoot.Contains<UIPanel_SelectChannel>())
            {
                PanelRoot.Hide<UIPanel_SelectChannel>();
            }

            if (PanelRoot.Contains<UIPanel_Chatting>())
            {
                PanelRoot.Hide<UIPanel_Chatting>();
            }

            yield return new WaitForSeconds(1.0f);
            UIPanel_Level_Resurrection resurrectionUi = PanelRoot.Get<UIPanel_Level_Resurrection>();
            PanelRoot.Show<UIPanel_Level_Resurrection>();
            while (!PanelRoot.Get<UIPanel_Level_Resurrection>().isDone)
            {
                yield return new WaitForEndOfFrame();
            }
            // Result 0 runs the loss finale. Any other result skips all reports, restores the
            // camera and restarts the update loop, with wave counters and playtime kept as they
            // were.
            if (PanelRoot.Get<UIPanel_Level_Resurrection>().result == 0)
            {
                int beforeRankPoint = Player_Info.instance.Wave_rank_point;
                // For a lost wave at or above 40, the end report is sent with cleared flag 0 and
                // the lost wave as the stage number. The snapshots advance as in StartWave.
                if (currentWave >= start_count_round_log)
                {
                    int stage_honor = (int)AvatarManager.instance.avatarPlayer.formula.honor - stage_start_honor;
                    stage_start_honor = (int)AvatarManager.instance.avatarPlayer.formula.honor;
                    int stage_hp_potion = StartLevel_Info.hpPotionCount - stage_start_hp_potion;
                    stage_start_hp_potion = StartLevel_Info.hpPotionCount;
                    int stage_revive_cnt = StartLevel_Info.resurrectionCount - stage_start_revive_cnt;
                    stage_start_revive_cnt = StartLevel_Info.resurrectionCount;
                    yield return StartCoroutine(Coroutine_P_GAME_WAVE_ROUND_END_U(0, stage_honor, currentWave, stage_revive_cnt, stage_hp_potion));
                }
                yield return StartCoroutine(Coroutine_RoundEndFail());
                yield return StartCoroutine(Coroutine_RoundEndFail_QuestUpdate());
                // The console threshold decides both the rank update in Coroutine_RoundEndFail and
                // whether a reward is requested here.
                if (clearWave >= ConsoleValue.Find("Wave.RewardAbleStage"))
                {
                    yield return StartCoroutine(Coroutine_RequestWaveRoundReward(clearWave));
                }

                StartCoroutine(Coroutine_ShowNoticeMessage());

                yield return StartCoroutine(Player_Info.instance.Coroutine_HeroOptionValue(WaveManager.instance.Wave_game_no, "W", StartLevel_Info.game_start_time, false, true));

                int takeRankPoint = RankingManager.instance.GetTakeWaveRankPoint(clearWave.Value, clearTime);
                PanelRoot.Show<UIPanel_Level_WaveFail>();
                PanelRoot.Get<UIPanel_Level_WaveFail>().PlayTime = (int)clearTime;
                PanelRoot.Get<UIPanel_Level_WaveFail>().RankPt = takeRankPoint;
                PanelRoot.Get<UIPanel_Level_WaveFail>().HonorPt = (int)AvatarManager.instance.avatarPlayer.formula.honor;
                PanelRoot.Get<UIPanel_Level_WaveFail>().ClearStage = clearWave.Value;
                // The reward card needs the threshold to be met and the request to have succeeded.
                if (clearWave >= ConsoleValue.Find("Wave.RewardAbleStage"))
                {
                    if (rewardResult == 0)
                    {
                        foreach (Candidate_RewardItem item in Reward_Info.instance.RewardItemList.Values)
                        {
                            PanelRoot.Get<UIPanel_Level_WaveFail>().RewardCard.RewardItemInfo = item;
                            break;
                        }
                    }
                }
                if (beforeRankPoint < takeRankPoint)
                {
                    PanelRoot.Get<UIPanel_Level_WaveFail>().IsNewRecord = true;
                }
                else
                {
                    PanelRoot.Get<UIPanel_Level_WaveFail>().IsNewRecord = false;
                }
                while (!PanelRoot.Get<UIPanel_Level_WaveFail>().isDone)
                {
                    yield return new WaitForEndOfFrame();
                }
                // The fail CRM entry records currentWave, the lost wave, while the success path
                // records clearWave.
                CRMManager.instance.SetCrmLevel(CRMManager.E_CRM_TYPE.WaveFail, currentWave.Value);
                PanelRoot.Show<UIPanel_Fade>();
                yield return StartCoroutine(PanelRoot.Get<UIPanel_Fade>().Coroutine_FadeOut(0.2f));
                LevelFacade.LoadLevel("Character_select");
            }
            else
            {
                SceneState_Level.instance.mainCameraController.InterpolationView(GameOption.cameraMode);
                StartCoroutine(Coroutine_UpdateLevel());
            }
        }

    }
    /// <summary>
    /// Adds Time.deltaTime to playtime each frame. Death is checked before a clear, so a frame with
    /// both ends as Fail. A clear records clearWave and clearTime, then awaits StartWave. playtime
    /// does not advance during that await, so countdown and loading time are excluded.
    /// </summary>
    protected override IEnumerator Coroutine_UpdateLevel()
    {
        state = eState.InLevel;
        while (true)
        {
            playtime += Time.deltaTime;

            if (AvatarManager.instance.avatarPlayer.formula.isDead)
            {
                result = eResult.Fail;
                break;
            }

            if (levelDesignManager.currentLevelDesign.isClear)
            {
                clearWave = currentWave.Value;
                clearTime = playtime;
                yield return StartCoroutine(StartWave());
                // StartWave sets Success only when no design exists for the next wave; the loop
                // then ends and the end coroutine runs.
                if (result == eResult.Success)
                    break;
            }
            yield return new WaitForEndOfFrame();
        }
        StartCoroutine(Coroutine_EndLevel());
    }

    /// <summary>
    /// Advances to the next wave. It sends the finished round report, resolves the design, runs the
    /// countdown and asset swap, and shows the wave intro and round start report. It then
    /// repositions allies and preloads and starts the design after a 1 s wait.
    /// </summary>
    IEnumerator StartWave()
    {
        currentWave.Value++;
        // Example: moving from wave 41 to 42 reports stage 41 with cleared flag 1 and the honor,
        // potions and revives used since the previous report.
        if (currentWave > start_count_round_log)
        {
            int stage_honor = (int)AvatarManager.instance.avatarPlayer.formula.honor - stage_start_honor;
            stage_start_honor = (int)AvatarManager.instance.avatarPlayer.formula.honor;
            int stage_hp_potion = StartLevel_Info.hpPotionCount - stage_start_hp_potion;
            stage_start_hp_potion = StartLevel_Info.hpPotionCount;
            int stage_revive_cnt = StartLevel_Info.resurrectionCount - stage_start_revive_cnt;
            stage_start_revive_cnt = StartLevel_Info.resurrectionCount;
            yield return StartCoroutine(Coroutine_P_GAME_WAVE_ROUND_END_U(1, stage_honor, currentWave - 1, stage_revive_cnt, stage_hp_potion));
        }
        // Wave 5 resolves to "Design_5".
        string stringDesign = string.Format("Design_{0}", currentWave.ToString());



        LevelDesign levelDesign = levelDesignManager.GetLevelDesign(stringDesign);
        // A missing design means every wave is done. The increment is undone and the result set to
        // Success before any countdown or loading.
        if (null == levelDesign)
        {
            currentWave.Value--;
            result = eResult.Success;
            yield break;
        }

        if (false == lastWaveFlag)
        {
            if (false == levelDesignManager.IsLevelDesign("Design_" + (currentWave + 1).ToString()))
            {
                lastWaveFlag = true;
            }
        }

        // The clear countdown runs only when a design is already current, not when
        // currentLevelDesign is null.
        if (null != levelDesignManager.currentLevelDesign)
        {
            yield return StartCoroutine(PanelRoot.Get<UIPanel_Level_InfiniteWaveStatus>().Coroutine_CountdownClearLevel());
        }



        // load, unload
        if (currentWave != 1)
        {
            yield return StartCoroutine(Coroutine_WaveInfoLoadNUnload());
        }

        yield return StartCoroutine(PanelRoot.Get<UIPanel_Level_InfiniteWaveStatus>().Coroutine_StartLevel(currentWave));

        if (currentWave >= start_count_round_log)
        {
            yield return StartCoroutine(Coroutine_P_GAME_WAVE_ROUND_START_U(currentWave));
        }

        // When the design has a start point, the player is moved there. A live friend is placed
        // 1.5 units to its right and a live deck hero 1.5 units to its left, each facing the
        // player's direction with a respawn effect.
        if (null != levelDesign.startPoint)
        {
            AvatarManager.instance.avatarPlayer.transform.position = levelDesign.startPoint.transform.position;
            AvatarManager.instance.avatarPlayer.transform.rotation = levelDesign.startPoint.transform.rotation;
            ResourceManager.instance.CreateObject<GameObject>("Fx._Prefabs/Fx/Human_Common/Pc_Chg_Respawn_Fx01", AvatarManager.instance.avatarPlayer.transform);
            AvatarManager.instance.avatarPlayer.Move(levelDesign.startPoint.transform.position);

            if (null != AvatarManager.instance.avatarFriend && !AvatarManager.instance.avatarFriend.formula.isDead)
            {
                Vector3 v3 = AvatarManager.instance.avatarPlayer.transform.position + AvatarManager.instance.avatarPlayer.transform.right * 1.5f;
                AvatarManager.instance.avatarFriend.transform.position = v3;
                AvatarManager.instance.avatarFriend.transform.rotation = AvatarManager.instance.avatarPlayer.transform.rotation;
                ResourceManager.instance.CreateObject<GameObject>("Fx._Prefabs/Fx/Human_Common/Pc_Chg_Respawn_Fx01", AvatarManager.instance.avatarFriend.transform);
                AvatarManager.instance.avatarFriend.Move(v3);
            }

            if (null != AvatarManager.instance.avatarDeckHero && !AvatarManager.instance.avatarDeckHero.formula.isDead)
            {
                Vector3 v3 = AvatarManager.instance.avatarPlayer.transform.position - AvatarManager.instance.avatarPlayer.transform.right * 1.5f;
                AvatarManager.instance.avatarDeckHero.transform.position = v3;
                AvatarManager.instance.avatarDeckHero.transform.rotation = AvatarManager.instance.avatarPlayer.transform.rotation;
                ResourceManager.instance.CreateObject<GameObject>("Fx._Prefabs/Fx/Human_Common/Pc_Chg_Respawn_Fx01", AvatarManager.instance.avatarDeckHero.transform);
                AvatarManager.instance.avatarDeckHero.Move(v3);
            }

        }
        levelDesignManager.PreloadLevelDesign(stringDesign);

        // WaitForSeconds is scaled by Time.timeScale, so this pause stretches when the game runs
        // slower.
        yield return new WaitForSeconds(1.0f);

        levelDesignManager.StartLevel(stringDesign);
    }

    /// <summary>
    /// Sends the clear result to the server: clearWave, its rank points, current honor, currentWave
    /// and the clear and total times in whole seconds. It then updates the wave rank when
    /// WaveManager flags that an update is needed.
    /// </summary>
    public IEnumerator Coroutine_RoundEndClear()
    {
        int takeRankPoint = RankingManager.instance.GetTakeWaveRankPoint(clearWave.Value, clearTime);

        yield return StartCoroutine(WaveManager.instance.Coroutine_P_GAME_WAVE_ROUND_END(clearWave.Value, takeRankPoint, (int)AvatarManager.instance.avatarPlayer.formula.honor, currentWave, (int)clearTime, (int)playtime));

        if (WaveManager.instance.Need_Redis_Rank_Update)
        {
            yield return StartCoroutine(WaveManager.instance.Coroutine_P_GET_AND_UPDATE_WAVE_RANK(clearWave));
        }
    }

    /// <summary>
    /// Same report as the clear version, but the rank update also requires clearWave to reach the
    /// console reward stage threshold.
    /// </summary>
    public IEnumerator Coroutine_RoundEndFail()
    {
        int takeRankPoint = RankingManager.instance.GetTakeWaveRankPoint(clearWave.Value, clearTime);

        yield return StartCoroutine(WaveManager.instance.Coroutine_P_GAME_WAVE_ROUND_END(clearWave.Value, takeRankPoint, (int)AvatarManager.instance.avatarPlayer.formula.honor, currentWave, (int)clearTime, (int)playtime));
        if (clearWave >= ConsoleValue.Find("Wave.RewardAbleStage") && WaveManager.instance.Need_Redis_Rank_Update)
        {
            yield return StartCoroutine(WaveManager.instance.Coroutine_P_GET_AND_UPDATE_WAVE_RANK(clearWave));
        }
    }
    /// <summary>
    /// Starts Coroutine_exitNow from non-coroutine code. That coroutine fades out over 0.2 s and
    /// loads character select, with no reports, rewards or result panel.
    /// </summary>
    void exitNow()
    {
        StartCoroutine(Coroutine_exitNow());
    }
    public IEnumerator Coroutine_exitNow()
    {
        PanelRoot.Show<UIPanel_Fade>();
        yield return StartCoroutine(PanelRoot.Get<UIPanel_Fade>().Coroutine_FadeOut(0.2f));
        LevelFacade.LoadLevel("Character_select");
    }

    /// <summary>
    /// Requests the wave reward for the given cleared stage. It applies the first rewarded entry to
    /// local player data, refills Reward_Info with all entries, and sets rewardResult to 0 only
    /// when it gets that far.
    /// </summary>
    public IEnumerator Coroutine_RequestWaveRoundReward(int i_clearStage)
    {
        // Refreshes platform security state before the hash is read below.
        yield return RootScript.StartRootCoroutine(PlatformService.instance.Coroutine_UpdateXignCode());

        // Starts at 2 so any early exit leaves the panels without a reward card.
        rewardResult = 2;

        var webFacade = new WebServiceFacade<Game>();
        webFacade.Service.EShdValue = CryptoFacade._header;

        {
            string hash = PlatformService.instance.GetXignCodeHash(CryptoFacade.XcSeed);

            var ar = CryptoFacade.EncryptCallServiceEx<o_game_round_reward_v19, i_game_round_reward_v25, Game>(webFacade, webFacade.Service.P_GAME_WAVE_ROUND_REWARD, webFacade.Service.BeginSP_CALL_RAW_GAME, webFacade.Service.EndSP_CALL_RAW_GAME,
                new i_game_round_reward_v25()
                {
                    i_mission_index = (int)StartLevel_Info.recordStageInfo.Index,
                    i_game_no = WaveManager.instance.Wave_game_no,
                    i_user_no = Player_Info.instance.User_no,
                    xhash = hash,

                    i_cleared_stage = i_clearStage,
                });
            yield return ar.coroutine;
            var output = ar.Value;

            // A nonzero result is passed to the shared error handler and the coroutine ends,
            // leaving rewardResult at 2.
            if (output.o_result != 0)
            {
                rewardResult = 2;
                var res = output.o_result;
                yield return RootScript.HandleLogicErrorWebService(output);
                yield break;
            }

            {
                var arEncrypt = output;

                // Only the first rewarded entry updates local state. Type 1 sets gold from the
                // returned money. Type 2 creates a level 1 hero and refreshes its illustration.
                // Type 3 inserts a rune with the returned count. Other types change nothing
                // locally but are still listed below.
                UserResult rewardInfo = arEncrypt.o_mission_reward.rewarded_list[0];
                if (rewardInfo.type == 1)
                {
                    Player_Info.instance.Gold = (uint)arEncrypt.o_db.o_cur_money;
                }
                else if (rewardInfo.type == 2)
                {
                    Record_Hero_Info recordHeroInfo = GameKernel.GameDatabase.FindRecord("Table_Hero_Info", rewardInfo.value) as Record_Hero_Info;
                    if (null != recordHeroInfo)
                    {
                        CreateHeroDesc desc = new CreateHeroDesc();
                        desc.Clear();
                        desc.char_no = arEncrypt.o_db.o_char_no;
                        desc.char_index = rewardInfo.value;
                        desc.char_level = 1;

                        HeroInfo newHero = Player_Info.instance.CreateHeroInfo(desc);
                        // When hero creation returns null, an error message is shown, but the
                        // illustration update below still runs.
                        if (newHero == null)
                        {
                            PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString("Error.client.HeroReward");
                        }
                        else
                        {
                            newHero.new_hero = true;
                            newHero.event_skill = Player_Info.instance.Buff_UI_Mgr.GetEventHeroBuffSKill((int)newHero.index);
                        }

                        int[] heroIndex = new int[] { desc.char_index };
                        yield return StartCoroutine(Player_Info.instance.Coroutine_UpdateIllust(heroIndex));
                    }
                }
                else if (rewardInfo.type == 3)
                {
                    RuneInfo newRune = Player_Info.instance.InsertRuneList(rewardInfo.value, arEncrypt.o_db.o_cur_rune_count);
                    if (newRune != null)
                    {
                        newRune.newRune = true;
                    }
                }

                // The reward lists are reset and then refilled with every rewarded entry, keyed by
                // its index, in both the reward and candidate lists.
                Reward_Info.instance.Reset();
                foreach (UserResult item in arEncrypt.o_mission_reward.rewarded_list)
                {
                    Candidate_RewardItem rewardItem = new Candidate_RewardItem();
                    rewardItem.index = item.index;
                    rewardItem.type = (Candidate_RewardItem.eRewardType)item.type;
                    rewardItem.value = item.value;
                    Reward_Info.instance.InsertRewardItemList(rewardItem.index, rewardItem);
                    Reward_Info.instance.InsertCandidateRewardItemList(rewardItem.index, rewardItem);
                }
                rewardResult = 0;
            }



            yield break;
        }

    }

    /// <summary>
    /// Sends wave_try with 1 and wave_success with currentWave to both event and daily quests. It
    /// then sends each destroyed object and killed monster as key and count pairs. The shared array
    /// keeps arg[1] at 0 for the wave entries because those loops run afterward.
    /// </summary>
    public IEnumerator Coroutine_RoundEndClear_QuestUpdate()
    {
        //이벤트 퀘스트
        int[] arg = new int[2];
        arg[0] = 1;
        yield return StartCoroutine(QuestManager.instance.Coroutine_UpdateQuestProgress(Quest_Task.eType.wave_try, arg));
        // On success, currentWave has been stepped back by StartWave to the last existing wave, so
        // it equals the waves completed.
        arg[0] = currentWave;
        yield return StartCoroutine(QuestManager.instance.Coroutine_UpdateQuestProgress(Quest_Task.eType.wave_success, arg));

        // 일일 퀘스트 업데이트
        arg[0] = 1;
        yield return StartCoroutine(QuestManager.instance.Coroutine_UpdateDailyQuestProgress(Quest_Task.eType.wave_try, arg));
        arg[0] = currentWave;
        yield return StartCoroutine(QuestManager.instance.Coroutine_UpdateDailyQuestProgress(Quest_Task.eType.wave_success, arg));


        if (0 < EndLevel_Info.objectDestroyList.Count)
        {
            //오브젝트 파괴 퀘스트

            foreach (KeyValuePair<int, int> item in EndLevel_Info.objectDestroyList)
            {
                arg[0] = item.Key;
                arg[1] = item.Value;
                yield return StartCoroutine(QuestManager.instance.Coroutine_UpdateQuestProgress(Quest_Task.eType.obj_destroy, arg));
            }
        }

        if (0 < EndLevel_Info.monsterKillList.Count)
        {
            //몬스터 처치 퀘스트
            foreach (KeyValuePair<int, int> item in EndLevel_Info.monsterKillList)
            {
                arg[0] = item.Key;
                arg[1] = item.Value;
                yield return StartCoroutine(QuestManager.instance.Coroutine_UpdateQuestProgress(Quest_Task.eType.npc_kill, arg));
            }
        }
    }
    //이벤트 퀘스트 갱신
    public IEnumerator Coroutine_RoundEndFail_QuestUpdate()
    {
        //이벤트 퀘스트
        int[] arg = new int[2];
        arg[0] = 1;
        yield return StartCoroutine(QuestManager.instance.Coroutine_UpdateQuestProgress(Quest_Task.eType.wave_try, arg));
        // 일일 퀘스트 업데이트

        arg[0] = 1;
        yield return StartCoroutine(QuestManager.instance.Coroutine_UpdateDailyQuestProgress(Quest_Task.eType.wave_try, arg));
        arg[0] = currentWave - 1;
        yield return StartCoroutine(QuestManager.instance.Coroutine_UpdateDailyQuestProgress(Quest_Task.eType.wave_success, arg));
        arg[0] = currentWave - 1;
        yield return StartCoroutine(QuestManager.instance.Coroutine_UpdateQuestProgress(Quest_Task.eType.wave_success, arg));

        if (0 < EndLevel_Info.objectDestroyList.Count)
        {
            //오브젝트 파괴 퀘스트

            foreach (KeyValuePair<int, int> item in EndLevel_Info.objectDestroyList)
            {
                arg[0] = item.Key;
                arg[1] = item.Value;
                yield return StartCoroutine(QuestManager.instance.Coroutine_UpdateQuestProgress(Quest_Task.eType.obj_destroy, arg));
            }
        }

        if (0 < EndLevel_Info.monsterKillList.Count)
        {
            //몬스터 처치 퀘스트
            foreach (KeyValuePair<int, int> item in EndLevel_Info.monsterKillList)
            {
                arg[0] = item.Key;
                arg[1] = item.Value;
                yield return StartCoroutine(QuestManager.instance.Coroutine_UpdateQuestProgress(Quest_Task.eType.npc_kill, arg));
            }
        }
    }
    /// <summary>
    /// Reports the start of a round at or above the threshold. The stage number is cast to a byte,
    /// which holds values 0 to 255.
    /// </summary>
    IEnumerator Coroutine_P_GAME_WAVE_ROUND_START_U(int i_stage_no)
    {
        var webFacade = new WebServiceFacade<Game>();
        webFacade.Service.EShdValue = CryptoFacade._header;

        var ar = CryptoFacade.EncryptCallServiceEx<o_wave_round_start_u, i_wave_round_start_u, Game>(webFacade, webFacade.Service.P_GAME_WAVE_ROUND_START_U, webFacade.Service.BeginSP_CALL_RAW_GAME, webFacade.Service.EndSP_CALL_RAW_GAME,
            new i_wave_round_start_u()
            {
                i_user_no = Player_Info.instance.User_no,
                i_game_no = WaveManager.instance.Wave_game_no,
                i_stage_no = (byte)i_stage_no,
                i_game_start_time = StartLevel_Info.game_start_time

            });
        yield return ar.coroutine;
        var output = ar.Value;

        // A nonzero result is passed to the shared error handler; nothing is retried and the wave
        // continues either way.
        if (output.o_result != 0)
        {
            var arEncrypt = output;
            var res = arEncrypt.o_result;
            yield return RootScript.HandleLogicErrorWebService(output);
            yield break;
        }

        yield break;
    }
    /// <summary>
    /// Reports a finished or lost round. The cleared flag is 1 from StartWave and 0 from the fail
    /// path. Honor is sent as uint, while revive and potion counts are sent as sbyte, which holds
    /// -128 to 127.
    /// </summary>
    IEnumerator Coroutine_P_GAME_WAVE_ROUND_END_U(int i_clearedStage, int i_takeHonorPoint, int i_stage_no, int i_revive_cnt, int i_hp_potion_cnt)
    {
        var webFacade = new WebServiceFacade<Game>();
        webFacade.Service.EShdValue = CryptoFacade._header;

        var ar = CryptoFacade.EncryptCallServiceEx<o_wave_round_end_u, i_wave_round_end_u, Game>(webFacade, webFacade.Service.P_GAME_WAVE_ROUND_END_U, webFacade.Service.BeginSP_CALL_RAW_GAME, webFacade.Service.EndSP_CALL_RAW_GAME,
            new i_wave_round_end_u()
            {
                i_user_no = Player_Info.instance.User_no,
                i_game_no = StartLevel_Info.gameNo,
                i_stage_no = (byte)i_stage_no,
                i_cleared_stage = (byte)i_clearedStage,
                i_add_honor_point = (uint)i_takeHonorPoint,
                i_revive_cnt = (sbyte)i_revive_cnt,
                i_hp_potion_cnt = (sbyte)i_hp_potion_cnt,
                i_game_start_time = StartLevel_Info.game_start_time
            });
        yield return ar.coroutine;
        var output = ar.Value;

        if (output.o_result != 0)
        {
            var arEncrypt = output;
            var res = arEncrypt.o_result;
            yield return RootScript.HandleLogicErrorWebService(output);
            yield break;
        }

        yield break;
    }
    /// <summary>
    /// Swaps hero assets for a wave using its Table_InfiniteWave_Info record, or wave 1's record
    /// when firstWave is set. The loading panel stays up throughout. If the record lists any
    /// heroes, the panel stays up for at least one second of real time.
    /// </summary>
    IEnumerator Coroutine_WaveInfoLoadNUnload(bool firstWave = false)
    {
        // First totals the listed entries, then grows with each actual unload or load; it is only
        // compared with zero.
        int loadNUnloadCount = 0;

        int wave = currentWave.Value;
        if (firstWave)
        {
            wave = 1;
        }

        Record_InfiniteWave_info waveInfo = GameKernel.GameDatabase.FindRecord("Table_InfiniteWave_Info", wave) as Record_InfiniteWave_info;
        PanelRoot.Show<UIPanel_AssetsLoading>();

        if (null != waveInfo)
        {
            if (null != waveInfo.unloadHeros)
            {
                loadNUnloadCount += waveInfo.unloadHeros.Length;
            }

            if (null != waveInfo.loadHeros)
            {
                loadNUnloadCount += waveInfo.loadHeros.Length;
            }
        }

        // Yields one frame after showing the loading panel and before any unloading begins.
        if (loadNUnloadCount > 0)
        {
            yield return new WaitForEndOfFrame();
        }

        if (null != waveInfo)
        {
            if (null != waveInfo.unloadHeros)
            {
                for (int waveInfoIndex = 0; waveInfoIndex < waveInfo.unloadHeros.Length; ++waveInfoIndex)
                {
                    // Heroes in unloadExceptHeros are skipped, so listed party, deck, friend or
                    // ranker heroes stay loaded.
                    if (unloadExceptHeros.ContainsKey((int)waveInfo.unloadHeros[waveInfoIndex].Index) == false)
                    {
                        SceneState_Level.instance.Unload_Hero((int)waveInfo.unloadHeros[waveInfoIndex].Index);
                        loadNUnloadCount++;
                        yield return new WaitForEndOfFrame();
                    }
                }
            }

            // Runs after all unloads and before the preloads, so freed hero assets are released
            // first.
            Resources.UnloadUnusedAssets();

            if (null != waveInfo.loadHeros)
            {
                for (int waveInfoIndex = 0; waveInfoIndex < waveInfo.loadHeros.Length; ++waveInfoIndex)
                {
                    yield return StartCoroutine(SceneState_Level.instance.Coroutine_Preload_Hero((int)waveInfo.loadHeros[waveInfoIndex].Index));
                    loadNUnloadCount++;
                }
            }

            // Clears asset bundles except those on the scene's exclusion list, after the new
            // heroes are preloaded.
            ResourceManager.instance.ClearAllAssetBundle(false, SceneState_Level.instance.GameClearExcludingBundleList);
        }

        if (loadNUnloadCount > 0)
        {
            //최소 보장 시간.
            float checkedStartTime = Time.realtimeSinceStartup;
            // realtimeSinceStartup ignores Time.timeScale, so the one-second minimum holds during
            // slow motion.
            while (Time.realtimeSinceStartup - checkedStartTime < 1)
            {
                yield return new WaitForEndOfFrame();
            }
        }

        PanelRoot.Hide<UIPanel_AssetsLoading>();
        yield break;
    }

    /// <summary>
    /// Always loads wave 1's asset set regardless of currentWave, which is why StartWave skips the
    /// swap for wave 1.
    /// </summary>
    public override IEnumerator Preload_LevelData()
    {
        yield return StartCoroutine(Coroutine_WaveInfoLoadNUnload(true));
    }
}
