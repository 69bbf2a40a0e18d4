/*
 * Runs one annihilation stage from start to result: it spawns the player party at a start point,
 * casts the opening skills, then polls each frame until the hero dies or the level design is
 * cleared. Coroutine_StartLevel starts Coroutine_UpdateLevel. That loop sets result and starts
 * Coroutine_EndLevel, which plays the victory or defeat sequence and then chains the server calls.
 * For a clear they run in this order: hero experience, round end, quest progress, then round
 * reward. A defeat can instead offer resurrection, which restarts the update loop. The coroutines
 * pass data through the shared StartLevel_Info and EndLevel_Info, the Player_Info singleton, and
 * the m_listLevelUp and rewardResult fields.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using GameDefine;
using GameKernel;

/// <summary>
/// 전멸전 스테이지의 컨셉을 처리하고, 전멸전 진행에 필요한 서버 통신을 담당한다.
/// </summary>
public class Level_Annihilation : Level
{
	/// <summary>
	/// Cut scene exposed read-only through BossCutScene; no code in this class plays it.
	/// </summary>
	[SerializeField] private AvatarSpawnCutScene avatarSpawnCutScene;
	/// <summary>
	/// Scene transform that the spawned player is placed at and rotated to. If it is left
	/// unassigned, Coroutine_StartLevel stops before any avatar is created.
	/// </summary>
	public Transform startPoint;

	//  보스 컷씬 종료 후 변경할 하늘 상자 material 이름
	//  단계에 따른 보스 컷씬에 의해 skyBox material이 변경 되는 경우,
	//  보스 컷씬 종료 후 원래 하늘을 복원해록 한다.
	[SerializeField]
	private string bossCutSceneSkyBoxMaterialName = string.Empty;

	/// <summary>
	/// Chooses what Coroutine_EndLevel does after a clear: 0 opens the reward panel, 2 fades
	/// straight to Character_select. Coroutine_RequestRoundReward sets it to 2 on entry and only
	/// reaches 0 after a successful reply, so any failed request falls back to the direct exit.
	/// </summary>
	private int rewardResult = 2;
	/// <summary>
	/// One entry per own-party hero, rebuilt by Coroutine_UpdateHeroStatus and handed to the clear
	/// result panel in RewardExit. Heroes that gained no experience keep their zero-gain baseline
	/// entry.
	/// </summary>
	private List<levelup_character_info> m_listLevelUp = new List<levelup_character_info>();

	/// <summary>
	/// Read-only access for other code to the serialized cut scene and to the sky box material name
	/// restored after it.
	/// </summary>
	public AvatarSpawnCutScene BossCutScene { get { return avatarSpawnCutScene; } }
	public string BossCutSceneSkyBoxMaterialName { get { return bossCutSceneSkyBoxMaterialName; } }

	/// <summary>
	/// Sets up the player and the opening skills, then hands control to Coroutine_UpdateLevel.
	/// Every early yield break leaves state at StartLevel and never starts the update loop, so the
	/// level stays idle.
	/// </summary>
	protected override IEnumerator Coroutine_StartLevel()
	{
		state = eState.StartLevel;
		type = eType.Annihilation;

		// Clears the counters that the round end calls and Coroutine_ShowNoticeMessage later read,
		// so values from an earlier stage cannot show up as gains in this one.
		playtime = 0.0f;
		StartLevel_Info.getGuildPoint           = 0;
		StartLevel_Info.getServicePoint         = 0;
		StartLevel_Info.getExtensionPoint_R     = 0;
		StartLevel_Info.getExtensionPoint_G     = 0;
		StartLevel_Info.getExtensionPoint_B     = 0;
		StartLevel_Info.resurrectionCount	    = 0;

		//	+ 시작 위치 설정
		if( startPoint == null )
		{
			// Checked before the leader so that nothing is spawned when there is nowhere to place
			// it.
			Debug.LogWarning( "startPoint is null!!!" );
			yield break;
		}

		//  [ 플레이어 직업 확인 ]
		//	리더가 없으면 전투 불가
		Slot_Play_Hero_Info leader = SceneState_Level.instance.playerPartyInfo.GetSlot( GameData_Party_Info.eSlot.Leader );
		// Both a missing leader slot and an empty one end the start sequence, because the party
		// cannot fight without a leader.
		if( leader == null )
			yield break;

		if( leader.isEmpty == true )
			yield break;

		// Copies the party's hero infos into a list so that CreatePlayer receives an array of
		// them.
		List<Play_Hero_Info> _listPlayHeroInfo = new List<Play_Hero_Info>();
		foreach( Play_Hero_Info _playHeroInfo in SceneState_Level.instance.playerPartyInfo.playHeroInfos )
		{
			_listPlayHeroInfo.Add( _playHeroInfo );
		}

		SceneState_Level.instance.mainPanel.SetAlpha_GameUI( 1.0f );

		// Creates the player avatar under the level object root. The lines below need
		// AvatarManager.avatarPlayer to exist, so this call must come first.
		AvatarManager.instance.CreatePlayer( _listPlayHeroInfo.ToArray(), new AvatarController_Player(), Level.instance.levelObjectRoot.transform, "Prefabs/Avatar/Units/Player" );
		AvatarManager.instance.avatarPlayer.transform.position = startPoint.position;
		AvatarManager.instance.avatarPlayer.transform.rotation = startPoint.rotation;
		SceneState_Level.instance.mainCameraController.targetAvatar = AvatarManager.instance.avatarPlayer;
		SceneState_Level.instance.mainCameraController.SetView( GameOption.cameraMode );
		SceneState_Level.instance.mainPanel.levelNoticePanel.titleNoticeText.text = SceneState_Level.instance.stageInfo.Name;

		// Polls once per frame until the player panel reports it has started and the scene has set
		// isLevelStart. Skills are not cast before both are true.
		while( !SceneState_Level.instance.mainPanel.playerPanel.isStarted || !SceneState_Level.instance.isLevelStart == true )
		{
			yield return new WaitForEndOfFrame();
		}

		if( GameOption.enableAutoGame == true )
		{
			PanelRoot.Show<UIPanel_Message_AutoBattle>().ShowLocaleString( "Common.AutoBattleStart.Msg" );
		}

		//  리더 스킬 자동 시전
		AvatarManager.instance.avatarPlayer.CastSkill(Avatar.eSkillSlot.LeaderSkill);

		// Waits while the player's state name reads "Skill", so the leader skill finishes before
		// the next skill is queued. Any state with another name ends the wait.
		while (AvatarManager.instance.avatarPlayer.stateCurrent.ToString() == "Skill")
		{
			yield return new WaitForEndOfFrame();
		}

		//  SP 소모 스킬 목록이 있는 경우, 균등 소모 스킬을 시전한다.
		List<int> _listStartSkill = new List<int>();

		// Copies StartLevel_Info.startSkillList into a new list and passes it to
		// CreateSpawnSkillEffect. An empty list is passed as it is.
		foreach( int index in StartLevel_Info.startSkillList )
		{
			_listStartSkill.Add( index );
		}
		AvatarManager.instance.avatarPlayer.formula.CreateSpawnSkillEffect( _listStartSkill );

		//  팀 전략 스킬 사용
		if( AvatarManager.instance.avatarPlayer.formula.currentStatus.playHeroInfo.teamDeckSkills != null )
		{
			// 팀덱에 등록된 스킬 사용
			foreach( SecureInt teamDeckSkill in AvatarManager.instance.avatarPlayer.formula.currentStatus.playHeroInfo.teamDeckSkills )
			{
				// Each team deck skill is cast on the player itself and followed by the same
				// "Skill" state wait, so the skills play one after another in list order.
				AvatarManager.instance.avatarPlayer.CastSkill( teamDeckSkill.Value, AvatarManager.instance.avatarPlayer );

				while( AvatarManager.instance.avatarPlayer.stateCurrent.ToString() == "Skill" )
				{
					yield return new WaitForEndOfFrame();
				}
			}
		}

		// The level design must be started before the update loop begins, because
		// Coroutine_UpdateLevel reads levelDesignManager.currentLevelDesign every frame.
		levelDesignManager.StartLevel( SceneState_Level.instance.stageInfo.LevelDesignName );

		//  [ 전멸전 레벨 진행 시작 ]
		StartCoroutine( Coroutine_UpdateLevel() );

		//  신화 영웅 플레이 정보

		if(StartLevel_Info.bossLevel == true)
		{
			// The start-of-play report for boss levels passes true, false for its last two flags.
			// The end-of-play reports in Coroutine_EndLevel pass false, true.
			StartCoroutine(Player_Info.instance.Coroutine_HeroOptionValue(StartLevel_Info.gameNo,
				"M",
				StartLevel_Info.game_start_time,
				true, false));
		}
	}

	/// <summary>
	/// Handles Success and Fail as set by Coroutine_UpdateLevel; any other result value does
	/// nothing here. Both branches finish by loading Character_select, except when the player
	/// accepts resurrection.
	/// </summary>
	protected override IEnumerator Coroutine_EndLevel()
	{
		state = eState.EndLevel;

		// The finale runs for 1 second, starting at a time scale of 0.3. On a defeat, 1 second
		// passes before the defeat panels appear.
		float finaleTime          = 1.0f;
		float finaleTimeScale     = 0.3f;
		float waitGoLobbyTime     = 1.0f;

		// On success, the cinematic and the clear panel come before any server call. The server
		// results are therefore only available to the reward and result panels that open
		// afterwards.
		if( result == eResult.Success )
		{                        
			//  버프로 인해 발생하는 디버프 버프를 모두 제거한다. (회복탕 예외)
			AvatarManager.instance.avatarPlayer.formula.RemoveAllDebuff();

			VibrateFacade.VibrateNotify( 2.0f );
            SceneState_Level.instance.mainPanel.SetAlpha_GameUI( 0.0f );

			//  [ 승리 연출 ]
			AudioManager.instance.Stop( 0 );
			SceneState_Level.instance.mainCameraController.InterpolationView( 2 );

			bool _isPlaySound = false;
			// Time.timeScale is global, so the slow motion affects every scaled timer in the scene
			// until it is reset to 1.
			Time.timeScale = finaleTimeScale;
			foreach( float factor in Loops.LinearFactor( finaleTime ) )
			{
				// The flag makes the victory clip play only once, on the first frame whose factor
				// passes 0.1.
				if( factor > 0.1f && _isPlaySound == false )
				{
					_isPlaySound = true;
					AudioManager.instance.PlayOneShot( 0, "victory" );
				}

				// Blends the time scale linearly from 0.3 toward 1. For example, a factor of 0.5
				// gives 0.3 + 0.7 × 0.5 = 0.65.
				Time.timeScale = finaleTimeScale + (1.0f - finaleTimeScale) * factor;
				yield return new WaitForEndOfFrame();
			}
			// Forces normal speed after the loop, whatever the last factor was.
			Time.timeScale = 1.0f;

			AvatarManager.instance.avatarPlayer.LookAt( Camera.main.transform.position );
			AvatarManager.instance.avatarPlayer.Cheer();

			// Unity's integer Random.Range excludes its upper bound, so this yields 1 or 2. The
			// clip key ends with that number and the hero's Sex, for example
			// "HeroComment.Player.MissionSuccess2." followed by the Sex value.
			int _iRandom = UnityEngine.Random.Range( 0, 2 ) + 1;
			AudioManager.instance.Play( 2, "HeroComment.Player.MissionSuccess" + _iRandom.ToString() + "." + AvatarManager.instance.avatarPlayer.formula.currentStatus.playHeroInfo.recordHeroInfo.Sex, false );

			//  UI - 채팅파괴
			if (PanelRoot.Contains<UIPanel_SelectChannel>())
				PanelRoot.Hide<UIPanel_SelectChannel>();
			if(PanelRoot.Contains<UIPanel_Chatting>())
				PanelRoot.Hide<UIPanel_Chatting>();


			//  [ 결과 - 보상 품목&이펙트 ]
			PanelRoot.Show<UIPanel_Level_Clear>();

			// The server calls below wait until the clear panel reports isDone.
			while (!PanelRoot.Get<UIPanel_Level_Clear>().isDone)
			{
				yield return new WaitForEndOfFrame();
			}
			PanelRoot.Hide<UIPanel_Level_Clear>();

			//  [ 사용자 데이터 업데이트 ]
			EndLevel_Info.takeGold = (int) AvatarManager.instance.avatarPlayer.formula.gold;

			// The round end request and the result panel read takeGold, which is set just before
			// this. Hero experience is sent first so that m_listLevelUp is filled before
			// RewardExit reads it. Each call is awaited, so the calls run one at a time in this
			// order.
			yield return StartCoroutine(  Coroutine_UpdateHeroStatus() );
			yield return StartCoroutine(  Coroutine_RoundEndClear()    );
			yield return StartCoroutine(  Coroutine_RoundEndClear_QuestUpdate() );
			yield return StartCoroutine(  Coroutine_RequestRoundReward() );

			//  신화 영웅 플레이 정보
			if (StartLevel_Info.bossLevel == true)
			{
				StartCoroutine(Player_Info.instance.Coroutine_HeroOptionValue(StartLevel_Info.gameNo,
					"M",
					StartLevel_Info.game_start_time,
					false, true));
			}
			
			// 내려치는 하늘점에 대한 연출 후 약속 조건 체크함.
			StoryManager.instance.StageClear = true;

			// Reads the value left by Coroutine_RequestRoundReward. RewardExit runs only later,
			// when the reward panel invokes its exit callback.
			if( rewardResult == 0 )
			{
				PanelRoot.Show<UIPanel_Level_Reward>();	
				PanelRoot.Get<UIPanel_Level_Reward>()._onExitcallBack = RewardExit;
			}
			else if( rewardResult == 2 )
			{	
				// The fade-out is awaited before the scene load, so the switch happens behind a
				// fully faded screen.
				PanelRoot.Show<UIPanel_Fade>();
				yield return StartCoroutine( PanelRoot.Get<UIPanel_Fade>().Coroutine_FadeOut(0.2f) );				

				LevelFacade.LoadLevel( "Character_select" );
			}
		}
		else if( result == eResult.Fail )
		{
			//  [ 패배 연출 ]
			int _iRandom = UnityEngine.Random.Range( 0, 2 ) + 1;
			// Uses the same random 1 or 2 pattern as the victory line, but with the MissionFail
			// keys.
			AudioManager.instance.Play( 2, "HeroComment.Player.MissionFail" + _iRandom.ToString() + "." + AvatarManager.instance.avatarPlayer.formula.currentStatus.playHeroInfo.recordHeroInfo.Sex, false );

			SceneState_Level.instance.mainCameraController.InterpolationView( 1 );

			SceneState_Level.instance.mainPanel.SetAlpha_GameUI( 0.0f );

			yield return new WaitForSeconds( waitGoLobbyTime );

			//  UI - 채팅파괴
            if (PanelRoot.Contains<UIPanel_SelectChannel>())
                PanelRoot.Hide<UIPanel_SelectChannel>();
            if (PanelRoot.Contains<UIPanel_Chatting>())
                PanelRoot.Hide<UIPanel_Chatting>();

			//  [ 자동 진행이 켜져있는 경우 ]
			if( GameOption.enableAutoGame == true )
			{
				// With auto play on, no resurrection is offered. The defeat is reported to the
				// server at once and the game returns to Character_select.
				EndLevel_Info.takeGold = (int) AvatarManager.instance.avatarPlayer.formula.gold;

				yield return StartCoroutine( Coroutine_UpdateHeroStatus() );
				yield return StartCoroutine( Coroutine_RoundEndFail() );
				yield return StartCoroutine( Coroutine_RoundEndFail_QuestUpdate() );

				StartLevel_Info.showAdvice = true;

                //  신화 영웅 플레이 정보
                if (StartLevel_Info.bossLevel == true)
                {
                    StartCoroutine(Player_Info.instance.Coroutine_HeroOptionValue(StartLevel_Info.gameNo,
                        "M",
                        StartLevel_Info.game_start_time,
                        false, true));
                }

				StartCoroutine( Coroutine_ShowNoticeMessage() );

				PanelRoot.Show<UIPanel_Level_Fail>();

				while (!(PanelRoot.Get<UIPanel_Level_Fail>().isDone))
				{
					yield return new WaitForEndOfFrame();
				}
					
                // Only this auto path records the stage index in moveStageIndex; the manual No
                // path below does not set it.
                StartLevel_Info.moveStageIndex = (int) StartLevel_Info.recordStageInfo.Index;

				PanelRoot.Show<UIPanel_Fade>();
				yield return StartCoroutine( PanelRoot.Get<UIPanel_Fade>().Coroutine_FadeOut(0.2f) );
				LevelFacade.LoadLevel( "Character_select" );
				yield break;    
			}

			//  [ 자동 진행이 꺼져있는 경우 ]
			PanelRoot.Show<UIPanel_Level_Resurrection>();	
			// Waits for the player's answer on the resurrection panel before doing anything else.
			while (!PanelRoot.Get<UIPanel_Level_Resurrection>().isDone)
			{
				yield return new WaitForEndOfFrame();
			}

			// A No answer runs the same defeat reporting as the auto path, then waits for the fail
			// panel and fades out.
			if( PanelRoot.Get<UIPanel_Level_Resurrection>().result == UIPanel_Level_Resurrection.eResult.No )
			{
				//  [ 사용자 데이터 업데이트 ]
				EndLevel_Info.takeGold = (int) AvatarManager.instance.avatarPlayer.formula.gold;
				
				yield return StartCoroutine( Coroutine_UpdateHeroStatus() );
				yield return StartCoroutine( Coroutine_RoundEndFail() );
				yield return StartCoroutine( Coroutine_RoundEndFail_QuestUpdate() );

				StartLevel_Info.showAdvice = true;
				 
				//  신화 영웅 플레이 정보
				if (StartLevel_Info.bossLevel == true)
				{
					StartCoroutine(Player_Info.instance.Coroutine_HeroOptionValue(StartLevel_Info.gameNo,
						"M",
						StartLevel_Info.game_start_time,
						false, true));
				}

				StartCoroutine( Coroutine_ShowNoticeMessage() );

				PanelRoot.Show<UIPanel_Level_Fail>();

				while (!(PanelRoot.Get<UIPanel_Level_Fail>().isDone))
				{
					yield return new WaitForEndOfFrame();
				}

				PanelRoot.Show<UIPanel_Fade>();
				yield return StartCoroutine( PanelRoot.Get<UIPanel_Fade>().Coroutine_FadeOut(0.2f) );
				
				LevelFacade.LoadLevel( "Character_select" );
			}
			else
			{
				// Any answer other than No restores the camera and UI and starts a new
				// Coroutine_UpdateLevel. That sets state back to InLevel and leaves the server
				// untouched. The player's isDead flag must already be cleared by this point, or
				// the loop will fail again on its first frame.
				SceneState_Level.instance.mainCameraController.InterpolationView( GameOption.cameraMode );

				SceneState_Level.instance.mainPanel.SetAlpha_GameUI( 1.0f );

				//  레벨 진행 재개
                StartCoroutine(Coroutine_UpdateLevel());
			}
		}
	}

	/// <summary>
	/// Shows slide messages in this order: red, blue and green extension points, then guild points,
	/// service points and quest completion. There is a 0.3 second gap after each one shown, and a
	/// zero value skips its message and its gap. It is started without being awaited, so the
	/// messages overlap whatever panel opens next.
	/// </summary>
	IEnumerator Coroutine_ShowNoticeMessage()
	{
		if( StartLevel_Info.getExtensionPoint_R != 0 )
		{
			PanelRoot.Show<UIPanel_Message_UserLvExtension_Slide>().ShowMessage( Record_UserLv_Extension_Info.eType.Red, StartLevel_Info.getExtensionPoint_R );
			yield return new WaitForSeconds( 0.3f );
		}

		if( StartLevel_Info.getExtensionPoint_B != 0 )
		{
			PanelRoot.Show<UIPanel_Message_UserLvExtension_Slide>().ShowMessage( Record_UserLv_Extension_Info.eType.Blue, StartLevel_Info.getExtensionPoint_B );
			yield return new WaitForSeconds( 0.3f );
		}

		if( StartLevel_Info.getExtensionPoint_G != 0 )
		{
			PanelRoot.Show<UIPanel_Message_UserLvExtension_Slide>().ShowMessage( Record_UserLv_Extension_Info.eType.Green, StartLevel_Info.getExtensionPoint_G );
			yield return new WaitForSeconds( 0.3f );
		}

		if( StartLevel_Info.getGuildPoint != 0 )
		{
			PanelRoot.Show<UIPanel_Message_GuildPoint_Slide>().ShowMessage( StartLevel_Info.getGuildPoint, null, false );
			yield return new WaitForSeconds( 0.3f );
		}

		if( StartLevel_Info.getServicePoint != 0 )
		{
			PanelRoot.Show<UIPanel_Message_ServicePoint_Slide>().ShowMessage( StartLevel_Info.getServicePoint, null, false );	
			yield return new WaitForSeconds( 0.3f );
		}

		// The quest message appears only when QuestManager now counts more completed quests than
		// preQuestCompleteCount.
		if( StartLevel_Info.preQuestCompleteCount < QuestManager.instance.QuestCompleteCount )
		{	
			PanelRoot.Show<UIPanel_Message_Notice_Slide>().ShowLocaleString( "Level.Window.QuestCompleteOK", null, false );	
		}
	}


	/// <summary>
	/// Exit callback of the reward panel. It opens the clear result panel and fills it from data
	/// that Coroutine_UpdateHeroStatus, the round end call and the avatar formula gathered earlier.
	/// </summary>
	void RewardExit()
	{
		AvatarManager.instance.avatarPlayer.Cheer();
		StartCoroutine( Coroutine_ShowNoticeMessage() );
		    	
     	PanelRoot.Show<UIPanel_Level_ClearResult>();

        // Unlock flags are set only when the user level went up, and only the level now reached is
        // checked. For example, going from level 8 to 9 sets both OpenRuneSlot and OpenTower.
        // Going from 4 to 6 sets OpenRuneSlot but not OpenArena.
        if (StartLevel_Info.preUserLV <  Player_Info.instance.Lv)
        {
            if (Player_Info.instance.Lv == 3 ||
                Player_Info.instance.Lv == 6 ||
                Player_Info.instance.Lv == 9 ||
                Player_Info.instance.Lv == 10 ||
                Player_Info.instance.Lv == 12 ||
                Player_Info.instance.Lv == 15 ||
                Player_Info.instance.Lv == 18 ||
                Player_Info.instance.Lv == 20 ||
                Player_Info.instance.Lv == 21 ||
                Player_Info.instance.Lv == 24 ||
                Player_Info.instance.Lv == 30)
            {
                PanelRoot.Get<UIPanel_Level_ClearResult>().OpenRuneSlot = true;
            }
            if (Player_Info.instance.Lv == 5)
            {
                PanelRoot.Get<UIPanel_Level_ClearResult>().OpenArena = true;
            }
            if (Player_Info.instance.Lv == 7)
            {
                PanelRoot.Get<UIPanel_Level_ClearResult>().OpenWave = true;
            }
            if (Player_Info.instance.Lv == 9)
            {
                PanelRoot.Get<UIPanel_Level_ClearResult>().OpenTower = true;
            }
            if (Player_Info.instance.Lv == 10)
            {
                PanelRoot.Get<UIPanel_Level_ClearResult>().OpenPikun = true;
            }
        }
        
        //  오토 스킬 오픈
        if (!StartLevel_Info.enableAutoSkill)
        {
            // The auto skill unlock is shown whenever auto skill was disabled at stage start,
            // whatever the level.
            PanelRoot.Get<UIPanel_Level_ClearResult>().OpenAutoSkill = true;
        }       

        // The panel fields are assigned before UpdateClearResult, which is called last so that it
        // sees all of them.
        PanelRoot.Get<UIPanel_Level_ClearResult>().LvUpHeroInfoList = m_listLevelUp.ToArray();
        PanelRoot.Get<UIPanel_Level_ClearResult>().playTime = playtime;
        PanelRoot.Get<UIPanel_Level_ClearResult>().takeHeroExp = AvatarManager.instance.avatarPlayer.formula.totalTakeExp;
        // maxComboCount is given the kill bonus experience total, the same value sent as
        // i_bonus_exp in the round end request.
        PanelRoot.Get<UIPanel_Level_ClearResult>().maxComboCount = AvatarManager.instance.avatarPlayer.formula.totalBonusExpByKill;
        PanelRoot.Get<UIPanel_Level_ClearResult>().takeGold = (int) AvatarManager.instance.avatarPlayer.formula.gold;
        PanelRoot.Get<UIPanel_Level_ClearResult>().UpdateClearResult();
	}

	/// <summary>
	/// Runs once per frame until one end condition holds, then starts Coroutine_EndLevel. The
	/// resurrection branch of Coroutine_EndLevel can start it again.
	/// </summary>
	protected override IEnumerator Coroutine_UpdateLevel()
	{
		state = eState.InLevel;

		while( true )
		{
			// Adds scaled frame time, so the slow motion and pauses change playtime. This value is
			// later sent in whole seconds and shown on the result panel.
			playtime += Time.deltaTime;
			// [ 종료 조건 ]
			//  5. 주인공 사망시, 실패
			if( AvatarManager.instance.avatarPlayer.formula.isDead == true )
			{
				// Death is checked before the clear, so if both happen in the same frame the
				// result is Fail.
				result = eResult.Fail;
				break;
			}
			
			//  4. 현재 레벨 디자인 종료시, 승리
			if( levelDesignManager.currentLevelDesign.isClear == true )
			{
				result = eResult.Success;
				
				//  남은 모든 몬스터를 처치한다.
				AvatarManager.instance.KillEnemyAll();
				// Kills every remaining enemy and disables the cleared level design before the
				// victory sequence, so nothing keeps fighting during the finale.
				levelDesignManager.currentLevelDesign.gameObject.SetActive( false );
				break;
			}

		    yield return new WaitForEndOfFrame();
		}

		// Coroutine_EndLevel is started, not awaited, and this coroutine ends right after starting
		// it.
		StartCoroutine( Coroutine_EndLevel() );
	}

	/// <summary>
	/// Sends the experience gained by each hero to the server, then updates local hero levels,
	/// m_listLevelUp, transcend popups and level quests. If no hero gained experience, nothing is
	/// sent and the baseline list is kept.
	/// </summary>
	public IEnumerator Coroutine_UpdateHeroStatus()
	{
		// Each call rebuilds the baseline, so repeated defeats never keep entries from an earlier
		// run.
		m_listLevelUp.Clear();

		foreach (KeyValuePair<Player_Info.ePartySlot, HeroInfo> item in Player_Info.instance.CurrentPartyList)
		{
			// Only party slots ordered before Friend are included. Each starts with zero gain and
			// the same start and end values, so the result panel can list unchanged heroes.
			if (item.Key < Player_Info.ePartySlot.Friend)
			{
				levelup_character_info Info = new levelup_character_info();

				Info.char_no = item.Value.char_no;
				Info.char_index = (int)item.Value.recordHeroInfo.Index;
				Info.add_exp = 0;
				Info.char_exp_s = item.Value.exp;
				Info.char_exp_e = item.Value.exp;
				Info.char_level_s = item.Value.lv;
				Info.char_level_e = item.Value.lv;
				Info.enchant_level2 = (byte)item.Value.transcend_Step;
				m_listLevelUp.Add(Info);
			}
			
		}

		List<levelup_character_info> listLevelUp = new List<levelup_character_info>();

		// Builds the request from the avatar's own statuses, which carry the experience and levels
		// from before and after the fight.
		foreach (Formula_Status _formulaStatus in AvatarManager.instance.avatarPlayer.formula.statuses)
		{
			//	경험치를 획득하지 못했다면 업데이트 과정을 생략한다.
			if (_formulaStatus.takeExp == 0) continue;

			levelup_character_info levelUpInfo = new levelup_character_info();
            HeroInfo heroInfo = Player_Info.instance.FindHero(_formulaStatus.playHeroInfo.char_no);

			levelUpInfo.char_no         = _formulaStatus.playHeroInfo.char_no;
			levelUpInfo.char_index      = (int)_formulaStatus.playHeroInfo.recordHeroInfo.Index;
			levelUpInfo.add_exp         = _formulaStatus.takeExp;
			levelUpInfo.char_exp_s      = _formulaStatus.startExp;
			levelUpInfo.char_exp_e      = _formulaStatus.exp;
			levelUpInfo.char_level_s    = _formulaStatus.startLevel;	
			levelUpInfo.char_level_e    = _formulaStatus.level;
			if (heroInfo != null)
			{
                levelUpInfo.enchant_level2 = (byte)heroInfo.transcend_Step;
			}

			listLevelUp.Add(levelUpInfo);
		}

		// With an empty list, the server call, the m_listLevelUp merge and the level quests are
		// all skipped.
		if (listLevelUp.Count == 0)
			yield break;

        WebServiceFacade<Game> webFacade = new WebServiceFacade<Game>();
        {
            // The same setup pattern appears in every server call here: set the header, pick the
            // procedure, and pass the begin and end handlers into EncryptCallServiceEx.
            webFacade.Service.EShdValue = CryptoFacade._header;
			CryptoFacade.serviceMethod<o_character_levelexp_u, i_character_levelexp_u> web107_handler = webFacade.Service.P_CHARACTER_LEVELEXP_U;
			CryptoFacade.encryptServiceMethod web107_req_encryption = webFacade.Service.BeginSP_CALL_RAW_GAME;
			CryptoFacade.encryptServiceMethodEnd web107_res_encryption = webFacade.Service.EndSP_CALL_RAW_GAME;

			i_character_levelexp_u param = new i_character_levelexp_u();
			param.i_game_no = StartLevel_Info.gameNo;
			param.i_user_no = Player_Info.instance.User_no;
			param.i_char_list = listLevelUp.ToArray();
			

            // Runs the request as a coroutine and waits for it. The reply is read from Value only
            // after the yield returns.
            CoroutineExention.Coroutine<o_character_levelexp_u> ar_web107_handler_encrypt = CryptoFacade.EncryptCallServiceEx<o_character_levelexp_u, i_character_levelexp_u, Game>(webFacade, web107_handler, web107_req_encryption, web107_res_encryption, param);
            yield return ar_web107_handler_encrypt.coroutine;

            o_character_levelexp_u output = ar_web107_handler_encrypt.Value;

			// Result code 220180004 is let through, and processing continues as if the call
			// succeeded. Any other nonzero code goes to the shared error handler and ends this
			// coroutine before local data changes.
			if(output.o_result != 0) {
				switch (output.o_result) {
				case 220180004:
					break;
				default:
					yield return RootScript.HandleLogicErrorWebService<o_character_levelexp_u>(output);
					yield break;
				}
			}

			// Applies the values the client sent, not values from the reply. A hero missing from
			// Player_Info is logged and skipped.
			foreach (levelup_character_info item in listLevelUp)
			{
                HeroInfo heroInfo = Player_Info.instance.FindHero(item.char_no);
				if (heroInfo == null)
				{
					Debug.LogError(" level up fail  char_no : "+item.char_no.ToString() + " not find");
					continue;
				}

				if (heroInfo != null) {

					if (heroInfo.char_no == item.char_no) {
						// Local level and experience take the end values from the request entry.
						heroInfo.lv = item.char_level_e;
						heroInfo.exp = item.char_exp_e;
					}
					else {
						Debug.LogError(" level up fail  char_index : "+item.char_index.ToString() + " not match");
					}

					// Overwrites the matching baseline entry by char_no, so the result panel shows
					// the real gain. The loop stops at the first match.
					foreach (levelup_character_info info in m_listLevelUp)
					{
						if (info.char_no == item.char_no) {
                            info.add_exp = item.add_exp;
                            info.char_exp_s = item.char_exp_s;
                            info.char_exp_e = item.char_exp_e;
                            info.char_level_s = item.char_level_s;
                            info.char_level_e = item.char_level_e;
                            info.enchant_level2 = item.enchant_level2;
							break;
						}
					}

					// A level change queues a transcend popup through StoryManager for this hero.
					if (item.char_level_s != item.char_level_e)
					{
						StoryManager.instance.ReserveTranscendPopup(heroInfo);
					}
				}

				//  영웅 레벨 퀘스트 검사
				if( heroInfo.transcend_Step == 0)
				{
					// The level achievement quest gets the hero's new level and a count of 1. The
					// quest type depends on Class 1 to 6; other classes and heroes with a
					// transcend step above 0 update nothing.
					int[] _argument = new int[2] { item.char_level_e, 1 };

					switch (heroInfo.Class)
					{
					case 1:
						yield return RootScript.StartRootCoroutine(QuestManager.instance.Coroutine_UpdateQuestProgress(Quest_Task.eType.lv_achieve_1, _argument));
						break;
					case 2:
						yield return RootScript.StartRootCoroutine(QuestManager.instance.Coroutine_UpdateQuestProgress(Quest_Task.eType.lv_achieve_2, _argument));
						break;
					case 3:
						yield return RootScript.StartRootCoroutine(QuestManager.instance.Coroutine_UpdateQuestProgress(Quest_Task.eType.lv_achieve_3, _argument));
						break;
					case 4:
						yield return RootScript.StartRootCoroutine(QuestManager.instance.Coroutine_UpdateQuestProgress(Quest_Task.eType.lv_achieve_4, _argument));
						break;
					case 5:
						yield return RootScript.StartRootCoroutine(QuestManager.instance.Coroutine_UpdateQuestProgress(Quest_Task.eType.lv_achieve_5, _argument));
						break;
					case 6:
						yield return RootScript.StartRootCoroutine(QuestManager.instance.Coroutine_UpdateQuestProgress(Quest_Task.eType.lv_achieve_6, _argument));
						break;
					}
				}
			}
		}
    }

	/// <summary>
	/// Reports a cleared round. It refreshes the client integrity hash first, then updates the
	/// user's gold, experience, level, extension points, guild values and mission play coins from
	/// the reply.
	/// </summary>
	public IEnumerator Coroutine_RoundEndClear()
	{
		// The hash must be taken after this refresh, because GetXignCodeHash below uses the
		// updated state.
		yield return RootScript.StartRootCoroutine( PlatformService.instance.Coroutine_UpdateXignCode() );

		WebServiceFacade<Game> webFacade = new WebServiceFacade<Game>();
        {
            webFacade.Service.EShdValue = CryptoFacade._header;

			CryptoFacade.serviceMethod<o_game_round_end, i_game_round_end> web_handler = webFacade.Service.P_GAME_ROUND_END;

			CryptoFacade.encryptServiceMethod web_req_encryption = webFacade.Service.BeginSP_CALL_RAW_GAME;
			CryptoFacade.encryptServiceMethodEnd web_res_encryption = webFacade.Service.EndSP_CALL_RAW_GAME;

			string hash = PlatformService.instance.GetXignCodeHash( CryptoFacade.XcSeed );

            // Sums takeExp over all avatar statuses. For example, gains of 120, 0 and 80 give 200
            // for i_add_hero_exp_total.
            int take_total_char_exp = 0;
            foreach (Formula_Status _formulaStatus in AvatarManager.instance.avatarPlayer.formula.statuses)
            {
                take_total_char_exp += _formulaStatus.takeExp;
            }

            i_game_round_end param = new i_game_round_end();

            param.i_game_no = StartLevel_Info.gameNo;
            param.i_money = EndLevel_Info.takeGold;
            param.i_score = 0;
            // A clear sends i_stage_clear 1 and the stage record's Exp as i_add_user_exp. The
            // defeat version sends 0 for both.
            param.i_stage_clear = 1;
			param.i_user_exp = (int) Player_Info.instance.Exp;
			param.i_user_level = (short) Player_Info.instance.Lv;
            param.i_add_user_exp = (int) StartLevel_Info.recordStageInfo.Exp;
            param.i_user_no = Player_Info.instance.User_no;
            param.xhash = hash;
            param.i_used_char_list = Player_Info.instance.MakeUsedCharInfoList(false).ToArray();
            param.i_revival_cnt = (sbyte)StartLevel_Info.resurrectionCount;
            
            // Each flag is sent as a count of 1 or 0 from the current option, not from how long
            // the option was on during play.
            param.i_auto_battle_cnt = (sbyte)(GameOption.autoBattle == true ? 1 : 0); 
            param.i_auto_skill_cnt = (sbyte)(GameOption.autoSkill == true ? 1 : 0);     

            param.i_bonus_exp = AvatarManager.instance.avatarPlayer.formula.totalBonusExpByKill;
			param.i_add_hero_exp_total = take_total_char_exp;
			// Playtime is cut to whole seconds, so 95.7 becomes 95.
			param.i_play_real_sec = (int)playtime;

			CoroutineExention.Coroutine<o_game_round_end> arEncrypt = CryptoFacade.EncryptCallServiceEx<o_game_round_end, i_game_round_end, Game>( webFacade, web_handler, web_req_encryption, web_res_encryption, param );
            yield return arEncrypt.coroutine;

            o_game_round_end output = arEncrypt.Value;

			// On any error, the shared handler runs and no local value is changed.
			if( output.o_result != 0 )
			{
				int iApiError = output.o_result;
				yield return RootScript.HandleLogicErrorWebService<o_game_round_end>( output );
				yield break;
			}

			// Each gain is the server's new total minus the locally held total, for example 120
			// minus 100 gives 20. These deltas must be computed before the own points are
			// overwritten below, or they would always be 0.
			StartLevel_Info.getExtensionPoint_R = output.o_cur_red_point	- (int) Player_Info.instance.UserLvExtensionInfo.own_RedPoint;
			StartLevel_Info.getExtensionPoint_B = output.o_cur_blue_point	- (int) Player_Info.instance.UserLvExtensionInfo.own_BluePoint;
			StartLevel_Info.getExtensionPoint_G = output.o_cur_green_point	- (int) Player_Info.instance.UserLvExtensionInfo.own_GreenPoint;

			//************** Change Guild Point **************
			if( output.o_is_changed_score == 1 && GuildManager.instance.MyGuildInfo != null )
			{
				GuildManager.instance.MyGuildInfo.guild_Point	= output.o_after_clan_score;

				GuildUserinfo myGuildInfo = GuildManager.instance.FindGuildUser( Player_Info.instance.User_no );
				if( myGuildInfo != null )
				{
					// Guild and service point gains are set only when the server reports a changed
					// score, the user has a guild and the user is found in it. The loyalty delta
					// is taken before myGuildInfo.loyalty is overwritten.
					StartLevel_Info.getGuildPoint	= (int)(output.o_after_clan_score - output.o_before_clan_score);
					StartLevel_Info.getServicePoint	= (int)(output.o_cur_loyalty		  - myGuildInfo.loyalty);

					myGuildInfo.score			= output.o_cur_score;
					myGuildInfo.loyalty			= output.o_cur_loyalty;
				}
			}
			//************************************************

			Player_Info.instance.UserLvExtensionInfo.own_RedPoint	= output.o_cur_red_point;
			Player_Info.instance.UserLvExtensionInfo.own_BluePoint	= output.o_cur_blue_point;
			Player_Info.instance.UserLvExtensionInfo.own_GreenPoint	= output.o_cur_green_point;

			// Gold, experience and level come from the server, so RewardExit's level unlock check
			// compares preUserLV against the server's level.
			Player_Info.instance.Gold = (uint) output.o_money;
			Player_Info.instance.Exp = (uint)output.o_user_exp;
			Player_Info.instance.Lv = (uint)output.o_user_level;

            // The mission play coin is synced only when the server count is at least the coin's
            // Max. Lower counts leave the local coin untouched.
            if( Player_Info.instance.GetPlayCoin( PlayCoin.PlayCoinType.Mission ).Max <= output.o_cur_play_coin )
				Player_Info.instance.GetPlayCoin( PlayCoin.PlayCoinType.Mission ).SetServerSyncInfo( output.o_cur_play_coin, 0 );
        }
    }

	/// <summary>
	/// Reports a failed round with the same request layout as Coroutine_RoundEndClear, minus the
	/// clear flag and user experience. Only gold, guild values and mission play coins are updated.
	/// Extension point deltas are not set here.
	/// </summary>
	public IEnumerator Coroutine_RoundEndFail()
	{
		yield return RootScript.StartRootCoroutine( PlatformService.instance.Coroutine_UpdateXignCode() );

		WebServiceFacade<Game> webFacade = new WebServiceFacade<Game>();
        {
            webFacade.Service.EShdValue = CryptoFacade._header;

			CryptoFacade.serviceMethod<o_game_round_end, i_game_round_end> web_handler = webFacade.Service.P_GAME_ROUND_END;

			CryptoFacade.encryptServiceMethod web_req_encryption = webFacade.Service.BeginSP_CALL_RAW_GAME;
			CryptoFacade.encryptServiceMethodEnd web_res_encryption = webFacade.Service.EndSP_CALL_RAW_GAME;

			string hash = PlatformService.instance.GetXignCodeHash( CryptoFacade.XcSeed );

            int take_total_char_exp = 0;
            foreach (Formula_Status _formulaStatus in AvatarManager.instance.avatarPlayer.formula.statuses)
            {
                take_total_char_exp += _formulaStatus.takeExp;
            }

            i_game_round_end param = new i_game_round_end();

            param.i_game_no = StartLevel_Info.gameNo;
            param.i_money = EndLevel_Info.takeGold;
            // A defeat grants no user experience, so i_add_user_exp is 0.
            param.i_add_user_exp = 0;
            param.i_score = 0;
            param.i_stage_clear = 0;
			param.i_user_exp = (int) Player_Info.instance.Exp;
			param.i_user_level = (short) Player_Info.instance.Lv;
            param.i_user_no = Player_Info.instance.User_no;
            param.xhash = hash;
            param.i_used_char_list = Player_Info.instance.MakeUsedCharInfoList(false).ToArray();
            param.i_revival_cnt = (sbyte)StartLevel_Info.resurrectionCount;
                      
            param.i_auto_battle_cnt = (sbyte)(GameOption.autoBattle == true ? 1 : 0); 
            param.i_auto_skill_cnt = (sbyte)(GameOption.autoSkill == true ? 1 : 0);     

            param.i_bonus_exp = AvatarManager.instance.avatarPlayer.formula.totalBonusExpByKill;
			param.i_add_hero_exp_total = take_total_char_exp;
			param.i_play_real_sec = (int)playtime;

			CoroutineExention.Coroutine<o_game_round_end> arEncrypt = CryptoFacade.EncryptCallServiceEx<o_game_round_end, i_game_round_end, Game>( webFacade, web_handler, web_req_encryption, web_res_encryption, param );
            yield return arEncrypt.coroutine;

            o_game_round_end output = arEncrypt.Value;

			if( output.o_result != 0 )
			{
				// Four result codes show a localized confirm message. Other codes go to the shared
				// handler. Every error ends the coroutine before local values change.
				switch(output.o_result)
				{
				case 220130002:
					PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage( LocaleString.Find("Error.client.nouserInfo") );
					break;
				case 220130003:
					PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage( LocaleString.Find("Error.client.DiffGameInfo") );
               		break;
				case 220130004:
					PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage( LocaleString.Find("Error.client.waitStarGame") );
					break;
				case 220130005:
					PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage( LocaleString.Find("Error.client.NotEqualLvInfo") );
					break;
				default:
					yield return RootScript.HandleLogicErrorWebService<o_game_round_end>(output);
					break;
				}
				yield break;
			}
			
			//************** Change Guild Point **************
			if( output.o_is_changed_score == 1 && GuildManager.instance.MyGuildInfo != null )
			{
				// Same guild update as the clear path, and with the same order: the loyalty delta
				// is taken before it is overwritten.
				GuildManager.instance.MyGuildInfo.guild_Point	= output.o_after_clan_score;

				GuildUserinfo myGuildInfo = GuildManager.instance.FindGuildUser( Player_Info.instance.User_no );
				if( myGuildInfo != null )
				{
					StartLevel_Info.getGuildPoint	= (int)(output.o_after_clan_score - output.o_before_clan_score);
					StartLevel_Info.getServicePoint	= (int)(output.o_cur_loyalty		  - myGuildInfo.loyalty);

					myGuildInfo.score			= output.o_cur_score;
					myGuildInfo.loyalty			= output.o_cur_loyalty;
				}
			}
			//************************************************
			// 내정보
			Player_Info.instance.Gold = (uint) output.o_money;

            // Same rule as the clear path: sync only when the server count is at least Max.
            if( Player_Info.instance.GetPlayCoin( PlayCoin.PlayCoinType.Mission ).Max <= output.o_cur_play_coin )
				Player_Info.instance.GetPlayCoin( PlayCoin.PlayCoinType.Mission ).SetServerSyncInfo( output.o_cur_play_coin, 0 );
        }
    }

	/// <summary>
	/// Wraps Coroutine_exitNow so that code without a coroutine of its own can start the fade-out
	/// and scene change.
	/// </summary>
	void exitNow()
	{
		StartCoroutine(Coroutine_exitNow());
	}

	/// <summary>
	/// Fades out over 0.2 seconds and only then loads Character_select.
	/// </summary>
	public IEnumerator Coroutine_exitNow()
	{
		PanelRoot.Show<UIPanel_Fade>();
		yield return StartCoroutine( PanelRoot.Get<UIPanel_Fade>().Coroutine_FadeOut(0.2f) );
		
		LevelFacade.LoadLevel( "Character_select" );
	}

	/// <summary>
	/// Asks the server for the stage reward. It applies the first rewarded item to the player and
	/// stores every rewarded and candidate item in Reward_Info for the reward panel. rewardResult
	/// becomes 0 only when the whole method runs to its end.
	/// </summary>
	public IEnumerator Coroutine_RequestRoundReward()
	{
		yield return RootScript.StartRootCoroutine( PlatformService.instance.Coroutine_UpdateXignCode() );

		// Reset on entry, so a previous success cannot leave the reward panel enabled after a
		// failed request.
		rewardResult = 2;

		//  최초 1회 클리어 보상, 제조법 등 보상 처리
		WebServiceFacade<Game> webFacade = new WebServiceFacade<Game>();
        {
			webFacade.Service.EShdValue = CryptoFacade._header;

			CryptoFacade.serviceMethod<o_game_round_reward_v19, i_game_round_reward_v19> web001_handler = webFacade.Service.P_GAME_ROUND_REWARD;

			CryptoFacade.encryptServiceMethod web001_req_encryption = webFacade.Service.BeginSP_CALL_RAW_GAME;
			CryptoFacade.encryptServiceMethodEnd web001_res_encryption = webFacade.Service.EndSP_CALL_RAW_GAME;

			string hash = PlatformService.instance.GetXignCodeHash( CryptoFacade.XcSeed );

			i_game_round_reward_v19 param = new i_game_round_reward_v19();
			// The request names the mission by the stage record's Index and the game by gameNo.
			param.i_mission_index = (int) StartLevel_Info.recordStageInfo.Index;
			param.i_game_no = StartLevel_Info.gameNo;
			param.i_user_no = Player_Info.instance.User_no;
			param.xhash = hash;

			CoroutineExention.Coroutine<o_game_round_reward_v19> arEncrypt = CryptoFacade.EncryptCallServiceEx<o_game_round_reward_v19, i_game_round_reward_v19, Game>( webFacade, web001_handler, web001_req_encryption, web001_res_encryption, param );
			yield return arEncrypt.coroutine;

			o_game_round_reward_v19 output = arEncrypt.Value;

			// On error rewardResult stays 2, so Coroutine_EndLevel skips the reward panel and goes
			// straight to Character_select.
			if( output.o_result != 0 )
			{
				rewardResult = 2;
				int iApiError = output.o_result;
				yield return RootScript.HandleLogicErrorWebService<o_game_round_reward_v19>( output );
				yield break;
			}
			//  반드시 먼저 호출
			//  2-1. 보상 품목 처리			
			UserResult rewardInfo = output.o_mission_reward.rewarded_list[0];			
			// Only rewarded_list[0] is applied here: type 1 updates gold, type 2 creates a hero,
			// type 3 adds a rune. Other types change nothing. The list must hold at least one
			// entry for this line to run.
			if( rewardInfo.type == 1 )
			{
				Player_Info.instance.Gold = (uint) output.o_db.o_cur_money;
			}
			else if( rewardInfo.type == 2 )
			{
				// value is used as the hero table key. An unknown key creates no hero and is only
				// logged below.
				Record_Hero_Info recordHeroInfo = GameDatabase.FindRecord( "Table_Hero_Info", rewardInfo.value ) as Record_Hero_Info;
				if( recordHeroInfo != null )
				{
					CreateHeroDesc createHeroDesc = new CreateHeroDesc();
					createHeroDesc.Clear();

					createHeroDesc.char_no = output.o_db.o_char_no;
					createHeroDesc.char_index = rewardInfo.value;
					// New reward heroes always start at level 1 with the char_no the server
					// assigned.
					createHeroDesc.char_level = 1;

					HeroInfo newHero = Player_Info.instance.CreateHeroInfo( createHeroDesc );
					// A failed creation shows an error message, but the illustration update below
					// still runs for the index.
					if( newHero == null ) PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString( "Error.client.HeroReward" );
					if( newHero != null )
					{
						newHero.new_hero = true;
						newHero.event_skill = Player_Info.instance.Buff_UI_Mgr.GetEventHeroBuffSKill( (int)newHero.index );
					}

					int[] heroIndex = new int[1];
					heroIndex[0] = createHeroDesc.char_index;

					// The illustration update is awaited, so the reward state is complete before
					// rewardResult is set.
					yield return StartCoroutine( Player_Info.instance.Coroutine_UpdateIllust( heroIndex ) );
				}

				if( recordHeroInfo == null )
				{
					Debug.LogError( " InValid GAME_ROUND_REWARD error  user_no :"+ Player_Info.instance.User_no + " gameNo : "+StartLevel_Info.gameNo + "MissionIndex :"+StartLevel_Info.recordStageInfo.Index + "index : " + rewardInfo.value+"char_no : "+output.o_db.o_char_no);
				}
			}
			else if( rewardInfo.type == 3 )
			{
				// The rune is added with the server's current rune count for that index, and a
				// returned rune is marked new.
				RuneInfo newRune = Player_Info.instance.InsertRuneList( rewardInfo.value, output.o_db.o_cur_rune_count ) as RuneInfo;
				if( newRune != null ) newRune.newRune = true;
			}
			
			// 3. 튜토리얼의 보상을 Reward_Info에  임시 저장 
			Reward_Info.instance.Reset();
            
			// Reward_Info is cleared just above, so it holds only this round's items. Both lists
			// are keyed by each item's index.
			foreach ( UserResult item in output.o_mission_reward.rewarded_list )
			{
				Candidate_RewardItem rewardItem = new Candidate_RewardItem();
				rewardItem.index = item.index;
				rewardItem.type = (Candidate_RewardItem.eRewardType)item.type;
				rewardItem.value = item.value;

				Reward_Info.instance.InsertRewardItemList( rewardItem.index, rewardItem );
			}

			// Candidate items go into a separate list from the rewarded items.
			foreach ( UserResult item in output.o_mission_reward.candidate_list )
			{
				Candidate_RewardItem rewardItem = new Candidate_RewardItem();
				rewardItem.index = item.index;
				rewardItem.type = (Candidate_RewardItem.eRewardType)item.type;
				rewardItem.value = item.value;

				Reward_Info.instance.InsertCandidateRewardItemList( rewardItem.index, rewardItem );
			}
		}
			
		// Reached only when no error caused an early exit.
		rewardResult = 0;
	}
	
	/// <summary>
	/// Records quest progress for a clear. Each update is awaited, in this order: stage clear,
	/// mission success, try, difficulty, object destruction and kills. One two-slot argument array
	/// is reused, so each call sees whatever second slot the last step left.
	/// </summary>
	public IEnumerator Coroutine_RoundEndClear_QuestUpdate()
	{
		int[] _argument = new int[2];

        // When no stage matches the record index, the stage clear quests and the daily success
        // quest are skipped, but the remaining updates still run.
        StageManager.Stage stage = StageManager.instance.FinedStageAllGroup((int)StartLevel_Info.recordStageInfo.Index);

		//	레벨 클리어
		if( stage != null )
		{	
			// The stage is marked cleared locally before SetCrmLevel reads stage information.
			stage.isClear = true;
			
			//	반드시 StageInfo의 클리어 정보를 갱신한 이후에 호출해야만 한다.
			CRMManager.instance.SetCrmLevel( CRMManager.E_CRM_TYPE.WorldClear, stage.Index );

        	// level_clear gets the stage index with 0 in the second slot, and level_clear_boss
        	// gets it with 1.
        	_argument[0] = (int)StartLevel_Info.recordStageInfo.Index;
        	_argument[1] = 0;

        	yield return StartCoroutine( QuestManager.instance.Coroutine_UpdateQuestProgress( Quest_Task.eType.level_clear, _argument ) );

        	_argument[0] = (int)StartLevel_Info.recordStageInfo.Index;
        	_argument[1] = 1;

        	yield return StartCoroutine( QuestManager.instance.Coroutine_UpdateQuestProgress( Quest_Task.eType.level_clear_boss, _argument ) );

			//  오늘의 메뉴얼, 데일리 퀘스트
            _argument[0] = 1;
            _argument[1] = 0;

            yield return StartCoroutine( QuestManager.instance.Coroutine_UpdateDailyQuestProgress( Quest_Task.eType.mission_success, _argument ) );
		}

        //  전멸전 승리
        _argument[0] = 1;

        // The second slot holds 0 here whether the stage block ran or not, because the block ends
        // by setting it to 0.
        yield return StartCoroutine( QuestManager.instance.Coroutine_UpdateQuestProgress( Quest_Task.eType.mission_success, _argument ) );
		
	//  전멸전 시도		
		{		
			// A clear also counts as a try, in both the normal and the daily quest lists.
			_argument[0] = 1;
			
			yield return StartCoroutine( QuestManager.instance.Coroutine_UpdateQuestProgress( Quest_Task.eType.mission_try, _argument ) );
			yield return StartCoroutine( QuestManager.instance.Coroutine_UpdateDailyQuestProgress( Quest_Task.eType.mission_try, _argument ) );
		}

        //	전멸전 승리 난이도
        switch (Player_Info.instance.difficulty)
        {
        // Only Easy, Normal and Hard record a difficulty quest; any other difficulty value adds
        // nothing.
        case Player_Info.eDificulty.eEasy:
            _argument[0] = 1;
            yield return StartCoroutine(QuestManager.instance.Coroutine_UpdateQuestProgress(Quest_Task.eType.mission_success_easy, _argument));
            break;

        case Player_Info.eDificulty.eNormal:
            _argument[0] = 1;
            yield return StartCoroutine(QuestManager.instance.Coroutine_UpdateQuestProgress(Quest_Task.eType.mission_success_nomal, _argument));
            break;

        case Player_Info.eDificulty.eHard:
            _argument[0] = 1;
            yield return StartCoroutine(QuestManager.instance.Coroutine_UpdateQuestProgress(Quest_Task.eType.mission_success_hard, _argument));
            break;
        }
            

		//	전멸전 플레이 중 오브젝트 파괴
		if( 0 < EndLevel_Info.objectDestroyList.Count )
		{
			// Each destroyed object entry sends its key and value as the two arguments. The kill
			// list below works the same way for npc_kill.
			foreach( var item in EndLevel_Info.objectDestroyList )
			{
				_argument[0] = item.Key;
				_argument[1] = item.Value;

				yield return StartCoroutine( QuestManager.instance.Coroutine_UpdateQuestProgress( Quest_Task.eType.obj_destroy, _argument ) );
			}
		}
		
		//	전멸전 플레이 중 npc, 소환수 처치
		if( 0 < EndLevel_Info.monsterKillList.Count )
		{
			foreach( var item in EndLevel_Info.monsterKillList )
			{
				_argument[0] = item.Key;
				_argument[1] = item.Value;

				yield return StartCoroutine( QuestManager.instance.Coroutine_UpdateQuestProgress( Quest_Task.eType.npc_kill, _argument ) );
			}
		}
	}

	/// <summary>
	/// Records quest progress for a defeat, then shows alarm messages for quests that are ready and
	/// can give a reward. It flushes pending quest changes, and only after that completes the
	/// alarmed quests on the server.
	/// </summary>
	public IEnumerator Coroutine_RoundEndFail_QuestUpdate()
	{
		int[] _argument = new int[2];

		//	전멸전 패배
		{		
			_argument[0] = 1;

			// Mission fail and try updates send a count of 1; the second slot keeps its initial 0.
			yield return StartCoroutine( QuestManager.instance.Coroutine_UpdateQuestProgress( Quest_Task.eType.mission_fail, _argument ) );
		}

		//	전멸전 시도		
		{		
			_argument[0] = 1;
			
			yield return StartCoroutine( QuestManager.instance.Coroutine_UpdateQuestProgress( Quest_Task.eType.mission_try, _argument ) );
			yield return StartCoroutine( QuestManager.instance.Coroutine_UpdateDailyQuestProgress( Quest_Task.eType.mission_try, _argument ) );
			// The daily list gets both a try and a fail for the same defeat.
			yield return StartCoroutine( QuestManager.instance.Coroutine_UpdateDailyQuestProgress( Quest_Task.eType.mission_fail, _argument ) );
		}

		//	전멸전 플레이 중 오브젝트 파괴
		if( 0 < EndLevel_Info.objectDestroyList.Count )
		{
			foreach( var item in EndLevel_Info.objectDestroyList )
			{
				_argument[0] = item.Key;
				_argument[1] = item.Value;

				yield return StartCoroutine( QuestManager.instance.Coroutine_UpdateQuestProgress( Quest_Task.eType.obj_destroy, _argument ) );
			}
		}

		//	전멸전 플레이 중 npc, 소환수 처치
		if( 0 < EndLevel_Info.monsterKillList.Count )
		{
			foreach( var item in EndLevel_Info.monsterKillList )
			{
				_argument[0] = item.Key;
				_argument[1] = item.Value;

				yield return StartCoroutine( QuestManager.instance.Coroutine_UpdateQuestProgress( Quest_Task.eType.npc_kill, _argument ) );
			}
		}


		//	게임 종료 전, Update 가능한 퀘스트가 있다면 플레이 메세지를 띄워 준다.
		List<int>	completeQuestIndex	= new List<int>();
		// Checks every known quest, not only those touched above. Each quest that has AlarmMessage
		// set and is ready to give a reward produces one message, shown and awaited one at a time.
		foreach( QuestInfo quest in QuestManager.instance.QuestList.Values )
		{	
			if( quest.AlarmMessage && quest.IsEnableReward )
			{
				int amount = 0;
				Quest_Reward.eType	rewardType = Quest_Reward.eType.gold;
				// Only the last entry of the reward list is kept, so a quest with a gold and then
				// a gem reward shows the gem amount.
				foreach( QuestReward reward in quest.RewardList )
				{
					rewardType	= reward.Type;
					amount		= reward.Value;
				}

				string message = string.Empty;
				message = LocaleString.Find("Lobby.Quest.FirstDie1");
				message += LocaleString.Find("Lobby.Quest.FirstDie2");;
				switch( rewardType )
				{
				case Quest_Reward.eType.gold:
					// The "#,0" format groups thousands, so 12345 appears as "12,345". Reward
					// types other than gold and gem add no amount text.
					message += LocaleString.Find("Lobby.Quest.FirstDie3") + amount.ToString("#,0");
					break;
				case Quest_Reward.eType.gem:
					message += LocaleString.Find("Lobby.Quest.FirstDie4") + amount.ToString("#,0") + LocaleString.Find("Lobby.Quest.FirstDie5");
					break;
				}
				message += LocaleString.Find("Lobby.Quest.FirstDie6");
				message += LocaleString.Find("Lobby.Quest.FirstDie7");

				// The index is recorded before the message is shown, so the quest is completed
				// later even while the alarm is still waiting.
				completeQuestIndex.Add( quest.Index );

				yield return StartCoroutine( PanelRoot.Show<UIPanel_Message_QuestAlarm>().Coroutine_Waiting_Message( message, rewardType ) );
			}
		}

		// Pending quest creation and updates must be flushed first; completing progress before the
		// flush would act on quests not yet updated on the server.
		yield return StartCoroutine( QuestManager.instance.Coroutine_FlushQuestCreateAndUpdate() );

		//	퀘스트를 모두 갱신한 이후, 업데이트에 성공한 Quest에 대해서 Progress 완료 처리를 한다.
		foreach( int questIndex in completeQuestIndex )
		{
			// Completes each alarmed quest in the order its message was shown, awaiting each
			// request.
			yield return StartCoroutine( QuestManager.instance.Coroutine_RequestQuestProgressComplete( questIndex, false ) );
		}
	}
}
