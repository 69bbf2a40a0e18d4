/*
 * Waits until the player's HP rate is at or below 0.5. If the level reaches EndLevel first, it
 * completes at once instead. It then completes without further action if guideComment is empty or
 * the party has one member or fewer. Otherwise it activates the linked object and waits for
 * completeCheckLevelObject before completing.
 */
using System.Collections;

using UnityEngine;

internal class LevelObject_TutorialHp : LevelObject {
	public LevelObject	activateLevelObjectOnActivate	= null;
	public LevelObject	completeCheckLevelObject		= null;
	public string		guideComment					= string.Empty;

	public override void Activate()
	{
		base.Activate();

		StartCoroutine(Coroutine_CheckComplete());
	}

	private IEnumerator Coroutine_CheckComplete()
	{
		while(true)
		{
			// A rate of exactly 0.5 qualifies; if there is no player avatar, this check keeps
			// failing and the loop keeps waiting.
			if(null != AvatarManager.instance.avatarPlayer &&
				0.5f >= AvatarManager.instance.avatarPlayer.formula.currentStatus.hpRate)
			{
				break;
			}

			if(null != Level.instance &&
				Level.eState.EndLevel == Level.instance.state)
			{
				OnComplete();
				yield break;
			}

			yield return new WaitForEndOfFrame();
		}

		// CheckComplete
		// OnAction
		if(string.IsNullOrEmpty(this.guideComment))
		{
			OnComplete();
			yield break;
		}

		// With a partyCount of 1, this step is skipped.
		if(1 >= SceneState_Level.instance.playerPartyInfo.partyCount)
		{
			OnComplete();
			yield break;
		}

		if(null != this.activateLevelObjectOnActivate)
		{
			this.activateLevelObjectOnActivate.Activate();
		}

		if(null != this.completeCheckLevelObject)
		{
			while(false == this.completeCheckLevelObject.isComplete)
			{
				yield return new WaitForEndOfFrame();
			}
		}

		OnComplete();
	}
}
