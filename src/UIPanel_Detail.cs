/*
 * Shows a scrollable list of stat rows for one hero: the full status when isHeroDetail is true,
 * otherwise the rune values. Assigning heroInfo starts the refresh coroutine. The coroutine
 * rebuilds the row list from the formula dictionaries, empties the drag panel and re-initializes
 * it with the row count and UpdateItem as the row-filling callback. It then repositions the grid.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

[UIPanelPrefab( "Prefabs/UI/Panel_Detail", "Anchor_Center" )]
public class UIPanel_Detail : MonoBehaviour
{
    public UILabel Label_title;
    public GameObject DragPanel;
    public GameObject Grid;
    /// <summary>
    /// Set this before heroInfo, because the setter starts the refresh, and the coroutine reads
    /// this flag before its first yield.
    /// </summary>
    public bool isHeroDetail { get; set; }

    private HeroInfo m_heroInfo;
    /// <summary>
    /// Each assignment refreshes, even with the same hero. A null value ends the coroutine at once
    /// and leaves the old rows shown.
    /// </summary>
    public HeroInfo heroInfo { get { return m_heroInfo; } set { m_heroInfo = value; startRefreshDetailList(); } }

    private List<Formula_Status.StatusValueDesc> m_DetailInfoList = new List<Formula_Status.StatusValueDesc>();
    private List<Formula_Value.ValueDesc> m_DetailRuneInfoList = new List<Formula_Value.ValueDesc>();
    // Use this for initialization
    void Awake()
    {
        PanelRoot.Register<UIPanel_Detail>( this );
        UndoRoot.StackPanel<UIPanel_Detail>( this );
    }

    void startRefreshDetailList()
    {
        StartCoroutine(Coroutine_ReFreshDetailList());
    }

    IEnumerator Coroutine_ReFreshDetailList()
    {
        if (m_heroInfo == null)
        {
            yield break;
        }

        // The list that is not in use is also cleared, so UpdateItem never reads stale rows from
        // the other mode.
        m_DetailInfoList.Clear();
        m_DetailRuneInfoList.Clear();
        if (isHeroDetail == true)
        {
            Label_title.text = LocaleString.Find("Common.HeroDetail");
            // 전체 리스트를 가져온다.
            var dic = m_heroInfo.formula.currentStatus.Build_StatusValueDesc();

            // Rows copy the dictionary values, so their order is the dictionary's enumeration
            // order.
            m_DetailInfoList = new List<Formula_Status.StatusValueDesc>(dic.Values);
        }
        else
        {
            Label_title.text = LocaleString.Find("Common.RuneDetail");
            var dic = m_heroInfo.formula.currentStatus.formulaValueRune.Build_ValueDesc();

            m_DetailRuneInfoList = new List<Formula_Value.ValueDesc>(dic.Values);
        }
        // Removal finishes immediately; rows are then rebuilt from the list filled above.
        yield return StartCoroutine(Coroutine_DeleteAllDetailList());
        yield return StartCoroutine(Coroutine_AddDetailList());
    }


    void OnClick_Confirm()
    {
        PanelRoot.Hide( this );
    }

    /// <summary>
    /// Callback that the drag panel calls for each row index. An index past the current list end
    /// leaves the row untouched, and rune rows are always drawn in white.
    /// </summary>
    void UpdateItem(UIListItem item, int index)
    {        

        UIItem_Detail info = item.Target.GetComponent<UIItem_Detail>();

        if (null != info)
        {
            if (isHeroDetail == true)
            {
                if (index >= m_DetailInfoList.Count)
                {
                    return;
                }

                info.UpdateDetainInfo(m_DetailInfoList[index].valueName,
                        m_DetailInfoList[index].valueString,
                        m_DetailInfoList[index].color);
            }
            else
            {
                if (index >= m_DetailRuneInfoList.Count)
                {
                    return;
                }

                info.UpdateDetainInfo(m_DetailRuneInfoList[index].valueName,
                        m_DetailRuneInfoList[index].valueString,
                        Color.white);
            }
        }
    }


    IEnumerator Coroutine_AddDetailList()
    {
        UIPanel panel = NGUITools.FindInParents<UIPanel>(DragPanel);
        // The panel's widgetsAreStatic setting is saved and turned off while rows are built and
        // repositioned, then restored at the end.
        bool widgetsAreStatic = panel.widgetsAreStatic;
        panel.widgetsAreStatic = false;
        if (isHeroDetail == true)
        {
            yield return StartCoroutine(DragPanel.GetComponent<UIDraggablePanel2>().Coroutine_Init(m_DetailInfoList.Count,
                            UpdateItem,
                            new WaitForEndOfFrame()));
        }
        else
        {
            yield return StartCoroutine(DragPanel.GetComponent<UIDraggablePanel2>().Coroutine_Init(m_DetailRuneInfoList.Count,
                            UpdateItem,
                            new WaitForEndOfFrame()));
        }

        // Polls one frame at a time until the drag panel reports that initialization is complete;
        // only then are the grid layout and scroll position reset.
        while (DragPanel.GetComponent<UIDraggablePanel2>().InitComplete == false)
        {
            yield return new WaitForEndOfFrame();
        }

        Grid.GetComponent<UIGrid>().Reposition();
        DragPanel.GetComponent<UIDraggablePanel2>().ResetPosition();

        panel.Refresh();

        panel.widgetsAreStatic = widgetsAreStatic;
    }

    IEnumerator Coroutine_DeleteAllDetailList()
    {
        DragPanel.GetComponent<UIDraggablePanel2>().RemoveAll();

        yield break;
    }

    /// <summary>
    /// Refreshes again with the current hero and current isHeroDetail through the same coroutine
    /// the heroInfo setter uses.
    /// </summary>
    public void ReFreshRuneList()
    {
        StartCoroutine(Coroutine_ReFreshDetailList());
    }
}
