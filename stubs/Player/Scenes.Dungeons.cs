// The host's part: the dungeon modes' prefabs (the attribute dungeon's and the monster battle's parties set in team setting),
// called by the level's Prefab().
using UnityEngine;

public static partial class Scenes
{
	/// <summary>The dungeon modes' prefabs: the team setting's slots (the tower/event reward card is Scenes.Modes.cs's).</summary>
	static void DungeonPrefab(GameObject prefab)
	{
		TeamSettingSlots(prefab);
	}

	/// <summary>
	/// The team setting's slots (the attribute dungeon takes a party of one element, set here): the hero party's three
	/// (leader, party 1, 2), the five supporters', the monster party's three; each a slot item and its arrow (a tween).
	/// </summary>
	static void TeamSettingSlots(GameObject prefab)
	{
		if (prefab.name != "Panel_TeamSetting")
			return;
		UIPanel_TeamSetting panel = prefab.GetComponent<UIPanel_TeamSetting>();
		if (panel.m_PartySlotInfoList.Count > 0)
			return;
		for (int i = 0; i < 8; ++i)
		{
			// Each slot item knows its ePartySlot (leader, party 1, 2, supporters 1-5).
			if (i < 3)
			{
				panel.m_PartySlotInfoList.Add(new PartySlotInfo { partySlot = Slot<UIItem_PartySlot>(prefab, "PartySlot_" + i, i), allow = Arrow(prefab, "PartyAllow_" + i) });
				panel.m_MonsterPartySlotInfoList.Add(new PartySlotInfo { partySlot = Slot<UIItem_PartySlot>(prefab, "MonsterSlot_" + i, i), allow = Arrow(prefab, "MonsterAllow_" + i) });
			}
			else
				panel.m_SupportersSlotInfoList.Add(new SupporterSlotInfo { supporterSlot = Slot<UIHero_Icon_Sub>(prefab, "SupporterSlot_" + (i - 3), i), allow = Arrow(prefab, "SupporterAllow_" + (i - 3)) });
		}
	}

	static T Slot<T>(GameObject prefab, string name, int index) where T : Component
	{
		T slot = (T)Part(prefab, name, typeof(T), true, 0);
		typeof(T).GetField("slotIndex").SetValue(slot, index);
		return slot;
	}

	static GameObject Arrow(GameObject prefab, string name)
	{
		GameObject arrow = Child(prefab, name, false);
		arrow.AddComponent<TweenPosition>();
		return arrow;
	}
}
