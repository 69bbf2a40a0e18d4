/*
 * Marks a level section with a start point, an object to activate and an object whose completion
 * clears the section, and preloads its avatar spawners. Coroutine_Preload handles the spawners one
 * at a time and keeps IsSuccessPreload false until all of them are done.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class LevelDesign : MonoBehaviour
{
	/// <summary>
	/// With no completion object, this is false if none was set at Awake. It is true if one was set
	/// but is now null or destroyed, since Unity's == treats destroyed objects as null.
	/// </summary>
	public bool isClear
	{
		get
		{
			if( null == clearLevelOnCompleteLevelObject )
			{
				if( false == hasClearLevelOnCompleteLevelObject )
					return false;

				return true;
			}
			
			return clearLevelOnCompleteLevelObject.isComplete;
		}
	}

	public GameObject startPoint;

	public LevelObject activateOnStartLevelObject;

	public LevelObject clearLevelOnCompleteLevelObject;
	private bool hasClearLevelOnCompleteLevelObject = false;

	private void Awake()
	{
		if ( null != clearLevelOnCompleteLevelObject )
		{
			hasClearLevelOnCompleteLevelObject = true;
		}
	}

	public void Preload()
	{
		LevelObject_AvatarSpawner[] spawnerList = this.GetComponentsInChildren<LevelObject_AvatarSpawner>(true);
		
		foreach( LevelObject_AvatarSpawner spawner in spawnerList )
		{
			spawner.Preload();
		}
	}

	private bool		_successPreload = true;

	public bool		IsSuccessPreload()
	{
		return	_successPreload;
	}

	/// <summary>
	/// Includes inactive spawners, and each one must report success before the next one's coroutine
	/// starts.
	/// </summary>
	public IEnumerator Coroutine_Preload()
	{
		_successPreload = false;

		LevelObject_AvatarSpawner[] spawnerList = this.GetComponentsInChildren<LevelObject_AvatarSpawner>( true );

		foreach( LevelObject_AvatarSpawner spawner in spawnerList )
		{
			RootScript.StartRootCoroutine( spawner.Coroutine_Preload() );

			while( false == spawner.IsSuccessPreload() ) yield return new WaitForEndOfFrame();
		}

		_successPreload = true;
	}

	private IEnumerator Croutine_WaitPreload()
	{
		// Without the true argument only active spawners are checked, and an empty list ends the
		// wait at once.
		LevelObject_AvatarSpawner[] spawnerList = this.GetComponentsInChildren<LevelObject_AvatarSpawner>();
		
		// 모두 처음 오브젝트에서 Preload를 호출.
		// Avatar를 로딩하지만 화면상으로 안보이고 Deactive되어져 있기때문에 바로 전환됨..;
		while( true )
		{
			bool			isPreload = true;
			
			foreach( LevelObject_AvatarSpawner spawner in spawnerList )
			{
				if( false == spawner.isStarted )
				{
					isPreload = false;
					break;
				}
			}
			
			if( isPreload )
				yield break;
			
			yield return new WaitForEndOfFrame();
		}
	}
}
