/*
 * Builds the scrolling column of guild dungeon floors and scrolls to the floor the player should
 * play next. Start and RefreshInfo run the same build; RefreshInfo first destroys the existing
 * children. The build takes the highest cleared mission index from GuildManager and derives the
 * next floor from it, capped at MaxFloor. It then creates one prefab node per stage in the group
 * with a cleared, try or lock state, and keeps each node in floors by floor number. Finally it
 * loads the chosen floor into UIPanel_GuildDungeonInfo. When the show animation ends,
 * onShowFinished scrolls to the next floor and enables CanClickFloor.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[UIPanelPrefab("Prefabs/UI/GuildDungeon/Panel_GuildDungeonFloors", "Anchor_Center")]
internal class UIPanel_GuildDungeonFloors : MonoBehaviour
{
    [SerializeField]
    GameObject prefabFloor;
    [SerializeField]
    UIGrid gridFloors;
    [SerializeField]
    UIDraggablePanel draggablePanel;

    GameObject[] floors;


    private void Awake()
    {
        // Registering makes the panel reachable through PanelRoot.Get. UIPanel_GuildDungeonInfo
        // uses this to call RefreshInfo after a server refresh.
        PanelRoot.Register<UIPanel_GuildDungeonFloors>(this);
        GetComponent<ShowHidePanel>().onShowFinished = onShowFinished;
    }

    private void Start()
    {
        StageManager.StageGroup group = StageManager.instance.FindStageGroup(Record_GuildDungeonReward_Info.StageGroup);
        if (group == null)
        {
            Debug.LogError("null group " + Record_GuildDungeonReward_Info.StageGroup);
            return;
        }

        // Seeding with MissionIndexBegin means that with no clear records the floor to try is
        // FloorNumber(MissionIndexBegin) + 1.
        int lastClearMissionIndex = Record_GuildDungeonReward_Info.MissionIndexBegin;
        foreach (var value in GuildManager.instance.GuildDunseonClearinfo)
        {
            if (lastClearMissionIndex < value.Value.mission_index)
            {
                lastClearMissionIndex = value.Value.mission_index;
            }
        }

        bool bMaxFloor = false;
        // The floor above the last cleared one is the one to try: if the best clear maps to floor
        // 4, this gives 5. If that passes MaxFloor, the value is clamped to MaxFloor and bMaxFloor
        // marks the top floor as already cleared.
        int clearedLastIndex = Record_GuildDungeonReward_Info.FloorNumber(lastClearMissionIndex) + 1;
        if (clearedLastIndex > Record_GuildDungeonReward_Info.MaxFloor)
        {
            clearedLastIndex = Record_GuildDungeonReward_Info.MaxFloor;
            bMaxFloor = true;
        }

        // The array holds one slot more than the stage count, so floor numbers index it directly.
        // floors[1] is used as the lowest floor in onShowFinished.
        this.floors = new GameObject[group.stageList.Count + 1];
        foreach(StageManager.Stage stageInfo in group.stageList)
        {
            // Stage index is turned into a floor number and back into a mission index to find the
            // stage record. Stages without a record create no node, and their slot stays null.
            int nFloor = Record_GuildDungeonReward_Info.FloorNumber(stageInfo.Index);
            int nMissionIndex = Record_GuildDungeonReward_Info.MissionIndex(nFloor);

            Stage_Info stage = WorldMapManager.instance.FindRecordStageInfo(nMissionIndex);
            if (stage == null)
                continue;

            GameObject floor = NGUITools.AddChild(gridFloors.gameObject, prefabFloor);
            floor.transform.name = string.Format("TowerFloor_{0:D3}", nFloor);

            UINode_GuildDungeonFloor node = floor.GetComponent<UINode_GuildDungeonFloor>();

            string sFloorState = string.Empty;
            // State selection: a floor equal to the next floor is "try" (or "cleared" when capped
            // at the top), lower floors are "cleared", and higher floors are "lock".
            if (clearedLastIndex == nFloor)
            {
                sFloorState = "try";
                if (bMaxFloor)
                    sFloorState = "cleared";
            }
            else if (clearedLastIndex > nFloor)
            {
                sFloorState = "cleared";
            }
            else if (clearedLastIndex < nFloor)
            {
                sFloorState = "lock";
            }
            else
            {
                sFloorState = "lock";
            }

            node.SetFloorInfo(nFloor, sFloorState);


            floors[nFloor] = floor;
        }

        
        // The info panel is updated only when the reward table has a row at MissionIndexBegin +
        // clearedLastIndex. Otherwise it keeps whatever it showed before.
        if(null != GameKernel.GameDatabase.FindRecord("Table_GuildDungeonReward", Record_GuildDungeonReward_Info.MissionIndexBegin + clearedLastIndex))
            PanelRoot.Get<UIPanel_GuildDungeonInfo>().SetFloorInfo(clearedLastIndex);


        // The last array slot is treated as the top of the tower and gets the top-floor look.
        floors[floors.Length - 1].GetComponent<UINode_GuildDungeonFloor>().SetTopFloor();
    
        // Asks the UIGrid to lay out the newly added children on its next update.
        gridFloors.repositionNow = true;
    }

    /// <summary>
    /// Removes every floor node under the grid. While doing so it temporarily clears
    /// widgetsAreStatic on the enclosing UIPanel, then restores the saved value.
    /// </summary>
    void DeleteAllStageList()
    {
        int nChildCount = gridFloors.transform.childCount;

        if (nChildCount <= 0)
            return;

        UIPanel panel = NGUITools.FindInParents<UIPanel>(gridFloors.gameObject);
        bool wasStatic = panel.widgetsAreStatic;
        panel.widgetsAreStatic = false;

        // Iterates from the last child down, because each immediate destroy removes a child and
        // would shift the indices still to be visited.
        for (int i = nChildCount - 1; i >= 0; --i)
        {
            Transform childTransform = gridFloors.transform.GetChild(i);
            if (null == childTransform)
                continue;

            GameObject childObj = childTransform.gameObject;
            if (null == childObj)
                continue;

            NGUITools.DestroyImmediate(childObj);
        }

        gridFloors.transform.DetachChildren();

        panel.widgetsAreStatic = wasStatic;
    }

    public void RefreshInfo()
    {
        // Same build as Start, run after the floor list has been emptied. Without the delete,
        // nodes would be duplicated under the grid.
        DeleteAllStageList();


        StageManager.StageGroup group = StageManager.instance.FindStageGroup(Record_GuildDungeonReward_Info.StageGroup);
        if (group == null)
        {
            Debug.LogError("null group " + Record_GuildDungeonReward_Info.StageGroup);
            return;
        }


        int lastClearMissionIndex = Record_GuildDungeonReward_Info.MissionIndexBegin;
        foreach (var value in GuildManager.instance.GuildDunseonClearinfo)
        {
            if (lastClearMissionIndex < value.Value.mission_index)
            {
                lastClearMissionIndex = value.Value.mission_index;
            }
        }

        bool bMaxFloor = false;
        int clearedLastIndex = Record_GuildDungeonReward_Info.FloorNumber(lastClearMissionIndex) + 1;
        if (clearedLastIndex > Record_GuildDungeonReward_Info.MaxFloor)
        {
            clearedLastIndex = Record_GuildDungeonReward_Info.MaxFloor;
            bMaxFloor = true;
        }

        this.floors = new GameObject[group.stageList.Count + 1];
        foreach (StageManager.Stage stageInfo in group.stageList)
        {
            int nFloor = Record_GuildDungeonReward_Info.FloorNumber(stageInfo.Index);
            int nMissionIndex = Record_GuildDungeonReward_Info.MissionIndex(nFloor);

            Stage_Info stage = WorldMapManager.instance.FindRecordStageInfo(nMissionIndex);
            if (stage == null)
                continue;

            GameObject floor = NGUITools.AddChild(gridFloors.gameObject, prefabFloor);
            floor.transform.name = string.Format("TowerFloor_{0:D3}", nFloor);

            UINode_GuildDungeonFloor node = floor.GetComponent<UINode_GuildDungeonFloor>();
            
            string sFloorState = string.Empty;
            if (clearedLastIndex == nFloor)
            {
                sFloorState = "try";
                if (bMaxFloor)
                    sFloorState = "cleared";
            }
            else if (clearedLastIndex > nFloor)
            {
                sFloorState = "cleared";
            }
            else if (clearedLastIndex < nFloor)
            {
                sFloorState = "lock";
            }
            else
            {
                sFloorState = "lock";
            }

            node.SetFloorInfo(nFloor, sFloorState);

            floors[nFloor] = floor;
        }

        if (null != GameKernel.GameDatabase.FindRecord("Table_GuildDungeonReward", Record_GuildDungeonReward_Info.MissionIndexBegin + clearedLastIndex))
            PanelRoot.Get<UIPanel_GuildDungeonInfo>().SetFloorInfo(clearedLastIndex);

        floors[floors.Length - 1].GetComponent<UINode_GuildDungeonFloor>().SetTopFloor();

        gridFloors.repositionNow = true;
    }

    public UIDraggablePanel ScrollPanel { get { return draggablePanel; } }

    /// <summary>
    /// Starts false and becomes true in Coroutine_ShowFloor, or when the spring scroll finishes.
    /// </summary>
    public bool CanClickFloor { get; private set; }

    private void onShowFinished()
    {
        // Unlike the build, the search here starts at -1, so with no clear records activateFloor
        // stays -1 and floor 1 is shown.
        int activateFloor = -1;

        int lastClearMissionIndex = -1;
        foreach (var value in GuildManager.instance.GuildDunseonClearinfo)
        {
            if (lastClearMissionIndex < value.Value.mission_index)
            {
                lastClearMissionIndex = value.Value.mission_index;
            }
        }

        if (lastClearMissionIndex > 0)
        {
            int lastFloor = Record_GuildDungeonReward_Info.FloorNumber(lastClearMissionIndex);
            activateFloor = Mathf.Max(activateFloor, lastFloor);
        }


        // If the best clear is on floor 4, floors[5] is shown when the array reaches index 5;
        // otherwise floors[4] is shown.
        if (activateFloor < 1)
        {
            StartCoroutine(Coroutine_ShowFloor(floors[1]));
        }
        else if (activateFloor + 1 < floors.Length)
        {
            StartCoroutine(Coroutine_ShowFloor(floors[activateFloor + 1]));
        }
        else
        {
            StartCoroutine(Coroutine_ShowFloor(floors[activateFloor]));
        }
    }

    private IEnumerator Coroutine_ShowFloor(GameObject floorObject)
    {
        // Takes the floor's bounds in the draggable panel's space and stretches them vertically to
        // at least the clip height. The constrain offset from these bounds is the move needed to
        // bring that region into view.
        Bounds bound = NGUIMath.CalculateRelativeWidgetBounds(draggablePanel.transform, floorObject.transform);
        UIPanel scrollPanel = draggablePanel.GetComponent<UIPanel>();
        float maxY = Mathf.Max(bound.max.y, bound.min.y + scrollPanel.clipRange.w);
        float minY = Mathf.Min(bound.min.y, bound.max.y - scrollPanel.clipRange.w);
        bound.min = new Vector3(bound.min.x, minY, bound.min.z);
        bound.max = new Vector3(bound.max.x, maxY, bound.max.z);
        Vector3 offset = scrollPanel.CalculateConstrainOffset((Vector2)bound.min, (Vector2)bound.max, draggablePanel.allignFromBottom);
        // Only the vertical part of the offset is kept, so the scroll never moves sideways.
        offset.x = 0f;
        offset.z = 0f;
        // The spring animation (strength 13) starts only when a move is needed; onFinishedScroll
        // runs when it ends.
        if (Mathf.Abs(offset.y) > 0f)
            SpringPanel.Begin(draggablePanel.gameObject, draggablePanel.transform.localPosition + offset, 13f, new SpringPanel.OnFinished(onFinishedScroll));
        // Set immediately, so floors are clickable even while the spring is still moving.
        CanClickFloor = true;
        yield break;
    }

    private void onFinishedScroll()
    {
        CanClickFloor = true;
    }


    /// <summary>
    /// Clears the selection on every active floor node under the grid. Inactive children and
    /// children without a floor node are skipped.
    /// </summary>
    public void AllClearSelectd()
    {
        int nChildCount = gridFloors.transform.childCount;

        if (nChildCount <= 0)
            return;

        for (int i = 0; i < nChildCount; ++i)
        {
            Transform childTransform = gridFloors.transform.GetChild(i);
            if (null == childTransform)
                continue;

            GameObject childObj = childTransform.gameObject;
            if (null == childObj)
                continue;

            if (false == childObj.activeSelf)
                continue;

            UINode_GuildDungeonFloor gdfloor = childObj.GetComponent<UINode_GuildDungeonFloor>();
            if (null != gdfloor)
                gdfloor.ClearSelected();
        }
    }

}
