/*
 * Lazily created singleton that instantiates level objects from prefabs under the level's object
 * root and destroys them, optionally after a delay. The constructor stores itself in _instance,
 * which is why the getter's bare new is enough to fill it.
 */
using UnityEngine;

internal class LevelObjectManager {
	private static LevelObjectManager   _instance = null;
	public static LevelObjectManager instance
	{
		get
		{
			if (_instance == null)
			{
				new LevelObjectManager();
			}

			return _instance;
		}
	}

	public LevelObjectManager() { LevelObjectManager._instance = this; }

	public LevelObject CreateLevelObject(LevelObject i_prefabObject, Vector3 i_vPosition, Quaternion i_qRotation)
	{
		if(null == i_prefabObject)
		{
			return null;
		}

		LevelObject levelObject = Object.Instantiate(i_prefabObject) as LevelObject;
		// The parent is set before position and rotation, so both are applied as local values
		// relative to levelObjectRoot.
		levelObject.transform.parent		= Level.instance.levelObjectRoot.transform;
		levelObject.transform.localPosition	= i_vPosition;
		levelObject.transform.localRotation	= i_qRotation;

		return levelObject;
	}

	public void DestroyLevelObject(LevelObject i_levelObject, float i_fDelayTime = 0.0f)
	{
		if(null == i_levelObject)
		{
			return;
		}

		Object.Destroy(i_levelObject.gameObject, i_fDelayTime);
	}

	public void DestroyLevelObject(GameObject i_gameObject, float i_fDelayTime = 0.0f)
	{
		// If the game object has no LevelObject, the component lookup yields null and the other
		// overload returns without destroying anything.
		LevelObject levelObject = i_gameObject.GetComponent<LevelObject>();

		this.DestroyLevelObject(levelObject, i_fDelayTime);
	}
}
