/*
 * Runs one tower stage through coroutines. Coroutine_StartLevel places the player avatar at
 * startPoint and waits until the HUD and the level report started. It then casts the leader,
 * starting and team deck skills in turn, starts the level design and hands over to
 * Coroutine_UpdateLevel. That loop polls each frame for death or a cleared design, sets result and
 * starts Coroutine_EndLevel, which reports the round to the server, asks for the reward or offers
 * resurrection, then returns to character select. rewardResult and the static StartLevel_Info
 * point fields carry server outcomes from the request coroutines to the end flow and to
 * Coroutine_ShowNoticeMessage.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Text;

using System.Reflection;
using GameKernel;
using GameKernel.GamePlatform;

[System.Reflection.Obfuscation(Exclude = true)]
class Level_Tower : Level
{
	/// <summary>
	/// Spawn transform for the player avatar. If it is unassigned, Coroutine_StartLevel logs a
	/// warning and stops before creating anything or starting the update loop.
	/// </summary>
	public Transform startPoint;
	
	/// <summary>
	/// Outcome of the reward request, read by the success branch of Coroutine_EndLevel.
	/// Coroutine_RequestRoundReward resets it to RESULT_FORWARD on entry, so only a fully processed
	/// reward response leaves it at RESULT_SUCCESS.
	/// </summary>
	int rewardResult = RESULT_FORWARD;
	const int RESULT_SUCCESS = 0;
	const int RESULT_FAIL = 1;
	const int RESULT_FORWARD = 2;

	/// <summary>
	/// State and type are set before any early exit, so a missing startPoint or an empty leader
	/// slot leaves the level in StartLevel with no update loop running.
	/// </summary>
	protected override IEnumerator Coroutine_StartLevel()
	{
		state = eState.StartLevel;
		type = eType.Tower;
		playtime = 0;

		// Point gains are cleared for each run because Coroutine_ShowNoticeMessage shows a slide
		// only for nonzero values, and leftovers from an earlier run would show again.
		StartLevel_Info.getGuildPoint = 0 ;
		StartLevel_Info.getServicePoint = 0 ;

		if(null == startPoint)
		{
			Debug.LogWarning("startPoint is null!!!"); 
			yield break;
		} 

		// 0. 파티리더 확인
		Slot_Play_Hero_Info slot = SceneState_Level.instance.playerPartyInfo.GetSlot(GameData_Party_Info.eSlot.Leader);
		// Without a filled leader slot no avatar is created and the level stays in the StartLevel
		// state.
		if(null == slot) yield break;
		if(slot.isEmpty) yield break; 

		// 1. 아바타 생성
		List<Play_Hero_Info> listPlayHeroInfo = new List<Play_Hero_Info>() ;
		// The party's hero infos are copied into a list so they can be passed to CreatePlayer as
		// an array.
		foreach (Play_Hero_Info playHeroInfo in SceneState_Level.instance.playerPartyInfo.playHeroInfos)
			listPlayHeroInfo.Add(playHeroInfo) ;

		SceneState_Level.instance.mainPanel.SetAlpha_GameUI(1);
		AvatarManager.instance.CreatePlayer(listPlayHeroInfo.ToArray(), new AvatarController_Player(), Level.instance.levelObjectRoot.transform, "Prefabs/Avatar/Units/Player");
		AvatarManager.instance.avatarPlayer.transform.position = startPoint.position;
		AvatarManager.instance.avatarPlayer.transform.rotation = startPoint.rotation;

		// This reads avatarPlayer from AvatarManager, so it has to come after CreatePlayer.
		SceneState_Level.instance.mainCameraController.targetAvatar = AvatarManager.instance.avatarPlayer;
		SceneState_Level.instance.mainCameraController.SetView(GameOption.cameraMode);

		Camera.main.clearFlags = CameraClearFlags.Skybox;
		Camera.main.backgroundColor = Color.black;

		// 2. 난이도 명 출력. 
		SceneState_Level.instance.mainPanel.levelNoticePanel.titleNoticeText.text = SceneState_Level.instance.stageInfo.Name;

		//3. 게임 로딩이 끝나기를 기다림.(플레이어 HP창 읽기 + Level.Start())
		while (!SceneState_Level.instance.mainPanel.playerPanel.isStarted || !SceneState_Level.instance.isLevelStart)	
			yield return new WaitForEndOfFrame();

		// 4. 리더스킬 캐스팅
		AvatarManager.instance.avatarPlayer.CastSkill(Avatar.eSkillSlot.LeaderSkill);
		// The state name is polled each frame, so the starting skills are spawned only after the
		// leader skill has left the "Skill" state.
		while(AvatarManager.instance.avatarPlayer.stateCurrent.ToString() == "Skill")
			yield return new WaitForEndOfFrame();

		// 5. 스타팅 스킬(아이템으로 획득한 스킬)
		List<int> listStartSkill = new List<int>() ;
		foreach (int index in StartLevel_Info.startSkillList)
			listStartSkill.Add(index) ;

		// The starting skills gained from items are copied out of StartLevel_Info.startSkillList
		// and handed over as one list.
		AvatarManager.instance.avatarPlayer.formula.CreateSpawnSkillEffect(listStartSkill);

		// 6. 팀 덱 스킬 사용! (장비 합성으로 획득한 스킬 사용)
		if(null != AvatarManager.instance.avatarPlayer.formula.currentStatus.playHeroInfo.teamDeckSkills)
		{
			// Each team deck skill is cast on the player itself and waited out before the next.
			// With two skills, the second starts only after the first leaves the "Skill" state.
			foreach (GameKernel.SecureInt teamDeckSkill in AvatarManager.instance.avatarPlayer.formula.currentStatus.playHeroInfo.teamDeckSkills)
			{
				AvatarManager.instance.avatarPlayer.CastSkill(teamDeckSkill.Value, AvatarManager.instance.avatarPlayer);
				
				while(AvatarManager.instance.avatarPlayer.stateCurrent.ToString() == "Skill")
					yield return new WaitForEndOfFrame();
			}
		}

		// 7. 레벨 디자인 시작. (몬스터 스폰 등)
		this.levelDesignManager.StartLevel(SceneState_Level.instance.stageInfo.LevelDesignName);

		// 복귀했을때(사망하거나)에 이 스테이지를 클리어했었다면 무적 스킬을 목표물에 추가
		StageManager.Stage stageInfo = StageManager.instance.FindStage((int)SceneState_Level.instance.stageInfo.Index);
		// If this stage is already recorded as cleared, the spawn skill is added to every avatar
		// spawner under the current design. Inactive spawners are included, since
		// GetComponentsInChildren is called with true.
		if(stageInfo.isClear == true)
		{
			LevelObject_AvatarSpawner[] spawnerList = Level.instance.levelDesignManager.currentLevelDesign.GetComponentsInChildren<LevelObject_AvatarSpawner>(true);
			for(int i = 0; i < spawnerList.Length; ++i)
			{
				spawnerList[i].AddSpawnSkill(3000);
			}
		}
		
		// 8. 스테이지 클리어 객체물들 관리및 각종 UI 관리 시작... 
		StartCoroutine(Coroutine_UpdateLevel());
		
		//9. 로그기록
		StartCoroutine(Player_Info.instance.Coroutine_HeroOptionValue(StartLevel_Info.gameNo, "T" ,StartLevel_Info.game_start_time,true,false));		
	}

	/// <summary>
	/// Shows up to three slides in a fixed order: guild points, service points, then quest
	/// completion. The 0.3 s wait after each of the first two staggers them. The quest notice
	/// appears only if QuestManager's completion count has risen above
	/// StartLevel_Info.preQuestCompleteCount.
	/// </summary>
	IEnumerator Coroutine_ShowNoticeMessage()
	{
		if(StartLevel_Info.getGuildPoint != 0)
		{
			UIPanel_Message_GuildPoint_Slide panel = PanelRoot.Show<UIPanel_Message_GuildPoint_Slide>() ;
			panel.ShowMessage(StartLevel_Info.getGuildPoint) ;
			yield return new WaitForSeconds(0.3f) ;	
		}

		if(StartLevel_Info.getServicePoint != 0)
		{
			UIPanel_Message_ServicePoint_Slide panel = PanelRoot.Show<UIPanel_Message_ServicePoint_Slide>() ;
			panel.ShowMessage(StartLevel_Info.getServicePoint) ;
			yield return new WaitForSeconds(0.3f) ;	
		}

		if (StartLevel_Info.preQuestCompleteCount < QuestManager.instance.QuestCompleteCount)
		{
			UIPanel_Message_Notice_Slide panel = PanelRoot.Show<UIPanel_Message_Notice_Slide>();
			panel.ShowLocaleString("Level.Window.QuestCompleteOK"); 
		}
	}

	/// <summary>
	/// The branch comes from the result set by Coroutine_UpdateLevel. Any result other than Success
	/// or Fail ends here after only the state change.
	/// </summary>
	protected override IEnumerator Coroutine_EndLevel()
	{
		state = eState.EndLevel;

		float finaleTime = 1;
		float finaleTimeScale = 0.3f;
		float waitGoLobbyTime = 1.0f;

		// 성공...
		if(result == eResult.Success)
		{
			// The stage is marked cleared locally before any server call, so it stays marked even
			// if the later requests fail.
			StageManager.Stage stage = StageManager.instance.FinedStageAllGroup((int)StartLevel_Info.recordStageInfo.Index);
			if(stage != null)
			{
				stage.isClear = true;	
			}

			// HUD 감추기.
			SceneState_Level.instance.mainPanel.SetAlpha_GameUI(0);

			// 배경음악 멈춘다???
			AudioManager.instance.Stop(AudioManager.Type.Background);

			// 마지막 배경화면으로 카메라뷰 고정
			SceneState_Level.instance.mainCameraController.InterpolationView(2);

			// 피니시 연출.
			bool isPlaySound = false;
			// The finale starts in slow motion at 0.3 and speeds back up through the loop below.
			Time.timeScale = finaleTimeScale;
			foreach (float factor in Loops.LinearFactor(finaleTime, 1.0f))
			{
				if(factor > 0.1f)
				{
					if(!isPlaySound)
					{
						isPlaySound = true;
						AudioManager.instance.PlayOneShot(AudioManager.Type.Background, "victory", true);
					}
				}

				// With factor f, timeScale is 0.3 + 0.7 × f. For example, f = 0.5 gives 0.65 and f
				// = 1 gives 1.0. The victory sound plays once, at the first factor above 0.1.
				Time.timeScale = finaleTimeScale + (1 - finaleTimeScale) * factor;
				yield return new WaitForEndOfFrame();
			}
			// Forcing 1 here keeps the game from staying slowed if the last factor was below 1.
			Time.timeScale = 1;

			// 아군 대기
			AvatarManager.instance.avatarPlayer.LookAt(Camera.main.transform.position);
			AvatarManager.instance.avatarPlayer.Cheer();	
			// Random.Range with int bounds excludes the upper bound, so the suffix is 1 or 2. The
			// clip name becomes e.g. "HeroComment.Player.MissionSuccess2." followed by the hero's
			// Sex value.
			AudioManager.instance.Play(AudioManager.Type.Effect, "HeroComment.Player.MissionSuccess" + ((uint)UnityEngine.Random.Range(0, 2) + 1).ToString() + "." + AvatarManager.instance.avatarPlayer.formula.currentStatus.playHeroInfo.recordHeroInfo.Sex);

			// 체팅창, 채널선택창 종료;
			if(PanelRoot.Contains<UIPanel_SelectChannel>() == true)	PanelRoot.Hide<UIPanel_SelectChannel>();
			if(PanelRoot.Contains<UIPanel_Chatting>() == true)		PanelRoot.Hide<UIPanel_Chatting>();

			// 성공 윈도우
			PanelRoot.Show<UIPanel_Level_Clear>();
			// Waits frame by frame until the clear panel reports isDone, then hides it.
			while(PanelRoot.Get<UIPanel_Level_Clear>().isDone == false)
				yield return new WaitForEndOfFrame();
			PanelRoot.Hide<UIPanel_Level_Clear>();

			//소지금 정보
			EndLevel_Info.takeGold = (int)AvatarManager.instance.avatarPlayer.formula.gold;
			
			// The round end report must finish before the reward request. The hero log coroutine
			// that follows runs alongside and is not awaited.
			yield return StartCoroutine(Coroutine_RoundEndClear());
			yield return StartCoroutine(Coroutine_RequestRoundReward());
			StartCoroutine(Player_Info.instance.Coroutine_HeroOptionValue(StartLevel_Info.gameNo, "T" ,StartLevel_Info.game_start_time,false,true));

			if(rewardResult == RESULT_SUCCESS)
			{
				AvatarManager.instance.avatarPlayer.Cheer();

				UIPanel_TowerReward panelReward = PanelRoot.Show<UIPanel_TowerReward>();
				// Leaving the level here depends on RewardExit, since this branch loads no scene
				// itself.
				panelReward._onExitcallBack = RewardExit;

				// The notice slides run alongside the reward panel instead of after it.
				StartCoroutine(Coroutine_ShowNoticeMessage()) ;
			}
			else if(rewardResult == RESULT_FORWARD)
			{
				// The forward path is taken when the reward request failed or ended early. It
				// fades and goes straight to character select.
				PanelRoot.Show<UIPanel_Fade>();
				yield return StartCoroutine(PanelRoot.Get<UIPanel_Fade>().Coroutine_FadeOut(0.2f));
				LevelFacade.LoadLevel("Character_select");
			}
		}

		// 실패...
		else if(result == eResult.Fail)
		{
			// The voice clip is chosen the same way as on success: MissionFail plus 1 or 2 plus
			// the hero's Sex value.
			AudioManager.instance.Play(AudioManager.Type.Effect, "HeroComment.Player.MissionFail" + ((uint)UnityEngine.Random.Range(0, 2) + 1).ToString() + "." + AvatarManager.instance.avatarPlayer.formula.currentStatus.playHeroInfo.recordHeroInfo.Sex);

	    	// 카메라 이동.
			SceneState_Level.instance.mainCameraController.InterpolationView(1);
			
			// HUD 감추기.
			SceneState_Level.instance.mainPanel.SetAlpha_GameUI(0);
			
			// WaitForSeconds uses scaled time, so this one-second pause follows the current
			// Time.timeScale.
			yield return new WaitForSeconds(waitGoLobbyTime);
			
			// 체팅창, 채널선택창 종료;
			if(PanelRoot.Contains<UIPanel_SelectChannel>() == true)	PanelRoot.Hide<UIPanel_SelectChannel>();
			if(PanelRoot.Contains<UIPanel_Chatting>() == true)		PanelRoot.Hide<UIPanel_Chatting>();

			// 부활 윈도우
			PanelRoot.Show<UIPanel_Level_Resurrection>();
			// Blocks until the resurrection panel reports isDone. Its result then decides between
			// leaving and continuing.
			while(PanelRoot.Get<UIPanel_Level_Resurrection>().isDone == false)
				yield return new WaitForEndOfFrame();
	
			// 사망 실패를 선택했을 경우에는 타워를 복귀 한다
			if(PanelRoot.Get<UIPanel_Level_Resurrection>().result == UIPanel_Level_Resurrection.eResult.NO)       
			{
				// 소지금 정보 넣어준다.
				EndLevel_Info.takeGold = (int)AvatarManager.instance.avatarPlayer.formula.gold;
				
				// The failed round is reported first because Coroutine_ShowNoticeMessage, started
				// next, reads the point gains that this call sets.
				yield return StartCoroutine(Coroutine_RoundEndFail());
				
				StartCoroutine(Coroutine_ShowNoticeMessage()) ;
							
				// 실패 윈도우
				PanelRoot.Show<UIPanel_Level_Fail>().ShowButtonClose();
				// Gold is read into EndLevel_Info both before the report and again after this
				// window closes.
				while(PanelRoot.Get<UIPanel_Level_Fail>().isDone == false)
					yield return new WaitForEndOfFrame();
				
				// 소지금 정보 넣어준다.
				EndLevel_Info.takeGold = (int)AvatarManager.instance.avatarPlayer.formula.gold;

				StartCoroutine(Player_Info.instance.Coroutine_HeroOptionValue(StartLevel_Info.gameNo, "T" ,StartLevel_Info.game_start_time,false,true));
					
				PanelRoot.Show<UIPanel_Fade>();
				yield return StartCoroutine(PanelRoot.Get<UIPanel_Fade>().Coroutine_FadeOut(0.2f));
				LevelFacade.LoadLevel("Character_select");
			}
			else
			{
				// UI
				SceneState_Level.instance.mainCameraController.InterpolationView(GameOption.cameraMode);
				// Any answer other than NO resumes play. Camera and HUD are restored, and a fresh
				// update loop checks death and clear again, which can lead back into
				// Coroutine_EndLevel.
				SceneState_Level.instance.mainPanel.SetAlpha_GameUI(1);

				// 계속하기 버튼 누를시 적들을 쭉 스폰하기 때문에 죽도록 수정
				base.StartCoroutine(Coroutine_UpdateLevel());
			}
		}
	}

	/// <summary>
	/// Unlike the other exits, this one uses a 0.3 s fade and resets StartLevel_Info.moveStageIndex
	/// to 0 before loading character select.
	/// </summary>
	IEnumerator Coroutine_GoCharacter_Select()
	{
		PanelRoot.Show<UIPanel_Fade>();
		yield return StartCoroutine(PanelRoot.Get<UIPanel_Fade>().Coroutine_FadeOut(0.3f));
		StartLevel_Info.moveStageIndex = 0;
		LevelFacade.LoadLevel("Character_select");
	}

	/// <summary>
	/// Set as the reward panel's exit callback, so closing that panel leaves the level.
	/// </summary>
	void RewardExit()
	{
		StartCoroutine(Coroutine_GoCharacter_Select());
	}

	/// <summary>
	/// Death is checked before clear, so if both happen in the same frame the result is Fail.
	/// playtime adds scaled Time.deltaTime and is later sent cut down to whole seconds as
	/// i_play_real_sec.
	/// </summary>
	protected override IEnumerator Coroutine_UpdateLevel()
	{
		state = eState.InLevel;
		while(true)
		{
			playtime +=Time.deltaTime ;			
			if( AvatarManager.instance.avatarPlayer.formula.isDead == true)
			{
				result = eResult.Fail;
				break;
			}
			
			if(levelDesignManager.currentLevelDesign != null && levelDesignManager.currentLevelDesign.isClear == true)
			{
				result = eResult.Success;
				// On a clear, all remaining enemies are killed before the end flow starts.
				AvatarManager.instance.KillEnemyAll();
				break;
			}
			
			yield return new WaitForEndOfFrame();
		}
		// Started as a separate coroutine and not awaited, so this loop ends here. A continued run
		// starts a new one.
		StartCoroutine(Coroutine_EndLevel());
	}

	/// <summary>
	/// Refreshes the platform hash on the root runner, then reports the tower round end with
	/// i_cleared_stage 1. A nonzero o_result shows a localized confirm message for four known
	/// codes, or goes to the generic handler for any other, and then returns without touching guild
	/// data.
	/// </summary>
	public IEnumerator Coroutine_RoundEndClear()
	{
		yield return RootScript.StartRootCoroutine(PlatformService.instance.Coroutine_UpdateXignCode()) ;

		WebServiceFacade < Game > webFacade = new WebServiceFacade < Game >();
		webFacade.Service.EShdValue = CryptoFacade._header;
		var hash = PlatformService.instance.GetXignCodeHash(CryptoFacade.XcSeed);
		var coroutine =
			CryptoFacade.EncryptCallServiceEx(webFacade,
			                                  new CryptoFacade.serviceMethod<o_game_tower_round_end, i_game_tower_round_end>(webFacade.
			                                                                                                                 Service.P_GAME_TOWER_ROUND_END),
			                                  new CryptoFacade.encryptServiceMethod(webFacade.Service.BeginSP_CALL_RAW_GAME),
			                                  new CryptoFacade.encryptServiceMethodEnd(webFacade.Service.EndSP_CALL_RAW_GAME),
			                                  new i_game_tower_round_end
			                                  {
				i_game_no = StartLevel_Info.gameNo,
				i_cleared_stage = 1,
				i_user_no = GameKernel.Player_Info.instance.User_no,
				xhash = hash,
				i_auto_battle_cnt = (sbyte)(GameOption.autoBattle ? 1 : 0),
				i_auto_skill_cnt = (sbyte)(GameOption.autoSkill ? 1 : 0),
				i_play_real_sec = (int)this.playtime
			});

		yield return coroutine.coroutine;
		
		o_game_tower_round_end output = coroutine.Value;
		if (output.o_result != 0)
		{
			switch (output.o_result)
			{
			case 220130002:		// 유저정보를 찾을 수 없음
				PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Error.client.nouserInfo"), null);
				break;
			case 220130003:		// 게임 정보가 일치하지 않음
				PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Error.client.DiffGameInfo"), null);
				break;
			case 220130004: 	// 게임시작 정보 기록 전 통신실패.
				PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Error.client.waitStarGame"), null);
				break;
			case 220130005: 	// Lv 정보 불일치		
				PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Error.client.NotEqualLvInfo"), null);
				break;
			default:
				// Any other error code goes to the shared web-service error handler, which is
				// waited on before the method ends.
				yield return RootScript.HandleLogicErrorWebService<o_game_tower_round_end>(output);
				break;
			}
			yield break;
		}

		// 재갱신
		if(output.o_is_changed_score == 1 && GuildManager.instance.MyGuildInfo != null)
		{
			// Guild data is refreshed only when the server sets o_is_changed_score to 1 and the
			// player has a guild. The per-user gains also need the player's own member entry.
			GuildManager.instance.MyGuildInfo.guild_Point = output.o_after_clan_score;
			GuildUserinfo info = GuildManager.instance.FindGuildUser(GameKernel.Player_Info.instance.User_no);
			
			if(info != null)
			{
				// Example: a clan score going from 1200 to 1250 gives a getGuildPoint of 50. The
				// service gain is the new loyalty minus the cached value, so it has to be worked
				// out before info.loyalty is overwritten below.
				StartLevel_Info.getGuildPoint = (int)(output.o_after_clan_score - output.o_before_clan_score);
				StartLevel_Info.getServicePoint = (int)(output.o_cur_loyalty - info.loyalty);
				info.score = output.o_cur_score;
				info.loyalty = output.o_cur_loyalty;				
			}
		}
	}

	/// <summary>
	/// Same request and response handling as Coroutine_RoundEndClear, but it reports
	/// i_cleared_stage 0. It writes the same StartLevel_Info point fields.
	/// </summary>
	public IEnumerator Coroutine_RoundEndFail()
	{
		yield return RootScript.StartRootCoroutine(PlatformService.instance.Coroutine_UpdateXignCode()) ;

		WebServiceFacade < Game > webFacade = new WebServiceFacade < Game >();
		webFacade.Service.EShdValue = CryptoFacade._header;
		var hash = PlatformService.instance.GetXignCodeHash(CryptoFacade.XcSeed);
		var coroutine =
			CryptoFacade.EncryptCallServiceEx(webFacade,
			                                  new CryptoFacade.serviceMethod<o_game_tower_round_end, i_game_tower_round_end>(webFacade.
			                                                                                                                 Service.P_GAME_TOWER_ROUND_END),
			                                  new CryptoFacade.encryptServiceMethod(webFacade.Service.BeginSP_CALL_RAW_GAME),
			                                  new CryptoFacade.encryptServiceMethodEnd(webFacade.Service.EndSP_CALL_RAW_GAME),
			                                  new i_game_tower_round_end
			                                  {
				i_game_no = StartLevel_Info.gameNo,
				i_cleared_stage = 0,
				i_user_no = GameKernel.Player_Info.instance.User_no,
				xhash = hash,				
				i_auto_battle_cnt = (sbyte)(GameOption.autoBattle ? 1 : 0),
				i_auto_skill_cnt = (sbyte)(GameOption.autoSkill ? 1 : 0),
				i_play_real_sec = (int)this.playtime
			});

		yield return coroutine.coroutine;
		
		o_game_tower_round_end output = coroutine.Value;
		
		if (output.o_result != 0)
		{
			switch (output.o_result)
			{
			case 220130002:		// 유저정보를 찾을 수 없음
				PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Error.client.nouserInfo"), null);
				break;
			case 220130003:		// 게임 정보가 일치하지 않음
				PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Error.client.DiffGameInfo"), null);
				break;
			case 220130004: 	// 게임시작 정보 기록 전 통신실패.
				PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Error.client.waitStarGame"), null);
				break;
			case 220130005: 	// Lv 정보 불일치		
				PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Error.client.NotEqualLvInfo"), null);
				break;
			default:
				yield return RootScript.HandleLogicErrorWebService<o_game_tower_round_end>(output);
				break;
			}
			yield break;
		}

		// 재갱신
		if(output.o_is_changed_score == 1 && GuildManager.instance.MyGuildInfo != null)
		{
			GuildManager.instance.MyGuildInfo.guild_Point = output.o_after_clan_score;
			GuildUserinfo info = GuildManager.instance.FindGuildUser(GameKernel.Player_Info.instance.User_no);
			
			if(info != null)
			{
				StartLevel_Info.getGuildPoint = (int)(output.o_after_clan_score - output.o_before_clan_score);
				StartLevel_Info.getServicePoint = (int)(output.o_cur_loyalty - info.loyalty);
				info.score = output.o_cur_score;
				info.loyalty = output.o_cur_loyalty;				
			}
		}
	}

	/// <summary>
	/// Starts Coroutine_exitNow, which fades for 0.2 s and loads character select without resetting
	/// moveStageIndex.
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
	/// Sends the round reward request for the recorded stage. On success it updates the cached
	/// player totals from the first reward entry, rebuilds Reward_Info from all entries, and only
	/// then sets RESULT_SUCCESS.
	/// </summary>
	public IEnumerator Coroutine_RequestRoundReward()
	{
		yield return RootScript.StartRootCoroutine(PlatformService.instance.Coroutine_UpdateXignCode()) ;

		// Resetting to FORWARD first means that an error response sends the caller straight to
		// character select.
		rewardResult = RESULT_FORWARD;

		WebServiceFacade < Game > webFacade = new WebServiceFacade < Game >();
		webFacade.Service.EShdValue = CryptoFacade._header;

		var hash = PlatformService.instance.GetXignCodeHash(CryptoFacade.XcSeed);
		var coroutine =
			CryptoFacade.EncryptCallServiceEx(webFacade,
			                                  new CryptoFacade.serviceMethod<o_game_round_reward_v19, i_game_round_reward_v19>(webFacade.
			                                                                                                              Service.P_GAME_TOWER_ROUND_REWARD),
			                                  new CryptoFacade.encryptServiceMethod(webFacade.Service.BeginSP_CALL_RAW_GAME),
			                                  new CryptoFacade.encryptServiceMethodEnd(webFacade.Service.EndSP_CALL_RAW_GAME),
			                                  	new i_game_round_reward_v19
				                                  {
					i_mission_index = (int)StartLevel_Info.recordStageInfo.Index,
					i_game_no = StartLevel_Info.gameNo,
					i_user_no = GameKernel.Player_Info.instance.User_no,
					xhash = hash
				});
		
		yield return coroutine.coroutine;

		o_game_round_reward_v19 output = coroutine.Value;

		if (output.o_result != 0)
		{
			rewardResult = RESULT_FORWARD;
			yield return RootScript.HandleLogicErrorWebService<o_game_round_reward_v19>(output);
			yield break;
		}

		// The stage returned for this mission index is marked cleared if it exists.
		StageManager.Stage stage = WorldMapManager.instance.FindStageInfoClearInfo(91, (int)StartLevel_Info.recordStageInfo.Index);
		if(stage != null)
		{
			stage.isClear = true;	
		}

		// 얻은 보상 정보 처리
		// o_reward_db.이용해서 Player_Info 갱신
		UserResult rewardInfo = output.o_mission_reward.rewarded_list[0];

		// Only the first rewarded entry updates the player's cached data. Its type picks which
		// server total in o_db replaces the cached one; gold, for example, becomes o_cur_money,
		// not the old value plus the reward.
		if(rewardInfo.type == (sbyte)Candidate_RewardItem.eRewardType.Gold) // 골드      
		{
			GameKernel.Player_Info.instance.Gold = (uint)output.o_db.o_cur_money;
		}
		else if(rewardInfo.type == (sbyte)Candidate_RewardItem.eRewardType.Diamond) // 보석(or 재화)  
		{
			GameKernel.Player_Info.instance.Gem = (uint)output.o_db.o_cur_gemstone;           
		}
		else if(rewardInfo.type == (sbyte)Candidate_RewardItem.eRewardType.Medal) // 명예 포인트(or 메달)  
		{
			GameKernel.Player_Info.instance.Honor_point = output.o_db.o_cur_honor_point; 
		}
		else if(rewardInfo.type == (sbyte)Candidate_RewardItem.eRewardType.Character) // 캐릭터     
		{
			// For a hero reward, the entry's value is used as the hero table key. If there is no
			// record, no hero is created and no illustration update runs.
			Record_Hero_Info recordHeroInfo = GameKernel.GameDatabase.FindRecord("Table_Hero_Info", rewardInfo.value) as Record_Hero_Info;
			if(null != recordHeroInfo)
			{
				var createDesc = new CreateHeroDesc();
				createDesc.Clear();
				createDesc.char_no		 = output.o_db.o_char_no;
				createDesc.char_index    = rewardInfo.value;
				createDesc.char_level    = 1;
				
				HeroInfo newHero = GameKernel.Player_Info.instance.CreateHeroInfo(createDesc);
				// Creation failure only shows an error message and skips marking the new hero.
				if(newHero == null)
				{
					// If creation fails, only this error message is shown; no hero gets the new or
					// event flags.
					PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString("Error.client.HeroReward");
				}
				else
				{
					newHero.new_hero = true;  //new 캐릭터 들어왔음을 설정
					newHero.event_skill = GameKernel.Player_Info.instance.Buff_UI_Mgr.GetEventHeroBuffSKill((int)newHero.index);
				}

				// The illustration update runs with the reward's hero index whether or not
				// CreateHeroInfo returned a hero.
				int[] heroIndex = new int[] {createDesc.char_index};
				yield return StartCoroutine(GameKernel.Player_Info.instance.Coroutine_UpdateIllust(heroIndex));
			}
		}
		else if(rewardInfo.type == (sbyte)Candidate_RewardItem.eRewardType.Rune) // 룬           
		{
			// For a rune reward, the rune is inserted with the server's current rune count and
			// flagged new when a RuneInfo comes back.
			RuneInfo newRune = GameKernel.Player_Info.instance.InsertRuneList(rewardInfo.value, output.o_db.o_cur_rune_count);
			if(newRune != null)
			{
				newRune.newRune = true;
			}
		}
		
		// Reward_Info is cleared and refilled from every rewarded entry, keyed by each entry's
		// index, with its type cast back to eRewardType.
		Reward_Info.instance.Reset();
		foreach (UserResult result in output.o_mission_reward.rewarded_list)
		{
			Candidate_RewardItem reward_item = new Candidate_RewardItem();

			reward_item.index = result.index;
			reward_item.type = (Candidate_RewardItem.eRewardType)result.type;
			reward_item.value = result.value;

			Reward_Info.instance.InsertRewardItemList(reward_item.index, reward_item);
		}

		// Reached only after every step above has run, so RESULT_SUCCESS means the reward data is
		// fully applied.
		rewardResult = RESULT_SUCCESS;
	}
}
