/*
 * Runs one daily-mission stage from start to exit. Coroutine_StartLevel places the player avatar,
 * plays the leader and team-deck skills, starts the level design and then hands off to
 * Coroutine_UpdateLevel, which polls each frame for death or clear before starting
 * Coroutine_EndLevel. On success the round is reported to the game server and a reward is
 * requested; rewardResult then decides between the reward panel, whose exit callback runs
 * Coroutine_exitNow, and a direct fade to character select. On failure the player may resurrect,
 * which restarts the update loop, or decline, which reports the failed round and leaves. Run state
 * is shared through the static StartLevel_Info and EndLevel_Info.
 */
using System.Collections;
using System.Collections.Generic;
using System;

using static GameData;

public class Level_DailyMission : Level
{
    // Member
    public UnityEngine.Transform startPoint;
    [UnityEngine.SerializeField]
    private LevelObject tutorialStartLevelObject;

    /// <summary>
    /// Starts as Skip and becomes OK only as the last step of a fully successful
    /// Coroutine_RequestRoundReward; Coroutine_EndLevel reads it to choose between the reward panel
    /// (OK) and an immediate fade-out (Skip), and any other value does neither.
    /// </summary>
    private int rewardResult = (int)ChannelManager.Result.Skip;

    /// <summary>
    /// Per-run level-up records built by Coroutine_UpdateHeroStatus: one zero-gain entry per party
    /// slot below Support, later overwritten with the values sent to the server for heroes that
    /// gained experience.
    /// </summary>
    private List<levelup_character_info> m_listLevelUp = new List<levelup_character_info>();

	// Protected Method
    protected override IEnumerator Coroutine_StartLevel ()
    {
        // State and type are set before any early exit, so a run that aborts still reports
        // StartLevel.
        state = eState.StartLevel;
        type = eType.DailyMission;

        // Per-run counters are zeroed here because Coroutine_ShowNoticeMessage shows the guild and
        // service slides only for nonzero values and resurrectionCount is sent to the server as
        // i_revival_cnt; values left from a previous run would otherwise leak into this one.
        playtime = 0f;

        StartLevel_Info.getGuildPoint = 0;
        StartLevel_Info.getServicePoint = 0;
        
        StartLevel_Info.resurrectionCount = 0;

        if (null == startPoint)
        {
            UnityEngine.Debug.LogWarning ("startPoint is null!!!");
            yield break;
        }

        // The leader slot must exist and be filled; otherwise the coroutine ends with no avatar
        // and no update loop.
        Slot_Play_Hero_Info leaderHeroInfo = SceneState_Level.instance.playerPartyInfo.GetSlot(GameData_Party_Info.eSlot.Leader);

        if(null == leaderHeroInfo)
        {
            yield break;
        }

        if (leaderHeroInfo.isEmpty)
        {
            yield break;
        }

        // Copies the party's hero infos so they can be passed to CreatePlayer as an array.
        List<Play_Hero_Info> heroInfos = new List<Play_Hero_Info>();
        
        foreach(Play_Hero_Info info in SceneState_Level.instance.playerPartyInfo.playHeroInfos)
        {
            heroInfos.Add(info);
        }
        
        SceneState_Level.instance.mainPanel.SetAlpha_GameUI(1f);
        
        // The avatar is parented under the level's object root and then snapped to the start
        // point's position and rotation.
        AvatarManager.instance.CreatePlayer (heroInfos.ToArray(), new AvatarController_Player (), Level.instance.levelObjectRoot.transform, "Prefabs/Avatar/Units/Player");
        AvatarManager.instance.avatarPlayer.transform.position = startPoint.position;
        AvatarManager.instance.avatarPlayer.transform.rotation = startPoint.rotation;

        // The camera needs its target avatar before SetView applies the player's chosen camera
        // mode.
        SceneState_Level.instance.mainCameraController.targetAvatar = AvatarManager.instance.avatarPlayer;
        SceneState_Level.instance.mainCameraController.SetView (GameOption.cameraMode);

        // The key is saved before the tutorial object runs, so the tutorial does not run again on
        // a later start even if this run is cut short.
        if(false == GameKernel.Document.GetClass<EventManager>().HasHistory("PikunTutorial"))
        {
            GameKernel.Document.GetClass<EventManager>().SaveEventKey("PikunTutorial");
            if(null != tutorialStartLevelObject)
            {
                tutorialStartLevelObject.Activate();

                // Waits as long as Level.instance.pause stays set after activation, so the start
                // sequence resumes only once it clears.
                while(Level.instance.pause)
                {
                    yield return new UnityEngine.WaitForEndOfFrame();
                }
            }
        }

        if(null == tutorialStartLevelObject)
        {
            tutorialStartLevelObject = null;
        }

        SceneState_Level.instance.mainPanel.levelNoticePanel.titleNoticeText.text = SceneState_Level.instance.stageInfo.Name;
        
        // Both conditions must hold: the player panel has started and the scene has flagged the
        // level as started.
        while (false == SceneState_Level.instance.mainPanel.playerPanel.isStarted || false == SceneState_Level.instance.isLevelStart)
        {
            yield return new UnityEngine.WaitForEndOfFrame ();
        }

        // The leader skill plays first, and the loop waits until the avatar's state name is no
        // longer "Skill" before moving on.
        AvatarManager.instance.avatarPlayer.CastSkill (Avatar.eSkillSlot.LeaderSkill);

        while (AvatarManager.instance.avatarPlayer.stateCurrent.ToString () == "Skill")
        {
            yield return new UnityEngine.WaitForEndOfFrame ();
        }

        // The start skills are held as SecureInt values; each one is converted to a plain int for
        // CreateSpawnSkillEffect.
        List<int> startSkillListInt = new List<int>();

        foreach (GameKernel.SecureInt startSkillOne in StartLevel_Info.startSkillList)
        {
            startSkillListInt.Add(startSkillOne);
        }

        AvatarManager.instance.avatarPlayer.formula.CreateSpawnSkillEffect(startSkillListInt);

        // Team-deck skills are cast one at a time, and each cast is allowed to finish its "Skill"
        // state before the next begins, so their effects never overlap.
        if (null != AvatarManager.instance.avatarPlayer.formula.currentStatus.playHeroInfo.teamDeckSkills)
        {
            foreach(GameKernel.SecureInt one in AvatarManager.instance.avatarPlayer.formula.currentStatus.playHeroInfo.teamDeckSkills)
            { 
                AvatarManager.instance.avatarPlayer.CastSkill(one.Value, AvatarManager.instance.avatarPlayer);
                while (AvatarManager.instance.avatarPlayer.stateCurrent.ToString() == "Skill")
                {
                    yield return new UnityEngine.WaitForEndOfFrame();
                }
            }
        }


        // The level design starts only after every opening skill has finished, and
        // Coroutine_UpdateLevel polls currentLevelDesign.isClear, so the design must be started
        // before the update loop runs.
        levelDesignManager.StartLevel (SceneState_Level.instance.stageInfo.LevelDesignName);
        
        StartCoroutine (Coroutine_UpdateLevel ());

        // Runs in parallel with the update loop; the end paths call the same coroutine with false,
        // true.
        StartCoroutine(Player_Info.instance.Coroutine_HeroOptionValue(StartLevel_Info.gameNo, "P", StartLevel_Info.game_start_time, true));
    }
    

    /// <summary>
    /// Shows up to three slide notices. The guild-point and service-point slides appear only when
    /// Coroutine_RoundEndClear recorded a nonzero gain, and each is followed by a 0.3 s wait so
    /// they stagger. The quest notice appears when more quests are complete now than at level
    /// start.
    /// </summary>
    private IEnumerator Coroutine_ShowNoticeMessage()
    {
        // 길드포인트 
        if(0 != StartLevel_Info.getGuildPoint)
        {
            UIPanel_Message_GuildPoint_Slide slidePanel = PanelRoot.Show<UIPanel_Message_GuildPoint_Slide>();
            slidePanel.ShowMessage(StartLevel_Info.getGuildPoint);
            
            yield return new UnityEngine.WaitForSeconds (0.3f);
        }

        // 공헌도
        if (0 != StartLevel_Info.getServicePoint)
        {
            UIPanel_Message_ServicePoint_Slide slidePanel = PanelRoot.Show<UIPanel_Message_ServicePoint_Slide>();
            slidePanel.ShowMessage(StartLevel_Info.getServicePoint);

            yield return new UnityEngine.WaitForSeconds(0.3f);
        }

        // 일일퀘스트
        if(StartLevel_Info.preQuestCompleteCount < QuestManager.instance.QuestCompleteCount)
        {
            UIPanel_Message_Notice_Slide slidePanel = PanelRoot.Show<UIPanel_Message_Notice_Slide>();
            slidePanel.ShowLocaleString("Level.Window.QuestCompleteOK");
        }
    }

    /// <summary>
    /// Branches on the result set by Coroutine_UpdateLevel. Success plays the finale and then makes
    /// the server calls; Fail offers resurrection first.
    /// </summary>
    protected override IEnumerator Coroutine_EndLevel ()
    {
        state = eState.EndLevel;
        
        float finaleTime = 1f;
        float finaleTimeScale = 0.3f;
        float waitGoLobbyTime = 1f;

        if (result == eResult.Success)
        {
            VibrateFacade.VibrateNotify (2f);
            
            SceneState_Level.instance.mainPanel.SetAlpha_GameUI (0f);

            AudioManager.instance.Stop ((int)AudioManager.eChannel.BGM_0);
            SceneState_Level.instance.mainCameraController.InterpolationView ((int)Level_Game.eMode.Finale);

            bool isPlaySound = false;

            // Slow-motion finale: timeScale starts at 0.3 and rises linearly to 1 with the factor.
            // For example, a factor of 0.5 gives 0.3 + 0.7 × 0.5 = 0.65. The victory sound plays
            // once, on the first frame where the factor exceeds 0.1.
            UnityEngine.Time.timeScale = finaleTimeScale;

            foreach (float factor in Loops.LinearFactor (finaleTime, 1f))
            {
                if (factor > 0.1f && isPlaySound == false)
                {
                    isPlaySound = true;
                    AudioManager.instance.PlayOneShot ((int)AudioManager.eChannel.BGM_0, "victory", true);
                }

                UnityEngine.Time.timeScale = finaleTimeScale + (1f - finaleTimeScale) * factor;
                yield return new UnityEngine.WaitForEndOfFrame ();
            }

            // Forces normal speed in case the loop ended before the factor reached exactly 1.
            UnityEngine.Time.timeScale = 1f;

            AvatarManager.instance.avatarPlayer.LookAt (UnityEngine.Camera.main.transform.position);
            AvatarManager.instance.avatarPlayer.Cheer ();

            // Random.Range with int bounds excludes the upper bound, so this yields 0 or 1, plus 1
            // gives 1 or 2; the clip key is built as MissionSuccess1 or MissionSuccess2 followed
            // by the hero's Sex value.
            int iRandom = UnityEngine.Random.Range (0, 2) + 1;
            AudioManager.instance.Play ((int)AudioManager.eChannel.Hero, "HeroComment.Player.MissionSuccess" + iRandom.ToString () + "." + AvatarManager.instance.avatarPlayer.formula.currentStatus.playHeroInfo.recordHeroInfo.Sex, false);
            
            // Channel and chat panels are hidden, if present, before the clear panel is shown over
            // the scene.
            if(PanelRoot.Contains<UIPanel_SelectChannel>())
            {
                PanelRoot.Hide<UIPanel_SelectChannel>();
            }

            if (PanelRoot.Contains<UIPanel_Chatting>())
            {
                PanelRoot.Hide<UIPanel_Chatting>();
            }
            
            PanelRoot.Show<UIPanel_Level_Clear>();
            
            while (PanelRoot.Get<UIPanel_Level_Clear>().isDone == false)
            {
                yield return new UnityEngine.WaitForEndOfFrame();
            }

            PanelRoot.Hide<UIPanel_Level_Clear>();

            
            // Success reports no taken gold, while the fail path stores the avatar's gold.
            EndLevel_Info.takeGold = 0;

            // Order matters: the round-end report runs before the reward request, and the reward
            // request must finish before rewardResult is read below.
            yield return StartCoroutine(Coroutine_RoundEndClear());

            yield return StartCoroutine(Coroutine_RequestRoundReward());

            // Started without waiting, so it runs alongside the reward and fade steps.
            StartCoroutine(Player_Info.instance.Coroutine_HeroOptionValue(StartLevel_Info.gameNo, "P", StartLevel_Info.game_start_time, false, true));

            // On OK, leaving the level is left to the reward panel's exit callback, RewardExit.
            if ((int)ChannelManager.Result.OK == rewardResult)
            {
                PanelRoot.Show<UIPanel_Level_Reward>();
                PanelRoot.Get<UIPanel_Level_Reward>()._onExitcallBack = this.RewardExit;
            }
            else if((int)ChannelManager.Result.Skip == rewardResult)
            {
                // 페이드
                PanelRoot.Show<UIPanel_Fade>();
                yield return StartCoroutine(PanelRoot.Get<UIPanel_Fade>().Coroutine_FadeOut(0.2f));

                LevelFacade.LoadLevel("Character_select");
            }
            // Reset only after the round-end report has sent the count.
            StartLevel_Info.resurrectionCount = 0;
        }
        else if(result == eResult.Fail )
        {
            // Same voice-line selection as on success, using the MissionFail keys.
            int iRandom = UnityEngine.Random.Range (0, 2) + 1;
            AudioManager.instance.Play ((int)AudioManager.eChannel.Hero, "HeroComment.Player.MissionFail" + iRandom.ToString () + "." + AvatarManager.instance.avatarPlayer.formula.currentStatus.playHeroInfo.recordHeroInfo.Sex, false);
            
            SceneState_Level.instance.mainCameraController.InterpolationView ((int)Level_Game.eMode.Fail);
            SceneState_Level.instance.mainPanel.SetAlpha_GameUI (0f);

            yield return new UnityEngine.WaitForSeconds (waitGoLobbyTime);


            if (PanelRoot.Contains<UIPanel_SelectChannel>())
            {
                PanelRoot.Hide<UIPanel_SelectChannel>();
            }

            if (PanelRoot.Contains<UIPanel_Chatting>())
            {
                PanelRoot.Hide<UIPanel_Chatting>();
            }

            // Blocks until the resurrection panel reports done, then reads the player's choice.
            PanelRoot.Show<UIPanel_Level_Resurrection>();
            while (false == PanelRoot.Get<UIPanel_Level_Resurrection>().isDone)
            {
                yield return new UnityEngine.WaitForEndOfFrame();
            }

            // Declining stores the avatar's gold as taken gold, reports the failed round and then
            // leaves through the fail panel and a fade.
            if (PanelRoot.Get<UIPanel_Level_Resurrection>().result == UIPanel_Level_Resurrection.eResult.No)
            {
                EndLevel_Info.takeGold = (int)AvatarManager.instance.avatarPlayer.formula.gold;
                // 게임결과 업데이트
                yield return StartCoroutine(Coroutine_RoundEndFail());
                // Not awaited, so the notice slides play over the fail panel.
                StartCoroutine(Coroutine_ShowNoticeMessage());

                StartCoroutine(Player_Info.instance.Coroutine_HeroOptionValue(StartLevel_Info.gameNo, "P", StartLevel_Info.game_start_time, false ,true));

                PanelRoot.Show<UIPanel_Level_Fail>();

                while (false == PanelRoot.Get<UIPanel_Level_Fail>().isDone)
                {
                    yield return new UnityEngine.WaitForEndOfFrame();
                }

                // 페이드
                PanelRoot.Show<UIPanel_Fade>();
                yield return StartCoroutine(PanelRoot.Get<UIPanel_Fade>().Coroutine_FadeOut(0.2f));
                
                LevelFacade.LoadLevel("Character_select");
                StartLevel_Info.resurrectionCount = 0;
            }
            else
            {
                // Resurrecting restores the camera mode and game UI and restarts the update loop;
                // Coroutine_EndLevel then ends without loading a new scene.
                SceneState_Level.instance.mainCameraController.InterpolationView(GameOption.cameraMode);
                SceneState_Level.instance.mainPanel.SetAlpha_GameUI(1f);

                StartCoroutine (Coroutine_UpdateLevel ());
            }
        }
    }

    /// <summary>
    /// Assigned as the reward panel's exit callback; it starts the notice, fade and scene-load
    /// sequence.
    /// </summary>
    void RewardExit()
    {
        StartCoroutine(Coroutine_exitNow());
    }

    /// <summary>
    /// Polls once per frame until the run ends, accumulating playtime from scaled deltaTime; that
    /// total is later sent, truncated, as i_play_real_sec. Death is checked before clear, so a
    /// frame where both are true counts as a failure. A clear kills all remaining enemies. After
    /// the loop breaks, Coroutine_EndLevel is started exactly once from here.
    /// </summary>
    protected override IEnumerator Coroutine_UpdateLevel ()
    { 
        state = eState.InLevel;
        while (true)
        {
            playtime += UnityEngine.Time.deltaTime;

            if (AvatarManager.instance.avatarPlayer.formula.isDead)
            {
                result = eResult.Fail;
                break;
            }
            if (levelDesignManager.currentLevelDesign.isClear)
            {
                result = eResult.Success;
                AvatarManager.instance.KillEnemyAll ();
                break;
            }
            yield return new UnityEngine.WaitForEndOfFrame ();
        }
        
        StartCoroutine (Coroutine_EndLevel ());
    }

    


	// 스테이지 클리어 && 영웅 경험치 db 기록
	public IEnumerator Coroutine_UpdateHeroStatus()
	{
		// Cleared first so repeated calls do not keep entries from an earlier run.
		m_listLevelUp.Clear ();

		foreach(KeyValuePair<Player_Info.ePartySlot, HeroInfo> info in Player_Info.instance.CurrentPartyList)
		{
			// The comparison uses the enum's underlying order, so only slots declared before
			// Support get a baseline entry.
			if(info.Key < Player_Info.ePartySlot.Support)
			{
				levelup_character_info Info = new levelup_character_info();
				
				Info.char_no = info.Value.char_no;
                Info.char_index = (int)info.Value.recordHeroInfo.Index;

				Info.add_exp = 0 ;
                Info.char_exp_s = info.Value.exp;
                Info.char_exp_e = info.Value.exp;
     
                Info.char_level_s =  info.Value.lv;
                Info.char_level_e =  info.Value.lv;

				m_listLevelUp.Add (Info);
			}
		}

        List<levelup_character_info> listLevelUp = new List<levelup_character_info>();
        // Only statuses with nonzero takeExp are reported; the start and end values for experience
        // and level come from the status's own start and current fields.
        foreach (Formula_Status status in AvatarManager.instance.avatarPlayer.formula.statuses)
        {
            if (0 == status.takeExp)
            {
                continue;
            }
            
            levelup_character_info info = new levelup_character_info ();
            
            info.char_no = status.playHeroInfo.char_no;
            info.char_index = (int)status.playHeroInfo.recordHeroInfo.Index;

            info.add_exp = status.takeExp;

            info.char_exp_s = status.startExp;
            info.char_exp_e = status.exp;

            info.char_level_s = status.startLevel;
            info.char_level_e = status.level;

            listLevelUp.Add (info);
        }

        // When no hero gained experience, no request is made and m_listLevelUp keeps only its
        // zero-gain baseline entries.
        if (0 == listLevelUp.Count)
        {
            yield break;
        }

        WebServiceFacade<Game> webFacade = new WebServiceFacade<Game>();
        // Every request in this class sets the service's EShdValue to the crypto header before
        // encrypting the call.
        webFacade.Service.EShdValue = CryptoFacade._header;

        var ar = CryptoFacade.EncryptCallServiceEx<o_character_levelexp_u, i_character_levelexp_u, Game>(webFacade
            , webFacade.Service.P_CHARACTER_LEVELEXP_U
            , webFacade.Service.BeginSP_CALL_RAW_GAME
            , webFacade.Service.EndSP_CALL_RAW_GAME

            , new i_character_levelexp_u()
            {
                i_game_no = StartLevel_Info.gameNo
                , i_user_no = Player_Info.instance.User_no
                , i_char_list = listLevelUp.ToArray()
            }
        );
        // Yielding the call's coroutine waits for the response; ar.Value is read only after that.
        yield return ar.coroutine;
        o_character_levelexp_u output = ar.Value;

        // SP_ERROR_NULL is accepted alongside SUCCESS; any other result is handled as an error and
        // stops before local heroes are updated.
        if(output.o_result != (int)GameServerResult.SUCCESS && output.o_result != (int)GameServerResult.SP_ERROR_NULL)
        {
            yield return RootScript.HandleLogicErrorWebService(output);
            yield break;
        }

        foreach(levelup_character_info Info in listLevelUp)
        {
            HeroInfo HeroInfomation = Player_Info.instance.FindHero(Info.char_no);
            if (null != HeroInfomation)
            {
                if (HeroInfomation.char_no == Info.char_no)
                {
                    HeroInfomation.lv = Info.char_level_e;
                    HeroInfomation.exp = Info.char_exp_e;
                }

                // Copies the reported gains onto the first baseline entry with the same char_no.
                foreach (levelup_character_info info in m_listLevelUp)
                {
                    if (info.char_no == Info.char_no)
                    {
                        info.add_exp = Info.add_exp;
                        info.char_exp_s = Info.char_exp_s;
                        info.char_exp_e = Info.char_exp_e;

                        info.char_level_s = Info.char_level_s;
                        info.char_level_e = Info.char_level_e;

                        break;
                    }
                }
            }

			// Level quests are advanced only for heroes with transcend_Step 0. Class values 1 to 6
			// map to lv_achieve_1 through lv_achieve_6 with arguments {final level, 1}, and any
			// other class advances no quest.
			if(null != HeroInfomation && HeroInfomation.transcend_Step == 0)
			{
                int[] arg = new int[]{Info.char_level_e, 1};
	            switch (HeroInfomation.Class)
	            {
	            case 1: 
	                yield return RootScript.StartRootCoroutine(QuestManager.instance.Coroutine_UpdateQuestProgress(Quest_Task.eType.lv_achieve_1, arg));
	                break;
	            case 2:
	                yield return RootScript.StartRootCoroutine(QuestManager.instance.Coroutine_UpdateQuestProgress(Quest_Task.eType.lv_achieve_2, arg));
	                break;
	            case 3:
	                yield return RootScript.StartRootCoroutine(QuestManager.instance.Coroutine_UpdateQuestProgress(Quest_Task.eType.lv_achieve_3, arg));
	                break;
	            case 4:
	                yield return RootScript.StartRootCoroutine(QuestManager.instance.Coroutine_UpdateQuestProgress(Quest_Task.eType.lv_achieve_4, arg));
	                break;
	            case 5:
	                yield return RootScript.StartRootCoroutine(QuestManager.instance.Coroutine_UpdateQuestProgress(Quest_Task.eType.lv_achieve_5, arg));
	                break;
	            case 6:
	                yield return RootScript.StartRootCoroutine(QuestManager.instance.Coroutine_UpdateQuestProgress(Quest_Task.eType.lv_achieve_6, arg));
	                break;
	            }
            }
		}
	}

	// 라운드 클리어 패배 스트럭쳐 완결
 	public IEnumerator Coroutine_RoundEndClear()
	{
        // The platform service is refreshed first so the hash requested next is current.
        yield return RootScript.StartRootCoroutine(PlatformService.instance.Coroutine_UpdateXignCode());
        
	    WebServiceFacade<Game> webFacade = new WebServiceFacade<Game>();
        webFacade.Service.EShdValue = CryptoFacade._header;
        string hash = PlatformService.instance.GetXignCodeHash(CryptoFacade.XcSeed);

        // i_cleared_stage is 1 here and 0 in Coroutine_RoundEndFail. Auto flags go in as 0 or 1,
        // and playtime is truncated to whole seconds, for example 95.8 becomes 95.
        var ar = CryptoFacade.EncryptCallServiceEx<o_game_pig_round_end, i_game_pig_round_end, Game>(webFacade
            , webFacade.Service.P_GAME_PIG_ROUND_END
            , webFacade.Service.BeginSP_CALL_RAW_GAME
            , webFacade.Service.EndSP_CALL_RAW_GAME

            , new i_game_pig_round_end()
            {
                i_game_no = StartLevel_Info.gameNo
                , i_user_no = Player_Info.instance.User_no
                , i_cleared_stage = 1
                , xhash = hash
                , i_vip_grade = (byte)VIPManager.instance.Vip_grade
                , i_revival_cnt = (sbyte)StartLevel_Info.resurrectionCount
                , i_auto_battle_cnt = GameOption.autoBattle ? (sbyte)1 : (sbyte)0
                , i_auto_skill_cnt = GameOption.autoSkill ? (sbyte)1 : (sbyte)0
                , i_play_real_sec = (Int32)playtime
            }
        );
        yield return ar.coroutine;
        o_game_pig_round_end output = ar.Value;

        // On failure the error is handled and the coroutine stops, so guild points stay at the
        // zero set at level start and the play coin is not synced.
        if(output.o_result != (int)GameServerResult.SUCCESS)
        {
            yield return RootScript.HandleLogicErrorWebService(output);
            yield break;
        }

        // Guild values are touched only when the server reports a changed score and the player has
        // guild info.
        if (1 == output.o_is_changed_score && GuildManager.instance.MyGuildInfo != null)
        {
            GuildManager.instance.MyGuildInfo.guild_Point = output.o_after_clan_score;

            GuildUserinfo guildUserInfo = GuildManager.instance.FindGuildUser(Player_Info.instance.User_no);

            if (null != guildUserInfo)
            {
                // The guild gain is the server's after score minus its before score. The service
                // gain compares the new loyalty with the cached value before the cache is
                // overwritten below, so cached 40 and o_cur_loyalty 55 give 15; reversing these
                // steps would give 0.
                StartLevel_Info.getGuildPoint = (int)(output.o_after_clan_score - output.o_before_clan_score);
                StartLevel_Info.getServicePoint = (int)(output.o_cur_loyalty - guildUserInfo.loyalty);

                guildUserInfo.score = output.o_cur_score;
                guildUserInfo.loyalty = output.o_cur_loyalty;
            }
        }


		// Syncs the play-coin balance and elapsed seconds with the server's values.
		Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.Pig).SetServerSyncInfo(output.o_remain_coin, output.o_passed_sec);
	}

	// 라운드 클리어 패배 스트럭쳐 완결
 	public IEnumerator Coroutine_RoundEndFail()
	{
        // Mirrors Coroutine_RoundEndClear with i_cleared_stage 0, without the guild-score
        // handling.
        yield return RootScript.StartRootCoroutine(PlatformService.instance.Coroutine_UpdateXignCode());
        
	    WebServiceFacade<Game> webFacade = new WebServiceFacade<Game>();
        webFacade.Service.EShdValue = CryptoFacade._header;
        string hash = PlatformService.instance.GetXignCodeHash(CryptoFacade.XcSeed);

        var ar = CryptoFacade.EncryptCallServiceEx<o_game_pig_round_end, i_game_pig_round_end, Game>(webFacade
            , webFacade.Service.P_GAME_PIG_ROUND_END
            , webFacade.Service.BeginSP_CALL_RAW_GAME
            , webFacade.Service.EndSP_CALL_RAW_GAME

            , new i_game_pig_round_end()
            {
                i_game_no = StartLevel_Info.gameNo
                , i_user_no = Player_Info.instance.User_no
                , i_cleared_stage = 0
                , xhash = hash
                , i_vip_grade = (byte)VIPManager.instance.Vip_grade
                , i_revival_cnt = (sbyte)StartLevel_Info.resurrectionCount
                , i_auto_battle_cnt = GameOption.autoBattle ? (sbyte)1 : (sbyte)0
                , i_auto_skill_cnt = GameOption.autoSkill ? (sbyte)1 : (sbyte)0
                , i_play_real_sec = (Int32)playtime
            }
        );
        yield return ar.coroutine;
        o_game_pig_round_end output = ar.Value;
        if(output.o_result != (int)GameServerResult.SUCCESS)
        {
            yield return RootScript.HandleLogicErrorWebService(output);
            yield break;
        }

		Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.Pig).SetServerSyncInfo(output.o_remain_coin, output.o_passed_sec);
	}

    /// <summary>
    /// Starts the same exit sequence as RewardExit.
    /// </summary>
    private void exitNow()
    {
        StartCoroutine(Coroutine_exitNow());
    }

    /// <summary>
    /// The notices run in parallel, then a 1 s wait, which is scaled by timeScale, comes before the
    /// fade and the scene load.
    /// </summary>
    public IEnumerator Coroutine_exitNow()
    {
        StartCoroutine(Coroutine_ShowNoticeMessage());
        yield return new UnityEngine.WaitForSeconds(1.0f);

        // 페이드
        PanelRoot.Show<UIPanel_Fade>();
        yield return StartCoroutine(PanelRoot.Get<UIPanel_Fade>().Coroutine_FadeOut(0.2f));

        LevelFacade.LoadLevel("Character_select");
    }
    
    // 라운드 클리어 보상 
	public IEnumerator Coroutine_RequestRoundReward()
	{
        yield return RootScript.StartRootCoroutine(PlatformService.instance.Coroutine_UpdateXignCode());

        // Reset before the request so every early exit leaves Skip, and Coroutine_EndLevel then
        // fades out instead of opening the reward panel.
        rewardResult = (int)ChannelManager.Result.Skip;

        string hash = PlatformService.instance.GetXignCodeHash(CryptoFacade.XcSeed);

        WebServiceFacade<Game> webFacade = new WebServiceFacade<Game>();
        webFacade.Service.EShdValue = CryptoFacade._header;

        var ar = CryptoFacade.EncryptCallServiceEx<o_game_round_reward_v19, i_game_round_reward_v19, Game>(webFacade
            , webFacade.Service.P_GAME_PIG_ROUND_REWARD
            , webFacade.Service.BeginSP_CALL_RAW_GAME
            , webFacade.Service.EndSP_CALL_RAW_GAME

            , new i_game_round_reward_v19()
            {
                i_mission_index = (Int32)StartLevel_Info.recordStageInfo.Index
                , i_game_no = StartLevel_Info.gameNo
                , i_user_no = Player_Info.instance.User_no
                , xhash = hash
            }
        );
        yield return ar.coroutine;
        o_game_round_reward_v19 output = ar.Value;

        if(output.o_result != (int)GameServerResult.SUCCESS)
        {
            rewardResult = (int)ChannelManager.Result.Skip;
            yield return RootScript.HandleLogicErrorWebService(output);
            yield break;
        }

        // Only the first rewarded entry is applied to local player state, and the list is indexed
        // without a length check, so it must hold at least one entry.
        UserResult rewardInfo = output.o_mission_reward.rewarded_list[0]; // 보상은 하나만 나옴.
        if (Candidate_RewardItem.eRewardType.Gold == (Candidate_RewardItem.eRewardType)rewardInfo.type)
        {
            // Gold is set to the server's current total rather than increased by the reward value.
            Player_Info.instance.Gold = (UInt32)output.o_db.o_cur_money;
        }
        else if (Candidate_RewardItem.eRewardType.Hero == (Candidate_RewardItem.eRewardType)rewardInfo.type)
        {
            Record_Hero_Info recordHeroInfo = GameKernel.GameDatabase.FindRecord("Table_Hero_Info", rewardInfo.value) as Record_Hero_Info;

            // 기획 에러 대비
            if (null != recordHeroInfo)
            {
                CreateHeroDesc desc = new CreateHeroDesc();
                desc.Clear();
                desc.char_no = output.o_db.o_char_no;
                desc.char_index = rewardInfo.value;
                desc.char_level = 1;

                HeroInfo newHero = Player_Info.instance.CreateHeroInfo(desc);
                if (null == newHero)
                {
                    PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString("Error.client.HeroReward");
                }
                else
                {
                    newHero.new_hero = true;
                    newHero.event_skill = Player_Info.instance.Buff_UI_Mgr.GetEventHeroBuffSKill(newHero.index);
                }

                yield return StartCoroutine (Player_Info.instance.Coroutine_UpdateIllust (new int[] {desc.char_index}));
            }
        }
        else if (Candidate_RewardItem.eRewardType.Rune == (Candidate_RewardItem.eRewardType)rewardInfo.type)
        {
            // The rune is inserted with the server's current rune count and flagged as new when
            // insertion returns a rune.
            RuneInfo newRune = Player_Info.instance.InsertRuneList((int)rewardInfo.value, output.o_db.o_cur_rune_count);
            if (null != newRune)
            {
                newRune.newRune = true;
            }
        }

        // Reward_Info is rebuilt from scratch: every rewarded entry and every candidate entry is
        // stored under its own index for the reward panel.
        Reward_Info.instance.Reset();
        foreach(UserResult info in output.o_mission_reward.rewarded_list)
        {
            Candidate_RewardItem rewardItem = new Candidate_RewardItem();
            rewardItem.index = info.index;
            rewardItem.type = (Candidate_RewardItem.eRewardType)info.type;
            rewardItem.value = info.value;
            Reward_Info.instance.InsertRewardItemList(rewardItem.index, rewardItem);
        }
        foreach(UserResult info in output.o_mission_reward.candidate_list)
        {
            Candidate_RewardItem rewardItem = new Candidate_RewardItem();
            rewardItem.index = info.index;
            rewardItem.type = (Candidate_RewardItem.eRewardType)info.type;
            rewardItem.value = info.value;
            Reward_Info.instance.InsertCandidateRewardItemList(rewardItem.index, rewardItem);
        }

        // Set last, so OK means the whole response was applied.
        rewardResult = (int)ChannelManager.Result.OK;

	}
    
    

 	public IEnumerator Coroutine_RoundEndClear_QuestUpdate()
	{
        // One argument array is reused for every quest call, and only the slots set before a call
        // change, so an unset arg[1] keeps its previous value.
        int[] arg = new int[2];

        StageManager.Stage stageFined = StageManager.instance.FinedStageAllGroup ((int)StartLevel_Info.recordStageInfo.Index);
        // Stage-clear quests advance only when the stage is found: level_clear with arg[1] 0, then
        // level_clear_boss with arg[1] 1, then the daily mission_success quest.
        if(null != stageFined)
        {
            stageFined.isClear = true;
            
            arg[0] = (Int32)StartLevel_Info.recordStageInfo.Index;
            arg[1] = 0;
            yield return StartCoroutine(QuestManager.instance.Coroutine_UpdateQuestProgress(Quest_Task.eType.level_clear, arg));

            arg[0] = (Int32)StartLevel_Info.recordStageInfo.Index;
            arg[1] = 1;
            yield return StartCoroutine(QuestManager.instance.Coroutine_UpdateQuestProgress(Quest_Task.eType.level_clear_boss, arg));

            arg[0] = 1; // 승리
            arg[1] = 0;
            yield return StartCoroutine(QuestManager.instance.Coroutine_UpdateDailyQuestProgress(Quest_Task.eType.mission_success, arg));
        }


        // These calls set only arg[0], so arg[1] is still 0, either from the stage block or from
        // the new array.
        arg[0] = 1;
        yield return StartCoroutine(QuestManager.instance.Coroutine_UpdateQuestProgress(Quest_Task.eType.mission_success, arg));


        arg[0] = 1;
        yield return StartCoroutine(QuestManager.instance.Coroutine_UpdateQuestProgress(Quest_Task.eType.mission_try, arg));

        arg[0] = 1;
        yield return StartCoroutine(QuestManager.instance.Coroutine_UpdateDailyQuestProgress(Quest_Task.eType.mission_try, arg));
        
        // Difficulties other than Easy, Normal and Hard advance no difficulty quest.
        switch (Player_Info.instance.difficulty)
        {
        case Player_Info.eDificulty.eEasy:
            arg[0] = 1;
            yield return StartCoroutine(QuestManager.instance.Coroutine_UpdateQuestProgress(Quest_Task.eType.mission_success_easy, arg));
            break;
        case Player_Info.eDificulty.eNormal:
            arg[0] = 1;
            yield return StartCoroutine(QuestManager.instance.Coroutine_UpdateQuestProgress(Quest_Task.eType.mission_success_nomal, arg));
            break;
        case Player_Info.eDificulty.eHard:
            arg[0] = 1;
            yield return StartCoroutine(QuestManager.instance.Coroutine_UpdateQuestProgress(Quest_Task.eType.mission_success_hard, arg));
            break;
        }

        // Each destroyed-object entry becomes an obj_destroy update with its key in arg[0] and its
        // value in arg[1]; kill entries below follow the same pattern with npc_kill.
        if (0 < EndLevel_Info.objectDestroyList.Count)
        {
            foreach (KeyValuePair<int, int> info in EndLevel_Info.objectDestroyList)
            {
                arg[0] = info.Key ;
                arg[1] = info.Value ;
                yield return StartCoroutine(QuestManager.instance.Coroutine_UpdateQuestProgress(Quest_Task.eType.obj_destroy, arg));
            }
        }

        if (0 < EndLevel_Info.monsterKillList.Count)
        {
            foreach (KeyValuePair<int, int> info in EndLevel_Info.monsterKillList)
            {
                arg[0] = info.Key ; 
                arg[1] = info.Value ; 
                yield return StartCoroutine(QuestManager.instance.Coroutine_UpdateQuestProgress(Quest_Task.eType.npc_kill, arg));
            }
        }
    }

    public IEnumerator Coroutine_RoundEndFail_QuestUpdate()
	{
        // Advances mission_fail and mission_try for both regular and daily quests, with arg[0] 1
        // and arg[1] still 0, before the destroy and kill entries overwrite both slots.
        int[] arg = new int[2];

        arg[0] = 1; // 패배
        yield return StartCoroutine(QuestManager.instance.Coroutine_UpdateQuestProgress(Quest_Task.eType.mission_fail, arg));


        arg[0] = 1;
        yield return StartCoroutine(QuestManager.instance.Coroutine_UpdateQuestProgress(Quest_Task.eType.mission_try, arg));

        arg[0] = 1;
        yield return StartCoroutine(QuestManager.instance.Coroutine_UpdateDailyQuestProgress(Quest_Task.eType.mission_try, arg));

        arg[0] = 1; // 패배
        yield return StartCoroutine(QuestManager.instance.Coroutine_UpdateDailyQuestProgress(Quest_Task.eType.mission_fail, arg));

        if (0 < EndLevel_Info.objectDestroyList.Count)
        {
            foreach (KeyValuePair<int, int> info in EndLevel_Info.objectDestroyList)
            {
                arg[0] = info.Key ; 
                arg[1] = info.Value ; 
                yield return StartCoroutine(QuestManager.instance.Coroutine_UpdateQuestProgress(Quest_Task.eType.obj_destroy, arg));
            }
        }

        if (0 < EndLevel_Info.monsterKillList.Count)
        {
            foreach (KeyValuePair<int, int> info in EndLevel_Info.monsterKillList)
            {
                arg[0] = info.Key ; 
                arg[1] = info.Value ; 
                yield return StartCoroutine(QuestManager.instance.Coroutine_UpdateQuestProgress(Quest_Task.eType.npc_kill, arg));
            }
        }
    }
}
