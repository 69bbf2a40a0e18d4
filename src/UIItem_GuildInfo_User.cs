/*
 * Fills one row of a guild member list from a GuildUserinfo and handles that row's buttons.
 * Assigning GuildUserinfo redraws the row through UpdateInfo, which hides the optional objects and
 * then shows again only those the member's role allows, in the big or small layout chosen by
 * isBig. Approve, reject, delegate and kick ask for confirmation, then run a coroutine that awaits
 * the matching GuildManager request and refreshes the member view. serverWaiting is raised for
 * that time, so a second request is ignored. Comment edits are filtered, written into the shared
 * GuildUserinfoList, sent to the server and redrawn on every row for the same user.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

using MessagePack;
using GameRule_GuildRaid;

public class UIItem_GuildInfo_User : cUIScrollListBase
{
	// 큰 UI인지
	public bool isBig;											

	public UILabel Label_UserName;
	public UILabel Label_UserLv;
	public UILabel Label_UserContribution;

	public UILabel Label_RecentConect;
	public UILabel Label_Comments;

	public BoxCollider Collider_Comments;

	public UIHeroIcon_Small heroIcon;
	public UISprite Sprite_NameBG;	
	

	public GameObject Button_Delegate;
	public GameObject Button_Out;
	public GameObject Button_Visit;
	public GameObject Button_SubMasterSetting;
	public GameObject Button_SubMasterRelease;

	public GameObject NewJoinRequest;
	public GameObject NewJoinRequest_Button_Visit;
	public GameObject NewJoinRequest_Button_Approval;
	public GameObject NewJoinRequest_Button_Reject;

	public GameObject AttendanceStamp;
	public GameObject leader;
	public GameObject Comment;

	public UIDraggablePanel2 m_DraggablePanel;

	/// <summary>
	/// Name background tint for the local player's own row; otherColor is used on every other
	/// member's row.
	/// </summary>
	Color myColor = new Color32(0, 90, 90, 255); //00 5A 5A 100%
	Color otherColor = new Color32(147, 120, 86, 115); //93 78 56 45%

	private GuildUserinfo m_GuildUserinfo;	
	/// <summary>
	/// In the small layout, true shows only the Visit button and skips the sub-master controls,
	/// even for a guild master.
	/// </summary>
	private bool m_bVisit;
	/// <summary>
	/// Raised while a guild request coroutine is pending; the click handlers return early while it
	/// is set, and each coroutine clears it once its request has finished.
	/// </summary>
	private bool serverWaiting = false;

	/// <summary>
	/// Write-only; Coroutine_OnSubmit uses it to find sibling rows, and it stops before sending the
	/// comment when this is null.
	/// </summary>
	public UIDraggablePanel2 DraggablePanel
	{
		set { m_DraggablePanel = value; }
	}

	// 길드원 정보
	public GuildUserinfo GuildUserinfo
	{
		get
		{
			return m_GuildUserinfo;
		}

		set
		{
			// Setting the info redraws the row at once, so the serialized UI references must
			// already be wired.
			m_GuildUserinfo = value;

			UpdateInfo();
		}
	}

	public bool IsVisit
	{
		get
		{
			return m_bVisit;
		}

		set
		{
			m_bVisit = value;
		}
	}

	// 길드 유저 정보 업데이트
	public void UpdateInfo()
	{
		// A row with no info is left exactly as it was, and nothing is hidden or shown.
		if (m_GuildUserinfo == null)
		{
			return;
		}

		// These objects are hidden first so that a reused row keeps no buttons from the previous
		// member; the branches below switch on only what applies.
		AttendanceStamp.SetActive(false);
		leader.SetActive(false);

		Button_Out.SetActive(false);
		Button_Visit.SetActive(false);
		Button_Delegate.SetActive(false);
		NewJoinRequest.SetActive(false);
		NewJoinRequest_Button_Approval.SetActive(false);
		NewJoinRequest_Button_Reject.SetActive(false);

		if (isBig)
		{
			UpdateInfo_Data();

			// Applicants get the approve and reject pair, shown only when the local player is
			// guild master, and they always get Visit.
			if (m_GuildUserinfo.ApplicationUser)
			{
				NewJoinRequest.SetActive(true);
				NewJoinRequest_Button_Approval.SetActive(GuildManager.instance.guildBaseInfo.isGuild_Master);
				NewJoinRequest_Button_Reject.SetActive(GuildManager.instance.guildBaseInfo.isGuild_Master);

				Button_Visit.SetActive(true);
			}
			else //가입대기중 아니면
			{
				if (m_GuildUserinfo.IsGuildMaster)
				{    //길드마스터
					leader.SetActive(true);
					leader.GetComponent<UISprite>().spriteName = "icon_guildmaster";
				}
				else if (m_GuildUserinfo.IsGuildSubMaster)
				{
					leader.SetActive(true);
					leader.GetComponent<UISprite>().spriteName = "icon_guildmaster_lt";
				}

				//버튼 보이기
				Button_Visit.SetActive(Player_Info.instance.User_no != m_GuildUserinfo.user_no);
				// Visit is hidden on the player's own row. Kick and delegate need all three
				// conditions: the row belongs to someone else, that member is not the guild
				// master, and the local player is the guild master.
				if (Player_Info.instance.User_no != m_GuildUserinfo.user_no && !m_GuildUserinfo.IsGuildMaster && GuildManager.instance.guildBaseInfo.isGuild_Master)
				{
					Button_Out.SetActive(true);
					Button_Delegate.SetActive(true);
				}
			}
		}
		else // 작은것 작은 패널
		{
			// The sub-master buttons are reset only in this branch, because the big branch does
			// not touch them.
			Button_SubMasterSetting.SetActive(false);
			Button_SubMasterRelease.SetActive(false);

			//버튼 보이기
			UpdateInfo_Data();

			if (m_bVisit)
			{
				Button_Visit.SetActive(true);
				Button_SubMasterSetting.SetActive(false);
				Button_SubMasterRelease.SetActive(false);
			}
			else if (GuildManager.instance.guildBaseInfo.isGuild_Master)
			{
				// A guild master sees exactly one of appoint or release, depending on whether the
				// member is already a sub-master.
				Button_SubMasterSetting.SetActive(!m_GuildUserinfo.IsGuildSubMaster);
				Button_SubMasterRelease.SetActive(m_GuildUserinfo.IsGuildSubMaster);
				Button_Visit.SetActive(true);
			}
			else
			{
				Button_Visit.SetActive(true);
			}

			//리더는 표시해준다.
			if (m_GuildUserinfo.IsGuildMaster)
			{    //길드마스터
				// The small layout shows the master or sub-master badge without checking
				// ApplicationUser, whereas the big layout shows badges only for non-applicants.
				leader.SetActive(true);
				leader.GetComponent<UISprite>().spriteName = "icon_guildmaster";
			}
			else if (m_GuildUserinfo.IsGuildSubMaster)
			{
				leader.SetActive(true);
				leader.GetComponent<UISprite>().spriteName = "icon_guildmaster_lt";
			}
		}
	}

	/// <summary>
	/// Fills the labels and the hero icon shared by both layouts; it relies on m_GuildUserinfo
	/// being non-null, which UpdateInfo checks before calling it.
	/// </summary>
	private void UpdateInfo_Data()
	{		
		Label_UserName.text = m_GuildUserinfo.nick_name;
		Label_UserLv.text = "Lv." + m_GuildUserinfo.user_level;
		Label_UserContribution.text = string.Format(LocaleString.Find("Lobby.Guild.Contribution"), m_GuildUserinfo.score);

		// The icon shows a hero built locally from char_index; when no hero is created, the icon
		// keeps its previous hero.
		HeroInfo heroInfo = Player_Info.instance.CreateHero_ByIndex(m_GuildUserinfo.char_index);
		if (heroInfo != null)
		{
			if (m_GuildUserinfo.Hero != null && m_GuildUserinfo.Hero.EssenceStempList != null)
			{
				heroInfo.SetEssenceStempInfo(heroInfo.ultimate_dataField);
			}
			heroIcon.GetComponent<UIHeroIcon_Small>().heroInfo = heroInfo;			
		}

		//이름 강조
		if (m_GuildUserinfo.user_no == Player_Info.instance.User_no)
		{
			if (Sprite_NameBG != null)
				Sprite_NameBG.color = myColor;
		}
		else
		{
			if (Sprite_NameBG != null)
				Sprite_NameBG.color = otherColor;
		}

		if (Collider_Comments != null)
		{
			//코멘트는 본인이면 수정 가능
			Collider_Comments.enabled = m_GuildUserinfo.user_no == Player_Info.instance.User_no;
		}

		// Applicants show their application date in place of login info and have the comment box
		// hidden; only members reach the attendance stamp logic.
		if (m_GuildUserinfo.ApplicationUser)
		{
			Label_RecentConect.text = LocaleString.Find("Lobby.Guild.NewJoin.Day") + " " + m_GuildUserinfo.Application_Date;

			if (Comment != null)
				Comment.SetActive(false);
		}
		else
		{
			string text;

			// 출석 X
			if (m_GuildUserinfo.attend_date == System.DateTime.MinValue)
			{
				// A MinValue attend_date means no attendance is recorded, so only the login date
				// is formatted; otherwise both the login and attendance dates fill the combined
				// string.
				text = string.Format(LocaleString.Find("Lobby.Guild.RecentConect"), m_GuildUserinfo.Login_Date);
			}
			// 출석 O
			else
			{
				text = string.Format(LocaleString.Find("Lobby.Guild.RecentConectNAttend"), m_GuildUserinfo.Login_Date, m_GuildUserinfo.Attend_Date);
			}

			Label_RecentConect.text = text;

			if (Comment != null && Label_Comments != null)
			{
				Comment.SetActive(true);

				// A null or empty message shows the localized default board text instead of a
				// blank label.
				if (string.IsNullOrEmpty(m_GuildUserinfo.message))
					Label_Comments.text = LocaleString.Find("Lobby.Guild.UserBoard.Default");
				else
					Label_Comments.text = m_GuildUserinfo.message;
			}

			if (m_GuildUserinfo.IsAttend_Today())
				AttendanceStamp.SetActive(true);
			else
				AttendanceStamp.SetActive(false);
		}
	}

	//초대 거절
	private void OnClick_Reject()
	{
		// The touch lock is taken before the pending check, and the click is dropped when TryLock
		// returns false; confirming the dialog calls OnRejectApplication.
		if (!UITouchBlocker.TryLock(string.Empty))
		{
			return;
		}

		if (serverWaiting)
		{
			return;
		}

		PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(LocaleString.Find("Lobby.Guild.Reject.msg"), OnRejectApplication);
	}

	private void OnRejectApplication()
	{
		StartCoroutine(Coroutine_RejectApplication());
	}
	/// <summary>
	/// Awaits the server rejection for this row's user and shows a confirmation only on
	/// ServerReadOK. The join-waiting mark and the member list are refreshed whether or not the
	/// request succeeded.
	/// </summary>
	private IEnumerator Coroutine_RejectApplication()
	{		
		serverWaiting = true;

		yield return StartCoroutine(GuildManager.instance.Coroutine_RejectApplication(m_GuildUserinfo.user_no));

		if (GuildManager.instance.ServerReadOK)
		{
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.Guild.Reject.OK"), null);
		}

		if (PanelRoot.Contains<UIPanel_Guild_Info>())
		{
			PanelRoot.Get<UIPanel_Guild_Info>().EnableJoinWaitingNewMark();

			if (UIGuild_Member_Renewal.current != null)
			{
				UIGuild_Member_Renewal.current.Refresh();
			}
		}

		serverWaiting = false;
	}

	//초대 수락	
	private void OnClick_Approval()
	{
		if (!UITouchBlocker.TryLock(string.Empty))
		{
			return;
		}

		if (serverWaiting)
		{
			return;
		}

		PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(LocaleString.Find("Lobby.Guild.Approval.msg"), OnApproval);
	}
	//가입 승인처리 
	private void OnApproval()
	{
		StartCoroutine(Coroutine_AcceptApplication());
	}
	/// <summary>
	/// Same flow as the reject coroutine but for acceptance; the refresh also runs when the request
	/// fails.
	/// </summary>
	private IEnumerator Coroutine_AcceptApplication()
	{
		serverWaiting = true;

		yield return StartCoroutine(GuildManager.instance.Coroutine_AcceptApplication(m_GuildUserinfo.user_no));

		if (GuildManager.instance.ServerReadOK)
		{
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.Guild.Approval.OK"), null);
		}

		if (PanelRoot.Contains<UIPanel_Guild_Info>())
		{
			PanelRoot.Get<UIPanel_Guild_Info>().EnableJoinWaitingNewMark();

			if (UIGuild_Member_Renewal.current != null)
			{
				UIGuild_Member_Renewal.current.Refresh();
			}
		}

		serverWaiting = false;
	}

	// 방문
	private void OnClick_Visit()
	{
		if (!UITouchBlocker.TryLock(string.Empty))
		{
			return;
		}

		// Visiting needs no confirmation and no serverWaiting check; it only takes the touch lock.
		VisitFriendManager.instance.OnVisit_GUildUser(m_GuildUserinfo.user_no);
	}

	// 길드장 권한 위임
	private void OnClick_Delegate()
	{
		if (!UITouchBlocker.TryLock(string.Empty))
		{
			return;
		}

		if (serverWaiting)
		{
			return;
		}

		PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(LocaleString.Find("Lobby.Guild.Delegate.msg"), OnDelegate);
	}
	private void OnDelegate()
	{
		StartCoroutine(Coroutine_Delegate());
	}
	/// <summary>
	/// On success the list is rebuilt on the TotalScore tab from GuildManager's current user list;
	/// on failure nothing is refreshed. serverWaiting is cleared on both paths.
	/// </summary>
	private IEnumerator Coroutine_Delegate()
	{
		serverWaiting = true;

		yield return StartCoroutine(GuildManager.instance.Coroutine_Delegate_Master(m_GuildUserinfo.user_no));

		if (GuildManager.instance.ServerReadOK)
		{
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.Guild.Delegate.OK"), null);

			if (PanelRoot.Contains<UIPanel_Guild_Info>() && UIGuild_Member_Renewal.current != null)
			{
				UIGuild_Member_Renewal.current.OnTab(
					UIGuild_Member_Renewal.eTAB_TYPE.TotalScore,
					GuildManager.instance.GuildUserinfoList
				);
			}

			serverWaiting = false;
			yield break;
		}

		serverWaiting = false;
	}

	// 길드 퇴출
	private void OnClick_Out()
	{
		if (!UITouchBlocker.TryLock(string.Empty))
		{
			return;
		}

		if (serverWaiting)
		{
			return;
		}

		PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(LocaleString.Find("Lobby.Guild.Out.msg"), OnOut);
	}
	private void OnOut()
	{
		StartCoroutine(Coroutine_KickClanner());
	}
	/// <summary>
	/// Same pattern as delegation: a successful kick rebuilds the TotalScore tab, and a failure
	/// only clears serverWaiting.
	/// </summary>
	private IEnumerator Coroutine_KickClanner()
	{
		serverWaiting = true;

		yield return StartCoroutine(GuildManager.instance.Coroutine_KickClanner(m_GuildUserinfo.user_no));

		if (GuildManager.instance.ServerReadOK)
		{
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.Guild.Out.OK"), null);

			if (PanelRoot.Contains<UIPanel_Guild_Info>() && UIGuild_Member_Renewal.current != null)
			{
				UIGuild_Member_Renewal.current.OnTab(
					UIGuild_Member_Renewal.eTAB_TYPE.TotalScore,
					GuildManager.instance.GuildUserinfoList
				);
			}

			serverWaiting = false;
			yield break;
		}

		serverWaiting = false;
	}

	// 코멘트 입력
	private void OnSubmit(string text)
	{
		if (!UITouchBlocker.TryLock(string.Empty))
		{
			return;
		}

		string message = text;

		// Submitting the unchanged text does nothing, so there is no filter pass and no server
		// call.
		if (m_GuildUserinfo.message.Equals(message))
		{
			return;
		}

		// 입력이 없으면 기본 코멘트 표시
		if (string.IsNullOrEmpty(message))
		{
			// An empty submission becomes the localized default comment, which is then filtered
			// and saved like typed text.
			message = LocaleString.Find("Lobby.Guild.UserBoard.Default");
		}

		// Slang is replaced with '*' before the text is stored locally or sent.
		string filteredString = SlangFilter.instance.ReplaceFiltered(message, '*');

		// 전부 새로 갱신해준다.
		foreach (GuildUserinfo GuildInfo in GuildManager.instance.GuildUserinfoList)
		{
			// The player's own entry in GuildUserinfoList is updated before the server answers and
			// stamped with local time; no other entry is changed.
			if (GuildInfo.user_no.Equals(Player_Info.instance.User_no))
			{
				GuildInfo.message = filteredString;
				GuildInfo.last_message_time = System.DateTime.Now;
				break;
			}
		}

		StartCoroutine(Coroutine_OnSubmit(filteredString));
	}
	/// <summary>
	/// After the update request, this row's info takes the text only on ServerReadOK, and then
	/// matching rows are redrawn.
	/// </summary>
	private IEnumerator Coroutine_OnSubmit(string text)
	{
		if (m_DraggablePanel == null)
		{
			yield break;
		}

		yield return StartCoroutine(GuildManager.instance.Coroutine_MESSAGE_UPDATE(text));

		if (GuildManager.instance.ServerReadOK)
		{
			m_GuildUserinfo.message = text;
		}

		// Every list item is scanned, and any row whose user_no matches this one redraws so that
		// it picks up the new message; null items and items without this component are skipped.
		for (int i = 0; i < m_DraggablePanel.GetItemCount(); ++i)
		{
			UIListItem item = m_DraggablePanel.GetItem(i);
			if (item == null)
				continue;

			var comp = item.Target.GetComponent<UIItem_GuildInfo_User>();
			if (comp == null)
				continue;

			if (comp.m_GuildUserinfo.user_no == m_GuildUserinfo.user_no)
			{
				comp.UpdateInfo();
			}
		}
	}

	/// <summary> UIGuild_Member 작은쪽 사용 부부장님 임명 </summary>
	private void OnBtnClick_SubMasterSetting()
	{
		// The guild master's row can be neither promoted nor demoted, so the request is skipped
		// for it.
		if (m_GuildUserinfo.IsGuildMaster)
		{
			return;
		}

		// Redraws this row; it is handed to GuildManager together with the Promote flag and this
		// member's user_no.
		System.Action i_callback = () =>
		{
			UpdateInfo();
		};

		StartCoroutine(GuildManager.instance.Coroutine_SubMaster_Appointment(m_GuildUserinfo.user_no, (int)eGuildSubMasterFlag.Promote, i_callback));
	}

	/// <summary> UIGuild_Member 작은쪽 사용 부부장님 해임 </summary>
	private void OnBtnClick_SubMasterRelease()
	{
		// Same as appointment, but it sends the Release flag.
		if (m_GuildUserinfo.IsGuildMaster)
		{
			return;
		}

		System.Action i_callback = () =>
		{
			UpdateInfo();
		};

		StartCoroutine(GuildManager.instance.Coroutine_SubMaster_Appointment(m_GuildUserinfo.user_no, (int)eGuildSubMasterFlag.Release, i_callback));
	}
}
