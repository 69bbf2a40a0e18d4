/*
 * Group controller: on activation it collects its direct child LevelObjects, optionally disables
 * them, and activates each one. It then polls once per frame until every listed object reports
 * isComplete, and then runs its own OnComplete.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

public class LevelObject_Activator : LevelObject {
	public bool autoCollectLevelObject		= true;
	public bool disableLevelObjectOnStart	= true;

	public List<LevelObject> levelObjectList = new List<LevelObject>();

	public override void Activate()
	{
		base.Activate();

		if(this.autoCollectLevelObject)
		{
			LevelObject[] levelObjectArray = this.GetComponentsInChildren<LevelObject>();
			for(int i = 0; i < levelObjectArray.Length; ++i)
			{
				// Only direct children are added, and this object is excluded because its own
				// parent is not itself. Entries are appended, so each further Activate adds the
				// children again.
				if(levelObjectArray[i].transform.parent == this.transform)
				{
					levelObjectList.Add(levelObjectArray[i]);
				}
			}
		}

		if(this.disableLevelObjectOnStart)
		{
			for(int i = 0; i < this.levelObjectList.Count; ++i)
			{
				// The children are disabled first, so the Activate call below switches them back
				// on through SetActive(true).
				this.levelObjectList[i].gameObject.SetActive(false);
			}
		}

		for(int i = 0; i < this.levelObjectList.Count; ++i)
		{
			levelObjectList[i].Activate();
		}

		StartCoroutine(Coroutine_CheckComplete());
	}

	private IEnumerator Coroutine_CheckComplete()
	{
		// With an empty list, the all-complete check passes on the first frame and the object
		// completes after one frame.
		while(false == isComplete)
		{
			yield return new WaitForEndOfFrame();

			bool isAllLevelObjectComplete = true;

			for(int index = 0; index < this.levelObjectList.Count; ++index)
			{
				if(false == this.levelObjectList[index].isComplete)
				{
					isAllLevelObjectComplete = false;
					break;
				}
			}

			this.isComplete = isAllLevelObjectComplete;
		}

		OnComplete();
	}
}
