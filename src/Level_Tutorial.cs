/*
 * Runs the tutorial battle. It spawns the player party at startPoint with every hero at level 40
 * and waits for the UI and the level to start. It then keeps the player alive until the level
 * design reports clear, and after that plays the victory finale and loads character select. Server
 * start and end log calls run beside the battle as separate coroutines. The start call stores the
 * game number that the end call later sends.
 */
using UnityEngine;
using System.Collections;
using GameKernel;

public class Level_Tutorial : Level
{
	//Cutscene
	[SerializeField]
	private AvatarSpawnCutScene avatarSpawnCutScene;
	
	public Transform startPoint = null;
	
	[SerializeField]
	private string bossCutSceneSkyBoxMaterialName = string.Empty;
	public AvatarSpawnCutScene BossCutScene { get { return avatarSpawnCutScene; } }
	public string BossCutSceneSkyBoxMaterialName { get { return bossCutSceneSkyBoxMaterialName; } }
	
	public IEnumerator CastLeaderSkill()
	{
		// Waits until the avatar's current state no longer reads as "Skill".
		AvatarManager.instance.avatarPlayer.CastSkill(Avatar.eSkillSlot.LeaderSkill);
		while (AvatarManager.instance.avatarPlayer.stateCurrent.ToString() == "Skill")
			yield return new WaitForEndOfFrame();
	}
	
	protected override IEnumerator Coroutine_StartLevel()
	{
		state = eState.StartLevel;
		type = eType.Annihilation;
		// The tutorial forces auto battle on and auto skill off.
		GameOption.autoBattle = true;
		GameOption.autoSkill = false;
		
		if(null == startPoint)
		{
			Debug.LogWarning("startPoint is null!!!");
			// Without a start point the level never spawns the player or starts updating.
			yield break;
		}
		
		System.Collections.Generic.List<Play_Hero_Info> listPlayHeroInfo = new System.Collections.Generic.List<Play_Hero_Info>();
		foreach(Play_Hero_Info playHeroInfo in SceneState_Level.instance.playerPartyInfo.playHeroInfos)
		{
			// Mutates the shared party entries themselves, not copies, setting each hero to level
			// 40.
			playHeroInfo.level = 40;
			listPlayHeroInfo.Add(playHeroInfo);
		}

		SceneState_Level.instance.mainPanel.SetAlpha_GameUI(1.0f);
		AvatarManager.instance.CreatePlayer(listPlayHeroInfo.ToArray(), new AvatarController_Player_AutoBattle(), Level.instance.levelObjectRoot.transform, "Prefabs/Avatar/Units/Player");
		
		AvatarManager.instance.avatarPlayer.transform.position = startPoint.position;
		AvatarManager.instance.avatarPlayer.transform.rotation = startPoint.rotation;
		SceneState_Level.instance.mainCameraController.targetAvatar = AvatarManager.instance.avatarPlayer;
		SceneState_Level.instance.mainCameraController.SetView(GameOption.cameraMode);

		SceneState_Level.instance.mainPanel.levelNoticePanel.titleNoticeText.text = SceneState_Level.instance.stageInfo.Name;
		// Spawning happens first. Gameplay begins only once both the player panel and the level
		// report started.
		while(false == SceneState_Level.instance.mainPanel.playerPanel.isStarted ||
		  	  false == SceneState_Level.instance.isLevelStart)
		{
			yield return new WaitForEndOfFrame();
		}
		
		levelDesignManager.StartLevel(SceneState_Level.instance.stageInfo.LevelDesignName);
		// The start log is started and not awaited, so gameplay does not wait on the server.
		StartCoroutine( Coroutine_TutorialRoundStartLog() );
		StartCoroutine(Coroutine_UpdateLevel());
	}
	
	public IEnumerator Coroutine_TutorialRoundStartLog()
	{
		WebServiceFacade<Game> webFacade = new WebServiceFacade<Game>();
		webFacade.Service.EShdValue = CryptoFacade._header;
		var coroutine = CryptoFacade.EncryptCallServiceEx<o_tutorial_round_start_log_c, i_tutorial_round_start_log_c, Game>(webFacade,
			new CryptoFacade.serviceMethod<o_tutorial_round_start_log_c, i_tutorial_round_start_log_c>(webFacade.Service.P_TUTORIAL_ROUND_START_LOG),
			new CryptoFacade.encryptServiceMethod(webFacade.Service.BeginSP_CALL_RAW_GAME),
			new CryptoFacade.encryptServiceMethodEnd(webFacade.Service.EndSP_CALL_RAW_GAME),
			new i_tutorial_round_start_log_c
			{
				i_user_no = Player_Info.instance.User_no,
			});
		yield return coroutine.coroutine;
		
		// A nonzero o_result goes to the shared error handler, and gameNo is left unchanged.
		o_tutorial_round_start_log_c output = coroutine.Value;
		if( output.o_result != 0 )
		{
			yield return RootScript.HandleLogicErrorWebService( output );
			yield break;
		}
		
		// This game number is sent back by Coroutine_TutorialRoundEndLog.
		StartLevel_Info.gameNo = output.o_game_no;
	}
	public IEnumerator Coroutine_TutorialRoundEndLog( bool success )
	{
		WebServiceFacade<Game> webFacade = new WebServiceFacade<Game>();
		webFacade.Service.EShdValue = CryptoFacade._header;
		var coroutine = CryptoFacade.EncryptCallServiceEx<o_tutorial_round_end_log_c, i_tutorial_round_end_log_c, Game>(webFacade,
			new CryptoFacade.serviceMethod<o_tutorial_round_end_log_c, i_tutorial_round_end_log_c>(webFacade.Service.P_TUTORIAL_ROUND_END_LOG),
			new CryptoFacade.encryptServiceMethod(webFacade.Service.BeginSP_CALL_RAW_GAME),
			new CryptoFacade.encryptServiceMethodEnd(webFacade.Service.EndSP_CALL_RAW_GAME),
			new i_tutorial_round_end_log_c
			{
				i_user_no = Player_Info.instance.User_no,
				i_game_no = StartLevel_Info.gameNo,
				i_end_type = success ? "N" : "L",
			});
		yield return coroutine.coroutine;
		
		o_tutorial_round_end_log_c output = coroutine.Value;
		if( output.o_result != 0 )
		{
			yield return RootScript.HandleLogicErrorWebService( output );
			yield break;
		}
	}
	
	
	protected override IEnumerator Coroutine_EndLevel()
	{
		state = eState.EndLevel;

		float finaleTime = 1.0f;
		float finaleTimeScale = 0.3f;
		
		// Only a successful result gets a finale. For any other result this coroutine sets the
		// state and ends.
		if(result == eResult.Success)
		{
			SceneState_Level.instance.mainPanel.SetAlpha_GameUI(0.0f);
			AudioManager.instance.Stop(AudioManager.eChannel.MainBGM);
			
			SceneState_Level.instance.mainCameraController.InterpolationView(2);
			
			bool isPlaySound = false;
			Time.timeScale = finaleTimeScale;
			// Time scale ramps from 0.3 back toward 1: scale = 0.3 + 0.7 × factor, so a factor of
			// 0.5 gives 0.65. The victory jingle plays once, on the first frame where the factor
			// exceeds 0.1.
			foreach(float factor in Loops.LinearFactor(finaleTime, 1.0f))
			{
				if(factor > 0.1f &&
				   isPlaySound == false)
				{
					isPlaySound = true;
			    	AudioManager.instance.PlayOneShot(AudioManager.eChannel.MainBGM, "victory", true);
				}
				
				Time.timeScale = finaleTimeScale + ((1.0f - finaleTimeScale) * factor);
				yield return new WaitForEndOfFrame();
			}
			Time.timeScale = 1.0f;
			
			AvatarManager.instance.avatarPlayer.LookAt(Camera.main.transform.position);
			AvatarManager.instance.avatarPlayer.Cheer();
			// An integer Random.Range excludes its upper bound, so this picks 1 or 2 to choose the
			// voice clip.
			int iRandom = UnityEngine.Random.Range( 0, 2) + 1;
			AudioManager.instance.Play( AudioManager.eChannel.EffectClip_Voice, "HeroComment.Player.MissionSuccess"+ iRandom.ToString() + "." + AvatarManager.instance.avatarPlayer.formula.currentStatus.playHeroInfo.recordHeroInfo.Sex, false );
			
			if( PanelRoot.Contains< UIPanel_SelectChannel >() )
				PanelRoot.Hide< UIPanel_SelectChannel >();
			if( PanelRoot.Contains< UIPanel_Chatting >() )
				PanelRoot.Hide< UIPanel_Chatting >();
			
			PanelRoot.Show< UIPanel_Level_Clear >();
			while(false == PanelRoot.Get<UIPanel_Level_Clear>().isDone)
			{
				yield return new WaitForEndOfFrame();
			}
			// The end log is started but not awaited. The clear panel is hidden after a fixed 2
			// seconds either way.
			StartCoroutine( Coroutine_TutorialRoundEndLog(true) );
			
			yield return new WaitForSeconds( 2.0f );
			
			PanelRoot.Hide< UIPanel_Level_Clear >();
			
			EventManager eventManager = GameKernel.Document.GetClass<EventManager>();
			// Records the tutorial event key only once.
			if (!eventManager.HasHistory("BattleTutorial")) 
			{
				eventManager.SaveEventKey("BattleTutorial");
			}
			
			PanelRoot.Show<UIPanel_Fade>();
			yield return StartCoroutine (PanelRoot.Get<UIPanel_Fade>().Coroutine_FadeOut(0.3f));

			LevelFacade.LoadLevel( "Character_select" );
		}
	}
	
	protected override IEnumerator Coroutine_UpdateLevel()
	{
		state = eState.InLevel;
		
		playtime = 0.0f;

		while(true)
		{
			playtime += Time.deltaTime;

			// Whenever HP falls to 60% or below, it is refilled to maximum, so the player cannot
			// lose the tutorial by dying.
			if(AvatarManager.instance.avatarPlayer.formula.currentStatus.hpRate <= 0.6f)
				AvatarManager.instance.avatarPlayer.formula.currentStatus.hp = AvatarManager.instance.avatarPlayer.formula.currentStatus.maxHp;
			
			if(levelDesignManager.currentLevelDesign.isClear == true)
			{
				result = eResult.Success;
				// Enemies still alive are killed once the design is clear, before the finale
				// starts.
				AvatarManager.instance.KillEnemyAll();
				break;
			}
			
			yield return new WaitForEndOfFrame();
		}

		StartCoroutine(Coroutine_EndLevel());
	}
}
