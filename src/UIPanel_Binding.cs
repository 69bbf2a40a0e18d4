/*
 * Popup that offers to bind the account to one of two login platforms. Each button shows a yes/no
 * confirmation, and only Yes requests a platform session for that server type with the app key and
 * hides this panel.
 */
using UnityEngine;
using GameMessage;

[UIPanelPrefab("Prefabs/UI/Panel_Binding", "Anchor_Center")]
public class UIPanel_Binding : MonoBehaviour
{
    void Awake()
    {
        PanelRoot.Register<UIPanel_Binding>( this );
        UndoRoot.StackPanel<UIPanel_Binding>(this, false);
    }

    void OnClick_Exit()
    {
        PanelRoot.Hide( this );
    }

    void OnClick_Facebook()
    {
        // Cancel passes null, so declining only closes the confirmation and leaves this panel
        // open.
        PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(LocaleString.Find("Lobby.Bind.FaceBookMessage"), OnYesFacebook, null, LocaleString.Find("Common.OK"), LocaleString.Find("Common.Cancel"));
    }
    void OnYesFacebook()
    {
        TALNORELGuestBind.Instance.TALNORELGetPlatformSession(eLoginServerType.LOGINSERVER_FACEBOOK, TORVITRO.AppEnvironment.AppKey);
        PanelRoot.Hide(this);
    }

    void OnClick_Calsaria()
    {
        PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(LocaleString.Find("Lobby.Bind.CalsariaMessage"), OnYesCalsaria, null, LocaleString.Find("Common.OK"), LocaleString.Find("Common.Cancel"));
    }
    void OnYesCalsaria()
    {
        TALNORELGuestBind.Instance.TALNORELGetPlatformSession(eLoginServerType.LOGINSERVER_CALSARIA, TORVITRO.AppEnvironment.AppKey);
        PanelRoot.Hide(this);
    }
}
