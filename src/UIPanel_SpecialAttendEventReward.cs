/*
 * Fills the special attendance-event reward popup from the "RA" event data held by
 * AttendRewardManager. On Start, each reward slot gets its parsed reward item and attend number;
 * slots beyond the event's entry count are hidden. Awake registers the panel and adds it to the
 * undo stack.
 */
using LitJson;
using UnityEngine;

[UIPanelPrefab("Prefabs/UI/AttendReward/Panel_SpecialAttendEventReward", "Anchor_Center")]
public class UIPanel_SpecialAttendEventReward : MonoBehaviour
{
	[SerializeField] private UILabel m_label_Title;
	[SerializeField] private UILabel m_label_Description;
	[SerializeField] private UIAttendEventRewardInfo[] m_rewardItems;

	void Awake()
	{
		PanelRoot.Register<UIPanel_SpecialAttendEventReward>(this);
		GetComponent<ShowHidePanel>().onShowFinished = OnCallback_ShowFinished;
		//UndoRoot에서 제어하는 Show/Hide목록으로 추가
		UndoRoot.StackPanel<UIPanel_SpecialAttendEventReward>(this, false);
	}


	// Use this for initialization
	void Start ()
	{
		var attendInfo = AttendRewardManager.instance.GetEvnetAttendInfo(AttendRewardManager.eAttendEvent.eAttendEvent_RA);
		m_label_Title.text = attendInfo.AttendElem.title;
		m_label_Description.text = attendInfo.AttendElem.body;
		for (int i=0; i<m_rewardItems.Length; ++i)
		{
			if(i < attendInfo.AttendElem.attend_infos.Length)
			{
				// Each entry's attached item is stored as a JSON string and parsed into
				// AttachedItemJson here.
				var attachedItem = JsonMapper.ToObject<AttachedItemJson>(attendInfo.AttendElem.attend_infos[i].attach_item_string);
				m_rewardItems[i].ItemInfo = attachedItem;
				m_rewardItems[i].attendNo = attendInfo.AttendElem.attend_infos[i].attend_no;
				m_rewardItems[i].AttendType = "RA";
				m_rewardItems[i].Refresh();
			}
			else
			{
				// Slots with no matching entry are hidden, so a four-slot layout with two rewards
				// shows two.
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
