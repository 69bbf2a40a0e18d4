/*
 * One hero entry in the arena selection grid that the player toggles into or out of their selected
 * list. ArenaNetManager holds that list, and the local m_selected flag records whether this entry
 * added its hero. UpdateInfo picks one cover (selected, limited or duplicate) from that state.
 * OnClick_HeroIcon and OnAutoSelect apply the same checks before adding a hero. Only the click
 * refreshes the ready panel afterwards.
 */
using UnityEngine;

public class UIHeroIcon_ArenaNet : MonoBehaviour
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

	private bool m_selected = false;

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

	public void Reset()
	{
	}

	/// <summary>
	/// All three covers are cleared first so at most one is shown. Checks run in the order
	/// selected, limited, duplicate, and the first match returns. A selected hero therefore shows
	/// only the select cover, even though its own entry is in the selected list.
	/// </summary>
	public void UpdateInfo()
	{
		m_Cover_Select.SetActive(false);
		m_Cover_Limit.SetActive(false);
		m_Cover_Duplication.SetActive(false);

		if (m_heroInfo == null)
		{
			return;
		}

		if (m_selected)
		{
			m_Cover_Select.SetActive(true);
			return;
		}

		//금지
		if (ArenaNetManager.instance.IsHeroLimit((int)m_heroInfo.index))
		{
			m_Cover_Limit.SetActive(true);
			return;
		}
		
		//중복
		int myHeroCount = ArenaNetManager.instance.GetMySelectedHeroCount();
		// Compares through IsSameHero rather than by reference, so any selected entry that
		// IsSameHero matches to this hero triggers the duplicate cover.
		for (int i = 0; i < myHeroCount; i++)
		{
			HeroInfo myHero = ArenaNetManager.instance.GetMySelectedHero(i);
			if (myHero == null) continue;

			if (ArenaNetManager.instance.IsSameHero((int)m_heroInfo.index, (int)myHero.index))
			{
				m_Cover_Duplication.SetActive(true);
				return;
			}
		}
	}

    public void OnClick_HeroIcon()
    {
		if (ArenaNetManager.instance.IsReady)
		{
			return;
		}

		if (m_heroInfo == null)
		{
			return;
		}

		// Deselecting skips the limit, duplicate and count checks, so a selected hero can be
		// removed whenever the manager is not ready.
		if (m_selected)
		{
			m_selected = false;
			ArenaNetManager.instance.DelMySelectedHero(m_heroInfo);
			PanelRoot.Get<UIPanel_BattleArenaNetReady>().RefreshHeroInfo();
			return;
		}

		//금지
		if (ArenaNetManager.instance.IsHeroLimit((int)m_heroInfo.index))
		{
			return;
		}

		//중복
		int myHeroCount = ArenaNetManager.instance.GetMySelectedHeroCount();
		for (int i = 0; i < myHeroCount; i++)
		{
			HeroInfo myHero = ArenaNetManager.instance.GetMySelectedHero(i);
			if (myHero == null) continue;

			if (ArenaNetManager.instance.IsSameHero((int)m_heroInfo.index, (int)myHero.index))
			{
				return;
			}
		}
		// The count is read again after the loop. If, say, the maximum were 3 and 3 heroes were
		// already chosen, 3 >= 3 shows the message and nothing is added.
		if (ArenaNetManager.instance.GetMySelectedHeroCount() >= ArenaNetManager.MAX_SELECTED_HERO_COUNT) {
			UIPanel_Message_Confirm panel = PanelRoot.Show<UIPanel_Message_Confirm>();
			panel.ShowMessage(LocaleString.Find("Arena.Net.HeroSelectedAll"), null);
			return;
		}

		// The local flag is set together with AddMySelectedHero so that the next click on this
		// entry takes the DelMySelectedHero branch.
		m_selected = true;
		ArenaNetManager.instance.AddMySelectedHero(m_heroInfo);
		PanelRoot.Get<UIPanel_BattleArenaNetReady>().RefreshHeroInfo();
	}

	/// <summary>
	/// Runs the same checks as a click but without feedback: a full list just returns, no message
	/// is shown and no panel is refreshed, so the caller must refresh after auto-selecting.
	/// </summary>
	public void OnAutoSelect() {
		if (ArenaNetManager.instance.IsReady) {
			return;
		}
		
		if (m_heroInfo == null) {
			return;
		}

		if (m_selected) {
			return;
		}

		//금지
		if (ArenaNetManager.instance.IsHeroLimit((int)m_heroInfo.index)) {
			return;
		}

		//중복
		int myHeroCount = ArenaNetManager.instance.GetMySelectedHeroCount();
		for (int i = 0; i < myHeroCount; i++) {
			HeroInfo myHero = ArenaNetManager.instance.GetMySelectedHero(i);
			if (myHero == null) continue;

			if (ArenaNetManager.instance.IsSameHero((int)m_heroInfo.index, (int)myHero.index)) {
				return;
			}
		}
		
		if (ArenaNetManager.instance.GetMySelectedHeroCount() >= ArenaNetManager.MAX_SELECTED_HERO_COUNT) {
			return;
		}

		m_selected = true;
		ArenaNetManager.instance.AddMySelectedHero(m_heroInfo);
	}
}
