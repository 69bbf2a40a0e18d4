/*
 * Prompt shown before a large patch download with its size; the begin button sets BeginPatch and
 * hides the prompt, and the quit button quits through LevelFacade.
 */
using UnityEngine;
using System.Collections.Generic;

[UIPanelPrefab("Prefabs/UI/Panel_BigDownload", "Anchor_Center")]
public class UIPanel_Message_BigDownload : MonoBehaviour
{
    /// <summary>
    /// Built on the first click and shared by all instances; maps button object names to actions.
    /// </summary>
    private static Dictionary<string, int> buttonIndexByName;

	[SerializeField]
	UILabel	labelDownloadSize;

	public bool BeginPatch { get; private set; }

	void Awake()
	{
        PanelRoot.Register<UIPanel_Message_BigDownload>(this, null);
	}

	public void SetDownloadSize(string stringDownloadSize)
	{
        // Inserts the size text into the localized "System.Patch.BigDownload" template.
        labelDownloadSize.text = string.Format(LocaleString.Find("System.Patch.BigDownload"), stringDownloadSize);
	}

	private void OnButtonClick()
	{
		// A click with no current touch or no touched object does nothing.
		if (null == UICamera.currentTouch)
			return;	

		if (null == UICamera.currentTouch.current)
			return;
		
		// The touched object's name decides the action. Names not found in buttonIndexByName do nothing.
		GameObject gameObject = UICamera.currentTouch.current;
		string strCurrentTouchCurrentName = gameObject.name;

		if (null != strCurrentTouchCurrentName)
		{
			if (null == buttonIndexByName)
				buttonIndexByName = new Dictionary<string, int>(2) { { "Button_Begin", 0 }, { "Button_Quit", 1 } };
			
			int index;
			if (buttonIndexByName.TryGetValue(strCurrentTouchCurrentName, out index))
			{
				switch (index)
				{
					case	0:
						this.BeginPatch = true;
						PanelRoot.Hide<UIPanel_Message_BigDownload>();
						break;

					case	1:
						LevelFacade.Quit();
						break;
				}
			}
		}
	}
}
