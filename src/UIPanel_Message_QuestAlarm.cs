using System.Collections;
using UnityEngine;

/// <summary>
/// Tells the player a quest was completed during the stage and what it gave: the message, the icon
/// of the reward kind (rewardIcons by Quest_Reward.eType), and a wait until the player closes it.
/// </summary>
[UIPanelPrefab("Prefabs/UI/MessageBox/Panel_Message_QuestAlarm", "Anchor_Center")]
public class UIPanel_Message_QuestAlarm : MonoBehaviour
{
	public UILabel Label_messageTxt;
	public GameObject[] rewardIcons;

	private bool m_isClosed = false;

	void Awake()
	{
		PanelRoot.Register<UIPanel_Message_QuestAlarm>(this);
	}

	void OnClick_Confirm()
	{
		m_isClosed = true;
		PanelRoot.Hide(this);
	}

	public IEnumerator Coroutine_Waiting_Message(string i_message, Quest_Reward.eType i_rewardType)
	{
		m_isClosed = false;
		Label_messageTxt.text = i_message;
		UIPanel_Message_UserLvExtension_Slide.ShowIcon(rewardIcons, (int)i_rewardType);

		while (!m_isClosed)
			yield return null;
	}
}
