/*
 * Displays a banned hero. Setting heroInfo passes it to the child icon and keeps it for the
 * getter; there are no covers and no click handling.
 */
using UnityEngine;

public class UIHeroIcon_Ban : MonoBehaviour
{
	[SerializeField]
	private UIHero_Icon_Sub m_heroIcon;

	private HeroInfo m_heroInfo = null;

	public HeroInfo heroInfo
	{
		get { return m_heroInfo; }
		set
		{
			m_heroIcon.heroInfo = value;
			m_heroInfo = value;
		}
	}
}
