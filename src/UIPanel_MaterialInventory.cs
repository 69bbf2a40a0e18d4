/*
 * Lists the player's heroes that can serve as material for the hero chosen in the strengthen,
 * evolution or transcend step, sorted as the sort panel chooses, inside a scrolling grid.
 * ReFreshHeroList starts a coroutine that finds the target hero, filters Player_Info's heroes into
 * m_HeroInfoList, sorts the list, resets the hero flags, clears the grid and rebuilds it through
 * UIDraggablePanel2, with UpdateItem as the per-slot callback. UpdateItem, the clear methods and
 * Update all read m_HeroInfoList. Touch input is off and a sync loading panel shows for the whole
 * rebuild.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[UIPanelPrefab("Prefabs/UI/TeamSetting/Panel_MaterialInventory", "Anchor_Center")]
public class UIPanel_MaterialInventory : MonoBehaviour
{
	#region Member Variable ----------------------------------------------------------------------------------------------------------------
	public GameObject						DragPanel;
	
	public GameObject						Grid;
	
	public UILabel							Own_Value;

	public UIPanel_InvenSort				panel_InvenSort;
	
 	public UILabel							Own_Coupon_Value;

    UIEventReceiver_SelectCharState m_SelectCharState = null;

    /// <summary>
    /// Filtered and sorted heroes in display order; a slot index in the draggable panel indexes
    /// this list.
    /// </summary>
    List<HeroInfo>  m_HeroInfoList = new List<HeroInfo>();
    #endregion

    #region MonoBehaviour functions ----------------------------------------------------------------------------------------------------
    void Awake()
	{
        PanelRoot.Register<UIPanel_MaterialInventory>(this, null);

        // Cached once here; the state checks in the other methods read this receiver.
        m_SelectCharState = SceneState_SelectChar.instance.GetComponent<UIEventReceiver_SelectCharState>();

        GetComponent<ShowHidePanel>().onShowFinished = startRefreshHeroList;
	}
	
	void Start()
	{
	}

    void startRefreshHeroList() {
    }

    void Update()
	{
		// Rewritten every frame: the owned label comes from the filtered list's size and the
		// coupon label from the player's RandomEvolutionTicket.
		Own_Value.text = m_HeroInfoList.Count.ToString();
		Own_Coupon_Value.text = Player_Info.instance.RandomEvolutionTicket.ToString();
	}
	#endregion

	#region Custom functions ----------------------------------------------------------------------------------------------------

    public IEnumerator Coroutine_ReFreshHeroList()
	{
        HeroInfo targetHero = null;
        // Evolution and transcend both need a target hero; when it is missing, the coroutine ends
        // before touch is turned off, so nothing is left locked.
        if ( m_SelectCharState.CurrentState == UIEventReceiver_SelectCharState.eState.eState_Evolution )
        {
            targetHero = PanelRoot.Get<UIPanel_Evolution>().TargetHeroInfo;
            if( targetHero == null )
            {
                Debug.LogError("null evolution hero");
                yield break;
            }
        }
        if ( m_SelectCharState.CurrentState == UIEventReceiver_SelectCharState.eState.eState_Transcend )
        {
            targetHero = PanelRoot.Get<UIPanel_Transcend>().TargetHeroInfo;
            if( targetHero == null )
            {
                Debug.LogError("null Transcend hero");
                yield break;
            }
        }

        // Touch comes back on only at the end of the coroutine, so any early exit added after this
        // point has to restore touch and hide the sync panel.
        Player_Info.instance.useTouch(false);

        PanelRoot.Show<UIPanel_SyncLoading>();

        // The list is rebuilt from scratch each time, and heroes flagged targeted or used are
        // skipped in every state.
        m_HeroInfoList.Clear();

        // 정렬 전 hero list.
        foreach ( HeroInfo info in Player_Info.instance.HeroList.Values )
        {
            if ( info.targeted )
                continue;
            
            if (info.used)
                continue;

            if (m_SelectCharState.CurrentState == UIEventReceiver_SelectCharState.eState.eState_Strengthen)
            {
                // Strengthen accepts every remaining hero.
                m_HeroInfoList.Add(info);
            }
            else if ( m_SelectCharState.CurrentState == UIEventReceiver_SelectCharState.eState.eState_Evolution)
            {

                // Evolution material must match the target's Class and enchant_lv; for example, a
                // class 3 target at enchant 2 admits only other class 3 heroes at enchant 2.
                if ( info.Class != targetHero.Class )
                    continue;

                if ( info.enchant_lv != targetHero.enchant_lv )
                    continue;
                
                m_HeroInfoList.Add(info);
                
            }
            else if ( m_SelectCharState.CurrentState == UIEventReceiver_SelectCharState.eState.eState_Transcend )
            {
                // Transcend material must match the target's Class and its hero record Index; in
                // any other state nothing is added and the grid ends up empty.
                if ( info.Class != targetHero.Class )
                    continue;

                if ( info.recordHeroInfo.Index != targetHero.recordHeroInfo.Index )
                    continue;
                
                m_HeroInfoList.Add(info);
            }
        }
                
        // sorting
        yield return StartCoroutine(Coroutine_Sort());

        // Flags are reset after sorting and before the grid is rebuilt, so new slots read cleared
        // flags.
        UpdateHeroInventory();

        // delete item
        yield return StartCoroutine(Coroutine_DeleteAllHeroList());

        // add item.
        yield return StartCoroutine(Coroutine_AddHeroList());

        PanelRoot.Hide<UIPanel_SyncLoading>();

        Player_Info.instance.useTouch(true);
    }

    /// <summary>
    /// Finishes in a single step and is a coroutine only so the refresh can yield on it. eDefault
    /// and eClass use the same class comparers, and an unlisted sort type keeps the filtered order.
    /// </summary>
    IEnumerator Coroutine_Sort()
    {
        // 정렬.
        switch (panel_InvenSort.CurrentSortType)
        {
            case UIPanel_InvenSort.eSortType.eDefault:
                if ( panel_InvenSort.CurrentSortLowUpper == UIPanel_InvenSort.eSortLowUpper.eLower )
                    m_HeroInfoList.Sort(new HeroInfoComparer_Class());
                else
                    m_HeroInfoList.Sort(new HeroInfoComparer_Class_Upper());        
                break;
            case UIPanel_InvenSort.eSortType.eAttack:
                if (panel_InvenSort.CurrentSortLowUpper == UIPanel_InvenSort.eSortLowUpper.eLower)
                    m_HeroInfoList.Sort(new HeroInfoComparer_Attack());
                else
                    m_HeroInfoList.Sort(new HeroInfoComparer_Attack_Upper());
                break;
            case UIPanel_InvenSort.eSortType.eDefense:
                if (panel_InvenSort.CurrentSortLowUpper == UIPanel_InvenSort.eSortLowUpper.eLower)
                    m_HeroInfoList.Sort(new HeroInfoComparer_Defense());
                else
                    m_HeroInfoList.Sort(new HeroInfoComparer_Defense_Upper());
                break;
            case UIPanel_InvenSort.eSortType.eHp:
                if (panel_InvenSort.CurrentSortLowUpper == UIPanel_InvenSort.eSortLowUpper.eLower)
                    m_HeroInfoList.Sort(new HeroInfoComparer_HpMax());
                else
                    m_HeroInfoList.Sort(new HeroInfoComparer_HpMax_Upper());
                break;
            case UIPanel_InvenSort.eSortType.eMagicAttack:
                if (panel_InvenSort.CurrentSortLowUpper == UIPanel_InvenSort.eSortLowUpper.eLower)
                    m_HeroInfoList.Sort(new HeroInfoComparer_MagicAttack());
                else
                    m_HeroInfoList.Sort(new HeroInfoComparer_MagicAttack_Upper());
                break;
            case UIPanel_InvenSort.eSortType.eMagicDefense:
                if (panel_InvenSort.CurrentSortLowUpper == UIPanel_InvenSort.eSortLowUpper.eLower)
                    m_HeroInfoList.Sort(new HeroInfoComparer_MagicDefense());
                else
                    m_HeroInfoList.Sort(new HeroInfoComparer_MagicDefense_Upper());
                break;         
            case UIPanel_InvenSort.eSortType.eClass:
                if (panel_InvenSort.CurrentSortLowUpper == UIPanel_InvenSort.eSortLowUpper.eLower)
                    m_HeroInfoList.Sort(new HeroInfoComparer_Class());
                else
                    m_HeroInfoList.Sort(new HeroInfoComparer_Class_Upper());
                break;
            case UIPanel_InvenSort.eSortType.eLv:
                if (panel_InvenSort.CurrentSortLowUpper == UIPanel_InvenSort.eSortLowUpper.eLower)
                    m_HeroInfoList.Sort(new HeroInfoComparer_Lv());
                else
                    m_HeroInfoList.Sort(new HeroInfoComparer_Lv_Upper());
                break;
            case UIPanel_InvenSort.eSortType.eStrengthen:
                if (panel_InvenSort.CurrentSortLowUpper == UIPanel_InvenSort.eSortLowUpper.eLower)
                    m_HeroInfoList.Sort(new HeroInfoComparer_EnchantLv());
                else
                    m_HeroInfoList.Sort(new HeroInfoComparer_EnchantLv_Upper());
                break;
        }
        yield break;
    }

    /// <summary>
    /// Called by UIDraggablePanel2 to bind a slot to a list position; positions past the end are
    /// ignored.
    /// </summary>
    void UpdateItem(UIListItem item, int index)
    {
        if (index >= m_HeroInfoList.Count)
            return;

        UIItem comp = item.Target.GetComponent<UIItem>();
        if (null != comp)
        {
            if (comp.heroInfo != null)
            {
                // A slot already showing the same char_no is left alone, so UpdateInfo runs only
                // when the slot's hero changes or the slot has none yet.
                if (comp.heroInfo.char_no != m_HeroInfoList[index].char_no)
                {
                    comp.heroInfo = m_HeroInfoList[index];
                    comp.UpdateInfo();
                }
            }
            else
            {
                comp.heroInfo = m_HeroInfoList[index];
                comp.UpdateInfo();
            }
                        
        }
    }

    IEnumerator Coroutine_AddHeroList()
    {
        UIPanel panel = NGUITools.FindInParents<UIPanel>(DragPanel);
        // widgetsAreStatic is switched off while items are added and repositioned, and the panel's
        // own value is put back at the end.
        bool widgetsAreStatic = panel.widgetsAreStatic;
        panel.widgetsAreStatic = false;

        yield return StartCoroutine(DragPanel.GetComponent<UIDraggablePanel2>().Coroutine_Init(m_HeroInfoList.Count, UpdateItem, new WaitForEndOfFrame()));
        // Keeps waiting one frame at a time until the draggable panel reports its setup done, even
        // after Coroutine_Init returns.
        while ( DragPanel.GetComponent<UIDraggablePanel2>().InitComplete == false)
            yield return new WaitForEndOfFrame();

        // The grid is laid out first, then the scroll position is reset and the panel refreshed so
        // the new layout shows.
        Grid.GetComponent<UIGrid>().Reposition();
        DragPanel.GetComponent<UIDraggablePanel2>().ResetPosition();

        panel.Refresh();
        panel.widgetsAreStatic = widgetsAreStatic;
    }

    IEnumerator Coroutine_DeleteAllHeroList()
    {
        DragPanel.GetComponent<UIDraggablePanel2>().RemoveAll();
        yield break;
    }

    public void ReFreshHeroList()
    {
        StartCoroutine(Coroutine_ReFreshHeroList());
    }

    public void ClearAllSelectHeroList() {

        // Clears the selected flag on the first hero found with it set, then stops.
        foreach ( HeroInfo info in m_HeroInfoList ) {
            if ( info.selected ) {
                info.selected = false;
                break;
            }
        }

        // Only active children of Grid that carry a UIItem are refreshed; inactive ones are
        // skipped.
        int cnt = Grid.transform.childCount;
        if ( cnt <= 0 )
            return;
        
        for ( int i = 0; i < cnt; ++i ) {
            Transform childTr = Grid.transform.GetChild(i);
            
            if ( childTr == null)
                continue;            
            
            GameObject childObj = childTr.gameObject;
            if ( childObj == null )
                continue;
            
            if ( childObj.activeSelf == false )
                continue;
            
            UIItem            Item = childObj.GetComponent<UIItem>();
            if ( null != Item ) {
                Item.Update_Item_State();
            }
        }
    }

    public void ClearAllChoicedHeroList() {

        // Unlike the selected pass, this clears every choiced flag in the list.
        foreach ( HeroInfo info in m_HeroInfoList ) {
            if ( info.choiced ) {
                info.choiced = false;
            }
        }

        int cnt = Grid.transform.childCount;
        if ( cnt <= 0 )
            return;
        
        for ( int i = 0; i < cnt; ++i ) {
            Transform childTr = Grid.transform.GetChild(i);
            
            if ( childTr == null)
                continue;            
            
            GameObject childObj = childTr.gameObject;
            if ( childObj == null )
                continue;
            
            if ( childObj.activeSelf == false )
                continue;
            
            UIItem            Item = childObj.GetComponent<UIItem>();
            if ( null != Item ) {
                Item.Update_Item_ChoicedCheck();
            }
        }
    }

    /// <summary>
    /// Re-reads item state on the active grid children without changing any hero flags.
    /// </summary>
    public void UpdateStateHeroList()
    {
        int cnt = Grid.transform.childCount;
        if ( cnt <= 0 )
            return;
        
        for ( int i = 0; i < cnt; ++i ) {
            Transform childTr = Grid.transform.GetChild(i);
            
            if ( childTr == null)
                continue;            
            
            GameObject childObj = childTr.gameObject;
            if ( childObj == null )
                continue;

            if ( childObj.activeSelf == false )
                continue;
            
            UIItem            Item = childObj.GetComponent<UIItem>();
            if ( null != Item ) {
                Item.Update_Item_State();
            }
        }
    }

    /// <summary>
    /// 인벤창에 있는 유닛들의 선택 상태를 비우고, 싱크를 맞춰 보여줌. 
    /// </summary>
    public void UpdateHeroInventory()
    {
        // In strengthen the selected flag survives, while the other states clear it too. The label
        // then shows owned heroes over slot count from the full HeroList, for example "25/40".
        if ( m_SelectCharState.CurrentState == UIEventReceiver_SelectCharState.eState.eState_Strengthen ) {
            foreach ( HeroInfo info in m_HeroInfoList ) {
                info.choiced = false;
                info.owned = false;
            }
        }
        else {
            foreach ( HeroInfo info in m_HeroInfoList ) {
                info.selected = false;
                info.choiced = false;
                info.owned = false;
            }
        }
        
        Own_Value.text = Player_Info.instance.HeroList.Count.ToString() + "/" + Player_Info.instance.HeroSlotCount.ToString();
    }
    
    void OnClick_Button_Close()
    {
        if ( false == UITouchBlocker.TryLock() )
            return;
        
        // The close itself is handled by the select-char state receiver, and only once the touch
        // blocker lock succeeds.
        SceneState_SelectChar.instance.GetComponent<UIEventReceiver_SelectCharState>().OnClick_Button_Close_MaterialInventory();
    }

	void OnClick_About()
	{
		// Shows the help text for the current step from Table_About_Info; a missing record or any
		// other state shows nothing.
		if(m_SelectCharState.CurrentState == UIEventReceiver_SelectCharState.eState.eState_Strengthen)
		{
			Record_AboutInfo Record_about_strengthen = GameKernel.GameDatabase.FindRecord("Table_About_Info", (int)Record_AboutInfo.eIndex.ABOUT_CHAR_STRENGTHEN) as Record_AboutInfo;
			if(Record_about_strengthen != null)
				PanelRoot.Show<UIPanel_About>().ShowLocaleString(Record_about_strengthen.NameKey, Record_about_strengthen.DescKey);
		}
		else if(m_SelectCharState.CurrentState == UIEventReceiver_SelectCharState.eState.eState_Evolution)
		{
			Record_AboutInfo Record_about_evolution = GameKernel.GameDatabase.FindRecord("Table_About_Info", (int)Record_AboutInfo.eIndex.ABOUT_EVOLUTION) as Record_AboutInfo;
			if(Record_about_evolution != null)
				PanelRoot.Show<UIPanel_About>().ShowLocaleString(Record_about_evolution.NameKey, Record_about_evolution.DescKey);
		}
		else if(m_SelectCharState.CurrentState == UIEventReceiver_SelectCharState.eState.eState_Transcend)
		{
			Record_AboutInfo Record_about_transcend = GameKernel.GameDatabase.FindRecord("Table_About_Info", (int)Record_AboutInfo.eIndex.ABOUT_CHAR_TRANSCEND) as Record_AboutInfo;
			if(Record_about_transcend != null)
				PanelRoot.Show<UIPanel_About>().ShowLocaleString(Record_about_transcend.NameKey, Record_about_transcend.DescKey);
		}
	}

    /// <summary>
    /// Clears the choiced flags and refreshes the visible items on the current list before the
    /// rebuild replaces it.
    /// </summary>
    public void ReFreshHeroList_Sort() {
        // 초기화.
        ClearAllChoicedHeroList();
        
        StartCoroutine(Coroutine_ReFreshHeroList());
    }

    #endregion
}
