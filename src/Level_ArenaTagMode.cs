/*
 * Runs one arena round as a chain of three coroutines that hand off through StartCoroutine. The
 * start coroutine spawns the player's combined party avatar and the enemy avatar at the leader
 * spawn points. It then waits for the scene, the one-time tutorial, the player panel and the intro
 * panel before starting the update loop. The update loop adds to playtime every frame and prunes
 * dead avatars until one side is empty, which sets result. The end coroutine plays the finale,
 * updates quests, reports the round through ArenaManager, shows the win or lose panel, fades out
 * and loads "Character_select".
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Level_ArenaTagMode :  Level
{

    /// <summary>
    /// Only the two Leader transforms are read here, and they must be assigned in the scene because
    /// the start coroutine copies their position and rotation onto the spawned avatars.
    /// </summary>
    public Transform partySpawnPoint_Leader ;
    public Transform partySpawnPoint_Party_1 ;
    public Transform partySpawnPoint_Party_2 ;
    public Transform enemySpawnPoint_Leader ;
    public Transform enemySpawnPoint_Party_1 ;
    public Transform enemySpawnPoint_Party_2 ;

    /// <summary>
    /// Optional. When it is set and the tutorial key has not been saved yet, it is activated once
    /// at start.
    /// </summary>
    [SerializeField]
    private LevelObject tutorialStartLevelObject;

    /// <summary>
    /// Holds one avatar after start. The update loop removes dead entries, and on victory the
    /// remaining entries cheer.
    /// </summary>
    public List<Avatar> partyHeroList { get; protected set; }
    public List<Avatar> enemyHeroList { get; protected set; }

    protected override IEnumerator Coroutine_StartLevel ()
    {
        Camera.main.clearFlags = CameraClearFlags.Skybox;
        Camera.main.backgroundColor = Color.black;

        // State and type are set before the first yield, so they already hold while the coroutine
        // waits for the scene.
        this.state = Level.eState.StartLevel;
        this.type = Level.eType.ArenaTagMode;

        this.playtime = 0.0f;

        // Both lists are recreated on every start, so avatars from an earlier round never count
        // toward this round's win or loss check.
        partyHeroList = new List<Avatar>();
        enemyHeroList = new List<Avatar>();

        // Checked every frame until the scene state exists, because the lines below read its party
        // info, cameras and panels.
        while (null == SceneState_Level.instance)
        {
            yield return new WaitForEndOfFrame();
        }

        List<Play_Hero_Info> listPlayHeroInfo = new List<Play_Hero_Info>();
        foreach (Play_Hero_Info playHeroInfo in SceneState_Level.instance.playerPartyInfo.playHeroInfos)
        {
            listPlayHeroInfo.Add(playHeroInfo);
        }

        // All party heroes go into a single player avatar, so partyHeroList holds exactly one
        // entry.
        Avatar avatar = AvatarManager.instance.CreatePlayer(listPlayHeroInfo.ToArray(), new AvatarController_Player(), Level.instance.levelObjectRoot.transform, "Prefabs/Avatar/Units/Player");
        partyHeroList.Add(avatar);

        SceneState_Level.instance.mainCameraController.moveSpeed = 0.25f;
        SceneState_Level.instance.mainCameraController.targetAvatar = avatar;
        SceneState_Level.instance.mainCameraController.SetView(GameOption.cameraMode);

        avatar.ShowPlayerMark(true);

        AudioManager.instance.targetObject = avatar.gameObject;

        // Placement happens after creation, so the avatar starts at the leader spawn point and
        // faces the same way.
        avatar.transform.position = partySpawnPoint_Leader.position;
        avatar.transform.rotation = partySpawnPoint_Leader.rotation;

        List<Play_Hero_Info> listEnemyHeroInfo = new List<Play_Hero_Info>();
        foreach (Play_Hero_Info enemyHeroInfo in SceneState_Level.instance.enemyPartyInfo.playHeroInfos)
        {
            listEnemyHeroInfo.Add(enemyHeroInfo);
        }

        // The enemy party is likewise merged into one avatar with the tag-mode controller. It is
        // registered as the enemy leader and followed by the sub camera.
        Avatar enemyAvatar = AvatarManager.instance.CreateArenaEnemy(listEnemyHeroInfo.ToArray(), new AvatarController_ArenaUnitTagMode(), Level.instance.levelObjectRoot.transform);
        enemyHeroList.Add(enemyAvatar);

        AvatarManager.instance.avatarEnemyLeader = enemyAvatar;

        SceneState_Level.instance.subCameraController.targetAvatar = enemyAvatar;
        SceneState_Level.instance.subCameraController.SetView(0);

        enemyAvatar.transform.position = enemySpawnPoint_Leader.position;
        enemyAvatar.transform.rotation = enemySpawnPoint_Leader.rotation;

        // Game UI is hidden (alpha 0) through the tutorial and intro.
        SceneState_Level.instance.mainPanel.SetAlpha_GameUI(0.0f);


        // 튜토리얼
        if (false == GameKernel.Document.GetClass<EventManager>().HasHistory("ArenaTutorial"))
        {
            // The key is saved before the tutorial plays, so the HasHistory check skips it on
            // every later start.
            GameKernel.Document.GetClass<EventManager>().SaveEventKey("ArenaTutorial");

            if (null != tutorialStartLevelObject)
            {
                tutorialStartLevelObject.Activate();
                // Start stays here while the level is paused. If activation does not pause the
                // level, the loop exits at once.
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


        // Both the player panel and the scene must report started before the intro is shown.
        while (false == SceneState_Level.instance.mainPanel.playerPanel.isStarted || false == SceneState_Level.instance.isLevelStart)
        {
            yield return new WaitForEndOfFrame();
        }

        PanelRoot.Show<UIPanel_Level_ArenaIntro>();

        while (false == PanelRoot.Get<UIPanel_Level_ArenaIntro>().isDone)
        {
            yield return new WaitForEndOfFrame();
        }

        // The update loop runs as its own coroutine, and this one finishes after starting it.
        StartCoroutine(this.Coroutine_UpdateLevel());

        // The end coroutine calls this again with the two flags swapped (false, true).
        StartCoroutine (Player_Info.instance.Coroutine_HeroOptionValue (ArenaManager.instance.Arena_no, "A", StartLevel_Info.game_start_time, true, false));
    }

    protected override IEnumerator Coroutine_UpdateLevel ()
    {
        this.state = Level.eState.InLevel;

        // Each avatar is sent 10 units along its facing. For example, a leader at (0,0,0) facing
        // +z moves to (0,0,10).
        foreach (Avatar avatarParty in partyHeroList)
        {
            Vector3 vDestination = avatarParty.transform.position + avatarParty.transform.forward * 10.0f;

            avatarParty.avatarController.SetState("acs_idle");
            avatarParty.avatarController.Move(vDestination);
        }

        foreach (Avatar enemyAvatar in enemyHeroList)
        {
            Vector3 vDestination = enemyAvatar.transform.position + enemyAvatar.transform.forward * 10.0f;

            enemyAvatar.avatarController.SetState("acs_idle");
            enemyAvatar.avatarController.Move(vDestination);
        }

        while (true)
        {
            // Scaled frame time is added, so the slow-motion finale does not count. The total is
            // later truncated to whole seconds for the report, so 83.7 becomes 83.
            playtime += Time.deltaTime;

            // enemy check
            for (int enemyHeroIndex=enemyHeroList.Count-1; enemyHeroIndex>=0; --enemyHeroIndex)
            {
                // The loop walks backward so that RemoveAt only shifts indices that have already
                // been visited.
                if (true == enemyHeroList[enemyHeroIndex].formula.isDead)
                {
                    enemyHeroList.RemoveAt(enemyHeroIndex);
                }
            }

            // Enemies are checked before the party, so if both sides die in the same frame the
            // round counts as a Success.
            if (0 == enemyHeroList.Count)
            {
                result = Level.eResult.Success;
                break;
            }

            // party check
            for (int partyHeroIndex=partyHeroList.Count-1; partyHeroIndex>=0; --partyHeroIndex)
            {
                if (true == partyHeroList[partyHeroIndex].formula.isDead)
                {
                    partyHeroList.RemoveAt(partyHeroIndex);
                }
            }

            if (0 == partyHeroList.Count)
            {
                result = Level.eResult.Fail;
                break;
            }

            // The check runs once per frame until one list is empty.
            yield return new WaitForEndOfFrame();
        }

        StartCoroutine (this.Coroutine_EndLevel());
    }

    protected override IEnumerator Coroutine_EndLevel ()
    {
        this.state = Level.eState.EndLevel;

        // Slow motion starts at 0.3 and is lerped toward 1 by each factor. For example, a factor
        // of 0.5 gives 0.3 + 0.7 × 0.5 = 0.65.
        float finaleTime = 2.0f;
        float finaleTimeScale = 0.3f;

        if (Level.eResult.Success == result)
        {
            VibrateFacade.VibrateNotify(2.0f);

            AudioManager.instance.Stop(Audio_ChannelType.BGSound);
            SceneState_Level.instance.mainCameraController.InterpolationView(1);
            SceneState_Level.instance.mainPanel.SetAlpha_GameUI(0.0f);

            bool isPlaySound = false;

            Time.timeScale = finaleTimeScale;
            foreach (float factor in Loops.LinearFactor(finaleTime, 1.0f))
            {
                // The isPlaySound flag makes the victory sound play only once, on the first factor
                // above 0.1.
                if (factor > 0.1f && isPlaySound == false)
                {
                    isPlaySound = true;
                    AudioManager.instance.PlayOneShot(Audio_ChannelType.BGSound, "victory", true);
                }

                Time.timeScale = finaleTimeScale + (1.0f - finaleTimeScale) * factor;
                yield return new WaitForEndOfFrame();
            }
            // Time scale is forced back to 1 so that the panels and the next scene run at normal
            // speed whatever the last factor was.
            Time.timeScale = 1.0f;

            foreach (Avatar avatar in partyHeroList)
            {
                avatar.LookAt(Camera.main.transform.position);
                avatar.Cheer();
            }

            // Victory
            EndLevel_Info.Clear();

            // Gold is read from the player avatar's formula.
            EndLevel_Info.takeGold = (int)AvatarManager.instance.avatarPlayer.formula.gold;

            // Upper is true only when the opponent's rank points are strictly higher. For example,
            // 1200 against 1100 gives true, while equal points give false.
            bool upper = false;
            if (ArenaManager.instance.EnemyUserInfo.o_target_rank_point > (int)Player_Info.instance.Arena_rank_point)
            {
                upper = true;
            }

            int takeRankingPoint = RankingManager.instance.GetTakeRankPoint(true, upper);
            // This win is counted before the server report, so 9 stored wins give 10 for the honor
            // calculation. The out values split honor into base and streak bonus for the panel.
            int winCount = Player_Info.instance.Arena_win_cnt_acc + 1;
            int TakeHonorPoint = 0;
            int TakeAddHonorPoint = 0;
            int takeTotalHonorPoint = RankingManager.instance.GetTakeHonorPoint(winCount, out TakeHonorPoint, out TakeAddHonorPoint);

            // Quests are updated first. The notice appears only if the completed-quest count rose
            // above the value recorded at level start.
            yield return StartCoroutine(Coroutine_RoundEndClear_QuestUpdate());
            if (StartLevel_Info.preQuestCompleteCount < QuestManager.instance.QuestCompleteCount)
            {
                PanelRoot.Show<UIPanel_Message_Notice_Slide>().ShowLocaleString("Level.Window.QuestCompleteOK", null, false);
            }
            // The win panel is filled only after this report finishes.
            yield return StartCoroutine (ArenaManager.instance.Coroutine_P_ARENA_ROUND_END_U (true, takeRankingPoint, takeTotalHonorPoint, (int)playtime));

            if (true == PanelRoot.Contains<UIPanel_SelectChannel>())
            {
                PanelRoot.Hide<UIPanel_SelectChannel>();
            }

            if (true == PanelRoot.Contains<UIPanel_Chatting>())
            {
                PanelRoot.Hide<UIPanel_Chatting>();
            }

            StartCoroutine (Player_Info.instance.Coroutine_HeroOptionValue (ArenaManager.instance.Arena_no, "A", StartLevel_Info.game_start_time, false, true));

            PanelRoot.Show<UIPanel_Level_Win>();
            // WinCount and RankPt are read from Player_Info after the report, while TakeRankPt is
            // the value computed locally above.
            PanelRoot.Get<UIPanel_Level_Win>().WinCount = Player_Info.instance.Arena_win_cnt_acc;
            PanelRoot.Get<UIPanel_Level_Win>().RankPt = (int)Player_Info.instance.Arena_rank_point;
            PanelRoot.Get<UIPanel_Level_Win>().TakeRankPt = takeRankingPoint;
            PanelRoot.Get<UIPanel_Level_Win>().UpdateRankPoint();
            PanelRoot.Get<UIPanel_Level_Win>().HonorPt = TakeHonorPoint;
            PanelRoot.Get<UIPanel_Level_Win>().SuccessiveBonus = TakeAddHonorPoint;

            // Fade-out and scene load wait until the player dismisses the win panel.
            while (false == PanelRoot.Get<UIPanel_Level_Win>().isDone)
            {
                yield return new WaitForEndOfFrame();
            }

            PanelRoot.Show<UIPanel_Fade>();
            yield return StartCoroutine (PanelRoot.Get<UIPanel_Fade>().Coroutine_FadeOut(0.2f));
            LevelFacade.LoadLevel("Character_select");
        }
        else if (Level.eResult.Fail == result)
        {
            // Lose
            SceneState_Level.instance.mainCameraController.InterpolationView(1);
            SceneState_Level.instance.mainPanel.SetAlpha_GameUI(0.0f);

            // On a loss, quests are also updated before the server report, and the same notice
            // check applies.
            yield return StartCoroutine(Coroutine_RoundEndFail_QuestUpdate());
            if (StartLevel_Info.preQuestCompleteCount < QuestManager.instance.QuestCompleteCount)
            {
                PanelRoot.Show<UIPanel_Message_Notice_Slide>().ShowLocaleString("Level.Window.QuestCompleteOK", null, false);
            }

            EndLevel_Info.Clear();

            EndLevel_Info.takeGold = (int)AvatarManager.instance.avatarPlayer.formula.gold;

            bool upper = false;
            if (ArenaManager.instance.EnemyUserInfo.o_target_rank_point > (int)Player_Info.instance.Arena_rank_point)
            {
                upper = true;
            }

            int takeRankingPoint = RankingManager.instance.GetTakeRankPoint(false, upper);
            // The lose panel shows this locally computed total rather than re-reading Player_Info.
            // For example, 1100 points and a take of t give 1100 + t.
            int rankingPoint = (int)Player_Info.instance.Arena_rank_point + takeRankingPoint;

            // No honor is awarded on a loss, so 0 is reported.
            yield return StartCoroutine (ArenaManager.instance.Coroutine_P_ARENA_ROUND_END_U (false, takeRankingPoint, 0, (int)playtime));

            if (true == PanelRoot.Contains<UIPanel_SelectChannel>())
            {
                PanelRoot.Hide<UIPanel_SelectChannel>();
            }

            if (true == PanelRoot.Contains<UIPanel_Chatting>())
            {
                PanelRoot.Hide<UIPanel_Chatting>();
            }

            StartCoroutine (Player_Info.instance.Coroutine_HeroOptionValue (ArenaManager.instance.Arena_no, "A", StartLevel_Info.game_start_time, false, true));

            PanelRoot.Show<UIPanel_Level_Lose>();
            PanelRoot.Get<UIPanel_Level_Lose>().WinCount = Player_Info.instance.Arena_win_cnt_acc;
            PanelRoot.Get<UIPanel_Level_Lose>().RankPt = rankingPoint;
            PanelRoot.Get<UIPanel_Level_Lose>().TakeRankPt = takeRankingPoint;

            // As with the win path, fade and load wait for the lose panel to finish.
            while (false == PanelRoot.Get<UIPanel_Level_Lose>().isDone)
            {
                yield return new WaitForEndOfFrame();
            }

            PanelRoot.Show<UIPanel_Fade>();
            yield return StartCoroutine (PanelRoot.Get<UIPanel_Fade>().Coroutine_FadeOut(0.2f));
            LevelFacade.LoadLevel("Character_select");
        }

        yield return 0;
    }


    /// <summary>
    /// Each call passes arg[0] as the progress value and leaves arg[1] at 0. The calls run one
    /// after another because each is yielded.
    /// </summary>
    public IEnumerator Coroutine_RoundEndClear_QuestUpdate ()
    {
        int[] arg = new int[2];

        arg[0] = 1;
        yield return StartCoroutine (QuestManager.instance.Coroutine_UpdateDailyQuestProgress (Quest_Task.eType.arena_success, arg));

        arg[0] = 1;
        yield return StartCoroutine (QuestManager.instance.Coroutine_UpdateDailyQuestProgress (Quest_Task.eType.arena_try, arg));

        arg[0] = 1;
        yield return StartCoroutine (QuestManager.instance.Coroutine_UpdateQuestProgress (Quest_Task.eType.arena_try, arg));

        arg[0] = 1;
        yield return StartCoroutine (QuestManager.instance.Coroutine_UpdateQuestProgress (Quest_Task.eType.arena_success, arg));

        // Victory count receives the total wins including this one, not an increment. For example,
        // 9 stored wins send 10.
        arg[0] = Player_Info.instance.Arena_win_cnt_acc + 1;
        yield return StartCoroutine (QuestManager.instance.Coroutine_UpdateQuestProgress (Quest_Task.eType.arena_victory_count, arg));
    }

    /// <summary>
    /// A loss records an attempt and a failure in both regular and daily quests, with no victory
    /// count.
    /// </summary>
    public IEnumerator Coroutine_RoundEndFail_QuestUpdate ()
    {
        int[] arg = new int[2];

        arg[0] = 1;
        yield return StartCoroutine (QuestManager.instance.Coroutine_UpdateQuestProgress (Quest_Task.eType.arena_try, arg));
        
        arg[0] = 1;
        yield return StartCoroutine (QuestManager.instance.Coroutine_UpdateQuestProgress (Quest_Task.eType.arena_fail, arg));

        arg[0] = 1;
        yield return StartCoroutine (QuestManager.instance.Coroutine_UpdateDailyQuestProgress (Quest_Task.eType.arena_try, arg));
        
        arg[0] = 1;
        yield return StartCoroutine (QuestManager.instance.Coroutine_UpdateDailyQuestProgress (Quest_Task.eType.arena_fail, arg));
    }
}
