/*
 * Shows the tutorial dialog panel and plays the dialog lines with the given sprite name. It waits
 * for that coroutine to end, hides the panel, and completes.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

internal class LevelObject_TutorialGuideDialog : LevelObject {
	public string			guideSpriteName					= "tutorial_level_1";
	public List<string>		guideDialogList					= new List<string>();

	public override void Activate()
	{
		base.Activate();

		StartCoroutine(Coroutine_CheckComplete());
	}

	private IEnumerator Coroutine_CheckComplete()
	{
		// CheckComplete
		// OnAction

		PanelRoot.Show<UIPanel_LevelTutorialGuideDialog>();
		yield return StartCoroutine(PanelRoot.Get<UIPanel_LevelTutorialGuideDialog>().guideDialog.Show(this.guideSpriteName, this.guideDialogList.ToArray()));
		PanelRoot.Hide<UIPanel_LevelTutorialGuideDialog>();
		
		OnComplete();
	}
}
