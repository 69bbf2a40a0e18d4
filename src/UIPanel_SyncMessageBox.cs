/*
 * A modal message box with either a single Confirm button or a ReTry and Exit pair. ShowMessage
 * stores the callbacks and a quit flag. The click handlers run the callback, hide the panel, and
 * for Exit, or for Confirm when the flag is set, quit the application.
 */
using UnityEngine;

[UIPanelPrefab("Prefabs/UI/Panel_SyncMessageBox", "Anchor_Center")]
public class UIPanel_SyncMessageBox : MonoBehaviour
{
	public UILabel label_Message;
	
	public GameObject Button_Confirm;
	public GameObject Button_ReTry;
	public GameObject Button_Exit;
	
	public delegate void on_Callback ();
	
	private on_Callback _onConfirmCallBack;
	private on_Callback _onReTrycallBack;
	private on_Callback _onExitcallBack;

    /// <summary>
    /// Decides whether Confirm quits the application. Awake sets it to true, and each ShowMessage
    /// overload overwrites it.
    /// </summary>
    bool confirmExit = true;

    void Awake()
	{
		name = "Panel_SyncMessageBox";
		PanelRoot.Register<UIPanel_SyncMessageBox>(this);
        confirmExit = true;
	}

   
    public void ShowMessage(string text)
    {
        Player_Info.instance.useTouch(true);
		Button_Confirm.SetActive(true);
		Button_ReTry.SetActive(false);
		Button_Exit.SetActive(false);
       

        label_Message.text = text;
        // This overload never quits on Confirm, and Confirm runs no callback from any earlier
        // call.
        _onConfirmCallBack = null;
        confirmExit = false;
    }

    /// <summary>
    /// When i_isYesNo is true, ReTry and Exit are shown and Confirm is hidden; when false, only
    /// Confirm is shown. With the defaults, Confirm quits after running its callback.
    /// </summary>
    public void ShowMessage(string text, on_Callback onConfirmCallBack, on_Callback onReTrycallBack, on_Callback onExitcallBack, bool i_isYesNo = true, bool i_ConfirmExit = true)
	{
        Player_Info.instance.useTouch(true);

		_onConfirmCallBack =  onConfirmCallBack;
		_onReTrycallBack =  onReTrycallBack;
		_onExitcallBack = onExitcallBack;

        if (i_isYesNo)
        {
            Button_Confirm.SetActive(false);
            Button_ReTry.SetActive(true);
            Button_Exit.SetActive(true);

        }
        else
        {
            Button_Confirm.SetActive(true);
            Button_ReTry.SetActive(false);
            Button_Exit.SetActive(false);
        }
        
		label_Message.text = text;

        confirmExit = i_ConfirmExit;

    }

	void OnClick_Button_Confirm()
	{
		// The confirm callback runs before the panel hides and before any quit.
		if(_onConfirmCallBack != null)	_onConfirmCallBack();
		
		PanelRoot.Hide<UIPanel_SyncMessageBox>();

        if(confirmExit)
            LevelFacade.Quit();
	}
	
	void OnClick_Button_ReTry()
	{	
		_onReTrycallBack();
		PanelRoot.Hide<UIPanel_SyncMessageBox>();
		
	}
	
	void OnClick_Button_Exit()
	{		
		// Exit quits no matter what confirmExit holds. Its callback runs first, then the panel
		// hides.
		_onExitcallBack();
		PanelRoot.Hide<UIPanel_SyncMessageBox>();
		LevelFacade.Quit();
	}
}
