/*
 * Scroll list row in the league ready screen for picking heroes. It keeps the selected flag on the
 * HeroInfo object itself, so any holder of the same object sees it. UpdateInfo sets the select and
 * limit covers independently, and sets the duplicate cover only for heroes that are not selected.
 * A click toggles the selection through ArenaNetManager, then refreshes the hero list and hero
 * info of the league ready panel.
 */
using UnityEngine;

public class UIItem_HeroSelect : cUIScrollListBase
{
	[SerializeField]
	private UIHero_Icon_Sub	m_heroIcon;
	[SerializeField]
	private GameObject m_Cover_Duplication;
	[SerializeField]
	private GameObject m_Cover_Limit;
	[SerializeField]
	private GameObject m_Cover_Select;

	private Player_Info.ePartyGroup m_groupIndex = Player_Info.ePartyGroup.Main;
	private Player_Info.ePartySlot m_slotIndex = Player_Info.ePartySlot.Slot0;
	private HeroInfo m_heroInfo = null;

	public HeroInfo heroInfo
	{
		get { return m_heroInfo; }
		set
		{
			m_heroInfo = value;
			m_heroIcon.heroInfo = value;
			UpdateInfo();
		}
	}

	public void UpdateInfo()
	{
		// Null info returns before touching any cover, so covers left from a previous hero stay as
		// they were.
		if (m_heroInfo == null)
		{
			return;
		}

		m_Cover_Select.SetActive(m_heroInfo.selected);
		// The select and limit covers do not exclude each other here, so a selected hero that is
		// also limited shows both.
		m_Cover_Limit.SetActive(ArenaNetManager.instance.IsHeroLimit((int)m_heroInfo.index));
		// The duplicate cover is recalculated only for heroes that are not selected. A selected
		// hero keeps whatever duplicate cover was last set.
		if (!m_heroInfo.selected)
		{
			bool check = false;
			int myHeroCount = ArenaNetManager.instance.GetMySelectedHeroCount();
			for (int i = 0; i < myHeroCount; i++)
			{
				HeroInfo myHero = ArenaNetManager.instance.GetMySelectedHero(i);
				if (myHero == null) continue;

				if (ArenaNetManager.instance.IsSameHero((int)m_heroInfo.index, (int)myHero.index))
				{
					m_Cover_Duplication.SetActive(true);
					check = true;
					break;
				}
			}
			m_Cover_Duplication.SetActive(check);
		}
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

		// Deselecting bypasses the limit, duplicate and count checks.
		if(m_heroInfo.selected)
		{
			m_heroInfo.selected = false;
			ArenaNetManager.instance.DelMySelectedHero(m_heroInfo);
			if (PanelRoot.Contains<UIPanel_BattleArenaNetLeagueReady>()) {
				PanelRoot.Get<UIPanel_BattleArenaNetLeagueReady>().Refresh_HeroList();
				PanelRoot.Get<UIPanel_BattleArenaNetLeagueReady>().Refresh_HeroInfo();
			}
			return;
		}

		//금지
		if (ArenaNetManager.instance.IsHeroLimit((int)m_heroInfo.index))
		{
			return;
		}

		//중복
		int myHeroCount = ArenaNetManager.instance.GetMySelectedHeroCount();
		for(int i = 0; i < myHeroCount; i++)
		{
			HeroInfo myHero = ArenaNetManager.instance.GetMySelectedHero(i);
			if (myHero == null) continue;

			if (ArenaNetManager.instance.IsSameHero((int)m_heroInfo.index, (int)myHero.index))
			{
				return;
			}
		}

		// A full list shows the confirmation message and leaves selected false.
		if(ArenaNetManager.instance.GetMySelectedHeroCount() >= ArenaNetManager.MAX_SELECTED_HERO_COUNT)
		{
			UIPanel_Message_Confirm panel = PanelRoot.Show<UIPanel_Message_Confirm>();
			panel.ShowMessage(LocaleString.Find("Arena.Net.HeroSelectedAll"), null);
			return;
		}

		// The flag is set on the HeroInfo before AddMySelectedHero. The panel refresh runs only
		// when the league ready panel is open.
		m_heroInfo.selected = true;
		ArenaNetManager.instance.AddMySelectedHero(m_heroInfo);
		if (PanelRoot.Contains<UIPanel_BattleArenaNetLeagueReady>()) {
			PanelRoot.Get<UIPanel_BattleArenaNetLeagueReady>().Refresh_HeroList();
			PanelRoot.Get<UIPanel_BattleArenaNetLeagueReady>().Refresh_HeroInfo();
		}
	}

	public void OnAutoSelect() {

	}
}
