/// <summary>
/// Shows one guild member's board entry: nickname, message, the month and day of the last message,
/// and a hero icon built from char_index. Assigning GuildUserinfo redraws the entry, and a null
/// info leaves it unchanged. Visit takes the touch lock and passes the member's user_no to
/// VisitFriendManager.
/// </summary>
public class UIItem_GuildInfo_UserBoard : cUIScrollListBase 
{
	public UILabel Label_UserName;
	public UILabel Label_UserMessage;
	public UILabel Label_MessageTime;

	public UIHeroIcon_Small heroIcon;

	private GuildUserinfo m_GuildUserinfo;	

	// 길드원 정보
	public GuildUserinfo GuildUserinfo
	{
		get
		{
			return m_GuildUserinfo;
		}

		set
		{
			m_GuildUserinfo = value;

			UpdateInfo();
		}
	}

	// 길드 유저 정보 업데이트
	public void UpdateInfo()
	{
		if (m_GuildUserinfo == null)
		{
			return;
		}

		Label_UserName.text = m_GuildUserinfo.nick_name;
		Label_UserMessage.text = m_GuildUserinfo.message.ToString();
		// Only the month and day are shown, each followed by its localized unit; for example March
		// 5 gives 3, the month text, a space, 5, then the day text.
		Label_MessageTime.text = string.Format(
			"{0}{1} {2}{3}",
			m_GuildUserinfo.last_message_time.Month,
			LocaleString.Find("Common.Month"),
			m_GuildUserinfo.last_message_time.Day,
			LocaleString.Find("Common.Day")
		);

		HeroInfo heroInfo = Player_Info.instance.CreateHero_ByIndex(m_GuildUserinfo.char_index);
		if (heroInfo != null)
		{
			heroIcon.GetComponent<UIHeroIcon_Small>().heroInfo = heroInfo;
		}
	}

	private void OnClick_Visit()
	{
		if (!UITouchBlocker.TryLock(string.Empty))
		{
			return;
		}

		VisitFriendManager.instance.OnVisit_GUildUser(m_GuildUserinfo.user_no);
	}
}
