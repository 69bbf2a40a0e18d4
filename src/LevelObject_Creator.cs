/*
 * On activation it makes guaranteeCreateCount creation attempts that always succeed, then
 * tryCreateCount attempts that each succeed with tryCreateRate percent odds. Each success spawns a
 * random prefab from levelObjectList near this object. The object then completes at once.
 */
using System.Collections.Generic;

using UnityEngine;

public class LevelObject_Creator : LevelObject {
	public bool createOneShot		= true;

	public int guaranteeCreateCount	= 1;
	public int tryCreateCount		= 1;
	public int tryCreateRate		= 50;

	public List<LevelObject> levelObjectList = new List<LevelObject>();

	public override void Activate()
	{
		base.Activate();

		for(int i = 0; i < this.guaranteeCreateCount; ++i)
		{
			CreateLevelObject(100);
		}

		for(int i = 0; i < this.tryCreateCount; ++i)
		{
			CreateLevelObject(this.tryCreateRate);
		}

		this.OnComplete();
	}

	private void CreateLevelObject(int i_iCreateRate)
	{
		if(0 == this.levelObjectList.Count)
		{
			return;
		}

		// The integer Random.Range excludes its upper bound, so the roll falls in 1 to 100 and
		// creation happens when roll ≤ rate. A rate of 50 succeeds for 50 of the 100 rolls, and
		// 100 always succeeds.
		int iCreateRate = Random.Range(1, 101);
		if(i_iCreateRate < iCreateRate)
		{
			return;
		}

		int iIndex = Random.Range(0, this.levelObjectList.Count);
		
		Vector3 vPosition = this.transform.position;
		// Adds a random offset within ±1 on the x and z axes, so spawned objects scatter around
		// this object.
		vPosition.x += Random.Range(-1.0f, 1.0f);
		vPosition.z += Random.Range(-1.0f, 1.0f);

		LevelObjectManager.instance.CreateLevelObject(this.levelObjectList[iIndex], vPosition, this.transform.localRotation);
	}
}
