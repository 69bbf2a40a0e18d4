/*
 * Lists the visited friend's heroes in a draggable list, sorted by the criterion and direction
 * chosen in panel_InvenSort. ReFreshHeroList_Sort is the entry point. It turns touch off, copies
 * the heroes out of VisitFriendManager, sorts them and resets their flags and the count label. It
 * then empties and refills the drag panel, which fills each item through UpdateItem, selects a
 * default item and turns touch back on. The default is the item whose record index matches the
 * hero given to SetSelectedHeroOnBegin, or the first active item when none was given.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[UIPanelPrefab("Prefabs/UI/Visit/Panel_VisitHeroInventory", "Anchor_Center")]
public class UIPanel_VisitHeroInventory : MonoBehaviour 
{
  public GameObject DragPanel;

  public GameObject Grid;

  public UILabel Own_Value;

  /// <summary>
  /// Matched by record index in DefaultSelect, so the first item sharing that record wins.
  /// </summary>
  private HeroInfo selectedHeroOnBegin;

  private List<HeroInfo> m_HeroInfoList = new List<HeroInfo>();

  public UIPanel_InvenSort panel_InvenSort;


  private void Awake()
  {
    PanelRoot.Register<UIPanel_VisitHeroInventory>(this, null);
    GetComponent<ShowHidePanel>().onShowFinished = startRefreshHeroList;
  }

  private void startRefreshHeroList()
  {
  }

  public void SetSelectedHeroOnBegin(HeroInfo heroinfo)
  {
    selectedHeroOnBegin = heroinfo;
  }

  IEnumerator Coroutine_BeginHeroList()
  {
    Player_Info.instance.useTouch(false);

    yield return StartCoroutine(Coroutine_ReFreshHeroList());
    DefaultSelect();

    Player_Info.instance.useTouch(true);
  }

  /// <summary>
  /// Each sort type has one comparer for the eLow direction and another for the other direction. A
  /// sort type not listed leaves the order unchanged. Nothing is yielded, so sorting finishes
  /// inside the caller's StartCoroutine.
  /// </summary>
  IEnumerator Coroutine_Sort()
  {
    switch (panel_InvenSort.CurrentSortType)
    {
      case UIPanel_InvenSort.eSortType.eDefault:
        if (UIPanel_InvenSort.eSortLowUpper.eLow == panel_InvenSort.CurrentSortLowUpper)
        {
          m_HeroInfoList.Sort(new HeroInfoComparer_Default());
        }
        else
        {
          m_HeroInfoList.Sort(new HeroInfoComparer_Default_Upper());
        }
        break;

      case UIPanel_InvenSort.eSortType.eAttack:
        if (UIPanel_InvenSort.eSortLowUpper.eLow == panel_InvenSort.CurrentSortLowUpper)
        {
          m_HeroInfoList.Sort(new HeroInfoComparer_Attack());
        }
        else
        {
          m_HeroInfoList.Sort(new HeroInfoComparer_Attack_Upper());
        }
        break;

      case UIPanel_InvenSort.eSortType.eDefense:
        if (UIPanel_InvenSort.eSortLowUpper.eLow == panel_InvenSort.CurrentSortLowUpper)
        {
          m_HeroInfoList.Sort(new HeroInfoComparer_Defense());
        }
        else
        {
          m_HeroInfoList.Sort(new HeroInfoComparer_Defense_Upper());
        }
        break;

      case UIPanel_InvenSort.eSortType.eHp:
        if (UIPanel_InvenSort.eSortLowUpper.eLow == panel_InvenSort.CurrentSortLowUpper)
        {
          m_HeroInfoList.Sort(new HeroInfoComparer_HpMax());
        }
        else
        {
          m_HeroInfoList.Sort(new HeroInfoComparer_HpMax_Upper());
        }
        break;

      case UIPanel_InvenSort.eSortType.eMagicAttack:
        if (UIPanel_InvenSort.eSortLowUpper.eLow == panel_InvenSort.CurrentSortLowUpper)
        {
          m_HeroInfoList.Sort(new HeroInfoComparer_MagicAttack());
        }
        else
        {
          m_HeroInfoList.Sort(new HeroInfoComparer_MagicAttack_Upper());
        }
        break;

      case UIPanel_InvenSort.eSortType.eMagicDefense:
        if (UIPanel_InvenSort.eSortLowUpper.eLow == panel_InvenSort.CurrentSortLowUpper)
        {
          m_HeroInfoList.Sort(new HeroInfoComparer_MagicDefense());
        }
        else
        {
          m_HeroInfoList.Sort(new HeroInfoComparer_MagicDefense_Upper());
        }
        break;

      case UIPanel_InvenSort.eSortType.eClass:
        if (UIPanel_InvenSort.eSortLowUpper.eLow == panel_InvenSort.CurrentSortLowUpper)
        {
          m_HeroInfoList.Sort(new HeroInfoComparer_Class());
        }
        else
        {
          m_HeroInfoList.Sort(new HeroInfoComparer_Class_Upper());
        }
        break;

      case UIPanel_InvenSort.eSortType.eLv:
        if (UIPanel_InvenSort.eSortLowUpper.eLow == panel_InvenSort.CurrentSortLowUpper)
        {
          m_HeroInfoList.Sort(new HeroInfoComparer_Lv());
        }
        else
        {
          m_HeroInfoList.Sort(new HeroInfoComparer_Lv_Upper());
        }
        break;

      case UIPanel_InvenSort.eSortType.eStrengthen:
        if (UIPanel_InvenSort.eSortLowUpper.eLow == panel_InvenSort.CurrentSortLowUpper)
        {
          m_HeroInfoList.Sort(new HeroInfoComparer_EnchantLv());
        }
        else
        {
          m_HeroInfoList.Sort(new HeroInfoComparer_EnchantLv_Upper());
        }
        break;
    }

    yield break;
  }

  /// <summary>
  /// The order matters: the list is sorted before the drag panel is rebuilt, because UpdateItem
  /// reads items by position. The old items are removed before new ones are added.
  /// </summary>
  IEnumerator Coroutine_ReFreshHeroList()
  {
    PanelRoot.Show<UIPanel_SyncLoading>();

    m_HeroInfoList.Clear();

    // The new list holds copies of the dictionary's references, so sorting it reorders only this
    // panel's list.
    m_HeroInfoList = new List<HeroInfo>(VisitFriendManager.instance.VisitHeroList.Values);

    yield return StartCoroutine(Coroutine_Sort());

    UpdateVisitHeroInventory();

    yield return StartCoroutine(Coroutine_DeleteAllHeroList());

    yield return StartCoroutine(Coroutine_AddHeroList());

    PanelRoot.Hide<UIPanel_SyncLoading>();

    yield break;
  }

  /// <summary>
  /// Called by the drag panel for each item slot. An index past the end of the list is ignored;
  /// otherwise the item is bound to the hero at that position and redrawn.
  /// </summary>
  void UpdateItem(UIListItem item, int index)
  {
    if (index >= m_HeroInfoList.Count)
    {
      return;
    }

    UIItem script = item.Target.GetComponent<UIItem>();

    script.heroInfo = m_HeroInfoList[index];
    script.UpdateInfo();

    if (null != script)
    {
      if (null != script.heroInfo)
      {
        if (script.heroInfo.char_no != m_HeroInfoList[index].char_no)
        {
          script.heroInfo = m_HeroInfoList[index];
          script.UpdateInfo();
        }
      }
      else
      {
        script.heroInfo = m_HeroInfoList[index];
        script.UpdateInfo();
      }
    }
  }

  /// <summary>
  /// Turns off widgetsAreStatic on the enclosing UIPanel while items are created and restores the
  /// previous value after the refresh. After the init coroutine, InitComplete is also polled at
  /// each end of frame until it is set. The grid and scroll position are reset only after that.
  /// </summary>
  IEnumerator Coroutine_AddHeroList()
  {
    var panel = NGUITools.FindInParents<UIPanel>(DragPanel);
    bool widgetsAreStatic = panel.widgetsAreStatic;
    panel.widgetsAreStatic = false;

    yield return StartCoroutine(DragPanel.GetComponent<UIDraggablePanel2>().Coroutine_Init(m_HeroInfoList.Count, UpdateItem, new WaitForEndOfFrame()));

    while (!DragPanel.GetComponent<UIDraggablePanel2>().InitComplete)
    {
      yield return new WaitForEndOfFrame();
    }

    Grid.GetComponent<UIGrid>().Reposition();
    DragPanel.GetComponent<UIDraggablePanel2>().ResetPosition();

    panel.Refresh();
    panel.widgetsAreStatic = widgetsAreStatic;

    yield break;
  }

  IEnumerator Coroutine_DeleteAllHeroList()
  {
    DragPanel.GetComponent<UIDraggablePanel2>().RemoveAll();

    yield break;
  }

  /// <summary>
  /// Clears the choiced flag on every listed hero, then has each active grid item redraw its
  /// choiced check.
  /// </summary>
  public void ClearAllChoicedHeroList()
  {
    foreach (HeroInfo hi in m_HeroInfoList)
    {
      if (hi.choiced)
      {
        hi.choiced = false;
      }
    }

    int childCount = Grid.transform.childCount;

    if (childCount <= 0)
    {
      return;
    }

    for (int i = 0; i < childCount; ++i)
    {
      Transform child = Grid.transform.GetChild(i);

      if (null == child)
      {
        continue;
      }

      GameObject gameObject = child.gameObject;

      if (null == gameObject)
      {
        continue;
      }

      if (!gameObject.activeSelf)
      {
        continue;
      }

      UIItem script = gameObject.GetComponent<UIItem>();
      if (null != script)
      {
        script.Update_Item_ChoicedCheck();
      }
    }
  }

  /// <summary>
  /// Resets the choiced and owned flags on every listed hero. The count label shows the manager
  /// dictionary's count.
  /// </summary>
  public void UpdateVisitHeroInventory()
  {
    foreach (HeroInfo hi in m_HeroInfoList)
    {
      hi.choiced = false;
      hi.owned = false;
    }

    Own_Value.text = VisitFriendManager.instance.VisitHeroList.Count.ToString();
  }

  /// <summary>
  /// Walks the grid children in transform order and selects one item, skipping inactive children
  /// and children without a UIItem.
  /// </summary>
  private void DefaultSelect()
  {
    ClearAllChoicedHeroList();

    int childCount = Grid.transform.childCount;

    if (childCount <= 0)
    {
      return;
    }

    for (int i = 0; i < childCount; ++i)
    {
      Transform child = Grid.transform.GetChild(i);

      if (null == child)
      {
        continue;
      }

      GameObject gameObject = child.gameObject;

      if (null == gameObject)
      {
        continue;
      }

      if (!gameObject.activeSelf)
      {
        continue;
      }

      UIItem script = gameObject.GetComponent<UIItem>();
      if (null == script)
      {
        continue;
      }

      // With no starting hero, the first usable item is selected.
      if (null == selectedHeroOnBegin)
      {
        script.OnSelect();
        break;
      }
      else
      {
        if (null == script.heroInfo)
        {
          continue;
        }

        if (selectedHeroOnBegin.recordHeroInfo.Index != script.heroInfo.recordHeroInfo.Index)
        {
          continue;
        }

        script.OnSelect();
        break;
      }
    }
  }

  private void OnCloseVisitHeroInventory()
  {
    RootScript.Get<UIEventReceiver_SelectCharState>().OnCloseVisitHeroInfo();
  }

  /// <summary>
  /// Starts the whole rebuild: reload, sort, repopulate and default selection.
  /// </summary>
  public void ReFreshHeroList_Sort()
  {
    StartCoroutine(Coroutine_BeginHeroList());
  }
}
