// The host's part: the arena stage's spawn points (Level_Arena), set by the level scene's Stage().
using UnityEngine;

public static partial class Scenes
{
	/// <summary>Level_Arena's six spawn points: the party on the near side facing forward, the opponent's party across from it facing back.</summary>
	static void ArenaSpawnPoints(Level level)
	{
		Level_Arena arena = level as Level_Arena;
		if (arena == null)
			return;
		Transform[] party = { arena.partySpawnPoint_Leader, arena.partySpawnPoint_Party_1, arena.partySpawnPoint_Party_2 };
		Transform[] enemy = { arena.enemySpawnPoint_Leader, arena.enemySpawnPoint_Party_1, arena.enemySpawnPoint_Party_2 };
		for (int i = 0; i < party.Length; ++i)
		{
			float x = i == 0 ? 0 : (i == 1 ? -2 : 2);
			party[i].position = new Vector3(x, 0, -4);
			party[i].rotation = Quaternion.identity;
			enemy[i].position = new Vector3(x, 0, 4);
			enemy[i].rotation = Quaternion.Euler(0, 180, 0);
		}
	}
}
