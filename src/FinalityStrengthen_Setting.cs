/*
 * Drives the setting view, where the player picks one of five stat options for a single stamp
 * step, sees the material cost and confirms the choice.
 * UIPanel_FinalityStrengthen.ShowView_Setting seeds StepLevel, CurOptionValue, CurLearnOption and
 * SelectOption. It then calls SetStepLevel, starts the option-list coroutine and calls
 * RefreshMaterilaIInfo. The option items and the cost both come from the price record found by the
 * current step level. Accepting asks for confirmation, sends the step and selected option through
 * Player_Info, and on success returns the panel to the base view. Cancelling returns to the base
 * view without sending anything.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FinalityStrengthen_Setting : MonoBehaviour
{
    [SerializeField]
    private UIDraggablePanel DragPanel;
    [SerializeField]
    private UIGrid Grid;

    [SerializeField]
    private GameObject prefabItem;
    public UILabel Label_StepLevel;
    public GameObject Button_Accept;

    /// <summary>
    /// The step being configured. It is also the key used to look up
    /// Table_Hero_EssenceStamp_Price_Info.
    /// </summary>
    private int m_CurStepLevel;

    public int StepLevel
    {
        get { return m_CurStepLevel; }
        set { m_CurStepLevel = value; }
    }
    /// <summary>
    /// Value of the option already learned at this step. SetStepLevel treats zero or below as
    /// nothing to show.
    /// </summary>
    private float m_CurOptionValue;
    public float CurOptionValue
    {
        get { return m_CurOptionValue; }
        set { m_CurOptionValue = value; }
    }
    /// <summary>
    /// Option already learned at this step, or none. The accept request sends isNew as 1 only when
    /// this is none.
    /// </summary>
    private Record_HeroEssenceStempInfo.eOption m_CurLearnOption = Record_HeroEssenceStempInfo.eOption.none;
    public Record_HeroEssenceStempInfo.eOption CurLearnOption
    {
        get { return m_CurLearnOption; }
        set { m_CurLearnOption = value; }
    }

    /// <summary>
    /// Option currently chosen in the list. The highlight follows this value, and the accept
    /// request sends it.
    /// </summary>
    private Record_HeroEssenceStempInfo.eOption m_SelectOption = Record_HeroEssenceStempInfo.eOption.none;
    public Record_HeroEssenceStempInfo.eOption SelectOption
    {
        get { return m_SelectOption; }
        set { m_SelectOption = value; }
    }

    /// <summary>
    /// Created option items in list order. Only the first five slots are filled, one for each
    /// option number from 1 to 5.
    /// </summary>
    private GameObject[] OptionList = new GameObject[6];

    /// <summary>
    /// Index 1 shows the element soul cost and index 2 the karma cost. Index 0 is only ever
    /// cleared.
    /// </summary>
    public UIItem_Material[] MaterialItem = new UIItem_Material[3]; 

    private List<EssenceStempOptionInfo> m_OptionInfoList = new List<EssenceStempOptionInfo>();


    /// <summary>
    /// Rebuilds the option grid from scratch. When the step has no price record, the grid stays
    /// empty. Otherwise it adds one item for each option number from 1 to 5. Each item carries the
    /// step and the record's Essence and Karma costs, and the switch maps each number to its
    /// eOption.
    /// </summary>
    public IEnumerator Coroutine_CreateEssenceStempOptionList()
    {
        DeleteAllList();

        m_OptionInfoList.Clear();

        Record_HeroEssenceStampPriceInfo recordInfo = GameKernel.GameDatabase.FindRecord("Table_Hero_EssenceStamp_Price_Info", m_CurStepLevel) as Record_HeroEssenceStampPriceInfo;

        if(recordInfo != null)
        {
            int iIndex = 0;

            for (int iOption = 1; iOption < 6; ++iOption)
            {
                GameObject Object = NGUITools.AddChild(Grid.gameObject, prefabItem);
                Object.transform.name = string.Format("EssenceStemp_{0:D3}", iOption);

                UIItem_EssenceStempOption script = Object.GetComponent<UIItem_EssenceStempOption>();
                EssenceStempOptionInfo ItemInfo = new EssenceStempOptionInfo();

                ItemInfo.Clear();
                ItemInfo.Step = m_CurStepLevel;
                ItemInfo.NeedEssence = recordInfo.Essence;
                ItemInfo.NeedKarma = recordInfo.Karma;
                switch((Record_HeroEssenceStempInfo.eOption)iOption)
                {
                    case Record_HeroEssenceStempInfo.eOption.HpMax:         ItemInfo.Option = Record_HeroEssenceStempInfo.eOption.HpMax; break;
                    case Record_HeroEssenceStempInfo.eOption.AttackPower:   ItemInfo.Option = Record_HeroEssenceStempInfo.eOption.AttackPower; break;
                    case Record_HeroEssenceStempInfo.eOption.MagicPower:    ItemInfo.Option = Record_HeroEssenceStempInfo.eOption.MagicPower; break;
                    case Record_HeroEssenceStempInfo.eOption.DefensivePower:ItemInfo.Option = Record_HeroEssenceStempInfo.eOption.DefensivePower; break;
                    case Record_HeroEssenceStempInfo.eOption.MagicDefensivePower: ItemInfo.Option = Record_HeroEssenceStempInfo.eOption.MagicDefensivePower; break;
                }

                // The item matching the learned option is flagged as learned and also becomes the
                // selection, replacing any SelectOption set earlier.
                if(ItemInfo.Option == m_CurLearnOption)
                {
                    ItemInfo.bLearn = true;
                    m_SelectOption = m_CurLearnOption;
                }

                // Highlights the item whose option number equals the current selection.
                if(iOption == (int)m_SelectOption)
                    script.IsSelect = true;
                else
                    script.IsSelect = false;

                script.itemInfo = ItemInfo;
                script.UpdateInfo();
                OptionList[iIndex] = Object;
                ++iIndex;
            }



        }

        // Turns off the UIDraggablePanel component, so the option list cannot be dragged.
        DragPanel.gameObject.GetComponent<UIDraggablePanel>().enabled = false;
        Grid.repositionNow = true;
        yield break;
    }

    private void DeleteAllList()
    {

        int ChildCount = Grid.transform.childCount;

        if (ChildCount <= 0) return;

        UIPanel dragPanel = NGUITools.FindInParents<UIPanel>(Grid.gameObject);
        bool wasStatic = dragPanel.widgetsAreStatic;


        dragPanel.widgetsAreStatic = false;

        for (int i = ChildCount - 1; 0 <= i; --i)
        {
            Transform child = Grid.transform.GetChild(i);

            if (child == null)
                continue;

            GameObject obj_child = child.gameObject;

            if (obj_child == null)
                continue;

            NGUITools.DestroyImmediate(obj_child);

        }

        Grid.transform.DetachChildren();
        dragPanel.widgetsAreStatic = wasStatic;

    }

    /// <summary>
    /// Re-applies the highlight to the existing items without rebuilding them. It compares each
    /// item's own Option rather than its position. Slots that are empty or destroyed fail Unity's
    /// object truth test and are skipped.
    /// </summary>
    public void RefreshEssenceStempOptionList()
    {

        int iIndex = 0;

        for (int i = 1; i < 6; ++i)
        {
            if (OptionList[iIndex])
            {
                UIItem_EssenceStempOption script = OptionList[iIndex].GetComponent<UIItem_EssenceStempOption>();
 
                if(script.itemInfo.Option == m_SelectOption)
                    script.IsSelect = true;
                else
                    script.IsSelect = false;

                script.UpdateInfo();
            }
            ++iIndex;
        }
    }

    /// <summary>
    /// Shows the step number followed by a localized step label. When an option is learned with a
    /// value above zero, it also appends the option's localized name and its value in green. For
    /// example, step 2 with HpMax at 5 gives "2&lt;label&gt; ( &lt;HpMax text&gt; +5% )". The
    /// option text is looked up under a key that ends in the enum name.
    /// </summary>
    public void SetStepLevel()
    {
        if (CurLearnOption != Record_HeroEssenceStempInfo.eOption.none && 0f < m_CurOptionValue )
        {
            Label_StepLevel.text = m_CurStepLevel.ToString() + LocaleString.Find("Lobby.FinalStrengthen.confirm.Label_Step") + " [00ff00]( " + LocaleString.Find("Lobby.FinalStrengthen.Option." + CurLearnOption.ToString()) + " +" + m_CurOptionValue + "% )[-]";

        }
        else
        {
            Label_StepLevel.text = m_CurStepLevel.ToString() + LocaleString.Find("Lobby.FinalStrengthen.confirm.Label_Step");
        }
    }

    /// <summary>
    /// Recomputes the cost display and the accept button state. The soul kind and the amount the
    /// player holds follow the hero's element type, and a type outside the four cases leaves both
    /// at zero. The button is enabled only when all of these hold: a price record exists, both
    /// costs are covered, an option is selected, and the selection is not the learned option
    /// already at or above its maximum rate.
    /// </summary>
    public void RefreshMaterilaIInfo()
    {

        MaterialItem[0].Clear();
        MaterialItem[1].Clear();
        MaterialItem[2].Clear();


        HeroInfo targetHero = PanelRoot.Get<UIPanel_FinalityStrengthen>().TargetHeroInfo;


        //祈源需求材料值
        Record_HeroEssenceStampPriceInfo recordInfo = GameKernel.GameDatabase.FindRecord("Table_Hero_EssenceStamp_Price_Info", m_CurStepLevel) as Record_HeroEssenceStampPriceInfo;

        if (recordInfo != null)
        {
            //玩家拥有材料量.Start
            int iPlayerSoul = 0;
            int iSoulMaterial = 0;
            switch (targetHero.Type)
            {
                case Hero_Formula_Info.eType.Fire: iSoulMaterial = (int)Record_HeroEssenceStampPriceInfo.eMaterialType.FireSoul; iPlayerSoul = Player_Info.instance.FireEssence; break;
                case Hero_Formula_Info.eType.Ice: iSoulMaterial = (int)Record_HeroEssenceStampPriceInfo.eMaterialType.IceSoul; iPlayerSoul = Player_Info.instance.IceEssence; break;
                case Hero_Formula_Info.eType.Electric: iSoulMaterial = (int)Record_HeroEssenceStampPriceInfo.eMaterialType.ElectricSoul; iPlayerSoul = Player_Info.instance.ElectricEssence; break;
                case Hero_Formula_Info.eType.Earth: iSoulMaterial = (int)Record_HeroEssenceStampPriceInfo.eMaterialType.EarthSoul; iPlayerSoul = Player_Info.instance.EarthEssence; break;
            }
            int iPlayerKarma = Player_Info.instance.Karma;
            //玩家拥有材料量.End


            //灵魂
            MaterialItem[1].itemInfo = CreateItem(MaterialItemInfo.eType.essence, iSoulMaterial, recordInfo.Essence);
            MaterialItem[1].UpdateFinalityStrengthenInfo(iPlayerSoul);
            MaterialItem[1].UpdateInfo();
            //业
            MaterialItem[2].itemInfo = CreateItem(MaterialItemInfo.eType.karma, (int)Record_HeroEssenceStampPriceInfo.eMaterialType.Karma, recordInfo.Karma);
            MaterialItem[2].UpdateFinalityStrengthenInfo(iPlayerKarma);
            MaterialItem[2].UpdateInfo();

            bool bSameOptionStemp = false;
            // The stamp info table is looked up by the selected option, and this record supplies
            // that option's maximum rate.
            Record_HeroEssenceStempInfo rOldStempInfo = GameKernel.GameDatabase.FindRecord("Table_Hero_EssenceStamp_Info", m_SelectOption) as Record_HeroEssenceStempInfo;
            if (rOldStempInfo != null )
            {
                // Example: the learned and selected option are the same and its ValueRate_Max is
                // 10. A current value of 10 keeps the button disabled, while a value of 8 allows
                // accepting.
                if (m_CurLearnOption == m_SelectOption && rOldStempInfo.ValueRate_Max <= m_CurOptionValue)
                {
                    bSameOptionStemp = true;
                }
                
            }

            // Costs are compared with <=, so holding exactly the cost is enough.
            if (MaterialItem[1].itemInfo.ItemCount <= iPlayerSoul &&
                MaterialItem[2].itemInfo.ItemCount <= iPlayerKarma && 
                m_SelectOption != Record_HeroEssenceStempInfo.eOption.none)
            {

                

                //祈源相同属性，祈源属性值已达到 祈源属性值范围最大值
                if (bSameOptionStemp)
                    Button_Accept.GetComponent<UIButton>().isEnabled = false;
                else
                    Button_Accept.GetComponent<UIButton>().isEnabled = true;
            }
            else
            {
                Button_Accept.GetComponent<UIButton>().isEnabled = false;
            }
        }
        else
        {
            Button_Accept.GetComponent<UIButton>().isEnabled = false;
        }
    }

    public MaterialItemInfo CreateItem(MaterialItemInfo.eType i_Type, int i_Material, int i_Count)
    {
        MaterialItemInfo itemInfo = new MaterialItemInfo();
        itemInfo.Type = i_Type;
        itemInfo.MaterialType = (Record_HeroEssenceStampPriceInfo.eMaterialType)i_Material;
        itemInfo.ItemCount = i_Count;

        return itemInfo;
    }

    /// <summary>
    /// Does nothing when UITouchBlocker.TryLock fails. Otherwise it opens a yes/no message whose
    /// yes callback is OnAccept; no callback is passed for no.
    /// </summary>
    private void OnClick_Accept()
    {
        if (UITouchBlocker.TryLock(string.Empty) == false)
            return ;

        PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(LocaleString.Find("Lobby.FinalStrengthen.Do"), OnAccept, null);
    }

    private void OnAccept()
    {
        StartCoroutine(Coroutine_EssenceStemp_Create());
    }

    /// <summary>
    /// isNew is 1 when no option is learned at this step and 0 when one already is. The step and
    /// the selected option are cast to byte for the request.
    /// </summary>
    private IEnumerator Coroutine_EssenceStemp_Create()
    {

        Player_Info.instance.useTouch(false);


        byte isNew = 1;

        if (m_CurLearnOption != Record_HeroEssenceStempInfo.eOption.none)
        {
            isNew = 0;
        }

        UIPanel_FinalityStrengthen panelFinalityStrengthen = PanelRoot.Get<UIPanel_FinalityStrengthen>();

        HeroInfo targetHero = panelFinalityStrengthen.TargetHeroInfo;

        yield return StartCoroutine(Player_Info.instance.Coroutine_P_CHARACTER_ULTIMATE_U(
    targetHero,
    isNew,
    (byte)m_CurStepLevel,
    (byte)m_SelectOption));

        // A nonzero errorCode after the request ends the coroutine. In that case the view is
        // neither switched back to base nor hidden.
        if (Player_Info.instance.errorCode != 0)
        {

            yield break;
        }



        // Returns to the base view, which rebuilds the base stats and list from the target hero.
        // Only after that is touch restored and this view hidden.
        yield return StartCoroutine(panelFinalityStrengthen.Coroutine_GotoBase());

        Player_Info.instance.useTouch(true);

        gameObject.SetActive(false);
    }

    private void OnClick_Cancel()
    {
        StartCoroutine(Coroutine_Cancel());
    }

    /// <summary>
    /// If the panel is not registered, touch is restored and nothing else happens. Otherwise it
    /// takes the same return path as accepting, but sends no request.
    /// </summary>
    private IEnumerator Coroutine_Cancel()
    {
        Player_Info.instance.useTouch(false);

        UIPanel_FinalityStrengthen Panel = PanelRoot.Get<UIPanel_FinalityStrengthen>();

        if(null == Panel)
        {
            Player_Info.instance.useTouch(true);
            yield break;
        }

        yield return StartCoroutine(Panel.Coroutine_GotoBase());


        Player_Info.instance.useTouch(true);

        gameObject.SetActive(false);
    }
}
