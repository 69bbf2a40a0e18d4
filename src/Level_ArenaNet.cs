/*
 * Runs one real-time networked arena match on top of the shared network session in
 * Swift.Infra.Manager.INSTANCE.Entity. Coroutine_StartLevel resets the timers, spawns the local
 * leader and moves through stages by polling the session's UIFLOW and GAME_RESULT_STATE each
 * frame: motion start, arrival of the enemy leader, intro panel, then battle start. It then starts
 * Coroutine_UpdateLevel, which counts down the shared PlayTime, prunes dead avatars and picks a
 * result. Coroutine_EndLevel checks that result against the server verdict, reports it, and shows
 * the win or lose panel before loading "Character_select". OnDestroy undoes the HUD scaling and
 * shuts the session down.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Level_ArenaNet : Level
{
	/// <summary>
	/// Local side avatars; only the leader from CreateArenaNetPlayer is added, dead ones are
	/// removed each frame in Coroutine_UpdateLevel, and an empty list means defeat.
	/// </summary>
	public List<Avatar> partyHeroList {get; protected set;}
	/// <summary>
	/// Enemy side avatars; holds only the network-created enemy leader, and once it is removed as
	/// dead the match counts as won.
	/// </summary>
	public List<Avatar> enemyHeroList {get; protected set;}
	
	/// <summary>
	/// The two leader points are used crosswise: StartPosition 2 puts the local leader on the party
	/// point and the enemy leader on the enemy point, and any other value swaps them, so the two
	/// leaders never share a point.
	/// </summary>
	public Transform partySpawnPoint_Leader;
	public Transform partySpawnPoint_Party_1;
	public Transform partySpawnPoint_Party_2;
	
	public Transform enemySpawnPoint_Leader;
	public Transform enemySpawnPoint_Party_1;
	public Transform enemySpawnPoint_Party_2;
	
	/// <summary>
	/// Activated at most once per account history, on the first arena match that lacks the
	/// "ArenaTutorial" event key.
	/// </summary>
	[SerializeField]
	private LevelObject tutorialStartLevelObject;

	protected bool isUseTimeOutBuff = false;

	/// <summary>
	/// Set once the timeout damage report has gone out; result panels show the damage totals only
	/// when it is true.
	/// </summary>
	private bool isTotalDamageSend;

	/// <summary>
	/// Grows only while Coroutine_UpdateLevel loops; it is copied to StartLevel_Info and sent as
	/// whole seconds in the PvP end report.
	/// </summary>
	public float realPlayingTime {get; protected set;}

	/// <summary>
	/// Setup stage. Each wait loop yields a frame per pass, and a disconnect while waiting for the
	/// enemy leader ends the level from here instead of starting the update loop.
	/// </summary>
	protected override IEnumerator Coroutine_StartLevel()
	{
		Camera.main.clearFlags = CameraClearFlags.Skybox;
		Camera.main.backgroundColor = Color.black;
		
		state = eState.StartLevel;
		
		type = eType.ArenaNet;
		
		// Coroutine_UpdateLevel overwrites playtime every frame with the network PlayTime, so the
		// 180-second value set below is the one that actually counts down during battle.
		playtime = 120.0f;

		realPlayingTime = 0.0f;
		
		// Reward counters start at zero for this match; the end panels and
		// Coroutine_ShowNoticeMessage read them back.
		StartLevel_Info.getGuildPoint = 0;
		StartLevel_Info.getServicePoint = 0;

		StartLevel_Info.realPlayingTime = 0.0f;
		
		Swift.Infra.Manager.INSTANCE.Entity.Logic.PlayTime = 180.0f;

		// Avatar List를 만든다.
		partyHeroList = new List<Avatar>();
		enemyHeroList = new List<Avatar>();

		// 로비 로딩 화면 보일 시간을 기다린다.
		while (null == SceneState_Level.instance)
		{
			yield return new WaitForEndOfFrame();
		}

		// ArenaNet 맞게든 UI 수정.
		Modify_ArenaNet_UI();
		
		// 적팀 정보 로드
		ArenaNetManager.instance.LoadEnemyList();
		
		// The local leader is driven by AvatarController_Player_AutoBattle, so the manual
		// auto-battle toggle is hidden.
		if (null != SceneState_Level.instance.mainPanel.battlePanel.aiAutoBattleButton)
		{
			SceneState_Level.instance.mainPanel.battlePanel.aiAutoBattleButton.ShowMark(false);
			SceneState_Level.instance.mainPanel.battlePanel.aiAutoBattleButton.gameObject.SetActive(false);
		}

		List<Play_Hero_Info> listPlayHeroInfo = new List<Play_Hero_Info>();
		foreach (Play_Hero_Info playHeroInfo in SceneState_Level.instance.playerPartyInfo.playHeroInfos)
		{
			listPlayHeroInfo.Add(playHeroInfo);
		}
		
		// Every party hero info is passed in, but a single avatar comes back, and it alone enters
		// partyHeroList; on null nothing is spawned and the list stays empty.
		Avatar avatar = AvatarManager.instance.CreateArenaNetPlayer(listPlayHeroInfo.ToArray(), new AvatarController_Player_AutoBattle(), Level.instance.levelObjectRoot.transform, true);
		if(null != avatar)
		{
			if (2 == Swift.Infra.Manager.INSTANCE.Entity.StartPosition)
			{
				avatar.transform.position = partySpawnPoint_Leader.position;
				avatar.transform.rotation = partySpawnPoint_Leader.rotation;
			}
			else
			{
				avatar.transform.position = enemySpawnPoint_Leader.position;
				avatar.transform.rotation = enemySpawnPoint_Leader.rotation;
			}
				
			partyHeroList.Add(avatar);
			
			// The main camera follows the local leader; the sub camera is given the enemy leader
			// later.
			SceneState_Level.instance.mainCameraController.moveSpeed = 0.25f;
			SceneState_Level.instance.mainCameraController.targetAvatar = avatar;
			SceneState_Level.instance.mainCameraController.SetView(GameOption.cameraMode);
			
			avatar.ShowPlayerMark(true);

			AudioManager.instance.targetObject = avatar.gameObject;
			
			// Hero Base Attack & Attack Speed & HP 갱신.
			avatar.formula.currentStatus.Refresh();
		}

		int[] indexes = new int[listPlayHeroInfo.Count];
		for (int i = 0; i < listPlayHeroInfo.Count; i++)
		{
			indexes[i] = (int)listPlayHeroInfo[i].recordHeroInfo.Index;
		}
		
		// 현재 하나씩 로딩시 player list 가 null 이 되는 문제가 발생했다.
		// 이를 해결하기 위해 아바타 list 를 만들어서 해결했다.
		while (!SceneState_Level.instance.isProgressEnd)
		{
			yield return new WaitForEndOfFrame();
		}
		
		// 로딩이 끝난다.
		
		Swift.Infra.Manager.INSTANCE.Entity.SendLoading(100);
		
		// 로비에 내가 가진 DECK 정보를 보낸다.
		{
			// This waiting message stays up until it is hidden on the disconnect path or just
			// before the intro panel.
			PanelRoot.Show<UIPanel_Message_WatingDirectHide>().ShowMessage(LocaleString.Find("Lobby.RealTimeArana.WaitingMsg2"));
			
			// 로비에 메시지를 보낸 후 respanse 메시지를 받을때 까지 아무 처리 하지 않는다.
			while (true)
			{
				// 상대방 접속 끊김
				if (Swift.Infra.Manager.INSTANCE.Entity.Logic.UIFLOW == LevelArenaNetReceiver_Swift.UIFlow.Disconnected)
				{
					break;
				}
				
				yield return new WaitForEndOfFrame();
				
				// 상대방 덱 준비 실패
				if (LevelArenaNetReceiver_Swift.GameResultState.None != Swift.Infra.Manager.INSTANCE.Entity.Logic.GAME_RESULT_STATE)
				{
					break;
				}
				
				yield return new WaitForEndOfFrame();

				// 모션 재생 시작
				if (LevelArenaNetReceiver_Swift.UIFlow.MotionStart == Swift.Infra.Manager.INSTANCE.Entity.Logic.UIFLOW)
				{
					break;
				}
				
				yield return new WaitForEndOfFrame();
			}
		}
		
		// The enemy leader arrives over the network, so this waits with no timeout until
		// AvatarManager has created it, or ends the level if the connection is lost.
		while (null == AvatarManager.instance.avatarEnemyLeader)
		{
			if (Swift.Infra.Manager.INSTANCE.Entity.Logic.UIFLOW == LevelArenaNetReceiver_Swift.UIFlow.Disconnected)
			{
				// Only an explicit Win verdict counts as success; Draw, Lose or no verdict become
				// Fail, which Coroutine_EndLevel re-checks.
				result = (LevelArenaNetReceiver_Swift.GameResultState.Win == Swift.Infra.Manager.INSTANCE.Entity.Logic.GAME_RESULT_STATE) ? eResult.Success : eResult.Fail;
				PanelRoot.Hide<UIPanel_Message_WatingDirectHide>();
				StartCoroutine(Coroutine_EndLevel());
				yield break;
			}
			yield return new WaitForEndOfFrame();
		}
		
		// Mirror of the local leader's placement.
		if (2 == Swift.Infra.Manager.INSTANCE.Entity.StartPosition)
		{
			AvatarManager.instance.avatarEnemyLeader.transform.position = enemySpawnPoint_Leader.position;
			AvatarManager.instance.avatarEnemyLeader.transform.rotation = enemySpawnPoint_Leader.rotation;
		}
		else
		{
			AvatarManager.instance.avatarEnemyLeader.transform.position = partySpawnPoint_Leader.position;
			AvatarManager.instance.avatarEnemyLeader.transform.rotation = partySpawnPoint_Leader.rotation;
		}
		
		enemyHeroList.Add(AvatarManager.instance.avatarEnemyLeader);
			
		SceneState_Level.instance.subCameraController.targetAvatar = AvatarManager.instance.avatarEnemyLeader;
		SceneState_Level.instance.subCameraController.SetView(0);
		SceneState_Level.instance.mainCameraController.SetAutoDistanceChange(
			true, -3.0f, 20.0f, 1.0f, 10.0f, AvatarManager.instance.avatarEnemyLeader);
		
		// Tutorial
		if (false == GameKernel.Document.GetClass<EventManager>().HasHistory("ArenaTutorial"))
		{
			GameKernel.Document.GetClass<EventManager>().SaveEventKey("ArenaTutorial");
			
			if (null != tutorialStartLevelObject)
			{
				tutorialStartLevelObject.Activate();
				
				// Waits while the level is paused before going on.
				while (Level.instance.pause)
				{
					yield return new WaitForEndOfFrame();
				}
			}
		}
		
		// 끝 처리
		{
			if (null == tutorialStartLevelObject)
			{
				tutorialStartLevelObject = null;
			}
		}
		
		// Both the player panel and the level must report started before the intro panel may
		// appear.
		while (false == SceneState_Level.instance.mainPanel.playerPanel.isStarted || false == SceneState_Level.instance.isLevelStart)
		{
			yield return new WaitForEndOfFrame();
		}
		
		// Set before Show so the intro panel can read it.
		PanelRoot.Get<UIPanel_Level_ArenaIntro>().isArenaNet = true;
		
		PanelRoot.Hide<UIPanel_Message_WatingDirectHide>();
		
		// 결투 시작 문구를 보여준다.
		PanelRoot.Show<UIPanel_Level_ArenaIntro>();
		
		while (false == PanelRoot.Get<UIPanel_Level_ArenaIntro>().isDone)
		{
			yield return new WaitForEndOfFrame();
		}
		
		// 모션 종료 메세지
		
		PanelRoot.Show<UIPanel_Message_WatingDirectHide>().ShowMessage(LocaleString.Find("Lobby.RealTimeArana.WaitingMsg3"));
		// Tells the server the intro finished, then waits as before, but for BattleStart instead
		// of MotionStart.
		Swift.Infra.Manager.INSTANCE.Entity.SendMotionComplete();
		
		while (true)
		{
			// 상대방 접속 끊김
			if (Swift.Infra.Manager.INSTANCE.Entity.Logic.UIFLOW == LevelArenaNetReceiver_Swift.UIFlow.Disconnected)
			{
				break;
			}
			
			yield return new WaitForEndOfFrame();
			
			// 상대방 덱 준비 실패
			if (LevelArenaNetReceiver_Swift.GameResultState.None != Swift.Infra.Manager.INSTANCE.Entity.Logic.GAME_RESULT_STATE)
			{
				break;
			}
			
			yield return new WaitForEndOfFrame();
			
			// 전투 시작
			if (LevelArenaNetReceiver_Swift.UIFlow.BattleStart == Swift.Infra.Manager.INSTANCE.Entity.Logic.UIFLOW)
			{
				break;
			}
			
			yield return new WaitForEndOfFrame();
		}
		
		PanelRoot.Hide<UIPanel_Message_WatingDirectHide>();
		
		// The alert is configured before the update loop starts counting down.
		SceneState_Level.instance.mainPanel.levelNoticePanel.UseTimeOutAlert(0.99f, 10.0f, Color.red, Color.white);

		// 루프 돌면서 레벨의 흐름을 진행한다.
		StartCoroutine(Coroutine_UpdateLevel());
	}

	/// <summary>
	/// Battle stage. Each frame it checks, in order: disconnect, server verdict, all enemies dead,
	/// all party dead, timeout. Earlier checks win, so a server verdict beats local deaths, and if
	/// both sides die in the same frame the result is Success.
	/// </summary>
	protected override IEnumerator Coroutine_UpdateLevel()
	{
		(AvatarManager.instance.avatarEnemyLeader as Avatar_NetUnit).netReady = true;
		
		state = eState.InLevel;
		
		while (true)
		{
			// PlayTime is shared with the network logic, so the countdown lives there and playtime
			// only mirrors it.
			Swift.Infra.Manager.INSTANCE.Entity.Logic.PlayTime -= Time.deltaTime;

			playtime = Swift.Infra.Manager.INSTANCE.Entity.Logic.PlayTime;
			
			realPlayingTime += Time.deltaTime;
			StartLevel_Info.realPlayingTime = realPlayingTime;

			// On disconnect only a Win verdict counts as success, matching the rule in
			// Coroutine_StartLevel.
			if (Swift.Infra.Manager.INSTANCE.Entity.Logic.UIFLOW == LevelArenaNetReceiver_Swift.UIFlow.Disconnected)
			{
				switch(Swift.Infra.Manager.INSTANCE.Entity.Logic.GAME_RESULT_STATE)
				{
				case LevelArenaNetReceiver_Swift.GameResultState.Win :
				{
					result = eResult.Success;
					break;
				}
				default :
				{
					result = eResult.Fail;
					break;
				}
				}
				
				break;
			}
			
			if (LevelArenaNetReceiver_Swift.GameResultState.None != Swift.Infra.Manager.INSTANCE.Entity.Logic.GAME_RESULT_STATE)
			{
				switch(Swift.Infra.Manager.INSTANCE.Entity.Logic.GAME_RESULT_STATE)
				{
				case LevelArenaNetReceiver_Swift.GameResultState.Win :
				{
					result = eResult.Success;
					break;
				}
				default :
				{
					result = eResult.Fail;
					break;
				}
				}
				
				break;
			}

			// 엔티티 중 죽은 놈이 있으면 제거한다.
			for (int index = enemyHeroList.Count - 1; index >= 0; index--)
			{
				if (enemyHeroList[index].formula.isDead)
				{
					enemyHeroList.RemoveAt(index);
				}
			}
			
			// 상대방이 다 죽은 경우
			if (0 == enemyHeroList.Count)
			{
				result = eResult.Success;
				break;
			}
			
			// 엔티티 중 죽은 놈이 있으면 제거한다.
			for (int partyHeroIndex = partyHeroList.Count - 1; partyHeroIndex >= 0;)
			{
				if (partyHeroList[partyHeroIndex].formula.isDead)
				{
					// 현재 카메라타겟에 있는 avatar가 죽었다면 HeroSwitch 해준다.
					if(partyHeroList[partyHeroIndex] == SceneState_Level.instance.mainCameraController.targetAvatar)
					{
						UIPanel_Level_Player PanelLevelPlayer = GameObject.FindObjectOfType(typeof(UIPanel_Level_Player)) as UIPanel_Level_Player;
						
						if (null != PanelLevelPlayer)
						{
							PanelLevelPlayer.AutoHeroChange();
						}
					}					
					partyHeroList.RemoveAt(partyHeroIndex);
				}
				partyHeroIndex--;
			}

			// 내가 다 죽을 경우
			if(0 == partyHeroList.Count)
			{
				result = eResult.Fail;
				break;
			}
						
			// 플레이시간이 0 이하일 때
			if (0 >= playtime)
			{
				playtime = 0.0f;
				
				// 대결 종료시 피해량 데미지 보낸다.
				
				Avatar_NetPlayer avatar = AvatarManager.instance.avatarPlayer as Avatar_NetPlayer;
				if( avatar != null )
					ArenaNetManager.instance.MyTotalDamage = ((long)(avatar.netFormula.arenaNetModeAccDamageValue.Value));
				
				Swift.Infra.Manager.INSTANCE.Entity.SendDamage(ArenaNetManager.instance.MyTotalDamage);
				
				isTotalDamageSend = true;
			}
			
			yield return new WaitForEndOfFrame();
		}
		
		StartCoroutine(Coroutine_EndLevel());
	}

	/// <summary>
	/// Shows guild and service point slides 0.3 seconds apart, each only when non-zero, then a
	/// quest notice if the completed quest count rose during the level.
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
		
		// 일일 이벤트 확인하는 부분이다.
		if (StartLevel_Info.preQuestCompleteCount < QuestManager.instance.QuestCompleteCount)
		{
			PanelRoot.Show<UIPanel_Message_Notice_Slide>().ShowLocaleString("Level.Window.QuestCompleteOK");
		}
	}

	/// <summary>
	/// Seconds counted while Coroutine_EndLevel waits for the server verdict.
	/// </summary>
	public float waitResponseTime {get; protected set;}
	
	/// <summary>
	/// End stage, reached from either earlier stage with result already set.
	/// </summary>
	protected override IEnumerator Coroutine_EndLevel()
	{
		yield return new WaitForSeconds(1.5f);

		// An explicit Win or Lose verdict overrides the local result; Draw or None keeps whatever
		// the caller chose.
		if ( Swift.Infra.Manager.INSTANCE.Entity.Logic.GAME_RESULT_STATE == LevelArenaNetReceiver_Swift.GameResultState.Win )
		{
			result = eResult.Success;
		}
		else if ( Swift.Infra.Manager.INSTANCE.Entity.Logic.GAME_RESULT_STATE == LevelArenaNetReceiver_Swift.GameResultState.Lose )
		{
			result = eResult.Fail;
		}
		
		if (PanelRoot.Contains<UIPanel_Level_Pause>())
		{
			UIPanel_Level_Pause pause = PanelRoot.Get<UIPanel_Level_Pause>();
			UIShowHidePanelAlphaScale showComponent = pause.GetComponent<UIShowHidePanelAlphaScale>();
			if (null != showComponent && UIShowHidePanelAlphaScale.ShowState.Showing == showComponent.NowShowState)
			{
				PanelRoot.Hide<UIPanel_Level_Pause>();
			}
		}
		
		// SendLose goes out only for a local defeat while still connected and before any verdict,
		// so a loss the server already decided is not reported twice.
		if( result != eResult.Success 
		   && Swift.Infra.Manager.INSTANCE.Entity.Logic.UIFLOW != LevelArenaNetReceiver_Swift.UIFlow.Disconnected       // 서버 연결이 끊긴 상태가 아니고,
		   && Swift.Infra.Manager.INSTANCE.Entity.Logic.GAME_RESULT_STATE == LevelArenaNetReceiver_Swift.GameResultState.None )    // 상대방의 서버 응답이 날아온 상태가 아닐 경우에만 호출한다.
			Swift.Infra.Manager.INSTANCE.Entity.SendLose();
		
		waitResponseTime = 0.0f;
		// The counter grows by one frame's deltaTime per pass, but a pass with no verdict yields
		// three frames, so at a steady frame rate the 10-second limit lasts about 30 seconds of
		// real time.
		while(true)
		{
			waitResponseTime += Time.deltaTime;
			if(waitResponseTime > 10.0f)
				break;

			yield return new WaitForEndOfFrame();

			if (Swift.Infra.Manager.INSTANCE.Entity.Logic.UIFLOW == LevelArenaNetReceiver_Swift.UIFlow.Disconnected)
			{
				break;
			}

			yield return new WaitForEndOfFrame();

			if ( LevelArenaNetReceiver_Swift.GameResultState.None == Swift.Infra.Manager.INSTANCE.Entity.Logic.GAME_RESULT_STATE )
			{
				yield return new WaitForEndOfFrame();
			}
			else
			{
				break;
			}
		}
		
		// 승리
		if ( result == eResult.Success
		    && LevelArenaNetReceiver_Swift.GameResultState.None == Swift.Infra.Manager.INSTANCE.Entity.Logic.GAME_RESULT_STATE )
		{
			yield return StartCoroutine(ArenaNetManager.instance.Coroutine_ArenaPvPEnd(1, (int)realPlayingTime));
		}
		// 패배
		else if ( result != eResult.Success 
		         && LevelArenaNetReceiver_Swift.GameResultState.None == Swift.Infra.Manager.INSTANCE.Entity.Logic.GAME_RESULT_STATE )
		{
			yield return StartCoroutine(ArenaNetManager.instance.Coroutine_ArenaPvPEnd(2, (int)realPlayingTime));
		}
		
		// Disconnect comes after the end report so the report is sent before the session closes.
		Swift.Infra.Manager.INSTANCE.Entity.Disconnect();
		
		state = eState.EndLevel;
		
		float finaleTime = 2.0f;
		float finaleTimeScale = 0.3f;
		
		// 승리일 경우의 끝 처리.
		if (eResult.Success == result)
		{
			VibrateFacade.VibrateNotify(2.0f);

			AudioManager.instance.Stop((int)eAudioIndex.BackAmbience);

			SceneState_Level.instance.mainCameraController.InterpolationView(1);
			SceneState_Level.instance.mainPanel.SetAlpha_GameUI(0.0f);

			bool isPlaySound = false;

			// Time runs at 0.3 speed, then rises as timeScale = 0.3 + 0.7 × factor; e.g. factor
			// 0.5 gives 0.65. The victory sound plays once, when factor first passes 0.1.
			Time.timeScale = finaleTimeScale;
			foreach (float factor in Loops.LinearFactor(finaleTime, 1.0f))
			{
				if (factor > 0.1f && !isPlaySound)
				{
					isPlaySound = true;
					AudioManager.instance.PlayOneShot((int)eAudioIndex.BackAmbience, "victory", true);
				}

				Time.timeScale = finaleTimeScale + (1.0f - finaleTimeScale) * factor;

				yield return new WaitForEndOfFrame();
			}
			// Restores normal speed in case the last factor stopped short of 1.
			Time.timeScale = 1.0f;
			
			// Hero 와 Enemy의 방향을 Cammera 로 돌림.
			foreach (Avatar avatar in partyHeroList)
			{
				avatar.LookAt(Camera.main.transform.position);
				avatar.Cheer();
			}

			EndLevel_Info.Clear();

			if( PanelRoot.Contains<UIPanel_SelectChannel>() )
				PanelRoot.Hide<UIPanel_SelectChannel>();
			if( PanelRoot.Contains<UIPanel_Chatting>() )
				PanelRoot.Hide<UIPanel_Chatting>();

			// Gives the round end up to 5 seconds; unscaled time keeps that limit unaffected by
			// Time.timeScale.
			float round_end_wait_sec = 5.0f;
			while( ArenaNetManager.instance.IsPvpRoundEnd == false )
			{
				if( round_end_wait_sec <= 0.0f )
					break;
				round_end_wait_sec -= Time.unscaledDeltaTime;
				yield return new WaitForEndOfFrame();
			}

			// 로비씬 획득 점수 표시
			if(  ArenaNetManager.instance.Mode == ArenaNetManager.eMode.ArenaNet )
			{
				UIPanel_Level_Win panelLevelWin = PanelRoot.Show<UIPanel_Level_Win>();
				panelLevelWin.ArenaNet_honorPt_Value = StartLevel_Info.getHonorPoint;
				panelLevelWin.ArenaNet_guildPt_Value = StartLevel_Info.getGuildPoint;
				panelLevelWin.ArenaNet_loyalty_Value = StartLevel_Info.getServicePoint;
				// Damage totals appear only if the timeout report was sent during battle.
				if(isTotalDamageSend)
				{
					panelLevelWin.ArenaNet_MyTotal_Damage_Value = ArenaNetManager.instance.MyTotalDamage;
					panelLevelWin.ArenaNet_EnemyTotal_Damage_Value = ArenaNetManager.instance.EnemyTotalDamage;
				}
			}
			else
			{
				UIPanel_Level_Win panelLevelWin = PanelRoot.Show<UIPanel_Level_Win>();
				panelLevelWin.UpdateArenaNetLeagueRankPoint();
				panelLevelWin.ArenaNetLeague_honorPt_Value = StartLevel_Info.getHonorPoint;
				panelLevelWin.ArenaNetLeague_guildPt_Value = StartLevel_Info.getGuildPoint;
				panelLevelWin.ArenaNetLeague_loyalty_Value = StartLevel_Info.getServicePoint;

				if(isTotalDamageSend)
				{
					panelLevelWin.ArenaNetLeague_MyTotal_Damage_Value = ArenaNetManager.instance.MyTotalDamage;
					panelLevelWin.ArenaNetLeague_EnemyTotal_Damage_Value = ArenaNetManager.instance.EnemyTotalDamage;
				}
			}

			while (false == PanelRoot.Get<UIPanel_Level_Win>().isDone)
			{
				yield return new WaitForEndOfFrame();
			}

			PanelRoot.Show<UIPanel_Fade>();
			yield return StartCoroutine(PanelRoot.Get<UIPanel_Fade>().Coroutine_FadeOut(0.2f));
			
			LevelFacade.LoadLevel("Character_select");
		}
		// 패배일 경우의 끝 처리.
		else if (eResult.Fail == result)
		{
			// When reconnect attempts are used up, a confirmation message is shown before the lose
			// panel.
			if(true == ArenaNetManager.instance.IsLimitReconnect)
			{
				yield return RootScript.StartRootCoroutine(PanelRoot.Show<UIPanel_Message_Confirm>().Coroutine_ShowMessage(LocaleString.Find("Arena.Net.Network.Reconnect.Limit.Msg"), null));
			}

			SceneState_Level.instance.mainCameraController.InterpolationView(1);
			SceneState_Level.instance.mainPanel.SetAlpha_GameUI(0.0f);

			EndLevel_Info.Clear();

			if( PanelRoot.Contains<UIPanel_SelectChannel>() )
				PanelRoot.Hide<UIPanel_SelectChannel>();
			if( PanelRoot.Contains<UIPanel_Chatting>() )
				PanelRoot.Hide<UIPanel_Chatting>();

			float round_end_wait_sec = 5.0f;
			while( ArenaNetManager.instance.IsPvpRoundEnd == false )
			{
				if( round_end_wait_sec <= 0.0f )
					break;
				round_end_wait_sec -= Time.unscaledDeltaTime;
				yield return new WaitForEndOfFrame();
			}

			UIPanel_Level_Lose panelLevelLose = PanelRoot.Show<UIPanel_Level_Lose>();

			panelLevelLose.NotUseWinMessage = true;
			// A draw arrives here as Fail, so the lose panel is told to present it as a draw.
			if( Swift.Infra.Manager.INSTANCE.Entity.Logic.GAME_RESULT_STATE == LevelArenaNetReceiver_Swift.GameResultState.Draw )
				panelLevelLose.IsDraw = true;

			if(  ArenaNetManager.instance.Mode == ArenaNetManager.eMode.ArenaNet )
			{
				panelLevelLose.ArenaNet_honorPt_Value = StartLevel_Info.getHonorPoint;
				panelLevelLose.ArenaNet_guildPt_Value = StartLevel_Info.getGuildPoint;
				panelLevelLose.ArenaNet_loyalty_Value = StartLevel_Info.getServicePoint;
				if(isTotalDamageSend)
				{
					panelLevelLose.ArenaNet_MyTotal_Damage_Value = ArenaNetManager.instance.MyTotalDamage;
					panelLevelLose.ArenaNet_EnemyTotal_Damage_Value = ArenaNetManager.instance.EnemyTotalDamage;
				}
			}
			else
			{
				panelLevelLose.ArenaNetLeague_honorPt_Value = StartLevel_Info.getHonorPoint;
				panelLevelLose.ArenaNetLeague_guildPt_Value = StartLevel_Info.getGuildPoint;
				panelLevelLose.ArenaNetLeague_loyalty_Value = StartLevel_Info.getServicePoint;
				if(isTotalDamageSend)
				{
					panelLevelLose.ArenaNetLeague_MyTotal_Damage_Value = ArenaNetManager.instance.MyTotalDamage;
					panelLevelLose.ArenaNetLeague_EnemyTotal_Damage_Value = ArenaNetManager.instance.EnemyTotalDamage;
				}
			}
			
			while (false == PanelRoot.Get<UIPanel_Level_Lose>().isDone)
			{
				yield return new WaitForEndOfFrame();
			}

			// 패배한 경우에는 캐릭터 셀렉터로 바로 이동
			PanelRoot.Show<UIPanel_Fade>();
			yield return StartCoroutine(PanelRoot.Get<UIPanel_Fade>().Coroutine_FadeOut(0.2f));
			LevelFacade.LoadLevel("Character_select");
		}

		yield return null;
	}
	
	/// <summary>
	/// 대결이 승리로 끝났을 경우의 퀘스트 갱신 처리.
	/// (주의 : 각 아바타 io 의 코루틴 함수)
	/// </summary>
	public IEnumerator Coroutine_RoundEndClear_QuestUpdate()
	{
		int[] arg = new int[2];
		
		/// 일일 퀘스트 임무 갱신
		arg[0] = 1;
		yield return StartCoroutine( QuestManager.instance.Coroutine_UpdateDailyQuestProgress(Quest_Task.eType.arena_success, arg ) );
		
		arg[0] = 1;
		yield return StartCoroutine( QuestManager.instance.Coroutine_UpdateDailyQuestProgress(Quest_Task.eType.arena_try, arg ) );
		
		/// 진행중 퀘스트 임무 갱신(개별 방식으로 사용한다.)
		
		// 대결 참가
		arg[0] = 1;
		yield return StartCoroutine( QuestManager.instance.Coroutine_UpdateQuestProgress(Quest_Task.eType.arena_try, arg ) );
		
		// 대결 성공
		arg[0] = 1;
		yield return StartCoroutine( QuestManager.instance.Coroutine_UpdateQuestProgress(Quest_Task.eType.arena_success, arg ) );
		
		// 대결 승리 횟수.
		arg[0] = Player_Info.instance.Arena_win_cnt_acc + 1;
		yield return StartCoroutine( QuestManager.instance.Coroutine_UpdateQuestProgress(Quest_Task.eType.arena_victory_count, arg ) );
	}

	/// <summary>
	/// 대결이 패배로 끝났을 경우의 퀘스트 갱신 처리.
	/// (주의 : 각 아바타 io 의 코루틴 함수)
	/// </summary>
	public IEnumerator Coroutine_RoundEndFail_QuestUpdate()
	{
		int[] arg = new int[2];
		
		/// 진행중 퀘스트 임무 갱신
		
		// 대결 참가
		arg[0] = 1;
		yield return StartCoroutine( QuestManager.instance.Coroutine_UpdateQuestProgress(Quest_Task.eType.arena_try, arg ) );
		
		// 대결 실패
		arg[0] = 1;
		yield return StartCoroutine( QuestManager.instance.Coroutine_UpdateQuestProgress(Quest_Task.eType.arena_fail, arg ) );
		
		/// 일일 퀘스트 임무 갱신
		arg[0] = 1;
		yield return StartCoroutine( QuestManager.instance.Coroutine_UpdateDailyQuestProgress(Quest_Task.eType.arena_try, arg ) );
		arg[0] = 1;
		yield return StartCoroutine( QuestManager.instance.Coroutine_UpdateDailyQuestProgress(Quest_Task.eType.arena_fail, arg ) );
	}

	// 30초마다 적용되는 보너스 이펙트의 내용을 적용하는 함수.
	protected void TimeOutFormulaEffects()
	{
		// 이펙트 ID 2001번 잠들지 않는 용사 (속도증가)
		GameKernel.IRecord record = GameKernel.GameDatabase.FindRecord("Table_Skill_Info", 2001);
		if (null == record)
		{
			return;
		}
		Record_Skill_Info recordSkill = record as Record_Skill_Info;

		// 아군에게 버프 효과
		foreach (Action_Info actionInfo in recordSkill.ActionList)
		{
			foreach (Effect_Info effectInfo in actionInfo.EffectList)
			{
				foreach (Avatar avatar in partyHeroList)
				{
					avatar.formula.CreateFormula_Effect(
										effectInfo, 
										(int)eSkillPart.Perferm, 
										avatar);
				}

				foreach (Avatar avatar in enemyHeroList)
				{
					avatar.formula.CreateFormula_Effect(
										effectInfo, 
										(int)eSkillPart.Perferm, 
										avatar);
				}
			}
		}
	}

	private void Update()
	{
	}
	
	/// <summary>
	/// Undoes the 0.85 HUD scale from Modify_ArenaNet_UI before anything else, so it is restored
	/// even when no network entity exists.
	/// </summary>
	private void OnDestroy()
	{
		UI_HUD_Facade.Modify_UI_HUD_Scale(1.0f);

		if( null == Swift.Infra.Manager.INSTANCE.Entity ) // iOS Dev-Release 씬과 같은 테스트 씬을 직접 여는 경우..
			return;

		// User infos are cleared before ShutDown so the next session starts without this match's
		// players.
		Swift.Infra.Manager.INSTANCE.Entity.Logic.ClearUserInfos();


		Swift.Infra.Manager.INSTANCE.ShutDown();
	}

	/// <summary>
	/// Hides the gold and honor notices and shrinks the HUD; OnDestroy puts the scale back to 1.0.
	/// </summary>
	private void Modify_ArenaNet_UI()
	{
		// RealTimeArena에서는 표시하지 않는다.
		SceneState_Level.instance.mainPanel.levelNoticePanel.goldNoticeText.gameObject.SetActive(false);

		// RealTimeArena에서는 표시하지 않는다.
		SceneState_Level.instance.mainPanel.levelNoticePanel.honorNoticeText.gameObject.SetActive(false);
		
		// ArenaNet일 경우 UI HUD의 위치를 한단계 조정해준다.
		UI_HUD_Facade.Modify_UI_HUD_Scale(0.85f);
	}
}
