/*
 * Shows a yes/no dialog registered as its own panel type, with its own entry in PanelRoot and
 * UndoRoot. ShowMessage writes the text, activates the panel, saves the two callbacks and sets the
 * button captions, using default locale strings when a caption is empty. A button click is ignored
 * unless UITouchBlocker grants the lock. Otherwise the matching callback, if any, runs before
 * PanelRoot hides the panel.
 */
using UnityEngine;

[UIPanelPrefab("Prefabs/UI/MessageBox/Panel_Message_YesNo_Sub", "Anchor_Center")]
public class UIPanel_Message_YesNo_Sub : MonoBehaviour
{
    public UILabel	Label_messageTxt;

	public delegate void on_Callback();
	private on_Callback _onYesCallBack;
	private on_Callback _onNoCallBack;

	// Handles create.
	// ------------------------------------------------------------
	void Awake()
	{
		PanelRoot.Register<UIPanel_Message_YesNo_Sub>( this );
		UndoRoot.StackPanel<UIPanel_Message_YesNo_Sub>(this, false);
	}	

	//=================
	// UI Event.
	//=================
	//Btn.
	void OnClick_Yes()
	{
		// A refused lock ends the click with no callback and no hide.
		if(UITouchBlocker.TryLock() == false) {
			return;
		}
	
		if(_onYesCallBack != null)
		{
			// The callback runs while the panel is still shown, and the hide follows it.
			_onYesCallBack();
		}

		PanelRoot.Hide(this);
	}

	//Btn.
	void OnClick_No()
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
		// Looks up "Button_Yes" and "Button_No" and then each one's "Label" child. A missing
		// object leaves that caption unchanged.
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

        // Callbacks from an earlier call are overwritten here, even when the new ones are null.
        _onYesCallBack  = onYesCallBack;
		_onNoCallBack   = onNoCallBack;

		string yes = i_strYes;
		// An empty string passed as a caption means "use the default".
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

    public void ShowLocaleString(string i_stringKey, on_Callback onYesCallBack = null, on_Callback onNoCallBack = null, string i_strYes = "", string i_strNo = "" )
    {
        // Looks up the localized message first, then forwards every other argument unchanged.
        this.ShowMessage(LocaleString.Find(i_stringKey), onYesCallBack, onNoCallBack, i_strYes, i_strNo );
    }
}
