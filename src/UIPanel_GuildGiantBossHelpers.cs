/*
 * Popup that lists the guild giant boss helper records held by GuildManager. Each time it is
 * shown, Coroutine_ReFreshList clears the draggable list and rebuilds it with one row per record.
 * UpdateItem hands each row its record through SettingDatas.
 */
using UnityEngine;
using System.Collections;

[UIPanelPrefab("Prefabs/UI/GuildGiantBoss/Panel_GuildGiantBossHelpers", "Anchor_Center")]
public class UIPanel_GuildGiantBossHelpers : MonoBehaviour
{
    public GameObject Grid;
    public GameObject DragPanel;

    void Awake()
    {
        PanelRoot.Register<UIPanel_GuildGiantBossHelpers>(this);

        // Pushes this panel onto the UndoRoot panel stack.
        UndoRoot.StackPanel<UIPanel_GuildGiantBossHelpers>(this, false);

        GetComponent<ShowHidePanel>().onCoroutineShowBegin = Coroutine_ReFreshList;
    }

    ////////////////////////////////////////////////////////////////////////////

    public IEnumerator Coroutine_ReFreshList()
    {
        yield return StartCoroutine(Coroutine_DeleteAllList());

        yield return StartCoroutine(Coroutine_AddList());
    }

    ////////////////////////////////////////////////////////////////////////////

    void UpdateItem(UIListItem item, int index)
    {
        UIItem_GuildGiantBossHelper itemGuildGiantBossRankInfo = item.Target.GetComponent<UIItem_GuildGiantBossHelper>();
        if(null != itemGuildGiantBossRankInfo)
        {
            // A row index past the current record count leaves that row unchanged.
            if(GuildManager.instance.GuildGiantBossHelperRecords.Count <= index) return;

            itemGuildGiantBossRankInfo.SettingDatas(GuildManager.instance.GuildGiantBossHelperRecords[index]);
        }
    }

    IEnumerator Coroutine_AddList()
    {
        UIPanel panel = NGUITools.FindInParents<UIPanel>(this.DragPanel);
        // widgetsAreStatic is saved and turned off while rows are created; it is restored once the
        // grid and scroll position are reset.
        bool widgetsAreStatic = panel.widgetsAreStatic;

        panel.widgetsAreStatic = false;

        yield return StartCoroutine(DragPanel.GetComponent<UIDraggablePanel2>().Coroutine_Init(GuildManager.instance.GuildGiantBossHelperRecords.Count, UpdateItem, new WaitForEndOfFrame()));

        // Repositioning waits until the draggable panel reports all rows created.
        while(false == DragPanel.GetComponent<UIDraggablePanel2>().InitComplete) { yield return new WaitForEndOfFrame(); }

        Grid.GetComponent<UIGrid>().Reposition();

        DragPanel.GetComponent<UIDraggablePanel2>().ResetPosition();

        panel.Refresh();
        panel.widgetsAreStatic = widgetsAreStatic;

    }

    IEnumerator Coroutine_DeleteAllList()
    {
        DragPanel.GetComponent<UIDraggablePanel2>().RemoveAll();

        yield break;
    }

    void OnClick_Exit()
    {
        if(false == UITouchBlocker.TryLock()) return;

        // Exit only hides the popup; the guild giant boss panel beneath it stays open.
        PanelRoot.Hide(this);
    }
}
