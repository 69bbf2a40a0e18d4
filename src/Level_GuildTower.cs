/*
 * Runs a timed guild tower stage. Coroutine_StartLevel places the player and up to two guild
 * members, casts the opening skills and starts Coroutine_UpdateLevel, which checks each frame for
 * death, a design clear or a timeout and then hands off to Coroutine_EndLevel. On success the end
 * routine plays a slowed finale, reports the round with Coroutine_RoundEnd(1), then requests
 * rewards with Coroutine_RequestRoundReward; the value it leaves in rewardResult chooses between
 * the clear panel and a return to character select. On failure it offers resurrection unless time
 * ran out, and then either restarts the update loop or reports Coroutine_RoundEnd(0) and leaves.
 * The server replies fill the clan score fields and the StartLevel_Info points that the clear
 * panel and notice slides read afterwards.
 */
using GameKernel;
using Resource;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// 길드탑 클래스
/// </summary>
class Level_GuildTower : Level
{
	/// <summary>스타트 포인트</summary>
	public Transform startPoint = null;
	/// <summary>미션 제한 시간</summary>
	[SerializeField]
	private float missionLimitTime = 180.0f;
	/// <summary>배경 색상</summary>
	[SerializeField]
	private Color backgroundColor = Color.black;
	/// <summary>리턴 보상 결과</summary>
	private int rewardResult = 2;

	/// <summary>실제 플레이 타임</summary>
	public float realPlayingTime { get; protected set; }
	/// <summary>스타트 포인트</summary>
	public Transform startPoint_guildMember_1 = null;
	/// <summary>스타드 포인트</summary>
	public Transform startPoint_guildMember_2 = null;
	/// <summary>타임 오버 실패 여부</summary>
	protected bool timeOutFail = false;
	/// <summary>
	/// These are filled only by Coroutine_RoundEnd after a successful clear report, and the clear
	/// panel reads them. The total is the clan score after the round, the added clan score is after
	/// minus before, and the added personal score is taken from the reply as sent.
	/// </summary>
	private int total_clan_score = 0;
	private int add_clan_score = 0;
	private int add_score = 0;

	/// <summary>
	/// Coroutine_StartLevel
	/// </summary>
	/// <returns></returns>
	protected override IEnumerator Coroutine_StartLevel()
	{
		// start 상태
		state = eState.StartLevel;
		type = eType.GuildTower;
		// playtime counts down from missionLimitTime so the update loop can detect a timeout.
		// realPlayingTime counts up from zero and supplies the elapsed seconds used in the server
		// report and the clear record.
		playtime = missionLimitTime;
		realPlayingTime = 0.0f;
		// Both point counters are cleared here because Coroutine_ShowNoticeMessage shows a slide
		// only for a nonzero value, and only Coroutine_RoundEnd sets them again.
		StartLevel_Info.getGuildPoint = 0;
		StartLevel_Info.getServicePoint = 0;

		// Each of these early exits ends the coroutine before Coroutine_UpdateLevel starts, so the
		// level stays in the StartLevel state with no update loop running.
		if( null == startPoint )
		{
			Debug.LogWarning("startPoint is null!!!");
			yield break;
		}

		// The leader slot must exist and be filled; otherwise no avatar is created.
		var slot = SceneState_Level.instance.playerPartyInfo.GetSlot(GameData_Party_Info.eSlot.Leader);
		if (slot == null)
			yield break;

		if (slot.isEmpty)
			yield break;


		// The party heroes are copied into a list so they can be passed to CreatePlayer as an
		// array.
		List<Play_Hero_Info> listPlayHeroInfo = new List<Play_Hero_Info>();
		foreach (Play_Hero_Info playHeroInfo in SceneState_Level.instance.playerPartyInfo.playHeroInfos)
		{
			listPlayHeroInfo.Add(playHeroInfo);
		}

		// 게임 화면 보여주기
		SceneState_Level.instance.mainPanel.SetAlpha_GameUI(1.0f);

		// 길드원이 있다면 길드원 같이 생성해 주기
		AvatarManager.instance.CreatePlayer(listPlayHeroInfo.ToArray(), new AvatarController_Player(), Level.instance.levelObjectRoot.transform, "Prefabs/Avatar/Units/Player");// 출정 요원 생성하기.
		(AvatarManager.instance.avatarPlayer).transform.position = startPoint.position;// 시작 위치 잡아주기
		(AvatarManager.instance.avatarPlayer).transform.rotation = startPoint.rotation;// 시작 위치 잡아주기
		// The camera follows the player avatar, using the camera mode saved in GameOption.
		SceneState_Level.instance.mainCameraController.targetAvatar = AvatarManager.instance.avatarPlayer;
		SceneState_Level.instance.mainCameraController.SetView(GameOption.cameraMode);
		AvatarManager.instance.avatarPlayer.ShowPlayerMark(true);

		// Only the first two entries of guildMemberList are spawned, each at its own start point
		// and with a follow component. If CreateArenaUnit returns null, that slot simply has no
		// avatar.
		if (null != SceneState_Level.instance.guildMemberList)
		{
			if( 0 < SceneState_Level.instance.guildMemberList.Count)
			{
				AvatarManager.instance.avatarGuildMember_1 = AvatarManager.instance.CreateArenaUnit(SceneState_Level.instance.guildMemberList[0], Avatar.eGroup.Party, new AvatarController_Friend(), Level.instance.levelObjectRoot.transform);
				if (null != AvatarManager.instance.avatarGuildMember_1)
				{
					(AvatarManager.instance.avatarGuildMember_1).transform.position = startPoint_guildMember_1.position;// 시작 위치 잡아주기
					(AvatarManager.instance.avatarGuildMember_1).transform.rotation = startPoint_guildMember_1.rotation;// 시작 위치 잡아주기
					(AvatarManager.instance.avatarGuildMember_1).gameObject.AddComponent<AvatarFollowPlayerComponent>();
					AvatarManager.instance.avatarGuildMember_1.ShowGuildMark(true);
				}
			}
			if (1 < SceneState_Level.instance.guildMemberList.Count)
			{
				AvatarManager.instance.avatarGuildMember_2 = AvatarManager.instance.CreateArenaUnit(SceneState_Level.instance.guildMemberList[1], Avatar.eGroup.Party, new AvatarController_Friend(), Level.instance.levelObjectRoot.transform);
				if (null != AvatarManager.instance.avatarGuildMember_2)
				{
					(AvatarManager.instance.avatarGuildMember_2).transform.position = startPoint_guildMember_2.position;// 시작 위치 잡아주기
					(AvatarManager.instance.avatarGuildMember_2).transform.rotation = startPoint_guildMember_2.rotation;// 시작 위치 잡아주기
					(AvatarManager.instance.avatarGuildMember_2).gameObject.AddComponent<AvatarFollowPlayerComponent>();
					AvatarManager.instance.avatarGuildMember_2.ShowGuildMark(true);
				}
			}
		}

		// Solid-colour clearing makes backgroundColor fill every part of the view that no geometry
		// covers.
		Camera.main.clearFlags = CameraClearFlags.SolidColor;
		Camera.main.backgroundColor = backgroundColor;


		//스테이지 명을 보여주거나 보스 체력을 보여준다
		SceneState_Level.instance.mainPanel.levelNoticePanel.titleNoticeText.text = SceneState_Level.instance.stageInfo.Name;

		// 메인 패널이 실행되거나 레벨이 Start 될때까지 대기
		while (false == SceneState_Level.instance.mainPanel.playerPanel.isStarted
			|| false == SceneState_Level.instance.isLevelStart)
			yield return new WaitForEndOfFrame();

		//시작 스킬 사용
		AvatarManager.instance.avatarPlayer.CastSkill(Avatar.eSkillSlot.LeaderSkill);

		while (AvatarManager.instance.avatarPlayer.stateCurrent.ToString() == "Skill") yield return new WaitForEndOfFrame();

		//팀 스킬 사용
		List<int> listStartSkill = new List<int>();
		foreach (int index in StartLevel_Info.startSkillList)
			listStartSkill.Add(index);

		// The start skill indices are copied into a new list before being passed to
		// CreateSpawnSkillEffect.
		AvatarManager.instance.avatarPlayer.formula.CreateSpawnSkillEffect(listStartSkill);

		// Team deck skills are cast on the player itself, one at a time. After each cast the loop
		// checks the state name every frame until it is no longer "Skill", so each cast waits for
		// the previous one to finish.
		if (null != AvatarManager.instance.avatarPlayer.formula.currentStatus.playHeroInfo.teamDeckSkills)
		{
			foreach (SecureInt teamDeckSkill in AvatarManager.instance.avatarPlayer.formula.currentStatus.playHeroInfo.teamDeckSkills)
			{
				AvatarManager.instance.avatarPlayer.CastSkill(teamDeckSkill.Value, AvatarManager.instance.avatarPlayer);
				while (AvatarManager.instance.avatarPlayer.stateCurrent.ToString() == "Skill") yield return new WaitForEndOfFrame();
			}
		}

		// 남은 시간 게이지 보여주기
		SceneState_Level.instance.mainPanel.levelNoticePanel.UseTimeOutAlert(0.99f, 10.0f, Color.red, Color.white);

		//스테이지 시작 가능
		this.levelDesignManager.StartLevel(SceneState_Level.instance.stageInfo.LevelDesignName);

		//해당 레벨 디자인이 클리어 되었을 때 해당 레벨 디자인에서 소환 스킬이 3000번을 자동 부여
		StageManager.Stage stageInfo = StageManager.instance.FindStage((int)SceneState_Level.instance.stageInfo.Index);
		// When this stage was cleared before, every spawner in the current level design receives
		// the extra spawn skill. Inactive spawners are included because of the true argument.
		if (true == stageInfo.isClear)
		{
			LevelObject_AvatarSpawner[] spawnerList = Level.instance.levelDesignManager.currentLevelDesign.GetComponentsInChildren<LevelObject_AvatarSpawner>(true);
			for (int index = 0; index < spawnerList.Length; ++index)
				spawnerList[index].AddSpawnSkill(3000);
		}

		// Level 업데이트 실행시키기
		StartCoroutine(Coroutine_UpdateLevel());

		// 영웅 각성 옵션값에 따른 레벨 업데이트.
		StartCoroutine(Player_Info.instance.Coroutine_HeroOptionValue( StartLevel_Info.gameNo, "C", StartLevel_Info.game_start_time ));
	}

	/// <summary>
	/// 알림 메시지 보여주기
	/// </summary>
	/// <returns></returns>
	IEnumerator Coroutine_ShowNoticeMessage()
	{
		// Each slide waits 0.3 seconds before the next, so the slides appear one after another. A
		// zero point value skips both its slide and its wait.
		if(0 != StartLevel_Info.getGuildPoint)
		{
			// 길드 포인트
			UIPanel_Message_GuildPoint_Slide panel = PanelRoot.Show<UIPanel_Message_GuildPoint_Slide>();
			panel.ShowMessage((StartLevel_Info.getGuildPoint));
			yield return new WaitForSeconds(0.3f);
		}

		if(0 != StartLevel_Info.getServicePoint)
		{
			// 봉사 포인트
			UIPanel_Message_ServicePoint_Slide panel = PanelRoot.Show<UIPanel_Message_ServicePoint_Slide>();
			panel.ShowMessage(StartLevel_Info.getServicePoint);
			yield return new WaitForSeconds(0.3f);
		}

		// Compares the quest completion count captured at level start with the current count, so a
		// quest finished during this round triggers the notice.
		if (StartLevel_Info.preQuestCompleteCount < QuestManager.instance.QuestCompleteCount)
		{
			// 퀘스트 완료
			PanelRoot.Show<UIPanel_Message_Notice_Slide>().ShowLocaleString("Level.Window.QuestCompleteOK");
		}
	}

	/// <summary>
	/// 액션 레벨 종료 코루틴
	/// </summary>
	/// <returns></returns>
	protected override IEnumerator Coroutine_EndLevel()
	{
		// 레벨 종료 상태
		state = eState.EndLevel;

		// 레벨 종료 연출 시간
		float finaleTime = 1.0f;
		// The finale starts at a 0.3 time scale. waitGoLobbyTime is the pause before the fail flow
		// continues.
		float finaleTimeScale = 0.3f;
		float waitGoLobbyTime = 1.0f;

		if (result == eResult.Success)
		{

			// 성공했다. 현재 스테이지 인덱스 달성 처리 해줌.
			StageManager.Stage stage = StageManager.instance.FinedStageAllGroup((int)StartLevel_Info.recordStageInfo.Index);
			// Sets the clear flag on the locally cached stage when it is found. The spawn-skill
			// check in Coroutine_StartLevel reads this flag on a later run.
			if (null != stage)
				stage.isClear = true;

			// 플레이 화면은 디졸브 시켜줌.
			SceneState_Level.instance.mainPanel.SetAlpha_GameUI(0.0f);

			// 배경 음 끄기
			AudioManager.instance.Stop(eAudioType.CrossfadeBGM);

			// 카메라 보간 시켜줌.
			SceneState_Level.instance.mainCameraController.InterpolationView(2);

			// Success 사운드 파일 실행 (미리 0.1초전에 실행)
			bool isPlaySound = false;

			// 대화형 화면 연출
			Time.timeScale = finaleTimeScale;
			foreach (float factor in Loops.LinearFactor(finaleTime, 1.0f))
			{
				if (factor > 0.1f && false == isPlaySound)
				{
					// 성공 사운드는 0.1초 정도 전에 나간다. 카메라 연출 대부분이 1장 몬스터의 사망 신이므로, 몬스터 사망 신이 나오기 전 나와야 타이밍이 맞음.
					isPlaySound = true;
					AudioManager.instance.PlayOneShot(eAudioType.CrossfadeBGM, "victory", true);
				}

				// Time scale is set to 0.3 + 0.7 × factor, so a factor of 0.5 gives 0.65. The
				// isPlaySound flag limits the victory sound to one play, once factor passes 0.1.
				Time.timeScale = finaleTimeScale + (1.0f - finaleTimeScale) * factor;
				yield return new WaitForEndOfFrame();
			}
			// Restores normal speed after the loop in case the last factor left the scale below
			// 1.0.
			Time.timeScale = 1.0f;

			// 플레이어 파티원 승리 리액션
			AvatarManager.instance.avatarPlayer.LookAt(Camera.main.transform.position);
			AvatarManager.instance.avatarPlayer.Cheer();

			// 길드원 이 있으면 같이 승리 리액션
			if(null != AvatarManager.instance.avatarGuildMember_1 && false == AvatarManager.instance.avatarGuildMember_1.formula.isDead )
			{
				// Guild members cheer only when they exist and are still alive.
				AvatarManager.instance.avatarGuildMember_1.Cheer();
			}
			if( null != AvatarManager.instance.avatarGuildMember_2 && false == AvatarManager.instance.avatarGuildMember_2.formula.isDead)
			{
				AvatarManager.instance.avatarGuildMember_2.Cheer();
			}

			// 영웅별 승리 코멘트 출력
			int iRandom = UnityEngine.Random.Range(0, 2) + 1;
			// Random.Range with integer bounds excludes the upper bound, so iRandom is 1 or 2. The
			// key then becomes, for example, "HeroComment.Player.MissionSuccess2." followed by the
			// hero's Sex value.
			AudioManager.instance.Play(
				eAudioType.Voice, "HeroComment.Player.MissionSuccess" + iRandom.ToString() + "." + AvatarManager.instance.avatarPlayer.formula.currentStatus.playHeroInfo.recordHeroInfo.Sex
			);

			if (PanelRoot.Contains<UIPanel_SelectChannel>()) //채널 선택 Panel이 있을 겨우 이순해 종료 시키기. (길드(초보) 길드(예비)던전 리워드 시 끊김현상)
			{
				PanelRoot.Hide<UIPanel_SelectChannel>();
			}

			if (PanelRoot.Contains<UIPanel_Chatting>())//채팅 Panel이 있을 겨우 이순해 종료 시키기.(아레나 끝난 것처럼 처리)
			{
				PanelRoot.Hide<UIPanel_Chatting>();
			}

			// 골드 상자 갯수 표현
			EndLevel_Info.takeGold = (int)AvatarManager.instance.avatarPlayer.formula.gold;

			// The round-end report finishes before the reward request is sent, and rewardResult is
			// read as soon as the reward coroutine completes.
			yield return StartCoroutine(Coroutine_RoundEnd(1));

			yield return StartCoroutine(Coroutine_RequestRoundReward());

			// Makes the same option call as at level start, with two extra flags, and does not
			// wait for it.
			StartCoroutine(Player_Info.instance.Coroutine_HeroOptionValue( StartLevel_Info.gameNo, "C", StartLevel_Info.game_start_time, false, true ));

			// rewardResult is 0 only when Coroutine_RequestRoundReward reached its end. Any other
			// exit leaves it at 2, and the player is faded back to character select instead of
			// seeing the clear panel.
			if (0 == rewardResult)
			{

				AvatarManager.instance.avatarPlayer.Cheer();

				//게임 승리 패널 보여주기
				UIPanel_Level_GuildTowerClear clearpanel = PanelRoot.Show<UIPanel_Level_GuildTowerClear>();
				// Closing the clear panel calls RewardExit, which fades out and loads character
				// select.
				clearpanel._onExitcallBack = RewardExit;
				clearpanel.PlayTime = (int)realPlayingTime;
				clearpanel.AddGuildPt = add_clan_score;
				clearpanel.AddGuildContribution = add_score;
				// Shown as current over maximum, for example "1250/5000" when the report returned
				// 1250 and the guild maximum is 5000.
				string totalGuildPt = total_clan_score.ToString() + "/" + GuildManager.instance.MyGuildInfo.guild_Point_Max.ToString();
				clearpanel.TotalGuildPt = totalGuildPt;

				// The first reward entry of HonorPoint type sets the panel's honor value. Without
				// such an entry, HonorPt is not set here.
				foreach (var rewarditem in Reward_Info.instance.RewardItemList)
				{
					if (rewarditem.Value.type == Candidate_RewardItem.eRewardType.HonorPoint)
					{
						clearpanel.HonorPt = (int)rewarditem.Value.value;
						break;
					}
				}
				// The notice slides start without being waited on, so they appear over the clear
				// panel.
				StartCoroutine(Coroutine_ShowNoticeMessage());
			}
			else if (2 == rewardResult)
			{
				UIPanel_Fade fade = PanelRoot.Show<UIPanel_Fade>();
				yield return StartCoroutine(fade.Coroutine_FadeOut(0.2f));
				LevelFacade.LoadLevel("Character_select");
			}
		}
		else if (result == eResult.Fail)
		{
			// 영웅별 패배 코멘트 출력
			int iRandom = UnityEngine.Random.Range(0, 2) + 1;
			AudioManager.instance.Play(
				eAudioType.Voice, "HeroComment.Player.MissionFail" + iRandom.ToString() + "." + AvatarManager.instance.avatarPlayer.formula.currentStatus.playHeroInfo.recordHeroInfo.Sex
			);

			// 카메라 보간 시켜줌.
			SceneState_Level.instance.mainCameraController.InterpolationView(1);

			// 플레이 화면은 디졸브 시켜줌.
			SceneState_Level.instance.mainPanel.SetAlpha_GameUI(0.0f);

			yield return new WaitForSeconds(waitGoLobbyTime);

			//패배 관련 처리를 한다
			if (PanelRoot.Contains<UIPanel_SelectChannel>()) //채널 선택 Panel이 있을 겨우 이순해 종료 시키기. (길드(초보) 길드(예비)던전 리워드 시 끊김현상)
			{
				PanelRoot.Hide<UIPanel_SelectChannel>();
			}

			if (PanelRoot.Contains<UIPanel_Chatting>())//채팅 Panel이 있을 겨우 이순해 종료 시키기.(아레나 끝난 것처럼 처리)
			{
				PanelRoot.Hide<UIPanel_Chatting>();
			}

			// A timeout skips the resurrection offer and goes straight to the fail flow.
			if (!timeOutFail)
			{
				PanelRoot.Show<UIPanel_Level_Resurrection>();
				while (false == PanelRoot.Get<UIPanel_Level_Resurrection>().isDone)
				{
					yield return new WaitForEndOfFrame();
				}
			}

			// Leaves the level when time ran out or when the resurrection panel ended with Wait.
			// Any other result resumes play with a fresh update loop, which continues from the
			// current playtime and realPlayingTime.
			if (timeOutFail || PanelRoot.Get<UIPanel_Level_Resurrection>().result == UIPanel_Level_Resurrection.eResult.Wait)
			{
				StartCoroutine(Coroutine_ShowNoticeMessage());

				// 실패 패널은 전투 MVP 선정되면 실행됨.
				while (false == PanelRoot.Get<UIPanel_Level_Fail>().isDone)
				{
					// Checks every frame until the fail panel reports done, and only then sends
					// the failure report.
					yield return new WaitForEndOfFrame();
				}

				// 골드 상자 갯수 표현
				EndLevel_Info.takeGold = (int)AvatarManager.instance.avatarPlayer.formula.gold;

				// Reports the round with 0 as the clear flag, so Coroutine_RoundEnd skips the
				// score and clear-record updates.
				yield return StartCoroutine(Coroutine_RoundEnd (0));

				StartCoroutine(Player_Info.instance.Coroutine_HeroOptionValue( StartLevel_Info.gameNo, "C", StartLevel_Info.game_start_time, false, true ));
				UIPanel_Fade fade = PanelRoot.Show<UIPanel_Fade>();
				yield return StartCoroutine(fade.Coroutine_FadeOut(0.2f));
				LevelFacade.LoadLevel("Character_select");
			}
			else
			{
				// 카메라 보간 시켜줌.
				SceneState_Level.instance.mainCameraController.InterpolationView(GameOption.cameraMode);

				// 플레이 화면은 디졸브 시켜줌.
				SceneState_Level.instance.mainPanel.SetAlpha_GameUI(1.0f);

				// Level 업데이트 실행시키기
				StartCoroutine(Coroutine_UpdateLevel());
			}
		}
	}

	IEnumerator Coroutine_GoCharacter_Select()
	{
		UIPanel_Fade fade = PanelRoot.Show<UIPanel_Fade>();
		yield return StartCoroutine(fade.Coroutine_FadeOut(0.3f));
		// Unlike Coroutine_exitNow, this path also resets moveStageIndex to 0 and fades over 0.3
		// seconds.
		StartLevel_Info.moveStageIndex = 0;
		LevelFacade.LoadLevel("Character_select");
	}

	void RewardExit()
	{
		StartCoroutine(Coroutine_GoCharacter_Select());
	}

	/// <summary>
	/// 액션 레벨 업데이트
	/// </summary>
	/// <returns></returns>
	protected override IEnumerator Coroutine_UpdateLevel()
	{
		// 업데이트 상태
		state = eState.InLevel;

		// Runs once per frame until one of three outcomes sets result. The checks run in order, so
		// a death in the same frame as a design clear counts as Fail, and a clear in the frame
		// where time runs out counts as Success.
		while (true)
		{
			// 플레이 시간 갱신
			playtime -= Time.deltaTime;
			realPlayingTime += Time.deltaTime;

			if (AvatarManager.instance.avatarPlayer.formula.isDead)
			{
				result = eResult.Fail;
				break;
			}

			if (null != levelDesignManager.currentLevelDesign && levelDesignManager.currentLevelDesign.isClear)
			{
				result = eResult.Success;
				// Kills the remaining enemies so none act during the finale.
				AvatarManager.instance.KillEnemyAll();
				break;
			}

			if (playtime <= 0.0f)
			{
				// playtime is clamped to zero. timeOutFail tells Coroutine_EndLevel to skip the
				// resurrection offer.
				playtime = 0.0f;
				result = eResult.Fail;
				timeOutFail = true;
				break;
			}

			yield return new WaitForEndOfFrame();
		}

		// Coroutine_EndLevel is started rather than awaited, so this update coroutine ends while
		// the end routine runs on its own.
		StartCoroutine(Coroutine_EndLevel());
	}


	/// <summary>
	/// 라운드 종료 통신
	/// </summary>
	/// <param name="i_clear"></param>
	/// <returns></returns>
	public IEnumerator Coroutine_RoundEnd(sbyte i_clear)
	{
		// publicData stays empty when there is no leader hero. Otherwise it holds data built from
		// the user and the hero, is sent with the report and is stored in the clear record.
		string publicData = string.Empty;

		//현재 파티원의 정보 세팅
		HeroInfo hero = Player_Info.instance.FindCurrentParty(Player_Info.ePartySlot.eLeader);
		if( null != hero )
		{
			publicData = GuildManager.instance.MakePublicData_Conqueror(
													Player_Info.instance.User_no
													, Player_Info.instance.NicName
													, (int)Player_Info.instance.Lv
													, (int)hero.recordHeroInfo.Index
													, (int)hero.lv
													);
		}

		// The platform hash state is updated before xhash is computed for the request.
		yield return RootScript.StartRootCoroutine(PlatformService.instance.Coroutine_UpdateXignCode());
		WebServiceFacade<Clan> webFacade = new WebServiceFacade<Clan>();
		webFacade.Service.EShdValue = CryptoFacade._header;
		string hash = PlatformService.instance.GetXignCodeHash(CryptoFacade.XcSeed);
		// The request sends the clear flag, the game number, the auto options as 1 or 0, whole
		// seconds played (95.7 becomes 95) and the current guild dungeon play coin.
		CoroutineExention.Coroutine<o_clan_tower_end> request = CryptoFacade.EncryptCallServiceEx<o_clan_tower_end, i_clan_tower_end, Clan>
		(
			webFacade,
			new CryptoFacade.serviceMethod<o_clan_tower_end, i_clan_tower_end>(webFacade.Service.P_CLAN_TOWER_END),
			new CryptoFacade.encryptServiceMethod(webFacade.Service.BeginSP_CALL_RAW),
			new CryptoFacade.encryptServiceMethodEnd(webFacade.Service.EndSP_CALL_RAW),
			new i_clan_tower_end
			{
				i_game_no = StartLevel_Info.gameNo,
				i_stage_clear = i_clear,
				i_user_no = Player_Info.instance.User_no,
				i_auto_battle_cnt = GameOption.autoBattle ? (sbyte)1 : (sbyte)0,
				i_auto_skill_cnt = GameOption.autoSkill ? (sbyte)1 : (sbyte)0,
				i_play_sec = (int)realPlayingTime,
				i_cur_play_coin = Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.GuildDungeon).Current,
				i_public_data = publicData,
				xhash = hash
			}
		);
		yield return request.coroutine;

		o_clan_tower_end output = request.Value;
		// Any nonzero result shows an error and stops the coroutine. Scores, points, the clear
		// record and the play coin sync are then all left unchanged.
		if (output.o_result != 0)
		{
			switch (output.o_result)
			{
				case (int)LogicError.CLIENT_NOT_FOUND_USER:
					{
						PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Error.client.nouserInfo"));
					}
					break;

				case (int)LogicError.CLIENT_NOT_EQUAL_GAME_NO:
					{
						PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Error.client.DiffGameInfo"));
					}
					break;

				case (int)LogicError.CLIENT_PLAY_WAIT_TIME:
					{
						PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Error.client.waitStarGame"));
					}
					break;

				case (int)LogicError.CLIENT_NOT_EQUAL_LV:
					{
						PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Error.client.NotEqualLvInfo"));
					}
					break;

				default:
					// Codes not listed above go to the shared web service error handler, which is
					// awaited before stopping.
					yield return RootScript.HandleLogicErrorWebService(output);
					break;
			}

			yield break;
		}

		// Scores and clear records are updated only for a clear report, where i_clear is 1.
		if (0 < i_clear)
		{
			total_clan_score = (int)output.o_after_clan_score;
			// For example, a before score of 1200 and an after score of 1250 give an added clan
			// score of 50 and a total of 1250.
			add_clan_score = (int)(output.o_after_clan_score - output.o_before_clan_score);
			add_score = (int)output.o_add_score;

			if (null != GuildManager.instance.MyGuildInfo)
			{
				GuildManager.instance.MyGuildInfo.guild_Point = (ulong)total_clan_score;

				//길드원 정보에서 Score을 갱신한다
				GuildUserinfo info = GuildManager.instance.FindGuildUser(Player_Info.instance.User_no);
				if (null != info)
				{
					//결과 화면에 보여줄 정보 갱신
					StartLevel_Info.getGuildPoint = (int)(output.o_after_clan_score - output.o_before_clan_score);
					StartLevel_Info.getServicePoint = (int)(output.o_cur_loyalty - info.loyalty);

					//길드원 점수 최신화
					info.score = output.o_cur_score;
					info.loyalty = output.o_cur_loyalty;
				}
			}

			//길드 던전 클리어 정보 INSERT
			GuildDunseon_Clearinfo clearInfo = GuildManager.instance.FindGuildDunseonClearinfo((int)StartLevel_Info.recordStageInfo.Index) as GuildDunseon_Clearinfo;
			// A missing record is created from this run. An existing record is replaced only when
			// the whole-second time is strictly lower, so 94 replaces 95, but an equal 95 keeps
			// the older record.
			if (null == clearInfo)
			{
				clearInfo = new GuildDunseon_Clearinfo();
				clearInfo.mission_index = (int)StartLevel_Info.recordStageInfo.Index;
				clearInfo.update_date = System.DateTime.Now;
				clearInfo.play_sec = (int)realPlayingTime;
				clearInfo.public_data = publicData;
				GuildManager.instance.InsertGuildDunseonClearinfo(clearInfo);
			}
			else
			{
				//클리어 시간이 더 줄었을 경우 정보 갱신
				if ((int)realPlayingTime < clearInfo.play_sec)
				{
					clearInfo.mission_index = (int)StartLevel_Info.recordStageInfo.Index;
					clearInfo.update_date = System.DateTime.Now;
					clearInfo.play_sec = (int)realPlayingTime;
					clearInfo.public_data = publicData;
				}
			}
		}

		// Play coin is synced with the server after every successful reply, whether the round was
		// cleared or failed.
		Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.GuildDungeon).SetServerSyncInfo(output.o_remain_play_coin, output.o_passed_sec);

	}
	/// <summary>
	/// Starts Coroutine_exitNow, which fades over 0.2 seconds and loads character select without
	/// touching moveStageIndex.
	/// </summary>
	void exitNow()
	{
		StartCoroutine( Coroutine_exitNow());
	}

	/// <summary>
	/// 마을로 갑니다.
	/// </summary>
	/// <returns></returns>
	public IEnumerator Coroutine_exitNow()
	{
		UIPanel_Fade fade = PanelRoot.Show<UIPanel_Fade>();
		yield return StartCoroutine(fade.Coroutine_FadeOut(0.2f));
		LevelFacade.LoadLevel("Character_select");
	}

	/// <summary>
	/// 라운드 리워드 요청
	/// </summary>
	/// <returns></returns>
	public IEnumerator Coroutine_RequestRoundReward()
	{
		yield return RootScript.StartRootCoroutine(PlatformService.instance.Coroutine_UpdateXignCode());

		// Set to 2 before the request so that any early exit, including a failed reply or a hero
		// creation error, leaves the failure value for Coroutine_EndLevel.
		this.rewardResult = 2;

		WebServiceFacade<Clan> webFacade = new WebServiceFacade<Clan>();
		webFacade.Service.EShdValue = CryptoFacade._header;
		string hash = PlatformService.instance.GetXignCodeHash(CryptoFacade.XcSeed);
		CoroutineExention.Coroutine<o_game_round_reward_v19> request =
			CryptoFacade.EncryptCallServiceEx<o_game_round_reward_v19, i_game_round_reward_v19, Clan>(
				webFacade,
				new CryptoFacade.serviceMethod<o_game_round_reward_v19, i_game_round_reward_v19>(webFacade.Service.P_CLAN_TOWER_REWARD),
				new CryptoFacade.encryptServiceMethod(webFacade.Service.BeginSP_CALL_RAW),
				new CryptoFacade.encryptServiceMethodEnd(webFacade.Service.EndSP_CALL_RAW),
				new i_game_round_reward_v19
				{
					i_mission_index = (int)StartLevel_Info.recordStageInfo.Index,
					i_game_no = StartLevel_Info.gameNo,
					i_user_no = Player_Info.instance.User_no,
					xhash = hash
				}
		);
		yield return request.coroutine;

		o_game_round_reward_v19 output = request.Value;
		if (output.o_result != 0)
		{
			this.rewardResult = 2;

			yield return RootScript.HandleLogicErrorWebService(output);
			yield break;
		}

		// 보상 아이템 리스트는 첫 번째 요소가 메인 보상이다.
		UserResult rewardInfo = output.o_mission_reward.rewarded_list[0];
		// Only the first entry's type decides which player balance is refreshed from the reply.
		// The remaining entries are only added to the reward list below.
		if (rewardInfo.type == (int)Create_MissionReward.eRewardType.Gold)
		{
			// 필드 골드에 보상 값 대입
			Player_Info.instance.Gold = (uint)output.o_db.o_cur_money;
		}
		else if (rewardInfo.type == (int)Create_MissionReward.eRewardType.Gem)
		{
			// 필드 젬에 보상 값 대입
			Player_Info.instance.Gem = (uint)output.o_db.o_cur_gemstone;
		}
		else if (rewardInfo.type == (int)Create_MissionReward.eRewardType.HonorPoint)
		{
			// 명예 포인트 갱신
			Player_Info.instance.Honor_point = output.o_db.o_cur_honor_point;
		}
		else if (rewardInfo.type == (int)Create_MissionReward.eRewardType.Hero)
		{
			// 생성될 영웅의 상세 데이터를 먼저 보고 표현 해
			Record_Hero_Info recordHeroInfo = GameKernel.GameDatabase.FindRecord("Table_Hero_Info", rewardInfo.value) as Record_Hero_Info;
			// A hero reward whose index is not in the hero table is skipped without an error.
			if (null != recordHeroInfo)
			{
				CreateHeroDesc desc = new CreateHeroDesc();

				// 초기 상태로 만들어 줌.
				desc.Clear();

				// 필드의 길드 탑 Hero에 값 넣어 줌.
				desc.char_no = output.o_db.o_char_no;
				desc.char_index = rewardInfo.value;
				// The new hero starts at level 1 with the character number the server assigned.
				desc.char_level = 1;

				HeroInfo newHero = Player_Info.instance.CreateHeroInfo(desc);
				if (null == newHero)
				{
					PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString("Error.client.HeroReward");
					yield break;
				}
				// The hero is flagged as new and given its event buff skill before the
				// illustration update for its index is awaited.
				newHero.new_hero = true;

				//새로 영입한 헤로의 이벤트 버프 스킬 정보 입력
				newHero.event_skill = (SecureInt)Player_Info.instance.Buff_UI_Mgr.GetEventHeroBuffSKill((int)newHero.index);

				// 일러스트 갱신
				yield return StartCoroutine(Player_Info.instance.Coroutine_UpdateIllust(new int[] { desc.char_index }));
			}
		}
		else if (rewardInfo.type == (int)Create_MissionReward.eRewardType.Rune)
		{
			// InsertRuneList receives the rune index and the current rune count from the reply.
			// The new-rune flag is set only when it returns a rune.
			RuneInfo newRune = Player_Info.instance.InsertRuneList(rewardInfo.value, output.o_db.o_cur_rune_count);

			if (null != newRune)
			{
				// 새로 획득한 룬 플레그 처리
				newRune.newRune = true;
			}
		}

		// 보상 아이템 리스트에 추가. 중복되어도 추가함. (두 번째 부터 보상이 서브)
		Reward_Info.instance.Reset();
		// The reward list is reset and refilled from every entry in order, keyed by each entry's
		// index. The clear panel later reads it for honor points.
		foreach (UserResult item in output.o_mission_reward.rewarded_list)
		{
			Candidate_RewardItem rewardItem = new Candidate_RewardItem();
			rewardItem.index = item.index;
			rewardItem.type = (Candidate_RewardItem.eRewardType)item.type;
			rewardItem.value = item.value;

			Reward_Info.instance.InsertRewardItemList(rewardItem.index, rewardItem);
		}


		// Reached only when every step above succeeded. The value 0 makes Coroutine_EndLevel show
		// the clear panel.
		this.rewardResult = 0;
	}

	/// <summary>
	/// 라운드 종료와 관련된 통신을 모두보내고 난 후 마무리 요청 및 처리
	/// </summary>
	/// <returns></returns>
	public IEnumerator Coroutine_RoundEnd_QuestUpdate()
	{
		// Reports guild tower quest progress with { 1, 0 }, then flushes created and updated
		// quests. The second call waits for the first to finish.
		yield return StartCoroutine(QuestManager.instance.Coroutine_UpdateGuildQuestProgress(
			Quest_Task.eType.guild_tower,
				new int[] { 1, 0 }
			));

		yield return StartCoroutine(QuestManager.instance.Coroutine_FlushQuestCreateAndUpdate());

			yield break;
	}
}
