// The host's part: the dungeon modes' prefabs (Pikun mountain, the event and attribute dungeons), called by the level's Prefab().
using System.Reflection;
using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// The single reward card of the tower/event dungeon reward panel: it turns over by its own rotation tween and fades
	/// out on its own panel.
	/// </summary>
	static void DungeonPrefab(GameObject prefab)
	{
		if (prefab.name != "Panel_TowerReward")
			return;
		// (The panel's class is not public.)
		System.Type panel = typeof(Level).Assembly.GetType("UIPanel_TowerReward");
		FieldInfo field = panel.GetField("rewardCardItem", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
		UIRewardCardItem card = (UIRewardCardItem)field.GetValue(prefab.GetComponent(panel));
		if (card.GetComponents<TweenRotation>().Length == 0)
			card.gameObject.AddComponent<TweenRotation>();
		if (card.GetComponents<UIPanel>().Length == 0)
			card.gameObject.AddComponent<UIPanel>();
	}
}
