/*
 * Event checker whose Check returns an empty key for every group.
 */
using UnityEngine;

class EventCheckerStageClear : IEventChecker {

	#region IEventChecker members
	public string Check( string eventGroup ) {
		return string.Empty;
	}
	#endregion

}
