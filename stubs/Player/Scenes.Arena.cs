// The host's part: the arena stages' spawn points (Level_Arena, Level_ArenaTagMode, Level_ArenaNet, Level_FriendMatch
// for revenge, Level_MonsterArena), set by the level scene's Stage().
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static partial class Scenes
{
	static readonly string[] SpawnSlots = { "Leader", "Party_1", "Party_2", "Party_3", "Party_4", "Party_5" };

	/// <summary>
	/// An arena stage's spawn points (the fields partySpawnPoint_X and enemySpawnPoint_X it has): the party in a row on
	/// the near side facing forward, the opponent's party across from it facing back.
	/// </summary>
	static void ArenaSpawnPoints(Level level)
	{
		for (int i = 0; i < SpawnSlots.Length; ++i)
		{
			float x = (i % 2 == 1 ? -2 : 2) * ((i + 1) / 2);
			SpawnPoint(level, "partySpawnPoint_" + SpawnSlots[i], new Vector3(x, 0, -4), Quaternion.identity);
			SpawnPoint(level, "enemySpawnPoint_" + SpawnSlots[i], new Vector3(x, 0, 4), Quaternion.Euler(0, 180, 0));
		}
	}

	static void SpawnPoint(Level level, string field, Vector3 position, Quaternion rotation)
	{
		FieldInfo info = level.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		Transform point = info == null ? null : info.GetValue(level) as Transform;
		if (point == null)
			return;
		point.position = position;
		point.rotation = rotation;
	}

	/// <summary>
	/// The real-time arena's unit prefabs (blank art) as they are made: NetPlayer (the local hero, Avatar_NetPlayer), NetUnit
	/// (the other player's heroes, Avatar_NetUnit), NetMarionette; each with its own states and, for the states it has none of
	/// (NetPlayer stands, moves and dies as a unit does), the unit's; one state a name, with the unit states' priorities. Their
	/// HUD prefab carries the net HUD (Avatar_Net reads it as UI_NetAvatarHUD).
	/// </summary>
	static void ArenaPrefab(GameObject prefab)
	{
		if (prefab.name == "UI_NetAvatarHUD")
			prefab.GetComponent<UI_NetAvatarHUD>();
		if (prefab.name != "NetPlayer" && prefab.name != "NetUnit" && prefab.name != "NetMarionette")
			return;
		prefab.GetComponent(typeof(Avatar).Assembly.GetType("Avatar_" + prefab.name));
		foreach (string prefix in new[] { "AvatarState_" + prefab.name + "_", "AvatarState_Unit_" })
			foreach (Type stateType in typeof(Avatar).Assembly.GetTypes().Where(t => t.Name.StartsWith(prefix) && typeof(AvatarState).IsAssignableFrom(t) && !t.IsAbstract).OrderBy(t => t.Name))
			{
				string name = ((AvatarState)Activator.CreateInstance(stateType, true)).ToString();
				if (prefab.GetComponents<AvatarState>().Any(c => c.ToString() == name))
					continue;
				AvatarState state = (AvatarState)prefab.AddComponent(stateType);
				int priority;
				StatePriorities.TryGetValue(name.ToLowerInvariant(), out priority);
				state.priority = priority;
				state.overrideSameState = StateOverrides.Contains(name.ToLowerInvariant());
			}
	}
}
