/*
 * Popup shown after a successful transcendence. Assigning heroInfo renders the hero avatar into a
 * render target and shows the class icon, a yellow level and name, and the added level cap. Start
 * turns on the preview lights, spawns the effect and plays the success sound. The undo command and
 * the close button both reverse this: lights off, avatar destroyed, texture hidden, the selection
 * state told transcendence closed, the panel hidden, and the CRM popup shop coroutine started.
 */
using UnityEngine;

[UIPanelPrefab("Prefabs/UI/TeamSetting/Panel_Transcend_Result_Popup", "Anchor_Center")]
public class UIPanel_Transcend_Result_Popup : MonoBehaviour
{
    public UILabel label_LvnName;
	public UILabel label_Transcend;
    public UIClassIcon classIcon;

    public GameObject FxTrans;
    public GameObject FxPrefab;
    public GameObject UIFx;

    public GameObject targetTexture;

    HeroInfo m_heroInfo;
    /// <summary>
    /// The setter refreshes the view at once; UpdateHeroInfo ignores null.
    /// </summary>
    public HeroInfo heroInfo { get { return m_heroInfo; } set { m_heroInfo = value; UpdateHeroInfo(); } }

    void Awake()
    {
        PanelRoot.Register<UIPanel_Transcend_Result_Popup>(this);

        UndoRoot.StackCommand(this, onClose);

    }

    void onClose()
    {
		RootScript.Get<LobbyBGRoot>().ShowPreviewLights(false);
	   SceneState_SelectChar.instance.DestroyRenderTargetAvatar();

		targetTexture.SetActive(false);
		SceneState_SelectChar.instance.GetComponent<UIEventReceiver_SelectCharState>().OnCloseTranscend();
		PanelRoot.Hide(this);
        StartCoroutine(CRMManager.instance.Coroutine_ShowPopupShop());
    }

	void Start()
	{
		RootScript.Get<LobbyBGRoot>().ShowPreviewLights(true);
		UIFx.SetActive(true);

		GameObject fx = Instantiate(FxPrefab, FxTrans.transform.position, Quaternion.identity) as GameObject;
		fx.transform.parent = FxTrans.transform;

		AudioManager.instance.PlayOneShot(AudioManager.ChannelName.SFX, "enchant_success_good");
	}

	void UpdateHeroInfo()
    {

        if (m_heroInfo == null)
        {
            return;
        }
	
		SceneState_SelectChar.instance.ChangeRenderTargetAvatar(m_heroInfo);
		targetTexture.SetActive(true);

		classIcon.SetHeroClass(m_heroInfo.recordHeroInfo, (byte)m_heroInfo.EssenceStemp_Step);
		// NGUI color tags make "Lv.N" yellow, e.g. level 40 shows "Lv.40" before the name.
		label_LvnName.text = "[ffff00]Lv." + m_heroInfo.lv.ToString() + "[-] " + m_heroInfo.Name;
		// The localized max-level text is followed by "+N", the hero's transcend_AddLv_MAX.
		label_Transcend.text = LocaleString.Find("Common.Lv.Max") + " +" + m_heroInfo.transcend_AddLv_MAX.ToString();
    }

    void OnClick_Button_Close()
    {
        // Same teardown as onClose, but only when the touch lock is won.
        if (!UITouchBlocker.TryLock())
        {
            return;
        }
        RootScript.Get<LobbyBGRoot>().ShowPreviewLights(false);
        SceneState_SelectChar.instance.DestroyRenderTargetAvatar();

		targetTexture.SetActive(false);
		SceneState_SelectChar.instance.GetComponent<UIEventReceiver_SelectCharState>().OnCloseTranscend();
		PanelRoot.Hide(this);
		StartCoroutine(CRMManager.instance.Coroutine_ShowPopupShop());
	}
}
