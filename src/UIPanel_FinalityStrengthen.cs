/*
 * Hosts the two views of the strengthen panel and switches between them, holding the target hero
 * and the step info passed to the setting view. Awake registers the panel with PanelRoot so the
 * views can fetch it, and pushes an undo command that closes it. Start clears the step info and
 * opens the base view. ShowView_Base and ShowView_Setting each fall back to the other when their
 * view lacks its component. Coroutine_GotoBase is the shared return path after accepting or
 * cancelling in the setting view.
 */
using UnityEngine;
using System.Collections;

[UIPanelPrefab("Prefabs/UI/TeamSetting/Panel_FinalityStrengthen", "Anchor_Center")]
public class UIPanel_FinalityStrengthen : MonoBehaviour {

    public GameObject View_Base;
    public GameObject View_Setting;

    public enum eType
    {
        Base,
        Setting,
    }


    private eType m_ViewType;
    public eType ViewType
    {
        get { return m_ViewType; }
        set { m_ViewType = value; }
    }

    private HeroInfo m_TargetHeroInfo;
    public HeroInfo TargetHeroInfo
    {
        get { return m_TargetHeroInfo; }
        // Assigning a hero also marks it as targeted.
        set
        {
            m_TargetHeroInfo = value;
            m_TargetHeroInfo.targeted = true;
        }
    }


    /// <summary>
    /// Step, option and value handed to the setting view. ShowView_Setting copies them into the
    /// setting component every time it opens.
    /// </summary>
    private EssenceStempOptionInfo m_EssenceStempInfo = new EssenceStempOptionInfo();

    public EssenceStempOptionInfo EssenceStempInfo
    {
        get { return m_EssenceStempInfo; }
        set { m_EssenceStempInfo = value; }
    }
    void Awake()
    {
        PanelRoot.Register<UIPanel_FinalityStrengthen>(this);

        UndoRoot.StackCommand(this, exitFinalityStrengthen);
    }

    // Use this for initialization
    void Start ()
    {
        EssenceStempInfo.Clear();
        ShowView_Base();
    }

    private void exitFinalityStrengthen()
    {
        RootScript.Get<UIEventReceiver_SelectCharState>().OnCloseFinalityStrengthen();

    }

    public void ShowView_Base()
    {
        ViewType = eType.Base;

        View_Setting.SetActive(false);
        View_Base.SetActive(true);

        FinalityStrengthen_Base Base = View_Base.GetComponent<FinalityStrengthen_Base>();

        if (null == Base)
        {
            ShowView_Setting();
            return;
        }
          
        StartCoroutine(Base.Coroutine_RefreshBaseInfo());
    }

    public void ShowView_Setting()
    {
        View_Base.SetActive(false);
        View_Setting.SetActive(true);
        ViewType = eType.Setting;

        FinalityStrengthen_Setting Setting = View_Setting.GetComponent<FinalityStrengthen_Setting>();



        if(null == Setting)
        {
            ShowView_Base();
            return;
        }

        // A learned option becomes both the learned and the selected option, so the list opens
        // with that option highlighted and flagged as learned.
        if (Record_HeroEssenceStempInfo.eOption.none == EssenceStempInfo.Option)
        {
            Setting.CurLearnOption = Record_HeroEssenceStempInfo.eOption.none;
            Setting.SelectOption = Record_HeroEssenceStempInfo.eOption.none;
        }
        else
        {
            Setting.CurLearnOption = EssenceStempInfo.Option;
            Setting.SelectOption = EssenceStempInfo.Option;
        }

        Setting.StepLevel = EssenceStempInfo.Step;
        Setting.CurOptionValue = EssenceStempInfo.OptionValue;
        Setting.SetStepLevel();


        // This coroutine has no yield before its yield break, so it finishes inside
        // StartCoroutine, before RefreshMaterilaIInfo runs.
        StartCoroutine(Setting.Coroutine_CreateEssenceStempOptionList());

        Setting.RefreshMaterilaIInfo();
    }

    /// <summary>
    /// Switches to the base view and has PanelRoot show the item inventory and refresh its list.
    /// Touch is re-enabled here only on the early exits; on the normal path the caller restores it.
    /// </summary>
    public IEnumerator Coroutine_GotoBase()
    {

        UIPanel_FinalityStrengthen Panel = PanelRoot.Get<UIPanel_FinalityStrengthen>();

        if(null == Panel )
        {
            Player_Info.instance.useTouch(true);
            yield break;
        }

        ShowView_Base();

        FinalityStrengthen_Base Base = View_Base.GetComponent<FinalityStrengthen_Base>();

        if (null == Base)
        {
            ShowView_Setting();

            Player_Info.instance.useTouch(true);
            yield break;
        }

        PanelRoot.Show<UIPanel_ItemInventory>().ReFreshItemList();
        yield break;
    }


}
