// The host's part: the guild giant boss stage's spawn info (Level_GiantBoss.giantBossSpawnInfo) and camera path, set by the level scene's Stage().
using System.Linq;
using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// The giant boss stage's prefab: one spawn info for the stage's level design, the boss the hero its BossName names
	/// ("Hero.N.Name") at the level whose HP is the stage's MaxHp, under the giant boss controller (its AI phases), ahead of the party facing it, the two guild members beside the player, no spawners in its design;
	/// the player's camera path with its animator.
	/// </summary>
	static void GiantBossSpawn(Level level, Stage_Info stage)
	{
		Level_GiantBoss giantBoss = level as Level_GiantBoss;
		if (giantBoss == null || stage == null)
			return;
		int hero;
		int.TryParse(new string(stage.BossName.Where(char.IsDigit).ToArray()), out hero);
		Level_GiantBoss.GiantBossSpawnInfo info = new Level_GiantBoss.GiantBossSpawnInfo { giantBossIndex = hero, useGiantBossController = true, stageInfoKey = stage.LevelDesignName };
		info.giantBossMinLevel = info.giantBossMaxLevel = BossLevel(hero, stage.MaxHp);
		info.bossStartPointTransform = Point(level.gameObject, "BossStartPoint", new Vector3(0, 0, 6), Quaternion.Euler(0, 180, 0));
		info.guildMemberTransform1 = Point(level.gameObject, "GuildMemberPoint1", new Vector3(-2, 0, -3), Quaternion.identity);
		info.guildMemberTransform2 = Point(level.gameObject, "GuildMemberPoint2", new Vector3(2, 0, -3), Quaternion.identity);
		Set(giantBoss, "giantBossSpawnInfo", new System.Collections.Generic.List<Level_GiantBoss.GiantBossSpawnInfo> { info });
		// The boss is the level's own; its design spawns nothing else.
		Transform design = level.transform.Find("LevelDesignManager/" + stage.LevelDesignName);
		if (design != null)
			foreach (Component spawner in design.GetComponentsInChildren(typeof(LevelObject).Assembly.GetType("LevelObject_AvatarSpawner"), true))
				Object.DestroyImmediate(spawner.gameObject);
		// The player's camera path carries its animator (the level hands it the main camera).
		CameraPath path = (CameraPath)giantBoss.GetType().GetField("playerCameraPath", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(giantBoss);
		if (path != null && path.GetComponents<CameraPathAnimator>().Length == 0)
			path.gameObject.AddComponent<CameraPathAnimator>();
	}

	/// <summary>The level at which the hero's HP (Hp + HpPerLevel a level above the first) reaches maxHp.</summary>
	static int BossLevel(int hero, int maxHp)
	{
		Record_Hero_Info record = GameKernel.GameDatabase.FindRecord("Table_Hero_Info", hero) as Record_Hero_Info;
		if (record == null || record.HeroFormulaInfo.HpPerLevel <= 0)
			return 1;
		return Mathf.Max(1, 1 + Mathf.RoundToInt((maxHp - record.HeroFormulaInfo.Hp) / (float)record.HeroFormulaInfo.HpPerLevel));
	}

	static Transform Point(GameObject parent, string name, Vector3 position, Quaternion rotation)
	{
		Transform point = Child(parent, name, true).transform;
		point.position = position;
		point.rotation = rotation;
		return point;
	}
}
