/*
 * Adventure-mode list of mountain stages. When the panel finishes showing, a coroutine reloads the
 * stage list from a level-info record. It then empties the virtualized drag list and rebuilds it.
 * The list fills item views on demand through UpdateItemPikunMountainList, which reads the same
 * m_PikunMountainList.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

// 모험 모드에 있는 픽문산 리스트 UI.
[UIPanelPrefab("Prefabs/UI/PikunMountain/Panel_PikunMountainList", "Anchor_Center")]
public class UIPanel_PikunMountainList : MonoBehaviour
{
    public GameObject DragPanel;
    public GameObject Grid;
    public UILabel Label_Notice;

    /// <summary>
    /// Shared between the refresh coroutine that fills it and the item callback that reads it by
    /// index.
    /// </summary>
    private List<Stage_Info> m_PikunMountainList = new List<Stage_Info>();							// 픽운산 리스트.

    private void Awake()
    {
        PanelRoot.Register(this);
        GetComponent<ShowHidePanel>().onShowFinished = startPikunMountainList;
    }

    private void Start() {
    }

    private void startPikunMountainList()
    {
        StartCoroutine(Coroutine_ReFreshPikunMountainList());
    }

    private System.Collections.IEnumerator Coroutine_ReFreshPikunMountainList()
    {
        // 픽운산 정보집합 초기화.
        m_PikunMountainList.Clear();

        // 현재 레벨 정보 기입.
        var recordLevelInfo = GameKernel.GameDatabase.FindRecord("Table_Level_Info", 106) as Record_Level_Info;
        // If the record is missing, the data list stays empty but the existing list items are not
        // removed, because the delete step below is skipped.
        if (recordLevelInfo == null)
            yield break;

        // 픽운산 정보집합 넣기.
        foreach (var stageInfo in recordLevelInfo.StageList)
            m_PikunMountainList.Add(stageInfo);

        // Deletion finishes before the add step begins, so the new items do not mix with old ones.
        yield return StartCoroutine(Coroutine_DeleteAllPikunMountainList());
        yield return StartCoroutine(Coroutine_AddPikunMountainList());
    }

    /// <summary>
    /// Called by UIDraggablePanel2 for each visible row. An index past the data count is ignored.
    /// </summary>
    private void UpdateItemPikunMountainList(UIListItem item, int index)
    {
        if (index >= m_PikunMountainList.Count)
            return;

        var mE = item.Target.GetComponent<UIItem_PikunMountain>();
        if (null != mE)
        {
            mE.StageInfo = m_PikunMountainList[index];
            mE.UpdateInfo();
        }
    }

    private System.Collections.IEnumerator Coroutine_AddPikunMountainList()
    {
        var panel = NGUITools.FindInParents<UIPanel>(DragPanel);
        // Static widgets are switched off during the rebuild so new positions get picked up. The
        // previous setting is restored at the end.
        bool widgetsAreStatic = panel.widgetsAreStatic;
        panel.widgetsAreStatic = false;

        yield return StartCoroutine(DragPanel.GetComponent<UIDraggablePanel2>().Coroutine_Init(m_PikunMountainList.Count, UpdateItemPikunMountainList, new WaitForEndOfFrame()));

        // Waits frame by frame until the drag panel reports it is initialized. Only then are the
        // grid and scroll position laid out.
        while (!DragPanel.GetComponent<UIDraggablePanel2>().InitComplete)
            yield return new WaitForEndOfFrame();

        Grid.GetComponent<UIGrid>().Reposition();
        DragPanel.GetComponent<UIDraggablePanel2>().ResetPosition();

        panel.Refresh();
        panel.widgetsAreStatic = widgetsAreStatic;
    }

    private System.Collections.IEnumerator Coroutine_DeleteAllPikunMountainList()
    {
        DragPanel.GetComponent<UIDraggablePanel2>().RemoveAll();
        yield break;
    }
}
