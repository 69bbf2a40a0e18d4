/*
 * Runs one guild giant boss fight. Coroutine_StartLevel spawns the player, up to two guild members
 * and the boss that matches the stage's level design name, then plays the intro steps and starts
 * Coroutine_UpdateLevel. Coroutine_UpdateLevel counts the fight down each frame until someone dies
 * or time runs out, then starts Coroutine_EndLevel. Coroutine_EndLevel reports the boss damage to
 * the guild service and shows the clear or fail panel before it loads character select. The boss
 * HP recorded at spawn and realPlayingTime carry state from the start of the fight to its end;
 * other coroutines send experience gains and quest counters.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Common.Crypto;
using Web.AsyncHttp;
using GameLogicError;
using GameLogicSuccess;
using Web.PhotonNetworking;

using GameKernel;
using GameMessage;

public class Level_GiantBoss : Level {
	/// <summary>
	/// One entry per boss stage, set in the inspector. Coroutine_StartLevel uses the first entry
	/// whose stageInfoKey equals the stage's LevelDesignName. That entry supplies the boss index,
	/// its level range, which controller and camera settings to use, the cut scenes and the
	/// placement transforms.
	/// </summary>
	[Serializable]
	public class GiantBossSpawnInfo {
		public int giantBossIndex;
		public bool useGiantBossController;
		public AvatarSpawnCutScene introCutScene;
		public AvatarSpawnCutScene endCutScene;
		public Transform bossStartPointTransform = null;
		public Transform startPointTransform = null;
		public Transform guildMemberTransform1 = null;
		public Transform guildMemberTransform2 = null;
		
		public string stageInfoKey = string.Empty;
		/// <summary>
		/// Fed to the int overload of UnityEngine.Random.Range, whose max is exclusive. Min 1 and
		/// max 1 give level 1; min 3 and max 5 give level 3 or 4.
		/// </summary>
		public int giantBossMinLevel = 1;
		public int giantBossMaxLevel = 1;
	}
	
	[SerializeField]
	CameraPath playerCameraPath = null;
	[SerializeField]
	Transform startPointTransform = null;
	[SerializeField]
	List<GiantBossSpawnInfo> giantBossSpawnInfo = null;
	
	Avatar giantBossAvatar = null;

	/// <summary>
	/// Set by Coroutine_StartLevel when a spawn entry matches. Coroutine_EndLevel reads its
	/// endCutScene, so the start coroutine has to have set it first.
	/// </summary>
	GiantBossSpawnInfo currentGiantBossSpawnInfo = null;
	
	[SerializeField]
	string levelSkyBoxMaterialName = string.Empty;
	
	/// <summary>
	/// Seconds of scaled game time that Coroutine_UpdateLevel adds up. It is truncated to int when
	/// sent to the guild boss end call, so 95.8 becomes 95.
	/// </summary>
	public float realPlayingTime { get; protected set; }
	
	public string LevelSkyBoxMaterialName {
		get { return levelSkyBoxMaterialName; }
	}
	
	/// <summary>
	/// Boss HP at spawn, after earlier guild damage has been taken off. Both end branches subtract
	/// the final HP from it to get this run's damage.
	/// </summary>
	SecureInt beforeGiantBossHP = 0;
	
	/// <summary>
	/// Hides the base member through 'new'. Setting StartLevel, EndLevel or PauseLevel also sets
	/// the manager-wide avatar pause flag; other states leave that flag as it is.
	/// </summary>
	public new eState state_not_pause_false {
		get { return m_eState; }
		protected set {
			m_eState = value;
			if( m_eState == eState.StartLevel 
			 || m_eState == eState.EndLevel
			 || m_eState == eState.PauseLevel )
			{
				AvatarManager.instance.pause = true;
			}
		}		
	}
	
	/// <summary>
	/// The 120-second limit is set here and counted down by Coroutine_UpdateLevel.
	/// </summary>
	protected override IEnumerator Coroutine_StartLevel() {
		state = eState.StartLevel;
		type = eType.GiantBoss;
		playtime = 120.0f;
		StartLevel_Info.resurrectionCount = 0;
		
		// Without a start point or a filled leader slot the coroutine stops early. In that case no
		// avatars are created and the update loop never starts.
		if( null == startPointTransform ) {
			Debug.LogWarning("startPoint is null!!!");
			yield break;
		}
		
		Slot_Play_Hero_Info slot = SceneState_Level.instance.playerPartyInfo.GetSlot(GameData_Party_Info.eSlot.Leader);
		if( null == slot ) { yield break; }
		if( slot.isEmpty ) { yield break; }
		
		// GameUI
		SceneState_Level.instance.mainPanel.SetAlpha_GameUI(0.0f);
		
		// Copies the party's hero infos into a list so they can be passed to CreatePlayer as an
		// array.
		List<Play_Hero_Info> listPlayHeroInfo = new List<Play_Hero_Info>();
		foreach (var playHeroInfo in SceneState_Level.instance.playerPartyInfo.playHeroInfos) {
			listPlayHeroInfo.Add (playHeroInfo);	
		}
		
		// Unit
		AvatarManager.instance.CreatePlayer(listPlayHeroInfo.ToArray(), new AvatarController_Player_Versus_GiantBoss()
		                                    , Level.instance.levelObjectRoot.transform, "Prefabs/Avatar/Units/Player");
		
		AvatarManager.instance.avatarPlayer.transform.position = startPointTransform.position;
		AvatarManager.instance.avatarPlayer.transform.rotation = startPointTransform.rotation;
		AvatarManager.instance.avatarPlayer.ShowPlayerMark(true);

		// Guild members come from the first two entries of guildMemberList, one avatar each. With
		// 0 entries none are made; with 1 entry only the first is made.
		if( 0 < SceneState_Level.instance.guildMemberList.Count )
		{
			AvatarManager.instance.avatarGuildMember_1 = AvatarManager.instance.CreateArenaPlayer( SceneState_Level.instance.guildMemberList[0], 
	                                                                                              new AvatarController_GuildMember(), Level.instance.levelObjectRoot.transform, false );
			AvatarManager.instance.avatarGuildMember_1.ShowGuildMark(true);
		}

		if( 1 < SceneState_Level.instance.guildMemberList.Count )
		{
			AvatarManager.instance.avatarGuildMember_2 = AvatarManager.instance.CreateArenaPlayer( SceneState_Level.instance.guildMemberList[1], 
	                                                                                              new AvatarController_GuildMember(), Level.instance.levelObjectRoot.transform, false );
			AvatarManager.instance.avatarGuildMember_2.ShowGuildMark(true);
		}
		
		// Camera
		SceneState_Level.instance.mainCameraController.targetAvatar = AvatarManager.instance.avatarPlayer;
		SceneState_Level.instance.mainCameraController.SetView( GameOption.cameraMode );
		
		// The camera path animator moves the main camera. It is aimed at the player only when the
		// path has no orientation target of its own.
		if( null != playerCameraPath ) {
			CameraPathAnimator playerCameraPathAnimator = playerCameraPath.GetComponent<CameraPathAnimator>();
			playerCameraPathAnimator.animationObject = Camera.main.transform;
			
			if( null == playerCameraPathAnimator.orientationTarget ) {
				playerCameraPathAnimator.orientationTarget = AvatarManager.instance.avatarPlayer.gameObject.transform;
			}
		}
		
		// Create Avatar_GiantBoss
		for(int spawnInfoIndex = 0; spawnInfoIndex < giantBossSpawnInfo.Count; ++spawnInfoIndex) {
			// The first entry whose key matches wins, and the break at the end of this block stops
			// the search.
			if( true == giantBossSpawnInfo[spawnInfoIndex].stageInfoKey.Equals(SceneState_Level.instance.stageInfo.LevelDesignName) ) {
				currentGiantBossSpawnInfo = giantBossSpawnInfo[spawnInfoIndex];
				
				// Turns on the level design object for this stage before the boss is built inside
				// the level root.
				levelDesignManager.GetLevelDesign( SceneState_Level.instance.stageInfo.LevelDesignName ).gameObject.SetActive(true);
				Play_Hero_Info giantBossHeroInfo = Builder_Play_Hero_Info.Build( giantBossSpawnInfo[spawnInfoIndex].giantBossIndex, UnityEngine.Random.Range(giantBossSpawnInfo[spawnInfoIndex].giantBossMinLevel, giantBossSpawnInfo[spawnInfoIndex].giantBossMaxLevel) ); 
				// useGiantBossController selects both the boss controller here and, below, the
				// camera template and auto-distance numbers. The controller is
				// AvatarController_GiantBoss when true and AvatarController_Unit when false.
				giantBossAvatar = AvatarManager.instance.CreateUnit( giantBossHeroInfo, Avatar.eGroup.GiantBossGroup, true == giantBossSpawnInfo[spawnInfoIndex].useGiantBossController ? new AvatarController_GiantBoss() : new AvatarController_Unit(), Level.instance.levelObjectRoot.transform, false );
				giantBossAvatar.formula.CreateSpawnSkillEffect(null);
				
				if( true == giantBossSpawnInfo[spawnInfoIndex].useGiantBossController ) {
					GameObject giantBossCamera = Resources.Load("Prefabs/GiantBossCamera/Main Camera") as GameObject;
					SceneState_Level.instance.mainCameraController.CopyCameraControllerInfo( giantBossCamera.GetComponent<CameraController>() );

					// Giant boss mode copies its settings from the camera prefab in Resources and
					// uses a wider auto-distance band than the plain unit case below.
					SceneState_Level.instance.mainCameraController.SetAutoDistanceChange(true, 20, 35, 5, 10, giantBossAvatar);
				}
				else {
					SceneState_Level.instance.mainCameraController.SetAutoDistanceChange(true, -2, 12, 1, 8, giantBossAvatar);
				}
				
				AudioManager.instance.targetObject = giantBossAvatar.gameObject;
				
				// 길드 보스일땐 팀원들의 데미지가 바로 반영 돼있어야 한다.
				giantBossAvatar.formula.currentStatus.hp = giantBossAvatar.formula.currentStatus.maxHp - GuildManager.instance.GuildGiantBossInfo.BossDamage;
				beforeGiantBossHP.Value = giantBossAvatar.formula.currentStatus.hp;
				
				if( null != currentGiantBossSpawnInfo.bossStartPointTransform ) {
					giantBossAvatar.gameObject.transform.position = currentGiantBossSpawnInfo.bossStartPointTransform.position;
					giantBossAvatar.gameObject.transform.rotation = currentGiantBossSpawnInfo.bossStartPointTransform.rotation;
				}
				
                // Aims the stored target position 10 units ahead along the boss's facing, and
                // keeps its current rotation as the mesh rotation.
                giantBossAvatar.lastTargetPosition = giantBossAvatar.gameObject.transform.position + giantBossAvatar.gameObject.transform.forward * 10.0f;
                giantBossAvatar.lastMeshRotation = giantBossAvatar.gameObject.transform.rotation;
				
				if( null != giantBossAvatar.shaderColorPropertyHit ) {
					// Sets up the hit flash for the boss's shader: a 0.1 duration with a dark,
					// semi-transparent red added color.
					giantBossAvatar.shaderColorPropertyHit.Initialize(0.1f, SetShaderColorProperty.ShaderPropertyType.AddColor);
					giantBossAvatar.shaderColorPropertyHit.UseCustomColor( new Color(0.05f, 0.0f, 0.0f, 0.3f) );
				}
				
				if( null != AvatarManager.instance.avatarGuildMember_1 )
				{
					// Guild members are moved to the transforms of the matched spawn entry. Until
					// then they stay where CreateArenaPlayer put them.
					AvatarManager.instance.avatarGuildMember_1.transform.position = currentGiantBossSpawnInfo.guildMemberTransform1.position;
					AvatarManager.instance.avatarGuildMember_1.transform.rotation = currentGiantBossSpawnInfo.guildMemberTransform1.rotation;
				}
				
				if( null != AvatarManager.instance.avatarGuildMember_2 )
				{
					AvatarManager.instance.avatarGuildMember_2.transform.position = currentGiantBossSpawnInfo.guildMemberTransform2.position;
					AvatarManager.instance.avatarGuildMember_2.transform.rotation = currentGiantBossSpawnInfo.guildMemberTransform2.rotation;
				}
				
				break;
			}
		}
		
		// The boss's own overhead HUD is hidden for this fight.
		giantBossAvatar.avatarHUD.DontShow = true;
		
		SceneState_Level.instance.mainCameraController.UsingCameraAnimator(true);
		
		// The intro waits until the loading panel is gone, so the cut scene does not play behind
		// it.
		while( true == PanelRoot.Contains<UIPanel_Loading>() ) {
			yield return new WaitForEndOfFrame();
		}
		
		// intro CutScene
		if( null != currentGiantBossSpawnInfo.introCutScene ) {
			currentGiantBossSpawnInfo.introCutScene.Play(giantBossAvatar);
			
			while( true == currentGiantBossSpawnInfo.introCutScene.isPlaying ) {
				yield return new WaitForEndOfFrame();
			}
		}
		
		// Sound
		if( !string.IsNullOrEmpty(bgmAudioInfoName) )
		{
			AudioManager.instance.Play(0, bgmAudioInfoName, true);
		}
		else
		{
			AudioManager.instance.Play(0, "BGM_Arena_01", true);
		}
		
		// Event(Spawn)
		PanelRoot.Show<UIPanel_Level_SpawnEvent>();
		// The spawn event panel shows the boss with no separate view and a 2.5 second pause. The
		// coroutine waits for isDone and then hides the panel.
		PanelRoot.Get<UIPanel_Level_SpawnEvent>().spawnAvatar = giantBossAvatar;
		PanelRoot.Get<UIPanel_Level_SpawnEvent>().spawnView = null;
		PanelRoot.Get<UIPanel_Level_SpawnEvent>().startPauseTime = 0.0f;
		PanelRoot.Get<UIPanel_Level_SpawnEvent>().pauseTime = 2.5f;

		while( false == PanelRoot.Get<UIPanel_Level_SpawnEvent>().isDone ) {
			yield return new WaitForEndOfFrame();
		}
		
		PanelRoot.Hide<UIPanel_Level_SpawnEvent>();

		// Shout
		giantBossAvatar.pause = true;
		// Sound now follows the player instead of the boss.
		AudioManager.instance.targetObject = AvatarManager.instance.avatarPlayer.gameObject;
		AvatarManager.instance.avatarPlayer.CastSkill(Avatar.eSkillSlot.LeaderSkill);
		while( "Skill" == AvatarManager.instance.avatarPlayer.stateCurrent.ToString() ) {
			yield return new WaitForEndOfFrame();
		}
		
		List<int> listStartSkill = new List<int>();
		// Turns the StartLevel_Info start skills into int indices and plays their spawn effects on
		// the player.
		foreach (var startSkill in StartLevel_Info.startSkillList) {
			int index = (int)startSkill;
			listStartSkill.Add(index);
		}
		AvatarManager.instance.avatarPlayer.formula.CreateSpawnSkillEffect(listStartSkill);
		
		giantBossAvatar.pause = false;
		
		SceneState_Level.instance.mainPanel.SetAlpha_GameUI(1.0f);
		
		// Muster
		if( SceneState_Level.instance.mainPanel.battlePanel.musterButton != null ) {
			SceneState_Level.instance.mainPanel.battlePanel.musterButton.isChecked = false;
			SceneState_Level.instance.mainPanel.battlePanel.musterButton.gameObject.SetActive(true);
		}
		
		SceneState_Level.instance.mainPanel.levelNoticePanel.titleNoticeText.text = SceneState_Level.instance.stageInfo.Name;
		
		// Both the player panel and the scene's level-start flag must be set before skills fire
		// and the level design starts.
		while( false == SceneState_Level.instance.mainPanel.playerPanel.isStarted
			|| false == SceneState_Level.instance.isLevelStart )
		{
			yield return new WaitForEndOfFrame();
		}
		
		// leader skill, character skill 자동 사용
		if( null != AvatarManager.instance.avatarPlayer.formula.currentStatus.playHeroInfo.teamDeckSkills ) {
			foreach (var teamDeckSkill in AvatarManager.instance.avatarPlayer.formula.currentStatus.playHeroInfo.teamDeckSkills) {
				AvatarManager.instance.avatarPlayer.CastSkill(teamDeckSkill.Value, AvatarManager.instance.avatarPlayer);
				
				while( "Skill" == AvatarManager.instance.avatarPlayer.stateCurrent.ToString() ) {
					yield return new WaitForEndOfFrame();
				}
			}
		}
		
		// Only now do the level design and the per-frame update loop start. The HeroOptionValue
		// call here passes true,false; the end coroutine passes false,true.
		levelDesignManager.StartLevel( SceneState_Level.instance.stageInfo.LevelDesignName );

		StartCoroutine( Coroutine_UpdateLevel() );
		StartCoroutine( Player_Info.instance.Coroutine_HeroOptionValue( StartLevel_Info.gameNo, "U", StartLevel_Info.game_start_time, true, false ) );
	}
	
	/// <summary>
	/// Both branches end the same way: they record the player's standing, call the guild boss end
	/// service with the start HP, current HP and whole seconds played, then show a result panel or
	/// return early. Result values other than Success and Fail do nothing here.
	/// </summary>
	protected override IEnumerator Coroutine_EndLevel() {
		state = eState.EndLevel;
		
		// The finale starts time at 0.3 scale and eases it back to 1 over finaleTime.
		float finaleTime = 1.0f;
		float finaleTimeScale = 0.3f;
		
		float waitGoLobbyTime = 1.0f;
		
		if( eResult.Success == result )	{
			// CutScene
			if( null != currentGiantBossSpawnInfo.endCutScene ) {
				// The camera animator is used only for the length of the end cut scene. Afterwards
				// the normal camera view is restored and aimed at the player.
				SceneState_Level.instance.mainCameraController.UsingCameraAnimator(true);
				currentGiantBossSpawnInfo.endCutScene.Play(giantBossAvatar);
				
				while( true == currentGiantBossSpawnInfo.endCutScene.isPlaying ) {
					yield return new WaitForEndOfFrame();
				}
				
				SceneState_Level.instance.mainCameraController.UsingCameraAnimator(false);
				SceneState_Level.instance.mainCameraController.SetView( GameOption.cameraMode );
			}
			SceneState_Level.instance.mainCameraController.targetAvatar = AvatarManager.instance.avatarPlayer;
		
			VibrateFacade.VibrateNotify( 2.0f );

			SceneState_Level.instance.mainPanel.SetAlpha_GameUI(0.0f);
			
			// Sound
        	AudioManager.instance.Stop(0);
			
			// Finale
			SceneState_Level.instance.mainCameraController.InterpolationView(2);
			
			bool isPlaySound = false;
			Time.timeScale = finaleTimeScale;
			// Each step of the enumeration sets timeScale to 0.3 + 0.7 × factor; a factor of 0.5
			// gives 0.65. The victory sound plays once, at the first factor above 0.1.
			foreach (var factor in Loops.LinearFactor(finaleTime, 1.0f)) {
				if (factor > 0.1f && isPlaySound == false) {
					isPlaySound = true;
					AudioManager.instance.PlayOneShot(0, "victory", true);
				}
				Time.timeScale = finaleTimeScale + (1.0f-finaleTimeScale)*factor;
				yield return new WaitForEndOfFrame();
			}
			
			// Forces normal speed in case the last factor did not reach exactly 1.
			Time.timeScale = 1.0f;
			
			AvatarManager.instance.avatarPlayer.LookAt(Camera.main.transform.position);
			AvatarManager.instance.avatarPlayer.Cheer();

			// The int overload of Random.Range(0, 2) returns 0 or 1, so the clip suffix is 1 or 2,
			// for example MissionSuccess2 followed by the hero's Sex value.
			int iRandom = UnityEngine.Random.Range(0, 2) + 1;
			AudioManager.instance.Play(	2, "HeroComment.Player.MissionSuccess" + iRandom.ToString() + "." + AvatarManager.instance.avatarPlayer.formula.currentStatus.playHeroInfo.recordHeroInfo.Sex, false );
			
			uint before_loyalty_point = 0;
			ulong before_score = 0;
			// The player's guild loyalty and score are read before the end call so the panel can
			// show how much they changed. Both stay 0 if the player is not found in the guild.
			GuildUserinfo guildUser = GuildManager.instance.FindGuildUser(Player_Info.instance.User_no);
			if( null != guildUser )
			{
				before_loyalty_point = guildUser.loyalty;
				before_score = guildUser.score;				
			}
			
			// 종료 처리
			yield return StartCoroutine( GuildManager.instance.Coroutine_CLAN_BOSS_END( beforeGiantBossHP.Value, giantBossAvatar.formula.currentStatus.hp, (int)realPlayingTime ) );
			yield return StartCoroutine( Player_Info.instance.Coroutine_HeroOptionValue( StartLevel_Info.gameNo, "U", StartLevel_Info.game_start_time, false, true ) );
			
			// When the guild manager reports this error code, the result panel is skipped. Guild
			// boss mode is cleared and the scene goes straight to character select.
			if( GuildManager.instance.ErrorCode == 250340002 )
			{
				PanelRoot.Show<UIPanel_Fade>();
				yield return StartCoroutine( PanelRoot.Get<UIPanel_Fade>().Coroutine_FadeOut(0.2f) );
				(StartLevel_Info.guildGiantBossMode) = false;
				LevelFacade.LoadLevel("Character_select");
				yield break;
			}
			
			if( PanelRoot.Contains<UIPanel_SelectChannel>() )
				PanelRoot.Hide<UIPanel_SelectChannel>();
			if( PanelRoot.Contains<UIPanel_Chatting>() )
				PanelRoot.Hide<UIPanel_Chatting>();
			
			// The gold the player took is stored in EndLevel_Info as an int.
			EndLevel_Info.takeGold 			= (int)AvatarManager.instance.avatarPlayer.formula.gold;
			
			if( null != guildUser )
			{
				// Each gain is the server's value after the fight minus a value from before. For
				// example, a score of 1500 after the fight against 1200 before shows 300. The
				// damage shown is the HP at spawn minus the HP now.
				PanelRoot.Get<UIPanel_Level_Clear>().GuildGiantBossScore 		= GuildManager.instance.clan_boss_end.o_cur_score - before_score;
				PanelRoot.Get<UIPanel_Level_Clear>().GuildGiantBossGuildPoint 	= GuildManager.instance.clan_boss_end.o_after_clan_score - GuildManager.instance.clan_boss_end.o_before_clan_score;
				PanelRoot.Get<UIPanel_Level_Clear>().GuildGiantBossLoyaltyPoint 	= GuildManager.instance.clan_boss_end.o_cur_loyalty - before_loyalty_point;
				PanelRoot.Get<UIPanel_Level_Clear>().GuildGiantBossDamage 		= beforeGiantBossHP.Value - giantBossAvatar.formula.currentStatus.hp;
				PanelRoot.Get<UIPanel_Level_Clear>().GuildGiantBossLastDamage 	= string.Empty;
				
				if( GuildManager.instance.clan_boss_end.o_is_last_damage == 1 )
				{
				}
			}
			
			// The clear panel stays until it reports isDone; then it is hidden and the screen
			// fades to character select.
			while( false == PanelRoot.Get<UIPanel_Level_Clear>().isDone ) {
				yield return new WaitForEndOfFrame();
			}
			
			PanelRoot.Hide<UIPanel_Level_Clear>();
			
			PanelRoot.Show<UIPanel_Fade>();
			yield return StartCoroutine( PanelRoot.Get<UIPanel_Fade>().Coroutine_FadeOut(0.2f) );
			LevelFacade.LoadLevel("Character_select");
		}
		else if( eResult.Fail == result ) {
			// Same 1-or-2 random suffix as the success line, using the MissionFail clips.
			int iRandom = UnityEngine.Random.Range(0, 2) + 1;
			AudioManager.instance.Play(	2, "HeroComment.Player.MissionFail" + iRandom.ToString() + "." + AvatarManager.instance.avatarPlayer.formula.currentStatus.playHeroInfo.recordHeroInfo.Sex, false	);
			
			SceneState_Level.instance.mainCameraController.InterpolationView(1);
			
			SceneState_Level.instance.mainPanel.SetAlpha_GameUI(0.0f);
			// A one-second wait with the game UI hidden comes before the guild end call.
			yield return new WaitForSeconds(waitGoLobbyTime);
			
			uint before_loyalty_point = 0;
			ulong before_score = 0;
			GuildUserinfo guildUser = GuildManager.instance.FindGuildUser(Player_Info.instance.User_no);
			if( null != guildUser )
			{
				before_loyalty_point = guildUser.loyalty;
				before_score = guildUser.score;
			}
			
			// 종료 처리
			yield return StartCoroutine( GuildManager.instance.Coroutine_CLAN_BOSS_END( beforeGiantBossHP.Value, giantBossAvatar.formula.currentStatus.hp, (int)realPlayingTime ) );
			yield return StartCoroutine( Player_Info.instance.Coroutine_HeroOptionValue( StartLevel_Info.gameNo, "U", StartLevel_Info.game_start_time, false, true ) );
			
			if( GuildManager.instance.ErrorCode == 250340002 )
			{
				PanelRoot.Show<UIPanel_Fade>();
				yield return StartCoroutine( PanelRoot.Get<UIPanel_Fade>().Coroutine_FadeOut(0.2f) );
				(StartLevel_Info.guildGiantBossMode) = false;
				LevelFacade.LoadLevel("Character_select");
				yield break;
			}
			
			if( PanelRoot.Contains<UIPanel_SelectChannel>() )
				PanelRoot.Hide<UIPanel_SelectChannel>();
			if( PanelRoot.Contains<UIPanel_Chatting>() )
				PanelRoot.Hide<UIPanel_Chatting>();
			
			EndLevel_Info.takeGold 		= (int)AvatarManager.instance.avatarPlayer.formula.gold;
			
			// Unlike the success branch, these fields are set even when the player was not found
			// in the guild. In that case the baselines are 0, so the full server values are shown.
			PanelRoot.Get<UIPanel_Level_Fail>().GuildGiantBossScore 		= GuildManager.instance.clan_boss_end.o_cur_score - before_score;
			PanelRoot.Get<UIPanel_Level_Fail>().GuildGiantBossGuildPoint 	= GuildManager.instance.clan_boss_end.o_after_clan_score - GuildManager.instance.clan_boss_end.o_before_clan_score;
			PanelRoot.Get<UIPanel_Level_Fail>().GuildGiantBossLoyaltyPoint 	= GuildManager.instance.clan_boss_end.o_cur_loyalty - before_loyalty_point;
			PanelRoot.Get<UIPanel_Level_Fail>().GuildGiantBossDamage 		= beforeGiantBossHP.Value - giantBossAvatar.formula.currentStatus.hp;
			PanelRoot.Get<UIPanel_Level_Fail>().GuildGiantBossLastDamage 	= string.Empty;
			
			if( GuildManager.instance.clan_boss_end.o_is_last_damage == 1 )
			{
			}
			
			while( false == PanelRoot.Get<UIPanel_Level_Fail>().isDone ) {
				yield return new WaitForEndOfFrame();
			}
			
			PanelRoot.Show<UIPanel_Fade>();
			yield return StartCoroutine( PanelRoot.Get<UIPanel_Fade>().Coroutine_FadeOut(0.2f) );
			LevelFacade.LoadLevel("Character_select");
		}
	}
	
	/// <summary>
	/// Runs once per frame until the fight ends and then hands off to Coroutine_EndLevel. Player
	/// death is checked first, so if the player and boss both die in the same frame the result is
	/// Fail.
	/// </summary>
	protected override IEnumerator Coroutine_UpdateLevel() {
		state = eState.InLevel;
		
		while( true ) {
			// Both timers use scaled deltaTime. playtime counts down from 120 and realPlayingTime
			// counts up.
			playtime -= Time.deltaTime;
			realPlayingTime += Time.deltaTime;
			
			if( true == AvatarManager.instance.avatarPlayer.formula.isDead ) {
				result = eResult.Fail;
				break;
			}
			
			if( true == giantBossAvatar.formula.isDead ) {
				result = eResult.Success;
				// When the boss dies, every other enemy is killed as well.
				AvatarManager.instance.KillEnemyAll();
				break;
			}
			
			// A timeout clamps playtime to 0 so the shown time never goes negative, and the result
			// is Fail.
			if( 0.0f >= playtime ) {
				playtime = 0.0f;
				result = eResult.Fail;
				break;
			}
			
			yield return new WaitForEndOfFrame();
		}
		
		StartCoroutine( Coroutine_EndLevel() );
	}

	/// <summary>
	/// Holds one entry per counted party member, starting with no gain. Coroutine_UpdateHeroStatus
	/// overwrites an entry when the server accepts that member's gain.
	/// </summary>
	List<levelup_character_info> m_listLevelUp = new List<levelup_character_info>();
	public IEnumerator Coroutine_UpdateHeroStatus()
	{
		m_listLevelUp.Clear();

		foreach( var item in Player_Info.instance.CurrentPartyList )
		{
			// Skips party slots whose enum value is PartyMemberTwo or higher, so only the slots
			// ordered before it are recorded.
			if( item.Key >= Player_Info.ePartySlot.PartyMemberTwo ) continue;

			levelup_character_info Info = new levelup_character_info();
			Info.char_no		= item.Value.char_no;
			Info.char_index		= (int)item.Value.recordHeroInfo.Index;
			Info.add_exp		= 0;
			Info.char_exp_s		= (int)item.Value.exp;
			Info.char_exp_e 	= (int)item.Value.exp;
			Info.char_level_s	= (int)item.Value.lv;
			Info.char_level_e	= (int)item.Value.lv;
			m_listLevelUp.Add( Info );			
		}
		
		List<levelup_character_info> listLevelUp = new List<levelup_character_info>();
		foreach ( var formulaStatus in AvatarManager.instance.avatarPlayer.formula.statuses )
		{
			// Heroes that earned no experience are left out of the request.
			if( 0 == formulaStatus.takeExp ) continue;
			
			levelup_character_info levelUpInfo = new levelup_character_info();
			levelUpInfo.char_no = formulaStatus.playHeroInfo.char_no;
			levelUpInfo.char_index = (int)formulaStatus.playHeroInfo.recordHeroInfo.Index;
			levelUpInfo.add_exp = formulaStatus.takeExp;
			levelUpInfo.char_exp_s = formulaStatus.startExp;
			levelUpInfo.char_exp_e = formulaStatus.exp;
			levelUpInfo.char_level_s = formulaStatus.startLevel;
			levelUpInfo.char_level_e = formulaStatus.level;
			
			listLevelUp.Add (levelUpInfo);			
			
		}

		// If no hero gained experience the server is not called, but m_listLevelUp still holds the
		// zero-gain entries.
		if( 0 >= listLevelUp.Count )
		{
			yield break;
		}
				
		// 레벨업 정보 업데이트
        WebServiceFacade<Game> webFacade = new WebServiceFacade<Game>();
        // The request is encrypted through CryptoFacade with its shared header. It carries the
        // game number, the user number and the changed heroes.
        webFacade.Service.EShdValue = CryptoFacade._header;

        CryptoFacade.serviceMethod<o_character_levelexp_u, i_character_levelexp_u> levelExpMethod = webFacade.Service.P_CHARACTER_LEVELEXP_U;
        CryptoFacade.encryptServiceMethod beginCall = webFacade.Service.BeginSP_CALL_RAW_GAME;
        CryptoFacade.encryptServiceMethodEnd endCall = webFacade.Service.EndSP_CALL_RAW_GAME;

        i_character_levelexp_u data = new i_character_levelexp_u();

        data.i_game_no  			= StartLevel_Info.gameNo;
        data.i_user_no				= Player_Info.instance.User_no;
		data.i_char_list			= listLevelUp.ToArray();
		
        var async = CryptoFacade.EncryptCallServiceEx<o_character_levelexp_u, i_character_levelexp_u, Game>(webFacade, levelExpMethod, beginCall, endCall, data);
        yield return async.coroutine;

        o_character_levelexp_u output = async.Value;

        // An o_result of 0 is success, and 220180004 is also allowed through. Any other code goes
        // to the shared web error handler and stops, so no local hero is updated.
        if (0 != output.o_result)
        {
        	switch (output.o_result)
        	{
        	case 220180004:
        		break;
        	default:
				yield return RootScript.HandleLogicErrorWebService(output);
				yield break;
			}
        }

		// Copies the confirmed end level and experience onto the local hero record. The gain also
		// goes into the matching m_listLevelUp entry; entries with no match there are not added.
		foreach (levelup_character_info item in listLevelUp)
		{
			HeroInfo hero_info = Player_Info.instance.FindHero( item.char_no );
			
			if( null != hero_info )
			{
				if( hero_info.char_no == item.char_no )
				{
					hero_info.lv = item.char_level_e;
					hero_info.exp = item.char_exp_e;
				}
				foreach (levelup_character_info info in m_listLevelUp)
				{
					if( info.char_no == item.char_no )
					{
						info.add_exp	= item.add_exp;
						info.char_exp_s	= item.char_exp_s;
						info.char_exp_e	= item.char_exp_e;
						info.char_level_s	= item.char_level_s;
						info.char_level_e	= item.char_level_e;
						break;
					}
				}

			}

			// Level achievement quests update only for heroes with transcend step 0. Classes 1 to
			// 6 map to lv_achieve_1 to lv_achieve_6, and the argument is {end level, 1}.
			if( null != hero_info && 0 == hero_info.transcend_Step )
			{
				int[] arg = { item.char_level_e, 1 };
				switch( hero_info.Class )
				{
				case 1:
					yield return RootScript.StartRootCoroutine( QuestManager.instance.Coroutine_UpdateQuestProgress(Quest_Task.eType.lv_achieve_1, arg ) );
					break;
				case 2:
					yield return RootScript.StartRootCoroutine( QuestManager.instance.Coroutine_UpdateQuestProgress(Quest_Task.eType.lv_achieve_2, arg ) );
					break;
				case 3:
					yield return RootScript.StartRootCoroutine( QuestManager.instance.Coroutine_UpdateQuestProgress(Quest_Task.eType.lv_achieve_3, arg ) );
					break;
				case 4:
					yield return RootScript.StartRootCoroutine( QuestManager.instance.Coroutine_UpdateQuestProgress(Quest_Task.eType.lv_achieve_4, arg ) );
					break;
				case 5:
					yield return RootScript.StartRootCoroutine( QuestManager.instance.Coroutine_UpdateQuestProgress(Quest_Task.eType.lv_achieve_5, arg ) );
					break;
				case 6:
					yield return RootScript.StartRootCoroutine( QuestManager.instance.Coroutine_UpdateQuestProgress(Quest_Task.eType.lv_achieve_6, arg ) );
					break;
				}
			}
		}
	}

	public IEnumerator Coroutine_RoundEndClear()
	{
		yield break;
	}
	
	public IEnumerator Coroutine_RoundEndFail()
	{
		yield break;
	}

	private void exitNow()
	{
		StartCoroutine(Coroutine_exitNow());
	}

	/// <summary>
	/// Fades out over 0.2 seconds, then loads character select.
	/// </summary>
	public IEnumerator Coroutine_exitNow()
	{
		PanelRoot.Show<UIPanel_Fade>();
		yield return StartCoroutine( PanelRoot.Get<UIPanel_Fade>().Coroutine_FadeOut(0.2f) );
		LevelFacade.LoadLevel("Character_select");
	}

	public IEnumerator Coroutine_RequestRoundReward()
	{
		yield break;
	}
		
	/// <summary>
	/// arg is reused across calls. After the stage block, arg[1] is 0 whether or not the stage was
	/// found: it is set at 635 or is still 0 from allocation. The later calls therefore send {1,
	/// 0}.
	/// </summary>
	public IEnumerator Coroutine_RoundEndClear_QuestUpdate()
	{
    	int[] arg = new int[2];

    	StageManager.Stage StageInfo = WorldMapManager.instance.FindStageInfoClearInfo((int)StartLevel_Info.recordStageInfo.Index);
    	// The stage is marked cleared locally. Normal clear and boss clear progress are sent only
    	// if the stage is in the world map clear info.
    	if( null != StageInfo )
    	{
    		StageInfo.isClear = true;
			arg[0] = (int)StartLevel_Info.recordStageInfo.Index;
			arg[1] = 0;
			// clear:1:스테이지명의 0 클리어
			yield return StartCoroutine(QuestManager.instance.Coroutine_UpdateQuestProgress(Quest_Task.eType.level_clear, arg));

			arg[0] = (int)StartLevel_Info.recordStageInfo.Index;
			arg[1] = 1;
			yield return StartCoroutine(QuestManager.instance.Coroutine_UpdateQuestProgress(Quest_Task.eType.level_clear_boss, arg));

    		arg[0] = 1;
    		arg[1] = 0;
			yield return StartCoroutine(QuestManager.instance.Coroutine_UpdateDailyQuestProgress(Quest_Task.eType.mission_success, arg));
    	}
    	arg[0] = 1;
    	yield return StartCoroutine(QuestManager.instance.Coroutine_UpdateQuestProgress(Quest_Task.eType.mission_success, arg));
    	arg[0] = 1;
    	yield return StartCoroutine(QuestManager.instance.Coroutine_UpdateQuestProgress(Quest_Task.eType.mission_try, arg));
    	arg[0] = 1;
		yield return StartCoroutine(QuestManager.instance.Coroutine_UpdateDailyQuestProgress(Quest_Task.eType.mission_try, arg));

    	// 퀘스트(업적)
    	// difficulty:2:이지(boss)(클리어 횟수)
    	// difficulty:3:노말(boss)(클리어 횟수)
    	// difficulty:4:하드(boss)(클리어 횟수)
		switch( Player_Info.instance.difficulty )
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
    	// Each destroyed object and killed monster entry is sent as {key, count}, one request per
    	// entry, in dictionary order.
    	if( 0 < EndLevel_Info.objectDestroyList.Count )
    	{
			foreach (var item in EndLevel_Info.objectDestroyList)
			{
				arg[0] = item.Key;
				arg[1] = item.Value;

				yield return StartCoroutine(QuestManager.instance.Coroutine_UpdateQuestProgress(Quest_Task.eType.obj_destroy, arg));
			}
    	}
		
    	if( 0 < EndLevel_Info.monsterKillList.Count )
    	{
			foreach (var item in EndLevel_Info.monsterKillList)
			{
				arg[0] = item.Key;
				arg[1] = item.Value;
				
				yield return StartCoroutine(QuestManager.instance.Coroutine_UpdateQuestProgress(Quest_Task.eType.npc_kill, arg));
			}
    	}
		yield break;
	}
	/// <summary>
	/// Sends fail and try counters to both normal and daily quests, then the same per-object and
	/// per-monster updates as the clear path.
	/// </summary>
	public IEnumerator Coroutine_RoundEndFail_QuestUpdate()
	{
    	int[] arg = new int[2];
    	// 퀘스트
    	arg[0] = 1;
    	yield return StartCoroutine(QuestManager.instance.Coroutine_UpdateQuestProgress(Quest_Task.eType.mission_fail, arg));
    	arg[0] = 1;
    	yield return StartCoroutine(QuestManager.instance.Coroutine_UpdateQuestProgress(Quest_Task.eType.mission_try, arg));
    	
		// 일일 퀘스트
		arg[0] = 1;
		yield return StartCoroutine(QuestManager.instance.Coroutine_UpdateDailyQuestProgress(Quest_Task.eType.mission_try, arg));
		arg[0] = 1;
		yield return StartCoroutine(QuestManager.instance.Coroutine_UpdateDailyQuestProgress(Quest_Task.eType.mission_fail, arg));
		
    	if( 0 < EndLevel_Info.objectDestroyList.Count )
    	{
			foreach (var item in EndLevel_Info.objectDestroyList)
			{
				arg[0] = item.Key;
				arg[1] = item.Value;
				
				yield return StartCoroutine(QuestManager.instance.Coroutine_UpdateQuestProgress(Quest_Task.eType.obj_destroy, arg));
			}
    	}
    	
    	if( 0 < EndLevel_Info.monsterKillList.Count )
    	{
			foreach (var item in EndLevel_Info.monsterKillList)
			{
				arg[0] = item.Key;
				arg[1] = item.Value;
				
				yield return StartCoroutine(QuestManager.instance.Coroutine_UpdateQuestProgress(Quest_Task.eType.npc_kill, arg));
			}
    	}
	}
	
	/// <summary>
	/// Pauses only the player avatar. After i_fDelay seconds it resets camera speeds to 1 and moves
	/// to the option's view. After 5 more seconds it clears the manager-wide pause flag.
	/// </summary>
	IEnumerator Coroutine_InterpolationView(float i_fDelay)
	{
		AvatarManager.instance.avatarPlayer.pause = true;
		float timer = 0.0f;
		while (true) 
		{
			timer += Time.deltaTime;
			if( timer >= i_fDelay )
				break;
			yield return new WaitForEndOfFrame();		
		}
		SceneState_Level.instance.mainCameraController.moveSpeed = 1.0f;
		SceneState_Level.instance.mainCameraController.rotationSpeed = 1.0f;
		SceneState_Level.instance.mainCameraController.InterpolationView( GameOption.cameraMode );
		timer = 0.0f;
		while (true) 
		{
			timer += Time.deltaTime;
			if( timer >= 5.0f )
				break;
			yield return new WaitForEndOfFrame();		
		}
		
		AvatarManager.instance.pause = false;
	}
	
	void Update()
	{
	}
	
	/// <summary>
	/// Adds one guild boss try to guild quest progress, then flushes pending quest creates and
	/// updates.
	/// </summary>
	public IEnumerator Coroutine_RoundEnd_QuestUpdate()
	{
    	int[] arg = new int[2];
		arg[0] = 1;
		yield return StartCoroutine(QuestManager.instance.Coroutine_UpdateGuildQuestProgress(Quest_Task.eType.guild_boss_try, arg));

		yield return StartCoroutine( QuestManager.instance.Coroutine_FlushQuestCreateAndUpdate() );
        
        yield break;        
    }
}
