/*
 * Shows one drawn hero after a soul stone draw: a rendered avatar, class icon, level and name,
 * plus a gem-paid re-draw button when re-draws are enabled and still allowed. Setting heroInfo
 * redraws everything at once, so NoMoreReTrySoulStoneGachaHero has to be set first. The re-draw
 * price comes from the select gacha panel's record, and confirming a re-draw hands control back to
 * that panel. Closing, by button or by the undo/back step, turns off the preview lights and frees
 * the render avatar.
 */
using UnityEngine;
using GameKernel;
using PROTOCOL;

[UIPanelPrefab("Prefabs/UI/SoulStoneShop/Panel_SoulStone_Result_Popup", "Anchor_Center")]
/// <summary>
/// 소울스톤으로 Gacha한 결과 UI.
/// 1회의 영웅 뽑기에 대한 일반적인 결과를 출력해준다.
/// </summary>
public class UIPanel_SoulStone_Result_Popup : MonoBehaviour
{
    public UILabel 		label_LvnName;
    public UILabel 		label_HeroViewStrengthen;		/// 단순 강화 수치 표현.
    public UIClassIcon 	classIcon;

    public GameObject FxTrans;
    public GameObject FxPrefab;
    public GameObject UIFx;
    
    public GameObject Button_ok;
    public GameObject Button_RetryByGem;
    public UILabel Label_Price;

    public GameObject targetTexture;

    private HeroInfo m_heroInfo = null;
    /// <summary>
    /// Set by the caller before heroInfo; true hides the re-draw button.
    /// </summary>
    private bool noMoreReTrySoulStoneGachaHero = false;

    public HeroInfo heroInfo 
    { 
        get  {return m_heroInfo;} 
        set 
        { 
            m_heroInfo = value;
            UpdateHeroInfo();
        } 
    }

    public bool NoMoreReTrySoulStoneGachaHero { get {return noMoreReTrySoulStoneGachaHero;} set {noMoreReTrySoulStoneGachaHero = value;} }

    void Awake()
    {
        PanelRoot.Register<UIPanel_SoulStone_Result_Popup>(this);

        // The undo/back step uses onClose, which does the same cleanup as the close button but
        // takes no touch lock.
        UndoRoot.StackCommand(this, onClose);
    }

    void onClose()
    {
        RootScript.Get<LobbyBGRoot>().ShowPreviewLights(false);
        SceneState_SelectChar.instance.DestroyRenderTargetAvatar();
        targetTexture.SetActive(false);
        PanelRoot.Hide(this);
    }

    void Start()
    {
        // Preview lights go on here and off on close; the effect and sound play once per component
        // start.
        RootScript.Get<LobbyBGRoot>().ShowPreviewLights(true);

        UIFx.SetActive(true);

        GameObject fx = Instantiate(FxPrefab, FxTrans.transform.position, Quaternion.identity) as GameObject;
        fx.transform.parent = FxTrans.transform;

        AudioManager.instance.PlayOneShot((int)AudioMixer.Occasion, "enchant_success_good", true);
    }

    private void UpdateHeroInfo()
    {
        // A null hero leaves the popup as it was.
        if (m_heroInfo == null) 
            return;

        SceneState_SelectChar.instance.ChangeRenderTargetAvatar(m_heroInfo);
        targetTexture.SetActive(true);

        classIcon.SetHeroClass(m_heroInfo.recordHeroInfo, 0);
        label_LvnName.text = "[ffff00]Lv." + m_heroInfo.lv + "[-] " + m_heroInfo.Name ;
        label_HeroViewStrengthen.text = string.Empty;

        // Reads the re-draw price from the select gacha panel through PanelRoot.
        int ReTryGemStone = (int)PanelRoot.Get<UIPanel_SoulStoneSelectGacha>().recordSoulStoneHeroList.ReTryGemStone;

        // The re-draw button shows only when console value ReTrySoulStoneGachaHero is 1 and
        // re-draws are not used up. Otherwise the OK button moves to x = 0 in its parent and keeps
        // its y and z.
        if(ConsoleValue.Find("ReTrySoulStoneGachaHero") == 1)
        {
            if(NoMoreReTrySoulStoneGachaHero)
            {
                Button_RetryByGem.SetActive(false);
                Button_ok.transform.localPosition = new Vector3(0, Button_ok.transform.localPosition.y, Button_ok.transform.localPosition.z);
            }
            else
            {
                Button_RetryByGem.SetActive(true);
                Label_Price.text  = ReTryGemStone.ToString();
            }
        }
        else
        {
            Button_RetryByGem.SetActive(false);
            Button_ok.transform.localPosition = new Vector3(0, Button_ok.transform.localPosition.y, Button_ok.transform.localPosition.z);
        }
    }

    void OnClick_Button_Close()
    {
        if (!UITouchBlocker.TryLock(string.Empty))      return;

        RootScript.Get<LobbyBGRoot>().ShowPreviewLights(false);
        SceneState_SelectChar.instance.DestroyRenderTargetAvatar();
        targetTexture.SetActive(false);

        PanelRoot.Hide(this);
    }
    void OnClick_Button_RetryByGem()
    {
        if (!UITouchBlocker.TryLock(string.Empty))      return;

        int ReTryGemStone = (int)PanelRoot.Get<UIPanel_SoulStoneSelectGacha>().recordSoulStoneHeroList.ReTryGemStone;

        // When gems are short, a yes/no popup offers the gem shop and nothing is charged.
        // Otherwise a confirm popup shows the price and runs OnRetry_ByGem on yes.
        if (Player_Info.instance.Gem < ReTryGemStone)
        {
            UIPanel_Message_YesNo popup = PanelRoot.Show<UIPanel_Message_YesNo>();
            popup.ShowMessage(LocaleString.Find("Shop.GemShortageBuyGem"), OnOpenGemShop, null, LocaleString.Find("Common.Yes"), LocaleString.Find("Common.No"));
        }
        else
        {
            string wanningMsg = string.Format(LocaleString.Find("Lobby.SoulStoneShop.GachaHero.ReTryWanning"),  ReTryGemStone);
            UIPanel_Message_YesNo_UseGem popup = PanelRoot.Show<UIPanel_Message_YesNo_UseGem>();
            popup.ShowMessage(wanningMsg, ReTryGemStone, OnRetry_ByGem, null, string.Empty, string.Empty);
        }
    }
    void OnRetry_ByGem()
    {
        // Hands the re-draw to the select panel before hiding. That panel's effect coroutine shows
        // the new result again.
        PanelRoot.Get<UIPanel_SoulStoneSelectGacha>().OnGacha_RETRY_OneMore();
        PanelRoot.Hide(this);
    }
    void OnOpenGemShop()
    {
        PanelRoot.Show<UIPanel_GemShop>();
    }
}
