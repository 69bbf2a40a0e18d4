/*
 * One-shot timed effect. FixedUpdate counts the timer down; once it reaches zero or below, the
 * effect fires once. It adds skillIndex to every avatar spawner in the current level design, has
 * each enemy the player can target cast that skill, activates the listed objects, and completes.
 * isComplete stops any further runs.
 */
using System.Collections.Generic;

using UnityEngine;

internal class LevelObject_CastSkill : LevelObject {
	[SerializeField] private float					timer				= 0.0f;
	[SerializeField] private int					skillIndex			= 0;
	[SerializeField] private bool					addSpawnSkillList	= true;
	[SerializeField] private bool					castSpawnedAvatars	= true;
	[SerializeField] private List<LevelObject>		levelObjectList		= new List<LevelObject>();

	private void FixedUpdate()
	{
		if(this.isComplete)
		{
			return;
		}

		// For example, a timer of 3 with a fixedDeltaTime of 0.02 fires after about 150 physics
		// steps.
		this.timer -= Time.fixedDeltaTime;
		if(0.0f < this.timer)
		{
			return;
		}

		if(this.addSpawnSkillList)
		{
			// Passing true includes spawners that are currently inactive.
			LevelObject_AvatarSpawner[] levelObjectSpawnerArray = Level.instance.levelDesignManager.currentLevelDesign.GetComponentsInChildren<LevelObject_AvatarSpawner>(true);
			foreach(var spawner in levelObjectSpawnerArray)
			{
				spawner.AddSpawnSkill(this.skillIndex);
			}
		}

		if(this.castSpawnedAvatars &&
		   null != AvatarManager.instance.avatarPlayer)
		{
			// The 100000 range effectively covers every enemy the player can target.
			List<Avatar> avatarList = AvatarManager.instance.avatarPlayer.CollectTargetAvatar(100000.0f, Action_Info.eGroup.enemy);
			for(var index = 0; index < avatarList.Count; ++index)
			{
				// Each enemy casts the skill with itself as the target.
				avatarList[index].CastSkill(this.skillIndex, avatarList[index]);
			}
		}

		for(int i = 0; i < this.levelObjectList.Count; ++i)
		{
			this.levelObjectList[i].Activate();
		}

		this.OnComplete();
	}
}
