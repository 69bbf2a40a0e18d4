/*
 * Shows an accept/cancel dialog that also displays a price. ShowMessage fills the message and
 * price labels, activates the panel, keeps the two callbacks and labels the Button_Accept and
 * Button_Close children. It uses the Common.Accept and Common.Cancel strings when no caption is
 * given. The accept and close handlers each need the UITouchBlocker lock, run their callback if
 * one is set, and then hide the panel through PanelRoot.
 */
using UnityEngine;

[UIPanelPrefab("Prefabs/UI/MessageBox/Panel_Message_YesNo_UseGem", "Anchor_Center")]
public class UIPanel_Message_YesNo_UseGem : MonoBehaviour
{
    public UILabel	Label_messageTxt;
	public UILabel	Label_Price;

	public delegate void on_Callback();
	private on_Callback _onYesCallBack;
	private on_Callback _onNoCallBack;

	// Handles create.
	// ------------------------------------------------------------
	void Awake()
	{
		PanelRoot.Register<UIPanel_Message_YesNo_UseGem>( this );
		UndoRoot.StackPanel<UIPanel_Message_YesNo_UseGem>(this, false);
	}	

	//=================
	// UI Event.
	//=================
	//Btn.
	private void OnClick_Accept()
	{
		// Without the lock, the click does nothing.
		if(UITouchBlocker.TryLock() == false) {
			return;
		}
	
		if(_onYesCallBack != null)
		{
			// The accept callback runs before the panel is hidden.
			_onYesCallBack();
		}

		PanelRoot.Hide(this);
	}

	//Btn.
	private void OnClick_Close()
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
		// Captions go to the "Label" child of each named button. Missing children are skipped.
		yesButtonTr = this.gameObject.transform.FindChild("Button_Accept");
        if(yesButtonTr)
        {
            Transform txtTr = yesButtonTr.transform.FindChild("Label");
            if(txtTr)
            {
				txtTr.GetComponent<UILabel>().text = i_strYes;
            }
        }


		Transform noButtonTr;
		noButtonTr = this.gameObject.transform.FindChild("Button_Close");
        if(noButtonTr)
        {
            Transform txtTr = noButtonTr.transform.FindChild("Label");
            if(txtTr)
            {
				txtTr.GetComponent<UILabel>().text = i_strNo;
            }
        }
    }

    public void ShowMessage(string i_Msg, int i_price = 0, on_Callback onYesCallBack = null, on_Callback onNoCallBack = null, string i_strYes = "", string i_strNo = "" )
    {        
        this.Label_messageTxt.text = i_Msg;
		// The price is written as a plain integer with no digit grouping, so 1500 shows as "1500".
		// The default is 0.
		this.Label_Price.text = i_price.ToString();
        gameObject.SetActive(true);

        // Replaces any callbacks from an earlier call. Either one may be null.
        _onYesCallBack  = onYesCallBack;
		_onNoCallBack   = onNoCallBack;

		string yes = i_strYes;
		// A null or empty caption is replaced by the localized default.
		if(System.String.IsNullOrEmpty(yes))
		{
			yes = LocaleString.Find("Common.Accept");
		}

		string no = i_strNo;
		if(System.String.IsNullOrEmpty(no))
		{
			no = LocaleString.Find("Common.Cancel");
		}

        setButtonText(yes, no);
    }

    public void ShowLocaleString(string i_stringKey, int i_price = 0, on_Callback onYesCallBack = null, on_Callback onNoCallBack = null, string i_strYes = "", string i_strNo = "" )
    {
        // The locale key is resolved first, and the price and callbacks are passed on as given.
        this.ShowMessage(LocaleString.Find(i_stringKey), i_price, onYesCallBack, onNoCallBack, i_strYes, i_strNo );
    }
}
