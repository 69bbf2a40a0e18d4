/*
 * Shows guideComment on the tutorial guide comment panel. If completeOnCompleteLevelObject is set,
 * it waits for that object to complete, hides the panel, and completes. Otherwise it completes
 * straight away and leaves the panel shown. An empty comment completes without showing anything.
 */
using System.Collections;

using UnityEngine;

public class LevelObject_TutorialGuideComment : LevelObject {
	public string		guideComment		= string.Empty;
	public LevelObject	completeOnCompleteLevelObject	= null;

	public override void Activate()
	{
		base.Activate();

		StartCoroutine(Coroutine_CheckComplete());
	}

	private IEnumerator Coroutine_CheckComplete()
	{
		// CheckComplete
		// OnAction
		if(string.IsNullOrEmpty(this.guideComment))
		{
			OnComplete();
			yield break;
		}

		PanelRoot.Show<UIPanel_LevelTutorialGuideComment>();
		PanelRoot.Get<UIPanel_LevelTutorialGuideComment>().guideComment.Show(this.guideComment);

		if(null != this.completeOnCompleteLevelObject)
		{
			while(false == this.completeOnCompleteLevelObject.isComplete)
			{
				yield return new WaitForEndOfFrame();
			}

			PanelRoot.Hide<UIPanel_LevelTutorialGuideComment>();
		}

		OnComplete();
	}
}
