/*
 * Button bar paired with the gacha hero info popup. It switches between a skip layout during a
 * reveal and a result layout afterwards. UpdateButtonInfo and UpdateOneMore choose the active
 * buttons and set Skip or OK on x: -345 when it stands alone, -500 when a second button sits
 * beside it. Clicks are forwarded to the info popup or the reveal popups, and an error is logged
 * when the target panel is absent.
 */
using UnityEngine;

[UIPanelPrefab(@"Prefabs/UI/Store/Panel_GaChaHeroInfo_PopupButton", "Anchor_GaChaBottomRight")]
public class UIPanel_GaChaHeroInfo_PopupButton : MonoBehaviour {

    public UILabel label_cost = null;
    public GameObject Button_OneMore = null;
    public GameObject Button_Skip = null;
    public GameObject Button_AllSkip = null;
    public GameObject Button_OK = null;

    void Awake() {
        PanelRoot.Register<UIPanel_GaChaHeroInfo_PopupButton>(this);  
    }

    public void UpdateOneMore(bool isUseGem, string cost) {
        label_cost.text = cost;
        if (!isUseGem) {
            Button_Skip.SetActive(false);
            Button_AllSkip.SetActive(false);
            Button_OneMore.SetActive(false);
            Button_OK.SetActive(true);
            // Keeps only y and z of the current position. x is overwritten on each call, so
            // repeated calls do not drift.
            Button_OK.transform.localPosition = new Vector3(-345f, Button_OK.transform.localPosition.y, Button_OK.transform.localPosition.z);
        } else {
            Button_Skip.SetActive(false);
            Button_OK.SetActive(true);
            Button_OK.transform.localPosition = new Vector3(-500f, Button_OK.transform.localPosition.y, Button_OK.transform.localPosition.z);
            // With a multi-hero popup open, AllSkip takes the place of OneMore; a single draw gets
            // OneMore.
            if (PanelRoot.Contains<UIPanel_Rooting_Heroes_Popup>()) {
                Button_AllSkip.SetActive(true);
                Button_OneMore.SetActive(false);
            } else {
                Button_AllSkip.SetActive(false);
                Button_OneMore.SetActive(true);
            }
        }
    }

    public void UpdateButtonInfo() {
        // OK and OneMore are hidden here, so only the skip buttons show until UpdateOneMore runs.
        Button_Skip.SetActive(true);
        if (PanelRoot.Contains<UIPanel_Rooting_Heroes_Popup>()) {
            Button_Skip.transform.localPosition = new Vector3(-500f, Button_Skip.transform.localPosition.y, Button_Skip.transform.localPosition.z);
            Button_AllSkip.SetActive(true);
        } else {
            Button_Skip.transform.localPosition = new Vector3(-345f, Button_Skip.transform.localPosition.y, Button_Skip.transform.localPosition.z);
            Button_AllSkip.SetActive(false);
        }
        Button_OK.SetActive(false);
        Button_OneMore.SetActive(false);
    }

    public void OnClick_Button_Close() {
        if (PanelRoot.Contains<UIPanel_GaChaHeroInfo_Popup>()) {
            PanelRoot.Get<UIPanel_GaChaHeroInfo_Popup>().OnClick_Button_Close();
        } else {
            Debug.LogError("OnClick_Button_Close , not contans :  UIPanel_GaChaHeroInfo_Popup ");
        }
    }

    void OnClick_Skip_Button() {
        if (PanelRoot.Contains<UIPanel_Rooting_Hero_Popup_Show>()) {
            PanelRoot.Get<UIPanel_Rooting_Hero_Popup_Show>().OnClick_Button_Skip();
        } else {
            Debug.LogError("OnClick_Skip_Button , not contans :  UIPanel_Rooting_Hero_Popup_Show ");
        }
        // Audio channels 2 and 1 are stopped before the one-shot plays on channel 2.
        AudioManager.instance.Stop(2);
        AudioManager.instance.Stop(1);
        AudioManager.instance.PlayOneShot(2, "enchant_success_good", true);
    }

    void OnClick_AllSkip_Button() {
        // The flag is set before the reveal closes. Each step is tried on its own, and a missing
        // panel is only logged.
        if (PanelRoot.Contains<UIPanel_Rooting_Heroes_Popup>()) {
            PanelRoot.Get<UIPanel_Rooting_Heroes_Popup>().bSkip = true;
        } else {
            Debug.LogError("OnClick_AllSkip_Button , not contans :  UIPanel_Rooting_Heroes_Popup ");
        }

        if (PanelRoot.Contains<UIPanel_Rooting_Hero_Popup_Show>()) {
            PanelRoot.Get<UIPanel_Rooting_Hero_Popup_Show>().OnClick_Button_Close();
        } else {
            Debug.LogError("OnClick_AllSkip_Button , not contans :  UIPanel_Rooting_Hero_Popup_Show ");
        }
        AudioManager.instance.Stop(2);
        AudioManager.instance.Stop(1);
        AudioManager.instance.PlayOneShot(2, "enchant_success_good", true);
    }

    void OnClick_Button() {
        if (PanelRoot.Contains<UIPanel_Rooting_Hero_Popup_Show>()) {
            PanelRoot.Get<UIPanel_Rooting_Hero_Popup_Show>().OnClick_Button_Close();
        } else {
            Debug.LogError("OnClick_Button , not contans :  UIPanel_Rooting_Hero_Popup_Show ");
        }

        // The shop popup is offered only when neither it nor the multi-hero popup is open.
        if (!PanelRoot.Contains<Panel_PopupShop>() && !PanelRoot.Contains<UIPanel_Rooting_Heroes_Popup>()) {
            CRMManager.instance.ShowPopupShop();
        }
    }

    void OnClick_Button_OneMore() {
        if (PanelRoot.Contains<UIPanel_GaChaHeroInfo_Popup>()) {
            PanelRoot.Get<UIPanel_GaChaHeroInfo_Popup>().OnClick_Button_OneMore();
        } else {
            Debug.LogError("OnClick_Button_OneMore , not contans :  UIPanel_GaChaHeroInfo_Popup ");
        }
    }
}
