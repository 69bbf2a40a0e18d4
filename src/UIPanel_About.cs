/*
 * Message panel with a title, a body text and one confirm button. It registers with PanelRoot and
 * the undo stack in Awake; ShowMessage or ShowLocaleString fill it and store an optional callback,
 * which OnClick_Confirm invokes before hiding the panel.
 */
using UnityEngine;

[UIPanelPrefab("Prefabs/UI/MessageBox/Panel_About", "Anchor_Center")]
public class UIPanel_About : MonoBehaviour
{
	public delegate void on_Callback();
	
	public UILabel Label_title;
	public UILabel Label_messageTxt;
	
	on_Callback _onConfirmCallBack;

	
	void Awake ()
	{
		PanelRoot.Register<UIPanel_About>(this);
		UndoRoot.StackPanel<UIPanel_About>(this, false);
	}

	void OnClick_Confirm()
	{
		if (_onConfirmCallBack != null)
			_onConfirmCallBack();

		PanelRoot.Hide(this);
	}
	
	
	public void ShowMessage(string i_Title, string i_Msg, on_Callback onConfirmCallBack = null)
	{
		Label_title.text = i_Title;
		Label_messageTxt.text = i_Msg;
		
		this.gameObject.SetActive(true);
		
		// Only the latest callback is kept; passing none clears a previous one.
		_onConfirmCallBack = onConfirmCallBack;
	}
	
	public void ShowLocaleString(string i_stringKey_Title, string i_stringKey_Msg, on_Callback onConfirmCallBack = null)
	{
		ShowMessage(LocaleString.Find(i_stringKey_Title), LocaleString.Find(i_stringKey_Msg), onConfirmCallBack);
	}
}
