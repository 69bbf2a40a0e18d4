/*
 * Waits until the player's MP is at or below 20. If the level reaches EndLevel first, it completes
 * at once instead. An empty guideComment hides the guide comment text and completes. Otherwise it
 * activates the linked object and waits for completeCheckLevelObject before completing.
 */
using System.Collections;

using UnityEngine;

internal class LevelObject_TutorialMp : LevelObject {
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
			if(null != AvatarManager.instance.avatarPlayer &&
				20.0f >= AvatarManager.instance.avatarPlayer.formula.mp)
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
			// Hides the comment text through the panel without hiding the panel itself.
			PanelRoot.Get<UIPanel_LevelTutorialGuideComment>().guideComment.Hide();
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
