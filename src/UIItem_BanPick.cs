/*
 * Scroll list row offering one hero for the ban pick. UpdateInfo covers heroes that are already in
 * the limit list. While IsBanPick is set, a click asks for confirmation. On confirmation it
 * records the ban on ArenaNetManager, refreshes the league ready panel if it is open, and sends
 * the hero index with PACKET_SYN_BAN_PICK.
 */
using UnityEngine;
using GameKernel;

public class UIItem_BanPick : cUIScrollListBase
{
	[SerializeField]
	private UIHero_Icon_Sub	m_heroIcon;
	[SerializeField]
	private GameObject m_Cover_Limit;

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
		m_Cover_Limit.SetActive(false);

		if (m_heroInfo == null)
		{
			return;
		}

		//금지
		if (ArenaNetManager.instance.IsHeroLimit((int)m_heroInfo.index))
		{
			m_Cover_Limit.SetActive(true);
			return;
		}
	}

	private void OnBtnClick_BanPick()
	{
		if (!UITouchBlocker.TryLock())
		{
			return;
		}

		if (!ArenaNetManager.instance.IsBanPick) {
			return;
		}

		//금지
		if (ArenaNetManager.instance.IsHeroLimit((int)m_heroInfo.index)) {
			return;
		}


		PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(string.Format(LocaleString.Find("Arena.Net.League.BanPick.Msg"), m_heroInfo.Name), () => {
			// Adding the index to HeroLimit blocks this hero on later clicks. Clearing IsBanPick
			// makes later clicks on any row return early, so only one ban goes through per pick
			// phase.
			ArenaNetManager.instance.MyBanHero = m_heroInfo;
			ArenaNetManager.instance.HeroLimit.Add((int)m_heroInfo.index);
			ArenaNetManager.instance.IsBanPick = false;

			if (PanelRoot.Contains<UIPanel_BattleArenaNetLeagueReady>()) {
				PanelRoot.Get<UIPanel_BattleArenaNetLeagueReady>().Refresh_BanHeroIcon();
			}

			ArenaNetManager.instance.PACKET_SYN_BAN_PICK((int)m_heroInfo.index);
		}, null, string.Empty, string.Empty);
	}
}
