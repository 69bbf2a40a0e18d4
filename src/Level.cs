/*
 * Holds the scene's level controller, a helper that attaches prefabs to an avatar, and a mapping
 * of finale modes onto camera modes. Level stores itself as the static instance from Awake until
 * OnDestroy. Its Start coroutine waits for the scene state and the level design manager, then
 * preloads audio, scans pathfinding and preloads the level design. After that it runs the subclass
 * hook Coroutine_StartLevel and only then starts looped audio. The state property drives
 * AvatarManager.pause, and the pause property saves and restores that state.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Serializable so Level's playerAttachObjectList can be edited in the inspector as pivot and
/// prefab pairs.
/// </summary>
[System.Serializable]
public class AvatarAttachObject
{
	/// <summary>
	/// head raises the prefab's local y by the avatar's height; position keeps the prefab's own
	/// local position.
	/// </summary>
	public enum ePivot
	{
		head,
		position,
	}
	
	public ePivot pivot;
	public GameObject attachObject;
	
	/// <summary>
	/// Does nothing when the avatar or the prefab is missing. For example, a head-pivot prefab at
	/// local y 0.3 on an avatar of height 1.7 ends up at local y 2.0 under the avatar, with its
	/// local rotation copied unchanged.
	/// </summary>
	public void AttachObject( Avatar i_avatar )
	{
		if( null == i_avatar )
			return;
		
		if( null == attachObject )
			return;
		
		// These are struct copies, so the height offset below never changes the prefab asset
		// itself.
		Vector3 localPosition = attachObject.transform.localPosition;
		Quaternion localRotation = attachObject.transform.localRotation;
		
		switch( pivot )
		{
		case ePivot.head:
			{
				localPosition.y += i_avatar.height;
			}
			break;
		}
		
		GameObject obj = Object.Instantiate( attachObject ) as GameObject;
		// Position and rotation are set after parenting, so the prefab's local values are
		// relative to the avatar.
		obj.transform.parent = i_avatar.gameObject.transform;
		obj.transform.localPosition = localPosition;
		obj.transform.localRotation = localRotation;
		
		// A light prefab is not left visible: the instance is deactivated and the avatar gets its
		// color scaled by intensity instead, e.g. color (1, 0.5, 0, 1) at intensity 2 gives (2, 1,
		// 0, 2).
		if( obj.light != null )
		{
			obj.SetActive( false );
			i_avatar.attachedLightColor = obj.light.color * obj.light.intensity;
			i_avatar.activeAttechedlightColor = true;
		}
	}
}

/// <summary>
/// The camera's preset views at the end of a level (CameraController.InterpolationView).
/// </summary>
public static class Level_Game
{
	/// <summary>
	/// Each value equals a CameraController2 mode, so a cast maps Fail to FinaleFail and Finale to
	/// FinaleSuccess.
	/// </summary>
	public enum eMode { Fail = CameraController2.eMode.FinaleFail, Finale = CameraController2.eMode.FinaleSuccess }
}

public class Level : MonoBehaviour {

	/// <summary>
	/// Main shares Annihilation's value 0, so FriendMatch is 1 and each later member counts on from
	/// there.
	/// </summary>
	public enum eType
	{
		Annihilation,
		Main = Annihilation,	// the main stages
		FriendMatch,
		Arena,
		InfiniteWave,
		Tower,
		GiantBoss,
		DailyMission,
		ArenaTagMode,
		GuildTower,
		EventMission,
		AttributeDungeon,
		MonsterArena,
		ArenaNet,
	}

	public enum eResult
	{
		Doing,
		Success,
		Fail,
	}
	
	public enum eState
	{
		StartLevel,
		InLevel,
		EndLevel,
		PauseLevel,
	}

	public const float ArenaTimeLimit = 180f;

	private static Level _instance;

	public static Level instance { get { return _instance; } }

	public Level.eType type { get; protected set; }
	public Level.eResult result { get; protected set; }
	public bool isScanPath{ get; protected set; } 

	protected Level.eState		m_eState;
	/// <summary>
	/// Setting any state other than InLevel pauses AvatarManager; only InLevel lets the avatars
	/// run.
	/// </summary>
	public Level.eState			state
	{
		get { return m_eState; }
		
		protected set
		{
			m_eState = value;
			
			if( m_eState == Level.eState.StartLevel || m_eState == Level.eState.EndLevel || m_eState == Level.eState.PauseLevel )
				AvatarManager.instance.pause = true;
			else
				AvatarManager.instance.pause = false;
		}
	}

	/// <summary>
	/// State restored when pause is cleared; it is InLevel until the first pause saves one.
	/// </summary>
	private Level.eState m_oldState = Level.eState.InLevel;

	private bool		m_isPause;
	
	public bool			pause
	{
		get { return m_isPause; }
		
		set
		{
			// A second pause is ignored, so m_oldState keeps the real state instead of being
			// overwritten with PauseLevel.
			if( true == value && true == m_isPause ) return;

			m_isPause = value;

			// Unpausing restores the saved state even when no pause came before it.
			if( true == m_isPause )
			{
				m_oldState = state;
				state = Level.eState.PauseLevel;
			}
			else
				state = m_oldState;
		}
	}

	public int dropBagIndex
	{
		// 0 when the scene has no stage info.
		get  { return SceneState_Level.instance.stageInfo == null ?  0 : (int)SceneState_Level.instance.stageInfo.DropBagIndex; }
	}

	public LightProbes listProbePrefabs;

	public List<AvatarAttachObject> playerAttachObjectList = new List<AvatarAttachObject>();

	public string bgmAudioInfoName = string.Empty;
	public string ambientAudioInfoName = string.Empty;

	public float playtime { get; set; }

	public GameObject levelObjectRoot;

	public LevelDesignManager levelDesignManager { get; private set; }

	private void Awake()
	{
		// Assigned first, so code called from here on can already reach Level.instance.
		_instance = this;

		AvatarManager.instance.InitializeAvatarManager();

		// Assigning maxFPS its own current value runs the GameOption setter again with that value.
		int tmpMaxFPS = GameOption.maxFPS;
		GameOption.maxFPS = tmpMaxFPS;
	}

	private void OnDestroy()
	{
		AvatarManager.instance.ReleaseLevelAvatar();

		_instance = null;
	}
	
	/// <summary>
	/// Unity runs this as a coroutine, and each wait below polls once per frame at end of frame.
	/// </summary>
	private IEnumerator Start()
	{
		// Goes on at once when there is no SceneState_Level; otherwise waits until its isDone is
		// set.
		while( null != SceneState_Level.instance && false == SceneState_Level.instance.isDone )
			yield return new WaitForEndOfFrame();
		
		levelDesignManager = GetComponentInChildren< LevelDesignManager >();
		
		if( null != levelDesignManager )
		{
			// Nothing below runs until the manager has started, so PreloadLevelDesign is called on
			// a started manager.
			while( false == levelDesignManager.isStarted )
				yield return new WaitForEndOfFrame();
		}

		// Instantiated only when the scene has no light probes yet, so probes the scene already
		// supplies are kept.
		if( null == LightmapSettings.lightProbes && null != listProbePrefabs )
		{
			LightmapSettings.lightProbes = Object.Instantiate( listProbePrefabs ) as LightProbes;
		}

		if( null != SceneState_Level.instance && false == string.IsNullOrEmpty( bgmAudioInfoName ) )
		{
			SceneState_Level.instance.Preload_Audio_Info( bgmAudioInfoName );
		}

		if( null != SceneState_Level.instance && false == string.IsNullOrEmpty( ambientAudioInfoName ) )
		{
			SceneState_Level.instance.Preload_Audio_Info( ambientAudioInfoName );
		}

		if( null != SceneState_Level.instance )
		{
			// Both result tracks are preloaded for every level that has a scene state, whatever
			// audio names this level sets.
			SceneState_Level.instance.Preload_Audio_Info( "BGM_MissionSuccess" );
			SceneState_Level.instance.Preload_Audio_Info( "BGM_MissionFail" );
		}

		// AstarPath.active converts to true only when it exists and is not destroyed; otherwise
		// isScanPath stays false.
		if( true == AstarPath.active )
		{
			AstarPath.active.heuristic = Heuristic.None; // 방향성만 보면 됨, 추격이 아니기 때문에.
			AstarPath.active.Scan();

			isScanPath = true;
		}

		if( null != levelDesignManager && null != SceneState_Level.instance )
		{
			// Reads stageInfo.LevelDesignName directly, so stageInfo has to be set whenever a
			// scene state exists at this point.
			levelDesignManager.PreloadLevelDesign(SceneState_Level.instance.stageInfo.LevelDesignName);
		}
		
		// Looped audio starts only after the subclass startup coroutine has finished.
		yield return StartCoroutine( Coroutine_StartLevel() );

		if( false == string.IsNullOrEmpty( bgmAudioInfoName ) )
		{
			AudioManager.instance.Play( (int)eAudioChannel.BackGround, bgmAudioInfoName, true );
		}

		if( false == string.IsNullOrEmpty( ambientAudioInfoName ) )
		{
			AudioManager.instance.Play( (int)eAudioChannel.Channel_1, ambientAudioInfoName, true );
		}
	}

	/// <summary>
	/// Looks up the audio record by name and preloads the asset bundle named by the clip name up to
	/// its first '.'; for example, "bgm_01.ogg" gives "bgm_01", and a name with no '.' is used
	/// whole. An empty name or a missing record ends the coroutine without loading anything.
	/// </summary>
	private IEnumerator Coroutine_PreloadBGM(string i_stringAudioInfoName)
	{
		// 배경음이 없으면 Break
		if (string.IsNullOrEmpty(i_stringAudioInfoName))
			yield break;

		// 배경음 ID를 통해 Resource 이름을 읽어온다.
		Record_Audio_Info audioInfo = GameKernel.GameDatabase.FindRecord("Table_Audio_Info", i_stringAudioInfoName) as Record_Audio_Info;

		if (audioInfo == null)
			yield break;

		string bundleName = audioInfo.AudioClipName.Split('.')[0];

		yield return StartCoroutine(ResourceManager.instance.PreloadAssetBudnle(bundleName, true));
	}
	
	/// <summary>
	/// Hook for subclasses; the base versions wait one frame and end.
	/// </summary>
	protected virtual IEnumerator Coroutine_StartLevel()
	{
		yield return 0;
	}

	protected virtual IEnumerator Coroutine_EndLevel()
	{
		yield return 0;
	}

	protected virtual IEnumerator Coroutine_UpdateLevel()
	{
		yield return 0;
	}

	/// <summary>
	/// Applies the scene's three test rune lists to status entries 0, 1 and 2. A list is used only
	/// when it is non-empty and the status list has that index. Each touched entry is refreshed
	/// after all its values are added, and HealHpMax runs last so it sees every refresh. Needs
	/// SceneState_Level.instance and avatarPlayer to be set.
	/// </summary>
	public virtual void SetTestFormulaValue()
	{
		var formulas = AvatarManager.instance.avatarPlayer.formula.statusList;

		if ( SceneState_Level.instance.testPlayerFormulaRuneValueList_0.Count > 0 && formulas.Count > 0)
		{
			foreach (var formulaValue in SceneState_Level.instance.testPlayerFormulaRuneValueList_0)
			{
				formulas[0].formulaValueRune.AddValueByBuilder(formulaValue);
			}
			formulas [0].Refresh ();
		}

		if ( SceneState_Level.instance.testPlayerFormulaRuneValueList_1.Count > 0 && formulas.Count > 1)
		{
			foreach (var formulaValue in SceneState_Level.instance.testPlayerFormulaRuneValueList_1)
			{
				formulas[1].formulaValueRune.AddValueByBuilder(formulaValue);
			}
			formulas [1].Refresh ();
		}

		if ( SceneState_Level.instance.testPlayerFormulaRuneValueList_2.Count > 0 && formulas.Count > 2)
		{
			foreach (var formulaValue in SceneState_Level.instance.testPlayerFormulaRuneValueList_2)
			{
				formulas[2].formulaValueRune.AddValueByBuilder(formulaValue);
			}
			formulas [2].Refresh ();
		}

		AvatarManager.instance.avatarPlayer.formula.HealHpMax();
	}

	/// <summary>
	/// The default has no level data to load and ends at once.
	/// </summary>
	public virtual IEnumerator Preload_LevelData()
	{
		yield break;
	}


}
