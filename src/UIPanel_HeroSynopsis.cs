/*
 * Shows a hero's record name and description when heroInfo is assigned. The close button asks the
 * hero book preview panel to close the synopsis, but only if TryLock succeeds.
 */
using UnityEngine;

[UIPanelPrefab("Prefabs/UI/HeroBook/Panel_HeroSynopsis", "Anchor_Center")]
public class UIPanel_HeroSynopsis : MonoBehaviour
{
	public UILabel label_Name;
	public UILabel label_Desc;

	private HeroInfo m_heroInfo;
	public HeroInfo heroInfo
	{
		get { return m_heroInfo; }
		set
		{
			m_heroInfo = value;
			UpdateHeroInfo();
		}
	}

	private void Awake()
	{
		PanelRoot.Register(this);
	}

	private void UpdateHeroInfo()
	{
		// A null hero leaves the previous text in place.
		if (m_heroInfo != null)
		{
			label_Name.text = m_heroInfo.recordHeroInfo.Name;
			label_Desc.text = m_heroInfo.recordHeroInfo.Desc;
		}
	}

	private void OnClick_Button_Synopsis_Close()
	{
		if (!UITouchBlocker.TryLock())
		{
			return;
		}
		PanelRoot.Get<UIPanel_HeroBook_Preview>().Synopsis_Close();
	}
}
