/*
 * Runs one event-mission level as a chain of Unity coroutines. Coroutine_StartLevel places the
 * party avatar, runs a one-time tutorial and the opening skills, then starts
 * Coroutine_UpdateLevel. That loop checks every frame for player death or a cleared level design
 * and then hands off to Coroutine_EndLevel. On success, the end path reports the round with
 * Coroutine_RoundEndClear, shows the event-coin gain it derived and leaves when the reward panel
 * calls back. On failure, a resurrection panel either reports the round with
 * Coroutine_RoundEndFail and leaves, or restarts the update loop. Per-round data moves between
 * these steps through StartLevel_Info, EndLevel_Info and Reward_Coin_Count.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using GameKernel;


/// <summary>
/// The state, type, result, playtime and levelDesignManager members used below are inherited from
/// Level; the overrides set state to StartLevel, InLevel and EndLevel in that order as the round
/// advances.
/// </summary>
public class Level_EventMission : Level
{
    /// <summary>
    /// The player avatar is placed at this transform's position and rotation; if it is unassigned,
    /// the level start stops before anything is spawned.
    /// </summary>
    public Transform startPoint = null;
    /// <summary>
    /// Activated only the first time the player ever enters this level type, as tracked by the
    /// event history key checked in Coroutine_StartLevel.
    /// </summary>
    [SerializeField] private LevelObject tutorialStartLevelObject = null;
    /// <summary>
    /// Holds one entry per party slot below Four, rebuilt by Coroutine_UpdateHeroStatus; entries
    /// start with zero gained experience and are overwritten for heroes that earned experience.
    /// </summary>
    private List<levelup_character_info> m_listLevelUp = new List<levelup_character_info>();
    /// <summary>
    /// Difference between the server's remaining event coin and the locally stored count, set only
    /// by Coroutine_RoundEndClear and read when the reward panel is shown.
    /// </summary>
    private int Reward_Coin_Count = 0;


	public Level_EventMission() : base() {}

	/// <summary>
	/// Each early yield break leaves the level without an avatar, camera target or update loop, so
	/// the round never proceeds past this point.
	/// </summary>
	protected override IEnumerator Coroutine_StartLevel ()
	{
		state    = eState.StartLevel;
		type     = eType.EventMission;
		
		playtime = 0.0f;

        // Guild and service points are reset here so that Coroutine_ShowNoticeMessage only shows
        // points earned in this round.
        StartLevel_Info.getGuildPoint = 0;
		StartLevel_Info.getServicePoint = 0;
        StartLevel_Info.resurrectionCount = 0;
		
		if ( null == startPoint )
		{
			Debug.LogWarning ("startPoint is null!!!");
			yield break;
		}
		
		// The leader slot must exist and be filled; the avatar is created from the whole party,
		// but the start is aborted without a leader.
		Slot_Play_Hero_Info slot = SceneState_Level.instance.playerPartyInfo.GetSlot (GameData_Party_Info.eSlot.Leader);
		
		if ( null == slot )
		{
			yield break;
		}
		
		if ( slot.isEmpty )
		{
			yield break;
		}
		
		
		// The party collection is copied into a list only so it can be passed as an array to
		// CreatePlayer.
		List<Play_Hero_Info> listPlayHeroInfo = new List<Play_Hero_Info> ();
		
		foreach ( Play_Hero_Info playHeroInfo in SceneState_Level.instance.playerPartyInfo.playHeroInfos )
		{
			listPlayHeroInfo.Add (playHeroInfo);
		}
		
		SceneState_Level.instance.mainPanel.SetAlpha_GameUI(1.0f);
		// The avatar is created under the level object root and then moved to startPoint, so the
		// camera target set afterwards points at the placed avatar.
		AvatarManager.instance.CreatePlayer (listPlayHeroInfo.ToArray (), new AvatarController_Player (), Level.instance.levelObjectRoot.transform, "Prefabs/Avatar/Units/Player");
		
		AvatarManager.instance.avatarPlayer.transform.position	= startPoint.position;
		AvatarManager.instance.avatarPlayer.transform.rotation	= startPoint.rotation;
		
        SceneState_Level.instance.mainCameraController.targetAvatar = AvatarManager.instance.avatarPlayer;
        SceneState_Level.instance.mainCameraController.SetView(GameOption.cameraMode);

        // The key is saved before the tutorial object is activated, so the tutorial is marked as
        // seen even if the level is left while it runs.
        if (!Document.GetClass<EventManager>().HasHistory("PikunTutorial"))
        {
            Document.GetClass<EventManager>().SaveEventKey("PikunTutorial");

            if (null != tutorialStartLevelObject)
            {
                tutorialStartLevelObject.Activate();
                // Activating the tutorial is expected to pause the level; this wait holds the
                // start sequence until the pause is cleared.
                while (Level.instance.pause)
                {
                    yield return new WaitForEndOfFrame();
                }
            }
        }
        if (null == tutorialStartLevelObject)
        {
            tutorialStartLevelObject = null;
        }

		SceneState_Level.instance.mainPanel.levelNoticePanel.titleNoticeText.text = SceneState_Level.instance.stageInfo.Name;
        
        // Both the player panel and the scene's level-start flag must be set before any skill is
        // cast; the loop re-checks them once per frame.
        while (!SceneState_Level.instance.mainPanel.playerPanel.isStarted || !SceneState_Level.instance.isLevelStart)
        {
            yield return new WaitForEndOfFrame();
        }
		
        // The leader skill is cast first, and the string comparison on the current state name
        // holds the start sequence until the avatar leaves its "Skill" state.
        AvatarManager.instance.avatarPlayer.CastSkill (Avatar.eSkillSlot.LeaderSkill);
        while (AvatarManager.instance.avatarPlayer.stateCurrent.ToString() == "Skill")
        {
            yield return new WaitForEndOfFrame();
        }

        #region 시작시 장착스킬 사용
        // The secure values are converted to plain ints so the whole start-skill list can be
        // handed to CreateSpawnSkillEffect at once.
        List<int> listStartSkill = new List<int>();
       foreach (SecureInt index in  StartLevel_Info.startSkillList )
        {
            listStartSkill.Add(index);
        }
        AvatarManager.instance.avatarPlayer.formula.CreateSpawnSkillEffect(listStartSkill);

        // Team deck skills are cast one at a time on the player itself, each waiting until the
        // previous cast leaves the "Skill" state; a null list skips them all.
        if (AvatarManager.instance.avatarPlayer.formula.currentStatus.playHeroInfo.teamDeckSkills != null)
        {
            foreach (SecureInt teamDeckSkill in AvatarManager.instance.avatarPlayer.formula.currentStatus.playHeroInfo.teamDeckSkills)
            {
                AvatarManager.instance.avatarPlayer.CastSkill(teamDeckSkill.Value, AvatarManager.instance.avatarPlayer);
                while (AvatarManager.instance.avatarPlayer.stateCurrent.ToString() == "Skill")
                {
                    yield return new WaitForEndOfFrame();
                }
            }
        }
        #endregion

        // Spawning only starts after every opening skill has finished, so enemies from the level
        // design never appear during the opening casts.
        levelDesignManager.StartLevel (SceneState_Level.instance.stageInfo.LevelDesignName);
		
		// The update loop is started as a separate coroutine, and this start coroutine ends right
		// after the two calls below.
		StartCoroutine (Coroutine_UpdateLevel ());

        // The same call is made at round end with the two flags reversed (false, true), so this
        // call with (true, false) marks the start of the game.
        StartCoroutine(Player_Info.instance.Coroutine_HeroOptionValue(StartLevel_Info.gameNo, "M", StartLevel_Info.game_start_time, true, false));
	}

    /// <summary>
    /// Each notice waits 0.3 seconds before the next so the slides do not start on the same frame;
    /// a zero point value skips its slide and delay.
    /// </summary>
    private IEnumerator Coroutine_ShowNoticeMessage()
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

        // The quest notice is shown only when the quest manager's completed count has risen above
        // the count recorded before the round.
        if (StartLevel_Info.preQuestCompleteCount < QuestManager.instance.QuestCompleteCount)
        {
            PanelRoot.Show<UIPanel_Message_Notice_Slide>().ShowLocaleString("Level.Window.QuestCompleteOK");
        }
    }

    /// <summary>
    /// Entered only from Coroutine_UpdateLevel after result is set; any result other than Success
    /// or Fail falls through both branches and does nothing.
    /// </summary>
    protected override IEnumerator Coroutine_EndLevel ()
	{
		state = eState.EndLevel;
		
		// The finale starts at 30% game speed and returns to full speed over one second of the
		// loop.
		float finaleTime      = 1.0f;
		float finaleTimeScale = 0.3f;
		
		float waitGoLobbyTime = 1.0f;
		
		if ( result == eResult.Success )
		{
			VibrateFacade.VibrateNotify ();
            SceneState_Level.instance.mainPanel.SetAlpha_GameUI(0.0f);

            AudioManager.instance.Stop(AudioManager.eAudioType.BackgroundMusic);
			SceneState_Level.instance.mainCameraController.InterpolationView (CameraController2.eMode.FinaleSuccess);
			
			bool isPlaySound = false;
			
			// Time.timeScale is global, so it is set back to exactly 1.0 after the loop; otherwise
			// the rest of the game would keep running slowed.
			Time.timeScale = finaleTimeScale;
			
			// Each frame raises the time scale linearly with the factor; for example, a factor of
			// 0.5 gives 0.3 + 0.7 × 0.5 = 0.65.
			foreach ( float factor in Loops.LinearFactor (finaleTime, 1.0f ) )
			{
				// The victory sound plays once, on the first frame whose factor exceeds 0.1, and
				// the flag stops it from repeating.
				if ( factor > 0.1f && false == isPlaySound )
				{
					isPlaySound = true;
					AudioManager.instance.PlayOneShot (AudioManager.eAudioType.BackgroundMusic, "victory");
				}
				
				Time.timeScale = finaleTimeScale + (1.0f - finaleTimeScale) * factor;
				
				yield return new WaitForEndOfFrame ();
			}
			
			Time.timeScale = 1.0f;

            AvatarManager.instance.avatarPlayer.LookAt(Camera.main.transform.position);
			AvatarManager.instance.avatarPlayer.Cheer ();
						
			// The integer form of Random.Range excludes its upper bound, so this gives 1 or 2 and
			// builds a key such as "HeroComment.Player.MissionSuccess2." followed by the hero's
			// Sex value.
			int			iRandom = Random.Range (0, 2) + 1;
			
			AudioManager.instance.Play (AudioManager.eAudioType.HeroComment, "HeroComment.Player.MissionSuccess" + iRandom.ToString () + "." +AvatarManager.instance.avatarPlayer.formula.currentStatus.playHeroInfo.recordHeroInfo.Sex);
			
			// The channel and chat panels are hidden only when present, so the clear panel shows
			// alone.
			if ( PanelRoot.Contains<UIPanel_SelectChannel>() )
				PanelRoot.Hide<UIPanel_SelectChannel>();

            if (PanelRoot.Contains<UIPanel_Chatting>())
                PanelRoot.Hide<UIPanel_Chatting>();
			
			// The clear panel stays up until it reports isDone, and then it is hidden before the
			// server report.
			PanelRoot.Show<UIPanel_Level_Clear>();
			
			while ( false == PanelRoot.Get<UIPanel_Level_Clear>().isDone )
			{
				yield return new WaitForEndOfFrame ();
			}
			
			PanelRoot.Hide<UIPanel_Level_Clear>();

			// A clear records no taken gold, unlike the fail branch below, which copies the
			// avatar's gold.
			EndLevel_Info.takeGold = 0;
			
            // The round-end report must finish first because it sets Reward_Coin_Count and the
            // guild and service points that the notice and reward panel read next.
            yield return StartCoroutine(Coroutine_RoundEndClear());

            StartCoroutine(Player_Info.instance.Coroutine_HeroOptionValue(StartLevel_Info.gameNo, "M", StartLevel_Info.game_start_time, false, true));
            StartCoroutine(Coroutine_ShowNoticeMessage());

            AvatarManager.instance.avatarPlayer.Cheer();

            // The reward panel shows the coin gain computed by the report; if the report returned
            // an error, the value is whatever was last stored, which is zero if no report in this
            // instance has succeeded.
            PanelRoot.Show<UIPanel_TowerReward>().SetEventCoin(Reward_Coin_Count);
            // Leaving the level on success depends on this callback; nothing else in this branch
            // loads another scene.
            PanelRoot.Get<UIPanel_TowerReward>()._onExitcallBack = RewardExit;

            StartLevel_Info.resurrectionCount = 0;
		}
		else if ( result == eResult.Fail )
		{
            int iRandom = Random.Range(0, 2) + 1;
            AudioManager.instance.Play(AudioManager.eAudioType.HeroComment, "HeroComment.Player.MissionFail" + iRandom.ToString() + "." + AvatarManager.instance.avatarPlayer.formula.currentStatus.playHeroInfo.recordHeroInfo.Sex);
			
			SceneState_Level.instance.mainCameraController.InterpolationView (CameraController2.eMode.FinaleFail);
			SceneState_Level.instance.mainPanel.SetAlpha_GameUI(0.0f);
			// The fail camera and hidden UI are held for one second before the resurrection panel
			// appears.
			yield return new WaitForSeconds (waitGoLobbyTime);
			
			if ( PanelRoot.Contains<UIPanel_SelectChannel>() )
				PanelRoot.Hide<UIPanel_SelectChannel>();

            if (PanelRoot.Contains<UIPanel_Chatting>())
                PanelRoot.Hide<UIPanel_Chatting>();
			
            PanelRoot.Show<UIPanel_Level_Resurrection>();


            while (!PanelRoot.Get<UIPanel_Level_Resurrection>().isDone)
			{
				yield return new WaitForEndOfFrame ();
			}

            // When the panel returns Resurrection_Yes, the round is reported as failed and the
            // game returns to character select; any other result resumes play in place.
            if (PanelRoot.Get<UIPanel_Level_Resurrection>().result == UIPanel_Level_Resurrection.eResult.Resurrection_Yes)
            {
                // Unlike a clear, a failed round records the gold the avatar holds as taken gold.
                EndLevel_Info.takeGold = (int)AvatarManager.instance.avatarPlayer.formula.gold;
				
                yield return StartCoroutine(Coroutine_RoundEndFail());

                StartCoroutine(Coroutine_ShowNoticeMessage());
                StartCoroutine(Player_Info.instance.Coroutine_HeroOptionValue(StartLevel_Info.gameNo, "M", StartLevel_Info.game_start_time, false, true));

                PanelRoot.Show<UIPanel_Level_Fail>();		
				
                while ( false == PanelRoot.Get<UIPanel_Level_Fail>().isDone )
                {
                    yield return new WaitForEndOfFrame ();
                }
				
				PanelRoot.Show<UIPanel_Fade>();
				// The scene load waits for the 0.2-second fade-out to finish so the switch happens
				// behind a full fade.
				yield return StartCoroutine (PanelRoot.Get<UIPanel_Fade>().Coroutine_FadeOut (0.2f));
				
				LevelFacade.LoadLevel ("Character_select");
                StartLevel_Info.resurrectionCount = 0;
            }
            else
            {
                // The camera returns to the player's option mode from the fail finale view, and
                // the game UI is made visible again before the loop restarts.
                SceneState_Level.instance.mainCameraController.InterpolationView(GameOption.cameraMode);

                SceneState_Level.instance.mainPanel.SetAlpha_GameUI(1.0f);

                // The player was revived, so the update loop is started again from the defeat branch.
                StartCoroutine(Coroutine_UpdateLevel());
            }

            
        }
	}

    /// <summary>
    /// Assigned as the reward panel's exit callback, so closing the reward panel leads to the fade
    /// and scene change.
    /// </summary>
    private void RewardExit()
    {
        StartCoroutine(Coroutine_exitNow());
    }
	
	/// <summary>
	/// The death check runs before the clear check, so if both become true on the same frame the
	/// round ends as a Fail.
	/// </summary>
	protected override IEnumerator Coroutine_UpdateLevel ()
	{
		state = eState.InLevel;
		
		while ( true )
		{
	        // Playtime grows by the frame delta on each pass and is later truncated to whole
	        // seconds for the server, for example 83.7 becomes 83.
	        playtime += Time.deltaTime;
			
			if ( AvatarManager.instance.avatarPlayer.formula.isDead )
			{
				result = eResult.Fail;
				break;
			}
			
			if ( levelDesignManager.currentLevelDesign.isClear )
			{
				result = eResult.Success;
                // Remaining enemies are killed before the end sequence so nothing acts during the
                // slowed finale.
                AvatarManager.instance.KillEnemyAll();
				break;
			}
			
			yield return new WaitForEndOfFrame ();
		}
		
		// The end coroutine is started separately; if play resumes after a failed round,
		// Coroutine_EndLevel starts this loop again.
		StartCoroutine (Coroutine_EndLevel ());
	}

    //레벨업매니저
    public IEnumerator Coroutine_UpdateHeroStatus()
    {
        // The party baseline is rebuilt on every call, so entries from an earlier call never
        // remain.
        m_listLevelUp.Clear();

        foreach (KeyValuePair<Player_Info.ePartySlot, HeroInfo> item in Player_Info.instance.CurrentPartyList)
        {
            // Only party slots ordered before Four in the slot enum are included in the baseline
            // list.
            if (item.Key < Player_Info.ePartySlot.Four)
            {
                levelup_character_info Info = new levelup_character_info();
                Info.char_no = item.Value.char_no;
                Info.char_index = (int)item.Value.recordHeroInfo.Index;
                Info.add_exp = 0;
                Info.char_exp_s = item.Value.exp;
                Info.char_exp_e = item.Value.exp;
                Info.char_level_s = item.Value.lv;
                Info.char_level_e = item.Value.lv;
                m_listLevelUp.Add(Info);
            }
        }

        // This second list holds only heroes whose takeExp is non-zero and is the only list sent
        // to the server.
        List<levelup_character_info> listLevelUp = new List<levelup_character_info>();
        foreach (Formula_Status formulaStatus in AvatarManager.instance.avatarPlayer.formula.statuses)
        {
            if (formulaStatus.takeExp == 0)
            {
                continue;
            }

            levelup_character_info levelUpInfo = new levelup_character_info();
            levelUpInfo.char_no = formulaStatus.playHeroInfo.char_no;
            levelUpInfo.char_index = (int)formulaStatus.playHeroInfo.recordHeroInfo.Index;
            levelUpInfo.add_exp = formulaStatus.takeExp;

            levelUpInfo.char_exp_s = formulaStatus.startExp;
            levelUpInfo.char_exp_e = formulaStatus.exp;
            levelUpInfo.char_level_s = formulaStatus.startLevel;
            levelUpInfo.char_level_e = formulaStatus.level;
            listLevelUp.Add(levelUpInfo);
        }

        // With no experience gained by any hero, neither the server call nor the local level
        // update happens.
        if (0 == listLevelUp.Count)
        {
            yield break;
        }

        WebServiceFacade<Game> webFacade = new WebServiceFacade<Game>();
        webFacade.Service.EShdValue = CryptoFacade._header;

        i_character_levelexp_u input = new i_character_levelexp_u();
        input.i_game_no = StartLevel_Info.gameNo;
        input.i_user_no = Player_Info.instance.User_no;
        input.i_char_list = listLevelUp.ToArray();

        // The request is encrypted and sent through the raw game procedure call; the coroutine
        // yields until the reply sets async.Value.
        CoroutineExention.Coroutine<o_character_levelexp_u> async = CryptoFacade.EncryptCallServiceEx<o_character_levelexp_u, i_character_levelexp_u, Game>(
                                                                                                        webFacade,
                                                                                                        webFacade.Service.P_CHARACTER_LEVELEXP_U,
                                                                                                        webFacade.Service.BeginSP_CALL_RAW_GAME,
                                                                                                        webFacade.Service.EndSP_CALL_RAW_GAME,
                                                                                                        input);
        yield return async.coroutine;
        o_character_levelexp_u output = async.Value;
        if (0 != output.o_result )
        {
            // This result code is not treated as a failure: the code continues to the local level
            // and experience update as if the result were zero.
            if (220180004 == output.o_result)
            {
                //캐릭터 경험치 변화가 없습니다.
            }
            else
            {
                yield return RootScript.HandleLogicErrorWebService<o_character_levelexp_u>(output);
                yield break;
            }
        }

        // Level and experience from each sent entry are copied onto the player's hero, and the
        // matching baseline entry receives the same before-and-after values.
        foreach (levelup_character_info item in listLevelUp)
        {
            HeroInfo heroInfo = Player_Info.instance.FindHero(item.char_no);
            if (null != heroInfo)
            {
                if (heroInfo.char_no == item.char_no)
                {
                    heroInfo.lv = item.char_level_e;
                    heroInfo.exp = item.char_exp_e;
                }

                // Entries are matched by char_no, and only the first match is updated.
                foreach (levelup_character_info info in m_listLevelUp)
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

            // Level achievement quests are updated only for heroes with a transcend step of zero;
            // classes 1 to 6 map to lv_achieve_1 to lv_achieve_6 with arguments {ending level, 1},
            // and any other class updates nothing.
            if (null != heroInfo && (int)heroInfo.transcend_Step == 0)
            {
                switch (heroInfo.Class)
                {
                    case 1:
                        yield return RootScript.StartRootCoroutine(QuestManager.instance.Coroutine_UpdateQuestProgress(Quest_Task.eType.lv_achieve_1, new int[2] { item.char_level_e, 1 }));
                        break;
                    case 2:
                        yield return RootScript.StartRootCoroutine(QuestManager.instance.Coroutine_UpdateQuestProgress(Quest_Task.eType.lv_achieve_2, new int[2] { item.char_level_e, 1 }));
                        break;
                    case 3:
                        yield return RootScript.StartRootCoroutine(QuestManager.instance.Coroutine_UpdateQuestProgress(Quest_Task.eType.lv_achieve_3, new int[2] { item.char_level_e, 1 }));
                        break;
                    case 4:
                        yield return RootScript.StartRootCoroutine(QuestManager.instance.Coroutine_UpdateQuestProgress(Quest_Task.eType.lv_achieve_4, new int[2] { item.char_level_e, 1 }));
                        break;
                    case 5:
                        yield return RootScript.StartRootCoroutine(QuestManager.instance.Coroutine_UpdateQuestProgress(Quest_Task.eType.lv_achieve_5, new int[2] { item.char_level_e, 1 }));
                        break;
                    case 6:
                        yield return RootScript.StartRootCoroutine(QuestManager.instance.Coroutine_UpdateQuestProgress(Quest_Task.eType.lv_achieve_6, new int[2] { item.char_level_e, 1 }));
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Sends the cleared round to the server, then stores the returned event coin and guild scores
    /// locally; on a non-zero result it hands the output to the error handler and changes no local
    /// value.
    /// </summary>
    public IEnumerator Coroutine_RoundEndClear()
    {
        // The platform service update runs before the hash is read, so the hash comes from the
        // updated state.
        yield return RootScript.StartRootCoroutine(PlatformService.instance.Coroutine_UpdateXignCode());

        WebServiceFacade<Game> webFacade = new WebServiceFacade<Game>();
        webFacade.Service.EShdValue = CryptoFacade._header;
        string hash = PlatformService.instance.GetXignCodeHash(CryptoFacade.XcSeed);

        i_game_event_dungeon_round_end input = new i_game_event_dungeon_round_end();
        input.i_group_no = 116;
        input.i_game_no = StartLevel_Info.gameNo;
        input.i_user_no = Player_Info.instance.User_no;
        // This field carries 1 here and 0 in Coroutine_RoundEndFail; together with the field
        // order, it is the only difference between the two requests.
        input.i_cleared_stage = 1;
        input.i_mission_index = (int)StartLevel_Info.recordStageInfo.Index;
        input.xhash = hash;
        input.i_revival_cnt = (sbyte)StartLevel_Info.resurrectionCount;
        // The auto-battle and auto-skill options are sent as 0 or 1 flags, not as counts.
        input.i_auto_battle_cnt = GameOption.autoBattle ? (sbyte)1 : (sbyte)0;
        input.i_auto_skill_cnt = GameOption.autoSkill ? (sbyte)1 : (sbyte)0;
        input.i_play_real_sec = (int)playtime;
        input.i_money = (int)Player_Info.instance.Gold;
        input.i_play_coin = Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.Mission).Current;

        CoroutineExention.Coroutine<o_game_event_dungeon_round_end> arEncrypt = CryptoFacade.EncryptCallServiceEx<o_game_event_dungeon_round_end, i_game_event_dungeon_round_end, Game>(
                                                                                                            webFacade,
                                                                                                            webFacade.Service.P_GAME_EVENT_DUNGEON_ROUND_END,
                                                                                                            webFacade.Service.BeginSP_CALL_RAW_GAME,
                                                                                                            webFacade.Service.EndSP_CALL_RAW_GAME,
                                                                                                            input);

        yield return arEncrypt.coroutine;
        o_game_event_dungeon_round_end output = arEncrypt.Value;

        if (0 != output.o_result)
        {
            // For this one result code, the local event dungeon info is cleared before the normal
            // error handling; both paths then stop without updating coins or scores.
            if (output.o_result == 102250002)
            {
                Player_Info.instance.EventDungeonInfo.Clear();
                yield return RootScript.HandleLogicErrorWebService<o_game_event_dungeon_round_end>(output);
            }
            else
                yield return RootScript.HandleLogicErrorWebService<o_game_event_dungeon_round_end>(output);

            yield break;
        }

        DebugEditor.Log("Player_Info.instance.EventDungeonInfo.coin = " + Player_Info.instance.EventDungeonInfo.coin + "     output.o_remain_event_coin " + output.o_remain_event_coin);

        // The gain must be computed before the stored coin is overwritten on the next statement;
        // for example, 40 stored and 55 returned gives 15.
        Reward_Coin_Count = output.o_remain_event_coin - Player_Info.instance.EventDungeonInfo.coin;


        Player_Info.instance.EventDungeonInfo.coin = output.o_remain_event_coin;

        // Guild data changes only when the server flags a score change and the player has guild
        // info.
        if (output.o_is_changed_score == 1)
        {
            if (GuildManager.instance.MyGuildInfo != null)
            {
                GuildManager.instance.MyGuildInfo.guild_Point = output.o_after_clan_score;
                GuildUserinfo guildUserInfo = GuildManager.instance.FindGuildUser(Player_Info.instance.User_no);
                if (guildUserInfo != null)
                {
                    // Both point gains are differences from the previous values; the service point
                    // uses the stored loyalty before it is overwritten, for example 100 stored and
                    // 130 returned gives 30.
                    StartLevel_Info.getGuildPoint = (int)(output.o_after_clan_score - output.o_before_clan_score);
                    StartLevel_Info.getServicePoint = (int)(output.o_cur_loyalty - guildUserInfo.loyalty);
                    guildUserInfo.score = output.o_cur_score;
                    guildUserInfo.loyalty = output.o_cur_loyalty;
                }
            }
        }        
    }


    /// <summary>
    /// Reports a failed round with the same request and local guild handling as the clear report,
    /// but it sets no coin gain and has no special-case result code.
    /// </summary>
    public IEnumerator Coroutine_RoundEndFail()
    {
        yield return RootScript.StartRootCoroutine(PlatformService.instance.Coroutine_UpdateXignCode());

        WebServiceFacade<Game> webFacade = new WebServiceFacade<Game>();
        webFacade.Service.EShdValue = CryptoFacade._header;
        string hash = PlatformService.instance.GetXignCodeHash(CryptoFacade.XcSeed);

        i_game_event_dungeon_round_end input = new i_game_event_dungeon_round_end();
        input.i_group_no = 116;
        input.i_play_coin = Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.Mission).Current;
        input.i_money = (int)Player_Info.instance.Gold;
        input.i_mission_index = (int)StartLevel_Info.recordStageInfo.Index;
        input.i_game_no = StartLevel_Info.gameNo;
        input.i_user_no = Player_Info.instance.User_no;
        input.i_cleared_stage = 0;
        input.xhash = hash;
        input.i_revival_cnt = (sbyte)StartLevel_Info.resurrectionCount;
        input.i_auto_battle_cnt = GameOption.autoBattle ? (sbyte)1 : (sbyte)0;
        input.i_auto_skill_cnt = GameOption.autoSkill ? (sbyte)1 : (sbyte)0;
        input.i_play_real_sec = (int)playtime;

        CoroutineExention.Coroutine<o_game_event_dungeon_round_end> arEncrypt = CryptoFacade.EncryptCallServiceEx<o_game_event_dungeon_round_end, i_game_event_dungeon_round_end, Game>(
                                                                                                                webFacade,
                                                                                                                webFacade.Service.P_GAME_EVENT_DUNGEON_ROUND_END,
                                                                                                                webFacade.Service.BeginSP_CALL_RAW_GAME,
                                                                                                                webFacade.Service.EndSP_CALL_RAW_GAME,
                                                                                                                input);

        yield return arEncrypt.coroutine;
        o_game_event_dungeon_round_end output = arEncrypt.Value;

        if (0 != output.o_result)
        {
            yield return RootScript.HandleLogicErrorWebService<o_game_event_dungeon_round_end>(output);
            yield break;
        }


        // The stored event coin is replaced with the server's remaining value, and no gain is
        // computed on failure.
        Player_Info.instance.EventDungeonInfo.coin = output.o_remain_event_coin;

        if (output.o_is_changed_score == 1)
        {
            if (GuildManager.instance.MyGuildInfo != null)
            {
                GuildManager.instance.MyGuildInfo.guild_Point = output.o_after_clan_score;
                GuildUserinfo guildUserInfo = GuildManager.instance.FindGuildUser(Player_Info.instance.User_no);
                if (guildUserInfo != null)
                {
                    StartLevel_Info.getGuildPoint = (int)(output.o_after_clan_score - output.o_before_clan_score);
                    StartLevel_Info.getServicePoint = (int)(output.o_cur_loyalty - guildUserInfo.loyalty);
                    guildUserInfo.score = output.o_cur_score;
                    guildUserInfo.loyalty = output.o_cur_loyalty;
                }
            }
        }
    }

    /// <summary>
    /// Does the same as RewardExit: both start the fade-out and the load of character select.
    /// </summary>
    private void exitNow()
    {
        StartCoroutine(Coroutine_exitNow());
    }

    /// <summary>
    /// The fade panel is shown and fully faded before the scene load so the switch is hidden.
    /// </summary>
    public IEnumerator Coroutine_exitNow()
    {
        PanelRoot.Show<UIPanel_Fade>();
        yield return StartCoroutine(PanelRoot.Get<UIPanel_Fade>().Coroutine_FadeOut(0.2f));

        LevelFacade.LoadLevel("Character_select");
    }

	// 이벤트 던전 보상정보
	public IEnumerator Coroutine_RequestRoundReward()
	{
        // Requests this round's reward, updates local gold, heroes or runes based on the first
        // rewarded entry, and then rebuilds Reward_Info from both the rewarded and candidate
        // lists.
        yield return RootScript.StartRootCoroutine(PlatformService.instance.Coroutine_UpdateXignCode());
		string hash = PlatformService.instance.GetXignCodeHash (CryptoFacade.XcSeed);

		WebServiceFacade<Game> webFacade = new WebServiceFacade<Game>();
		webFacade.Service.EShdValue = CryptoFacade._header;

		i_game_round_reward_v19 input	= new i_game_round_reward_v19();
		input.i_mission_index			= (int)StartLevel_Info.recordStageInfo.Index;
		input.i_game_no					= StartLevel_Info.gameNo;
		input.i_user_no					= Player_Info.instance.User_no;
		input.xhash						= hash;
		
		CoroutineExention.Coroutine<o_game_round_reward_v19> arEncrypt = CryptoFacade.EncryptCallServiceEx<o_game_round_reward_v19, i_game_round_reward_v19, Game>(
			webFacade,
			webFacade.Service.P_GAME_PIG_ROUND_REWARD,
			webFacade.Service.BeginSP_CALL_RAW_GAME,
			webFacade.Service.EndSP_CALL_RAW_GAME,
			input);
		
		yield return arEncrypt.coroutine;
		
		o_game_round_reward_v19 output = arEncrypt.Value;
		
		if ( 0 != output.o_result )
		{	
            yield return RootScript.HandleLogicErrorWebService<o_game_round_reward_v19>(output);
			yield break;
		}

		// Only the first rewarded entry drives the local state update; the remaining entries are
		// only copied into Reward_Info below.
		UserResult rewardInfo = output.o_mission_reward.rewarded_list[0];
		
		// Type 1 sets gold from the server's current money, type 2 creates a hero from the hero
		// table record, and type 3 adds a rune; any other type changes no local state.
		if(rewardInfo.type == 1)
		{
			Player_Info.instance.Gold = (uint)output.o_db.o_cur_money;
		}
		else if(rewardInfo.type == 2)
		{
            // The reward value is used as the hero table index; if no record exists, no hero is
            // created and the flow continues to the reward list.
            Record_Hero_Info recordHeroInfo = GameKernel.GameDatabase.FindRecord("Table_Hero_Info", rewardInfo.value) as Record_Hero_Info;
            if (recordHeroInfo != null)
            {
                CreateHeroDesc desc = new CreateHeroDesc();
                desc.Clear();
                desc.char_no = output.o_db.o_char_no;
                desc.char_index = rewardInfo.value;
                desc.char_level = 1;

                HeroInfo newHero = Player_Info.instance.CreateHeroInfo(desc);

                // A failed hero creation shows an error and stops before Reward_Info is reset, so
                // the earlier reward lists stay in place.
                if (null == newHero)
                {
                    PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString("Error.client.HeroReward");
                    yield break;
                }

                // The new hero is flagged as new and given its event buff skill before its
                // illustration is updated by index.
                newHero.new_hero = true;

                newHero.event_skill = Player_Info.instance.Buff_UI_Mgr.GetEventHeroBuffSKill(newHero.index);

                yield return StartCoroutine(Player_Info.instance.Coroutine_UpdateIllust(new int[1] { desc.char_index }));
            }
		}
        else if (rewardInfo.type == 3)
        {
            // The server's current rune count is passed along with the rune index, and only a
            // non-null result is flagged as new.
            RuneInfo newRune = Player_Info.instance.InsertRuneList(rewardInfo.value, output.o_db.o_cur_rune_count);

            if (newRune != null)
                newRune.newRune = true;
        }

        // Reward_Info is cleared before both lists are inserted, so the lists hold only this
        // round's rewards.
        Reward_Info.instance.Reset();

		// Each server reward entry is copied field by field, and its numeric type is cast to the
		// reward type enum.
		foreach (UserResult item in output.o_mission_reward.rewarded_list)
		{
			Candidate_RewardItem rewardItem = new Candidate_RewardItem();
			rewardItem.index = item.index;
			rewardItem.type = (Candidate_RewardItem.eRewardType)item.type;
			rewardItem.value = item.value;

            Reward_Info.instance.InsertRewardItemList(rewardItem.index, rewardItem);
		}

        foreach (UserResult item in output.o_mission_reward.candidate_list)
        {
            Candidate_RewardItem rewardItem = new Candidate_RewardItem();
            rewardItem.index = item.index;
            rewardItem.type = (Candidate_RewardItem.eRewardType)item.type;
            rewardItem.value = item.value;

			Reward_Info.instance.InsertCandidateRewardItemList(rewardItem.index, rewardItem);
        }

	}

    /// <summary>
    /// One shared argument array is reused for every quest update, so each call must set the
    /// entries it needs before it yields.
    /// </summary>
    public IEnumerator Coroutine_RoundEndClear_QuestUpdate()
    {
        int[] arg = new int[2];

        // Stage-specific quests and the daily mission success update run only when the stage index
        // is found in a stage group; the general mission updates below run in every case.
        StageManager.Stage stage = StageManager.instance.FinedStageAllGroup((int)StartLevel_Info.recordStageInfo.Index);
        if (null != stage)
        {
            stage.isClear = true;

			// Each update is awaited before the next starts, so all quest progress calls run
			// strictly in sequence.
			arg[0] = (int)StartLevel_Info.recordStageInfo.Index;	arg[1] = 0;			yield return StartCoroutine(QuestManager.instance.Coroutine_UpdateQuestProgress(Quest_Task.eType.level_clear, arg));				// 레벨 클리어 [번호]를 완료 1회
			arg[0] = (int)StartLevel_Info.recordStageInfo.Index;	arg[1] = 1;			yield return StartCoroutine(QuestManager.instance.Coroutine_UpdateQuestProgress(Quest_Task.eType.level_clear_boss, arg));			// 레벨 클리어 [번호]의 보스웨이브를 완료 (직업상관없음) // 인덱스 이상

			arg[0] = 1;											arg[1] = 0;			yield return StartCoroutine(QuestManager.instance.Coroutine_UpdateDailyQuestProgress(Quest_Task.eType.mission_success, arg));	// 일간 : 게임플레이 : 미션
		}

		arg[0] = 1;												arg[1] = 0;			yield return StartCoroutine(QuestManager.instance.Coroutine_UpdateQuestProgress(Quest_Task.eType.mission_success, arg));				// 게임플레이 : 미션
		arg[0] = 1;												arg[1] = 0;			yield return StartCoroutine(QuestManager.instance.Coroutine_UpdateQuestProgress(Quest_Task.eType.mission_try, arg));					// 게임플레이 : 일반던전 도전
		arg[0] = 1;												arg[1] = 0;			yield return StartCoroutine(QuestManager.instance.Coroutine_UpdateDailyQuestProgress(Quest_Task.eType.mission_try, arg));			// 게임플레이 : 일반던전 도전

		// These calls set only arg[0]; arg[1] keeps the 0 written on the line above, so each
		// difficulty quest receives {1, 0}.
		switch(Player_Info.instance.difficulty)
		{
		case Player_Info.eDificulty.eEasy:
			{
																						arg[0] = 1;			yield return StartCoroutine(QuestManager.instance.Coroutine_UpdateQuestProgress(Quest_Task.eType.mission_success_easy, arg));		// 게임플레이 : 이지미션
			}
			break;
		case Player_Info.eDificulty.eNormal:
			{
																						arg[0] = 1;			yield return StartCoroutine(QuestManager.instance.Coroutine_UpdateQuestProgress(Quest_Task.eType.mission_success_nomal, arg));		// 게임플레이 : 노말미션
			}
			break;
		case Player_Info.eDificulty.eHard:
			{
																						arg[0] = 1;			yield return StartCoroutine(QuestManager.instance.Coroutine_UpdateQuestProgress(Quest_Task.eType.mission_success_hard, arg));		// 게임플레이 : 하드미션
			}
			break;
		}
		
		// The destroyed-object and monster-kill maps are passed as (key, count) pairs, one quest
		// update per entry.
		if(0 < EndLevel_Info.objectDestroyList.Count)
		{
			foreach(KeyValuePair<int, int> item in EndLevel_Info.objectDestroyList)
			{
				arg[0] = item.Key;	arg[1] = item.Value;	yield return StartCoroutine(QuestManager.instance.Coroutine_UpdateQuestProgress(Quest_Task.eType.obj_destroy, arg));		// 오브제 드랍률 몬스터 파괴 횟수
			}
		}
		
		if(0 < EndLevel_Info.monsterKillList.Count)
		{
			foreach(KeyValuePair<int, int> item in EndLevel_Info.monsterKillList)
			{
				arg[0] = item.Key;	arg[1] = item.Value;	yield return StartCoroutine(QuestManager.instance.Coroutine_UpdateQuestProgress(Quest_Task.eType.npc_kill, arg));		// NPC 킬 갯수
			}
		}
        yield break;
    }

    /// <summary>
    /// Applies the failure counterpart of the clear quest updates: fail and try counters for both
    /// normal and daily quests, then the same object and kill counts, with no stage or difficulty
    /// updates.
    /// </summary>
    public IEnumerator Coroutine_RoundEndFail_QuestUpdate()
    {
        int[] arg = new int[2];

        {
			// Each counter is advanced by 1, and the argument array is rewritten before every
			// call.
			arg[0] = 1;												arg[1] = 0;			yield return StartCoroutine(QuestManager.instance.Coroutine_UpdateQuestProgress(Quest_Task.eType.mission_fail, arg));				// 게임플레이 : 미션
			arg[0] = 1;												arg[1] = 0;			yield return StartCoroutine(QuestManager.instance.Coroutine_UpdateQuestProgress(Quest_Task.eType.mission_try, arg));					// 게임플레이 : 일반던전 도전
			arg[0] = 1;												arg[1] = 0;			yield return StartCoroutine(QuestManager.instance.Coroutine_UpdateDailyQuestProgress(Quest_Task.eType.mission_try, arg));			// 일간 : 일반던전 도전
			arg[0] = 1;												arg[1] = 0;			yield return StartCoroutine(QuestManager.instance.Coroutine_UpdateDailyQuestProgress(Quest_Task.eType.mission_fail, arg));			// 일간 : 게임플레이 : 미션 실패
		}

        // Empty maps skip their loops, so a round with no kills or destroyed objects sends only
        // the four counter updates.
        if (0 < EndLevel_Info.objectDestroyList.Count)
        {
            foreach(KeyValuePair<int, int> item in EndLevel_Info.objectDestroyList)
            {
				arg[0] = item.Key;	arg[1] = item.Value;	yield return StartCoroutine(QuestManager.instance.Coroutine_UpdateQuestProgress(Quest_Task.eType.obj_destroy, arg));		// 오브제 드랍률 몬스터 파괴 횟수
            }
        }

        if (0 < EndLevel_Info.monsterKillList.Count)
        {
			foreach(KeyValuePair<int, int> item in EndLevel_Info.monsterKillList)
			{
				arg[0] = item.Key;	arg[1] = item.Value;	yield return StartCoroutine(QuestManager.instance.Coroutine_UpdateQuestProgress(Quest_Task.eType.npc_kill, arg));		// NPC 킬 갯수
			}
        }
    }
}
