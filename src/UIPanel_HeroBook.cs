/*
 * Hero book panel that lists every hero from HeroBookList in a recycling draggable panel. A
 * refresh copies the list, sorts it by the stat and direction chosen in panel_InvenSort, and
 * clears the choiced and owned flags while updating the owned count. It then rebuilds the scroll
 * view, which fills items on demand through UpdateItem. ReFreshHeroList_Sort runs the whole
 * sequence with touch disabled, then selects a default entry, preferring the hero given to
 * SetSelectedHeroOnBegin.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[UIPanelPrefab("Prefabs/UI/HeroBook/Panel_HeroBook", "Anchor_Center")]
public class UIPanel_HeroBook : MonoBehaviour
{
    public GameObject DragPanel;
    public GameObject Grid;

    /// <summary>
    /// Sorted working copy that the scroll view indexes into; it is replaced on every refresh.
    /// </summary>
    List<HeroInfo> m_HeroInfoList = new List<HeroInfo>();

    public UILabel Own_Value;

    public UIPanel_InvenSort panel_InvenSort ;

    /// <summary>
    /// Hero to highlight after the next rebuild; null means the first active item is selected.
    /// </summary>
    private HeroInfo selectedHeroOnBegin;

    #region 유니티 엔진 CallBack
    private void Awake()
    {
        PanelRoot.Register<UIPanel_HeroBook>(this);

        GetComponent<ShowHidePanel>().onShowFinished = new ShowHidePanel.onEventHandler( startRefreshHeroList );
    }

    private void startRefreshHeroList()
    {

    }
    #endregion

    #region Public Method

    public void SetSelectedHeroOnBegin(HeroInfo heroinfo)
    {
        selectedHeroOnBegin = heroinfo;
    }
    #endregion // Public Method
    
    #region 내부함수
    private IEnumerator Coroutine_BeginHeroList()
    {
        // Touch is turned off across both the rebuild and the default selection, and comes back on
        // only after both finish.
        Player_Info.instance.useTouch(false);
        yield return StartCoroutine(Coroutine_ReFreshHeroList());
        DefaultSelect();
        Player_Info.instance.useTouch(true);
    }
    
    /// <summary>
    /// Sorting must finish before the scroll view is rebuilt, because UpdateItem maps display
    /// positions directly to indexes in m_HeroInfoList.
    /// </summary>
    private IEnumerator Coroutine_ReFreshHeroList() {

        PanelRoot.Show<UIPanel_SyncLoading>();
        // The copy made next holds the same HeroInfo references, so flags changed below are also
        // seen through HeroBookList.
        m_HeroInfoList.Clear();

        // 리스트 복사..
        m_HeroInfoList = new List<HeroInfo>(Player_Info.instance.HeroBookList);
        
        // 소팅 해주고..코루틴 함수..
        yield return StartCoroutine(Coroutine_Sort());
                
        // 도감 주인..
        UpdateHeroBook();
        
        // 기존 영웅 리스트 모두 삭제 해주고..
        yield return StartCoroutine(Coroutine_DeleteAllHeroList());
        
        // 윈도우 영웅 도감 리스트 넣어주고..
        yield return StartCoroutine(Coroutine_AddHeroBookList());

        PanelRoot.Hide<UIPanel_SyncLoading>();
        yield break;
    }

    /// <summary>
    /// Picks a comparer by stat: eLower uses the plain comparer, and any other direction uses the
    /// _Upper one. A sort type not listed leaves the copied order unchanged.
    /// </summary>
    private IEnumerator Coroutine_Sort() {
        // 타입..
        switch (panel_InvenSort.CurrentSortType)
        {
            case UIPanel_InvenSort.eSortType.eAttack: // 공격력
                if (panel_InvenSort.CurrentSortLowUpper == UIPanel_InvenSort.eSortLowUpper.eLower)
                    m_HeroInfoList.Sort(new HeroInfoComparer_Attack());
                else
                    m_HeroInfoList.Sort(new HeroInfoComparer_Attack_Upper());
                break;

            case UIPanel_InvenSort.eSortType.eDefense:// 방어력
                if (panel_InvenSort.CurrentSortLowUpper == UIPanel_InvenSort.eSortLowUpper.eLower)
                    m_HeroInfoList.Sort(new HeroInfoComparer_Defense());
                else
                    m_HeroInfoList.Sort(new HeroInfoComparer_Defense_Upper());
                break;

            case UIPanel_InvenSort.eSortType.eHp:		// 체력..
                if (panel_InvenSort.CurrentSortLowUpper == UIPanel_InvenSort.eSortLowUpper.eLower)
                    m_HeroInfoList.Sort(new HeroInfoComparer_HpMax());
                else
                    m_HeroInfoList.Sort(new HeroInfoComparer_HpMax_Upper());
                break;

            case UIPanel_InvenSort.eSortType.eMagicAttack: // 마법 공격력
                if (panel_InvenSort.CurrentSortLowUpper == UIPanel_InvenSort.eSortLowUpper.eLower)
                    m_HeroInfoList.Sort(new HeroInfoComparer_MagicAttack());
                else
                    m_HeroInfoList.Sort(new HeroInfoComparer_MagicAttack_Upper());
                break;

            case UIPanel_InvenSort.eSortType.eMagicDefense: // 마법 방어력
                if (panel_InvenSort.CurrentSortLowUpper == UIPanel_InvenSort.eSortLowUpper.eLower)
                    m_HeroInfoList.Sort(new HeroInfoComparer_MagicDefense());
                else
                    m_HeroInfoList.Sort(new HeroInfoComparer_MagicDefense_Upper());
                break;

            case UIPanel_InvenSort.eSortType.eClass: // 클래수별
                if (panel_InvenSort.CurrentSortLowUpper == UIPanel_InvenSort.eSortLowUpper.eLower)
                    m_HeroInfoList.Sort(new HeroInfoComparer_Class());
                else
                    m_HeroInfoList.Sort(new HeroInfoComparer_Class_Upper());
                break;
        }

        yield break;
    }

    /// <summary>
    /// Called by the recycling panel when a slot shows list position index; slots past the end of
    /// the list are left untouched.
    /// </summary>
    private void UpdateItem(UIListItem item, int index)
    {
        // 리스트에 있으때만 수행하도록하자.
        if (index >= m_HeroInfoList.Count)
        {
            return;
        }
    
        UIItem_Book itemBook = item.Target.GetComponent<UIItem_Book>();
        if(index >= m_HeroInfoList.Count)
        {
            return;
        }
        
        if (null != itemBook)
        {
            // A slot already showing a hero with the same index is skipped, so scrolling does not
            // redo UpdateInfo for unchanged slots.
            if (null != itemBook.herobookInfo)
            {
                // 같을때는 업데이트 하지 않는다...
                if (itemBook.herobookInfo.index != m_HeroInfoList[index].index)
                {
                    // 이전 인덱스랑 달라졌을때..
                    // 지금 인덱스로 업데이트...
                    itemBook.herobookInfo = m_HeroInfoList[index];
                    
                    // Ownership is filled in per item as it is shown, because UpdateHeroBook
                    // clears every owned flag; once a flag is true, it is not checked again.
                    if (false == itemBook.herobookInfo.owned)
                        itemBook.herobookInfo.owned = Player_Info.instance.OwnHeroIllustCheck(itemBook.herobookInfo.index);

                    itemBook.UpdateInfo();
                    
                }
            }

            else
            {
                // 기본값일때..
                itemBook.herobookInfo = m_HeroInfoList[index];
                
                if (false == itemBook.herobookInfo.owned)
                    itemBook.herobookInfo.owned = Player_Info.instance.OwnHeroIllustCheck(itemBook.herobookInfo.index);

                itemBook.UpdateInfo();
            }
        }
    }

    private IEnumerator Coroutine_AddHeroBookList() {

        UIPanel panel = NGUITools.FindInParents<UIPanel>(DragPanel);
        bool widgetsAreStatic = panel.widgetsAreStatic;
        // Static widgets are switched off during the rebuild, and the saved setting is put back at
        // the end.
        panel.widgetsAreStatic = false;

        // Init receives the item count and UpdateItem. The loop then waits one frame at a time
        // until the panel reports InitComplete, and only after that is the grid repositioned.
        yield return StartCoroutine(DragPanel.GetComponent<UIDraggablePanel2>().Coroutine_Init(m_HeroInfoList.Count, UpdateItem, new WaitForEndOfFrame()));
        while (false == DragPanel.GetComponent<UIDraggablePanel2>().InitComplete)
        {
            yield return new WaitForEndOfFrame();
        }

        Grid.GetComponent<UIGrid>().Reposition();
        DragPanel.GetComponent<UIDraggablePanel2>().ResetPosition();

        panel.Refresh();
        panel.widgetsAreStatic = widgetsAreStatic;
        yield break;
    }

    private IEnumerator Coroutine_DeleteAllHeroList() {
        DragPanel.GetComponent<UIDraggablePanel2>().RemoveAll();
        yield break;
    }

    /// <summary>
    /// Only the first choiced hero is cleared before the loop stops. The grid pass then lets every
    /// active item redraw its selection state.
    /// </summary>
    public void ClearAllChoicedHeroBookList()
    {
        foreach (HeroInfo info in m_HeroInfoList)
        {
            if (false == info.choiced)
                continue;

            info.choiced = false;
            break;
        }

        int childCount = Grid.transform.childCount;
        if (childCount <= 0)
            return;

        UIItem_Book itemBook = null;
        Transform childTransform;
        GameObject childObj;
        for (int i = 0; i < childCount; ++i)
        {
            childTransform = Grid.transform.GetChild(i);
            if (null == childTransform)
                continue;
            childObj = childTransform.gameObject;
            if (null == childObj)
                continue;
            if (false == childObj.activeSelf)
                continue;
            
            itemBook = childObj.GetComponent<UIItem_Book>();
            if (null != itemBook) {
                itemBook.Update_Item_Selection();
            }
        }
    }

    public void UpdateHeroBook()
    {
        //텍스트 갱신..
        foreach (HeroInfo info in m_HeroInfoList)
        {
            info.choiced = false;
            info.owned = false;
        }

        // The label shows owned count over book size: 12 owned heroes in a book of 40 reads
        // "12/40". The owned count comes from Player_Info, not from the flags just cleared.
        List<int> OwnIndexList = Player_Info.instance.GetOwnHeroIndexList();
        Own_Value.text = OwnIndexList.Count.ToString() + "/" + m_HeroInfoList.Count.ToString();
    }

    /// <summary>
    /// Clears the old choice first, then walks active grid items in child order. With no preset
    /// hero, the first item with a UIItem_Book is selected. Otherwise the item whose
    /// recordHeroInfo.Index matches is selected, and if none matches, nothing is.
    /// </summary>
    private void DefaultSelect()
    {
        ClearAllChoicedHeroBookList();
        

        int childCount = Grid.transform.childCount;
        if (childCount <= 0)
            return;

        Transform childTransform;
        GameObject childObj;
        UIItem_Book itemBook;

        for (int i = 0; i < childCount; ++i)
        {
            childTransform = Grid.transform.GetChild(i);
            if (null == childTransform)
                continue;
            childObj = childTransform.gameObject;
            if (null == childObj)
                continue;
            if (false == childObj.activeSelf)
                continue;
            itemBook = childObj.GetComponent<UIItem_Book>();
            
            if (null == itemBook)
                continue;
            

            if (null == selectedHeroOnBegin)
            {
                itemBook.OnSelect();
                break;
            }
            else if (null == itemBook.herobookInfo)
                continue;
            else if (selectedHeroOnBegin.recordHeroInfo.Index != itemBook.herobookInfo.recordHeroInfo.Index)
                continue;

            itemBook.OnSelect();
            break;
        }
    }

    #endregion

    #region Public Event Callback
    
    // 897 소팅 추가..
    // 인벤 소팅... 890
    private void OnCloseBook()
    {
        // If the touch lock is held, the close request returns without effect; otherwise closing
        // is handed to UIEventReceiver_SelectCharState.
        if (!UITouchBlocker.TryLock(""))
            return;

        RootScript.Get<UIEventReceiver_SelectCharState>().OnCloseHeroBook() ;
    }

    public void ReFreshHeroList_Sort()
    {
        
        // The full refresh runs as a coroutine on this panel, so the list is only rebuilt while
        // the panel is active.
        StartCoroutine(Coroutine_BeginHeroList());
    }
    #endregion
}
