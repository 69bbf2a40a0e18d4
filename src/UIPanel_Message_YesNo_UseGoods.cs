/*
 * Shows an accept/cancel dialog that displays a cost in one chosen kind of goods. ShowMessage sets
 * the message, switches every currency display off, then turns on and fills the one that matches
 * the Type argument. After that it stores the callbacks and sets the button captions, using
 * Common.Accept and Common.Cancel when none are given. Accept and close each need the
 * UITouchBlocker lock, run their callback if one is set, and then hide the panel through
 * PanelRoot.
 */
using UnityEngine;

[UIPanelPrefab("Prefabs/UI/MessageBox/Panel_Message_YesNo_UseGoods", "Anchor_Center")]
public class UIPanel_Message_YesNo_UseGoods : MonoBehaviour
{
    /// <summary>
    /// Picks which currency object and price label ShowMessage shows. The default is eGold.
    /// </summary>
    public enum Type
    {
        eGold,
        eHonor,
        eFriendsPT,
        eEventStone,
        eSoulStone,
        eRandomEvolutionTicket,
        eCrushStamp,
    }

    public UILabel	Label_messageTxt;

    /// <summary>
    /// Each currency pairs a GameObject, which is toggled, with a UILabel for its price.
    /// RandomEvolutionTicket has no price label.
    /// </summary>
    public GameObject   Gold;
	public UILabel	Label_Price_Gold;
	
    public GameObject   Honor;
    public UILabel	Label_Price_Honor;

    public GameObject   FriendsPT;
    public UILabel	Label_Price_FriendsPT;

    public GameObject   EventStone;
    public UILabel	Label_Price_EventStone;

    public GameObject RandomEvolutionTicket;

    public GameObject HeroCrushStamp;
    public UILabel	Label_Price_CrushStamp;

	public delegate void on_Callback();
	private on_Callback _onYesCallBack;
	private on_Callback _onNoCallBack;

	// Handles create.
	// ------------------------------------------------------------
	void Awake()
	{
		PanelRoot.Register<UIPanel_Message_YesNo_UseGoods>( this );
		UndoRoot.StackPanel<UIPanel_Message_YesNo_UseGoods>(this, false);
	}	

	//=================
	// UI Event.
	//=================
	//Btn.
	private void OnClick_Accept()
	{
		// A refused lock ignores the click.
		if(UITouchBlocker.TryLock() == false) {
			return;
		}
	
		if(_onYesCallBack != null)
		{
			// The callback runs before PanelRoot hides the panel.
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
		// Captions go to the "Label" child of Button_Accept and Button_Close, and any part that is
		// not found is skipped.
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

    public void ShowMessage(string i_Msg, int i_price = 0, Type i_type = Type.eGold, on_Callback onYesCallBack = null, on_Callback onNoCallBack = null, string i_strYes = "", string i_strNo = "")
    {        
        this.Label_messageTxt.text = i_Msg;
        // All currency objects are switched off first, then only the chosen one is switched on.
        this.Gold.SetActive(false);
        this.Honor.SetActive(false);
        this.FriendsPT.SetActive(false);
        this.EventStone.SetActive(false);
        this.RandomEvolutionTicket.SetActive(false);
        this.HeroCrushStamp.SetActive(false);
        // Only the shown case's label is written. Labels for the other currencies keep their old
        // text but stay hidden.
        switch (i_type)
        {
        case Type.eGold:
            // The "#,0" format groups thousands, so 12345 shows as "12,345" with the current
            // culture's separator, and 0 shows as "0".
            this.Label_Price_Gold.text = i_price.ToString("#,0");
            this.Gold.SetActive(true);
            break;

        case Type.eHonor:
			this.Label_Price_Honor.text = i_price.ToString("#,0");
            this.Honor.SetActive(true);
            break;

        case Type.eFriendsPT:
			this.Label_Price_FriendsPT.text = i_price.ToString("#,0");
            this.FriendsPT.SetActive(true);
            break;

        case Type.eEventStone:
            this.Label_Price_EventStone.text = i_price.ToString("#,0");
            this.EventStone.SetActive(true);
            break;
        case Type.eRandomEvolutionTicket:
            // This type turns on its object but shows no price, because the ticket has no price
            // label.
            this.RandomEvolutionTicket.SetActive(true);
            break;

        case Type.eCrushStamp:
            this.Label_Price_CrushStamp.text = i_price.ToString("#,0");
            this.HeroCrushStamp.SetActive(true);
            break;
        }

        // Each call replaces both callbacks, and null is allowed for either.
        _onYesCallBack  = onYesCallBack;
		_onNoCallBack   = onNoCallBack;

		string yes = i_strYes;
		// Empty or null captions fall back to the localized accept and cancel text.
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

    public void ShowLocaleString(string i_stringKey, int i_price = 0, Type i_type = Type.eGold, on_Callback onYesCallBack = null, on_Callback onNoCallBack = null, string i_strYes = "", string i_strNo = "")
    {
        // The locale key is looked up, and the price, type, callbacks and captions are passed on
        // unchanged.
        this.ShowMessage(LocaleString.Find(i_stringKey), i_price, i_type, onYesCallBack, onNoCallBack, i_strYes, i_strNo );
    }
}
