/*
 * Generic one-button message popup. A caller passes text or a locale key together with an optional
 * callback. Confirming, or the undo command stacked in Awake, hides the panel and then runs the
 * stored callback.
 */
using UnityEngine;
using GameKernel;

[UIPanelPrefab( "Prefabs/UI/Panel_Advice_NextStage", "Anchor_Center" )]
public class UIPanel_Advice_NextStage : MonoBehaviour {

	public UILabel Label_messageTxt;

	public delegate void on_Callback();
	on_Callback _onConfirmCallBack;

	void Awake() {
		PanelRoot.Register(this);

		UndoRoot.StackCommand(this, OnButton_Exit);
	}

	void OnButton_Exit() {
        
        PanelRoot.Hide(this);
        
        if (_onConfirmCallBack != null)
        {
            _onConfirmCallBack();
        }

    }	

	void OnClick_Confirm() {
        OnButton_Exit();
	}

	public void ShowMessage(string i_Msg, on_Callback onConfirmCallBack = null) { 
		Label_messageTxt.text = i_Msg;

        gameObject.SetActive(true);

		// Each call replaces the callback, and the null default clears one left from an earlier
		// message.
		_onConfirmCallBack = onConfirmCallBack;
	}

	public void ShowLocaleString(string i_stringKey, on_Callback onConfirmCallBack = null) {
		ShowMessage(LocaleString.Find(i_stringKey), onConfirmCallBack);
	}
}
