/*
 * Records the player's current status object, then loops each frame until currentStatus no longer
 * compares equal to it. While it waits, it keeps the player's MP at 50 or more. Reaching EndLevel
 * also ends the wait; either way, the step completes.
 */
using System.Collections;

using UnityEngine;

public class LevelObject_TutorialWaitTag : LevelObject {
	public override void Activate()
	{
		base.Activate();

		StartCoroutine(Coroutine_CheckComplete());
	}

	private IEnumerator Coroutine_CheckComplete()
	{
		// CheckComplete
		// OnAction
		Formula_Status baseStatus = AvatarManager.instance.avatarPlayer.formula.currentStatus;

		while(baseStatus == AvatarManager.instance.avatarPlayer.formula.currentStatus)
		{
			// An MP of 30, for example, is raised back to 50 on each frame of the wait.
			if(AvatarManager.instance.avatarPlayer.formula.mp < 50.0f)
			{
				AvatarManager.instance.avatarPlayer.formula.mp = 50;
			}

			if(null != Level.instance &&
				Level.eState.EndLevel == Level.instance.state)
			{
				OnComplete();
				yield break;
			}

			yield return new WaitForEndOfFrame();
		}
		
		OnComplete();
	}
}
