/*
 * One row in a list of essence stamp steps. SetItemInfo shows the step number and, when learned,
 * the option name and percent with the Change button; otherwise it blanks the option text and
 * shows Execute, enabled only when bStempPossible. SetItemInfo_Visit fills the same labels but
 * hides Execute and never activates Change, for read-only viewing. Both click handlers pass this
 * row's info to UIPanel_FinalityStrengthen and open its setting view, disabling touch and showing
 * sync loading around the work.
 */
using UnityEngine;
using GameDB;

public class UIItem_EssenceStempInfo : cUIScrollListBase
{
    public GameObject sprite_bg;
    public GameObject Button_Execute;
    public GameObject Button_Change;

    public UILabel Label_ExecuteStep;
    public UILabel Label_ExecuteOption;
    public UILabel Label_ExecuteValue;
    public GameObject sprite_bg_Lock;
      
    private EssenceStempOptionInfo m_itemInfo;

    private bool m_IsSelect = false;

    #region public properties

    public EssenceStempOptionInfo itemInfo
    {
        get { return m_itemInfo; }
        set { m_itemInfo = value; }
    }

    public bool IsSelect
    {
        get { return m_IsSelect; }
        set { m_IsSelect = value; }
    }

    #endregion

    #region public methods

    public void SetItemInfo(EssenceStempOptionInfo i_itemInfo)
    {
        m_itemInfo = i_itemInfo;

        if (m_itemInfo.bLearn == true)
        {            
            // The empty string forces string concatenation, so a Step.Value of 3 becomes "3"
            // followed by the localized step suffix.
            Label_ExecuteStep.text = "" + m_itemInfo.Step.Value + LocaleString.Find("Lobby.FinalStrengthen.confirm.Label_Step");
            // The locale key is built from the Option enum name.
            Label_ExecuteOption.text = LocaleString.Find("Lobby.FinalStrengthen.Option." + m_itemInfo.Option.ToString());           
            // An OptionValue of 12 displays "+12%".
            Label_ExecuteValue.text = "+" + m_itemInfo.OptionValue + "%";            
            Button_Execute.SetActive(false);
            Button_Change.SetActive(true);

            sprite_bg.SetActive(true);
            sprite_bg_Lock.SetActive(false);
        }
        else
        {
            Label_ExecuteStep.text = "" + m_itemInfo.Step.Value + LocaleString.Find("Lobby.FinalStrengthen.confirm.Label_Step");
            Label_ExecuteValue.text = "";
            Label_ExecuteOption.text = "";            

            sprite_bg.SetActive(true);            
            sprite_bg_Lock.SetActive(false);

            Button_Change.SetActive(false);
            Button_Execute.SetActive(true);
            // An unlearned step that cannot be stamped yet shows a disabled Execute button rather
            // than hiding it.
            Button_Execute.GetComponent<UIButton>().isEnabled = m_itemInfo.bStempPossible;
        }
   
    }

    public void SetItemInfo_Visit(EssenceStempOptionInfo i_itemInfo)
    {
        m_itemInfo = i_itemInfo;

        if (m_itemInfo.bLearn == true)
        {
            Label_ExecuteStep.text = "" + m_itemInfo.Step.Value + LocaleString.Find("Lobby.FinalStrengthen.confirm.Label_Step");
            Label_ExecuteOption.text = LocaleString.Find("Lobby.FinalStrengthen.Option." + m_itemInfo.Option.ToString());
            Label_ExecuteValue.text = "+" + m_itemInfo.OptionValue + "%";           
            Button_Execute.SetActive(false);
        }
        else
        {
            Label_ExecuteStep.text = "" + m_itemInfo.Step.Value + LocaleString.Find("Lobby.FinalStrengthen.confirm.Label_Step");
            Label_ExecuteOption.text = "";
            Label_ExecuteValue.text = "";
            // In visit mode Button_Change is never touched, so it keeps its prefab or previous
            // state.
            Button_Execute.SetActive(false);
        }
    }
    #endregion

    #region private methods

    private void OnClick_Execute()
    {
        // Touch is disabled and loading is shown first; both exits below hide the loading panel
        // and re-enable touch.
        Player_Info.instance.useTouch(false);
        PanelRoot.Show<UIPanel_SyncLoading>();

        UIPanel_FinalityStrengthen finalityStrengthen = PanelRoot.Get<UIPanel_FinalityStrengthen>();
        if (null == finalityStrengthen)
        {
            PanelRoot.Hide<UIPanel_SyncLoading>();
            Player_Info.instance.useTouch(true);
            return;
        }

        // Clear is called on the panel's current info before this row's object is assigned to it.
        finalityStrengthen.EssenceStempInfo.Clear();
        finalityStrengthen.EssenceStempInfo = this.itemInfo;

        finalityStrengthen.ShowView_Setting();

        PanelRoot.Hide<UIPanel_SyncLoading>();
        Player_Info.instance.useTouch(true);
    }

    /// <summary>
    /// Performs the same steps as OnClick_Execute.
    /// </summary>
    private void OnClick_Change()
    {
        Player_Info.instance.useTouch(false);
        PanelRoot.Show<UIPanel_SyncLoading>();

        UIPanel_FinalityStrengthen finalityStrengthen = PanelRoot.Get<UIPanel_FinalityStrengthen>();
        if (null == finalityStrengthen)
        {
            PanelRoot.Hide<UIPanel_SyncLoading>();
            Player_Info.instance.useTouch(true);
            return;
        }

        finalityStrengthen.EssenceStempInfo.Clear();
        finalityStrengthen.EssenceStempInfo = this.itemInfo;

        finalityStrengthen.ShowView_Setting();

        PanelRoot.Hide<UIPanel_SyncLoading>();
        Player_Info.instance.useTouch(true);
    }
    #endregion
}
