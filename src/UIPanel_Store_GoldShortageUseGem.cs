/*
 * Dialog that shows a gem cost for covering a gold shortage and runs yes or no callbacks supplied
 * by the caller. UpdateInfo must be called after the panel is shown to set the text and store the
 * callbacks; each button runs its callback, if one is set, and then hides the panel.
 */
using UnityEngine;

[UIPanelPrefab("Prefabs/UI/Store/Panel_Store_GoldShortageUseGem", "Anchor_Center")]
public class UIPanel_Store_GoldShortageUseGem : MonoBehaviour
{
    public delegate void on_Callback();

    public UILabel label_message;
    public UILabel Label_Price;

    private on_Callback _onYesCallBack = null;
    private on_Callback _onNoCallBack = null;

    //------------------------------------------------------------
    void Awake()
    {
        PanelRoot.Register(this);
        UndoRoot.StackPanel(this);
    }

    public void UpdateInfo(int i_cost, on_Callback onYesCallBack = null, on_Callback onNoCallBack = null)
    {
        label_message.text = string.Format(LocaleString.Find("Shop.GoldShortageUseGem"), i_cost);
        Label_Price.text = i_cost.ToString();

        _onYesCallBack = onYesCallBack;
        _onNoCallBack = onNoCallBack;
    }

    void OnClick_Accept()
    {
        // If the touch lock is already held, the click is dropped and the panel stays open.
        if (!UITouchBlocker.TryLock()) return;

        if (_onYesCallBack != null)
        {
            _onYesCallBack();
        }

        PanelRoot.Hide(this);
    }

    void OnClick_Close()
    {
        if (!UITouchBlocker.TryLock()) return;

        if (_onNoCallBack != null)
        {
            _onNoCallBack();
        }

        PanelRoot.Hide(this);
    }
}
