/*
 * Runs a timed monster arena match, player party against enemy party, as a Level through three
 * chained coroutines. Coroutine_StartLevel waits for the level scene, places up to five player and
 * five enemy units at matching spawn transforms, waits for the UI and the intro panel, then starts
 * Coroutine_UpdateLevel. The update loop counts the clock down, drops dead units from
 * partyHeroList and enemyHeroList every frame, and stops when either list is empty. The same two
 * lists are read by the timeout effects and the victory motion. Coroutine_EndLevel then works out
 * rank and honor points, reports the round through ArenaManager, shows the win or lose panel and
 * loads the character select scene.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using GameKernel;
using UnityEngine;

public class Level_MonsterArena : Level
{
	/// <summary>
	/// Player slot Party_N is placed at partySpawnPoint_Party_N's position and rotation. Each of
	/// these must be set whenever that slot is filled, because it is dereferenced without a null
	/// check.
	/// </summary>
	public Transform partySpawnPoint_Party_1;
	public Transform partySpawnPoint_Party_2;
	public Transform partySpawnPoint_Party_3;
	public Transform partySpawnPoint_Party_4;
	public Transform partySpawnPoint_Party_5;
	/// <summary>
	/// Enemy counterparts of the party spawn points, matched to the enemy party's slots the same
	/// way.
	/// </summary>
	public Transform enemySpawnPoint_Party_1;
	public Transform enemySpawnPoint_Party_2;
	public Transform enemySpawnPoint_Party_3;
	public Transform enemySpawnPoint_Party_4;
	public Transform enemySpawnPoint_Party_5;
	/// <summary>
	/// Living player units; Coroutine_UpdateLevel removes dead ones, so an empty list means defeat.
	/// </summary>
	public List<Avatar> partyHeroList { get; protected set; }
	/// <summary>
	/// Living enemy units; an empty list after culling means victory.
	/// </summary>
	public List<Avatar> enemyHeroList { get; protected set; }
	/// <summary>
	/// Counts up with no limit, unlike playtime, which stops at zero; it is sent to the server
	/// truncated to whole seconds.
	/// </summary>
	public float realPlayingTime { get; protected set; }
	/// <summary>
	/// Set on the first frame the clock reaches zero so the timeout effects are applied at most
	/// once per match; nothing here resets it.
	/// </summary>
	protected bool isUseTimeOutBuff;

	protected override IEnumerator Coroutine_StartLevel()
	{
		Camera.main.clearFlags = CameraClearFlags.Skybox;
		Camera.main.backgroundColor = Color.black;

		// init
		state = eState.StartLevel;
		type = eType.MonsterArena;
		// The time limit in seconds. Reaching zero does not end the match; it only triggers
		// TimeOutFormulaEffects.
		playtime = 180f;
		realPlayingTime = 0f;

		// New lists on every start, so units from an earlier run are never carried over.
		partyHeroList = new List<Avatar>();
		enemyHeroList = new List<Avatar>();

		// Every spawn step below dereferences SceneState_Level.instance, so nothing can proceed
		// until it exists.
		while(null == SceneState_Level.instance)
			yield return new WaitForEndOfFrame();

		// Player parties
		{
			// Only the first player unit actually created becomes the camera and audio target. If
			// slot 1 is empty but slot 2 is filled, slot 2's unit gets the camera.
			bool setTargetOK = false;

			Avatar avatar = null;
			Slot_Play_Hero_Info monsterSlot = null;

			monsterSlot = SceneState_Level.instance.playerPartyInfo.GetMonsterSlot(GameData_Party_Info.eMonsterSlot.Party_1);
			if(monsterSlot != null) {
				// Only the Party_1 call passes true as the last argument; the other four slots
				// pass false.
				avatar = AvatarManager.instance.CreateArenaPlayer(monsterSlot.playHeroInfo, new AvatarController_ArenaUnit(), Level.instance.levelObjectRoot.transform, true);
				if(null != avatar) {
					avatar.transform.position = partySpawnPoint_Party_1.position;
					avatar.transform.rotation = partySpawnPoint_Party_1.rotation;
					partyHeroList.Add(avatar);
					if(false == setTargetOK) {
						SceneState_Level.instance.mainCameraController.moveSpeed = 0.25f;
						SceneState_Level.instance.mainCameraController.targetAvatar = avatar;
						SceneState_Level.instance.mainCameraController.SetView(GameOption.cameraMode);
						avatar.ShowPlayerMark(true);
						AudioManager.instance.targetObject = avatar.gameObject;
						setTargetOK = true;
					}
				}
			}

			monsterSlot = SceneState_Level.instance.playerPartyInfo.GetMonsterSlot(GameData_Party_Info.eMonsterSlot.Party_2);
			if(monsterSlot != null) {
				avatar = AvatarManager.instance.CreateArenaPlayer(monsterSlot.playHeroInfo, new AvatarController_ArenaUnit(), Level.instance.levelObjectRoot.transform, false);
				if(null != avatar) {
					avatar.transform.position = partySpawnPoint_Party_2.position;
					avatar.transform.rotation = partySpawnPoint_Party_2.rotation;
					partyHeroList.Add(avatar);
					if(false == setTargetOK) {
						SceneState_Level.instance.mainCameraController.moveSpeed = 0.25f;
						SceneState_Level.instance.mainCameraController.targetAvatar = avatar;
						SceneState_Level.instance.mainCameraController.SetView(GameOption.cameraMode);
						avatar.ShowPlayerMark(true);
						AudioManager.instance.targetObject = avatar.gameObject;
						setTargetOK = true;
					}
				}
			}

			monsterSlot = SceneState_Level.instance.playerPartyInfo.GetMonsterSlot(GameData_Party_Info.eMonsterSlot.Party_3);
			if(monsterSlot != null) {
				avatar = AvatarManager.instance.CreateArenaPlayer(monsterSlot.playHeroInfo, new AvatarController_ArenaUnit(), Level.instance.levelObjectRoot.transform, false);
				if(null != avatar) {
					avatar.transform.position = partySpawnPoint_Party_3.position;
					avatar.transform.rotation = partySpawnPoint_Party_3.rotation;
					partyHeroList.Add(avatar);
					if(false == setTargetOK) {
						SceneState_Level.instance.mainCameraController.moveSpeed = 0.25f;
						SceneState_Level.instance.mainCameraController.targetAvatar = avatar;
						SceneState_Level.instance.mainCameraController.SetView(GameOption.cameraMode);
						avatar.ShowPlayerMark(true);
						AudioManager.instance.targetObject = avatar.gameObject;
						setTargetOK = true;
					}
				}
			}

			monsterSlot = SceneState_Level.instance.playerPartyInfo.GetMonsterSlot(GameData_Party_Info.eMonsterSlot.Party_4);
			if(monsterSlot != null) {
				avatar = AvatarManager.instance.CreateArenaPlayer(monsterSlot.playHeroInfo, new AvatarController_ArenaUnit(), Level.instance.levelObjectRoot.transform, false);
				if(null != avatar) {
					avatar.transform.position = partySpawnPoint_Party_4.position;
					avatar.transform.rotation = partySpawnPoint_Party_4.rotation;
					partyHeroList.Add(avatar);
					if(false == setTargetOK) {
						SceneState_Level.instance.mainCameraController.moveSpeed = 0.25f;
						SceneState_Level.instance.mainCameraController.targetAvatar = avatar;
						SceneState_Level.instance.mainCameraController.SetView(GameOption.cameraMode);
						avatar.ShowPlayerMark(true);
						AudioManager.instance.targetObject = avatar.gameObject;
						setTargetOK = true;
					}
				}
			}

			monsterSlot = SceneState_Level.instance.playerPartyInfo.GetMonsterSlot(GameData_Party_Info.eMonsterSlot.Party_5);
			if(monsterSlot != null) {
				avatar = AvatarManager.instance.CreateArenaPlayer(monsterSlot.playHeroInfo, new AvatarController_ArenaUnit(), Level.instance.levelObjectRoot.transform, false);
				if(null != avatar) {
					avatar.transform.position = partySpawnPoint_Party_5.position;
					avatar.transform.rotation = partySpawnPoint_Party_5.rotation;
					partyHeroList.Add(avatar);
					if(false == setTargetOK) {
						SceneState_Level.instance.mainCameraController.moveSpeed = 0.25f;
						SceneState_Level.instance.mainCameraController.targetAvatar = avatar;
						SceneState_Level.instance.mainCameraController.SetView(GameOption.cameraMode);
						avatar.ShowPlayerMark(true);
						AudioManager.instance.targetObject = avatar.gameObject;
						setTargetOK = true;
					}
				}
			}

			// Runs after all five player slots are processed, so partyHeroList is complete when it
			// is handed to the camera.
			SceneState_Level.instance.mainCameraController.SetAutoDistanceChange(true, -2f, 15f, 1f, 8f, partyHeroList);
		}

		// Enemy parties
		{
			Avatar avatar = null;
			Slot_Play_Hero_Info monsterSlot = null;

			monsterSlot = SceneState_Level.instance.enemyPartyInfo.GetMonsterSlot(GameData_Party_Info.eMonsterSlot.Party_1);
			if(monsterSlot != null) {
				// Enemy units are created through CreateArenaUnit with the Enemy group, not
				// CreateArenaPlayer.
				avatar = AvatarManager.instance.CreateArenaUnit(monsterSlot.playHeroInfo, Avatar.eGroup.Enemy, new AvatarController_ArenaUnit(), Level.instance.levelObjectRoot.transform, false);
				if(null != avatar) {
					avatar.transform.position = enemySpawnPoint_Party_1.position;
					avatar.transform.rotation = enemySpawnPoint_Party_1.rotation;
					// Only slot 1's enemy becomes avatarEnemyLeader and the sub camera's target.
					// If that slot is empty or creation fails, neither is set here.
					enemyHeroList.Add(avatar);

					// 주목표
					AvatarManager.instance.avatarEnemyLeader = avatar;

					// 초점으로 따라가게 한다.
					SceneState_Level.instance.subCameraController.targetAvatar = avatar;
					SceneState_Level.instance.subCameraController.SetView(0);
				}
			}

			monsterSlot = SceneState_Level.instance.enemyPartyInfo.GetMonsterSlot(GameData_Party_Info.eMonsterSlot.Party_2);
			if(monsterSlot != null) {
				avatar = AvatarManager.instance.CreateArenaUnit(monsterSlot.playHeroInfo, Avatar.eGroup.Enemy, new AvatarController_ArenaUnit(), Level.instance.levelObjectRoot.transform, false);
				if(null != avatar) {
					avatar.transform.position = enemySpawnPoint_Party_2.position;
					avatar.transform.rotation = enemySpawnPoint_Party_2.rotation;
					enemyHeroList.Add(avatar);
				}
			}

			monsterSlot = SceneState_Level.instance.enemyPartyInfo.GetMonsterSlot(GameData_Party_Info.eMonsterSlot.Party_3);
			if(monsterSlot != null) {
				avatar = AvatarManager.instance.CreateArenaUnit(monsterSlot.playHeroInfo, Avatar.eGroup.Enemy, new AvatarController_ArenaUnit(), Level.instance.levelObjectRoot.transform, false);
				if(null != avatar) {
					avatar.transform.position = enemySpawnPoint_Party_3.position;
					avatar.transform.rotation = enemySpawnPoint_Party_3.rotation;
					enemyHeroList.Add(avatar);
				}
			}

			monsterSlot = SceneState_Level.instance.enemyPartyInfo.GetMonsterSlot(GameData_Party_Info.eMonsterSlot.Party_4);
			if(monsterSlot != null) {
				avatar = AvatarManager.instance.CreateArenaUnit(monsterSlot.playHeroInfo, Avatar.eGroup.Enemy, new AvatarController_ArenaUnit(), Level.instance.levelObjectRoot.transform, false);
				if(null != avatar) {
					avatar.transform.position = enemySpawnPoint_Party_4.position;
					avatar.transform.rotation = enemySpawnPoint_Party_4.rotation;
					enemyHeroList.Add(avatar);
				}
			}

			monsterSlot = SceneState_Level.instance.enemyPartyInfo.GetMonsterSlot(GameData_Party_Info.eMonsterSlot.Party_5);
			if(monsterSlot != null) {
				avatar = AvatarManager.instance.CreateArenaUnit(monsterSlot.playHeroInfo, Avatar.eGroup.Enemy, new AvatarController_ArenaUnit(), Level.instance.levelObjectRoot.transform, false);
				if(null != avatar) {
					avatar.transform.position = enemySpawnPoint_Party_5.position;
					avatar.transform.rotation = enemySpawnPoint_Party_5.rotation;
					enemyHeroList.Add(avatar);
				}
			}
		}

		// The game UI is set to zero alpha during the intro sequence.
		SceneState_Level.instance.mainPanel.SetAlpha_GameUI(0);

		// Both the player panel and the level-start flag must be ready before the intro is shown.
		while(false == SceneState_Level.instance.mainPanel.playerPanel.isStarted ||
		      false == SceneState_Level.instance.isLevelStart) {
			yield return new WaitForEndOfFrame();
		}

		// 인트로
		PanelRoot.Show<UIPanel_Level_ArenaIntro>();

		// Coroutine_UpdateLevel is not started until the intro finishes, so the clock does not run
		// and no unit moves during the intro.
		while(PanelRoot.Get<UIPanel_Level_ArenaIntro>().isDone == false) {
			yield return new WaitForEndOfFrame();
		}

		// 제한시간 임박 UX
		SceneState_Level.instance.mainPanel.levelNoticePanel.UseTimeOutAlert(0.99f, 10f, Color.red, Color.white);

		// 플레이, 조작 시작.
		StartCoroutine(Coroutine_UpdateLevel());

		// 설정 자동 저장.
		StartCoroutine(Player_Info.instance.Coroutine_HeroOptionValue(ArenaManager.instance.Arena_no,
																      "B",
																      StartLevel_Info.game_start_time,
																      true,
																      false));
	}

	/// <summary>
	/// Drives the match one frame at a time and records result before handing off to
	/// Coroutine_EndLevel.
	/// </summary>
	protected override IEnumerator Coroutine_UpdateLevel()
	{
		state = eState.InLevel;

		// 파티들 슬슬 자동 전진 대기.
		foreach(var avatarParty in partyHeroList) {
			// Each unit walks 5 units straight ahead of the direction its spawn point faces.
			Vector3 vDestination = avatarParty.transform.position + avatarParty.transform.forward * 5.0f;

			avatarParty.avatarController.SetState("acs_idle");
			avatarParty.avatarController.Move(vDestination);
		}
		foreach(var enemyAvatar in enemyHeroList) {
			Vector3 vDestination = enemyAvatar.transform.position + enemyAvatar.transform.forward * 5.0f;

			enemyAvatar.avatarController.SetState("acs_idle");
			enemyAvatar.avatarController.Move(vDestination);
		}

		// Per-frame order is: advance the clocks, cull enemies, check for a win, cull the party,
		// check for a loss, then check for timeout. Because enemies are checked first, if the last
		// units on both sides die in the same frame the result is Success.
		while(true)
		{
			// 시간 경과.
			playtime -= Time.deltaTime;
			realPlayingTime += Time.deltaTime;

			// 적군 딜리트
			for(int i = enemyHeroList.Count - 1; i >= 0; --i) {
				// The index runs backward so RemoveAt does not shift unvisited entries and skip
				// one.
				if(enemyHeroList[i].formula.isDead) {
					enemyHeroList.RemoveAt(i);
				}
			}

			// 승리 조건 확인.
			if(enemyHeroList.Count == 0) {
				result = eResult.Success;
				break;
			}

			// 파티원들 딜리트
			for(int partyHeroIndex = partyHeroList.Count - 1; partyHeroIndex >= 0; --partyHeroIndex) {
				if(partyHeroList[partyHeroIndex].formula.isDead) {
					// When the dead unit is the one the main camera follows, the player panel is
					// asked to switch heroes before the unit is removed from the list.
					if(partyHeroList[partyHeroIndex] == SceneState_Level.instance.mainCameraController.targetAvatar) {
						// FindObjectOfType searches the scene, so this cost is paid only when the
						// followed unit dies.
						UIPanel_Level_Player panelLevelPlayer = GameObject.FindObjectOfType<UIPanel_Level_Player>();
						if(null != panelLevelPlayer) {
							panelLevelPlayer.AutoHeroChange();
						}
					}
					partyHeroList.RemoveAt(partyHeroIndex);
				}
			}

			// 패배 조건 확인.
			if(partyHeroList.Count == 0) {
				result = eResult.Fail;
				break;
			}

			// 제한 시간을 넘는지 확인
			if(playtime <= 0) {
				// Clamped so playtime never goes negative; the loop keeps running until one side
				// is wiped out.
				playtime = 0;

				// 제한 시간 초과 시 한 번 수식 효과를 부여함.
				if(false == isUseTimeOutBuff) {
					isUseTimeOutBuff = true;
					TimeOutFormulaEffects();
				}
			}

			yield return new WaitForEndOfFrame();
		}

		// Reached only through one of the two breaks, so result is always Success or Fail here.
		StartCoroutine(Coroutine_EndLevel());
	}

	protected override IEnumerator Coroutine_EndLevel()
	{
		// Only the Success and Fail branches do anything; any other result falls through to the
		// final yield.
		state = Level.eState.EndLevel;

		// Level Result 일정 시간(2초간) Finale
		float finaleTime = 2f;
		// Slow-motion finale: the time scale is 0.3 + 0.7 × factor. For example, a factor of 0.5
		// gives 0.65.
		float finaleTimeScale = 0.3f;
		if(result == eResult.Success) {
			// 플레이 종료 진동
			VibrateFacade.VibrateNotify(2f);

			AudioManager.instance.Stop(0);
			SceneState_Level.instance.mainCameraController.InterpolationView(1);
			SceneState_Level.instance.mainPanel.SetAlpha_GameUI(0);

			bool isPlaySound = false;

			Time.timeScale = finaleTimeScale;
			foreach(float factor in Loops.LinearFactor(finaleTime, 1.0f)) {
				// The victory sound plays once, on the first step where factor exceeds 0.1.
				if(factor > 0.1f && isPlaySound == false) {
					isPlaySound = true;
					AudioManager.instance.PlayOneShot(0, "victory", true);
				}

				Time.timeScale = finaleTimeScale + (1.0f - finaleTimeScale) * factor;
				yield return new WaitForEndOfFrame();
			}

			// Restores normal speed whatever the last factor was.
			Time.timeScale = 1.0f;

			// 승리 모션
			foreach(Avatar avatar in partyHeroList) {
				// Only surviving party members face the camera and cheer, because dead ones were
				// removed from the list.
				avatar.LookAt(Camera.main.transform.position);
				avatar.Cheer();
			}

			// 스테이지 결과
			EndLevel_Info.Clear();
			// The gold figure comes from the player avatar's formula and is truncated to int.
			EndLevel_Info.takeGold = (int)AvatarManager.instance.avatarPlayer.formula.gold;

			// upper is true only when the opponent's target rank point is strictly higher. For
			// example, 1200 against 1000 gives true, and 1000 against 1000 gives false.
			bool upper = (ArenaManager.instance.MonsterEnemyUserInfo.o_target_rank_point > (int)Player_Info.instance.Monster_rank_point);
			int Success_TakeRankingPoint = RankingManager.instance.GetTakeRankPoint(true, upper);

			int TakeHonorPoint = 0;
			int TakeAddHonorPoint = 0;
			// Returns the total honor, which is sent to the server, and outputs its base and bonus
			// parts, which go to the win panel.
			int Success_TakeTotalHonorPoint = RankingManager.instance.GetTakeMonsterHonorPoint (1, out TakeHonorPoint, out TakeAddHonorPoint);

			// 퀘스트 업데이트
			yield return StartCoroutine(Coroutine_RoundEndClear_QuestUpdate());

			// preQuestCompleteCount is a count taken at level start, so the notice appears only if
			// quests were completed since then.
			if(StartLevel_Info.preQuestCompleteCount < QuestManager.instance.QuestCompleteCount) {
				PanelRoot.Show<UIPanel_Message_Notice_Slide>().ShowLocaleString("Level.Window.QuestCompleteOK");
			}

			// 서버에 업데이트
			// 결과는 클리어 된 상태로 보낸다.
			yield return StartCoroutine(ArenaManager.instance.Coroutine_P_MINOR_ARENA_ROUND_END_U(true, Success_TakeRankingPoint
				, Success_TakeTotalHonorPoint
				, (int)(realPlayingTime)));

			// 채널 UI 클리어 // 채팅 UI 클리어
			if (PanelRoot.Contains<UIPanel_SelectChannel>())
				PanelRoot.Hide<UIPanel_SelectChannel>();

			// Channel and chat panels are hidden only if present, before the result panel is
			// shown.
			if (PanelRoot.Contains<UIPanel_Chatting>())
				PanelRoot.Hide<UIPanel_Chatting>();

			// 설정 자동 저장.
			StartCoroutine(Player_Info.instance.Coroutine_HeroOptionValue(ArenaManager.instance.Monster_Arena_no, "B", StartLevel_Info.game_start_time,
																	      false,
																	      true));

			// The win panel is shown first and then filled in. UpdateRankPoint runs only after
			// MonsterRank_point and TakeRankPt are assigned, and the honor fields are set after
			// it.
			PanelRoot.Show<UIPanel_Level_Win> (); // 윈도우 표시
			PanelRoot.Get<UIPanel_Level_Win>().MonsterRank_point = (int)Player_Info.instance.Monster_rank_point;
			PanelRoot.Get<UIPanel_Level_Win>().TakeRankPt = Success_TakeRankingPoint;
			PanelRoot.Get<UIPanel_Level_Win>().UpdateRankPoint();
			PanelRoot.Get<UIPanel_Level_Win>().MonsterHonor_point = TakeHonorPoint;
			PanelRoot.Get<UIPanel_Level_Win>().SuccessiveBonus = TakeAddHonorPoint;
			// 윈도우 표시 이후 액션...
			while(PanelRoot.Get<UIPanel_Level_Win>().isDone == false) {
				yield return new WaitForEndOfFrame();
			}
			
			// 페이드 아웃.
			PanelRoot.Show<UIPanel_Fade>();
			// The fade must finish before the scene load, so the load happens behind a covered
			// screen.
			yield return StartCoroutine(PanelRoot.Get<UIPanel_Fade>().Coroutine_FadeOut(0.2f));

			LevelFacade.LoadLevel("Character_select");
		}
		else if(result == eResult.Fail) {
			// 실패 UX (자동 전환)

			SceneState_Level.instance.mainCameraController.InterpolationView(1);
			// Unlike the win branch, there is no slow-motion finale, sound or vibration here, and
			// the quest update runs before EndLevel_Info is filled.
			SceneState_Level.instance.mainPanel.SetAlpha_GameUI(0f);

			// 퀘스트 업데이트
			yield return StartCoroutine(Coroutine_RoundEndFail_QuestUpdate());

			if(StartLevel_Info.preQuestCompleteCount < QuestManager.instance.QuestCompleteCount) {
				PanelRoot.Show<UIPanel_Message_Notice_Slide>().ShowLocaleString("Level.Window.QuestCompleteOK");
			}

			// 스테이지 결과
			EndLevel_Info.Clear();
			EndLevel_Info.takeGold = (int)AvatarManager.instance.avatarPlayer.formula.gold;

			bool upper = (ArenaManager.instance.MonsterEnemyUserInfo.o_target_rank_point > (int)Player_Info.instance.Monster_rank_point);
			int Fail_TakeRankingPoint = RankingManager.instance.GetTakeRankPoint(false, upper);
			// The lose panel gets the current rank point plus the returned delta. For example,
			// 1000 with a returned 20 gives 1020. The server call in this branch sends 0 honor.
			int RankingPoint = (int)Player_Info.instance.Monster_rank_point + Fail_TakeRankingPoint;

			// 서버에 업데이트
			yield return StartCoroutine(ArenaManager.instance.Coroutine_P_MINOR_ARENA_ROUND_END_U(false, Fail_TakeRankingPoint, 0,
			  (int)(realPlayingTime)));

			// 채널 UI 클리어 // 채팅 UI 클리어
			if (PanelRoot.Contains<UIPanel_SelectChannel>())
				PanelRoot.Hide<UIPanel_SelectChannel>();

			if (PanelRoot.Contains<UIPanel_Chatting>())
				PanelRoot.Hide<UIPanel_Chatting>();

			// 설정 자동 저장.
			StartCoroutine(Player_Info.instance.Coroutine_HeroOptionValue(ArenaManager.instance.Monster_Arena_no,
				"B",StartLevel_Info.game_start_time,
				false,
				true));

			PanelRoot.Show<UIPanel_Level_Lose>();
			PanelRoot.Get<UIPanel_Level_Lose>().RankPt = RankingPoint;
			PanelRoot.Get<UIPanel_Level_Lose>().TakeRankPt = Fail_TakeRankingPoint;
			// 윈도우 표시 이후 액션...
			while (PanelRoot.Get<UIPanel_Level_Lose>().isDone == false)
			{
				yield return new WaitForEndOfFrame();
			}

			// 페이드 아웃.
			PanelRoot.Show<UIPanel_Fade>();
			// As in the win branch, the fade completes before Character_select is loaded.
			yield return StartCoroutine(PanelRoot.Get<UIPanel_Fade>().Coroutine_FadeOut(0.2f));

			LevelFacade.LoadLevel("Character_select");
		}

		// Final step reached after either branch, or directly when result is neither Success nor
		// Fail.
		yield return 0;
	}

	/// <summary>
	/// Ends on its first step with no effect, so the yield on it in Coroutine_EndLevel returns at
	/// once.
	/// </summary>
	public IEnumerator Coroutine_RoundEndClear_QuestUpdate()
	{
		yield break;
	}

	/// <summary>
	/// Ends at once in the same way for the lose branch.
	/// </summary>
	public IEnumerator Coroutine_RoundEndFail_QuestUpdate()
	{
		yield break;
	}

	/// <summary>
	/// Looks up skill record 2001 in Table_Skill_Info and, if it exists, applies every effect of
	/// every one of its actions to each unit still in either list. If the record is missing, the
	/// method returns and no unit is affected.
	/// </summary>
	protected void TimeOutFormulaEffects() {
		// '시간 경과로 인한 효과'에 해당하는 수식을 찾는다.
		int actionBoosterFormulaID = 2001;
		IRecord info = GameDatabase.FindRecord("Table_Skill_Info", actionBoosterFormulaID);
		if(info == null) {
			return;
		}

		Record_Skill_Info Skill_Info = (info as Record_Skill_Info);

		// '시간 경과로 인한' 수식의 이펙트들을 적용한다
		foreach(Action_Info action in Skill_Info.ActionList) {
			foreach(Effect_Info effect in action.EffectList) {
				// The stack count passed for every effect is always 0.
				int nStackedEffectCount = 0;
				// Units already culled this frame are no longer in the lists, so only living units
				// on both sides receive the effects.
				foreach(Avatar partyHero in partyHeroList) {
					partyHero.formula.CreateFormula_Effect(effect, nStackedEffectCount, partyHero);
				}
				foreach(Avatar enemyHero in enemyHeroList) {
					enemyHero.formula.CreateFormula_Effect(effect, nStackedEffectCount, enemyHero);
				}
			}
		}
	}
}
