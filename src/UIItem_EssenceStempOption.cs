/*
 * One selectable option row for essence stamping. UpdateInfo looks up Table_Hero_EssenceStamp_Info
 * by the row's option and shows its name and a description formatted with the minimum and maximum
 * rates. It disables Select when the row is selected or its value has already reached the maximum.
 * OnClick_Select writes the option into the FinalityStrengthen_Setting view and refreshes its
 * lists.
 */
using UnityEngine;
using GameDB;

public class UIItem_EssenceStempOption : cUIScrollListBase
{
    public GameObject sprite_bg;
    public GameObject Button_Select;    
    public UILabel Label_SelectOption;
    public UILabel Label_SelectContents;
    public GameObject sprite_selectBG;
    public GameObject sprite_selectBorder;
 
      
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

    public void UpdateInfo()
    {
        // A missing record returns before any label or button is changed.
        Record_HeroEssenceStempInfo itemInfo = GameKernel.GameDatabase.FindRecord("Table_Hero_EssenceStamp_Info", m_itemInfo.Option) as Record_HeroEssenceStempInfo;
        if (null == itemInfo)
            return;

        Label_SelectOption.text = LocaleString.Find(itemInfo.NameKey);
        // In the localized description, {0} receives ValueRate_Min and {1} receives ValueRate_Max.
        Label_SelectContents.text = string.Format(LocaleString.Find(itemInfo.DescKey), itemInfo.ValueRate_Min, itemInfo.ValueRate_Max);

        

        Button_Select.SetActive(true);

        if (m_itemInfo.bLearn == true)
        {
            sprite_selectBG.SetActive(true);
        }
        else
        {
            sprite_selectBG.SetActive(false);
        }

        bool bMatrial = false;
        // With a ValueRate_Max of 10, an OptionValue of 10 or more counts as maxed, which shows
        // the border and disables Select.
        if (itemInfo.ValueRate_Max <= m_itemInfo.OptionValue)
        {
            bMatrial = true;
        }

        if (m_IsSelect == true || bMatrial == true)
        {
            sprite_selectBorder.SetActive(true);
            Button_Select.GetComponent<UIButton>().isEnabled = false;
        }
        else
        {
            sprite_selectBorder.SetActive(false);
            Button_Select.GetComponent<UIButton>().isEnabled = true;
        }

    }
    #endregion

    #region private methods

    private void OnClick_Select()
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

        FinalityStrengthen_Setting finalityStrengthen_Setting = finalityStrengthen.View_Setting.GetComponent<FinalityStrengthen_Setting>();
        if (null == finalityStrengthen_Setting)
        {
            PanelRoot.Hide<UIPanel_SyncLoading>();
            Player_Info.instance.useTouch(true);
            return;
        }

        Record_HeroEssenceStempInfo itemInfo = GameKernel.GameDatabase.FindRecord("Table_Hero_EssenceStamp_Info", m_itemInfo.Option) as Record_HeroEssenceStempInfo;
        // The same max check is repeated here, so a maxed option never changes the selection.
        if ( null != itemInfo &&  itemInfo.ValueRate_Max <= m_itemInfo.OptionValue)
        {
            Player_Info.instance.useTouch(true);
            return;
        }

        // Material info is refreshed only when choosing the first option from none; switching
        // between options keeps the existing material info.
        if (finalityStrengthen_Setting.SelectOption == Record_HeroEssenceStempInfo.eOption.none)
        {
            finalityStrengthen_Setting.SelectOption = m_itemInfo.Option;
            finalityStrengthen_Setting.RefreshMaterilaIInfo();
        }
        else
        {
            finalityStrengthen_Setting.SelectOption = m_itemInfo.Option;
        }

        // The option list is refreshed in both cases so every row redraws its selected state.
        finalityStrengthen_Setting.RefreshEssenceStempOptionList();

        PanelRoot.Hide<UIPanel_SyncLoading>();
        Player_Info.instance.useTouch(true);
    }

    #endregion
}
