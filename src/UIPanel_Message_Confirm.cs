/*
 * Confirm box that runs an optional callback on confirm. It is shown either with ShowMessage or
 * with Coroutine_ShowMessage, which a caller can yield on until the button is pressed.
 */
using System.Collections;
using UnityEngine;

[UIPanelPrefab("Prefabs/UI/MessageBox/Panel_Message_Confirm", "Anchor_Center")]
public class UIPanel_Message_Confirm : MonoBehaviour
{
    public UILabel Label_messageTxt;

    public delegate void on_Callback();

    on_Callback _onConfirmCallBack = null;

    bool block = false;

    bool exitCoroutine = false;

    void Awake()
    {
        PanelRoot.Register<UIPanel_Message_Confirm>(this, null);
        // Also stacked on UndoRoot when it wakes.
        UndoRoot.StackPanel<UIPanel_Message_Confirm>(this);
    }

    void OnClick_Confirm()
    {
        if (block)
            return;

        // block makes later clicks return early, so one show runs the callback once; both show
        // methods clear it.
        block = true;

        PanelRoot.Hide<UIPanel_Message_Confirm>();

        if (_onConfirmCallBack != null)
        {
            _onConfirmCallBack();
        }

        // Set after the callback, which ends the wait in Coroutine_ShowMessage at its next
        // end-of-frame check.
        exitCoroutine = true;
    }

    public void ShowMessage(string i_Msg, on_Callback onConfirmCallBack = null)
    {
        Label_messageTxt.text = i_Msg;
        gameObject.SetActive(true);

        _onConfirmCallBack = onConfirmCallBack;
        block = false;
    }

    public void ShowLocaleString(string i_stringKey, on_Callback onConfirmCallBack = null)
    {
        ShowMessage(LocaleString.Find(i_stringKey), onConfirmCallBack);
    }

    public IEnumerator Coroutine_ShowMessage(string i_Msg, on_Callback onConfirmCallback = null)
    {
        exitCoroutine = false;
        block = false;
        Label_messageTxt.text = i_Msg;
        gameObject.SetActive(true);

        _onConfirmCallBack = onConfirmCallback;

        while (exitCoroutine == false)
        {
            yield return new WaitForEndOfFrame();
        }
    }
}
