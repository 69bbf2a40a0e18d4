/*
 * Shows one floor entry of a tower floor list. SetFloorInfo loads the floor's reward record and
 * clear state, then sets up the reward icon, label, background sprite and current marker. If no
 * record exists, the entry hides itself. Clicking selects this floor through the floors panel,
 * which clears the other selections first, and the info panel then shows this floor.
 */
using UnityEngine;
using GameKernel;

class UINode_TowerFloor : MonoBehaviour
{
    [SerializeField]
    private string openSpriteName = string.Empty;
    [SerializeField]
    private string closedSpriteName = string.Empty;
    [SerializeField]
    private string activeSpriteName = string.Empty;

    [SerializeField]
    private UISprite spriteRewardIcon;

    [SerializeField]
    private UILabel labelFloorName;

    [SerializeField]
    private UISprite spriteBack;

    [SerializeField]
    private GameObject nodeCleared;

    [SerializeField]
    private UISprite spriteSlected;

    [SerializeField]
    private GameObject nodeTop;

    [SerializeField]
    private GameObject nodeCurrent;
    
    public int FloorNumber
    {
        get;
        private set;
    }

    public bool isCurrent
    { 
        get; 
        private set; 
    }

    public bool isOpened
    { 
        get; 
        private set; 
    }

    public bool isCleared
    { 
        get; 
        private set; 
    }

    public bool isSelected
    { 
        get; 
        private set; 
    }

    private Record_TowerReward_Info recordReward = null;

    /// <summary>
    /// The top marker starts hidden; only SetTopFloor turns it on.
    /// </summary>
    void Awake()
    {
        if (nodeTop != null)
            nodeTop.SetActive(false);
    }

    public void SetTopFloor()
    {
        if (nodeTop != null)
            nodeTop.SetActive(true);
    }

    public void SetFloorInfo(int floorNumber, bool opened, bool current)
    {
        // The reward table is keyed by mission index, not by floor number. A missing record logs
        // an error, deactivates this entry and leaves every property unset.
        int index = Record_TowerReward_Info.MissionIndex(floorNumber);
        recordReward = GameDatabase.FindRecord("Table_TowerReward", index) as Record_TowerReward_Info;
        if (recordReward == null)
        {
            Debug.LogError("null record floor " + floorNumber + " " + index);
            NGUITools.SetActive(gameObject, false);
            return;
        }

        // Lower floors get a higher depth: floor 1 gets 289 and floor 10 gets 280.
        spriteBack.depth = 290 - floorNumber;

        isOpened = opened;
        isCurrent = current;
        FloorNumber = floorNumber;
        StageManager.Stage stage = StageManager.instance.FindStage(index);
        // A floor with no stage entry counts as not cleared.
        if (stage != null)
            isCleared = stage.isClear;
        else
            isCleared = false;

        spriteRewardIcon.enabled = !isCleared;
        nodeCleared.SetActive(isCleared);

        spriteRewardIcon.spriteName = recordReward.RewardIcon;

        Rect iconRect = spriteRewardIcon.atlas.GetSprite(recordReward.RewardIcon).outer;
        Vector3 scale = spriteRewardIcon.transform.localScale;
        // Keeps the icon's atlas aspect ratio at the current x scale. An x scale of 60 with a 40
        // by 80 sprite gives a y scale of 120.
        scale.y = scale.x / iconRect.width * iconRect.height;
        spriteRewardIcon.transform.localScale = scale;

        labelFloorName.text = string.Format(LocaleString.Find("Tower.Floor.Format"), floorNumber);

        // The background is chosen by priority: current, then opened, then closed. An empty sprite
        // name for the chosen state keeps whatever sprite is already set.
        if (current)
        {
            if (string.IsNullOrEmpty(activeSpriteName) == false)
            {
                spriteBack.spriteName = activeSpriteName;
            }
        }
        else if (isOpened)
        {
            if (string.IsNullOrEmpty(openSpriteName) == false)
            {
                spriteBack.spriteName = openSpriteName;
            }
        }
        else
        {
            if (string.IsNullOrEmpty(closedSpriteName) == false)
            {
                spriteBack.spriteName = closedSpriteName;
            }
        }

        if (nodeCurrent != null)
        {
            nodeCurrent.SetActive(isCurrent);
        }

        // The current floor selects itself without clearing other entries, so this relies on fresh
        // entries being unselected.
        if (isCurrent)
        {
            isSelected = true;
            UpdateState();
        }
    }

    public void SetFriends()
    {

    }

    void OnButtonClick()
    {
        // Clicks are ignored while the floors panel disallows them.
        if (PanelRoot.Get<UIPanel_TowerFloors>().CanClickFloor == false)
            return;

        PanelRoot.Get<UIPanel_TowerFloors>().AllClearSelectd();
        PanelRoot.Get<UIPanel_TowerInfo>().SetFloorInfo(FloorNumber);
        isSelected = true;
        UpdateState();
    }

    public void ClearSelected()
    {
        isSelected = false;
        UpdateState();
    }

    private void UpdateState()
    {
        if (isSelected)
        {
            spriteSlected.gameObject.SetActive(true);
        }
        else
        {
            spriteSlected.gameObject.SetActive(false);
        }
    }
}
