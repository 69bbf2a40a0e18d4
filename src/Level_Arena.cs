using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using GameKernel;

// Main arena game code
public class Level_Arena : Level
{
	public Transform partySpawnPoint_Leader;
	public Transform partySpawnPoint_Party_1;
	public Transform partySpawnPoint_Party_2;

	public Transform enemySpawnPoint_Leader;
	public Transform enemySpawnPoint_Party_1;
	public Transform enemySpawnPoint_Party_2;

	[SerializeField] LevelObject tutorialStartLevelObject;

	public List<Avatar> partyHeroList { get; protected set; }
	public List<Avatar> enemyHeroList { get; protected set; }
	public float realPlayingTime { get; protected set; }

	protected bool isUseTimeOutBuff = false;

	// StartLevel - Level's entry coroutine, spawns all characters
	protected override IEnumerator Coroutine_StartLevel()
	{
		Camera.main.clearFlags = CameraClearFlags.SolidColor;
		Camera.main.backgroundColor = Color.black;

		state = eState.StartLevel;
		type = eType.Arena;

		// Defines the playing time. As the arena proceeds, check the 'playtime' field and subtracts it.
		playtime = ArenaTimeLimit;

		// Checks how long the arena proceeded. Generally it's same with (180 - playtime).
		realPlayingTime = 0.0f;

		// Checks the amount of acquired prestige points
		StartLevel_Info.getGuildPoint = 0;

		// Checks the amount of acquired honorary points
		StartLevel_Info.getServicePoint = 0;

		partyHeroList = new List<Avatar>();
		enemyHeroList = new List<Avatar>();

		// Spawning needs the level scene state, so this waits frame by frame until it exists.
		while (null == SceneState_Level.instance)
			yield return new WaitForEndOfFrame();

		// Spawns player's party's leader
		Slot_Play_Hero_Info info = SceneState_Level.instance.playerPartyInfo.GetSlot(GameData_Party_Info.eSlot.Leader);
		// Only the leader gets the player controller and the true flag; the two members are driven
		// by the arena unit controller.
		Avatar avatar = AvatarManager.instance.CreateArenaPlayer(info.playHeroInfo,
																 new AvatarController_Player(),
																 Level.instance.levelObjectRoot.transform,
																 true);
        if (null != avatar)
        {
            // spawns player's avatar to 'Arena_PVP_...' transform's location
            avatar.transform.position = partySpawnPoint_Leader.position;
            avatar.transform.rotation = partySpawnPoint_Leader.rotation;

            partyHeroList.Add(avatar);

            // camera setting
			SceneState_Level.instance.mainCameraController.moveSpeed = 0.25f;
            SceneState_Level.instance.mainCameraController.targetAvatar = avatar;
            SceneState_Level.instance.mainCameraController.SetView(GameOption.cameraMode);

            // Shows player mark in top of the head
			avatar.ShowPlayerMark(true);

            // sound setting
            AudioManager.instance.targetObject = avatar.gameObject;
        }

		// Spawns player party's member
		info = SceneState_Level.instance.playerPartyInfo.GetSlot(GameData_Party_Info.eSlot.Party_1);
		avatar = AvatarManager.instance.CreateArenaPlayer(info.playHeroInfo,
			                                              new AvatarController_ArenaUnit(),
														  Level.instance.levelObjectRoot.transform,
														  false);
		if (null != avatar)
		{
			// spawn player's avatar to 'Arena_PVP_...' transform's location
			avatar.transform.position = partySpawnPoint_Party_1.position;
			avatar.transform.rotation = partySpawnPoint_Party_1.rotation;

			partyHeroList.Add(avatar);
		}

		info = SceneState_Level.instance.playerPartyInfo.GetSlot(GameData_Party_Info.eSlot.Party_2);
		avatar = AvatarManager.instance.CreateArenaPlayer(info.playHeroInfo,
														  new AvatarController_ArenaUnit(),
														  Level.instance.levelObjectRoot.transform,
														  false);
		if (null != avatar)
		{
			// spawn player's avatar to 'Arena_PVP_...' transform's location
			avatar.transform.position = partySpawnPoint_Party_2.position;
			avatar.transform.rotation = partySpawnPoint_Party_2.rotation;

			partyHeroList.Add(avatar);
		}

		// Distance change Camera setting
		SceneState_Level.instance.mainCameraController.SetAutoDistanceChange(true, -2f, 15f, 1f, 8f, partyHeroList);

		// Spawns enemy party's leader
		info = SceneState_Level.instance.enemyPartyInfo.GetSlot(GameData_Party_Info.eSlot.Leader);
		avatar = AvatarManager.instance.CreateArenaUnit(info.playHeroInfo,
														Avatar.eGroup.Enemy,
														new AvatarController_ArenaUnit(),
														Level.instance.levelObjectRoot.transform,
														false);
		if (null != avatar)
		{
			// spawns enemy's avatar to 'Arena_PVP_...' transform's location
			avatar.transform.position = enemySpawnPoint_Leader.position;
			avatar.transform.rotation = enemySpawnPoint_Leader.rotation;

			enemyHeroList.Add(avatar);

			// The enemy leader is registered for other systems and followed by the sub camera.
			AvatarManager.instance.avatarEnemyLeader = avatar;
			SceneState_Level.instance.subCameraController.targetAvatar = avatar;
			SceneState_Level.instance.subCameraController.SetView(0);
		}

		// Spawns enemy party's member
		info = SceneState_Level.instance.enemyPartyInfo.GetSlot(GameData_Party_Info.eSlot.Party_1);
		avatar = AvatarManager.instance.CreateArenaUnit(info.playHeroInfo,
														Avatar.eGroup.Enemy,
														new AvatarController_ArenaUnit(),
														Level.instance.levelObjectRoot.transform,
														false);
		if (null != avatar)
		{
			// spawns enemy's avatar to 'Arena_PVP_...' transform's location
			avatar.transform.position = enemySpawnPoint_Party_1.position;
			avatar.transform.rotation = enemySpawnPoint_Party_1.rotation;

			enemyHeroList.Add(avatar);
		}

		info = SceneState_Level.instance.enemyPartyInfo.GetSlot(GameData_Party_Info.eSlot.Party_2);
		avatar = AvatarManager.instance.CreateArenaUnit(info.playHeroInfo,
														Avatar.eGroup.Enemy,
														new AvatarController_ArenaUnit(),
														Level.instance.levelObjectRoot.transform,
														false);
		if (null != avatar)
		{
			// spawns enemy's avatar to 'Arena_PVP_...' transform's location
			avatar.transform.position = enemySpawnPoint_Party_2.position;
			avatar.transform.rotation = enemySpawnPoint_Party_2.rotation;

			enemyHeroList.Add(avatar);
		}

		// Interface turn off until level is loading
		SceneState_Level.instance.mainPanel.SetAlpha_GameUI(0.0f);

		// Tutorial
		if (!GameKernel.Document.GetClass<EventManager>().HasHistory("ArenaTutorial"))
		{
			// The key is saved before the tutorial runs, so the tutorial is shown at most once
			// even if the match is left part way through.
			GameKernel.Document.GetClass<EventManager>().SaveEventKey("ArenaTutorial");
			if (null != tutorialStartLevelObject)
			{
				tutorialStartLevelObject.Activate();
				// Start-up waits here while the tutorial object keeps the level paused, so
				// spawning is finished before the tutorial runs.
				while (Level.instance.pause)
					yield return new WaitForEndOfFrame();
			}
		}

		if (null == tutorialStartLevelObject)
			tutorialStartLevelObject = null;

		// Game play UI turns on..
		while (!SceneState_Level.instance.mainPanel.playerPanel.isStarted || !SceneState_Level.instance.isLevelStart)
			yield return new WaitForEndOfFrame();

		// Showing 'Arena_Intro' panel
		PanelRoot.Show<UIPanel_Level_ArenaIntro>();

		// After 'Arena_Intro' panel coroutine ends, arena will begin.
		// Until than, wait in frame state.
		while (!PanelRoot.Get<UIPanel_Level_ArenaIntro>().isDone)
			yield return new WaitForEndOfFrame();

        // Sets timeout alert color
        SceneState_Level.instance.mainPanel.levelNoticePanel.UseTimeOutAlert(0.99f, 10f, Color.red, Color.white);

		// The update loop starts only after the intro panel reports isDone, so the clock does not
		// run during the intro.
		StartCoroutine(Coroutine_UpdateLevel());
		StartCoroutine(Player_Info.instance.Coroutine_HeroOptionValue(ArenaManager.instance.Arena_no,
																	  "A",
																	  StartLevel_Info.game_start_time,
																	  true,
																	  false));
	}

	// UpdateLevel - At the arena schedule, checks whether game's loser is decided
	//                           Also, reduce 'playtime' or remove dead unit from the list
	protected override IEnumerator Coroutine_UpdateLevel()
	{
		state = eState.InLevel;

        // party units' position setting
		foreach (Avatar avatarParty in partyHeroList)
		{
			// Each unit walks 10 units ahead along its facing so both sides advance out of their
			// spawn points when the match starts.
			Vector3 vDestination = avatarParty.transform.position + avatarParty.transform.forward * 10f;

            // The idle state is set before Move so the move command starts from a known state.
            avatarParty.avatarController.SetState("acs_idle");
			avatarParty.avatarController.Move(vDestination);
		}

        // enemy units' position setting
		foreach (Avatar enemyAvatar in enemyHeroList)
		{
			Vector3 vDestination = enemyAvatar.transform.position + enemyAvatar.transform.forward * 10f;

            enemyAvatar.avatarController.SetState("acs_idle");
            enemyAvatar.avatarController.Move(vDestination);
		}

		// Runs once per frame until one side is empty; the loop has no time limit, so a match only
		// ends on a wipe-out and reaching zero time just triggers the buff.
		while (true)
		{
			playtime -= Time.deltaTime;
			realPlayingTime += Time.deltaTime;

			// Enemy units who are in party list get dead
			// Player will win when every enemy units are dead
			for (int i = enemyHeroList.Count - 1; i >= 0; i--)
			{
				if (enemyHeroList[i].formula.isDead)
					enemyHeroList.RemoveAt(i);
			}

			// Enemies are checked before the party, so if both sides are wiped out in the same
			// frame the result is Success.
			if (enemyHeroList.Count == 0)
			{
				result = eResult.Success;
				break;
			}

			// Player units who are in party list get dead
			// Player will lose when every player units are dead
			for (int i = partyHeroList.Count - 1; i >= 0; i--)
			{
				if (partyHeroList[i].formula.isDead)
				{
					// Hero change when player's one of party members get dead
					if(partyHeroList[i] == SceneState_Level.instance.mainCameraController.targetAvatar)
					{
						UIPanel_Level_Player panelLevelPlayer = GameObject.FindObjectOfType<UIPanel_Level_Player>() as UIPanel_Level_Player;
						if (null != panelLevelPlayer)
						{
							panelLevelPlayer.AutoHeroChange();
						}
					}

					partyHeroList.RemoveAt(i);
				}
			}

			if (partyHeroList.Count == 0)
			{
				result = eResult.Fail;
				break;
			}

			// playtime is clamped at zero, so the count-down display stays at 0 while the fight
			// goes on.
			if (playtime <= 0f)
			{
				playtime = 0f;

				// When time runs out, apply the time-out buff to every unit once
				if (!isUseTimeOutBuff)
				{
					isUseTimeOutBuff = true;
					TimeOutFormulaEffects();
				}
			}

			yield return new WaitForEndOfFrame();
		}
		StartCoroutine(Coroutine_EndLevel());
	}

	// Show notice messages. Called in 'Win' or 'Lose'
	IEnumerator Coroutine_ShowNoticeMessage()
	{
		if(StartLevel_Info.getGuildPoint != 0)
		{
			PanelRoot.Show<UIPanel_Message_GuildPoint_Slide>().ShowMessage(StartLevel_Info.getGuildPoint, null, false);
			yield return new WaitForSeconds(0.3f);
		}
		if(StartLevel_Info.getServicePoint != 0)
		{
			PanelRoot.Show<UIPanel_Message_ServicePoint_Slide>().ShowMessage(StartLevel_Info.getServicePoint, null, false);
			yield return new WaitForSeconds(0.3f);
		}
		// quest complete notice
		if (StartLevel_Info.preQuestCompleteCount < QuestManager.instance.QuestCompleteCount)
		{
			PanelRoot.Show<UIPanel_Message_Notice_Slide>().ShowLocaleString("Level.Window.QuestCompleteOK", null, false);
		}

	}

	// After game ends, decides player party's win or lose, and per each, set ending notices
	protected override IEnumerator Coroutine_EndLevel()
	{
		state = eState.EndLevel;

		float finaleTime = 2.0f;
		float finaleTimeScale = 0.3f;

		if (result == eResult.Success)
		{
            VibrateFacade.VibrateNotify(2f);
			AudioManager.instance.Stop(0);
			SceneState_Level.instance.mainCameraController.InterpolationView(1);
			SceneState_Level.instance.mainPanel.SetAlpha_GameUI(0.0f);

			bool isPlaySound = false;

			// With finaleTime 2 and scale 0.3, time goes from 0.3x back up to 1x as factor rises
			// from 0 to 1. For example, factor 0.5 gives 0.3 + 0.7 * 0.5 = 0.65. The victory sound
			// plays once, the first time factor passes 0.1.
			Time.timeScale = finaleTimeScale;
			foreach (float factor in Loops.LinearFactor(finaleTime, 1.0f))
			{
				if (factor > 0.1f && !isPlaySound)
				{
					isPlaySound = true;
					AudioManager.instance.PlayOneShot(0, "victory");
				}
				Time.timeScale = finaleTimeScale + (1.0f - finaleTimeScale) * factor;
				yield return new WaitForEndOfFrame();
			}
			// The scale is set exactly to 1 after the loop, so play does not stay slowed by the
			// last step.
			Time.timeScale = 1.0f;

			// Units in my party cheer. All it does is an animation
			foreach(Avatar avatar in partyHeroList)
			{
				avatar.LookAt(Camera.main.transform.position);
				avatar.Cheer();
			}

			// Refresh level info
			EndLevel_Info.Clear();

			// Acquire gold
			EndLevel_Info.takeGold = (int)AvatarManager.instance.avatarPlayer.formula.gold;

			// Calculates the ranking points to be shown in the next window
			bool upper = ArenaManager.instance.EnemyUserInfo.o_target_rank_point > (int)Player_Info.instance.Arena_rank_point ? true : false;
			int takeRankingPoint = RankingManager.instance.GetTakeRankPoint(true, upper);

            // Beaten enemies count. Using variable not in server but locally
            int wincount = Player_Info.instance.Arena_win_cnt_acc+1;
			// Honor points, variable for caculating amount of points will be print in next window
			int TakeHonorPoint = 0;
			int TakeAddHonorPoint = 0;
			int takeTotalHonorPoint = RankingManager.instance.GetTakeHonorPoint(wincount, out TakeHonorPoint, out TakeAddHonorPoint);

            // quest progress update
            yield return StartCoroutine(Coroutine_RoundEndClear_QuestUpdate());

			// Round ending message sends and receives
			yield return StartCoroutine(ArenaManager.instance.Coroutine_P_ARENA_ROUND_END_U(true,
																						    takeRankingPoint,
																						    takeTotalHonorPoint,
																						    (int)realPlayingTime));
            // The notices run without being awaited, so they play over the result panel; each
            // point slide is followed by a 0.3 second gap.
            StartCoroutine(Coroutine_ShowNoticeMessage());

			if(PanelRoot.Contains<UIPanel_SelectChannel>())
				PanelRoot.Hide<UIPanel_SelectChannel>();

			if(PanelRoot.Contains<UIPanel_Chatting>())
				PanelRoot.Hide<UIPanel_Chatting>();

			StartCoroutine(Player_Info.instance.Coroutine_HeroOptionValue(ArenaManager.instance.Arena_no,
																	  "A",
																	  StartLevel_Info.game_start_time,
																	  false,
																	  true));

            PanelRoot.Show<UIPanel_Level_Win>();
            // The panel is given Arena_win_cnt_acc as read after the round end message, not the
            // wincount computed above.
            PanelRoot.Get<UIPanel_Level_Win>().WinCount = Player_Info.instance.Arena_win_cnt_acc;
            PanelRoot.Get<UIPanel_Level_Win>().RankPt = (int)Player_Info.instance.Arena_rank_point;
			PanelRoot.Get<UIPanel_Level_Win>().TakeRankPt = takeRankingPoint;
			PanelRoot.Get<UIPanel_Level_Win>().UpdateRankPoint();
			PanelRoot.Get<UIPanel_Level_Win>().HonorPt = TakeHonorPoint;
			PanelRoot.Get<UIPanel_Level_Win>().SuccessiveBonus = TakeAddHonorPoint;

			while (!PanelRoot.Get<UIPanel_Level_Win>().isDone)
				yield return new WaitForEndOfFrame();

			CRMManager.instance.SetCrmLevel(CRMManager.E_CRM_TYPE.Arena, (int)(Player_Info.instance.Arena_win_count));

			PanelRoot.Show<UIPanel_Fade>();
			yield return StartCoroutine(PanelRoot.Get<UIPanel_Fade>().Coroutine_FadeOut(0.2f));

			LevelFacade.LoadLevel("Character_select");
		}
		else if (result == eResult.Fail)
		{
			SceneState_Level.instance.mainCameraController.InterpolationView(1);
			SceneState_Level.instance.mainPanel.SetAlpha_GameUI(0.0f);

            // quest progress update
            yield return StartCoroutine(Coroutine_RoundEndFail_QuestUpdate());

			// Refresh level info
			EndLevel_Info.Clear();

			// Acquire gold
			EndLevel_Info.takeGold = (int)AvatarManager.instance.avatarPlayer.formula.gold;

			// Calculates the ranking points to be shown in the next window
			bool upper = ArenaManager.instance.EnemyUserInfo.o_target_rank_point > (int)Player_Info.instance.Arena_rank_point ? true : false;
			int takeRankingPoint = RankingManager.instance.GetTakeRankPoint(false, upper);
			// The rank shown on the lose screen is worked out locally from the value before the
			// round end message plus takeRankingPoint. For example, 1000 + (-15) = 985.
			int rankingPoint = (int)Player_Info.instance.Arena_rank_point + takeRankingPoint;
            // The win count is read before the round end message, so the lose screen shows the
            // count from before this round.
            int saveWinCount = Player_Info.instance.Arena_win_cnt_acc;

            // Round ending message sends and receives
			yield return StartCoroutine(ArenaManager.instance.Coroutine_P_ARENA_ROUND_END_U(false,
																							takeRankingPoint,
																						    0,
																						    (int)realPlayingTime));
            StartCoroutine(Coroutine_ShowNoticeMessage());

			if(PanelRoot.Contains<UIPanel_SelectChannel>())
				PanelRoot.Hide<UIPanel_SelectChannel>();

			if(PanelRoot.Contains<UIPanel_Chatting>())
				PanelRoot.Hide<UIPanel_Chatting>();

			StartCoroutine(Player_Info.instance.Coroutine_HeroOptionValue(ArenaManager.instance.Arena_no,
																	  "A",
																	  StartLevel_Info.game_start_time,
																	  false,
																	  true));

            PanelRoot.Show<UIPanel_Level_Lose>();
            PanelRoot.Get<UIPanel_Level_Lose>().WinCount = saveWinCount;
            PanelRoot.Get<UIPanel_Level_Lose>().RankPt = rankingPoint;
            PanelRoot.Get<UIPanel_Level_Lose>().TakeRankPt = takeRankingPoint;

            while (!PanelRoot.Get<UIPanel_Level_Lose>().isDone)
				yield return new WaitForEndOfFrame();

            PanelRoot.Show<UIPanel_Fade>();
            yield return StartCoroutine(PanelRoot.Get<UIPanel_Fade>().Coroutine_FadeOut(0.2f));

            LevelFacade.LoadLevel("Character_select");
        }
		yield return 0;
	}

    public IEnumerator Coroutine_RoundEndClear_QuestUpdate()
    {
        // arena_success, daily_arena_success event

        int[] arg = new int[2] { 1, 0 };
        yield return StartCoroutine(QuestManager.instance.Coroutine_UpdateDailyQuestProgress(Quest_Task.eType.arena_success, arg));

        // arena_try, daily_arena_try event
        arg[0] = 1;
        yield return StartCoroutine(QuestManager.instance.Coroutine_UpdateDailyQuestProgress(Quest_Task.eType.arena_try, arg));
        // quest check
        arg[0] = 1;
        yield return StartCoroutine(QuestManager.instance.Coroutine_UpdateQuestProgress(Quest_Task.eType.arena_try, arg));
        arg[0] = 1;
        yield return StartCoroutine(QuestManager.instance.Coroutine_UpdateQuestProgress(Quest_Task.eType.arena_success, arg));
        // Reports the total victories including this one, because the stored counter is updated
        // only after the clear is processed.
        arg[0] = Player_Info.instance.Arena_win_cnt_acc + 1; // +1 : Because the acquisition is prior to the clear
        yield return StartCoroutine(QuestManager.instance.Coroutine_UpdateQuestProgress(Quest_Task.eType.arena_victory_count, arg));

    }
    public IEnumerator Coroutine_RoundEndFail_QuestUpdate()
    {
        int[] arg = new int[2] { 1, 0 };
        // quest check
        arg[0] = 1;
        yield return StartCoroutine(QuestManager.instance.Coroutine_UpdateQuestProgress(Quest_Task.eType.arena_try, arg));
        arg[0] = 1;
        yield return StartCoroutine(QuestManager.instance.Coroutine_UpdateQuestProgress(Quest_Task.eType.arena_fail, arg));

        // arena_try, daily_arena_try event

        arg[0] = 1;
        yield return StartCoroutine(QuestManager.instance.Coroutine_UpdateDailyQuestProgress(Quest_Task.eType.arena_try, arg));
        arg[0] = 1;
        yield return StartCoroutine(QuestManager.instance.Coroutine_UpdateDailyQuestProgress(Quest_Task.eType.arena_fail, arg));


    }

	/// <summary>
	/// Applies every effect of skill 2001 to every living unit on both sides; it does nothing if
	/// the record is missing. Only avatars still in the lists get it, because dead units were
	/// removed earlier in the same frame.
	/// </summary>
	protected void TimeOutFormulaEffects()
	{
        // Time-out buff skill id
		IRecord record = GameDatabase.FindRecord("Table_Skill_Info", 2001);
		if(record == null)
			return;
		Record_Skill_Info skill_record = record as Record_Skill_Info;
		foreach(Action_Info action in skill_record.ActionList)
		{
			foreach(Effect_Info info in action.EffectList)
			{
				foreach(Avatar avatar in partyHeroList)
					avatar.formula.CreateFormula_Effect(info, 0, avatar);
				foreach(Avatar avatar in enemyHeroList)
					avatar.formula.CreateFormula_Effect(info, 0, avatar);
			}
		}
	}
}
