/*
 * Shows the new-user attendance event reward panel. Awake registers the panel, hooks an empty
 * show-finished handler and pushes it onto the undo stack. Start fills the title, the body and one
 * reward slot per attendance entry from the attendance manager's event data. Slots with no
 * matching entry are hidden.
 */
using UnityEngine;

[UIPanelPrefab("Prefabs/UI/AttendReward/Panel_NewUserAttendEventReward", "Anchor_Center")]
public class UIPanel_NewUserAttendEventReward : MonoBehaviour
{
    [SerializeField]
    UILabel m_label_Title;
    [SerializeField]
    UILabel m_label_Description;
    [SerializeField]
    UIAttendEventRewardInfo[] m_rewardItems;

    void Awake()
    {
        PanelRoot.Register(this);
        GetComponent<ShowHidePanel>().onShowFinished = OnCallback_ShowFinished;
        UndoRoot.StackPanel(this, false);
    }

    void Start()
    {
        // The slot loop below needs attend_infos to be non-null.
        var eventAttendInfo = AttendRewardManager.instance.GetEvnetAttendInfo(AttendRewardManager.eAttendEvent.eAttendEvent_RN);
        m_label_Title.text = eventAttendInfo.AttendElem.title;
        m_label_Description.text = eventAttendInfo.AttendElem.body;
        
        // Slots are matched to entries by position. With 7 slots and 5 entries, slots 0-4 are
        // filled and slots 5 and 6 are deactivated.
        for(var i = 0; i < m_rewardItems.Length; i++)
        {
            if (i < eventAttendInfo.AttendElem.attend_infos.Length)
            {
                // Each entry's attach_item_string is parsed as JSON into AttachedItemJson. All
                // fields are set before Refresh so the slot draws from complete data.
                var itemJson = LitJson.JsonMapper.ToObject<AttachedItemJson>(eventAttendInfo.AttendElem.attend_infos[i].attach_item_string);
                m_rewardItems[i].ItemInfo = itemJson;
                m_rewardItems[i].attendNo = eventAttendInfo.AttendElem.attend_infos[i].attend_no;
                m_rewardItems[i].AttendType = "RN";
                m_rewardItems[i].Refresh();
            }
            else
                m_rewardItems[i].gameObject.SetActive(false);
        }
    }

    void OnCallback_ShowFinished()
    {
    }

    void OnBtnClick_Close()
    {
        PanelRoot.Hide(this);
    }
}
