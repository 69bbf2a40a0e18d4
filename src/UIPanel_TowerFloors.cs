/*
 * Builds the scrollable list of tower floors from the stages of group 91 and keeps the rest of the
 * tower UI in step with the player's progress. Start creates one floor node for each stage that
 * has both a reward record and stage info, and marks which floors are cleared and which one is
 * next. It then points the info panel at the next floor, or the menu at the last reward. When the
 * show animation finishes, onShowFinished finds the highest cleared floor and scrolls the list to
 * bring the following floor into view.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[UIPanelPrefab("Prefabs/UI/Tower/Panel_TowerFloors", "Anchor_Center")]
class UIPanel_TowerFloors : MonoBehaviour {

    [SerializeField]
    GameObject prefabFloor;
    [SerializeField]
    UIGrid gridFloors;
    [SerializeField]
    UIDraggablePanel draggablePanel;

    GameObject[] floors;

    public UIDraggablePanel ScrollPanel {
        get { return draggablePanel; }
    }

    public bool CanClickFloor { get; private set; }

    void Awake()
    {

        PanelRoot.Register<UIPanel_TowerFloors>(this);
        GetComponent<ShowHidePanel>().onShowFinished = onShowFinished;
    }

	void Start()
    {
        StageManager.StageGroup group = StageManager.instance.FindStageGroup(91);
        if ( group == null ) {
            Debug.LogError("null group " + 91);
            return;
        }

        // Starts at 20000 and rises to the highest Index among cleared stages, so with nothing
        // cleared the lookups below use 20000.
        int maxClearMissonIndex = 20000;
        foreach (StageManager.Stage stage in group.stageList)
        {
            if (!stage.isClear)
                continue;

            maxClearMissonIndex = Mathf.Max(maxClearMissonIndex, stage.Index);
        }

        int maxFloorNumber = Record_TowerReward_Info.FloorNumber(maxClearMissonIndex);

        // The array is indexed directly by floor number, which is why it has one slot more than
        // the stage count; slots for skipped stages stay null.
        floors = new GameObject[group.stageList.Count + 1];
        foreach (StageManager.Stage stage in group.stageList)
        {
            int floorNumber = Record_TowerReward_Info.FloorNumber(stage.Index);
            int missionIndex = Record_TowerReward_Info.MissionIndex(floorNumber);
            var record = GameKernel.GameDatabase.FindRecord("Table_TowerReward", missionIndex) as Record_TowerReward_Info;
            if (record == null)
                continue;

            Stage_Info stageInfo = WorldMapManager.instance.FindRecordStageInfo(missionIndex);
            if (stageInfo == null)
                continue;

            GameObject objFloor = NGUITools.AddChild(gridFloors.gameObject, prefabFloor);
            // D3 pads the number to three digits; for example, floor 7 becomes TowerFloor_007.
            objFloor.name = string.Format("TowerFloor_{0:D3}", floorNumber);

            UINode_TowerFloor item = objFloor.GetComponent<UINode_TowerFloor>();
            // The second argument is true for floors at or below the highest cleared floor; the
            // third is true only for the floor directly above it.
            item.SetFloorInfo(floorNumber, floorNumber <= maxFloorNumber, floorNumber == maxFloorNumber + 1);
            floors[floorNumber] = objFloor;
        }

        // Update UI
        if (GameKernel.GameDatabase.FindRecord("Table_TowerReward", maxClearMissonIndex + 1) != null)
        {
            // A record one past the highest cleared mission means a next floor exists, so the info
            // panel is pointed at it.
            int floorNumberNext = Record_TowerReward_Info.FloorNumber(maxClearMissonIndex + 1);
            PanelRoot.Get<UIPanel_TowerInfo>().SetFloorInfo(floorNumberNext);
        }
        else
        {
            // With no next floor, the menu shows the reward of the highest cleared floor if it has
            // a record; otherwise it is called with floor 0.
            if (GameKernel.GameDatabase.FindRecord("Table_TowerReward", maxClearMissonIndex) != null)
            {
                int floorNumber = Record_TowerReward_Info.FloorNumber(maxClearMissonIndex);
                PanelRoot.Get<UIPanel_TowerMenu>().SetLastReward(floorNumber);
            }
            else
                PanelRoot.Get<UIPanel_TowerMenu>().SetLastReward(0);
        }

        // The last slot is marked as top floor, unless that floor was skipped for a missing
        // record.
        if (floors[floors.Length - 1] != null)
            floors[floors.Length - 1].GetComponent<UINode_TowerFloor>().SetTopFloor();
        // UIGrid lays out the newly added children on its next update.
        gridFloors.repositionNow = true;
	}

    void onShowFinished()
    {
        StageManager.StageGroup group = StageManager.instance.FindStageGroup(91);
        // Unlike Start, this works in floor numbers; -1 remains when no stage is cleared.
        int lastClearFloorNum = -1;
        foreach (StageManager.Stage stage in group.stageList)
        {
            if (!stage.isClear)
                continue;
            int floorNumber = Record_TowerReward_Info.FloorNumber(stage.Index);
            lastClearFloorNum = Mathf.Max(lastClearFloorNum, floorNumber);
        }

        // If nothing is cleared, the list scrolls to floor 1. Otherwise it scrolls to the next
        // floor if the array has a slot for it, or else to the top cleared floor. For example,
        // with 30 stages the array length is 31, so clearing floor 30 scrolls to floors[30].
        if (lastClearFloorNum < 1)
        {
            StartCoroutine(Coroutine_ShowFloor(floors[1]));
        }
        else
        {
            PanelRoot.Get<UIPanel_TowerMenu>().SetLastReward(lastClearFloorNum);

            if (lastClearFloorNum + 1 < floors.Length)
                StartCoroutine(Coroutine_ShowFloor(floors[lastClearFloorNum + 1]));
            else
                StartCoroutine(Coroutine_ShowFloor(floors[lastClearFloorNum]));
        }
    }

    IEnumerator Coroutine_ShowFloor(GameObject floorObject)
    {
        Bounds bound = NGUIMath.CalculateRelativeWidgetBounds(draggablePanel.transform, floorObject.transform);
        UIPanel scrollPanel = draggablePanel.GetComponent<UIPanel>();

        // draggablePanel 안에 있는 floorObject 의 Bounds 를 얻는다.
        // draggablePanel 을 움직여 물체의 floor Bounds 가 안에 보이도록 조정
        float maxY = Mathf.Max(bound.max.y, bound.min.y + scrollPanel.clipRange.w);
        float minY = Mathf.Min(bound.min.y, bound.max.y - scrollPanel.clipRange.w);
        bound.min = new Vector3(bound.min.x, minY, bound.min.z);
        bound.max = new Vector3(bound.max.x, maxY, bound.max.z);

        // The bounds are padded to at least the clip height (clipRange.w) above and below, so the
        // constrain offset moves the panel only as far as needed. x and z are zeroed so the list
        // scrolls only vertically.
        Vector3 offset = scrollPanel.CalculateConstrainOffset(bound.min, bound.max, draggablePanel.allignFromBottom);
        offset.x = 0f;
        offset.z = 0f;
        if ( Mathf.Abs(offset.y)  > 0f )
        {
            // SpringPanel animates with strength 13 and calls onFinishedScroll when done; when the
            // offset is zero, nothing moves.
            SpringPanel.Begin(draggablePanel.gameObject, draggablePanel.transform.localPosition + offset, 13, onFinishedScroll);
        }
        // This is set as soon as the scroll starts, before the spring finishes.
        CanClickFloor = true;

        yield break;
    }

    void onFinishedScroll()
    {
        CanClickFloor = true;
    }

    /// <summary>
    /// Calls ClearSelected on every active floor node under the grid; inactive children and objects
    /// without UINode_TowerFloor are skipped.
    /// </summary>
    public void AllClearSelectd()
    {
        int childCount = gridFloors.transform.childCount;
        if ( 0 >= childCount ) {
            return;
        }

        for ( int i = 0; i < childCount; ++i ) {
            Transform objTransform = gridFloors.transform.GetChild(i);
            if ( null == objTransform ) {
                continue;
            }

            GameObject clearTarget = objTransform.gameObject;
            if ( null == clearTarget ) {
                continue;
            }

            if ( !clearTarget.activeSelf ) {
                continue;
            }

            UINode_TowerFloor floorNode = clearTarget.GetComponent<UINode_TowerFloor>();
            if ( null != floorNode ) {
                floorNode.ClearSelected();
            }
        }
    }
}
