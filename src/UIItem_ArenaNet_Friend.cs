/*
 * Scroll list row for a friend who can be challenged in friend mode or visited. Setting friendInfo
 * fills the labels and hero icon. The ready click stores friend mode and the friend's ID on
 * ArenaNetManager, then asks the arena panel to get ready. The visit click records the state that
 * back should return to, then starts the visit.
 */
using UnityEngine;
using UnityEngine.Scripting;

public class UIItem_ArenaNet_Friend : cUIScrollListBase
{
	public UILabel label_Friend;
	public UILabel label_HeroName;
	public UILabel label_Lv;
	public UILabel Label_Nic;
	public UIHero_Icon Hero_Icon;

	public GameObject CalsariaIcon;
	public GameObject FacebookIcon;

	private FriendInfo m_friendInfo;
	private friend_tag_info_v25 tagInfo;

	public FriendInfo friendInfo
	{
		get { return m_friendInfo; }
		set
		{
			m_friendInfo = value;

			Update_FriendInfo();
		}
	}

	private void Update_FriendInfo()
	{
		if (m_friendInfo == null) return;
		if (m_friendInfo.m_HeroInfo == null) return;

		// ID 0 is shown as the example entry rather than a friend: the example title is used and
		// the level label is left empty.
		if (m_friendInfo.ID == 0)
		{
			label_Friend.text = LocaleString.Find("Lobby.HeroExample.Title");
			label_Lv.text = string.Empty;
		}
		else
		{
			label_Lv.text = "Lv. " + m_friendInfo.Lv.ToString();
			label_Friend.text = LocaleString.Find("Lobby.Friend");
		}

		label_HeroName.text = m_friendInfo.m_HeroInfo.Name;
		Label_Nic.text = m_friendInfo.NicName;

		Hero_Icon.heroInfo = m_friendInfo.m_HeroInfo;

		// The icon is chosen from Player_Info's own login platform value. Values other than 1 and
		// 3 leave both icons as they were.
		if (m_friendInfo.Flatform_Logined != FriendInfo.E_FlatformType.System)
		{
			// 1 : Calsaria, 3 : facebook
			switch (Player_Info.instance.CalsariaLoginInfo.platform)
			{
				case 1:
					CalsariaIcon.SetActive(true);
					FacebookIcon.SetActive(false);
					break;

				case 3:
					CalsariaIcon.SetActive(false);
					FacebookIcon.SetActive(true);
					break;
			}
		}
	}

	private void OnClick_Ready()
	{
		if (!UITouchBlocker.TryLock())
		{
			return;
		}

		// Mode and friend number are written before the panel check, so they stay set even when
		// the arena panel is not open.
		ArenaNetManager.instance.ArenaNetMode = ArenaNetManager.eArenaNetMode.Friend;
		ArenaNetManager.instance.FriendUserNo = m_friendInfo.ID;
        
		if (!PanelRoot.Contains<UIPanel_BattleArenaNet>())
		{
            return;
        }

        PanelRoot.Get<UIPanel_BattleArenaNet>().OnReady();
    }

	private void OnClick_Visit() {
		if (!UITouchBlocker.TryLock()) {
			return;
		}

		RootScript.Get<UIEventReceiver_SelectCharState>().CurrentBackState = UIEventReceiver_SelectCharState.eBackState.eState_ArenaNetFriend;
		VisitFriendManager.instance.OnVisit(friendInfo.ID, false);
	}
}
