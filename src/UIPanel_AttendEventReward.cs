/*
 * Fills the reward board for the DD attendance event. Start reads the event's title and body. For
 * each reward slot it parses that entry's attached-item JSON with LitJson, sets the attend number
 * and type, then refreshes the slot. Slots with no matching entry are hidden. Close only hides the
 * panel.
 */
using LitJson;
using UnityEngine;

[UIPanelPrefab("Prefabs/UI/AttendReward/Panel_AttendEventReward", "Anchor_Center")]
public class UIPanel_AttendEventReward : MonoBehaviour
{
    void Awake()
    {
        PanelRoot.Register(this);
        GetComponent<ShowHidePanel>().onShowFinished = OnCallback_ShowFinished;

        UndoRoot.StackPanel(this);
    }

    [SerializeField]
    private UILabel m_label_Title;
    [SerializeField]
    private UILabel m_label_Description;

    [SerializeField]
    private UIAttendEventRewardInfo[] m_rewardItems;
    void Start()
    {
        AttendRewardManager.EventAttendInfo attendInfo = AttendRewardManager.instance.GetEvnetAttendInfo(AttendRewardManager.eAttendEvent.eAttendEvent_DD);

        m_label_Title.text = attendInfo.AttendElem.title;
        m_label_Description.text = attendInfo.AttendElem.body;

        // The slot count comes from the prefab. With 7 slots and 5 entries, slots 5 and 6 are
        // hidden; extra entries beyond the slots are not shown.
        for ( int i = 0; i < m_rewardItems.Length; i++ ) {
            if ( i < attendInfo.AttendElem.attend_infos.Length ) {
                // attach_item_string holds JSON that is mapped straight onto AttachedItemJson.
                AttachedItemJson itemInfo = JsonMapper.ToObject<AttachedItemJson>(attendInfo.AttendElem.attend_infos[i].attach_item_string);
                m_rewardItems[i].ItemInfo = itemInfo;
                m_rewardItems[i].attendNo = attendInfo.AttendElem.attend_infos[i].attend_no;
                m_rewardItems[i].AttendType = "DD";
                m_rewardItems[i].Refresh();

            }
            else
            {
                m_rewardItems[i].gameObject.SetActive(false);
            }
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
