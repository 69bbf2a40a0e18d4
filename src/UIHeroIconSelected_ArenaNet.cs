/*
 * Shows one selected-hero slot. Assigning heroInfo forwards it to the child icon and switches
 * between the icon and an empty placeholder. Clicking a filled slot opens the simple hero info
 * popup, except while ArenaNetManager reports ready.
 */
using UnityEngine;

public class UIHeroIconSelected_ArenaNet : MonoBehaviour
{
    [SerializeField]
	private UIHero_Icon	m_heroIcon;
    [SerializeField]
	private GameObject m_emptyIcon;

	private Player_Info.ePartyGroup m_groupIndex = Player_Info.ePartyGroup.Main;
	private Player_Info.ePartySlot m_slotIndex = Player_Info.ePartySlot.Slot0;
	private HeroInfo m_heroInfo = null;

	public HeroInfo heroInfo
	{
		get { return m_heroInfo; }
		set
		{
			m_heroIcon.heroInfo = value;
			m_heroInfo = value;
			UpdateInfo();
		}
	}

	public void Reset()
	{
	}

	public void UpdateInfo()
	{
		m_heroIcon.gameObject.SetActive(m_heroInfo != null);
		m_emptyIcon.SetActive(m_heroInfo == null);
	}

	public void OnClick_HeroIcon()
	{
		if (ArenaNetManager.instance.IsReady)
		{
			return;
		}

		if(m_heroInfo == null)
		{
			return;
		}

		UIPanel_HeroInfo_Simple_Popup panel = PanelRoot.Show<UIPanel_HeroInfo_Simple_Popup>();
		panel.heroInfo = m_heroInfo;
	}
}
