/*
 * Holds static per-level tallies: two int-to-int maps for kills and destroyed objects, and gold
 * taken, all reset together by Clear.
 */
using UnityEngine;
using System.Collections.Generic;

public class EndLevel_Info {

	public static Dictionary<int,int> monsterKillList = new Dictionary<int, int>();
	public static Dictionary<int,int> objectDestroyList = new Dictionary<int, int>();

	public static int takeGold { get; set;}
	
	public static void Clear()
	{
		takeGold = 0;
		monsterKillList.Clear();
		objectDestroyList.Clear();
	}
}
