/*
 * Fills one scroll-list row for a friend request the player sent, and handles its visit and delete
 * buttons. Update_Info turns sendedRequestInfo into a hero icon, a level, a nickname and a
 * month/day label, so that field must be set before it runs. Visit hides the request list panel,
 * records the back state and starts the visit. Delete asks for confirmation first, and the
 * deletion coroutine starts from the Yes callback.
 */
using UnityEngine;

public class UIItem_FriendSendedRequest : cUIScrollListBase
{
	public sended_req_info_v25 sendedRequestInfo = null;

	// UI
	public UILabel Label_Lv;
	public UILabel Label_UserNick;
	public UILabel Label_SendedDate;

	public GameObject heroIcon;

	public void Update_Info()
	{
		if( sendedRequestInfo == null )
			return;

		// If parsing public_data gives null, the hero icon keeps its previous hero, but the labels
		// below are still updated.
		CommunityManager.Meta_public_data publicDataMeta = CommunityManager.instance.PublicData_Ver1_Parser(sendedRequestInfo.public_data);

		if( publicDataMeta != null )
		{
			HeroInfo hero = Player_Info.instance.CreateHero_ByIndex(publicDataMeta.heroIndex, publicDataMeta.level, 0,0,0, publicDataMeta.enchantLevel, (byte) publicDataMeta.transcend_Lv);
			if( hero != null )
			{	
				hero.SetEssenceStempInfo( publicDataMeta.essenceStamp, true);				
				heroIcon.GetComponent<UIHeroIcon_Small>().heroInfo = hero;
			}
		}

		Label_Lv.text = "Lv." + sendedRequestInfo.user_level.ToString();
		Label_UserNick.text = sendedRequestInfo.nick_name;

		System.Text.StringBuilder strSendedDate = new System.Text.StringBuilder(); 


		strSendedDate.Append(LocaleString.Find("Lobby.Community.Friend.RequestList.RequestDate"));
		// Builds, for example, "<date label> : 3<month> 14<day> " with a trailing space, using the
		// localized suffixes; the year and time of day are left out.
		strSendedDate.Append( " : " + sendedRequestInfo.upt_time.Month + LocaleString.Find("Common.Month") + " ");

		strSendedDate.Append(sendedRequestInfo.upt_time.Day + LocaleString.Find("Common.Day") + " ");	

		Label_SendedDate.text = strSendedDate.ToString();
	}

	private void OnClick_Visit()
	{
		if( sendedRequestInfo == null )
			return;							
		
		// Returns without visiting when the touch lock cannot be taken.
		if (!UITouchBlocker.TryLock(string.Empty))
			return;

		if(PanelRoot.Contains<UIPanel_FriendSendedRequestList>())
		{
			PanelRoot.Hide<UIPanel_FriendSendedRequestList>();			
		}	

		// Records the sent-request state as the back state before the visit begins.
		RootScript.Get<UIEventReceiver_SelectCharState>().CurrentBackState = UIEventReceiver_SelectCharState.eBackState.eState_Friends_Sended_Request;
	
		VisitFriendManager.instance.OnVisit(sendedRequestInfo.user_no, false);
	}


	private void OnClick_SendedDelete()
	{	
		if (!UITouchBlocker.TryLock(string.Empty))
			return;

		System.Text.StringBuilder strDeleteText = new System.Text.StringBuilder();
		strDeleteText.Append(string.Format(LocaleString.Find("Lobby.Community.Friend.RequestList.SendedDelete"), sendedRequestInfo.nick_name));

		PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(strDeleteText.ToString(),
			new UIPanel_Message_YesNo.on_Callback(OnClickYes),
			null,
			LocaleString.Find("Common.OK"),
			LocaleString.Find("Common.Cancel"));
		
	}


	void OnClickYes()
	{
		// Starts on the root coroutine runner and passes the request's user number and time to the
		// delete call.
		RootScript.StartRootCoroutine(CommunityManager.instance.Coroutine_P_FRIEND_SENDED_REQUEST_D(
		                                                                                            sendedRequestInfo.user_no, 
		                                                                                            sendedRequestInfo.upt_time	
		                                                                                            ));
	}
}
