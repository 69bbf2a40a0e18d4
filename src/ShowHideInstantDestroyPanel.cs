/*
 * Shows by activating the GameObject at once; hides by deactivating it or, unless disableOnly is
 * set, destroying it.
 */
using UnityEngine;

public class ShowHideInstantDestroyPanel : ShowHidePanel {

	[SerializeField]
	private bool disableOnly = false;

	public override void Show()
	{
		gameObject.SetActive(true);
	}
	
	public override void Hide()
	{
		if(disableOnly)
			gameObject.SetActive(false);
		else
			NGUITools.Destroy(gameObject);
	}
}
