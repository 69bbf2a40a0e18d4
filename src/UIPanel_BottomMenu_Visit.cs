/*
 * Lays out and handles the bottom-menu buttons shown while visiting another user. Each time the
 * panel starts showing, begineVisit puts the hero button in the first slot of button_positions.
 * For a nonzero visited user it also adds the friend-request and guild buttons to the next free
 * slots when they apply. Every click handler first asks UITouchBlocker for the lock and drops the
 * click if refused, then forwards to the select-character event receiver or runs a coroutine
 * against the community or guild managers.
 */
using UnityEngine;
using System.Collections;

public class UIPanel_BottomMenu_Visit : MonoBehaviour
{
	public Transform[] button_positions;
	public Transform trans_hero;
	public Transform trans_friend;

	public Transform trans_guild;

	public GameObject sprite_HeroInfo;
	public GameObject button_Exit;
	public GameObject friendRequest;
	public GameObject button_guild;

	public UITextureFromAssetBundle GuildMarkIcon;
	public UITextureFromAssetBundle GuildMarkBack;

	//------------------------------------------------------------------------

	void Awake()
	{
		PanelRoot.Register<UIPanel_BottomMenu_Visit>(this, null);

		// Plain assignment replaces any earlier onShowBegin handler, so the layout is rebuilt on
		// every show.
		GetComponent<ShowHidePanel>().onShowBegin = new ShowHidePanel.onEventHandler(begineVisit);
	}

	IEnumerator Start()
	{
		//wait for select state initialize
		while(!SceneState_SelectChar.instance.isStarted)
		{
			yield return new WaitForEndOfFrame();
		}

		//halt
		yield break;
	}

	//------------------------------------------------------------------------

	public void begineVisit()
	{
		// pos_cnt is the next free slot, so shown buttons pack without gaps: a non-friend in a
		// guild gives hero 0, friend 1, guild 2; a friend in a guild gives hero 0, guild 1.
		int pos_cnt = 0;
        trans_hero.parent = button_positions[pos_cnt].transform;
        trans_hero.localPosition = Vector3.zero;
        pos_cnt++;
        
        VisitFriendManager.stVisitInfo vaitUserInfo = VisitFriendManager.instance.VisitUserInfo;
        // With user_no 0 only the hero button is placed; button_guild keeps whatever active state
        // it had before.
        if (vaitUserInfo.user_no == 0)
        {
            //��ü�湮
            friendRequest.SetActive(false);
        }
        else
        {
	        FriendInfo finfo = CommunityManager.instance.FindFriendInfo(VisitFriendManager.instance.VisitUserInfo.user_no);
            // A null lookup means the visited user is not in the friend list, so the request
            // button is offered.
            if (finfo == null)
            {
                friendRequest.SetActive(true);
                trans_friend.parent = button_positions[pos_cnt].transform;
                trans_friend.localPosition = Vector3.zero;
                pos_cnt++;
            }
            else
                friendRequest.SetActive(false);

            if (VisitFriendManager.instance.VisitUserInfo.GuildNo > 0)
            {
                button_guild.SetActive(true);
                trans_guild.parent = button_positions[pos_cnt].transform;
                trans_guild.localPosition = Vector3.zero;
                pos_cnt++;
			}
			else
                button_guild.SetActive(false);
        }
	}
		
	//------------------------------------------------------------------------

	void Update()
	{
	}

//------------------------------------------------------------------------

	//hero info ��ư Ŭ���� ��
	void	OnCkick_Button_HeroInfo( )
	{
		// A refused lock makes the click do nothing.
		if( !UITouchBlocker.TryLock(string.Empty) )
		{
			return;
		}
 
 		RootScript.Get<UIEventReceiver_SelectCharState>( ).OnOpenVisitHeroInfo( );
	}

	//ģ����û��ư Ŭ���� ��
	void	OnCkick_Button_FriendRequest( )
	{
		if( !UITouchBlocker.TryLock(string.Empty) )
		{
			return;
		}

		StartCoroutine(Coroutine_FriendRequest());		
	}
	
	IEnumerator Coroutine_FriendRequest( )
	{
		//1. ģ�� ��û�� check�ؼ� max Ȥ�� ���� ���δ� �� �ִ��.
		if( CommunityManager.instance.CheckSendFriendRequest( ) == false )
		{
			//�ִ�ġ��.
            PanelRoot.Show<UIPanel_Message_Confirm>( ).ShowMessage( LocaleString.Find("Lobby.Community.MaxRecommand"), null );
			yield break;
		}

		VisitFriendManager.stVisitInfo userinfo = VisitFriendManager.instance.VisitUserInfo;
		// A zero user number ends the coroutine without sending any request.
		if (userinfo.user_no == 0)
			yield break;

		//2. on packet ������.
		yield return StartCoroutine( CommunityManager.instance.Coroutine_UpdateAddFriendRequest( VisitFriendManager.instance.VisitUserInfo.user_no ) );
	}

	/// <summary>
	/// ��� ���� ��ư
	/// 
	/// </summary>
	void	OnCkick_Button_Guild()
	{
		if (!UITouchBlocker.TryLock(string.Empty))
		{
			return;
		}
		StartCoroutine(Coroutine_RequestFriendGuild());
		Debug.Log("ģ�� �湮 : ���� ����");
	}

	IEnumerator Coroutine_RequestFriendGuild()
	{
		// The search is by guild name, and its result is read from GuildManager only after the
		// coroutine finishes.
		yield return StartCoroutine(GuildManager.instance.Coroutine_Clan_Search_Visit(VisitFriendManager.instance.VisitUserInfo.GuildName));

		if(GuildManager.instance.ServerReadOK)
		{
			// The info panel is shown only when the manager reports a successful read.
			PanelRoot.Show<UIPanel_Guild_Visit_Info>().guildInfo = GuildManager.instance.VisitGuildInfo;
		}
	}

	//------------------------------------------------------------------------

	//�湮���� ��ư Ŭ���� ��
	void	OnClick_Button_Close( )
	{
		if (!UITouchBlocker.TryLock(string.Empty))
		{
			return;
		}

		RootScript.Get<UIEventReceiver_SelectCharState>( ).OnCloseVisit( );
	}

	//------------------------------------------------------------------------
}
