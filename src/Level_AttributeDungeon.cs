/*
 * Runs one attribute dungeon round, from spawning the party avatar to reporting the result and
 * returning to character select. Coroutine_StartLevel places the player, may run a first-time
 * tutorial, waits for the UI and the level-start flag, casts the leader, start and team deck
 * skills, then starts the level design and Coroutine_UpdateLevel. That loop polls each frame for
 * player death or level clear and hands off to Coroutine_EndLevel. On success it reports the
 * clear, requests the reward and shows it; on failure it offers resurrection, which restarts the
 * loop. Per-run gains go into StartLevel_Info and rewardResult for later notices and panels, and
 * every server request is encrypted through CryptoFacade.
 */
using UnityEngine;
using System.Collections;
using GameKernel;
using System.Collections.Generic;
using ChannelLoadBalancer;
using GameService;

public class Level_AttributeDungeon : Level {
	
	/// <summary>
	/// Spawn position and rotation for the player avatar; if it is unassigned, Coroutine_StartLevel
	/// logs a warning and stops before any avatar is created.
	/// </summary>
	public Transform startPoint;
    /// <summary>
    /// Activated only on the first run that lacks the tutorial event key. The key is saved even
    /// when this is null, so leaving it unassigned skips the tutorial for good.
    /// </summary>
    [SerializeField]
    LevelObject tutorialStartLevelObject;

    /// <summary>
    /// Collects experience gains from the avatar's statuses and sends them to the server. If the
    /// call succeeds, or the server answers HERO_DATA_NOT_EXIST, it applies the new levels to the
    /// local heroes, copies them into m_listLevelUp and advances the class-specific level quests.
    /// </summary>
    public IEnumerator Coroutine_UpdateHeroStatus()
    {
        // Rebuilt on every call so entries from an earlier run do not accumulate.
        m_listLevelUp.Clear();
        foreach (var item in Player_Info.instance.CurrentPartyList)
        {
            // Only party slots ordered before Assist get a baseline entry; the assist hero and
            // later slots are left out.
            if ((int)item.Key < (int)Player_Info.ePartySlot.Assist)
            {
                levelup_character_info Info = new levelup_character_info();
                Info.char_no = item.Value.char_no;
                Info.char_index = (int)item.Value.recordHeroInfo.Index;
                // Start and end values match and the gain is zero, so a hero that earned nothing
                // shows no change unless a later step overwrites the entry.
                Info.add_exp = 0;
                Info.char_exp_s = (int)item.Value.exp;
                Info.char_exp_e = (int)item.Value.exp;
                Info.char_level_s = (int)item.Value.lv;
                Info.char_level_e = (int)item.Value.lv;
                m_listLevelUp.Add(Info);
            }
        }
        
        // Only statuses with a nonzero takeExp go in here, and only this list is sent to the
        // server.
        List<levelup_character_info> listLevelUp = new List<levelup_character_info>();
        foreach (var status in AvatarManager.instance.avatarPlayer.formula.statuses) {
			if(status.takeExp == 0)
				continue;
			
			levelup_character_info levelUpInfo = new levelup_character_info();
			levelUpInfo.char_no = status.playHeroInfo.char_no;
			levelUpInfo.char_index = (int)status.playHeroInfo.recordHeroInfo.Index;
			levelUpInfo.add_exp = status.takeExp;
			levelUpInfo.char_exp_s = status.startExp;
			levelUpInfo.char_exp_e = status.exp;
			levelUpInfo.char_level_s = status.startLevel;
			levelUpInfo.char_level_e = status.level;
            listLevelUp.Add(levelUpInfo);
		}

        // If nobody gained experience, no request is made and m_listLevelUp keeps its unchanged
        // baseline.
        if (listLevelUp.Count == 0)
            yield break;

        var webFacade = new WebServiceFacade<Game>();
        // The encryption header is set on the service before the encrypted call. Every request in
        // this class follows the same order.
        webFacade.Service.EShdValue = CryptoFacade._header;
        var arEncrypt = CryptoFacade.EncryptCallServiceEx<o_character_levelexp_u, i_character_levelexp_u, Game>(
            webFacade,
            webFacade.Service.P_CHARACTER_LEVELEXP_U,
            webFacade.Service.BeginSP_CALL_RAW_GAME,
            webFacade.Service.EndSP_CALL_RAW_GAME,
            new i_character_levelexp_u()
            {
                i_game_no = StartLevel_Info.gameNo,
                i_user_no = Player_Info.instance.User_no,
                i_char_list = listLevelUp.ToArray()
            }
        );
        // Waits until the web call's coroutine finishes; only after that is arEncrypt.Value read.
        yield return arEncrypt.coroutine;

        var output = arEncrypt.Value;

        // HERO_DATA_NOT_EXIST falls through, so the local updates below still run. Any other
        // failure goes to the root error handler and ends the coroutine without changing local
        // hero data.
        if (output.o_result != (int)ReturnValue.SUCCESS)
        {
            switch (output.o_result)
            {
                case (int)ReturnValue.HERO_DATA_NOT_EXIST: 
                    break; //예외처리 그대로 넘어감

                default:
                    yield return RootScript.HandleLogicErrorWebService(output);
                    yield break;
            }
        }

        foreach (var item in listLevelUp)
        {
            // A hero not found by char_no gets neither the level update nor the quest progress.
            var heroInfo = Player_Info.instance.FindHero(item.char_no);
            if(heroInfo != null)
            {
                if (heroInfo.char_no == item.char_no)
                {
                    heroInfo.lv = item.char_level_e;
                    heroInfo.exp = item.char_exp_e;
                }
                // The first matching baseline entry takes the server-side values. A hero that has
                // no baseline entry, such as one outside the counted slots, is not added.
                foreach (var info in m_listLevelUp)
                {
                    if (info.char_no == item.char_no)
                    {
                        info.add_exp = item.add_exp;
                        info.char_exp_s = item.char_exp_s;
                        info.char_exp_e = item.char_exp_e;
                        info.char_level_s = item.char_level_s;
                        info.char_level_e = item.char_level_e;

                        break;
                    }
                }
            }

            // Level quests advance only for heroes still at the BasicState transcend step.
            if (heroInfo != null && heroInfo.transcend_Step == eHeroTranscend_Step.BasicState)
            {
                // The argument pair is the reached level and a count of 1; for example, a hero
                // ending at level 12 sends {12, 1}.
                var level_arg = new int[2] { (int)item.char_level_e, 1 };
                // Each of six classes maps to its own lv_achieve task; any other class reports
                // nothing.
                switch (heroInfo.Class)
                {
                    case eClass.Warrior:
                        // 중갑 전사 레벨 달성
                        yield return RootScript.StartRootCoroutine(QuestManager.instance.Coroutine_UpdateQuestProgress(Quest_Task.eType.lv_achieve_1, level_arg));
                        break;

                    case eClass.SwordMan:
                        // 경갑 전사 레벨 달성
                        yield return RootScript.StartRootCoroutine(QuestManager.instance.Coroutine_UpdateQuestProgress(Quest_Task.eType.lv_achieve_2, level_arg));
                        break;

                    case eClass.Soceress:
                        // 마법사 레벨 달성
                        yield return RootScript.StartRootCoroutine(QuestManager.instance.Coroutine_UpdateQuestProgress(Quest_Task.eType.lv_achieve_3, level_arg));
                        break;

                    case eClass.Sniper:
                        // 원거리 딜러 레벨 달성
                        yield return RootScript.StartRootCoroutine(QuestManager.instance.Coroutine_UpdateQuestProgress(Quest_Task.eType.lv_achieve_4, level_arg));
                        break;

                    case eClass.Cleric:
                        // 힐러 레벨 달성
                        yield return RootScript.StartRootCoroutine(QuestManager.instance.Coroutine_UpdateQuestProgress(Quest_Task.eType.lv_achieve_5, level_arg));
                        break;

                    case eClass.Folk:
                        // 정령술사 레벨 달성
                        yield return RootScript.StartRootCoroutine(QuestManager.instance.Coroutine_UpdateQuestProgress(Quest_Task.eType.lv_achieve_6, level_arg));
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Per-hero level and experience summary for the counted party slots.
    /// Coroutine_UpdateHeroStatus rebuilds it and then overwrites entries with the server-confirmed
    /// gains.
    /// </summary>
    private List<levelup_character_info> m_listLevelUp = new List<levelup_character_info>();

    /// <summary>
    /// Each wait loop here polls once per frame, so the sequence stalls for as long as any awaited
    /// flag stays false.
    /// </summary>
    protected override IEnumerator Coroutine_StartLevel() {
		state = eState.StartLevel;
		
		type = eType.AttributeDungeon;
		// Per-run counters are zeroed so the end-of-level notices reflect only this run.
		playtime = 0;
        StartLevel_Info.getGuildPoint = 0;
        StartLevel_Info.getServicePoint = 0;
        StartLevel_Info.resurrectionCount = 0;
        if(null == startPoint)
		{
			Debug.LogWarning("startPoint is null!!!");
            yield break;
		}

        // Without a filled leader slot there is nothing to spawn, so the start sequence ends here.
        Slot_Play_Hero_Info pLeaderSlotInfo = SceneState_Level.instance.playerPartyInfo.GetSlot(GameData_Party_Info.eSlot.Leader);
        if (pLeaderSlotInfo == null)
			yield break;
		else if (pLeaderSlotInfo.isEmpty)
			yield break;
		
		List<Play_Hero_Info> listPlayHeroInfo = new List<Play_Hero_Info>();
		foreach(Play_Hero_Info playHeroInfo in SceneState_Level.instance.playerPartyInfo.playHeroInfos) {
			listPlayHeroInfo.Add(playHeroInfo);
		}
		
		SceneState_Level.instance.mainPanel.SetAlpha_GameUI(1f);		
		
		#region CreatePlayer

		// The player avatar is created under the level object root from the whole party, then
		// moved onto startPoint.
		AvatarManager.instance.CreatePlayer(listPlayHeroInfo.ToArray(), new AvatarController_Player(), Level.instance.levelObjectRoot.transform,"Prefabs/Avatar/Units/Player");
		
        AvatarManager.instance.avatarPlayer.transform.position = startPoint.position;
        AvatarManager.instance.avatarPlayer.transform.rotation = startPoint.rotation;
		
		SceneState_Level.instance.mainCameraController.targetAvatar = AvatarManager.instance.avatarPlayer;
		SceneState_Level.instance.mainCameraController.SetView(GameOption.cameraMode);
		
		#endregion
		
		#region Tutorial Level
		
		// The event key is saved before the tutorial object is activated, so the tutorial will not
		// run again even if this run is cut short.
		if(false == GameKernel.Document.GetClass<EventManager>().HasHistory("PikunTutorial")) {
			GameKernel.Document.GetClass<EventManager>().SaveEventKey("PikunTutorial");

            if(null != tutorialStartLevelObject) {
                tutorialStartLevelObject.Activate();			
				
				// Waits for as long as Level.instance.pause stays true before the normal start
				// continues.
				while (Level.instance.pause == true) {
					yield return new WaitForEndOfFrame();
				}
			}
		}

        if (null == tutorialStartLevelObject)
            tutorialStartLevelObject = null;
		
		#endregion

		SceneState_Level.instance.mainPanel.levelNoticePanel.titleNoticeText.text = SceneState_Level.instance.stageInfo.Name;
		// Both the player panel's started flag and the scene's level-start flag must be true
		// before the leader skill is cast.
		while(false == SceneState_Level.instance.mainPanel.playerPanel.isStarted || false == SceneState_Level.instance.isLevelStart) {
			yield return new WaitForEndOfFrame();
		}

		// The leader skill runs to completion first. The loop checks the avatar's current state by
		// its name, "Skill".
		AvatarManager.instance.avatarPlayer.CastSkill(Avatar.eSkillSlot.LeaderSkill);
		while(AvatarManager.instance.avatarPlayer.stateCurrent.ToString() == "Skill") {
			yield return new WaitForEndOfFrame();
		}

        // Start skills are stored as SecureInt and are turned into plain ints for the spawn effect
        // call.
        List<int> listStartSkill = new List<int>();
        foreach (SecureInt index in StartLevel_Info.startSkillList)
        {
            listStartSkill.Add((int)index);
        }
        AvatarManager.instance.avatarPlayer.formula.CreateSpawnSkillEffect(listStartSkill);

		// Team deck skills are cast one at a time, each on the player avatar itself, and each must
		// leave the "Skill" state before the next is cast.
		if(AvatarManager.instance.avatarPlayer.formula.currentStatus.playHeroInfo.teamDeckSkills != null) {
			foreach(SecureInt teamDeckSkill in AvatarManager.instance.avatarPlayer.formula.currentStatus.playHeroInfo.teamDeckSkills) {
				AvatarManager.instance.avatarPlayer.CastSkill(teamDeckSkill.Value, AvatarManager.instance.avatarPlayer);
				while(AvatarManager.instance.avatarPlayer.stateCurrent.ToString() == "Skill") {
					yield return new WaitForEndOfFrame();
				}
			}
		}
		
		// Starts the level design named by the stage. Coroutine_UpdateLevel polls
		// currentLevelDesign.isClear to detect success.
		levelDesignManager.StartLevel(SceneState_Level.instance.stageInfo.LevelDesignName);

        StartCoroutine(Coroutine_UpdateLevel());

        // round start hear.
        StartCoroutine(Player_Info.instance.Coroutine_HeroOptionValue(StartLevel_Info.gameNo, "R", StartLevel_Info.game_start_time, true, false));
    }

    /// <summary>
    /// Shows slide notices for what the round earned, 0.3 seconds apart. Of the four essences, only
    /// the first nonzero one in fire, ice, earth, electric order is shown. Guild points, service
    /// points and a quest-complete notice follow if they apply. The values come from
    /// StartLevel_Info, filled by the round-end requests.
    /// </summary>
    IEnumerator Coroutine_ShowNoticeMessage()
    { 
        if(StartLevel_Info.getEssenceFire != 0)
        {
            PanelRoot.Show<UIPanel_Message_Material_Slide>().ShowMessage(Player_Info.eMaterial.eEssence_Fire, StartLevel_Info.getEssenceFire, null, false);

            yield return new WaitForSeconds(0.3f);
        }
        else if(StartLevel_Info.getEssenceIce != 0)
        {
            PanelRoot.Show<UIPanel_Message_Material_Slide>().ShowMessage(Player_Info.eMaterial.eEssence_Ice, StartLevel_Info.getEssenceIce, null, false);

            yield return new WaitForSeconds(0.3f);
        }
        else if(StartLevel_Info.getEssenceEarth != 0)
        {
            PanelRoot.Show<UIPanel_Message_Material_Slide>().ShowMessage(Player_Info.eMaterial.eEssence_Earth, StartLevel_Info.getEssenceEarth, null, false);

            yield return new WaitForSeconds(0.3f);
        }
        else if(StartLevel_Info.getEssenceElectric != 0)
        {
            PanelRoot.Show<UIPanel_Message_Material_Slide>().ShowMessage(Player_Info.eMaterial.eEssence_Electric, StartLevel_Info.getEssenceElectric, null, false);

            yield return new WaitForSeconds(0.3f);
        }
        
        if (StartLevel_Info.getGuildPoint != 0)
        {
            PanelRoot.Show<UIPanel_Message_GuildPoint_Slide>().ShowMessage( StartLevel_Info.getGuildPoint, null, false );

            yield return new WaitForSeconds(0.3f);
        }

        if (StartLevel_Info.getServicePoint != 0)
        {
            PanelRoot.Show<UIPanel_Message_ServicePoint_Slide>().ShowMessage(StartLevel_Info.getServicePoint, null, false);

            yield return new WaitForSeconds(0.3f);
        }

        // The quest notice appears only when the completed count has grown past the value stored
        // in preQuestCompleteCount.
        if (StartLevel_Info.preQuestCompleteCount < QuestManager.instance.QuestCompleteCount)
        {
            PanelRoot.Show<UIPanel_Message_Notice_Slide>().ShowLocaleString("Level.Window.QuestCompleteOK", null, false);
        }
    }

    /// <summary>
    /// The reward result.
    /// 0. ok, use reward info. 2. error, no reward, back to character select.
    /// </summary>
    private int rewardResult = 2;
    /// <summary>
    /// Set by Coroutine_RequestRoundReward and read after it returns: 0 opens the reward panel, and
    /// 2 fades out and returns to character select.
    /// </summary>
    protected override IEnumerator Coroutine_EndLevel()
    {
        state = eState.EndLevel;

        // Finale timings in seconds: finaleTime is the slow-motion ramp, finaleTimeScale is the
        // starting game speed, and waitGoLobbyTime is the pause before the failure panel.
        float finaleTime = 1f;
        float finaleTimeScale = 0.3f;
        float waitGoLobbyTime = 1f;

        if (result == eResult.Success)
        {
            VibrateFacade.VibrateNotify(2f);

            SceneState_Level.instance.mainPanel.SetAlpha_GameUI(0f); 
            AudioManager.instance.Stop(0);
            SceneState_Level.instance.mainCameraController.InterpolationView(2);
            bool isPlaySound = false;
            // Game speed drops to 0.3 and then eases back to normal along the loop's factor.
            Time.timeScale = finaleTimeScale;
            foreach (var factor in Loops.LinearFactor(finaleTime, 1f))
            {
                // The victory sound plays once, on the first frame whose factor exceeds 0.1.
                if(factor > 0.1f && isPlaySound == false)
                {
                    isPlaySound = true;

                    AudioManager.instance.PlayOneShot(0, "victory", true);
                }
                // Interpolates from finaleTimeScale to 1; for example, a factor of 0.5 gives 0.3 +
                // 0.7 × 0.5 = 0.65.
                Time.timeScale = finaleTimeScale + ((1f - finaleTimeScale) * factor);
                yield return new WaitForEndOfFrame();
            }
            // Forces normal speed after the ramp, whatever value the last factor left behind.
            Time.timeScale = 1.0f;

            AvatarManager.instance.avatarPlayer.LookAt(Camera.main.transform.position);
            AvatarManager.instance.avatarPlayer.Cheer();
            // Random.Range with int bounds excludes the upper bound, so iRandom is 1 or 2. That
            // selects a clip key such as "HeroComment.Player.MissionSuccess2." followed by the
            // hero's Sex.
            int iRandom = UnityEngine.Random.Range(0, 2) + 1;
            AudioManager.instance.Play(2, "HeroComment.Player.MissionSuccess" + iRandom.ToString() + "." + AvatarManager.instance.avatarPlayer.formula.currentStatus.playHeroInfo.recordHeroInfo.Sex, false);
            // The channel and chat panels are hidden, when present, before the clear or
            // resurrection panel is shown.
            if (PanelRoot.Contains<UIPanel_SelectChannel>())
            {
                PanelRoot.Hide<UIPanel_SelectChannel>();
            }
            if (PanelRoot.Contains<UIPanel_Chatting>())
            {
                PanelRoot.Hide<UIPanel_Chatting>();
            }
            PanelRoot.Show<UIPanel_Level_Clear>();

            // Blocks until the clear panel reports that it is done.
            while (PanelRoot.Get<UIPanel_Level_Clear>().isDone == false)
                yield return new WaitForEndOfFrame();
            
            PanelRoot.Hide<UIPanel_Level_Clear>();

            // The round-end report runs to completion before the reward request starts. Its guild
            // and essence gains are what Coroutine_ShowNoticeMessage later displays.
            EndLevel_Info.takeGold = 0;
            
            // 1. clear game.
            yield return StartCoroutine(Coroutine_RoundEndClear());

            // 2. reward info.
            yield return StartCoroutine(Coroutine_RequestRoundReward());

            // Started without waiting, with the opposite flag pair to the call made at level
            // start.
            StartCoroutine(Player_Info.instance.Coroutine_HeroOptionValue(StartLevel_Info.gameNo, "R", StartLevel_Info.game_start_time, false, true));

            // Notices play alongside the reward panel or the fade-out and are not awaited.
            StartCoroutine(Coroutine_ShowNoticeMessage());

            // Any value other than 0 or 2 shows neither the reward panel nor the fade-out.
            if (rewardResult == 0) //  show reward info.
            {
                UIPanel_TowerReward ui = PanelRoot.Show<UIPanel_TowerReward>();
                // Closing the reward panel calls RewardExit, which fades out and loads character
                // select.
                ui._onExitcallBack = RewardExit;
            }
            else if (rewardResult == 2)
            {
                PanelRoot.Show<UIPanel_Fade>();

                yield return StartCoroutine(PanelRoot.Get<UIPanel_Fade>().Coroutine_FadeOut(0.2f));

                LevelFacade.LoadLevel("Character_select");
            }
            
            // The resurrection count resets only once the round has ended, here on success and
            // below when resurrection is declined.
            StartLevel_Info.resurrectionCount = 0;
        }
        else if(result == eResult.Fail)
        {
            int iRandom = UnityEngine.Random.Range(0, 2) + 1;
            AudioManager.instance.Play(2, "HeroComment.Player.MissionFail" + iRandom.ToString() + "." + AvatarManager.instance.avatarPlayer.formula.currentStatus.playHeroInfo.recordHeroInfo.Sex, false);
            SceneState_Level.instance.mainCameraController.InterpolationView(1);
            SceneState_Level.instance.mainPanel.SetAlpha_GameUI(0f);
            // Waits one second of scaled time before offering resurrection.
            yield return new WaitForSeconds(waitGoLobbyTime);
            if (PanelRoot.Contains<UIPanel_SelectChannel>())
            {
                PanelRoot.Hide<UIPanel_SelectChannel>();
            }
            if (PanelRoot.Contains<UIPanel_Chatting>())
            {
                PanelRoot.Hide<UIPanel_Chatting>();
            }
            PanelRoot.Show<UIPanel_Level_Resurrection>();
            while (PanelRoot.Get<UIPanel_Level_Resurrection>().isDone == false)
                yield return new WaitForEndOfFrame();

            // None means the player declined to resurrect, so the failure is reported and the
            // scene returns to character select. Any other result restores the view and restarts
            // the update loop, which sets the state back to InLevel.
            if (PanelRoot.Get<UIPanel_Level_Resurrection>().result == UIPanel_Level_Resurrection.eResult.None)
            {
                // On failure the gold collected so far is recorded, whereas a success sets it to
                // zero.
                EndLevel_Info.takeGold = (int)AvatarManager.instance.avatarPlayer.formula.gold;

                // The failure report finishes before notices and the fail panel, because it fills
                // the guild gains that the notices read.
                yield return StartCoroutine(Coroutine_RoundEndFail());

                StartCoroutine(Coroutine_ShowNoticeMessage());

                StartCoroutine(Player_Info.instance.Coroutine_HeroOptionValue(StartLevel_Info.gameNo, "R", StartLevel_Info.game_start_time, false, true));
                
                PanelRoot.Show<UIPanel_Level_Fail>();
                while (PanelRoot.Get<UIPanel_Level_Fail>().isDone == false)
                    yield return new WaitForEndOfFrame();

                PanelRoot.Show<UIPanel_Fade>();

                yield return StartCoroutine(PanelRoot.Get<UIPanel_Fade>().Coroutine_FadeOut(0.2f));

                LevelFacade.LoadLevel("Character_select");

                StartLevel_Info.resurrectionCount = 0;
            }
            else
            {
                // Restores the play camera and the game UI that the failure branch had hidden
                // before the loop restarts.
                SceneState_Level.instance.mainCameraController.InterpolationView(GameOption.cameraMode);
                SceneState_Level.instance.mainPanel.SetAlpha_GameUI(1f);

                StartCoroutine(Coroutine_UpdateLevel());
            }
        }
	}
	
	/// <summary>
	/// Callback given to the reward panel for when it exits.
	/// </summary>
	private void RewardExit()
	{
		StartCoroutine(Coroutine_exitNow());
	}

    /// <summary>
    /// Polls once per frame until the avatar dies or the level design reports clear. Death is
    /// checked first, so if both happen in the same frame the result is Fail.
    /// </summary>
    protected override IEnumerator Coroutine_UpdateLevel()
    {
        state = eState.InLevel;
        while (true) {
            // Time.deltaTime is scaled by Time.timeScale, so the slowed finale frames count for
            // less. The total is later sent truncated as i_play_real_sec; for example, 93.7
            // becomes 93.
            playtime += Time.deltaTime;

            if (AvatarManager.instance.avatarPlayer.formula.isDead == true)
            {
                result = eResult.Fail;
                break;
            }

            if (levelDesignManager.currentLevelDesign.isClear == true)
            {
                result = eResult.Success;
                // Remaining enemies are removed as soon as the clear is detected, before the end
                // sequence starts.
                AvatarManager.instance.KillEnemyAll();
                break;
            }

            yield return new WaitForEndOfFrame();
        }
        // Runs the end sequence as a separate coroutine; on resurrection that sequence restarts
        // this loop.
        StartCoroutine(Coroutine_EndLevel());
    }

    /// <summary>
    /// ExitNow.
    /// </summary>
    private void exitNow()
    {
        // Starts the same fade-and-leave coroutine as RewardExit.
        StartCoroutine(Coroutine_exitNow());
    }

    /// <summary>
    /// Fades out over 0.2 seconds and only then loads the character select scene.
    /// </summary>
    public IEnumerator Coroutine_exitNow()
    {
        PanelRoot.Show<UIPanel_Fade>();

        yield return StartCoroutine(PanelRoot.Get<UIPanel_Fade>().Coroutine_FadeOut(0.2f));

        LevelFacade.LoadLevel("Character_select");
    }

    /// <summary>
    /// Coroutine_RoundEndClear.
    /// </summary>
    /// <returns></returns>
    public IEnumerator Coroutine_RoundEndClear()
    {
        // The platform service's integrity state is refreshed and awaited before the request hash
        // is computed from it.
        var callback = RootScript.StartRootCoroutine(PlatformService.instance.Coroutine_UpdateXignCode());
        yield return callback;

        var webFacade = new WebServiceFacade<Game>();
        webFacade.Service.EShdValue = CryptoFacade._header;
        string hash = PlatformService.instance.GetXignCodeHash(CryptoFacade.XcSeed);
        // Reports a cleared round: i_cleared_stage is 1, the auto battle and auto skill options
        // are sent as 0 or 1, and the play time is sent in whole seconds.
        var arEncrypt = CryptoFacade.EncryptCallServiceEx<o_game_attribute_round_end, i_game_attribute_round_end, Game>(
            webFacade,
            webFacade.Service.P_GAME_ATTRIBUTE_ROUND_END,
            webFacade.Service.BeginSP_CALL_RAW_GAME,
            webFacade.Service.EndSP_CALL_RAW_GAME,
            new i_game_attribute_round_end()
            {
                i_game_no = StartLevel_Info.gameNo,
                i_user_no = Player_Info.instance.User_no,
                i_cleared_stage = 1,	// round end success
                i_auto_battle_cnt = (sbyte)(GameOption.autoBattle == true ? 1 : 0),
                i_auto_skill_cnt = (sbyte)(GameOption.autoSkill == true ? 1 : 0),
                xhash = hash,
                i_play_real_sec = (int)playtime
            }
        );
        yield return arEncrypt.coroutine;

        var output = arEncrypt.Value;
        // On failure the root error handler runs and no guild or essence values are changed
        // locally.
        if (output.o_result != (int)ReturnValue.SUCCESS)
        {
            yield return RootScript.HandleLogicErrorWebService(output);
            yield break;
        }

        // Guild values change only when the server flags a score change and the player has guild
        // info.
        if (output.o_is_changed_score == 1 && GuildManager.instance.MyGuildInfo != null)
        {
            GuildManager.instance.MyGuildInfo.guild_Point = output.o_after_clan_score;
            GuildUserinfo info = GuildManager.instance.FindGuildUser(Player_Info.instance.User_no);
            if (info != null)
            {
                // Both gains are differences. The loyalty gain must be computed before
                // info.loyalty is overwritten two lines later; for example, 100 before and 130
                // after gives 30.
                StartLevel_Info.getGuildPoint = (int)(output.o_after_clan_score - output.o_before_clan_score);
                StartLevel_Info.getServicePoint = (int)(output.o_cur_loyalty - info.loyalty);

                info.score = output.o_cur_score;
                info.loyalty = output.o_cur_loyalty;
            }
        }

        // Essence gains are after minus before for each element; for example, fire going from 40
        // to 55 gives 15 for the fire notice.
        StartLevel_Info.getEssenceFire = output.o_after_elem_fire_point - output.o_before_elem_fire_point;
        StartLevel_Info.getEssenceIce = output.o_after_elem_ice_point - output.o_before_elem_ice_point;
        StartLevel_Info.getEssenceElectric = output.o_after_elem_electric_point - output.o_before_elem_electric_point;
        StartLevel_Info.getEssenceEarth = output.o_after_elem_earth_point - output.o_before_elem_earth_point;


        // Local totals take the server's after-values rather than adding the gains.
        Player_Info.instance.FireEssence = output.o_after_elem_fire_point;
        Player_Info.instance.IceEssence = output.o_after_elem_ice_point;
        Player_Info.instance.EarthEssence = output.o_after_elem_earth_point;
        Player_Info.instance.ElectricEssence = output.o_after_elem_electric_point;
    }

    public IEnumerator Coroutine_RoundEndFail()
    {
        // Same request as Coroutine_RoundEndClear, but it reports i_cleared_stage 0 and changes
        // only guild values, leaving essence gains and totals as they were.
        var callback = RootScript.StartRootCoroutine(PlatformService.instance.Coroutine_UpdateXignCode());
        yield return callback;

        var webFacade = new WebServiceFacade<Game>();
        webFacade.Service.EShdValue = CryptoFacade._header;
        string hash = PlatformService.instance.GetXignCodeHash(CryptoFacade.XcSeed);
        var arEncrypt = CryptoFacade.EncryptCallServiceEx<o_game_attribute_round_end, i_game_attribute_round_end, Game>(
            webFacade,
            webFacade.Service.P_GAME_ATTRIBUTE_ROUND_END,
            webFacade.Service.BeginSP_CALL_RAW_GAME,
            webFacade.Service.EndSP_CALL_RAW_GAME,
             new i_game_attribute_round_end()
            {
                i_game_no = StartLevel_Info.gameNo,
                i_user_no = Player_Info.instance.User_no,
                i_cleared_stage = 0,	// round end failed
                xhash = hash,
                i_auto_battle_cnt = (sbyte)(GameOption.autoBattle == true ? 1 : 0),
                i_auto_skill_cnt = (sbyte)(GameOption.autoSkill == true ? 1 : 0),
                i_play_real_sec = (int)playtime
            }
        );
        yield return arEncrypt.coroutine;

        var output = arEncrypt.Value;
        if (output.o_result != (int)ReturnValue.SUCCESS)
        {
            // Error handling here does not end the coroutine before the guild update below.
            yield return RootScript.HandleLogicErrorWebService(output);
        }
        
        if (output.o_is_changed_score == 1 && GuildManager.instance.MyGuildInfo != null)
        {
            GuildManager.instance.MyGuildInfo.guild_Point = output.o_after_clan_score;
            GuildUserinfo info = GuildManager.instance.FindGuildUser(Player_Info.instance.User_no);
            if (info != null)
            {
                StartLevel_Info.getGuildPoint = (int)(output.o_after_clan_score - output.o_before_clan_score);
                StartLevel_Info.getServicePoint = (int)(output.o_cur_loyalty - info.loyalty);

                info.score = output.o_cur_score;
                info.loyalty = output.o_cur_loyalty;
            }
        }
    }

    /// <summary>
    /// P_GAME_ATTRIBUTE_ROUND_REWARD.
    /// </summary>
    /// <returns></returns>
    public IEnumerator Coroutine_RequestRoundReward()
    {
        // Requests the reward for the stage index. It applies the first rewarded entry to local
        // player data and fills Reward_Info with every entry from the response.
        var callback = RootScript.StartRootCoroutine(PlatformService.instance.Coroutine_UpdateXignCode());
        yield return callback;

        // Reset to the error value first, so any early exit leaves 2; only reaching the end sets
        // 0.
        rewardResult = 2;

        string hash = PlatformService.instance.GetXignCodeHash(CryptoFacade.XcSeed);
        var webFacade = new WebServiceFacade<Game>();
        webFacade.Service.EShdValue = CryptoFacade._header;
        var arEncrypt = CryptoFacade.EncryptCallServiceEx<o_game_round_reward_v19, i_game_round_reward_v19, Game>(
            webFacade,
            webFacade.Service.P_GAME_ATTRIBUTE_ROUND_REWARD,
            webFacade.Service.BeginSP_CALL_RAW_GAME,
            webFacade.Service.EndSP_CALL_RAW_GAME,
            new i_game_round_reward_v19()
            {
                i_mission_index = (int)StartLevel_Info.recordStageInfo.Index,
                i_game_no = StartLevel_Info.gameNo,
                i_user_no = Player_Info.instance.User_no,
                xhash = hash
            }
        );
        yield return arEncrypt.coroutine;

        var output = arEncrypt.Value;
        if (output.o_result != (int)ReturnValue.SUCCESS)
        {
            rewardResult = 2;

            yield return RootScript.HandleLogicErrorWebService(output);
            yield break;
        }
        // Only the first rewarded entry updates local data. Type 1 updates Gold, 4 updates Gem, 5
        // updates Honor_point, 2 creates a hero and 3 adds a rune; any other type changes nothing
        // here.
        UserResult rewardInfo = output.o_mission_reward.rewarded_list[0];
        DebugEditor.Log("=== P_GAME_ATTRIBUTE_ROUND_REWARD " + rewardInfo.type + " " + rewardInfo.value);
        if (rewardInfo.type == 1) // money
        {
            Player_Info.instance.Gold = (uint)output.o_db.o_cur_money;
        }
        else if (rewardInfo.type == 4) // gold
        {
            Player_Info.instance.Gem = (uint)output.o_db.o_cur_gemstone;
        }
        else if (rewardInfo.type == 5) // honor
        {
            Player_Info.instance.Honor_point = output.o_db.o_cur_honor_point;
        }
        else if (rewardInfo.type == 2)    // hero
        {
            // The reward value is the hero's index in Table_Hero_Info. The new hero uses the
            // server's char_no and starts at level 1.
            Record_Hero_Info resInfo = GameDatabase.FindRecord("Table_Hero_Info", rewardInfo.value) as Record_Hero_Info;
            if (resInfo != null)
            {
                CreateHeroDesc info = new CreateHeroDesc();
                info.Clear();
                info.char_no = output.o_db.o_char_no;
                info.char_index = (int)rewardInfo.value;
                info.char_level = 1;
                HeroInfo newHero = Player_Info.instance.CreateHeroInfo(info);
                // If hero creation returns null, an error message is shown; the illustration
                // update below still runs for that index.
                if (newHero == null)
                {
                    PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString("Error.client.HeroReward", null);
                }
                else
                {
                    newHero.new_hero = true;
                    newHero.event_skill = (SecureInt)Player_Info.instance.Buff_UI_Mgr.GetEventHeroBuffSKill(newHero.index);
                }

                int[] heroIndex = new int[1] { (int)info.char_index };
                yield return StartCoroutine(Player_Info.instance.Coroutine_UpdateIllust(heroIndex));
            }
        }
        else if (rewardInfo.type == 3)
        {
            // The rune list is updated with the reward's rune index and the server's current rune
            // count, and a returned rune is marked as new.
            var num = (int)output.o_db.o_cur_rune_count;
            RuneInfo newRune = Player_Info.instance.InsertRuneList((int)rewardInfo.value, num);
            if (newRune != null)
            {
                newRune.newRune = true;
            }
        }

        // reward_info insert.
        {
            // Cleared first so that Reward_Info holds only this round's rewards, each inserted
            // under its own index.
            Reward_Info.instance.Reset();

            foreach (UserResult userResult in output.o_mission_reward.rewarded_list)
            {
                Candidate_RewardItem tempReward = new Candidate_RewardItem();
                tempReward.index = userResult.index;
                tempReward.type = (Candidate_RewardItem.eRewardType)userResult.type;
                tempReward.value = userResult.value;
                Reward_Info.instance.InsertRewardItemList(tempReward.index, tempReward);
            }
        }

        // Reached only after every step succeeds, which tells Coroutine_EndLevel to show the
        // reward panel.
        rewardResult = 0;
    }

    /// <summary>
    /// Coroutine_RoundEndClear_QuestUpdate.
    /// </summary>
    /// <returns></returns>
    public IEnumerator Coroutine_RoundEndClear_QuestUpdate()
    {
        // A single two-element argument array is reused and overwritten before every quest update
        // call.
        var level_arg = new int[2];

        // When the stage is found, it is marked clear and reported for level_clear with 0,
        // level_clear_boss with difficulty 1, and the daily mission_success for the Normal dungeon
        // type.
        var stage = StageManager.instance.FinedStageAllGroup((int)StartLevel_Info.recordStageInfo.Index);
        if (stage != null)
        {
            stage.isClear = true;

            // ThemeDungeonStageUpdate
            level_arg[0] = (int)StartLevel_Info.recordStageInfo.Index;
            level_arg[1] = 0;
            yield return StartCoroutine(QuestManager.instance.Coroutine_UpdateQuestProgress(Quest_Task.eType.level_clear, level_arg));

            level_arg[0] = (int)StartLevel_Info.recordStageInfo.Index;
            level_arg[1] = 1;  // Difficulty
            yield return StartCoroutine(QuestManager.instance.Coroutine_UpdateQuestProgress(Quest_Task.eType.level_clear_boss, level_arg));
        
            level_arg[0] = 1;
            level_arg[1] = (int)QuestDungeonManager.DungeonType.Normal;
            yield return StartCoroutine(QuestManager.instance.Coroutine_UpdateDailyQuestProgress(Quest_Task.eType.mission_success, level_arg));
        }

        // Mission success and mission try count one each whether or not the stage was found.
        level_arg[0] = 1;
        level_arg[1] = 0; yield return StartCoroutine(QuestManager.instance.Coroutine_UpdateQuestProgress(Quest_Task.eType.mission_success, level_arg)); // Chapter(Mission)_Success
        level_arg[0] = 1;
        level_arg[1] = 0; yield return StartCoroutine(QuestManager.instance.Coroutine_UpdateQuestProgress(Quest_Task.eType.mission_try, level_arg)); // Chapter(Mission)_Try
        level_arg[0] = 1;
        level_arg[1] = (int)QuestDungeonManager.DungeonType.Normal;
        yield return StartCoroutine(QuestManager.instance.Coroutine_UpdateDailyQuestProgress(Quest_Task.eType.mission_try, level_arg));

        // Each destroyed-object entry sends its key and count; for example, an entry (501, 3)
        // sends {501, 3} as obj_destroy.
        if (0 < EndLevel_Info.objectDestroyList.Count)
        {
            foreach (var item in EndLevel_Info.objectDestroyList)
            {
                level_arg[0] = (int)item.Key;
                level_arg[1] = (int)item.Value;
                yield return StartCoroutine(QuestManager.instance.Coroutine_UpdateQuestProgress(Quest_Task.eType.obj_destroy, level_arg));
            }
        }

        if (0 < EndLevel_Info.monsterKillList.Count)
        {
            // Monster kills are sent the same way, key and count per entry, as npc_kill.
            foreach (var item in EndLevel_Info.monsterKillList)
            {
                level_arg[0] = (int)item.Key;
                level_arg[1] = (int)item.Value;
                yield return StartCoroutine(QuestManager.instance.Coroutine_UpdateQuestProgress(Quest_Task.eType.npc_kill, level_arg));
            }
        }
    }

    /// <summary>
    /// Coroutine_RoundEndFail_QuestUpdate.
    /// </summary>
    /// <returns></returns>
    public IEnumerator Coroutine_RoundEndFail_QuestUpdate()
    {
        // Mirrors the clear version without stage-clear updates: it counts one mission fail and
        // one try, both in regular and Normal daily quests, then reports destroyed objects and
        // kills.
        var level_arg = new int[2];

        level_arg[0] = 1;
        level_arg[1] = 0; yield return StartCoroutine(QuestManager.instance.Coroutine_UpdateQuestProgress(Quest_Task.eType.mission_fail, level_arg)); // Chapter(Mission)_Failed
        level_arg[0] = 1;
        level_arg[1] = 0; yield return StartCoroutine(QuestManager.instance.Coroutine_UpdateQuestProgress(Quest_Task.eType.mission_try, level_arg)); // Chapter(Mission)_Try
        level_arg[0] = 1;
        level_arg[1] = (int)QuestDungeonManager.DungeonType.Normal;
        yield return StartCoroutine(QuestManager.instance.Coroutine_UpdateDailyQuestProgress(Quest_Task.eType.mission_try, level_arg));
        level_arg[0] = 1;
        level_arg[1] = (int)QuestDungeonManager.DungeonType.Normal;
        yield return StartCoroutine(QuestManager.instance.Coroutine_UpdateDailyQuestProgress(Quest_Task.eType.mission_fail, level_arg));

        if (0 < EndLevel_Info.objectDestroyList.Count)
        {
            foreach (var item in EndLevel_Info.objectDestroyList)
            {
                level_arg[0] = (int)item.Key;
                level_arg[1] = (int)item.Value;
                yield return StartCoroutine(QuestManager.instance.Coroutine_UpdateQuestProgress(Quest_Task.eType.obj_destroy, level_arg));
            }
        }

        if (0 < EndLevel_Info.monsterKillList.Count)
        {
            foreach (var item in EndLevel_Info.monsterKillList)
            {
                level_arg[0] = (int)item.Key;
                level_arg[1] = (int)item.Value;
                yield return StartCoroutine(QuestManager.instance.Coroutine_UpdateQuestProgress(Quest_Task.eType.npc_kill, level_arg));
            }
        }
    }

}
