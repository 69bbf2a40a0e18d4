/*
 * Plays a boss-introduction sequence. Start picks one of four coroutines from the runtime type of
 * Level.instance and whether that level has a boss cut scene. Each coroutine hides combat clutter
 * through Prepare_EventCutScene and shows the boss. It then freezes Time.timeScale while the title
 * and name labels fade in, resumes time, and calls Restore_GameScene. spawnAvatar must be set
 * before Start runs, because every coroutine checks it before its first yield. isDone turns true
 * when a sequence finishes or when spawnAvatar is null, and a finished sequence clears
 * spawnAvatar.
 */
using UnityEngine;
using System.Collections;

[UIPanelPrefab("Prefabs/UI/Level/LevelSpawnEvent", "Anchor_Center")]
public class UIPanel_Level_SpawnEvent : MonoBehaviour
{
	public UILabel titleLabel;
	public UILabel nameLabel;
	public UISprite nameBackground;
	public iTweenEvent nameTweenEvent;

	/// <summary>
	/// Set false at the start of each coroutine, and true at its end or at the early exit taken
	/// when spawnAvatar is null.
	/// </summary>
	public bool isDone { get; private set; }

	/// <summary>
	/// The boss being introduced; the sequence reads its name, makes it cheer in the plain path,
	/// and finally hands it to the level notice panel.
	/// </summary>
	public Avatar spawnAvatar { get; set; }
	/// <summary>
	/// Only the plain path uses this view, when focusing the camera on spawnAvatar.
	/// </summary>
	public CameraController.View spawnView { get; set; }
	/// <summary>
	/// An empty value means fall back to the stage name plus " BOSS"; the tutorial path ignores
	/// both custom names.
	/// </summary>
	protected string customSpawnStageName = string.Empty;
	protected string customSpawnName = string.Empty;
	/// <summary>
	/// Both names are only read mid-sequence, so they can be set any time before the labels are
	/// filled.
	/// </summary>
	public void SetCustomSpawnName( string spawnStageName, string spawnName )
	{
		customSpawnStageName = spawnStageName;
		customSpawnName = spawnName;
	}

	/// <summary>
	/// A scaled-time delay; the plain path waits it after the boss cheers, the tutorial path after
	/// its cut scene ends, and the other two paths never read it.
	/// </summary>
	public float startPauseTime { get; set; }
	/// <summary>
	/// The real-time hold, in seconds, while time is frozen and the name is shown; every path uses
	/// it through Coroutine_WaitForRealTime.
	/// </summary>
	public float pauseTime { get; set; }

	void Awake()
	{
		PanelRoot.Register<UIPanel_Level_SpawnEvent>( this );
	}

	/// <summary>
	/// A level without a boss cut scene falls through to the plain sequence, except that
	/// Level_GiantBoss always gets its own sequence.
	/// </summary>
	void Start()
	{
		if( Level.instance is Level_Annihilation )
		{
			Level_Annihilation level = Level.instance as Level_Annihilation;
			if( null != level.BossCutScene )
			{
				StartCoroutine( Coroutine_SpawnEventCutScene() );
				return;
			}
		}
		else if( Level.instance is Level_GiantBoss )
		{
			StartCoroutine( Coroutine_GiantBossCutScene() );
			return;
		}
		else if( Level.instance is Level_Tutorial )
		{
			Level_Tutorial level = Level.instance as Level_Tutorial;
			if( null != level.BossCutScene )
			{
				StartCoroutine( Coroutine_SpawnEventCutSceneForTutorial() );
				return;
			}
		}

		StartCoroutine( Coroutine_SpawnEvent() );
	}

	IEnumerator Coroutine_SpawnEvent()
	{
		isDone = false;

		titleLabel.gameObject.SetActive( false );
		nameLabel.gameObject.SetActive( false );
		nameBackground.alpha = 0.0f;

		// With no boss there is nothing to show, so the panel reports done at once and leaves
		// camera and time untouched.
		if( null == spawnAvatar )
		{
			isDone = true;
			yield break;
		}

		AudioManager.instance.Play( AudioChannel.BGM, "BGM_Arena_01", true );

		yield return new WaitForSeconds( 0.5f );

		// Captured before FocusAvatar retargets the camera, so Restore_GameScene can point the
		// camera back at this avatar afterwards.
		Avatar prevAvatar = SceneState_Level.instance.mainCameraController.targetAvatar;
		Prepare_EventCutScene( prevAvatar );
		SceneState_Level.instance.mainCameraController.FocusAvatar( spawnAvatar, spawnView );
		Camera.main.clearFlags = CameraClearFlags.Skybox;
		Camera.main.backgroundColor = Color.black;
		// Fades the game UI out by applying 1 minus each factor as its alpha, so it reaches 0 when
		// the factor reaches 1.
		foreach( float factor in Loops.LinearFactor( 0.25f, 1f ) )
		{
			SceneState_Level.instance.mainPanel.SetAlpha_GameUI( 1f - factor );
			yield return new WaitForEndOfFrame();
		}

		spawnAvatar.Cheer();

		// Waited in scaled time, so it must come before timeScale is set to 0 below, or it would
		// never finish.
		yield return new WaitForSeconds( startPauseTime );

		// From here on scaled waits would stall, which is why the fades use RealTimeLoops and the
		// hold uses Coroutine_WaitForRealTime.
		Time.timeScale = 0.0f;

		foreach( float factor in RealTimeLoops.SinFactor( 0.75f, 1f ) )
		{
			nameBackground.alpha = factor;
			yield return new WaitForEndOfFrame();
		}

		// Zeroed before activation so the label fades in instead of appearing at full opacity for
		// a frame.
		titleLabel.alpha = 0.0f;
		if( !string.IsNullOrEmpty( customSpawnStageName ) )
			titleLabel.text = customSpawnStageName;
		else
			titleLabel.text = SceneState_Level.instance.stageInfo.Name + " BOSS";
		titleLabel.gameObject.SetActive( true );
		foreach( float factor in RealTimeLoops.SinFactor( 0.25f, 1f ) )
		{
			titleLabel.alpha = factor;
			yield return new WaitForEndOfFrame();
		}

		AudioManager.instance.PlayOneShot( AudioChannel.Effect, "bossname" );

		// The scale is reset before nameTweenEvent plays, so every showing starts its tween from
		// the same size.
		nameLabel.transform.localScale = new Vector3( 150f, 150f, 1f );

		if( !string.IsNullOrEmpty( customSpawnName ) )
			nameLabel.text = customSpawnName;
		else
			nameLabel.text = spawnAvatar.formula.currentStatus.playHeroInfo.recordHeroInfo.Name;
		nameLabel.gameObject.SetActive( true );
		nameTweenEvent.Play();

		yield return StartCoroutine( Coroutine_WaitForRealTime( pauseTime ) );

		// Time resumes before the UI fade-in, because that fade uses the scaled-time Loops helper.
		Time.timeScale = 1f;

		foreach( float factor in Loops.LinearFactor( 0.25f, 1f ) )
		{
			SceneState_Level.instance.mainPanel.SetAlpha_GameUI( factor );
			yield return new WaitForEndOfFrame();
		}

		Restore_GameScene( prevAvatar );
		Camera.main.clearFlags = CameraClearFlags.Skybox;

		SceneState_Level.instance.mainPanel.levelNoticePanel.avatarStatus.avatar = spawnAvatar;
		spawnAvatar.avatarHUD.ShowHpProgress( 100000f );
		// Cleared so that the finished panel no longer holds the boss; a later sequence needs a
		// new spawnAvatar.
		spawnAvatar = null;
		isDone = true;
	}

	IEnumerator Coroutine_SpawnEventCutScene()
	{
		// The three cut-scene paths share this panel position and label colours; the plain path
		// leaves them as they are.
		gameObject.transform.localPosition = new Vector3( 40f, -70f, gameObject.transform.position.z );
		titleLabel.color = Color.white;
		nameLabel.color = new Color( 245f, 18f, 220f, 255f );

		Level_Annihilation level = Level.instance as Level_Annihilation;

		Camera.main.clearFlags = CameraClearFlags.Skybox;

		isDone = false;

		titleLabel.gameObject.SetActive( false );
		nameLabel.gameObject.SetActive( false );
		nameBackground.alpha = 0.0f;

		if( null == spawnAvatar )
		{
			isDone = true;
			yield break;
		}

		AudioManager.instance.Play( AudioChannel.BGM, "BGM_Arena_01", true );

		// Hands the camera to its animator for the cut scene; the restore step turns this off
		// again before Restore_GameScene.
		SceneState_Level.instance.mainCameraController.UsingCameraAnimator( true );
		// Audio follows the boss during the sequence and is pointed back at the player once time
		// resumes.
		AudioManager.instance.targetObject = spawnAvatar.gameObject;

		Avatar player = SceneState_Level.instance.mainCameraController.targetAvatar;
		// false means Prepare_EventCutScene hides allied units and dead enemies, so mostly the
		// live enemies remain visible for the cut scene.
		Prepare_EventCutScene( player, false );
		SceneState_Level.instance.mainPanel.SetAlpha_GameUI( 0f );

		// A named material is loaded from Resources as the skybox; if it fails to load, the
		// background is set to black instead, and Restore_GameScene later clears
		// RenderSettings.skybox.
		if( string.IsNullOrEmpty( level.BossCutSceneSkyBoxMaterialName ) == false )
		{
			Material skyBox = Resources.Load( level.BossCutSceneSkyBoxMaterialName ) as Material;
			if( null != skyBox )
			{
				Camera.main.clearFlags = CameraClearFlags.Skybox;

				RenderSettings.skybox = skyBox;
			}
			else
			{
				Camera.main.clearFlags = CameraClearFlags.Skybox;
				Camera.main.backgroundColor = Color.black;
			}
		}

		// Polled once per frame, so the freeze and name display start only after the cut scene
		// reports it has stopped playing.
		level.BossCutScene.Play( spawnAvatar );
		while( level.BossCutScene.isPlaying )
			yield return new WaitForEndOfFrame();

		Time.timeScale = 0.0f;

		foreach( float factor in RealTimeLoops.SinFactor( 0.75f, 1f ) )
		{
			nameBackground.alpha = factor;
			yield return new WaitForEndOfFrame();
		}

		titleLabel.alpha = 0.0f;
		if( !string.IsNullOrEmpty( customSpawnStageName ) )
			titleLabel.text = customSpawnStageName;
		else
			titleLabel.text = SceneState_Level.instance.stageInfo.Name + " BOSS";
		titleLabel.gameObject.SetActive( true );
		foreach( float factor in RealTimeLoops.SinFactor( 0.25f, 1f ) )
		{
			titleLabel.alpha = factor;
			yield return new WaitForEndOfFrame();
		}

		AudioManager.instance.PlayOneShot( AudioChannel.Effect, "bossname" );

		nameLabel.transform.localScale = new Vector3( 150f, 150f, 1f );
		if( !string.IsNullOrEmpty( customSpawnName ) )
			nameLabel.text = customSpawnName;
		else
			nameLabel.text = spawnAvatar.formula.currentStatus.playHeroInfo.recordHeroInfo.Name;
		nameLabel.gameObject.SetActive( true );
		nameTweenEvent.Play();

		yield return StartCoroutine( Coroutine_WaitForRealTime( pauseTime ) );

		Time.timeScale = 1f;
		AudioManager.instance.targetObject = player.gameObject;

		foreach( float factor in Loops.LinearFactor( 0.25f, 1f ) )
		{
			SceneState_Level.instance.mainPanel.SetAlpha_GameUI( factor );
			yield return new WaitForEndOfFrame();
		}

		// Restore.
		SceneState_Level.instance.mainCameraController.UsingCameraAnimator( false );
		Restore_GameScene( player );

		SceneState_Level.instance.mainPanel.levelNoticePanel.avatarStatus.avatar = spawnAvatar;
		spawnAvatar.avatarHUD.ShowHpProgress( 100000f );
		spawnAvatar = null;
		isDone = true;
	}

	IEnumerator Coroutine_GiantBossCutScene()
	{
		gameObject.transform.localPosition = new Vector3( 40f, -70f, gameObject.transform.position.z );
		titleLabel.color = Color.white;
		nameLabel.color = new Color( 245f, 18f, 220f, 255f );

		Level_GiantBoss giantBoss = Level.instance as Level_GiantBoss;

		Camera.main.clearFlags = CameraClearFlags.Skybox;

		isDone = false;

		titleLabel.gameObject.SetActive( false );
		nameLabel.gameObject.SetActive( false );
		nameBackground.alpha = 0.0f;

		if( null == spawnAvatar )
		{
			isDone = true;
			yield break;
		}

		SceneState_Level.instance.mainCameraController.UsingCameraAnimator( true );
		AudioManager.instance.targetObject = spawnAvatar.gameObject;

		Avatar player = SceneState_Level.instance.mainCameraController.targetAvatar;
		// true skips all unit hiding, so the giant boss scene keeps every unit visible, and no BGM
		// change happens on this path.
		Prepare_EventCutScene( player, true );
		SceneState_Level.instance.mainPanel.SetAlpha_GameUI( 0f );

		if( string.IsNullOrEmpty( giantBoss.LevelSkyBoxMaterialName ) == false )
		{
			Material skyBox = Resources.Load( giantBoss.LevelSkyBoxMaterialName ) as Material;
			if( null != skyBox )
			{
				Camera.main.clearFlags = CameraClearFlags.Skybox;
				RenderSettings.skybox = skyBox;
			}
			else
			{
				Camera.main.clearFlags = CameraClearFlags.Skybox;
				Camera.main.backgroundColor = Color.black;
			}
		}

		// Unlike the other cut-scene paths, time freezes straight away with no cut scene to wait
		// for.
		Time.timeScale = 0.0f;

		foreach( float factor in RealTimeLoops.SinFactor( 0.75f, 1f ) )
		{
			nameBackground.alpha = factor;
			yield return new WaitForEndOfFrame();
		}

		titleLabel.alpha = 0.0f;
		if( !string.IsNullOrEmpty( customSpawnStageName ) )
			titleLabel.text = customSpawnStageName;
		else
			titleLabel.text = SceneState_Level.instance.stageInfo.Name + " BOSS";
		titleLabel.gameObject.SetActive( true );
		foreach( float factor in RealTimeLoops.SinFactor( 0.25f, 1f ) )
		{
			titleLabel.alpha = factor;
			yield return new WaitForEndOfFrame();
		}

		AudioManager.instance.PlayOneShot( AudioChannel.Effect, "bossname" );

		nameLabel.transform.localScale = new Vector3( 150f, 150f, 1f );
		if( !string.IsNullOrEmpty( customSpawnName ) )
			nameLabel.text = customSpawnName;
		else
			nameLabel.text = spawnAvatar.formula.currentStatus.playHeroInfo.recordHeroInfo.Name;
		nameLabel.gameObject.SetActive( true );
		nameTweenEvent.Play();

		yield return StartCoroutine( Coroutine_WaitForRealTime( pauseTime ) );

		Time.timeScale = 1f;
		AudioManager.instance.targetObject = player.gameObject;

		foreach( float factor in Loops.LinearFactor( 0.25f, 1f ) )
		{
			SceneState_Level.instance.mainPanel.SetAlpha_GameUI( factor );
			yield return new WaitForEndOfFrame();
		}

		// Restore.
		SceneState_Level.instance.mainCameraController.UsingCameraAnimator( false );
		Restore_GameScene( player );

		SceneState_Level.instance.mainPanel.levelNoticePanel.avatarStatus.avatar = spawnAvatar;
		spawnAvatar.avatarHUD.ShowHpProgress( 100000f );
		spawnAvatar = null;
		isDone = true;
	}

	IEnumerator Coroutine_SpawnEventCutSceneForTutorial()
	{
		gameObject.transform.localPosition = new Vector3( 40f, -70f, gameObject.transform.position.z );
		titleLabel.color = Color.white;
		nameLabel.color = new Color( 245f, 18f, 220f, 255f );

		Level_Tutorial tutorial = Level.instance as Level_Tutorial;

		Camera.main.clearFlags = CameraClearFlags.Skybox;

		isDone = false;

		titleLabel.gameObject.SetActive( false );
		nameLabel.gameObject.SetActive( false );
		nameBackground.alpha = 0.0f;

		if( null == spawnAvatar )
		{
			isDone = true;
			yield break;
		}

		AudioManager.instance.Play( AudioChannel.BGM, "BGM_Arena_01", true );

		SceneState_Level.instance.mainCameraController.UsingCameraAnimator( true );
		AudioManager.instance.targetObject = spawnAvatar.gameObject;

		Avatar player = SceneState_Level.instance.mainCameraController.targetAvatar;
		Prepare_EventCutScene( player, false );
		SceneState_Level.instance.mainPanel.SetAlpha_GameUI( 0f );

		if( string.IsNullOrEmpty( tutorial.BossCutSceneSkyBoxMaterialName ) == false )
		{
			Material skyBox = Resources.Load( tutorial.BossCutSceneSkyBoxMaterialName ) as Material;
			if( null != skyBox )
			{
				Camera.main.clearFlags = CameraClearFlags.Skybox;

				RenderSettings.skybox = skyBox;
			}
			else
			{
				Camera.main.clearFlags = CameraClearFlags.Skybox;
				Camera.main.backgroundColor = Color.black;
			}
		}

		tutorial.BossCutScene.Play( spawnAvatar );
		while( tutorial.BossCutScene.isPlaying )
			yield return new WaitForEndOfFrame();

		yield return new WaitForSeconds( startPauseTime );

		Time.timeScale = 0.0f;

		foreach( float factor in RealTimeLoops.SinFactor( 0.75f, 1f ) )
		{
			nameBackground.alpha = factor;
			yield return new WaitForEndOfFrame();
		}

		titleLabel.alpha = 0.0f;
		// Always uses the stage name, even if SetCustomSpawnName was called.
		titleLabel.text = SceneState_Level.instance.stageInfo.Name + " BOSS";
		titleLabel.gameObject.SetActive( true );
		foreach( float factor in RealTimeLoops.SinFactor( 0.25f, 1f ) )
		{
			titleLabel.alpha = factor;
			yield return new WaitForEndOfFrame();
		}

		AudioManager.instance.PlayOneShot( AudioChannel.Effect, "bossname" );

		nameLabel.transform.localScale = new Vector3( 150f, 150f, 1f );
		nameLabel.text = spawnAvatar.formula.currentStatus.playHeroInfo.recordHeroInfo.Name;
		nameLabel.gameObject.SetActive( true );
		nameTweenEvent.Play();

		yield return StartCoroutine( Coroutine_WaitForRealTime( pauseTime ) );

		Time.timeScale = 1f;
		AudioManager.instance.targetObject = player.gameObject;

		// Here the scene is restored before the UI fades back in; the other paths fade first and
		// restore after.
		SceneState_Level.instance.mainCameraController.UsingCameraAnimator( false );
		Restore_GameScene( player );

		foreach( float factor in Loops.LinearFactor( 0.25f, 1f ) )
		{
			SceneState_Level.instance.mainPanel.SetAlpha_GameUI( factor );
			yield return new WaitForEndOfFrame();
		}

		SceneState_Level.instance.mainPanel.levelNoticePanel.avatarStatus.avatar = spawnAvatar;
		spawnAvatar.avatarHUD.ShowHpProgress( 100000f );
		spawnAvatar = null;
		isDone = true;
	}

	/// <summary>
	/// Wait during a specified time in real seconds, ignoring the fact that the Time.timeSacle could be 0.0f
	/// </summary>
	IEnumerator Coroutine_WaitForRealTime( float i_fTime )
	{
		float waitTime = 0.0f;
		float lastTime = Time.realtimeSinceStartup;

		while( waitTime <= i_fTime )
		{
			waitTime += Time.realtimeSinceStartup - lastTime;
			lastTime = Time.realtimeSinceStartup;

			yield return new WaitForEndOfFrame();
		}
	}

	/// <summary>
	/// Clears floating HUD text, MP souls and gold pickups, and hides the HP bars of the player,
	/// the friend and both guild members when they exist. The player's bar is hidden only if
	/// AvatarManager confirms it is the player. dontHidePlayer controls the whole unit-hiding
	/// block, not just the player.
	/// </summary>
	void Prepare_EventCutScene( Avatar player, bool dontHidePlayer = false )
	{
		// Invisible UI.
		UI_HUD_Text[] objs_TEXT = GameObject.FindObjectsOfType<UI_HUD_Text>();
		foreach( UI_HUD_Text obj in objs_TEXT )
			obj.Eraser();

		MpSoul[] MPSOUL = GameObject.FindObjectsOfType<MpSoul>();
		foreach( MpSoul obj in MPSOUL )
			obj.Eraser();

		UI_HUD_Gold[] objs_GOLD = GameObject.FindObjectsOfType<UI_HUD_Gold>();
		foreach( UI_HUD_Gold obj in objs_GOLD )
			obj.Eraser();

		// Hide Avatar HUD Hp-Progressbar.
		if( AvatarManager.instance.IsPlayer( player ) && null != player.avatarHUD )
			player.avatarHUD.HideHpProgress();
		if( null != AvatarManager.instance.avatarFriend && null != AvatarManager.instance.avatarFriend.avatarHUD )
			AvatarManager.instance.avatarFriend.avatarHUD.HideHpProgress();
		if( null != AvatarManager.instance.avatarGuildMember_1 && null != AvatarManager.instance.avatarGuildMember_1.avatarHUD )
			AvatarManager.instance.avatarGuildMember_1.avatarHUD.HideHpProgress();
		if( null != AvatarManager.instance.avatarGuildMember_2 && null != AvatarManager.instance.avatarGuildMember_2.avatarHUD )
			AvatarManager.instance.avatarGuildMember_2.avatarHUD.HideHpProgress();

		// Hide enemy game objects.
		if( false == dontHidePlayer )
		{
			GameObject[] avatars = GameObject.FindGameObjectsWithTag( "Unit" );
			Avatar_Unit unit = null;
			foreach( GameObject avatar in avatars )
			{
				unit = avatar.GetComponent<Avatar_Unit>();
				if( null == unit ) continue;

				if( AvatarManager.instance.IsEnemy( unit ) )
				{
					// Living enemies stay visible; only enemies that are dead or have no formula
					// are hidden.
					if( null == unit.formula || unit.formula.isDead )
						UnityObjectExtension.InvisibleRecursivly( avatar );
				}
				else
				{
					// Every non-enemy unit, including the player's side, is hidden.
					UnityObjectExtension.InvisibleRecursivly( avatar );
				}
			}
		}
	}

	void Restore_GameScene( Avatar player )
	{
		Camera.main.clearFlags = CameraClearFlags.Skybox;
		RenderSettings.skybox = null;

		// Restore Camera-View.
		SceneState_Level.instance.mainCameraController.targetAvatar = player;
		// The camera view comes back from GameOption.cameraMode, not from any view saved before
		// the sequence.
		SceneState_Level.instance.mainCameraController.SetView( GameOption.cameraMode );

		// Release pause.
		Level.instance.pause = false;
		AvatarManager.instance.avatarPlayer.pause = false;

		// Restore enemy game objects.
		GameObject[] avatars = GameObject.FindGameObjectsWithTag( "Unit" );
		Avatar_Unit unit = null;
		foreach( GameObject avatar in avatars )
		{
			unit = avatar.GetComponent<Avatar_Unit>();
			if( null == unit ) continue;

			// Every Unit-tagged object with an Avatar_Unit is made visible again, whether or not
			// Prepare_EventCutScene hid it.
			UnityObjectExtension.VisibleRecursivly( avatar );
		}
	}
}
