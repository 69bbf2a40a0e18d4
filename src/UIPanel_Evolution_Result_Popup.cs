/*
 * Shows a hero's evolution result and offers a paid random retry. Assigning heroInfo renders the
 * hero onto the render-target texture, writes its level and name, sets the class icon and decides
 * whether the gem and ticket retry buttons appear. Awake places onClose on the undo stack, and
 * onClose does the same teardown as the close button: lights off, avatar and texture removed, the
 * select-character state told the popup closed, then the shop popup. Each retry button checks gems
 * or tickets, stores the payment mode on the evolution panel and opens a confirmation whose
 * yes-callback asks that panel to retry.
 */
using System;
using UnityEngine;

[UIPanelPrefab("Prefabs/UI/TeamSetting/Panel_Evolution_Result_Popup", "Anchor_Center")]
public class UIPanel_Evolution_Result_Popup : MonoBehaviour
{
    /// <summary>
    /// The setter redraws the whole panel, so the serialized references used by UpdateHeroInfo must
    /// be wired before the first assignment.
    /// </summary>
    public HeroInfo heroInfo
    {
        get
        {
            return this.m_heroInfo;
        }
        set
        {
            this.m_heroInfo = value;
            this.UpdateHeroInfo();
        }
    }

    /// <summary>
    /// Setting this true before assigning heroInfo hides the retry buttons; UpdateHeroInfo can set
    /// it true but never sets it back to false.
    /// </summary>
    public bool NoMoreRandomEvolution
    {
        get
        {
            return this.noMoreRandomEvolution;
        }
        set
        {
            this.noMoreRandomEvolution = value;
        }
    }

    public bool IsRandomEvolutionUseGem
    {
        get
        {
            return this.isRandomEvolutionUseGem;
        }
        set
        {
            this.isRandomEvolutionUseGem = value;
        }
    }

    private void Awake()
    {
        // Registering lets PanelRoot.Get and Hide find this instance, and the stacked undo command
        // makes the back action run onClose.
        PanelRoot.Register<UIPanel_Evolution_Result_Popup>(this, null);
        UndoRoot.StackCommand(this, new UndoRoot.UndoCommand(this.onClose), false);
    }

    private void onClose()
    {
        // The preview lights turned on in Start and the avatar shown in UpdateHeroInfo are
        // released here before the panel hides.
        RootScript.Get<LobbyBGRoot>().ShowPreviewLights(false);
        SceneState_SelectChar.instance.DestroyRenderTargetAvatar();
        this.targetTexture.SetActive(false);
        SceneState_SelectChar.instance.GetComponent<UIEventReceiver_SelectCharState>().OnCloseEvolution();
        CRMManager.instance.ShowPopupShop();

        PanelRoot.Hide(this);
    }

    private void Start()
    {
        RootScript.Get<LobbyBGRoot>().ShowPreviewLights(true);
        this.UIFx.SetActive(true);
        // The effect is spawned at FxTrans's position and then parented to it, so it stays under
        // that anchor in the hierarchy.
        GameObject gameObject = UnityEngine.Object.Instantiate(this.FxPrefab, this.FxTrans.transform.position, Quaternion.identity) as GameObject;
        gameObject.transform.parent = this.FxTrans.transform;
        AudioManager.instance.PlayOneShot(2, "enchant_success_good", true);
    }

    private void UpdateHeroInfo()
    {
        // With a null hero the method returns early and leaves the previous display unchanged.
        if (this.m_heroInfo == null)
        {
            return;
        }
        SceneState_SelectChar.instance.ChangeRenderTargetAvatar(this.m_heroInfo);
        this.targetTexture.SetActive(true);
        this.classIcon.SetHeroClass(this.m_heroInfo.recordHeroInfo, 0);
        // NGUI colour markup: for level 30 the label reads "[ffff00]Lv.30[-] " followed by the
        // name, so only the level part is coloured yellow.
        this.label_LvnName.text = "[ffff00]Lv." + this.m_heroInfo.lv.ToString() + "[-] " + this.m_heroInfo.Name;
        this.label_HeroViewStrengthen.text = string.Empty;

        // Random retry is shown only when this console value is exactly 1; any other value hides
        // both retry buttons.
        if (ConsoleValue.Find("Evolution.Random.Open") == 1)
        {
            int evolutionRendomPrice = PanelRoot.Get<UIPanel_Evolution>().GetEvolutionRendomPrice(PanelRoot.Get<UIPanel_Evolution>().StartEvolutionClass, PanelRoot.Get<UIPanel_Evolution>().CurrentPhase);

            // A price of 0 for the evolution panel's start class and current phase is treated as
            // no retry being available.
            if (evolutionRendomPrice == 0)
            {
                noMoreRandomEvolution = true;
            }

            if (noMoreRandomEvolution)
            {
                this.Button_ReEvolution.SetActive(false);
                this.Button_ReEvolution_Ticket.SetActive(false);
                // With the retry buttons hidden, the OK button moves to x = 0 and keeps its y and
                // z.
                this.Button_ok.transform.localPosition = new Vector3(0.0f, this.Button_ok.transform.localPosition.y, this.Button_ok.transform.localPosition.z);
            }
            else
            {
                this.Button_ReEvolution.SetActive(true);
                this.Button_ReEvolution_Ticket.SetActive(true);
                this.Label_Price.text = evolutionRendomPrice.ToString();
            }
        }
        else
        {
            this.Button_ReEvolution.SetActive(false);
            this.Button_ReEvolution_Ticket.SetActive(false);
            this.Button_ok.transform.localPosition = new Vector3(0.0f, this.Button_ok.transform.localPosition.y, this.Button_ok.transform.localPosition.z);
        }
    }

    private void OnClick_Button_Close()
    {
        // If the touch lock cannot be taken, the tap is ignored, which stops repeated taps from
        // running this twice.
        if (!UITouchBlocker.TryLock(string.Empty))
        {
            return;
        }

        RootScript.Get<LobbyBGRoot>().ShowPreviewLights(false);
        SceneState_SelectChar.instance.DestroyRenderTargetAvatar();
        this.targetTexture.SetActive(false);
        SceneState_SelectChar.instance.GetComponent<UIEventReceiver_SelectCharState>().OnCloseEvolution();
 		CRMManager.instance.ShowPopupShop();

        PanelRoot.Hide(this);
    }

    private void OnClick_Button_RetryByGem()
    {
        if (!UITouchBlocker.TryLock(string.Empty))
        {
            return;
        }

        int evolutionRendomPrice = PanelRoot.Get<UIPanel_Evolution>().GetEvolutionRendomPrice(PanelRoot.Get<UIPanel_Evolution>().StartEvolutionClass, PanelRoot.Get<UIPanel_Evolution>().CurrentPhase);

        // Gem is widened to a signed 64-bit value before comparing with the int price; for example
        // 50 gems against a price of 100 opens the buy-gems prompt.
        if ((long)(ulong)Player_Info.instance.Gem < evolutionRendomPrice)
        {
            PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(LocaleString.Find("Shop.GemShortageBuyGem"), this.OnOpenGemShop, null, LocaleString.Find("Common.Yes"), LocaleString.Find("Common.No"));

            return;
        }

        string message = string.Format(LocaleString.Find("Lobby.TeamSetting.HeroEvolution.RandomWanning"), evolutionRendomPrice);
        // The payment mode is stored on the evolution panel before the dialog opens, and
        // OnRandomEvolution reads it back from there.
        PanelRoot.Get<UIPanel_Evolution>().IsrandomEvolutionUseGem = true;
        PanelRoot.Show<UIPanel_Message_YesNo_UseGem>().ShowMessage(message, evolutionRendomPrice, this.OnRandomEvolution, null, string.Empty, string.Empty);
    }

    private void OnClick_Button_RetryByTicket()
    {
        if (!UITouchBlocker.TryLock(string.Empty))
        {
            return;
        }

        // The check fails only when the ticket count is 0.
        if (1u > Player_Info.instance.RandomEvolutionTicket)
        {
            PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.TeamSetting.HeroEvolution.RandomTicketNotOwnConfirm"), null);

            return;
        }

        string message = string.Format(LocaleString.Find("Lobby.TeamSetting.HeroEvolution.RandomTicketWanning"));
        PanelRoot.Get<UIPanel_Evolution>().IsrandomEvolutionUseGem = false;
        PanelRoot.Show<UIPanel_Message_YesNo_UseGoods>().ShowMessage(message, 0, UIPanel_Message_YesNo_UseGoods.Type.eRandomEvolutionTicket, this.OnRandomEvolution, null, string.Empty, string.Empty);
    }

    private void OnRandomEvolution()
    {
        // The retry gets the current hero and the stored payment mode; this popup is hidden
        // without the teardown that onClose performs.
        PanelRoot.Get<UIPanel_Evolution>().OnEvolution_RETRY(this.m_heroInfo, PanelRoot.Get<UIPanel_Evolution>().IsrandomEvolutionUseGem);
        PanelRoot.Hide(this);
    }

    private void OnOpenGemShop()
    {
        PanelRoot.Show<UIPanel_GemShop>();
    }

    public UILabel label_LvnName;

    public UILabel label_HeroViewStrengthen;

    public UIClassIcon classIcon;

    public GameObject FxTrans;

    public GameObject FxPrefab;

    public GameObject UIFx;

    public GameObject Button_ok;

    public GameObject Button_ReEvolution;

    public GameObject Button_ReEvolution_Ticket;

    public UILabel Label_Price;

    public GameObject targetTexture;

    private HeroInfo m_heroInfo;

    private bool noMoreRandomEvolution;

    private bool isRandomEvolutionUseGem = true;
}
