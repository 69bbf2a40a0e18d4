// The host's part: the dungeon modes' prefabs (the attribute dungeon's party set in team setting), called by the level's Prefab().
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
		for (int i = 0; i < 3; ++i)
		{
			panel.m_PartySlotInfoList.Add(new PartySlotInfo { partySlot = (UIItem_PartySlot)Part(prefab, "PartySlot_" + i, typeof(UIItem_PartySlot), true, 0), allow = Arrow(prefab, "PartyAllow_" + i) });
			panel.m_MonsterPartySlotInfoList.Add(new PartySlotInfo { partySlot = (UIItem_PartySlot)Part(prefab, "MonsterSlot_" + i, typeof(UIItem_PartySlot), true, 0), allow = Arrow(prefab, "MonsterAllow_" + i) });
		}
		for (int i = 0; i < 5; ++i)
			panel.m_SupportersSlotInfoList.Add(new SupporterSlotInfo { supporterSlot = (UIHero_Icon_Sub)Part(prefab, "SupporterSlot_" + i, typeof(UIHero_Icon_Sub), true, 0), allow = Arrow(prefab, "SupporterAllow_" + i) });
	}

	static GameObject Arrow(GameObject prefab, string name)
	{
		GameObject arrow = Child(prefab, name, false);
		arrow.AddComponent<TweenPosition>();
		return arrow;
	}
}
