/*
 * Monthly attendance calendar. A caller may set the open mode with Open. Start clears showFinished
 * and rebuilds the grid: it sets the explanation with the day derived from attendCount, destroys
 * the old entries, adds one prefab per table record inside the current month, and repositions. OK
 * opens the reward confirmation in Receive mode, which later hides this panel too; in Confirm mode
 * OK just hides it. showFinished becomes true when ShowHidePanel reports the show animation done.
 */
using GameKernel;
using UnityEngine;

[UIPanelPrefab("Prefabs/UI/AttendReward/Panel_AttendRewardLoginEvent", "Anchor_Center")]
public class UIPanel_AttendRewardLoginEvent : MonoBehaviour
{
	public GameObject Grid;
	public GameObject AttendRewardPrefab;
    public UILabel LabelExplain;
    public bool showFinished = false;

    public enum E_OPEN_TYPE
    {
        Receive,
        Confirm
    };

    /// <summary>
    /// Read only when OK is clicked, so Open can be called any time before that.
    /// </summary>
    private E_OPEN_TYPE eOpenType = E_OPEN_TYPE.Confirm;

    void Awake()
	{
		PanelRoot.Register(this);
        GetComponent<ShowHidePanel>().onShowFinished = onShowFinished;

        UndoRoot.StackPanel(this);
	}

    void onShowFinished()
    {
        showFinished = true;
    }
	// Use this for initialization
	void Start()
	{
        showFinished = false;
        RefreshAttendRewardList();
	}

    public void Open( E_OPEN_TYPE openType )
    {
        eOpenType = openType;
    }

    public void RefreshAttendRewardList()
    {
        LabelExplain.text = string.Format(LocaleString.Find("Lobby.AttendReward.DailyBonus"), AttendRewardManager.instance.IndexToDay(AttendRewardManager.instance.attendCount));
        DeleteAllAttendRewardList();
        AddAttendRewardList();
    }
	public void AddAttendRewardList()
	{
		TableBase attendRewardList = GameDatabase.FindTable("Table_Attend_Reward");
        Record_AttendInfo record = null;

        foreach ( var recordLoopContent in attendRewardList.Values ) {
            record = recordLoopContent as Record_AttendInfo;

            // The record Index is treated as a day and filtered by InnerMonth.
            if ( AttendRewardManager.instance.InnerMonth( (int)record.Index ) == false )
                continue;

			GameObject item = NGUITools.AddChild(Grid, AttendRewardPrefab);
			UIAttendRewardInfo info = item.GetComponent<UIAttendRewardInfo>();
            info.ItemInfo.index = (int)record.ItemIndex;
            info.ItemInfo.type = (int)record.Type;
            info.ItemInfo.amount = (int)record.Amount;
            info.ItemInfo.provideType = record.ProvideType;
            info.iDay = (int)record.Index;
			// Each entry is named after its day index.
			item.name = record.Index.ToString();
			item.SetActive(true);
		}

		Grid.GetComponent<UIGrid>().Reposition();
	}
    public void DeleteAllAttendRewardList()
    {
        int childCount = Grid.transform.childCount;
        if (childCount <= 0)
            return;

        // Walking backwards keeps the remaining indices valid while children are destroyed.
        for (int i = childCount - 1; i >= 0; i--)
        {
            Transform child = Grid.transform.GetChild(i);
            if (child == null)
                continue;

            GameObject childObj = child.gameObject;
            if (childObj == null)
                continue;
            NGUITools.DestroyImmediate(childObj);
        }

        // Clears any remaining child links so the new entries start in an empty grid.
        Grid.transform.DetachChildren();
    }

	public void OnClick_Button_OK()
    {
        if (!UITouchBlocker.TryLock(string.Empty))
        {
            return;
        }

        if (eOpenType == E_OPEN_TYPE.Receive)
        {
            PanelRoot.Show<UIPanel_AttendRewardConfirm>();
        }
        else
		    PanelRoot.Hide(this);
	}
}
