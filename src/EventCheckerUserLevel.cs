/*
 * Event checker that reports level-ups. The first call with a player only records the level and
 * returns empty. After that, each call made while the recorded level differs returns
 * "UserLevelUp." with the next level.
 */
using UnityEngine;

class EventCheckerUserLevel : IEventChecker {

	#region IEventChecker members
	public string Check( string eventGroup ) {
		
		if(Player_Info.instance == null)
			return string.Empty;

		if(0<lastUserLevel && lastUserLevel == Player_Info.instance.Lv)
			return string.Empty;

		if(lastUserLevel <= 0){
			lastUserLevel = Player_Info.instance.Lv;
			return string.Empty;
		}

		// Steps one level per call: recorded 5 and current 7 gives "UserLevelUp.6", then
		// "UserLevelUp.7", then empty.
		lastUserLevel++;
		return "UserLevelUp." + lastUserLevel.ToString();
	}
	#endregion

	private uint lastUserLevel = 0;
}
