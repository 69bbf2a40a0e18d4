/*
 * Runs level loading as a scene-wide singleton and then ticks input and player state each frame.
 * Start is a coroutine: it clears cached asset bundles except the shared ones listed in Awake,
 * builds the player, enemy, deck, enemy deck and guild hero lists from inspector builders or
 * StartLevel_Info, and puts them into party slots. It then preloads everything those heroes can
 * use, loads the stage scene additively, waits for the UI, fades, lowers the resolution by quality
 * level and marks the level started. The shared m_fLoadingProgress drives the loading bar:
 * preloading fills 0 to 0.5 and the scene load fills 0.5 to 1. The hero, skill, fx and audio
 * preload and unload helpers walk the same record tree, in one call or spread over frames with
 * success flags.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Swift.Infra;
using Swift.Util;
using GameKernel;

/// <summary>
/// Only one instance is reachable, through the static instance that Awake sets and OnDestroy
/// clears, so other objects can read it only while this object is alive.
/// </summary>
public class SceneState_Level : SceneState
{
	#region Test Codes
	/// <summary>
	/// When non-zero, Start looks up the stage with this index through WorldMapManager instead of
	/// using StartLevel_Info.recordStageInfo.
	/// </summary>
	public int testLevelIndex = 0;
	/// <summary>
	/// When true, Start forces StartLevel_Info.monsterArenaMode on before the teams are slotted;
	/// when false the existing mode is left as it is.
	/// </summary>
	public bool testLevelMonsterArena = false;
	
	/// <summary>
	/// Used only when testPlayerHeroList is empty and StartLevel_Info.partyList is null; each Build
	/// result is added without a null check.
	/// </summary>
	public List<Builder_Play_Hero_Info> tutorialHeroList = new List<Builder_Play_Hero_Info>();

	/// <summary>
	/// When non-empty, it replaces the normal party; builders whose Build returns null are skipped.
	/// </summary>
	public List<Builder_Play_Hero_Info> testPlayerHeroList = new List<Builder_Play_Hero_Info>();

	/// <summary>
	/// When non-empty, it replaces StartLevel_Info.enemyList as the enemy team.
	/// </summary>
	public List<Builder_Play_Hero_Info> testEnemyHeroList = new List<Builder_Play_Hero_Info>();

	/// <summary>
	/// Put into the Friend_1 slot only outside monster arena mode and only when heroInfoRecordIndex
	/// is non-zero.
	/// </summary>
	public Builder_Play_Hero_Info testFriendHero = new Builder_Play_Hero_Info();

	/// <summary>
	/// When non-empty, it replaces StartLevel_Info.deckHeroList; each entry is fully preloaded by
	/// coroutine_Preload.
	/// </summary>
	public List<Builder_Play_Hero_Info> testDeckHero = new List<Builder_Play_Hero_Info>();
	
	/// <summary>
	/// When non-empty, it replaces StartLevel_Info.enemyDeckHeroList.
	/// </summary>
	public List<Builder_Play_Hero_Info> testEnemyDeckHero = new List<Builder_Play_Hero_Info>();
	
	/// <summary>
	/// When non-empty, it replaces StartLevel_Info.guildMemberList.
	/// </summary>
	public List<Builder_Play_Hero_Info> testGuildMemberList = new List<Builder_Play_Hero_Info>();
	
	public GameObject uiHudRoot = null;
	public CommentManager_Level commentManagerLevel = null;
	
	/// <summary>
	/// Start waits on its skillPanel and battlePanel outside monster arena mode, and changes panel
	/// alphas in the tutorial, so it must be assigned by then.
	/// </summary>
	public UIPanel_Level_Main mainPanel = null;
	public CameraController mainCameraController = null;
	public CameraController subCameraController = null;
	
	/// <summary>
	/// Slots are filled in Start before coroutine_Preload, which walks playHeroInfos and
	/// friendHeroInfo to choose what to load.
	/// </summary>
	public GameData_Party_Info playerPartyInfo = new GameData_Party_Info();
	public GameData_Party_Info enemyPartyInfo = new GameData_Party_Info();

	/// <summary>
	/// Written to Time.timeScale at the top of Start, so it applies to the whole level, loading
	/// included.
	/// </summary>
	public float testTimeScale = 1.0f;
	public int testLevelDifficulty = 1;

	public List<Builder_Formula_Value> testPlayerFormulaRuneValueList_0 = new List<Builder_Formula_Value>();
	public List<Builder_Formula_Value> testPlayerFormulaRuneValueList_1 = new List<Builder_Formula_Value>();
	public List<Builder_Formula_Value> testPlayerFormulaRuneValueList_2 = new List<Builder_Formula_Value>();
	public List<Builder_Formula_Value> testPlayerFormulaRuneValueList_3 = new List<Builder_Formula_Value>();
	public List<Builder_Formula_Value> testPlayerFormulaRuneValueList_4 = new List<Builder_Formula_Value>();
	
	public List<Builder_Formula_Value> testEnemyFormulaRuneValueList_0 = new List<Builder_Formula_Value>();
	public List<Builder_Formula_Value> testEnemyFormulaRuneValueList_1 = new List<Builder_Formula_Value>();
	public List<Builder_Formula_Value> testEnemyFormulaRuneValueList_2 = new List<Builder_Formula_Value>();
	public List<Builder_Formula_Value> testEnemyFormulaRuneValueList_3 = new List<Builder_Formula_Value>();
	public List<Builder_Formula_Value> testEnemyFormulaRuneValueList_4 = new List<Builder_Formula_Value>();
	#endregion

	private SceneState_Level() { /* Intentionally Private */ }
	/// <summary>
	/// Null before Awake and after OnDestroy; callers of instance must allow for both.
	/// </summary>
	private static SceneState_Level _instance = null;
	public static SceneState_Level instance { get { return _instance; } }
	
	public float Width = 1280.0f;
	public float Height = 720.0f;
	
	private float Ratio = 1.0f;
	private float lastWidth = 0.0f;
	private float lastHeight = 0.0f;
	
	/// <summary>
	/// Updated once per frame from Update, after the base state update.
	/// </summary>
	private InputManager m_inputManager = new InputManager();
	
	/// <summary>
	/// Null until Start assigns a fresh copy just before preloading; coroutine_Preload iterates it,
	/// so it must not run earlier.
	/// </summary>
	public List<Play_Hero_Info> deckHeroList { get; protected set; }
	public List<Play_Hero_Info> enemyDeckHeroList { get; protected set; }
	public List<Play_Hero_Info> guildMemberList { get; protected set; }

	/// <summary>
	/// Static, so the supporter prefab set kept by this list outlives each level instance;
	/// coroutine_Preload hands it the distinct supporter figure prefab names every load.
	/// </summary>
	private static StaticPrefabList staticSupporterPrefabList = new StaticPrefabList();

	public Camera GUICamera;

	/// <summary>
	/// Bundle names that ClearAllAssetBundle in Start keeps; Awake adds six entries and OnDestroy
	/// empties the list.
	/// </summary>
	protected List<string> gameClearExcludingBundleList = new List<string>(10);
	public Stage_Info stageInfo = null;
	/// <summary>
	/// Set once the stage scene has finished loading additively; it stays false if Start stops
	/// early on a bad prefab name or a failed load.
	/// </summary>
	public bool isDone { get; private set; }
	/// <summary>
	/// Set last in Start, after the fade-in, just before the exit command is registered.
	/// </summary>
	public bool isLevelStart { get; private set; }
	/// <summary>
	/// Set after the resolution change and before the loading panel is hidden, so it comes between
	/// isDone and isLevelStart.
	/// </summary>
	public bool isProgressEnd { get; private set; }
	/// <summary>
	/// Loading bar value from 0 to 1, read every frame by Corutine_UpdateLoadingProgress; that loop
	/// ends only when it is exactly 1.0f.
	/// </summary>
	private float m_fLoadingProgress = 0.0f;

	public InputManager inputManager { get { return m_inputManager; } }

	public System.Collections.Generic.List<string> GameClearExcludingBundleList
	{
		get { return gameClearExcludingBundleList; }
	}

	//--------------------------------------------------

	void Awake()
	{
		// Set in Awake so the singleton is there before any Start in the scene runs.
		_instance = this;

		//Common Sharing Folder 패킹한 번들들은 지우지 않기 위해...
		gameClearExcludingBundleList.Add( "Fx" );// common
		gameClearExcludingBundleList.Add( "Remotes" );// common
		gameClearExcludingBundleList.Add( "GameDatabase" );// common
		gameClearExcludingBundleList.Add( "Sound/UI" );// common
		gameClearExcludingBundleList.Add( "Sound/Battle" );// common
		gameClearExcludingBundleList.Add( "WorldMap/WorldPart2DPart" );// common
	}

	//--------------------------------------------------

	void OnDestroy()
	{
		// Resets the screen to the screen_width and screen_height stored in Document, in windowed
		// mode, undoing the quality-based reduction applied at the end of Start.
		gameClearExcludingBundleList.Clear();
		Screen.SetResolution( Document.GetINT( "screen_width" ), Document.GetINT( "screen_height" ), false );
		_instance = null;
	}

	//--------------------------------------------------

	private IEnumerator Corutine_UpdateLoadingProgress()
	{
		// Copies the progress value into the loading panel every frame; the exit check comes after
		// the yield, so the panel gets each value for a frame before the loop can stop.
		while ( true )
		{
			PanelRoot.Get<UIPanel_Level_Loding>().loadingValue = m_fLoadingProgress;

			yield return new WaitForEndOfFrame();
			
			if ( m_fLoadingProgress == 1.0f )
				break;	
		}

		// Sets the bar full once more after the loop, so the panel ends on 1 whatever the last
		// sampled value was.
		PanelRoot.Get<UIPanel_Level_Loding>().loadingValue = 1.0f;
		yield return new WaitForEndOfFrame();
	}

	//--------------------------------------------------

	static void showPausePanel()
	{
		// Registered as the exit command at the end of Start; it shows the pause panel only while
		// a Level exists and is in the InLevel state, so exit does nothing during other states.
		if ( null != Level.instance && Level.instance.state == Level.eState.InLevel )
			PanelRoot.Show<UIPanel_Level_Pause>();
	}
	/// <summary>
	/// Unity runs this Start as a coroutine, so each yield spreads loading over frames while the
	/// loading panel animates.
	/// </summary>
	private IEnumerator Start ()
	{
		// Clears cached bundles before anything new is preloaded, so the clear cannot drop what
		// this level loads next.
		ResourceManager.instance.ClearAllAssetBundle( true , gameClearExcludingBundleList );

		isDone = false;
		isLevelStart = false;
		isProgressEnd = false;
		m_fLoadingProgress = 0.0f;

		UpdateScreen();

		// Shown before the progress coroutine starts, since that coroutine writes into this panel
		// every frame.
		PanelRoot.Show<UIPanel_Level_Loding>();
		
		// A non-zero testLevelIndex takes priority over the stage chosen through StartLevel_Info.
		Time.timeScale = testTimeScale;
		
		if ( testLevelIndex != 0)
			stageInfo = WorldMapManager.instance.FindRecordStageInfo(testLevelIndex);
		else
			stageInfo = StartLevel_Info.recordStageInfo;

		List<Play_Hero_Info> listParty = new List<Play_Hero_Info>();
		List<Play_Hero_Info> listEnemy = new List<Play_Hero_Info>();
		List<Play_Hero_Info> listDeckHero = new List<Play_Hero_Info>();
		List<Play_Hero_Info> listEnemyDeckHero = new List<Play_Hero_Info>();
		List<Play_Hero_Info> listGuildMember = new List<Play_Hero_Info>();
	
		// 테스트 코드
		if ( testLevelMonsterArena )
		{
			StartLevel_Info.monsterArenaMode = testLevelMonsterArena;
		}

		// Party source in order of priority: a non-empty test list, the tutorial builders when
		// StartLevel_Info.partyList is null, then partyList itself.
		if(testPlayerHeroList.Count > 0)
		{
			foreach (Builder_Play_Hero_Info builder in testPlayerHeroList)
			{
				Play_Hero_Info heroInfo = builder.Build();

				if(heroInfo != null)
				{
					listParty.Add(heroInfo);
				}
			}
		}
		else if(StartLevel_Info.partyList == null)
		{
			foreach (Builder_Play_Hero_Info builder in tutorialHeroList)
			{
				listParty.Add( builder.Build() );
			}
		}
		else
		{
			listParty.AddRange(StartLevel_Info.partyList);
		}

		// Without test builders, StartLevel_Info.enemyList must be non-null, because List.AddRange
		// throws on a null collection; the same holds for the deck, enemy deck and guild lists
		// below.
		if(testEnemyHeroList.Count > 0)
		{
			foreach ( Builder_Play_Hero_Info builder in testEnemyHeroList )
			{
				listEnemy.Add( builder.Build() );
			}
		}
		else
		{
			listEnemy.AddRange( StartLevel_Info.enemyList );
		}
		if (testDeckHero.Count > 0)
		{
			foreach ( Builder_Play_Hero_Info builder in testDeckHero )
			{
				listDeckHero.Add( builder.Build() );
			}
		}
		else
		{
			listDeckHero.AddRange( StartLevel_Info.deckHeroList );
		}
		//Enemy Supporter
		if ( testEnemyDeckHero.Count > 0 )
		{
			foreach ( Builder_Play_Hero_Info builder in testEnemyDeckHero )
			{
				listEnemyDeckHero.Add( builder.Build() );
			}
		}
		else
		{
			listEnemyDeckHero.AddRange( StartLevel_Info.enemyDeckHeroList );
		}

		if ( testGuildMemberList.Count > 0 )
		{
			foreach ( Builder_Play_Hero_Info builder in testGuildMemberList )
			{
				listGuildMember.Add( builder.Build() );
			}
		}
		else
		{
			listGuildMember.AddRange( StartLevel_Info.guildMemberList );
		}

		// Each hero gets the slot enum value equal to its position, so a party of three goes to
		// values 0, 1 and 2; monster arena mode uses the eMonsterSlot enum instead of eSlot.
		int iCnt = 0;

		// 플레이어 팀 셋팅
		if ( StartLevel_Info.monsterArenaMode == true )
		{
			foreach(Play_Hero_Info playHeroInfo in listParty)
				playerPartyInfo.SetMonsterSlot((GameData_Party_Info.eMonsterSlot)iCnt++, playHeroInfo);			
		}
		else
		{
			foreach(Play_Hero_Info playHeroInfo in listParty)
				playerPartyInfo.SetSlot((GameData_Party_Info.eSlot)iCnt++, playHeroInfo);

			if ( testFriendHero.heroInfoRecordIndex != 0 )
				playerPartyInfo.SetSlot(GameData_Party_Info.eSlot.Friend_1, testFriendHero.Build());
		}

		// Copying into fresh lists means later changes to the StartLevel_Info lists do not alter
		// what this level preloads or exposes.
		this.deckHeroList = new List<Play_Hero_Info>();
		this.deckHeroList.AddRange(listDeckHero);

		this.enemyDeckHeroList = new List<Play_Hero_Info>();
		this.enemyDeckHeroList.AddRange(listEnemyDeckHero);

		this.guildMemberList = new List<Play_Hero_Info>();
		this.guildMemberList.AddRange(listGuildMember);

		// 적 팀 셋팅
		iCnt = 0;
		
		// The enemy team is slotted from zero again with the same mode choice as the player team.
		if ( StartLevel_Info.monsterArenaMode == true )
		{
			foreach(Play_Hero_Info playHeroInfo in listEnemy)
				enemyPartyInfo.SetMonsterSlot((GameData_Party_Info.eMonsterSlot)iCnt++, playHeroInfo);
		}
		else
		{
			foreach(Play_Hero_Info playHeroInfo in listEnemy)
				enemyPartyInfo.SetSlot((GameData_Party_Info.eSlot)iCnt++, playHeroInfo);
		}

		// LoadingLog only controls these trace messages; it does not change the loading steps.
		if ( LoadingLog )
			Debug.Log( "--------------- before preload" );

		// Started without waiting, so the bar keeps updating while the preload and scene load
		// below run.
		StartCoroutine(Corutine_UpdateLoadingProgress());

		// The preload coroutine fills progress up to 0.5 before the scene load takes over.
		yield return StartCoroutine( coroutine_Preload() );

		if ( LoadingLog )
			Debug.Log( "--------------- after preload" );

		// 전처리 끝

		string[] stringNames = stageInfo.PrefabName.Split( '.' );

		// PrefabName must hold at least two dot-separated parts, the bundle then the scene, for
		// example "A.B" gives bundle "A" and scene "B"; with fewer, Start ends here with isDone
		// false and the loading panel still shown.
		if ( stringNames.Length < 2 )
		{
			yield break;
		}

		if ( LoadingLog )
			Debug.Log( "--------------- before preload " + stringNames[0] );

		// The stage bundle is preloaded before the scene load so the scene can find its assets.
		yield return StartCoroutine( ResourceManager.instance.PreloadAssetBudnle( stringNames[0], true ) );

		if ( LoadingLog )
			Debug.Log( "--------------- after preload " + stringNames[0] );
		

		if ( LoadingLog )
			Debug.Log( "--------------- before load level " + stringNames[1] );

		// Additive loading keeps the current scene, and this object with it, alive while the stage
		// scene is added.
		AsyncOperation levelLoadOperation = Application.LoadLevelAdditiveAsync ( stringNames[1] );
		if ( null == levelLoadOperation )
		{
			// The tip label shows the failing prefab name, and loading stops with the loading
			// panel left up.
			PanelRoot.Get<UIPanel_Level_Loding>().tipLabel.text = "Load level failed :" + stageInfo.PrefabName;
			yield break;
		}

		while(!levelLoadOperation.isDone)
		{
			// Maps scene-load progress onto the second half of the bar; for example, progress 0.6
			// gives 0.5 + 0.6 × 0.5 = 0.8.
			m_fLoadingProgress = (0.5f + Mathf.Clamp01( levelLoadOperation.progress ) * 0.5f);

			yield return new WaitForEndOfFrame();
		}

		if ( LoadingLog )
			Debug.Log( "--------------- after load level " + stringNames[1] );

		// An exact 1.0f is required for the progress coroutine's equality check to end its loop.
		m_fLoadingProgress = 1.0f;

		isDone = true;

		// The panels in the loaded scene may not have started by this frame, so outside monster
		// arena mode it polls each frame until both report isStarted.
		if ( false == StartLevel_Info.monsterArenaMode )
		{
			// StartCoroutine가 yield보다 먼저 실행될수도 있다.
			while ( false == mainPanel.skillPanel.isStarted || false == mainPanel.battlePanel.isStarted )
				yield return new WaitForEndOfFrame();
		}

		if ( LoadingLog )
			Debug.Log( "--------------- after panel started " );

		// The tutorial starts with the party panel and the skill panel hidden through alpha 0.
		if ( Level.instance is Level_Tutorial )
		{
			// 튜토리얼
			mainPanel.playerPanel.partyPanel.alpha = 0.0f;
			mainPanel.skillPanel.gameObject.GetComponent<UIPanel>().alpha = 0.0f;
		}

		if ( LoadingLog )
			Debug.Log( "--------------- before fade out" );

		// The fade panel must be shown before its coroutine is fetched; FadeOut takes 0.3, and the
		// level data load and resolution change happen before the 0.5 FadeIn.
		PanelRoot.Show<UIPanel_Fade>();
		yield return StartCoroutine( PanelRoot.Get<UIPanel_Fade>().Coroutine_FadeOut( 0.3f ) );

		yield return new WaitForEndOfFrame();

		//MapData Load
		yield return Level.instance.Preload_LevelData();
		
		// 화질 저하 시 해상도 하향 설정
		yield return new WaitForEndOfFrame();

		// Above 1920×1080 in both dimensions, quality 2 scales by 0.75, for example 2560×1440
		// becomes 1920×1080; every other case divides by qualityLevel with integer division, for
		// example 1920×1080 at quality 2 becomes 960×540.
		if ( Document.GetINT( "screen_width" ) > 1920 && Document.GetINT( "screen_height" ) > 1080 )
		{
			// 3D 풀 해상도들 처리
			if ( GameOption.qualityLevel == 2 )
			{
				float width = Document.GetINT( "screen_width" ) * 0.75f;
				float height = Document.GetINT( "screen_height" ) * 0.75f;
				Screen.SetResolution( (int)width, (int)height, false );
			}
			else
			{
				Screen.SetResolution( Document.GetINT( "screen_width" ) / GameOption.qualityLevel, Document.GetINT( "screen_height" ) / GameOption.qualityLevel, false );
			}
		}
		else
			Screen.SetResolution(Document.GetINT( "screen_width" ) / GameOption.qualityLevel, Document.GetINT( "screen_height" ) / GameOption.qualityLevel, false );

		// Marks the loading work finished before the loading panel is hidden and the fade-in runs.
		isProgressEnd = true;

		PanelRoot.Hide<UIPanel_Level_Loding>();

		// 화질을 낮추면 하향된 Resolution을 적용하는 시간이 오래 걸려서 추가
		yield return new WaitForEndOfFrame();

		// The extra frame above gives the new resolution time to apply before FadeIn starts.
		yield return StartCoroutine( PanelRoot.Get<UIPanel_Fade>().Coroutine_FadeIn( 0.5f ) );

		PanelRoot.Hide<UIPanel_Fade>();

		if ( LoadingLog )
			Debug.Log( "--------------- before fade in" );

		isLevelStart = true;

		// Registered only after the level has started, so the exit key cannot open the pause panel
		// during loading.
		UndoRoot.RegisterExitCommand( showPausePanel );
	}
	
	private void UpdateScreen()
	{
	}
	
	//--------------------------------------------------

	protected override void Update()
	{
		// The base state update runs first, then input, then player info, each frame.
		base.Update();

		UpdateScreen();

		m_inputManager.Update();

		if(Player_Info.instance != null)
		{
			Player_Info.instance.Update();
		}	
	}

	//--------------------------------------------------

	void LateUpdate()
	{
		// The Manager singleton is ticked only in arena network mode, after all Update calls of
		// the frame.
		if ( StartLevel_Info.arenaNetMode == true )
		{
			Manager.INSTANCE.Update();
		}
	}

	//--------------------------------------------------

	private IEnumerator coroutine_Preload()
	{
		// This coroutine owns the first half of the bar: each stage below has a cap that is a
		// fraction of 0.5, for example player heroes at 0.1, enemies at 0.2 and supporter prefabs
		// at 0.35.
		float progressPreloadMax = 0.5f;

		// The common bundles are loaded before any hero, ahead of the per-hero sound bundles.
		yield return StartCoroutine( Coroutine_PreloadCommonAssetBundle() );

		if ( LoadingLog )
			Debug.Log( "-------- before load hero" );

		// Player 우선 로딩
		foreach(Play_Hero_Info playHeroInfo in playerPartyInfo.playHeroInfos)
		{
			// Each player hero is fully preloaded and its "Sound/" bundle is picked by the
			// record's Sex; progress rises by 0.025 per hero up to 0.1, so four heroes or more
			// reach the cap.
			Preload_Hero((int)playHeroInfo.recordHeroInfo.Index);
			yield return StartCoroutine( ResourceManager.instance.PreloadAssetBudnle( "Sound/" + playHeroInfo.recordHeroInfo.Sex, true ) );

			m_fLoadingProgress = Mathf.Min(m_fLoadingProgress + 0.05f * progressPreloadMax, 0.2f * progressPreloadMax );
			yield return new WaitForEndOfFrame();
		}

		if ( LoadingLog )
			Debug.Log( "-------- after load hero" );

		if ( LoadingLog )
			Debug.Log( "-------- before load friend" );

		// A friend hero gets the same preload and sound bundle as the party, and no progress step
		// of its own.
		if ( playerPartyInfo.friendHeroInfo != null )
		{
			Preload_Hero( (int)playerPartyInfo.friendHeroInfo.recordHeroInfo.Index );
			yield return StartCoroutine( ResourceManager.instance.PreloadAssetBudnle( "Sound/" + playerPartyInfo.friendHeroInfo.recordHeroInfo.Sex, true ) );
		}

		if ( LoadingLog )
			Debug.Log( "-------- after load friend" );

		// Snaps to 0.1 so the player stage ends at the same value however many heroes there were.
		m_fLoadingProgress = 0.2f * progressPreloadMax;

		yield return new WaitForEndOfFrame();

		if ( LoadingLog )
			Debug.Log( "-------- before load enemy" );

		// 이후 Enemy 로딩
		foreach(Play_Hero_Info enemyHeroInfo in enemyPartyInfo.playHeroInfos)
		{
			// Enemies get the hero preload but no sound bundle; each adds 0.025, capped at 0.2.
			Preload_Hero((int)enemyHeroInfo.recordHeroInfo.Index);

			m_fLoadingProgress = Mathf.Min(m_fLoadingProgress + 0.05f * progressPreloadMax, 0.4f * progressPreloadMax );
			yield return new WaitForEndOfFrame();
		}

		if ( LoadingLog )
			Debug.Log( "-------- after load enemy" );

		m_fLoadingProgress = 0.4f * progressPreloadMax;

		yield return new WaitForEndOfFrame();

		if ( LoadingLog )
			Debug.Log( "-------- before load supporter" );

		// The set keeps each supporter figure prefab name once, however many deck heroes share it.
		HashSet<string> supporterPrefabs = new HashSet<string>();
		foreach ( Play_Hero_Info deckHero in deckHeroList )
		{
			if ( supporterPrefabs.Contains( deckHero.recordHeroInfo.FigurePrefabName ) == false )
				supporterPrefabs.Add( deckHero.recordHeroInfo.FigurePrefabName );
		}

		// Coroutine_UpdateList yields sub-progress values; each maps to 0.2 + 0.15 × value, capped
		// at 0.35, so 0.5 gives 0.275.
		foreach ( float subProgress in staticSupporterPrefabList.Coroutine_UpdateList( supporterPrefabs ) )
		{
			m_fLoadingProgress = Mathf.Min( 0.4f * progressPreloadMax + 0.3f * Mathf.Clamp01( subProgress ), 0.7f * progressPreloadMax );
			yield return new WaitForEndOfFrame();
		}

		m_fLoadingProgress = 0.7f * progressPreloadMax;
		
		yield return new WaitForEndOfFrame();

		// Deck heroes are then fully preloaded one per frame, each adding 0.015 up to 0.425.
		foreach ( Play_Hero_Info deckHero in deckHeroList )
		{
			Preload_Hero( (int)deckHero.recordHeroInfo.Index );
			
			m_fLoadingProgress = Mathf.Min( m_fLoadingProgress + 0.03f * progressPreloadMax, 0.85f * progressPreloadMax );
			yield return new WaitForEndOfFrame();
		}

		if ( LoadingLog )
			Debug.Log( "-------- after load supporter" );

		m_fLoadingProgress = 0.8f * progressPreloadMax;

		yield return new WaitForEndOfFrame();

		if ( LoadingLog )
			Debug.Log( "-------- before load enemy supporter" );

		// Enemy supporters add 0.015 each, capped at the full 0.5 of this stage.
		foreach ( Play_Hero_Info enemyDeckHero in enemyDeckHeroList )
		{
			Preload_Hero( (int)enemyDeckHero.recordHeroInfo.Index );
			
			m_fLoadingProgress = Mathf.Min( m_fLoadingProgress + 0.03f * progressPreloadMax, progressPreloadMax );
			yield return new WaitForEndOfFrame();
		}
		
		if ( LoadingLog )
			Debug.Log( "-------- after load enemy supporter" );

		m_fLoadingProgress = 0.85f * progressPreloadMax;

		yield return new WaitForEndOfFrame();

		//Guild member

		if ( LoadingLog )
			Debug.Log( "-------- before load enemy supporter" );

		// Guild members get the same full hero preload, one per frame.
		foreach ( Play_Hero_Info guildMember in guildMemberList )
		{
			Preload_Hero( (int)guildMember.recordHeroInfo.Index );
			
			m_fLoadingProgress = Mathf.Min( m_fLoadingProgress + 0.03f * progressPreloadMax, progressPreloadMax );
			yield return new WaitForEndOfFrame();
		}
		
		if ( LoadingLog )
			Debug.Log( "-------- after load enemy supporter" );

		m_fLoadingProgress = 0.9f * progressPreloadMax;

		yield return new WaitForEndOfFrame();
		
		//fx audio preload
		Record_Common_Preload_Info recordCommonPreloadInfo = GameDatabase.FindRecord( "Table_Common_Preload_Info", 0 ) as Record_Common_Preload_Info;
		
		// Common fx and audio come from record 0 of the common preload table, which must exist for
		// these loops.
		for ( int fxIndex = 0; fxIndex < recordCommonPreloadInfo.fxList.Length; fxIndex++ )
			Preload_Fx_Info(recordCommonPreloadInfo.fxList[fxIndex].FxName);

		m_fLoadingProgress = 0.95f * progressPreloadMax;
		yield return new WaitForEndOfFrame();

		for ( int audioIndex = 0; audioIndex < recordCommonPreloadInfo.audioList.Length; audioIndex++ )
			Preload_Audio_Info( recordCommonPreloadInfo.audioList[audioIndex].AudioName );

		m_fLoadingProgress = 0.97f * progressPreloadMax;
		yield return new WaitForEndOfFrame();

		// The last steps set 0.49 and then 0.5, handing over to the scene load at the midpoint of
		// the bar.
		DropBagFacade.Preload_MpSoul();

		m_fLoadingProgress = 0.98f * progressPreloadMax;
		yield return new WaitForEndOfFrame();

		UI_HUD_Facade.Preload_UI_HUD();

		m_fLoadingProgress = progressPreloadMax;
		yield return new WaitForEndOfFrame();
	}
	
	/// <summary>
	/// Loads everything one hero can use in one frame: the figure prefab, the fx and audio named on
	/// the hero record, extra fx from the hero preload table, and every skill tree through
	/// Preload_Skill. A missing hero record only logs a warning.
	/// </summary>
	public void Preload_Hero(int i_iIndex)
	{
		Record_Hero_Info heroInfo = GameDatabase.FindRecord("Table_Hero_Info", i_iIndex) as Record_Hero_Info;

		if ( heroInfo == null )
		{
			Debug.LogWarning( "Preload hero failed!! - " + i_iIndex );
			return;
		}

		ResourceManager.instance.PreloadObject<GameObject>(heroInfo.FigurePrefabName, true, true);

		for ( int preloadFxIndex = 0; preloadFxIndex < heroInfo.PreloadFxInfoList.Length; preloadFxIndex++ )
		{
			Preload_Fx_Info preloadFx = heroInfo.PreloadFxInfoList[preloadFxIndex];

			Preload_Fx_Info(preloadFx.FxName);
		}

		for ( int preloadAudioIndex = 0; preloadAudioIndex < heroInfo.PreloadAudioInfoList.Length; preloadAudioIndex++ )
		{
			Preload_Audio_Info preloadAudio = heroInfo.PreloadAudioInfoList[preloadAudioIndex];

			Preload_Audio_Info(preloadAudio.AudioName);
		}

		// The hero preload table is optional and keyed by the hero's Index; only its fxList is
		// preloaded here.
		Record_Hero_Preload_Info recordHeroPreloadInfo = GameDatabase.FindRecord( "Table_Hero_Preload_Info", heroInfo.Index ) as Record_Hero_Preload_Info;

		if ( recordHeroPreloadInfo != null )
		{
			for ( int preloadFxIndex = 0; preloadFxIndex < recordHeroPreloadInfo.fxList.Length; preloadFxIndex++ )
				Preload_Fx_Info( recordHeroPreloadInfo.fxList[preloadFxIndex].FxName );
		}

		for ( int comboAttackSkillIndex = 0; comboAttackSkillIndex < heroInfo.ComboAttackList.Length; comboAttackSkillIndex++ )
		{
			Hero_Skill_Info heroSkillInfo = heroInfo.ComboAttackList[comboAttackSkillIndex];

			Preload_Skill( (int)heroSkillInfo.SkillIndex );
		}

		for ( int heroSkillIndex = 0; heroSkillIndex < heroInfo.HeroSkillList.Length; heroSkillIndex++ )
		{
			Hero_Skill_Info heroSkillInfo = heroInfo.HeroSkillList[heroSkillIndex];

			Preload_Skill( (int)heroSkillInfo.SkillIndex );
		}

		// These five fixed skills are preloaded even when unset, because Preload_Skill treats
		// index 0 as no skill.
		Preload_Skill( (int)heroInfo.HeroLeaderSkill.SkillIndex );
		Preload_Skill( (int)heroInfo.HeroSpecialSkill.SkillIndex );
		Preload_Skill( (int)heroInfo.HeroTagSkill.SkillIndex );
		Preload_Skill( (int)heroInfo.HeroSpawnSkill.SkillIndex );
		Preload_Skill( (int)heroInfo.HeroTypeSKill.SkillIndex );
	}

	/// <summary>
	/// Returns the live dictionary rather than a copy, so callers change the shared set.
	/// </summary>
	public Dictionary<int, bool> GetPreloadedHero()
	{
		return preloadedHeroDictionary;
	}

	protected Dictionary<int, bool> preloadedHeroDictionary = new Dictionary<int, bool>();

	public void ClearAllPreloadedHero()
	{
		preloadedHeroDictionary.Clear();
	}

	/// <summary>
	/// A hero index already present is ignored, so repeated registration keeps a single entry.
	/// </summary>
	public void RegisterPreloadedHero(int i_iHeroIndex)
	{
		if (preloadedHeroDictionary.ContainsKey(i_iHeroIndex) == true)
			return;
		preloadedHeroDictionary.Add(i_iHeroIndex, true);
	}
	/// <summary>
	/// Both flags start true, so a caller polling before any coroutine call reads "finished"; each
	/// coroutine clears its flag on entry and sets it again on exit.
	/// </summary>
	private bool _successUnloadHero = true;
	private bool _successPreloadHero = true;

	public bool SuccessUnloadHero { get { return _successUnloadHero; } }
	public bool SuccessPreloadHero { get { return _successPreloadHero; } }

	/// <summary>
	/// Undoes Preload_Hero over the same record tree in one frame, and also unloads the audio list
	/// from the hero preload table; a missing record logs the same warning as preload.
	/// </summary>
	public void Unload_Hero(int i_iIndex)
	{
		Record_Hero_Info heroInfo = GameDatabase.FindRecord("Table_Hero_Info", i_iIndex) as Record_Hero_Info;

		if ( heroInfo == null )
		{
			Debug.LogWarning( "Preload hero failed!! - " + i_iIndex );
			return;
		}

		ResourceManager.instance.UnloadObject(heroInfo.FigurePrefabName);

		for ( int preloadFxIndex = 0; preloadFxIndex < heroInfo.PreloadFxInfoList.Length; preloadFxIndex++ )
		{
			Preload_Fx_Info preloadFx = heroInfo.PreloadFxInfoList[preloadFxIndex];

			Unload_Fx_Info(preloadFx.FxName);
		}

		for ( int preloadAudioIndex = 0; preloadAudioIndex < heroInfo.PreloadAudioInfoList.Length; preloadAudioIndex++ )
		{
			Preload_Audio_Info preloadAudio = heroInfo.PreloadAudioInfoList[preloadAudioIndex];

			Unload_Audio_Info(preloadAudio.AudioName);
		}

		Record_Hero_Preload_Info recordHeroPreloadInfo = GameDatabase.FindRecord( "Table_Hero_Preload_Info", heroInfo.Index ) as Record_Hero_Preload_Info;

		if ( recordHeroPreloadInfo != null )
		{
			for ( int preloadAudioIndex = 0; preloadAudioIndex < recordHeroPreloadInfo.audioList.Length; preloadAudioIndex++ )
				Unload_Audio_Info( recordHeroPreloadInfo.audioList[preloadAudioIndex].AudioName );

			for ( int preloadFxIndex = 0; preloadFxIndex < recordHeroPreloadInfo.fxList.Length; preloadFxIndex++ )
				Unload_Fx_Info( recordHeroPreloadInfo.fxList[preloadFxIndex].FxName );
		}

		for ( int comboAttackSkillIndex = 0; comboAttackSkillIndex < heroInfo.ComboAttackList.Length; comboAttackSkillIndex++ )
		{
			Hero_Skill_Info heroSkillInfo = heroInfo.ComboAttackList[comboAttackSkillIndex];

			Unload_Skill( (int)heroSkillInfo.SkillIndex );
		}

		for ( int heroSkillIndex = 0; heroSkillIndex < heroInfo.HeroSkillList.Length; heroSkillIndex++ )
		{
			Hero_Skill_Info heroSkillInfo = heroInfo.HeroSkillList[heroSkillIndex];

			Unload_Skill( (int)heroSkillInfo.SkillIndex );
		}

		Unload_Skill( (int)heroInfo.HeroLeaderSkill.SkillIndex );
		Unload_Skill( (int)heroInfo.HeroSpecialSkill.SkillIndex );
		Unload_Skill( (int)heroInfo.HeroTagSkill.SkillIndex );
		Unload_Skill( (int)heroInfo.HeroSpawnSkill.SkillIndex );
		Unload_Skill( (int)heroInfo.HeroTypeSKill.SkillIndex );
	}

	/// <summary>
	/// Does the same unloading as Unload_Hero but yields a frame between items, so a large hero is
	/// spread over many frames; poll SuccessUnloadHero to know when it ends, including the early
	/// exit on a missing record.
	/// </summary>
	public IEnumerator Coroutine_Unload_Hero( int i_iIndex )
	{
		_successUnloadHero = false;

		Record_Hero_Info recordHeroInfo = GameDatabase.FindRecord( "Table_Hero_Info", i_iIndex ) as Record_Hero_Info;

		if ( recordHeroInfo == null )
		{
			Debug.LogWarning( "Preload hero failed!! - " + i_iIndex );
			_successUnloadHero = true;
			yield break;
		}
		
		yield return new WaitForEndOfFrame();

		ResourceManager.instance.UnloadObject( recordHeroInfo.FigurePrefabName );

		yield return new WaitForEndOfFrame();

		int preLoadFxIndex = 0;
		while ( preLoadFxIndex < recordHeroInfo.PreloadFxInfoList.Length )
		{
			Preload_Fx_Info preloadFx = recordHeroInfo.PreloadFxInfoList[preLoadFxIndex];

			Unload_Fx_Info( preloadFx.FxName );

			yield return new WaitForEndOfFrame();

			preLoadFxIndex++;
		}

		int preLoadAudioIndex = 0;
		while ( preLoadAudioIndex < recordHeroInfo.PreloadAudioInfoList.Length )
		{
			Preload_Audio_Info preloadAudio = recordHeroInfo.PreloadAudioInfoList[preLoadAudioIndex];

			Unload_Audio_Info( preloadAudio.AudioName );

			yield return new WaitForEndOfFrame();

			preLoadAudioIndex++;
		}

		Record_Hero_Preload_Info recordHeroPreloadInfo = GameDatabase.FindRecord( "Table_Hero_Preload_Info", recordHeroInfo.Index ) as Record_Hero_Preload_Info;

		if ( recordHeroPreloadInfo != null )
		{
			for ( int index = 0; index < recordHeroPreloadInfo.audioList.Length; index++ )
			{
				Unload_Audio_Info(recordHeroPreloadInfo.audioList[index].AudioName);

				yield return new WaitForEndOfFrame();
			}

			for ( int index = 0; index < recordHeroPreloadInfo.fxList.Length; index++ )
			{
				Unload_Fx_Info(recordHeroPreloadInfo.fxList[index].FxName);

				yield return new WaitForEndOfFrame();
			}
		}

		yield return new WaitForEndOfFrame();

		int comboAttackSkillIndex = 0;
		while ( comboAttackSkillIndex < recordHeroInfo.ComboAttackList.Length )
		{
			Hero_Skill_Info heroSkillInfo = recordHeroInfo.ComboAttackList[comboAttackSkillIndex];

			Unload_Skill( (int)heroSkillInfo.SkillIndex );

			yield return new WaitForEndOfFrame();

			comboAttackSkillIndex++;
		}

		int heroSkillIndex = 0;
		while ( heroSkillIndex < recordHeroInfo.HeroSkillList.Length )
		{
			Hero_Skill_Info heroSkillInfo = recordHeroInfo.HeroSkillList[heroSkillIndex];

			Unload_Skill( (int)heroSkillInfo.SkillIndex );

			yield return new WaitForEndOfFrame();

			heroSkillIndex++;
		}

		Unload_Skill( (int)recordHeroInfo.HeroLeaderSkill.SkillIndex );
		Unload_Skill( (int)recordHeroInfo.HeroSpecialSkill.SkillIndex );
		Unload_Skill( (int)recordHeroInfo.HeroTagSkill.SkillIndex );
		Unload_Skill( (int)recordHeroInfo.HeroSpawnSkill.SkillIndex );
		Unload_Skill( (int)recordHeroInfo.HeroTypeSKill.SkillIndex );

		_successUnloadHero = true;
	}

	/// <summary>
	/// Preloads a hero like Preload_Hero but one item per frame, with SuccessPreloadHero false
	/// until the final frame; a missing record sets it back to true at once.
	/// </summary>
	public IEnumerator Coroutine_Preload_Hero( int i_iIndex )
	{
		_successPreloadHero = false;

		Record_Hero_Info recordHeroInfo = GameDatabase.FindRecord( "Table_Hero_Info", i_iIndex ) as Record_Hero_Info;

		if ( recordHeroInfo == null )
		{
			Debug.LogWarning( "Preload hero failed!! - " + i_iIndex );
			_successPreloadHero = true;
			yield break;
		}

		// 안하면 world 3d Unload Object 루틴에서 null 처리가 된다.
		yield return new WaitForEndOfFrame();
		
		ResourceManager.instance.PreloadObject<GameObject>( recordHeroInfo.FigurePrefabName, true, true );

		yield return new WaitForEndOfFrame();

		foreach ( Preload_Fx_Info preloadFx in recordHeroInfo.PreloadFxInfoList )
		{
			Preload_Fx_Info(preloadFx.FxName);

			yield return new WaitForEndOfFrame();
		}

		foreach ( Preload_Audio_Info preloadAudio in recordHeroInfo.PreloadAudioInfoList )
		{
			Preload_Audio_Info(preloadAudio.AudioName);

			yield return new WaitForEndOfFrame();
		}

		Record_Hero_Preload_Info recordHeroPreloadInfo = GameDatabase.FindRecord( "Table_Hero_Preload_Info", recordHeroInfo.Index ) as Record_Hero_Preload_Info;

		if ( recordHeroPreloadInfo != null )
		{
			for ( int index = 0; index < recordHeroPreloadInfo.fxList.Length; index++ )
			{
				Preload_Fx_Info(recordHeroPreloadInfo.fxList[index].FxName);

				yield return new WaitForEndOfFrame();
			}
		}

		yield return new WaitForEndOfFrame();

		foreach ( Hero_Skill_Info heroSkillInfo in recordHeroInfo.ComboAttackList )
		{
			Preload_Skill((int)heroSkillInfo.SkillIndex);

			yield return new WaitForEndOfFrame();
		}

		foreach ( Hero_Skill_Info heroSkillInfo in recordHeroInfo.HeroSkillList )
		{
			Preload_Skill((int)heroSkillInfo.SkillIndex);

			yield return new WaitForEndOfFrame();
		}

		Preload_Skill((int)recordHeroInfo.HeroLeaderSkill.SkillIndex);
		Preload_Skill((int)recordHeroInfo.HeroSpecialSkill.SkillIndex);
		Preload_Skill((int)recordHeroInfo.HeroTagSkill.SkillIndex);
		Preload_Skill((int)recordHeroInfo.HeroSpawnSkill.SkillIndex);
		Preload_Skill((int)recordHeroInfo.HeroTypeSKill.SkillIndex);

		yield return new WaitForEndOfFrame();

		_successPreloadHero = true;
	}

	/// <summary>
	/// Preloads a projectile prefab and warms up whatever its components name: the four
	/// Avatar_Remote fx prefabs, the Remote_Spawn spawn fx, and the spawned hero when
	/// SpawnAvatarIndex is non-zero. This lets Preload_Skill reach heroes that are only created by
	/// skills.
	/// </summary>
	private void Preload_RemoteFx(string i_stringName)
	{
		GameObject prefabObject = ResourceManager.instance.PreloadObject<GameObject>(i_stringName, false, true);

		if (null == prefabObject)
			return;

		Avatar_Remote avatarRemoteScript = prefabObject.GetComponent<Avatar_Remote>();
		if (null != avatarRemoteScript)
		{
			if (null != avatarRemoteScript.prefabActivateFx)
			{
				Preload_Fx(avatarRemoteScript.prefabActivateFx);
			}
			if (null != avatarRemoteScript.prefabDelayFx)
			{
				Preload_Fx(avatarRemoteScript.prefabDelayFx);
			}
			if (null != avatarRemoteScript.prefabDestroyFx)
			{
				Preload_Fx(avatarRemoteScript.prefabDestroyFx);
			}
			if (null != avatarRemoteScript.prefabGroundFx)
			{
				Preload_Fx(avatarRemoteScript.prefabGroundFx);
			}
		}

		Remote_Spawn remoteSpawn = prefabObject.GetComponent<Remote_Spawn>();
		if (null != remoteSpawn)
		{
			if (null != remoteSpawn.SpawnFx)
			{
				Preload_Fx(remoteSpawn.SpawnFx);
			}
			if (0 != remoteSpawn.SpawnAvatarIndex)
			{
				Preload_Hero(remoteSpawn.SpawnAvatarIndex);
			}
		}
	}

	/// <summary>
	/// Unloads only the prefab itself, not the fx or spawned hero that Preload_RemoteFx followed
	/// from its components.
	/// </summary>
	private void Unload_RemoteFx(string i_stringName)
	{
		ResourceManager.instance.UnloadObject( i_stringName );
	}

	/// <summary>
	/// Walks one skill record: each action's fx, its dead and hit skills recursively, its remotes
	/// with their own actions and effects, and then its direct effects. Index 0 means no skill and
	/// returns at once; a missing record logs a warning.
	/// </summary>
	public void Preload_Skill(int i_iSkillIndex)
	{
		if(0 == i_iSkillIndex)
		{
			return;
		}

		Record_Skill_Info skillInfo = GameDatabase.FindRecord("Table_Skill_Info", i_iSkillIndex) as Record_Skill_Info;
		
		if ( skillInfo == null )
		{
			Debug.LogWarning( "Preload_Skill failed!! - " + i_iSkillIndex );
			return;
		}

		for(int actionIndex = 0; actionIndex < skillInfo.ActionList.Length; actionIndex++)
		{
			Action_Info actionInfo = skillInfo.ActionList[actionIndex];

			Preload_Fx_Info(actionInfo.FxName);
			Preload_Skill((int)actionInfo.DeadSkillIndex);
			Preload_Skill((int)actionInfo.HitSkillIndex);
			
			for(int remoteIndex = 0; remoteIndex < actionInfo.RemoteList.Length; remoteIndex++)
			{
				Remote_Info remoteInfo = actionInfo.RemoteList[remoteIndex];

				Preload_RemoteFx(remoteInfo.PrefabName);

				for(int actionIndex2 = 0; actionIndex2 < remoteInfo.ActionList.Length; actionIndex2++)
				{
					Action_Info remoteActionInfo = remoteInfo.ActionList[actionIndex2];

					Preload_Fx_Info(remoteActionInfo.FxName);

					for(int effectIndex = 0; effectIndex < remoteActionInfo.EffectList.Length; effectIndex++)
					{
						Effect_Info effectInfo = remoteActionInfo.EffectList[effectIndex];

						if(effectInfo.Type == Effect_Info.eType.metamorphosis )
						{
							// A metamorphosis effect keeps the target hero index in
							// SrcValue_Max_Rate, so it is rounded to an int before the hero is
							// preloaded; for example 12.6 becomes 13.
							Preload_Hero( Mathf.RoundToInt((float)effectInfo.SrcValue_Max_Rate) );
						}

						Preload_Fx_Info(effectInfo.FxName);
						Preload_Fx_Info(effectInfo.LoopFxName);
					}
				}
			}
			
			for(int effectIndex = 0; effectIndex < actionInfo.EffectList.Length; effectIndex++)
			{
				Effect_Info effectInfo = actionInfo.EffectList[effectIndex];

				if(effectInfo.Type == Effect_Info.eType.metamorphosis )
				{
					Preload_Hero( Mathf.RoundToInt((float)effectInfo.SrcValue_Max_Rate) );
				}

				Preload_Fx_Info(effectInfo.FxName);
				Preload_Fx_Info(effectInfo.LoopFxName);
			}
		}
	}

	/// <summary>
	/// Mirrors Preload_Skill for unloading, except that heroes reached through metamorphosis
	/// effects are not unloaded.
	/// </summary>
	private void Unload_Skill( int i_iSkillIndex )
	{
		if ( 0 == i_iSkillIndex )
			return;

		Record_Skill_Info skillInfo = GameDatabase.FindRecord( "Table_Skill_Info", i_iSkillIndex ) as Record_Skill_Info;

		if ( skillInfo == null )
		{
			Debug.LogWarning( "Preload_Skill failed!! - " + i_iSkillIndex );
			return;
		}

		for ( int actionIndex = 0; actionIndex < skillInfo.ActionList.Length; actionIndex++ )
		{
			Action_Info actionInfo = skillInfo.ActionList[actionIndex];

			Unload_Fx_Info( actionInfo.FxName );
			Unload_Skill( (int)actionInfo.DeadSkillIndex );
			Unload_Skill( (int)actionInfo.HitSkillIndex );

			for ( int remoteIndex = 0; remoteIndex < actionInfo.RemoteList.Length; remoteIndex++ )
			{
				Remote_Info remoteInfo = actionInfo.RemoteList[remoteIndex];

				Unload_RemoteFx( remoteInfo.PrefabName );

				for ( int actionIndex2 = 0; actionIndex2 < remoteInfo.ActionList.Length; actionIndex2++ )
				{
					Action_Info remoteActionInfo = remoteInfo.ActionList[actionIndex2];

					Unload_Fx_Info( remoteActionInfo.FxName );

					for ( int effectIndex = 0; effectIndex < remoteActionInfo.EffectList.Length; effectIndex++ )
					{
						Effect_Info effectInfo = remoteActionInfo.EffectList[effectIndex];

						Unload_Fx_Info( effectInfo.FxName );
						Unload_Fx_Info( effectInfo.LoopFxName );
					}
				}
			}

			for ( int effectIndex = 0; effectIndex < actionInfo.EffectList.Length; effectIndex++ )
			{
				Effect_Info effectInfo = actionInfo.EffectList[effectIndex];

				Unload_Fx_Info( effectInfo.FxName );
				Unload_Fx_Info( effectInfo.LoopFxName );
			}
		}
	}
	
	/// <summary>
	/// Null or empty keys mean no fx and are skipped; otherwise the key is looked up in the fx
	/// table, and the record's FxName is the prefab that is loaded.
	/// </summary>
	private void Preload_Fx_Info(string i_stringIndex)
	{
		if(string.IsNullOrEmpty(i_stringIndex))
		{
			return;// ignore;
		}

		Record_Fx_Info fxInfo = GameDatabase.FindRecord("Table_Fx_Info", i_stringIndex) as Record_Fx_Info;
		if (fxInfo == null)
		{
			Debug.LogWarning( "Preload_Fx_Info failed!! - " + i_stringIndex );
			return;
		}

		Preload_Fx(fxInfo.FxName);
	}

	/// <summary>
	/// Unlike the preload side, a missing fx record returns without a warning.
	/// </summary>
	private void Unload_Fx_Info( string i_stringIndex )
	{
		if ( string.IsNullOrEmpty( i_stringIndex ) )
			return;

		Record_Fx_Info fxInfo = GameDatabase.FindRecord( "Table_Fx_Info", i_stringIndex ) as Record_Fx_Info;
		if ( fxInfo == null )
		{
			return;
		}

		Unload_Fx( fxInfo.FxName );
	}

	/// <summary>
	/// Loads the prefab and then makes one throwaway instance of it through the GameObject
	/// overload.
	/// </summary>
	private void Preload_Fx(string i_fxName)
	{
		GameObject prefabObject = ResourceManager.instance.PreloadObject<GameObject>(i_fxName, false, true);
		
		if (null == prefabObject)
			return;

		Preload_Fx(prefabObject);
	}

	private void Unload_Fx( string i_fxName )
	{
		ResourceManager.instance.UnloadObject( i_fxName );
	}

	/// <summary>
	/// The copy is placed far below the scene at y −1000, out of view, and given a DestroyTimer, so
	/// the fx is instantiated once during loading rather than first during play.
	/// </summary>
	private void Preload_Fx(GameObject i_fxObject)
	{
		if (null == i_fxObject)
			return;

		GameObject fxObject = Object.Instantiate(i_fxObject) as GameObject;
		fxObject.transform.position = new Vector3(0.0f, -1000.0f, 0.0f);
		fxObject.AddComponent<DestroyTimer>();
	}

	/// <summary>
	/// Same key handling as Preload_Fx_Info, but the record's AudioClipName is loaded as an
	/// AudioClip without creating an instance.
	/// </summary>
	public void Preload_Audio_Info(string i_stringIndex)
	{
		if(string.IsNullOrEmpty(i_stringIndex))
		{
			return;// ignore;
		}

		Record_Audio_Info audioInfo = GameDatabase.FindRecord( "Table_Audio_Info", i_stringIndex ) as Record_Audio_Info;
		if (audioInfo == null)
		{
			Debug.LogWarning( "Preload_Audio_Info failed!! - " + i_stringIndex );
			return;
		}

		ResourceManager.instance.PreloadObject<AudioClip>(audioInfo.AudioClipName, false, true);
	}

	private void Unload_Audio_Info( string i_stringIndex )
	{
		if ( string.IsNullOrEmpty( i_stringIndex ) )
			return;// ignore;

		Record_Audio_Info audioInfo = GameDatabase.FindRecord( "Table_Audio_Info", i_stringIndex ) as Record_Audio_Info;
		if ( audioInfo == null )
		{
			Debug.LogWarning( "Preload_Audio_Info failed!! - " + i_stringIndex );
			return;
		}

		ResourceManager.instance.UnloadObject( audioInfo.AudioClipName );
	}

	void OnApplicationPause(bool i_isPause)
	{
		// Pause and resume reach the networked entity only in arena net mode, and only when the
		// Manager has an entity.
		if (StartLevel_Info.arenaNetMode == true)
		{
			if (Manager.INSTANCE.Entity == null)
				return;

			if (i_isPause == true)
				Manager.INSTANCE.Entity.ApplicationPause();
			else
				Manager.INSTANCE.Entity.ApplicationResume();
		}
	}
}
