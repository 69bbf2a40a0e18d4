/*
 * Shows a two-button confirmation dialog. ShowMessage sets the text, activates the panel, stores
 * the yes and no callbacks and labels both buttons, using localized defaults for empty captions.
 * Each button handler first takes the UITouchBlocker lock and does nothing if that fails. It then
 * runs its callback, if one was given, and hides the panel through PanelRoot.
 */
using UnityEngine;

[UIPanelPrefab("Prefabs/UI/MessageBox/Panel_Message_YesNo", "Anchor_Center")]
public class UIPanel_Message_YesNo : MonoBehaviour
{
    public UILabel	Label_messageTxt;

	public delegate void on_Callback();
	private on_Callback _onYesCallBack;
	private on_Callback _onNoCallBack;

	// Handles create.
	// ------------------------------------------------------------
	void Awake ()
	{
		PanelRoot.Register<UIPanel_Message_YesNo>( this );
		UndoRoot.StackPanel<UIPanel_Message_YesNo>(this, false);
	}	

	//=================
	// UI Event.
	//=================
	//Btn.
	void OnClick_Yes(  )
	{
		// When the lock is not granted, the click is dropped and the panel stays open.
		if(UITouchBlocker.TryLock() == false) {
			return;
		}
	
		if(_onYesCallBack != null)
		{
			// The callback runs before the panel is hidden.
			_onYesCallBack();
		}

		PanelRoot.Hide(this);
	}

	//Btn.
	void OnClick_No(  )
	{
		if(UITouchBlocker.TryLock() == false) {
			return;
		}
	
		if(_onNoCallBack != null)
		{
			_onNoCallBack();
		}

		PanelRoot.Hide(this);
	}

    private void setButtonText(string i_strYes, string i_strNo)
    {
		Transform yesButtonTr;
		// Buttons and their labels are found by child name. When a child is missing, that caption
		// is skipped without error.
		yesButtonTr = this.gameObject.transform.FindChild("Button_Yes");
        if(yesButtonTr)
        {
            Transform txtTr = yesButtonTr.transform.FindChild("Label");
            if(txtTr)
            {
				txtTr.GetComponent<UILabel>().text = i_strYes;
            }
        }


		Transform noButtonTr;
		noButtonTr = this.gameObject.transform.FindChild("Button_No");
        if(noButtonTr)
        {
            Transform txtTr = noButtonTr.transform.FindChild("Label");
            if(txtTr)
            {
				txtTr.GetComponent<UILabel>().text = i_strNo;
            }
        }
    }

    public void ShowMessage(string i_Msg, on_Callback onYesCallBack = null, on_Callback onNoCallBack = null, string i_strYes = "", string i_strNo = "" )
    {        
        this.Label_messageTxt.text = i_Msg;
        gameObject.SetActive(true);

        // Each call replaces both callbacks. Null means the button only closes the panel.
        _onYesCallBack  = onYesCallBack;
		_onNoCallBack   = onNoCallBack;

		string yes = i_strYes;
		// Null and empty captions both fall back to the default localized text.
		if(System.String.IsNullOrEmpty(yes))
		{
			yes = LocaleString.Find("Lobby.Button.Yes.Default");
		}

		string no = i_strNo;
		if(System.String.IsNullOrEmpty(no))
		{
			no = LocaleString.Find("Lobby.Button.No.Default");
		}

        setButtonText(yes, no);
    }

    public void ShowLocaleString(string i_stringKey, on_Callback onYesCallBack = null, on_Callback onNoCallBack = null, string i_strYes = "", string i_strNo = "")
    {
        // The key is resolved through LocaleString before the call is passed on to ShowMessage.
        this.ShowMessage(LocaleString.Find(i_stringKey), onYesCallBack, onNoCallBack, i_strYes, i_strNo );
    }
}
