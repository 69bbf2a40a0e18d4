/*
 * Shows a download error message with retry and quit buttons. Callers read Clicked and
 * ClickedAnswer to learn the choice; the first recognized button press sets both.
 */
using UnityEngine;

[UIPanelPrefab("Prefabs/UI/Panel_DownloadError", "Anchor_Center")]
public class UIPanel_DownloadError : MonoBehaviour
{
	[SerializeField]
	private UILabel labelComment;


	public bool Clicked
	{
		get;
		private set;
	}

	public Answer ClickedAnswer
	{
		get;
		private set;
	}


    void Awake()
    {
        PanelRoot.Register<UIPanel_DownloadError>(this);
    }

	public void SetLocaleString(string i_localeStringKey)
	{
		this.labelComment.text = LocaleString.Find( i_localeStringKey );
	}

	void OnButtonClick()
	{
		// After one recognized press, later presses are ignored. Nothing in this class sets
		// Clicked back to false.
		if (Clicked == true)
		{
			return;
		}

		if (UICamera.currentTouch == null)
		{
			return;
		}

		if (null == UICamera.currentTouch.current)
		{
			return;
		}

		GameObject go = UICamera.currentTouch.current;
		// The answer comes from the touched GameObject's name. Any other name leaves Clicked
		// false.
		switch (go.name)
		{
		case "Button_Retry":
			ClickedAnswer = Answer.Retry;
			Clicked = true;
			
			break;
		case "Button_Quit":
			ClickedAnswer = Answer.Quit;
			Clicked = true;
			
			break;
		default:
			break;
		}
	}

	public enum Answer
	{
		Retry,
		Quit
	}
}
