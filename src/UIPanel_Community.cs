/*
 * Runs a tabbed community panel with five checkbox tabs. Each tab handler shows its own content
 * object and hides the other four, then picks which scroll area is active. OnEnable moves the tabs
 * when friend invites are off or the login platform is FACEBOOK. OnFinish chooses a default tab
 * once the show tween ends. Update refreshes the friend-request badge every half second. "Send
 * all" asks for confirmation before starting CommunityManager's send coroutine.
 */
using UnityEngine;
using LitJson;

[UIPanelPrefab("Prefabs/UI/Community/Panel_Community", "Anchor_Center")]
public class UIPanel_Community : MonoBehaviour
{
    /// <summary>
    /// 초대 체크박스
    /// </summary>
    public UICheckbox Button_kakaoFriends;
    public UICheckbox Button_kakaoFriendsInvite;

    public UICheckbox Button_GameFriends;
    public UICheckbox Button_GameFriendsRequest;

    public UICheckbox Button_kakaoFriendsLinkInvite;

    public GameObject KakaoFriends;
    public GameObject KakaoFriendsInvite;

    public GameObject GameFriends;
    public GameObject GameFriendsRequest;

    public GameObject KakaoFriendsLinkInvite;

    public GameObject Request_Icon;
    public UILabel Label_Requst_Count;



    public GameObject Scroll_GameFriend;
    public GameObject Scroll_Invate;

    public GameObject Button_FacebookInvite;

    public GameObject CheckBoxDeco;

    //////////////////////////////////////////////////////////////////////////

    Vector3[] CheckBoxPos = new Vector3[4];  
    /// <summary>
    /// The four tab world positions are saved once, on the first rearrangement, so later enables
    /// move tabs from the original layout and not from an already shifted one.
    /// </summary>
    bool checkBoxPosSaved = false;

    /// <summary>
    /// Starting at 1.0, above activeTime 0.5, makes the badge update on the first frame and then
    /// about every 0.5 s.
    /// </summary>
    float delaTime = 1.0f;
    float activeTime = 0.5f;

    void Awake()
    {
        PanelRoot.Register<UIPanel_Community>(this);

        //////////////////////////////////////////////////////
        // 뒤로가기 버튼 눌렀을 경우 처리
        UndoRoot.StackCommand(this, OnClick_Button_Close);
        //////////////////////////////////////////////////////        

        ////////////////////////////////////////////////////////////
        // 애니메이션 완료 후 메시지 수신 처리
        GetComponent<UIShowHidePanelAlphaScale>().onShowFinished = OnFinish;
        //////////////////////////////////////////////////////       
    }

    void OnEnable()
    {
        if (GameOption.enableInviteFriend == false)
        {
            if (!checkBoxPosSaved)
            {
                CheckBoxPos[0] = Button_kakaoFriends.transform.position;
                CheckBoxPos[1] = Button_kakaoFriendsInvite.transform.position;
                CheckBoxPos[2] = Button_GameFriends.transform.position;
                CheckBoxPos[3] = Button_GameFriendsRequest.transform.position;
                checkBoxPosSaved = true;
            }

            // GameFriends takes the hidden invite tab's slot and GameFriendsRequest takes
            // GameFriends' slot, which closes the gap left by the invite tab.
            Button_GameFriends.transform.position = CheckBoxPos[1];
            Button_GameFriendsRequest.transform.position = CheckBoxPos[2];
            Button_kakaoFriendsInvite.gameObject.SetActive(false);
            CheckBoxDeco.SetActive(false);
        }
        else if( Player_Info.instance.CalsariaLoginInfo.platform == (int)CalsariaPlatform.FACEBOOK )
        {
            if (!checkBoxPosSaved)
            {
                CheckBoxPos[0] = Button_kakaoFriends.transform.position;
                CheckBoxPos[1] = Button_kakaoFriendsInvite.transform.position;
                CheckBoxPos[2] = Button_GameFriends.transform.position;
                CheckBoxPos[3] = Button_GameFriendsRequest.transform.position;
                checkBoxPosSaved = true;
            }
            
            Button_GameFriends.transform.position = CheckBoxPos[1];
            Button_GameFriendsRequest.transform.position = CheckBoxPos[2];
            Button_kakaoFriendsInvite.gameObject.SetActive(false);
            CheckBoxDeco.SetActive(false);
            Button_FacebookInvite.SetActive(true);
        }
    }
	
	void Update()
    {
        delaTime += Time.deltaTime;
        if(delaTime < activeTime)
            return;
        else
			delaTime = 0;

        // 친구 요청 알림 표시
        if (null != Request_Icon)
        {
            // With 3 pending requests, the icon shows and the label reads "3"; with none, the icon
            // is hidden.
            if (0 < CommunityManager.instance.FriendRequestList.Count)
            {
                if (false == Request_Icon.activeSelf)
                    Request_Icon.SetActive(true);
                
                if (null != Label_Requst_Count)
                    Label_Requst_Count.text = CommunityManager.instance.FriendRequestList.Count.ToString();
            }
            else
            {
                if (Request_Icon.activeSelf)
                    Request_Icon.SetActive(false);
            }
        }        
	}

    // 이미 떠있는 창(창이 체크된 상태로 바뀔때)
    void OnClick_Button_kakaoFriends( bool isActive )
    {
        if(isActive == false)
            return;
        
        // The two friend-list tabs show Scroll_GameFriend and the invite tab shows Scroll_Invate.
        // The request and link-invite tabs hide both scroll areas.
        KakaoFriendsInvite.SetActive(false);
        GameFriends.SetActive(false);
        GameFriendsRequest.SetActive(false);
        KakaoFriendsLinkInvite.SetActive(false);

        KakaoFriends.SetActive(true);

        Scroll_GameFriend.SetActive(true);
        Scroll_Invate.SetActive(false);
    }

    void OnClick_Button_kakaoFriendsInvite( bool isActive )
    {
        if(isActive == false)
            return;

        KakaoFriends.SetActive(false);
        GameFriends.SetActive(false);
        GameFriendsRequest.SetActive(false);
        KakaoFriendsLinkInvite.SetActive(false);

        KakaoFriendsInvite.SetActive(true);

        Scroll_GameFriend.SetActive(false);
        Scroll_Invate.SetActive(true);
    }

    void OnClick_Button_SendMessage()
    {
        // Only the FACEBOOK platform sends an invite here; on other platforms the click does
        // nothing.
        if ( Player_Info.instance.CalsariaLoginInfo.platform == (int)CalsariaPlatform.FACEBOOK)
            GOPUSNS.Instance.InviteFBFriend(OnShare, LocaleString.Find("Lobby.Community.SendToFriend.DescFacebook"), 
                                            LocaleString.Find("Lobby.Community.SendToFriend.TitleFacebook"));
        
    }
    protected void OnShare(string result)
    {
        try
        {
            var res = JsonMapper.ToObject<TORVITRO.ShareRet>(result);
            // Success needs flag 0 and status "0"; only then is the "invite friends" tracking
            // event sent, and any other result is logged raw.
            if (res.flag == 0 && res.status.Equals("0"))
            {
                PlatformService.instance.SendTrackingWithEvent("invite friends", string.Empty);
            }
            else
            {
                Debug.Log(result);
            }
        }
        catch (JsonException e)
        {
            Debug.LogError("UIButton_Kakao_Invite parse Error!!!!!    " + e.StackTrace);
        }
    }

    void OnClick_Button_GameFriends(bool isActive)
    {
        if(isActive == false)
            return;
        
        KakaoFriends.SetActive(false);
        GameFriendsRequest.SetActive(false);
        KakaoFriendsInvite.SetActive(false);
        KakaoFriendsLinkInvite.SetActive(false);

        GameFriends.SetActive(true);

        Scroll_GameFriend.SetActive(true);
        Scroll_Invate.SetActive(false);
    }

    void OnClick_Button_GameFriendsRequest(bool isActive)
    {
        if(isActive == false)
            return;
        
        KakaoFriends.SetActive(false);
        KakaoFriendsInvite.SetActive(false);
        GameFriends.SetActive(false);
        KakaoFriendsLinkInvite.SetActive(false);

        GameFriendsRequest.SetActive(true);
        
        Scroll_GameFriend.SetActive(false);
        Scroll_Invate.SetActive(false);
    }

    void OnClick_Button_kakaoFriendsLinkInvite( bool isActive )
    {
        if(isActive == false)
            return;

        KakaoFriends.SetActive(false);
        KakaoFriendsInvite.SetActive(false);
        GameFriends.SetActive(false);
        GameFriendsRequest.SetActive(false);

        KakaoFriendsLinkInvite.SetActive(true);
        
        Scroll_GameFriend.SetActive(false);
        Scroll_Invate.SetActive(false);
    }

    private void OnClick_Button_Close()
    {
        PanelRoot.Hide<UIPanel_Community>();
    }

    /// <summary>
    /// 패널 표시 완료 후 처리
    /// </summary>
    void OnFinish()
    {
        // 하단 메뉴에서 선택되서 넘어온 경우는 이후 초기화하지 않는다.
        if (Button_GameFriends.isChecked || Button_GameFriendsRequest.isChecked)
            return;

        // If the friends tab is already checked, setting it again would not change its state, so
        // its content objects are shown and hidden here directly.
        if (Button_kakaoFriends.isChecked == false)
        {
            Button_kakaoFriends.isChecked = true;
        }
        else
        {
            GameFriends.SetActive(false);
            GameFriendsRequest.SetActive(false);

            KakaoFriendsInvite.SetActive(false);
            KakaoFriendsLinkInvite.SetActive(false);

            KakaoFriends.SetActive(true);
        }

    }

    private void OnClick_Button_SendAll()
    {
        // If TryLock fails, the confirmation popup is not shown.
        if (!UITouchBlocker.TryLock(string.Empty))
            return;

        // OnSendAllOk is the accept callback; cancel has no callback.
        PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(
            LocaleString.Find("Lobby.Community.sendAllOk"),
            OnSendAllOk,
            null,
            LocaleString.Find("Common.Accept"),
            LocaleString.Find("Common.Cancel") );
    }

    void OnSendAllOk()
    {
        // The coroutine is started on this panel's behaviour, so it is tied to this object rather
        // than to CommunityManager.
        StartCoroutine(CommunityManager.instance.Coroutine_SendAllStamana());
    }

    
}
