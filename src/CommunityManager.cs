/*
 * Keeps the client-side view of the player's community: friends, recommended users, incoming and
 * sent friend requests, per-friend cooldown tags and game invites. These live in dictionaries
 * keyed by user number or platform id. Coroutines call the Community web service through
 * CryptoFacade, check o_result, send errors to RootScript.HandleLogicErrorWebService, and rebuild
 * the dictionaries from the responses. Most coroutines first require isLogined, which only
 * Coroutine_P_USER_LOGIN sets, so Coroutine_CommunityRefresh logs in before any read. Each user's
 * public_data string carries a versioned Base64 binary profile, written by MetaData_to_String and
 * read by PublicData_Ver1_Parser, from which hero and rune views are built.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using GameKernel;
using System.Text.RegularExpressions;

/// <summary>
/// Plain class with no base type, so its coroutines run through RootScript.StartRootCoroutine. All
/// community state lives on the one object that instance returns.
/// </summary>
public class CommunityManager
{    
    /// <summary>
    /// Used by RefreshTimeCheck: after a refresh at 12:00, another refresh is due once the clock
    /// passes 12:30.
    /// </summary>
    const int refreshCommunityMinute = 30;
    /// <summary>
    /// Throttle window for CheckRecommandUserRefresh: a recommendation refresh at second 0 blocks
    /// further ones until second 10.
    /// </summary>
    const int refreshSendedSecond = 10;

    /// <summary>
    /// Values double as indexes into each friend's tag array in m_FriendTagList, and Max (3) is
    /// that array's length, so a new tag kind must be placed before Max. The values are also cast
    /// to sbyte when sent to the server.
    /// </summary>
    public enum E_TagType
    {
        key = 0,
        join_friend = 1,
        friend_battle = 2,
        Max = 3,
    }

    /// <summary>
    /// The getter builds an object on first use and relies on the constructor storing itself here;
    /// the result of the new expression is discarded.
    /// </summary>
    static CommunityManager _instance = null;
    public static CommunityManager instance
    {
        get
        {
            if (_instance == null) new CommunityManager();
            return _instance;
        }
    }
    /// <summary>
    /// Every construction replaces the shared instance, so any later new CommunityManager() makes
    /// instance point at a fresh, empty object.
    /// </summary>
    public CommunityManager()
    {
        _instance = this;
    }

    FriendInfo joinFriend = null;
    public FriendInfo JoinFriend
    {
        get { return joinFriend; }
        set { joinFriend = value; }
    }

    /// <summary>
    /// User number of the last nickname search result, reset to 0 at each search; OnClickOk sends a
    /// friend request to it.
    /// </summary>
    long user_ID;
    /// <summary>
    /// DateTime.Now.Ticks taken at login. MetaData_to_String writes it into public_data, and
    /// readers turn it back into a DateTime with new DateTime(ticks).
    /// </summary>
    public long currentLoginTime { get; set; }
    /// <summary>
    /// Last public_data the server holds, taken from login or a successful Coroutine_UpdateMeta;
    /// Coroutine_UpdateMakeMeta compares against it to skip needless updates.
    /// </summary>
    public string currentPubData { get; set; }    
    public string currentImgLinkUrl { get; set; }
    public int currentUserLevel { get; set; }
    /// <summary>
    /// Gate checked at the top of most coroutines. It is set only on successful login and cleared
    /// by Initialize or by RefreshTimeCheck when refreshTime is MinValue.
    /// </summary>
    public bool isLogined = false;

    /// <summary>
    /// When true, the next Coroutine_RefreshKakaoAppFriend skips its reload once and clears the
    /// flag.
    /// </summary>
    public bool PatchFirstAppFriendRequest { get; set; }

    /// <summary>
    /// Completion flag polled each frame by Coroutine_RefreshKakaoAppFriend; the reload callbacks
    /// set it to true.
    /// </summary>
    bool kakaoTalkRead = false;

    /// <summary>
    /// Tag countdown state. bTagUpdates turns on after a successful tag read, and lastTagUpdateTime
    /// is the realtime of the last whole-second countdown step.
    /// </summary>
    bool bTagUpdates = false;
    float lastTagUpdateTime = 0.0f;
    double remainTagUpdateSeconds = 0;

    int m_InviteRewardCount = 0;
    public int InviteRewardCount
    {
        get { return m_InviteRewardCount; }
        set { m_InviteRewardCount = value; }
    }

    /// <summary>
    /// Daily counters and timestamps for the logged-in user. The login response replaces them, and
    /// local code bumps them after gifts, deletes, battles and invites.
    /// </summary>
    friends_user_login_info m_UserCountInfo = new friends_user_login_info();
    public friends_user_login_info UserCountInfo
    {
        get { return m_UserCountInfo; }
        set { m_UserCountInfo = value; }
    }

    /// <summary>
    /// Friends keyed by user number. Entries are in-game friends (System), platform-only friends
    /// (Kakao) or both (Both), told apart by Flatform_Logined.
    /// </summary>
    Dictionary<long, FriendInfo> m_FriendInfoList = new Dictionary<long, FriendInfo>();
    public Dictionary<long, FriendInfo> FriendInfoList { get { return m_FriendInfoList; } }

    Dictionary<long, FriendInfo> m_RecommendFriendInfoList = new Dictionary<long, FriendInfo>();
    public Dictionary<long, FriendInfo> RecommendFriendInfoList { get { return m_RecommendFriendInfoList; } }
    
    Dictionary<long, WattingFriendInfo> m_FriendRequestList = new Dictionary<long, WattingFriendInfo>();
    public Dictionary<long, WattingFriendInfo> FriendRequestList { get { return m_FriendRequestList; } }

    /// <summary>
    /// For each friend user number, an array of length E_TagType.Max indexed by tag type; a null
    /// slot means no active cooldown of that type.
    /// </summary>
    Dictionary<long, friend_tag_info_v25[]> m_FriendTagList = new Dictionary<long, friend_tag_info_v25[]>();
    public Dictionary<long, friend_tag_info_v25[]> FriendTagList { get { return m_FriendTagList; } }

    /// <summary>
    /// Friend requests this user has sent, keyed by the receiver's user number;
    /// Coroutine_P_FRIEND_SENDED_REQUEST_READ rebuilds it whole.
    /// </summary>
    Dictionary<long, sended_req_info_v25> m_FriendSendedRequestList = new Dictionary<long, sended_req_info_v25>();
    public Dictionary<long, sended_req_info_v25> FriendSendedRequestList { get { return m_FriendSendedRequestList; } }

    /// <summary>
    /// Invites keyed by platform user id string, not by game user number.
    /// </summary>
    Dictionary<string, invite_game_info> m_InviteList = new Dictionary<string, invite_game_info>();
    public Dictionary<string, invite_game_info> InviteList { get { return m_InviteList; } }

    /// <summary>
    /// MinValue means never refreshed; RefreshTimeCheck treats that as a forced relogin.
    /// </summary>
    DateTime refreshTime = DateTime.MinValue;
    DateTime recommandRefreshTime = DateTime.MinValue;

    /// <summary>
    /// Nonzero R, B and G values from the last friend battle start, passed to every enemy hero
    /// built in Coroutine_FriendMatchStart.
    /// </summary>
    Dictionary<string, SecureInt> friendExtensionStatus = new Dictionary<string, SecureInt>();
    /// <summary>
    /// Opponent's victory message from the last battle start; an empty message falls back to a
    /// locale default when the match starts.
    /// </summary>
    string winMessage = string.Empty;

    /// <summary>
    /// Called repeatedly by its owner. It does nothing until at least one whole second has passed
    /// since lastTagUpdateTime, then counts every active tag down by the whole seconds. Example:
    /// 2.7 s elapsed gives sec = 2; a tag at 5 becomes 3, and a tag at 1 becomes -1 and is cleared.
    /// lastTagUpdateTime then resets to now, so the next step measures from this moment.
    /// </summary>
    public void UpdateTagsInfo()
    {
        if (true == bTagUpdates)
        {
            remainTagUpdateSeconds = (double)(Time.realtimeSinceStartup - lastTagUpdateTime);
            double sec = Math.Truncate(remainTagUpdateSeconds);
            if (sec >= 1.0f)
            {
                Dictionary<long, friend_tag_info_v25[]>.ValueCollection ar = m_FriendTagList.Values;

                var rtor = ar.GetEnumerator();
                while (rtor.MoveNext())
                {
                    if (rtor.Current == null) break;

                    friend_tag_info_v25[] tags = rtor.Current;
                    for (int i = 0; i < (int)E_TagType.Max; ++i)
                    {
                        if (tags[i] == null) continue;

                        tags[i].remain_sec -= (int)sec;
                        // A tag at exactly 0 survives this step; it is cleared only once
                        // remain_sec goes below zero.
                        if(0 > tags[i].remain_sec) tags[i] = null;
                    }
                }

                remainTagUpdateSeconds -= sec;
                lastTagUpdateTime = Time.realtimeSinceStartup;
            }
        }
    }

    #region Actions
    /// <summary>
    /// Counts every entry whose Flatform_Logined is not Kakao, so System and Both entries count.
    /// Example: 5 entries of which 2 are Kakao-only gives 3.
    /// </summary>
    public int FriendCount
    {
        // Kakao 전용 친구는 계산하지 않는다.
        get
        {
            int Count = 0;
            foreach (var it in m_FriendInfoList.Values)
            {
                if (it.Flatform_Logined == FriendInfo.E_FlatformType.Kakao) continue;
                ++Count;
            }
            return Count;
        }
    }

    /// <summary>
    /// Resets to the logged-out state, so the next Coroutine_CommunityRefresh takes the full login
    /// path. It leaves PatchFirstAppFriendRequest, JoinFriend, recommandRefreshTime, isOnce and the
    /// friend-battle fields as they are.
    /// </summary>
    public void Initialize()
    {
        m_FriendInfoList.Clear();
        m_RecommendFriendInfoList.Clear();
        m_FriendRequestList.Clear();
        m_FriendTagList.Clear();
        m_FriendSendedRequestList.Clear();
        m_InviteList.Clear();

        isLogined = false;
        refreshTime = DateTime.MinValue;
        currentPubData = string.Empty;
        currentImgLinkUrl = string.Empty;
        currentUserLevel = 0;
        currentLoginTime = 0;

        // A fresh object, not the server's, so daily counters read zero until login fills them.
        m_UserCountInfo = new friends_user_login_info();

        bTagUpdates = false;
        // The timer restarts at now, but bTagUpdates stays off until Coroutine_P_FRIEND_TAG_R
        // succeeds.
        lastTagUpdateTime = Time.realtimeSinceStartup;
        remainTagUpdateSeconds = 0;

        m_InviteRewardCount = 0;
    }
    #endregion

    /// <summary>
    /// Stores the tag in slot tag_type of the friend's array, creating a length-3 array on first
    /// use, and overwrites any tag of the same type. tag_type must be 0 to 2, or the array index
    /// throws.
    /// </summary>
    public void InsertFriendTagList(friend_tag_info_v25 i_request)
    {
        if (null == i_request) return;

        friend_tag_info_v25[] OutValue = null;

        if (m_FriendTagList.TryGetValue(i_request.friend_user_no, out OutValue))
        {
            OutValue[i_request.tag_type] = i_request;
            return;
        }

        OutValue = new friend_tag_info_v25[(int)E_TagType.Max];
        OutValue[i_request.tag_type] = i_request;
        m_FriendTagList.Add(i_request.friend_user_no, OutValue);
    }
    
    /// <summary>
    /// Returns null when i_Tag is Max or above, when the friend has no tag array, or when that slot
    /// is empty.
    /// </summary>
    public friend_tag_info_v25 FindFriendTagInfo(long i_ID, E_TagType i_Tag)
    {
        if ((int)E_TagType.Max <= (int)i_Tag) return null;

        friend_tag_info_v25[] OutValue = null;

        if( m_FriendTagList.TryGetValue(i_ID, out OutValue) )
        {
            return OutValue[(int)i_Tag];
        }
        return null;
    }

    /// <summary>
    /// Returns true whenever the friend has a tag array, even if the slot was already empty; the
    /// array itself stays in the dictionary.
    /// </summary>
    public bool RemoveFriendTagList(long i_ID, E_TagType i_Tag)
    {
        if ((int)E_TagType.Max <= (int)i_Tag) return false;

        friend_tag_info_v25[] OutValue = null;
        if (m_FriendTagList.TryGetValue(i_ID, out OutValue))
        {
            OutValue[(int)i_Tag] = null;
            return true;
        }
        return false;
    }

    /// <summary>
    /// Returns false when no sent request exists for i_ID; otherwise removes it and returns true.
    /// </summary>
    public bool RemoveFriendSendedRequest(long i_ID)
    {
        sended_req_info_v25 OutValue = null;
        if( m_FriendSendedRequestList.TryGetValue(i_ID, out OutValue) )
        {
            m_FriendSendedRequestList.Remove(i_ID);
            return true;
        }
        return false;
    }

    /// <summary>
    /// Replaces any existing entry for the id, so repeated inserts keep the newest object. The
    /// other Insert methods for recommendations, friends and invites follow the same pattern.
    /// </summary>
    public void InsertFriendRequestList(long i_iID, WattingFriendInfo i_request)
    {
        if (m_FriendRequestList.ContainsKey(i_iID))
        {
            m_FriendRequestList.Remove(i_iID);
            m_FriendRequestList.Add(i_iID, i_request);
        }
        else
        {
            m_FriendRequestList.Add(i_iID, i_request);
        }
    }

    public WattingFriendInfo FindFriendRequestInfo(long i_iID)
    {
        if (m_FriendRequestList.ContainsKey(i_iID))
            return m_FriendRequestList[i_iID];
        return null;
    }

    public bool RemoveFriendRequestList(long i_iID)
    {
        if (m_FriendRequestList.ContainsKey(i_iID))
        {
            m_FriendRequestList.Remove(i_iID);
            return true;
        }
        return false;
    }

    public void InsertRecommandList(long i_iID, FriendInfo i_request)
    {
        if (m_RecommendFriendInfoList.ContainsKey(i_iID))
        {
            m_RecommendFriendInfoList.Remove(i_iID);
            m_RecommendFriendInfoList.Add(i_iID, i_request);
        }
        else
        {
            m_RecommendFriendInfoList.Add(i_iID, i_request);
        }
    }

    public bool RemoveRecommandList(long i_iID)
    {
        if (m_RecommendFriendInfoList.ContainsKey(i_iID))
        {
            m_RecommendFriendInfoList.Remove(i_iID);
            return true;
        }
        return false;
    }

    public void InsertFriendInfoList(long i_iID, FriendInfo i_companionInfo)
    {
        if( m_FriendInfoList.ContainsKey( i_iID ) )
        {
            m_FriendInfoList.Remove(i_iID);
            m_FriendInfoList.Add(i_iID, i_companionInfo);
        }
        else
        {
            m_FriendInfoList.Add(i_iID, i_companionInfo);
        }
    }

    public bool RemoveFriendInfoList(long i_iID)
    {
        if (m_FriendInfoList.ContainsKey(i_iID))
        {
            m_FriendInfoList.Remove(i_iID);
            return true;
        }
        return false;
    }

    public FriendInfo FindFriendInfo(long i_iID)
    {
        if( m_FriendInfoList.ContainsKey(i_iID))
        {
            return m_FriendInfoList[i_iID];
        }
        return null;
    }

    /// <summary>
    /// Linear scan by platform id that skips entries with an empty Platform_User_ID, so a null or
    /// empty i_ID returns null. With several matches, the first in enumeration order wins.
    /// </summary>
    public FriendInfo FindFriendFlatformID(string i_ID)
    {
        foreach(FriendInfo tFriend in m_FriendInfoList.Values)
        {
            if (tFriend == null)
                continue;

            if (string.IsNullOrEmpty(tFriend.Platform_User_ID) == true)
                continue;

            if (tFriend.Platform_User_ID.Equals(i_ID) == true)
                return tFriend;
        }

        return null;
    }

    public void InsertInviteList(string i_iID, invite_game_info i_InviteInfo)
    {
        if (m_InviteList.ContainsKey(i_iID))
        {
            m_InviteList.Remove(i_iID);
            m_InviteList.Add(i_iID, i_InviteInfo);
        }
        else
        {
            m_InviteList.Add(i_iID, i_InviteInfo);
        }
    }

    /// <summary>
    /// Returns null when the id is missing; a null key makes TryGetValue throw.
    /// </summary>
    public invite_game_info FindInviteID(string i_iID)
    {
        invite_game_info OutValue = null;
        m_InviteList.TryGetValue(i_iID, out OutValue);
        return OutValue;
    }

    #region WebAction
    /// <summary>
    /// Runs one of two paths. Logged out: log in, then read everything. The friend list is read
    /// before the platform read, because Coroutine_PlatformFriendRead marks users already in
    /// m_FriendInfoList as Both. Incoming requests, tags and sent requests load before
    /// Coroutine_UpdateRecommandList, which filters out users found in those lists. Logged in:
    /// friend lists and requests are read again, the platform read asks only for new ids, and
    /// metadata is pushed if it changed.
    /// </summary>
    public IEnumerator Coroutine_CommunityRefresh()
    {
        if (isLogined == false)
        {
            // If login fails, isLogined stays false and each later step returns at its first
            // check.
            yield return RootScript.StartRootCoroutine(Coroutine_P_USER_LOGIN());
            yield return RootScript.StartRootCoroutine(Coroutine_UpdateFriendList());
            yield return RootScript.StartRootCoroutine(Coroutine_RefreshKakaoAppFriend());
            yield return RootScript.StartRootCoroutine(Coroutine_PlatformFriendRead(false));
            yield return RootScript.StartRootCoroutine(Coroutine_FriendRequestList());
            yield return RootScript.StartRootCoroutine(Coroutine_P_FRIEND_TAG_R());
            yield return RootScript.StartRootCoroutine(Coroutine_P_FRIEND_SENDED_REQUEST_READ());
            yield return RootScript.StartRootCoroutine(Coroutine_UpdateRecommandList());
            yield return RootScript.StartRootCoroutine(Coroutine_P_FRIEND_INVITE_GAME_R());
        }
        else
        {
            // Stamped before the reads, so RefreshTimeCheck's 30-minute window starts even if a
            // read fails.
            refreshTime = DateTime.Now;
            yield return RootScript.StartRootCoroutine(Coroutine_UpdateFriendList());
            yield return RootScript.StartRootCoroutine(Coroutine_RefreshKakaoAppFriend());
            yield return RootScript.StartRootCoroutine(Coroutine_PlatformFriendRead(true));
            yield return RootScript.StartRootCoroutine(Coroutine_FriendRequestList());
            yield return RootScript.StartRootCoroutine(Coroutine_UpdateMakeMeta());
        }
    }

    /// <summary>
    /// True means a refresh is due. A MinValue refreshTime while logged in also clears isLogined,
    /// sending the next Coroutine_CommunityRefresh down the full login path.
    /// </summary>
    public bool RefreshTimeCheck()
    {
        if (isLogined == false)
            return true;

        if( refreshTime == DateTime.MinValue )
        {
            isLogined = false;
            return true;
        }
        
        // Example: with refreshTime at 12:00, this returns false until 12:30 and true after it.
        if( refreshTime.AddMinutes(refreshCommunityMinute) < DateTime.Now )
        {
            return true;
        }

        return false;
    }
    
    /// <summary>
    /// Waits until the friend reload reports back. A guest login skips the reload and finishes at
    /// once; otherwise CalsariaFriend.Instance.ReloadFriend runs with OnFinishCalsariaFriend as its
    /// callback.
    /// </summary>
    public IEnumerator Coroutine_RefreshKakaoAppFriend()
    {
        // One-shot skip: the flag is cleared so the following call reloads normally.
        if( PatchFirstAppFriendRequest == true )
        {
            PatchFirstAppFriendRequest = false;
            yield break;
        }
        
        if (isLogined == false)
        {
            yield break;
        }

        // Reset before starting the reload; a true value left from the previous run would
        // otherwise end the wait at once.
        kakaoTalkRead = false;

        if (GameOption.isGuestLogin == true)
        {
            kakaoTalkRead = true;
        }
        else
        {
            CalsariaFriend.Instance.ReloadFriend(OnFinishCalsariaFriend);
        }

        // Polls once per frame until a callback sets the flag.
        while (kakaoTalkRead == false)
            yield return new WaitForEndOfFrame();
    }

    protected void OnFinishCalsariaFriend()
    {
        kakaoTalkRead = true;
    }

    
    void onKakaoFriendsComplete()
    {
        kakaoTalkRead = true;
    }

    /// <summary>
    /// Sets the flag before logging, so an error also releases the waiting loop; status "-500" is
    /// not logged.
    /// </summary>
    void onKakaoFriendsError(string status, string message)
    {
        kakaoTalkRead = true;

        switch (status)
        {
            case "-500":
                break;
            default:
                {
                    Debug.LogError(string.Format("onKakaoFriendsError status : {0} message : {1}", status, message));                    
                }
                break;
        }
    }
    
    /// <summary>
    /// Adds or replaces System friends from the server list, keeping only accounts with
    /// USER_STATUS_NORMAL. It never clears m_FriendInfoList itself;
    /// Coroutine_UpdateDeleteFriendRequest clears the list before calling it.
    /// </summary>
    IEnumerator Coroutine_UpdateFriendList()
    {
        if (isLogined == false)
            yield break;

        WebServiceFacade<Community> webFacade = new WebServiceFacade<Community>();
        webFacade.Service.EShdValue = CryptoFacade._header;
        // Every web call in this class follows one pattern: build a WebServiceFacade, set the
        // EShdValue header, start EncryptCallServiceEx with the procedure and raw begin/end
        // delegates, yield its coroutine, then read Value.
        CoroutineExention.Coroutine<o_friend_read_v25> arEncrypt = CryptoFacade.EncryptCallServiceEx<o_friend_read_v25, i_friend_read, Community>(webFacade, webFacade.Service.P_FRIEND_READ, webFacade.Service.BeginSP_CALL_RAW, webFacade.Service.EndSP_CALL_RAW,
            new i_friend_read
            {
                i_user_no = Player_Info.instance.User_no,
            });
        yield return arEncrypt.coroutine;
        
        o_friend_read_v25 output = arEncrypt.Value;

        // On an error result the cached list is left untouched.
        if (output.o_result != (int)eGameServerResultCode.CommunityError_NONE)
        {
            yield return RootScript.HandleLogicErrorWebService(output);
            yield break;
        }
                       
        // One try covers the whole loop, so an exception on one friend stops processing the rest;
        // entries inserted before it remain.
        try
        {            
            foreach (var friend in output.friend_info_list)
            {
                if (friend == null)
                    continue;

                if (friend.user_status != (byte)eUser_Status_Type.USER_STATUS_NORMAL)
                    continue;


                FriendInfo info = new FriendInfo();
                info.ID = friend.friend_user_no;
                info.Lv = friend.user_level;
                info.NicName = friend.nick_name;
                info.m_HeroInfo = null;
                info.Ipt_Time = friend.ipt_time;
                info.Img_Link_Url = friend.img_link_url;
                info.Platform_Type = friend.platform_type;
                info.Public_Data = friend.public_data;
                info.Platform_User_ID = friend.platform_user_id;
                // Stays MinValue unless public_data parses and a hero can be built.
                info.LoginTime = DateTime.MinValue;
                info.UserStatus = friend.user_status;
                info.Flatform_Logined = FriendInfo.E_FlatformType.System;
                info.TagmeTime = friend.tag_0_upt_time;
                info.TagmeCount = friend.use_count;

                // Null for empty, malformed or unknown-version data. The friend is still stored,
                // just without hero, block flags or login time.
                Meta_public_data meta = PublicData_Ver1_Parser(friend.public_data);
                if(meta != null)
                {
                    info.MessageBlocked = meta.messageBlocked;
                    info.KakaoProfileImageBlocked = meta.kakaoIProfileBlocked;
                    // For data versions 1 and 2 the parser leaves enchantLevel and runes at 0, and
                    // below version 4 transcend_Lv is 0, so older profiles show a bare hero.
                    info.m_HeroInfo = Player_Info.instance.CreateHero_ByIndex(meta.heroIndex, meta.level, 0, 0, 0, meta.enchantLevel, (byte)meta.transcend_Lv);
                    if(info.m_HeroInfo != null)
                    {
                        long[] runeList = new long[12]
                        {
                            meta.rune[0],
                            meta.rune[1],
                            meta.rune[2],
                            meta.rune[3],
                            meta.rune[4],
                            meta.rune[5],
                            meta.rune[6],
                            meta.rune[7],
                            meta.rune[8],
                            meta.rune[9],
                            meta.rune[10],
                            meta.rune[11],
                        };

                        // The 12 entries map one-to-one to rune slots, and 0 means an empty slot.
                        // Example: runes [0, 7, 0, ...] insert one rune into slot 1.
                        for (int i = 0; i < runeList.Length; ++i)
                        {
                            if (runeList[i] == 0) continue;

                            // Every rune is created at level 1; a null result leaves that slot
                            // empty.
                            RuneInfo runeInfo = Player_Info.instance.CreateRune((int)runeList[i], 1);
                            if (runeInfo != null)
                            {
                                info.m_HeroInfo.InsertRuneInfo(i, runeInfo);
                            }
                        }

                        // loginTime holds the ticks MetaData_to_String took from currentLoginTime,
                        // so this rebuilds the friend's last login moment.
                        info.LoginTime = new DateTime(meta.loginTime);

                        info.m_HeroInfo.SetEssenceStempInfo(meta.essenceStamp);
                    }
                }
                // Replaces any earlier entry for this user, including a Kakao or Both entry from
                // the platform read, which is reset to System.
                InsertFriendInfoList(friend.friend_user_no, info);
            }
        }
        catch (Exception e)
        {
            Debug.LogWarning("Coroutine_UpdateFriendList exception : " + e.Message);
        }
    }

    /// <summary>
    /// Rebuilds the incoming-request list, keeping only senders with USER_STATUS_NORMAL, each keyed
    /// by request_user_no.
    /// </summary>
    IEnumerator Coroutine_FriendRequestList()
    {
        if (isLogined == false)
            yield break;

        WebServiceFacade<Community> webFacade = new WebServiceFacade<Community>();
        webFacade.Service.EShdValue = CryptoFacade._header;
        CoroutineExention.Coroutine<o_friend_request_read> arEncrypt = CryptoFacade.EncryptCallServiceEx<o_friend_request_read, i_friend_request_read, Community>(webFacade, webFacade.Service.P_FRIEND_REQUEST_READ, webFacade.Service.BeginSP_CALL_RAW, webFacade.Service.EndSP_CALL_RAW,
            new i_friend_request_read
            {
                i_user_no = Player_Info.instance.User_no,
            });
        yield return arEncrypt.coroutine;
                
        o_friend_request_read output = arEncrypt.Value;

        // Cleared before the result check, so a failed read leaves the list empty rather than
        // stale.
        m_FriendRequestList.Clear();

        if (output.o_result != (int)eGameServerResultCode.CommunityError_NONE)
        {
            yield return RootScript.HandleLogicErrorWebService(output);
            yield break;
        }

        try
        {
            foreach (var friend in output.friend_request_info_list)
            {
                if (friend == null)
                    continue;

                if (friend.user_status != (byte)eUser_Status_Type.USER_STATUS_NORMAL)
                    continue;


                WattingFriendInfo info = new WattingFriendInfo();
                info.ID = friend.request_user_no;
                info.NickName = friend.nick_name;
                info.Lv = friend.user_level;
                
                // Unlike the friend paths, block flags and login time are not copied here; a
                // WattingFriendInfo gets only the hero view.
                Meta_public_data meta = PublicData_Ver1_Parser(friend.public_data);
                if (meta != null)
                {
                    info.m_HeroInfo = Player_Info.instance.CreateHero_ByIndex(meta.heroIndex, meta.level, 0, 0, 0, meta.enchantLevel, (byte)meta.transcend_Lv);
                    if (info.m_HeroInfo != null)
                    {
                        long[] runeList = new long[12]
                        {
                            meta.rune[0],
                            meta.rune[1],
                            meta.rune[2],
                            meta.rune[3],
                            meta.rune[4],
                            meta.rune[5],
                            meta.rune[6],
                            meta.rune[7],
                            meta.rune[8],
                            meta.rune[9],
                            meta.rune[10],
                            meta.rune[11],
                        };

                        for (int i = 0; i < runeList.Length; ++i)
                        {
                            if (runeList[i] == 0) continue;

                            RuneInfo runeInfo = Player_Info.instance.CreateRune((int)runeList[i], 1);
                            if (runeInfo != null)
                            {
                                info.m_HeroInfo.InsertRuneInfo(i, runeInfo);
                            }
                        }

                        info.m_HeroInfo.SetEssenceStempInfo(meta.essenceStamp);
                    }
                }
                InsertFriendRequestList(info.ID, info);
            }
        }
        catch (Exception e)
        {
            Debug.LogWarning("Coroutine_FriendRequestList exception : " + e.Message);
        }
    }

    /// <summary>
    /// Answers an incoming request: bAccept 0 rejects it, and any other value accepts it. On
    /// success the request is removed and the friend list is rebuilt from scratch. Accepting also
    /// adds friend_count quest progress and sends a tracking event.
    /// </summary>
    public IEnumerator Coroutine_UpdateDeleteFriendRequest(long i_request_no, byte bAccept)
    {
        if (isLogined == false)
            yield break;

        WebServiceFacade<Community> webFacade = new WebServiceFacade<Community>();
        webFacade.Service.EShdValue = CryptoFacade._header;
        CoroutineExention.Coroutine<o_friend_request_delete> arEncrypt = CryptoFacade.EncryptCallServiceEx<o_friend_request_delete, i_friend_request_delete, Community>(webFacade, webFacade.Service.P_FRIEND_REQUEST_DELETE, webFacade.Service.BeginSP_CALL_RAW, webFacade.Service.EndSP_CALL_RAW,
            new i_friend_request_delete
            {
                i_user_no = Player_Info.instance.User_no,
                i_request_user_no = i_request_no,
                i_accept = bAccept

            });
        yield return arEncrypt.coroutine;
        
        o_friend_request_delete output = arEncrypt.Value;

        switch (output.o_result)
        {
            case (int)eGameServerResultCode.CommunityError_NONE:
                {
                    RemoveFriendRequestList(i_request_no);

                    // Emptied so Coroutine_UpdateFriendList rebuilds it fully. The platform read
                    // that follows runs in non-refresh mode and sends every platform id, which
                    // restores Kakao and Both entries.
                    m_FriendInfoList.Clear();

                    yield return RootScript.StartRootCoroutine(Coroutine_UpdateFriendList());
                    yield return RootScript.StartRootCoroutine(Coroutine_PlatformFriendRead());

                    if (bAccept == 0)
                        PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.Friends.DeleteRequest"));
                    else
                    {
                        var massageBox = PanelRoot.Show<UIPanel_Message_Confirm>();
                        massageBox.ShowMessage(LocaleString.Find("Lobby.Friends.RequestSuccess"), null);

                        int[] inProgress = new int[] { 1, 0 };
                        yield return RootScript.StartRootCoroutine(QuestManager.instance.Coroutine_UpdateQuestProgress(Quest_Task.eType.friend_count, inProgress));
                        yield return RootScript.StartRootCoroutine(QuestManager.instance.Coroutine_FlushQuestCreateAndUpdate());
                        PlatformService.instance.SendTrackingWithEvent("add in-game friends", "1");
                    }

                }
                break;
            // At the friend cap a message is shown, but the request stays in m_FriendRequestList.
            case (int)eGameServerResultCode.CommunityError_FRIEND_CNT_MAX:
                {
                    PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.Community.Friend.Max"));
                }
                break;
            default:
                {
                    yield return RootScript.HandleLogicErrorWebService(output);
                    yield break;
                }
        }

    }

    /// <summary>
    /// A NOT_IN_FRIEND_LIST answer is handled like success, so the local list matches the server
    /// either way. A Both friend is demoted to Kakao and stays as a platform friend; any other
    /// entry is removed. delete_count_today is bumped locally, and login resets it on a new day.
    /// </summary>
    public IEnumerator Coroutine_UpdateDeleteFriend(long i_FrendID)
    {
        if (isLogined == false)
            yield break;

        WebServiceFacade<Community> webFacade = new WebServiceFacade<Community>();
        webFacade.Service.EShdValue = CryptoFacade._header;
        CoroutineExention.Coroutine<o_friend_delete> arEncrypt = CryptoFacade.EncryptCallServiceEx<o_friend_delete, i_friend_delete, Community>(webFacade, webFacade.Service.P_FRIEND_DELETE, webFacade.Service.BeginSP_CALL_RAW, webFacade.Service.EndSP_CALL_RAW,
            new i_friend_delete
            {
                i_user_no = Player_Info.instance.User_no,
                i_friend_user_no = i_FrendID
            });
        yield return arEncrypt.coroutine;

        o_friend_delete output = arEncrypt.Value;

        switch (output.o_result)
        {
            case (int)eGameServerResultCode.CommunityError_NONE:
            case (int)eGameServerResultCode.CommunityError_NOT_IN_FRIEND_LIST:
                {
                    FriendInfo friendInfo = instance.FindFriendInfo(i_FrendID);
                    if(friendInfo != null && friendInfo.Flatform_Logined == FriendInfo.E_FlatformType.Both)
                    {
                        friendInfo.Flatform_Logined = FriendInfo.E_FlatformType.Kakao;
                    }
                    else
                    {
                        instance.RemoveFriendInfoList(i_FrendID);
                    }

                    instance.UserCountInfo.delete_count_today++;

                    PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.Friends.DeleteSuccess"));

                }
                break;
            default:
                {
                    yield return RootScript.HandleLogicErrorWebService(output);
                    yield break;
                }
        }
    }

    /// <summary>
    /// Rebuilds recommendations, leaving out the player and any user already in the sent-request,
    /// incoming-request or friend lists. Those lists must be loaded first, as
    /// Coroutine_CommunityRefresh does, or the filter misses them.
    /// </summary>
    public IEnumerator Coroutine_UpdateRecommandList()
    {
        if (isLogined == false)
            yield break;

        WebServiceFacade<Community> webFacade = new WebServiceFacade<Community>();
        webFacade.Service.EShdValue = CryptoFacade._header;
        CoroutineExention.Coroutine<o_read_recommend_user> arEncrypt = CryptoFacade.EncryptCallServiceEx<o_read_recommend_user, i_read_recommend_user, Community>(webFacade, webFacade.Service.P_READ_RECOMMEND_USER, webFacade.Service.BeginSP_CALL_RAW, webFacade.Service.EndSP_CALL_RAW,
            new i_read_recommend_user
            {
                i_user_no = Player_Info.instance.User_no                
            });
        yield return arEncrypt.coroutine;

        o_read_recommend_user output = arEncrypt.Value;

        if (output.o_result != (int)eGameServerResultCode.CommunityError_NONE)
        {
            yield return RootScript.HandleLogicErrorWebService(output);
            yield break;
        }

        // Cleared only after a successful result, so a failed read keeps the previous
        // recommendations.
        m_RecommendFriendInfoList.Clear();

        try
        {
            foreach (var recommandUser in output.recomend_user_list)
            {
                if (recommandUser == null)
                    continue;

                FriendInfo info = new FriendInfo();
                info.ID = recommandUser.user_no;
                info.Lv = recommandUser.user_level;
                info.NicName = recommandUser.nick_name;
                info.Img_Link_Url = recommandUser.img_link_url;
                info.Platform_Type = recommandUser.platform_type;
                info.Public_Data = recommandUser.public_data;
                info.Platform_User_ID = recommandUser.platform_user_id;
                info.m_HeroInfo = null;
                info.LoginTime = DateTime.MinValue;
                info.Flatform_Logined = FriendInfo.E_FlatformType.System;


                Meta_public_data meta = PublicData_Ver1_Parser(recommandUser.public_data);
                if (meta != null)
                {
                    info.MessageBlocked = meta.messageBlocked;
                    info.KakaoProfileImageBlocked = meta.kakaoIProfileBlocked;
                    info.m_HeroInfo = Player_Info.instance.CreateHero_ByIndex(meta.heroIndex, meta.level, 0, 0, 0, meta.enchantLevel, (byte)meta.transcend_Lv);
                    if (info.m_HeroInfo != null)
                    {
                        long[] runeList = new long[12]
                        {
                            meta.rune[0],
                            meta.rune[1],
                            meta.rune[2],
                            meta.rune[3],
                            meta.rune[4],
                            meta.rune[5],
                            meta.rune[6],
                            meta.rune[7],
                            meta.rune[8],
                            meta.rune[9],
                            meta.rune[10],
                            meta.rune[11],
                        };

                        for (int i = 0; i < runeList.Length; ++i)
                        {
                            if (runeList[i] == 0) continue;

                            RuneInfo runeInfo = Player_Info.instance.CreateRune((int)runeList[i], 1);
                            if (runeInfo != null)
                            {
                                info.m_HeroInfo.InsertRuneInfo(i, runeInfo);
                            }
                        }

                        info.LoginTime = new DateTime(meta.loginTime);

                        info.m_HeroInfo.SetEssenceStempInfo(meta.essenceStamp);
                    }
                }

                // The filter runs after parsing, so a user already in a list is still parsed and
                // then dropped.
                if (!m_FriendSendedRequestList.ContainsKey(recommandUser.user_no)
                    && !m_FriendRequestList.ContainsKey(recommandUser.user_no)
                    && !m_FriendInfoList.ContainsKey(recommandUser.user_no)
                    && recommandUser.user_no != Player_Info.instance.User_no
                    )
                    InsertRecommandList(recommandUser.user_no, info);
            }
        }
        catch (Exception e)
        {
            Debug.LogWarning("Coroutine_UpdateRecommandList exception : " + e.Message);
        }
    }

    /// <summary>
    /// The user leaves the recommendations before the result is checked, so even a failed request
    /// removes them. On success the sent list is read again from the server rather than patched
    /// locally.
    /// </summary>
    public IEnumerator Coroutine_UpdateAddFriendRequest(long userID)
    {
        if (isLogined == false)
            yield break;

        WebServiceFacade<Community> webFacade = new WebServiceFacade<Community>();
        webFacade.Service.EShdValue = CryptoFacade._header;
        CoroutineExention.Coroutine<o_friend_request_add> arEncrypt = CryptoFacade.EncryptCallServiceEx<o_friend_request_add, i_friend_request_add, Community>(webFacade, webFacade.Service.P_FRIEND_REQUEST_ADD, webFacade.Service.BeginSP_CALL_RAW, webFacade.Service.EndSP_CALL_RAW,
            new i_friend_request_add
            {
                i_user_no = Player_Info.instance.User_no,
                i_friend_user_no = userID
            });
        yield return arEncrypt.coroutine;
        
        o_friend_request_add output = arEncrypt.Value;

        instance.RemoveRecommandList(userID);

        Debug.Log("output.o_result = " + output.o_result);

        switch (output.o_result)
        {
            case (int)eGameServerResultCode.CommunityError_NONE:
                {
                    yield return RootScript.StartRootCoroutine(instance.Coroutine_P_FRIEND_SENDED_REQUEST_READ());
                    PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.Friends.InviteSuccess"));
                }
                break;
            default:
                {
                    yield return RootScript.HandleLogicErrorWebService(output);
                    yield break;
                }
        }
    }
    
    /// <summary>
    /// Searches by nickname and opens one Yes/No dialog per result. user_ID is reset to 0 first and
    /// ends holding the last result's user number.
    /// </summary>
    public IEnumerator Coroutine_UpdateFriendSerch(string nickName)
    {
        if (isLogined == false)
            yield break;

        user_ID = 0L;
        
        WebServiceFacade<Community> webFacade = new WebServiceFacade<Community>();
        webFacade.Service.EShdValue = CryptoFacade._header;
        CoroutineExention.Coroutine<o_friend_search_nickname> arEncrypt = CryptoFacade.EncryptCallServiceEx<o_friend_search_nickname, i_friend_search_nickname, Community>(webFacade, webFacade.Service.P_FRIEND_SEARCH_NICKNAME, webFacade.Service.BeginSP_CALL_RAW, webFacade.Service.EndSP_CALL_RAW,
            new i_friend_search_nickname
            {
                i_user_no = Player_Info.instance.User_no,
                i_friend_nick_name = nickName
            });
        yield return arEncrypt.coroutine;

        o_friend_search_nickname output = arEncrypt.Value;

        if (output.o_result != (int)eGameServerResultCode.CommunityError_NONE)
        {
            yield return RootScript.HandleLogicErrorWebService(output);
            yield break;
        }

        // One dialog opens per result. Each dialog's OK acts on the user shown in that dialog.
        foreach (var user in output.search_result)
        {
            user_ID = user.user_no;
            // Declared inside the loop, so each lambda captures its own copy instead of the shared
            // loop state.
            long userNo = user.user_no;

            string strInfo = string.Format(LocaleString.Find("Lobby.Community.NamenLv"), user.nick_name, user.user_level);
            PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(strInfo, () => RootScript.StartRootCoroutine(Coroutine_UpdateAddFriendRequest(userNo)), null, LocaleString.Find("Common.Request"), LocaleString.Find("Common.Cancel"));
        }
    }

    /// <summary>
    /// Logs in with the platform type and id. Success sets isLogined and refreshTime, syncs the
    /// nickname, resets daily counters last updated on an earlier day, caches the server metadata,
    /// then pushes fresh metadata. An unknown user leads to Coroutine_P_USER_CREATE, which logs in
    /// again afterwards.
    /// </summary>
    IEnumerator Coroutine_P_USER_LOGIN()
    {
        if (isLogined == true)
            yield break;

        WebServiceFacade<Community> webFacade = new WebServiceFacade<Community>();
        CoroutineExention.Coroutine<o_user_login> arEncrypt = CryptoFacade.EncryptCallServiceEx<o_user_login, i_user_login, Community>(webFacade, webFacade.Service.P_USER_LOGIN, webFacade.Service.BeginSP_CALL_RAW, webFacade.Service.EndSP_CALL_RAW,
            new i_user_login
            {
                i_platform_type = Player_Info.instance.PlatformType,
                i_platform_user_id = Player_Info.instance.PlatformUserID
            });
        yield return arEncrypt.coroutine;

        o_user_login output = arEncrypt.Value;

        switch (output.o_result)
        {
            case (int)eGameServerResultCode.CommunityError_NONE:
                {
                    isLogined = true;
                    refreshTime = DateTime.Now;
                    // Takes the first user_info entry, so a successful response must contain at
                    // least one.
                    m_UserCountInfo = output.user_info[0];

                    // When the server nickname differs from the local one, the local name wins and
                    // is sent to the server.
                    if (Player_Info.instance.NicName.Equals(m_UserCountInfo.nick_name) == false)
                    {
                        m_UserCountInfo.nick_name = Player_Info.instance.NicName;
                        yield return RootScript.StartRootCoroutine(Coroutine_P_USER_UPDATE_NICKNAME());
                    }

                    // earlier day -> now day
                    if (m_UserCountInfo.delete_upt_time.Year != DateTime.Now.Year ||
                        m_UserCountInfo.delete_upt_time.Month != DateTime.Now.Month ||
                        m_UserCountInfo.delete_upt_time.Day != DateTime.Now.Day)
                    {
                        // Example: delete_upt_time at 23:50 yesterday against 00:10 now differs in
                        // Day, so the count becomes 0; an update earlier today keeps it. Only the
                        // count is reset, not the timestamp.
                        m_UserCountInfo.delete_count_today = 0;
                    }

                    // earlier day -> now day
                    if (m_UserCountInfo.gift_upt_time.Year != DateTime.Now.Year || 
                        m_UserCountInfo.gift_upt_time.Month != DateTime.Now.Month || 
                        m_UserCountInfo.gift_upt_time.Day != DateTime.Now.Day)
                    {
                        m_UserCountInfo.gift_count = 0;
                    }
                        
                    // earlier day -> now day
                    if (m_UserCountInfo.battle_upt_time.Year != DateTime.Now.Year || 
                        m_UserCountInfo.battle_upt_time.Month != DateTime.Now.Month || 
                        m_UserCountInfo.battle_upt_time.Day != DateTime.Now.Day)
                    {
                        m_UserCountInfo.battle_count = 0;
                    }

                    // earlier day -> now day
                    if (m_UserCountInfo.invite_upt_time.Year != DateTime.Now.Year ||
                        m_UserCountInfo.invite_upt_time.Month != DateTime.Now.Month ||
                        m_UserCountInfo.invite_upt_time.Day != DateTime.Now.Day)
                    {
                        m_UserCountInfo.invite_count_today = 0;
                    }

                    // Cached before Coroutine_UpdateMakeMeta runs, so its comparison sees the
                    // values the server holds.
                    currentPubData = output.user_info[0].public_data;
                    currentImgLinkUrl = output.user_info[0].img_link_url;
                    currentUserLevel = output.user_info[0].user_level;
                    // Login moment in ticks, embedded in the metadata written next.
                    currentLoginTime = DateTime.Now.Ticks;

                    CommunityManager.Meta_public_data meta = PublicData_Ver1_Parser(currentPubData);
                    if (meta != null)
                    {
                        // The server's block flags override the local options at login;
                        // MetaData_to_String later writes these options back.
                        GameOption.kakaoMessageBlocked = meta.messageBlocked;
                        GameOption.kakaoProfileImageBlocked = meta.kakaoIProfileBlocked;
                    }

                    yield return RootScript.StartRootCoroutine(Coroutine_UpdateMakeMeta());
                }
                break;
            case (int)eGameServerResultCode.CommunityError_Do_not_User_Exist:
                {
                    yield return RootScript.StartRootCoroutine(Coroutine_P_USER_CREATE());
                }
                break;
            default:
                {
                    yield return RootScript.HandleLogicErrorWebService(output);
                    yield break;
                }
        }
    }

    /// <summary>
    /// Pushes the player's profile only when public_data, icon URL or level differ from the cached
    /// server values. public_data embeds currentLoginTime, which login sets to now, so the first
    /// push after each login always differs.
    /// </summary>
    public IEnumerator Coroutine_UpdateMakeMeta()
    {
        if (isLogined == false)
            yield break;

        string changedPubData = MetaData_to_String();
        // The player's level, compared below with currentUserLevel.
        int changedUserLevel = (int)Player_Info.instance.Lv;
        
        // Calsaria

        string changedImgLinkUrl = string.Empty;
        // The icon URL always comes from CalsariaFriend.Instance.OwnerInfo.
        changedImgLinkUrl = CalsariaFriend.Instance.OwnerInfo.iconURL;       

            // meta data not change 
        if (string.Compare(currentPubData, changedPubData) == 0
            && string.Compare(currentImgLinkUrl, changedImgLinkUrl) == 0 
            && changedUserLevel == currentUserLevel
        )
        {            
            yield break;
        }       

            // meta changed, user metadata update.
        {
            i_user_metadata_u MetaData = new i_user_metadata_u();

            MetaData.i_user_no = Player_Info.instance.User_no;
            MetaData.i_platform_type = Player_Info.instance.PlatformType;
            MetaData.i_platform_user_id = Player_Info.instance.PlatformUserID;
            
            // Calsaria, kakao image

            MetaData.i_img_link_url = changedImgLinkUrl;
            
            MetaData.i_user_level = changedUserLevel;
            MetaData.i_public_data = changedPubData;

            yield return RootScript.StartRootCoroutine(Coroutine_UpdateMeta(MetaData));
        }
    }

    /// <summary>
    /// Sends Player_Info's nickname together with platform ids. There is no isLogined check, so it
    /// runs whether or not login has finished.
    /// </summary>
    public IEnumerator Coroutine_P_USER_UPDATE_NICKNAME()
    {
        WebServiceFacade<Community> webFacade = new WebServiceFacade<Community>();
        webFacade.Service.EShdValue = CryptoFacade._header;
        CoroutineExention.Coroutine<o_user_update_nickname> arEncrypt = CryptoFacade.EncryptCallServiceEx<o_user_update_nickname, i_user_update_nickname1, Community>(webFacade, webFacade.Service.P_USER_UPDATE_NICKNAME, webFacade.Service.BeginSP_CALL_RAW, webFacade.Service.EndSP_CALL_RAW,
            new i_user_update_nickname1
            {
                i_user_no = Player_Info.instance.User_no,
                i_platform_type = Player_Info.instance.PlatformType,
                i_nick_name = Player_Info.instance.NicName,
                i_platform_user_id = Player_Info.instance.PlatformUserID,
            });
        yield return arEncrypt.coroutine;

        o_user_update_nickname output = arEncrypt.Value;

        if (output.o_result != (int)eGameServerResultCode.CommunityError_NONE)
        {
            yield return RootScript.HandleLogicErrorWebService(output);
            yield break;
        }
    }

    /// <summary>
    /// Caches the sent values only after the server accepts them, so a failed update keeps the old
    /// cache and the next Coroutine_UpdateMakeMeta sends again.
    /// </summary>
    IEnumerator Coroutine_UpdateMeta(i_user_metadata_u i_MetaData)
    {
        if (isLogined == false) 
            yield break;

        WebServiceFacade<Community> webFacade = new WebServiceFacade<Community>();
        webFacade.Service.EShdValue = CryptoFacade._header;
        CoroutineExention.Coroutine<o_user_metadata_u> arEncrypt = CryptoFacade.EncryptCallServiceEx<o_user_metadata_u, i_user_metadata_u, Community>(webFacade, webFacade.Service.P_USER_METADATA_U, webFacade.Service.BeginSP_CALL_RAW, webFacade.Service.EndSP_CALL_RAW,
            new i_user_metadata_u
            {
                i_img_link_url = i_MetaData.i_img_link_url,
                i_platform_type = i_MetaData.i_platform_type,
                i_platform_user_id = i_MetaData.i_platform_user_id,
                i_public_data = i_MetaData.i_public_data,
                i_user_level = i_MetaData.i_user_level,
                i_user_no = i_MetaData.i_user_no
            });
        yield return arEncrypt.coroutine;
        
        o_user_metadata_u output = arEncrypt.Value;

        if (output.o_result != (int)eGameServerResultCode.CommunityError_NONE)
        {
            yield return RootScript.HandleLogicErrorWebService(output);
            yield break;
        }

        currentPubData = i_MetaData.i_public_data;
        currentImgLinkUrl = i_MetaData.i_img_link_url;
        currentUserLevel = i_MetaData.i_user_level;
    }

    /// <summary>
    /// Registers the player with empty public_data and icon URL, then logs in; the metadata push in
    /// login fills them.
    /// </summary>
    IEnumerator Coroutine_P_USER_CREATE()
    {
        WebServiceFacade<Community> webFacade = new WebServiceFacade<Community>();
        webFacade.Service.EShdValue = CryptoFacade._header;
        CoroutineExention.Coroutine<o_user_create> arEncrypt = CryptoFacade.EncryptCallServiceEx<o_user_create, i_user_create, Community>(webFacade, webFacade.Service.P_USER_CREATE, webFacade.Service.BeginSP_CALL_RAW, webFacade.Service.EndSP_CALL_RAW,
        new i_user_create
        {
            i_user_no = Player_Info.instance.User_no,
            i_platform_user_id = Player_Info.instance.PlatformUserID,
            i_platform_type = Player_Info.instance.PlatformType,
            i_nick_name = Player_Info.instance.NicName,
            i_user_level = (int)Player_Info.instance.Lv,
            i_img_link_url = string.Empty,
            i_public_data = string.Empty
        });
        yield return arEncrypt.coroutine;

        o_user_create output = arEncrypt.Value;

        if (output.o_result != (int)eGameServerResultCode.CommunityError_NONE)
        {
            yield return RootScript.HandleLogicErrorWebService(output);
            yield break;
        }

        // 무조건 성공하는 로직임
        yield return RootScript.StartRootCoroutine(Coroutine_P_USER_LOGIN());

    }

    /// <summary>
    /// Reads tags with i_tag_type key and stores every tag the response lists. Existing tags are
    /// overwritten slot by slot, not cleared first. The countdown clock starts here, so
    /// UpdateTagsInfo measures from the moment of this read.
    /// </summary>
    IEnumerator Coroutine_P_FRIEND_TAG_R()
    {
        if (isLogined == false) yield break;

        WebServiceFacade<Community> webFacade = new WebServiceFacade<Community>();
        webFacade.Service.EShdValue = CryptoFacade._header;
        CoroutineExention.Coroutine<o_friend_tag_r_v25> arEncrypt = CryptoFacade.EncryptCallServiceEx<o_friend_tag_r_v25, i_friend_tag_r, Community>(webFacade, webFacade.Service.P_FRIEND_TAG_R, webFacade.Service.BeginSP_CALL_RAW, webFacade.Service.EndSP_CALL_RAW,
            new i_friend_tag_r
            {
                i_user_no = Player_Info.instance.User_no,
                i_tag_type = (sbyte)E_TagType.key,
            });
        yield return arEncrypt.coroutine;

        o_friend_tag_r_v25 output = arEncrypt.Value;

        if (output.o_result != (int)eGameServerResultCode.CommunityError_NONE)
        {
            yield return RootScript.HandleLogicErrorWebService(output);
            yield break;
        }

        // The first countdown step comes at least one whole second after the server values arrive.
        bTagUpdates = true;
        lastTagUpdateTime = Time.realtimeSinceStartup;
        remainTagUpdateSeconds = 0;        

        foreach (var tag in output.friend_tag_info_list)
        {
            if (tag == null)
                continue;

            InsertFriendTagList(tag);
        }
    }

    /// <summary>
    /// Result flag of the last Coroutine_P_FRIEND_TAG_CU call; Coroutine_SendAllStamana sets it to
    /// false before each call and reads it afterwards.
    /// </summary>
    bool isSuccess = false;
    /// <summary>
    /// Starts a cooldown tag of type i_Tag on a friend. A loading panel is shown only when
    /// i_bShowMessageBox is false. On success the local tag takes the server's remaining seconds.
    /// The key type also counts a gift, refreshes the platform-friend grid, may earn friendship
    /// points and updates quests.
    /// </summary>
    public IEnumerator Coroutine_P_FRIEND_TAG_CU(long i_FrendID, E_TagType i_Tag, bool i_bShowMessageBox = true)
    {
        if (isLogined == false) yield break;

        if (i_bShowMessageBox == false) PanelRoot.Show<UIPanel_SyncLoading>();

        WebServiceFacade<Community> webFacade = new WebServiceFacade<Community>();
        webFacade.Service.EShdValue = CryptoFacade._header;
        CoroutineExention.Coroutine<o_friend_tag_cu_v25> arEncrypt = CryptoFacade.EncryptCallServiceEx<o_friend_tag_cu_v25, i_friend_tag_cu, Community>(webFacade, webFacade.Service.P_FRIEND_TAG_CU, webFacade.Service.BeginSP_CALL_RAW, webFacade.Service.EndSP_CALL_RAW,
            new i_friend_tag_cu
            {
                i_friend_user_no = i_FrendID,
                i_tag_type = (sbyte)i_Tag,
                i_user_no = Player_Info.instance.User_no
            });
        yield return arEncrypt.coroutine;

        o_friend_tag_cu_v25 output = arEncrypt.Value;

        // Hidden only in the case where it was shown.
        if (i_bShowMessageBox == false) PanelRoot.Hide<UIPanel_SyncLoading>();

        switch (output.o_result)
        {
            case (int)eGameServerResultCode.CommunityError_NONE:
                {
                    // Set only here and never set back to false, so callers must reset it before
                    // each call.
                    isSuccess = true;
                    friend_tag_info_v25 tagInfo = new friend_tag_info_v25();
                    tagInfo.friend_user_no = i_FrendID;
                    tagInfo.tag_type = (sbyte)i_Tag;
                    tagInfo.remain_sec = output.o_remain_sec;
                    
                    RemoveFriendTagList(i_FrendID, i_Tag);
                    InsertFriendTagList(tagInfo);

                    switch (i_Tag)
                    {
                        case E_TagType.key:
                            {
                                instance.UserCountInfo.gift_count++;

                                // 카카오 친구 스테미나 그리드 갱신
                                Transform kakaoFriend = PanelRoot.Get<UIPanel_Community>().transform.Find("kakaoFriends");
                                if ( null != kakaoFriend && kakaoFriend.gameObject.activeSelf )
                                {
                                    kakaoFriend.GetComponent<UIGrid_Kakao_Friend>().UpdateKakaoFirendStamina();
                                }

                                int[] inProgress = new int[] { 1, 0 };
                                // Friendship points are requested only below the cap; at or above
                                // it the call is skipped.
                                if(Player_Info.instance.Friendship_point < Player_Info.instance.FriendShip_Point_Max)
                                {
                                    yield return RootScript.StartRootCoroutine(Coroutine_P_GAME_RECORD_FRIENDSHIP_POINT_U(i_FrendID));
                                }
                                yield return RootScript.StartRootCoroutine(QuestManager.instance.Coroutine_UpdateQuestProgress(Quest_Task.eType.send_stamina, inProgress));
                                yield return RootScript.StartRootCoroutine(QuestManager.instance.Coroutine_UpdateDailyQuestProgress(Quest_Task.eType.send_stamina, inProgress));
                                yield return RootScript.StartRootCoroutine(QuestManager.instance.Coroutine_FlushQuestCreateAndUpdate());
                            }
                            break;
                    } 
                }
                break;
            // For join_friend, a wait-time error also clears the chosen party friend from both
            // StartLevel_Info and Player_Info. The error is shown without leaving early.
            case (int)eGameServerResultCode.CommunityError_TAG_SEND_WAIT_TIME:
                {
                    if (i_Tag == E_TagType.join_friend)
                    {
                        StartLevel_Info.partyList[(int)Player_Info.ePartySlot.eFriend] = null;
                        Player_Info.instance.PartyFriend = null;
                    }
                    yield return RootScript.HandleLogicErrorWebService(output);
                }
                break;
            default:
                {
                    yield return RootScript.HandleLogicErrorWebService(output);
                    yield break;
                }                
        }
    }

    /// <summary>
    /// Uses the Game service with its own begin/end delegates. On success the server's point total
    /// replaces the local value instead of adding to it.
    /// </summary>
    IEnumerator Coroutine_P_GAME_RECORD_FRIENDSHIP_POINT_U(long i_FrendID)
    {
        if (isLogined == false)
            yield break;

        WebServiceFacade<Game> webFacade = new WebServiceFacade<Game>();
        webFacade.Service.EShdValue = CryptoFacade._header;

        CoroutineExention.Coroutine<o_game_record_friendship_point_u> arEncrypt = CryptoFacade.EncryptCallServiceEx<o_game_record_friendship_point_u, i_game_record_friendship_point_u, Game>(webFacade, webFacade.Service.P_GAME_RECORD_FRIENDSHIP_POINT_U,
            webFacade.Service.BeginSP_CALL_RAW_GAME, webFacade.Service.EndSP_CALL_RAW_GAME,
            new i_game_record_friendship_point_u
            {
                i_user_no = Player_Info.instance.User_no
            });
        yield return arEncrypt.coroutine;

        o_game_record_friendship_point_u output = arEncrypt.Value;

        switch (output.o_result)
        {
            case (int)eGameServerResultCode.CommunityError_NONE:
                {
                    Player_Info.instance.Friendship_point = output.o_cur_friendship_point;
                }
                break;
            default:
                yield return RootScript.HandleLogicErrorWebService(output);
                break;
        }
    }

    /// <summary>
    /// Rebuilds the sent-request list, clearing it before the result check.
    /// FRIEND_SENDER_HAS_NO_REQUEST is treated as a normal empty answer with no error shown.
    /// Entries with user_no 0 are skipped.
    /// </summary>
    public IEnumerator Coroutine_P_FRIEND_SENDED_REQUEST_READ()
    {
        if (isLogined == false)
            yield break;

        WebServiceFacade<Community> webFacade = new WebServiceFacade<Community>();
        webFacade.Service.EShdValue = CryptoFacade._header;
        CoroutineExention.Coroutine<o_friend_sended_request_read_v25> arEncrypt = CryptoFacade.EncryptCallServiceEx<o_friend_sended_request_read_v25, i_friend_sended_request_read, Community>(webFacade, webFacade.Service.P_FRIEND_SENDED_REQUEST_READ,
            webFacade.Service.BeginSP_CALL_RAW, webFacade.Service.EndSP_CALL_RAW,
            new i_friend_sended_request_read
            {
                i_user_no = Player_Info.instance.User_no,
            });
        yield return arEncrypt.coroutine;

        o_friend_sended_request_read_v25 output = arEncrypt.Value;

        m_FriendSendedRequestList.Clear();

        switch (output.o_result)
        {
            case (int)eGameServerResultCode.CommunityError_NONE:
                {
                    foreach (var req in output.sended_req_list)
                    {
                        if (req == null)
                            continue;

                        if(req.user_no == 0)
                            continue;

                        m_FriendSendedRequestList.Add(req.user_no, req);
                    }
                }
                break;
            case (int)eGameServerResultCode.CommunityError_FRIEND_SENDER_HAS_NO_REQUEST:
                break;
            default:
                yield return RootScript.HandleLogicErrorWebService(output);
                break;
        }

    }

    /// <summary>
    /// Cancels a sent request. A "request not found" answer also removes the local entry, refreshes
    /// an open sent-request panel, and then shows that code's message.
    /// </summary>
    public IEnumerator Coroutine_P_FRIEND_SENDED_REQUEST_D(long i_SendedUserNo, DateTime i_UptTime)
    {
        if (isLogined == false)
            yield break;

        WebServiceFacade<Community> webFacade = new WebServiceFacade<Community>();
        webFacade.Service.EShdValue = CryptoFacade._header;
        CoroutineExention.Coroutine<o_friend_sended_request_d> arEncrypt = CryptoFacade.EncryptCallServiceEx<o_friend_sended_request_d, i_friend_sended_request_d, Community>(webFacade, webFacade.Service.P_FRIEND_SENDED_REQUEST_D,
            webFacade.Service.BeginSP_CALL_RAW, webFacade.Service.EndSP_CALL_RAW,
            new i_friend_sended_request_d
            {
                i_user_no = Player_Info.instance.User_no,
                i_recv_user_no = i_SendedUserNo,
                i_upt_time = i_UptTime
            });
        yield return arEncrypt.coroutine;

        o_friend_sended_request_d output = arEncrypt.Value;
        
        switch (output.o_result)
        {
            case (int)eGameServerResultCode.CommunityError_NONE:
                {
                    instance.RemoveFriendSendedRequest(i_SendedUserNo);

                    if (PanelRoot.Contains<UIPanel_FriendSendedRequestList>())
                    {
                        yield return RootScript.StartRootCoroutine(PanelRoot.Get<UIPanel_FriendSendedRequestList>().Coroutine_ReFreshList());                        
                    }
                }
                break;
            case (int)eGameServerResultCode.CommunityError_FRIEND_REQUEST_Not:
                {
                    instance.RemoveFriendSendedRequest(i_SendedUserNo);
                    
                    if (PanelRoot.Contains<UIPanel_FriendSendedRequestList>())
                    {
                        yield return RootScript.StartRootCoroutine(PanelRoot.Get<UIPanel_FriendSendedRequestList>().Coroutine_ReFreshList());
                    } 
                                        
                    // The message key is "Error.Server." followed by the numeric result code.
                    PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Error.Server." + ((int)eGameServerResultCode.CommunityError_FRIEND_REQUEST_Not).ToString()));
                }
                break;
            default:
                yield return RootScript.HandleLogicErrorWebService(output);
                break;
        }
    }

    /// <summary>
    /// Finds which platform friends from CalsariaFriend.Instance.CalsariaAppFriends have game
    /// accounts. Without refresh every openID is sent. With refresh, only openIDs that match no
    /// Platform_User_ID in m_FriendInfoList are sent, so known friends are not asked for again.
    /// </summary>
    IEnumerator Coroutine_PlatformFriendRead(bool i_bRefresh = false)
    {
        if (isLogined == false)
            yield break;

        List<string> listFriendID = new List<string>();
        
        foreach(var friend in CalsariaFriend.Instance.CalsariaAppFriends)        
        {
            if (i_bRefresh == false)
            {
                listFriendID.Add(friend.openID);
            }
            else
            {
                bool isNew = true;

                // Linear inner scan, so the refresh filter costs platform friends times stored
                // entries.
                foreach (var item in m_FriendInfoList.Values)
                {
                    if (friend.openID == item.Platform_User_ID)
                    {
                        isNew = false;
                        break;
                    }
                }

                if (isNew == true)
                    listFriendID.Add(friend.openID);
            }
        }        

        // 서버 콜 방지
        if (listFriendID.Count == 0)
            yield break;

        WebServiceFacade<Community> webFacade = new WebServiceFacade<Community>();
        webFacade.Service.EShdValue = CryptoFacade._header;
        CoroutineExention.Coroutine<o_friend_read_platform> arEncrypt = CryptoFacade.EncryptCallServiceEx<o_friend_read_platform, i_friend_read_platform_v24, Community>(webFacade, webFacade.Service.P_FRIEND_READ_PLATFORM_v24, webFacade.Service.BeginSP_CALL_RAW, webFacade.Service.EndSP_CALL_RAW,
            new i_friend_read_platform_v24
            {
                i_user_no = Player_Info.instance.User_no,
                i_platform_type = Player_Info.instance.PlatformType,
                puid_list = listFriendID.ToArray()
            });
        yield return arEncrypt.coroutine;

        o_friend_read_platform output = arEncrypt.Value;

        // FRIEND_READ_EMPTY ends quietly without the error UI.
        if (output.o_result != (int)eGameServerResultCode.CommunityError_NONE)
        {
            if (output.o_result != (int)eGameServerResultCode.CommunityError_FRIEND_READ_EMPTY)
            {
                yield return RootScript.HandleLogicErrorWebService(output);
            }
            yield break;
        }

        try
        {
            foreach (var friend in output.o_friends)
            {
                // Skips rows with user_no 0 or an empty platform id.
                if (friend.user_no == 0 || string.Empty == friend.platform_user_id)
                    continue;

                FriendInfo info = new FriendInfo();
                info.ID             = friend.user_no;
                info.Lv             = friend.user_level;
                info.NicName        = friend.nick_name;
                info.Public_Data    = friend.public_data;
                info.Platform_User_ID = friend.platform_user_id;
                info.m_HeroInfo     = null;
                info.LoginTime      = DateTime.MinValue;
                info.Platform_Type  = Player_Info.instance.PlatformType;

                // Takes the icon from the platform friend entry when its openID is non-empty; an
                // existing stored entry's icon overrides it below.
                if (CalsariaFriend.Instance.CalsariaAppFriendsDic.ContainsKey(info.Platform_User_ID))
                {
                    TORVITRO.GroupUserInfo userInfo;
                    CalsariaFriend.Instance.CalsariaAppFriendsDic.TryGetValue(info.Platform_User_ID, out userInfo);
                    if(!string.IsNullOrEmpty(userInfo.openID))
                    {
                        info.Img_Link_Url = userInfo.iconURL;
                    }
                } 

                // Copies fields the platform response lacks (icon, ipt time, status, tag counters)
                // from any entry already stored for this user number.
                FriendInfo Both_FriendInfo = null;
                m_FriendInfoList.TryGetValue(friend.user_no, out Both_FriendInfo);
                if (Both_FriendInfo != null)
                {
                    info.Img_Link_Url = Both_FriendInfo.Img_Link_Url;
                    info.Ipt_Time = Both_FriendInfo.Ipt_Time;
                    info.UserStatus = Both_FriendInfo.UserStatus;
                    info.TagmeTime = Both_FriendInfo.TagmeTime;
                    info.TagmeCount = Both_FriendInfo.TagmeCount;
                }

                // Non-refresh mode: any existing entry makes this Both. Refresh mode: Both only
                // when the existing entry is System, so an existing Kakao or Both entry becomes
                // Kakao. Example: on refresh, a stored System friend becomes Both.
                if (i_bRefresh == false)
                {
                    if (m_FriendInfoList.ContainsKey(friend.user_no))
                        info.Flatform_Logined = FriendInfo.E_FlatformType.Both;
                    else
                        info.Flatform_Logined = FriendInfo.E_FlatformType.Kakao;
                }
                else
                {
                    info.Flatform_Logined = FriendInfo.E_FlatformType.Kakao;

                    if (m_FriendInfoList.ContainsKey(friend.user_no))
                    {
                        FriendInfo Friend_Info = null;
                        m_FriendInfoList.TryGetValue(friend.user_no, out Friend_Info);
                        if( null != Friend_Info && Friend_Info.Flatform_Logined == FriendInfo.E_FlatformType.System )
                        {
                            info.Flatform_Logined = FriendInfo.E_FlatformType.Both;
                        }
                    }

                }

                Meta_public_data meta = PublicData_Ver1_Parser(friend.public_data);
                if (meta != null)
                {
                    info.MessageBlocked = meta.messageBlocked;
                    info.KakaoProfileImageBlocked = meta.kakaoIProfileBlocked;
                    info.m_HeroInfo = Player_Info.instance.CreateHero_ByIndex(meta.heroIndex, meta.level, 0, 0, 0, meta.enchantLevel, (byte)meta.transcend_Lv);
                    if (info.m_HeroInfo != null)
                    {
                        long[] runeList = new long[12]
                        {
                            meta.rune[0],
                            meta.rune[1],
                            meta.rune[2],
                            meta.rune[3],
                            meta.rune[4],
                            meta.rune[5],
                            meta.rune[6],
                            meta.rune[7],
                            meta.rune[8],
                            meta.rune[9],
                            meta.rune[10],
                            meta.rune[11],
                        };

                        for (int i = 0; i < runeList.Length; ++i)
                        {
                            if (runeList[i] == 0) continue;

                            RuneInfo runeInfo = Player_Info.instance.CreateRune((int)runeList[i], 1);
                            if (runeInfo != null)
                            {
                                info.m_HeroInfo.InsertRuneInfo(i, runeInfo);
                            }
                        }

                        info.LoginTime = new DateTime(meta.loginTime);

                        info.m_HeroInfo.SetEssenceStempInfo(meta.essenceStamp);
                    }
                }
                // Replaces the stored entry, so the merged flag and copied fields take effect.
                InsertFriendInfoList(friend.user_no, info);
            }
        }
        catch (Exception e)
        {
            Debug.LogWarning("Coroutine_PlatformFriendRead exception : " + e.Message);
        }
    }

    /// <summary>
    /// Records a game invite to a platform user id. On success, a local invite entry with count 1
    /// replaces any older one, invite_count takes the server total, and invite_count_today goes up
    /// by one.
    /// </summary>
    public IEnumerator Coroutine_Invate_CU(string userID)
    {
        if (isLogined == false)
            yield break;

        // hashedTalkUserId is userID unchanged, and it is used both in the request and as the
        // invite key.
        string hashedTalkUserId = string.Empty;
        hashedTalkUserId = userID;

        WebServiceFacade<Community> webFacade = new WebServiceFacade<Community>();
        webFacade.Service.EShdValue = CryptoFacade._header;
        CoroutineExention.Coroutine<o_friend_invite_game_cu> arEncrypt = CryptoFacade.EncryptCallServiceEx<o_friend_invite_game_cu, i_friend_invite_game_cu, Community>(webFacade, webFacade.Service.P_FRIEND_INVITE_GAME_CU, webFacade.Service.BeginSP_CALL_RAW, webFacade.Service.EndSP_CALL_RAW,
            new i_friend_invite_game_cu
            {
                i_user_no = Player_Info.instance.User_no,
                i_platform_type = Player_Info.instance.PlatformType,
                my_platform_user_id = Player_Info.instance.PlatformUserID,
                i_platform_user_id = hashedTalkUserId,
            });
        yield return arEncrypt.coroutine;

        o_friend_invite_game_cu output = arEncrypt.Value;

        // A null output ends the coroutine without any message.
        if (output == null)
            yield break;

        switch (output.o_result)
        {
            case (int)eGameServerResultCode.CommunityError_NONE:
                {
                    invite_game_info info = new invite_game_info();
                    info.platform_user_id = hashedTalkUserId;
                    info.invite_count = 1;
                    info.platform_type = Player_Info.instance.PlatformType;
                    InsertInviteList(hashedTalkUserId, info);

                    m_UserCountInfo.invite_count = output.o_cur_invite_cnt;
                    m_UserCountInfo.invite_count_today++;
                }
                break;
            default:                
                yield return RootScript.HandleLogicErrorWebService(output);
                break;
        }
    }

    /// <summary>
    /// Loads existing invites into m_InviteList keyed by platform_user_id, treating a null list as
    /// none. Entries are added or replaced, never cleared first.
    /// </summary>
    private IEnumerator Coroutine_P_FRIEND_INVITE_GAME_R()
    {
        if (isLogined == false)
            yield break;

        WebServiceFacade<Community> webFacade = new WebServiceFacade<Community>();
        webFacade.Service.EShdValue = CryptoFacade._header;
        CoroutineExention.Coroutine<o_friend_invite_game_r> arEncrypt = CryptoFacade.EncryptCallServiceEx<o_friend_invite_game_r, i_friend_invite_game_r, Community>(webFacade, webFacade.Service.P_FRIEND_INVITE_GAME_R, webFacade.Service.BeginSP_CALL_RAW, webFacade.Service.EndSP_CALL_RAW,
            new i_friend_invite_game_r
            {
                i_user_no = Player_Info.instance.User_no,
            });
        yield return arEncrypt.coroutine;

        o_friend_invite_game_r output = arEncrypt.Value;

        if (output.o_result != (int)eGameServerResultCode.CommunityError_NONE)
        {
            yield return RootScript.HandleLogicErrorWebService(output);
            yield break;
        }

        if (output.o_invite_list == null)
            yield break;

        foreach (var info in output.o_invite_list)
        {
            if (info == null)
                continue;

            InsertInviteList(info.platform_user_id, info);
        }
    }
    #endregion

    #region Friend Match
    /// <summary>
    /// Enemy party from the last battle start response, read by Coroutine_FriendMatchStart.
    /// </summary>
    protected current_party_char_info[] friendPartyInfo;
    public current_party_char_info[] FriendPartyInfo { get { return friendPartyInfo; } }

    /// <summary>
    /// Game number from the battle start, sent back by Coroutine_P_FRIEND_BATTLE_END.
    /// </summary>
    long FriendMatch_game_no = 0L;

    /// <summary>
    /// startMatch blocks a second match start while one is running; loadFail reports a failed
    /// battle start to Coroutine_FriendMatchStart.
    /// </summary>
    bool startMatch = false;
    bool loadFail = false;

    /// <summary>
    /// Asks the server to start a friend battle. On success it records a friend_battle cooldown
    /// tag, the game number and the victory message. It also rebuilds friendExtensionStatus and
    /// copies char_infos into friendPartyInfo. There is no isLogined check.
    /// </summary>
    public IEnumerator Coroutine_P_FRIEND_BATTLE_START(long i_FrendID)
    {
        // Reset first, so a failure from an earlier start does not leak into this one.
        loadFail = false;

        WebServiceFacade<Community> webFacade = new WebServiceFacade<Community>();
        webFacade.Service.EShdValue = CryptoFacade._header;
        CoroutineExention.Coroutine<o_friend_battle_start_v25> arEncrypt = CryptoFacade.EncryptCallServiceEx<o_friend_battle_start_v25, i_friend_battle_start, Community>(webFacade, webFacade.Service.P_FRIEND_BATTLE_START, webFacade.Service.BeginSP_CALL_RAW, webFacade.Service.EndSP_CALL_RAW,
            new i_friend_battle_start
            {
                i_user_no = Player_Info.instance.User_no,
                i_friend_user_no = i_FrendID
                
            });
        yield return arEncrypt.coroutine;

        o_friend_battle_start_v25 output = arEncrypt.Value;

        if (output.o_result != (int)eGameServerResultCode.CommunityError_NONE)
        {
            loadFail = true;
            yield return RootScript.HandleLogicErrorWebService(output);
            yield break;
        }

        friend_tag_info_v25 tagInfo = new friend_tag_info_v25();
        tagInfo.friend_user_no = i_FrendID;
        tagInfo.tag_type = (sbyte)E_TagType.friend_battle;
        tagInfo.remain_sec = output.o_remain_sec;

        RemoveFriendTagList(i_FrendID, E_TagType.friend_battle);
        InsertFriendTagList(tagInfo);

        FriendMatch_game_no = output.o_game_no;
        winMessage = output.o_target_victory_msg;
        // Zero values are left out rather than stored. Example: R1 = 5 with all others 0 leaves
        // one key, "R1".
        friendExtensionStatus.Clear();
        if (output.o_R1 != 0)
            friendExtensionStatus.Add("R1", (SecureInt)output.o_R1);
        if (output.o_R2 != 0)
            friendExtensionStatus.Add("R2", (SecureInt)output.o_R2);
        if (output.o_R3 != 0)
            friendExtensionStatus.Add("R3", (SecureInt)output.o_R3);
        if (output.o_R4 != 0)
            friendExtensionStatus.Add("R4", (SecureInt)output.o_R4);
        if (output.o_B1 != 0)
            friendExtensionStatus.Add("B1", (SecureInt)output.o_B1);
        if (output.o_B2 != 0)
            friendExtensionStatus.Add("B2", (SecureInt)output.o_B2);
        if (output.o_B3 != 0)
            friendExtensionStatus.Add("B3", (SecureInt)output.o_B3);
        if (output.o_B4 != 0)
            friendExtensionStatus.Add("B4", (SecureInt)output.o_B4);
        if (output.o_G1 != 0)
            friendExtensionStatus.Add("G1", (SecureInt)output.o_G1);
        if (output.o_G2 != 0)
            friendExtensionStatus.Add("G2", (SecureInt)output.o_G2);
        if (output.o_G3 != 0)
            friendExtensionStatus.Add("G3", (SecureInt)output.o_G3);
        if (output.o_G4 != 0)
            friendExtensionStatus.Add("G4", (SecureInt)output.o_G4);
        // A new array holding the same element references, so later changes to the response array
        // do not reach friendPartyInfo.
        friendPartyInfo = new current_party_char_info[output.char_infos.Length];
        System.Array.Copy(output.char_infos, friendPartyInfo, output.char_infos.Length);
    }

    /// <summary>
    /// Reports the result for FriendMatch_game_no, so Coroutine_P_FRIEND_BATTLE_START must have
    /// succeeded first. The server's friendship total replaces the local one.
    /// </summary>
    public IEnumerator Coroutine_P_FRIEND_BATTLE_END(sbyte i_Win, int i_playTime)
    {
        WebServiceFacade<Community> webFacade = new WebServiceFacade<Community>();
        webFacade.Service.EShdValue = CryptoFacade._header;
        CoroutineExention.Coroutine<o_friend_battle_end> arEncrypt = CryptoFacade.EncryptCallServiceEx<o_friend_battle_end, i_friend_battle_end, Community>(webFacade, webFacade.Service.P_FRIEND_BATTLE_END, webFacade.Service.BeginSP_CALL_RAW, webFacade.Service.EndSP_CALL_RAW,
            new i_friend_battle_end
            {
                i_user_no = Player_Info.instance.User_no,
                i_game_no = FriendMatch_game_no,
                i_win_flag = i_Win
            });
        yield return arEncrypt.coroutine;

        o_friend_battle_end output = arEncrypt.Value;

        if (output.o_result != (int)eGameServerResultCode.CommunityError_NONE)
        {
            yield return RootScript.HandleLogicErrorWebService(output);
            yield break;
        }

        Player_Info.instance.Friendship_point = output.o_cur_friendship;
    }

    /// <summary>
    /// Claims the help reward and replaces the local friendship point total with the server's.
    /// </summary>
    public IEnumerator Coroutine_P_FRIEND_HELP_REWARD_U()
    {
        WebServiceFacade<Community> webFacade = new WebServiceFacade<Community>();
        webFacade.Service.EShdValue = CryptoFacade._header;
        CoroutineExention.Coroutine<o_friend_help_reward_u> arEncrypt = CryptoFacade.EncryptCallServiceEx<o_friend_help_reward_u, i_friend_help_reward_u, Community>(webFacade, webFacade.Service.P_FRIEND_HELP_REWARD_U, webFacade.Service.BeginSP_CALL_RAW, webFacade.Service.EndSP_CALL_RAW,
            new i_friend_help_reward_u
            {
                i_user_no = Player_Info.instance.User_no
            });
        yield return arEncrypt.coroutine;

        o_friend_help_reward_u output = arEncrypt.Value;

        if (output.o_result != (int)eGameServerResultCode.CommunityError_NONE)
        {
            yield return RootScript.HandleLogicErrorWebService(output);
            yield break;
        }

        Player_Info.instance.Friendship_point = output.o_cur_friendship_point;
    }

    /// <summary>
    /// Only the first call on this object can return true, and only when help_count is nonzero.
    /// Every later call returns false, even after Initialize, which does not reset isOnce.
    /// </summary>
    bool isOnce = false;
    public bool CheckFriendShipReward()
    {
        if(isOnce == true)
            return false;

        isOnce = true;

        if (m_UserCountInfo.help_count == 0)
            return false;
        else
            return true;
    }

    /// <summary>
    /// Ignored while a match start is in progress; otherwise runs Coroutine_FriendMatchStart on the
    /// root runner.
    /// </summary>
    public void OnFriendMatchStart(long i_FrendID)
    {
        if (startMatch == false)
        {
            RootScript.StartRootCoroutine(Coroutine_FriendMatchStart(i_FrendID));
        }
    }

    /// <summary>
    /// Builds StartLevel_Info for a friend match and loads the Level scene. In order it clears old
    /// start and reward data, starts the battle on the server, finds the record stage, builds the
    /// player's party, then builds the enemy party from friendPartyInfo.
    /// </summary>
    IEnumerator Coroutine_FriendMatchStart(long i_FrendID)
    {

        startMatch = true;

        StartLevel_Info.Clear();
        Reward_Info.instance.RewardItemList.Clear();

        yield return RootScript.StartRootCoroutine(Coroutine_P_FRIEND_BATTLE_START(i_FrendID));

        if (loadFail == true)
        {
            startMatch = false;
            yield break;
        }

        // Stage record looked up by a fixed id; if it is missing, the match is abandoned.
        Stage_Info recordStageInfo = WorldMapManager.instance.FindRecordStageInfo(9001);
        if (recordStageInfo == null)
        {
            startMatch = false;
            yield break;
        }
            
        StartLevel_Info.recordStageInfo = recordStageInfo;

        StartLevel_Info.arenaFriendNo = i_FrendID;

        // Three slots; party entries whose slot key is eParty_Count or above are skipped, and each
        // hero goes to the index of its slot key.
        Play_Hero_Info[] partyList = new Play_Hero_Info[3];
        List<SecureInt> teamDeckBuffList = Player_Info.instance.CurrentTeamDeckEffectList_SkillIndex;
        foreach (var item in Player_Info.instance.CurrentPartyList)
        {
            if (item.Key >= Player_Info.ePartySlot.eParty_Count)
                continue;

            var playHeroInfo = Builder_Play_Hero_Info.Build(
                        (int)item.Value.index,
                        item.Value.lv,
                        (SecureInt)(int)item.Value.enchant_lv,
                        (SecureInt)(int)item.Value.transcend_Step,
                        (int)item.Value.exp,
                        item.Value.char_no,
                        item.Value.Runes(),
                        0,
                        teamDeckBuffList,
                        Player_Info.instance.UserLvExtensionInfo.CurrentStatus,
                        item.Value.EssenceStempList
                        );
            playHeroInfo.recordHeroInfo = item.Value.recordHeroInfo;
            partyList[(int)item.Key] = playHeroInfo;           
        }
        StartLevel_Info.partyList = partyList;
        StartLevel_Info.playerNickName = Player_Info.instance.NicName;

        if (friendPartyInfo != null)
        {
            List<SecureInt> friendTeamDeckBuffList = new List<SecureInt>();
            // The team-deck buff needs three members. A hero-combination match is tried first,
            // then a type match; 0 means none was found and no buff is added.
            if (3 <= friendPartyInfo.Length)
            {
                // 친구 팀덱 스킬 추가
                int friendTeamTeckIndex = Player_Info.instance.FindTeamDeckEffectIndex(Record_TeamDeckEffect_Info.eDeckType.hero, friendPartyInfo[0].char_index, friendPartyInfo[1].char_index, friendPartyInfo[2].char_index);
                if (0 == friendTeamTeckIndex)
                {
                    friendTeamTeckIndex = Player_Info.instance.FindTeamDeckEffectIndex(Record_TeamDeckEffect_Info.eDeckType.type, friendPartyInfo[0].char_index, friendPartyInfo[1].char_index, friendPartyInfo[2].char_index);
                }
                if (0 != friendTeamTeckIndex)
                {
                    friendTeamDeckBuffList.Add(friendTeamTeckIndex);
                }
            }

            int idx = 0;
            // Keyed by slot_no, so enemies come out in slot order whatever the response order; a
            // repeated slot_no throws from Add.
            SortedList<int, Play_Hero_Info> friendPartyList = new SortedList<int, Play_Hero_Info>();
            foreach (var item in friendPartyInfo)
            {
                // Only the first three entries are used.
                if (idx >= 3)
                {
                    break;
                }

                // Only nonzero runes get an entry, keyed by rune slot 0 to 11.
                Dictionary<int, SecureInt> RuneList = new Dictionary<int, SecureInt>();
                if (item.rune_0 != 0)
                    RuneList.Add(0, (SecureInt)(int)item.rune_0);
                if (item.rune_1 != 0)
                    RuneList.Add(1, (SecureInt)(int)item.rune_1);
                if (item.rune_2 != 0)
                    RuneList.Add(2, (SecureInt)(int)item.rune_2);
                if (item.rune_3 != 0)
                    RuneList.Add(3, (SecureInt)(int)item.rune_3);
                if (item.rune_4 != 0)
                    RuneList.Add(4, (SecureInt)(int)item.rune_4);
                if (item.rune_5 != 0)
                    RuneList.Add(5, (SecureInt)(int)item.rune_5);
                if (item.rune_6 != 0)
                    RuneList.Add(6, (SecureInt)(int)item.rune_6);
                if (item.rune_7 != 0)
                    RuneList.Add(7, (SecureInt)(int)item.rune_7);
                if (item.rune_8 != 0)
                    RuneList.Add(8, (SecureInt)(int)item.rune_8);
                if (item.rune_9 != 0)
                    RuneList.Add(9, (SecureInt)(int)item.rune_9);
                if (item.rune_10 != 0)
                    RuneList.Add(10, (SecureInt)(int)item.rune_10);
                if (item.rune_11 != 0)
                    RuneList.Add(11, (SecureInt)(int)item.rune_11);

                var essenceStampList = Player_Info.instance.GetUltimateDataInfo(item.ultimate_data);
                var playHeroInfo = Builder_Play_Hero_Info.Build(
                        item.char_index,
                        (SecureInt)item.char_level,
                        (SecureInt)item.enchant_level,
                        (SecureInt)(int)item.enchant_level2,
                        0, 0, RuneList, 0,
                        friendTeamDeckBuffList,
                        friendExtensionStatus,  // 특성치 추가
                        essenceStampList);
                playHeroInfo.recordHeroInfo = GameKernel.GameDatabase.FindRecord("Table_Hero_Info", item.char_index) as Record_Hero_Info;
                friendPartyList.Add((int)item.slot_no, playHeroInfo);

                idx++;
            }

            var enemyList = new List<Play_Hero_Info>(friendPartyList.Values);
            // SortedList.Values runs in key order, so enemyList[0] is the lowest slot number.
            StartLevel_Info.enemyList = enemyList.ToArray();

            // The friend must be in m_FriendInfoList to supply the nickname; otherwise the match
            // stops after the server start has already succeeded.
            FriendInfo m_FriendInfo = FindFriendInfo(i_FrendID);
            if (m_FriendInfo == null)
            {
                startMatch = false;
                yield break;
            }
                
            // Counted locally; login resets battle_count on a new day.
            instance.UserCountInfo.battle_count++;
            StartLevel_Info.enemyNickName = m_FriendInfo.NicName;

            // A null or empty victory message falls back to the Arena.DefaultWinMessage text.
            StartLevel_Info.enemyWinMessage = winMessage;
            if (string.IsNullOrEmpty(winMessage))
            {
                StartLevel_Info.enemyWinMessage = LocaleString.Find("Arena.DefaultWinMessage");
            }

            // 친선경쟁
            StartLevel_Info.friendMatchMode = true;

            SceneState_SelectChar.instance.GetComponent<SceneState_SelectChar>().FadeOutLoadLevel("Level");
            startMatch = false;
        }
    }
    
    #endregion

    /// <summary>
    /// Sends a friend request to user_ID, the last nickname search result.
    /// </summary>
    void OnClickOk()
    {
        RootScript.StartRootCoroutine(Coroutine_UpdateAddFriendRequest(user_ID));
    }

    /// <summary>
    /// Serializes the leader of party group 1 as "5|" plus Base64. The binary layout,
    /// little-endian, is: int heroIndex, int level, byte enchantLevel, 12 int runes, long
    /// loginTime, bool message flag, bool profile flag, int transcend_Lv, and a length-prefixed
    /// string essenceStamp. That is 71 bytes before the string. The version 5 branch of
    /// PublicData_Ver1_Parser reads the same order, so the two must change together.
    /// </summary>
    string MetaData_to_String()
    {
        HeroInfo heroInfo = Player_Info.instance.FindParty(Player_Info.ePartyGroup.eGroup_1, Player_Info.ePartySlot.eLeader);
        int heroIndex = 0;
        int level = 0;
        byte enchantLevel = 0;
        int[] rune = new int[12];
        int transcendLv = 0;
        string essenceStamp = string.Empty;
        
        // With no leader, zeros and an empty stamp are written, and the parser reads them back as
        // heroIndex 0.
        if (heroInfo != null)
        {
            heroIndex = (int) heroInfo.index;
            level = (int) heroInfo.lv;
            enchantLevel = (byte) heroInfo.enchant_lv.Value;
            transcendLv = (int)heroInfo.transcend_Step;
            foreach (var rInfo in heroInfo.runeInfoList)
            {
                // rInfo.Key must be 0 to 11, or the index throws.
                rune[rInfo.Key] = rInfo.Value.Index;
            }
            
            if (!string.IsNullOrEmpty(heroInfo.ultimate_dataField))
            {
                essenceStamp = heroInfo.ultimate_dataField;
            }
        }

        Meta_public_data metaData = new Meta_public_data();
        metaData.heroIndex = heroIndex;
        metaData.level = level;
        metaData.enchantLevel = enchantLevel;
        metaData.rune = (int[])rune.Clone();
        metaData.loginTime = currentLoginTime;
        metaData.transcend_Lv = transcendLv;
        metaData.essenceStamp = essenceStamp;

        bool kakaoMessageBlocked = GameOption.kakaoMessageBlocked;
        bool kakaoProfileImageBlocked = GameOption.kakaoProfileImageBlocked;

        System.IO.MemoryStream stream = new System.IO.MemoryStream();
        System.IO.BinaryWriter writer = new System.IO.BinaryWriter(stream);

        // Version tag the parser dispatches on. A new layout needs a new number and a matching
        // parser branch.
        int dataVer = 5;

        writer.Write(metaData.heroIndex);
        writer.Write(metaData.level);
        writer.Write(metaData.enchantLevel);
        foreach (int r in metaData.rune)
        {
            writer.Write(r);
        }
        writer.Write(metaData.loginTime);

        writer.Write(kakaoMessageBlocked);
        writer.Write(kakaoProfileImageBlocked);
        writer.Write(metaData.transcend_Lv);
        // BinaryWriter prefixes the string with its encoded byte length, which
        // BinaryReader.ReadString expects.
        writer.Write(metaData.essenceStamp);

        writer.Flush();
        // Example: an empty essenceStamp adds one length byte, so 72 bytes become 96 Base64
        // characters.
        string tBase64Str = Convert.ToBase64String(stream.ToArray());
        string result = string.Format("{0}|{1}", dataVer, tBase64Str);

        stream.Close();
        return result;
    }

    /// <summary>
    /// Decoded profile. The constructor gives 12 rune slots and an empty stamp, which older data
    /// versions keep because they lack those fields.
    /// </summary>
    public class Meta_public_data
    {
        public int heroIndex;
        public int level;
        public byte enchantLevel;
        public int[] rune;
        public bool messageBlocked;
        public bool kakaoIProfileBlocked;
        public long loginTime;
        public int transcend_Lv;
        public string essenceStamp;

        public Meta_public_data()
        {
            rune = new int[12];
            essenceStamp = string.Empty;
        }
    }

    // FriendInfo 테이블에서 버전 1 정보 파싱용
    public Meta_public_data PublicData_Ver1_Parser(string i_Public_Data)
    {
        // Accepts "version|Base64" for versions 1 to 5. It returns null for empty input, no '|', a
        // non-integer or unknown version, or any exception, such as bad Base64 or data too short
        // for that version's fields. Example: "3|..." fills hero, enchant, runes and flags, but
        // leaves transcend_Lv 0 and essenceStamp empty.
        if (string.IsNullOrEmpty(i_Public_Data))
            return null;

        string Info = string.Copy(i_Public_Data);
        try
        {
            // Only the first '|' splits; everything after it, including any further '|', goes to
            // FromBase64String.
            int idx = Info.IndexOf('|', 0);
            if (idx < 0)
                return null;

            string verString = Info.Substring(0, idx);

            int ver = 0;
            if (!int.TryParse(verString, out ver))
            {
                return null;
            }

            if (ver == 1)
            {
                string Str64 = Info.Substring(idx + 1);
                byte[] bytes = Convert.FromBase64String(Str64);
                System.IO.MemoryStream stream = new System.IO.MemoryStream(bytes);
                stream.Seek(0, System.IO.SeekOrigin.Begin);

                System.IO.BinaryReader reader = new System.IO.BinaryReader(stream);

                Meta_public_data result = new Meta_public_data();
                result.heroIndex = reader.ReadInt32();
                result.level = reader.ReadInt32();
                // Versions 1 and 2 store four ints here that are read and dropped; enchantLevel
                // and runes stay 0.
                reader.ReadInt32();
                reader.ReadInt32();
                reader.ReadInt32();
                reader.ReadInt32();
                result.loginTime = reader.ReadInt64();
                result.messageBlocked = reader.ReadBoolean();

                // version1에는 없던 데이타 초기화 등등
                result.kakaoIProfileBlocked = false;
                result.essenceStamp = string.Empty;
                
                stream.Close();
                
                return result;
            }
            else if (ver == 2)
            {
                string Str64 = Info.Substring(idx + 1);
                byte[] bytes = Convert.FromBase64String(Str64);
                System.IO.MemoryStream stream = new System.IO.MemoryStream(bytes);
                stream.Seek(0, System.IO.SeekOrigin.Begin);

                System.IO.BinaryReader reader = new System.IO.BinaryReader(stream);

                Meta_public_data result = new Meta_public_data();
                result.heroIndex = reader.ReadInt32();
                result.level = reader.ReadInt32();
                reader.ReadInt32();
                reader.ReadInt32();
                reader.ReadInt32();
                reader.ReadInt32();
                result.loginTime = reader.ReadInt64();
                result.messageBlocked = reader.ReadBoolean();
                result.kakaoIProfileBlocked = reader.ReadBoolean();

                // version2에는 없던 데이타 초기화 등등
                result.essenceStamp = string.Empty;

                stream.Close();

                return result;
            }
            else if (ver == 3)
            {
                string Str64 = Info.Substring(idx + 1);
                byte[] bytes = Convert.FromBase64String(Str64);
                System.IO.MemoryStream stream = new System.IO.MemoryStream(bytes);
                stream.Seek(0, System.IO.SeekOrigin.Begin);

                System.IO.BinaryReader reader = new System.IO.BinaryReader(stream);

                Meta_public_data result = new Meta_public_data();
                result.heroIndex = reader.ReadInt32();
                result.level = reader.ReadInt32();
                // From version 3 on, enchant is one byte, followed by all 12 rune ints.
                result.enchantLevel = reader.ReadByte();
                result.rune[0] = reader.ReadInt32();
                result.rune[1] = reader.ReadInt32();
                result.rune[2] = reader.ReadInt32();
                result.rune[3] = reader.ReadInt32();
                result.rune[4] = reader.ReadInt32();
                result.rune[5] = reader.ReadInt32();
                result.rune[6] = reader.ReadInt32();
                result.rune[7] = reader.ReadInt32();
                result.rune[8] = reader.ReadInt32();
                result.rune[9] = reader.ReadInt32();
                result.rune[10] = reader.ReadInt32();
                result.rune[11] = reader.ReadInt32();
                result.loginTime = reader.ReadInt64();
                result.messageBlocked = reader.ReadBoolean();
                result.kakaoIProfileBlocked = reader.ReadBoolean();

                // version3에는 없던 데이타 초기화 등등
                result.essenceStamp = string.Empty;

                stream.Close();

                return result;
            }
            else if (ver == 4)
            {
                string Str64 = Info.Substring(idx + 1);
                byte[] bytes = Convert.FromBase64String(Str64);
                System.IO.MemoryStream stream = new System.IO.MemoryStream(bytes);
                stream.Seek(0, System.IO.SeekOrigin.Begin);

                System.IO.BinaryReader reader = new System.IO.BinaryReader(stream);

                Meta_public_data result = new Meta_public_data();
                result.heroIndex = reader.ReadInt32();
                result.level = reader.ReadInt32();
                result.enchantLevel = reader.ReadByte();
                result.rune[0] = reader.ReadInt32();
                result.rune[1] = reader.ReadInt32();
                result.rune[2] = reader.ReadInt32();
                result.rune[3] = reader.ReadInt32();
                result.rune[4] = reader.ReadInt32();
                result.rune[5] = reader.ReadInt32();
                result.rune[6] = reader.ReadInt32();
                result.rune[7] = reader.ReadInt32();
                result.rune[8] = reader.ReadInt32();
                result.rune[9] = reader.ReadInt32();
                result.rune[10] = reader.ReadInt32();
                result.rune[11] = reader.ReadInt32();
                result.loginTime = reader.ReadInt64();
                result.messageBlocked = reader.ReadBoolean();
                result.kakaoIProfileBlocked = reader.ReadBoolean();
                // transcend_Lv is present from version 4.
                result.transcend_Lv = reader.ReadInt32();

                // version4에는 없던 데이타 초기화 등등
                result.essenceStamp = string.Empty;

                stream.Close();

                return result;
            }
            else if (ver == 5)
            {
                string Str64 = Info.Substring(idx + 1);
                byte[] bytes = Convert.FromBase64String(Str64);
                System.IO.MemoryStream stream = new System.IO.MemoryStream(bytes);
                stream.Seek(0, System.IO.SeekOrigin.Begin);

                System.IO.BinaryReader reader = new System.IO.BinaryReader(stream);

                Meta_public_data result = new Meta_public_data();
                result.heroIndex = reader.ReadInt32();
                result.level = reader.ReadInt32();
                result.enchantLevel = reader.ReadByte();
                result.rune[0] = reader.ReadInt32();
                result.rune[1] = reader.ReadInt32();
                result.rune[2] = reader.ReadInt32();
                result.rune[3] = reader.ReadInt32();
                result.rune[4] = reader.ReadInt32();
                result.rune[5] = reader.ReadInt32();
                result.rune[6] = reader.ReadInt32();
                result.rune[7] = reader.ReadInt32();
                result.rune[8] = reader.ReadInt32();
                result.rune[9] = reader.ReadInt32();
                result.rune[10] = reader.ReadInt32();
                result.rune[11] = reader.ReadInt32();
                result.loginTime = reader.ReadInt64();
                result.messageBlocked = reader.ReadBoolean();
                result.kakaoIProfileBlocked = reader.ReadBoolean();
                result.transcend_Lv = reader.ReadInt32();
                // essenceStamp is present only in version 5, matching MetaData_to_String.
                result.essenceStamp = reader.ReadString();

                stream.Close();

                return result;
            }
            else
            {
                return null;
            }
        }
        catch (Exception e)
        {
            // Any read failure, for example EndOfStreamException on short data, returns null, and
            // callers then skip the hero data.
            Debug.LogWarning("public_data meta exception : " + e.Message);
            return null;
        }
    }

    public bool CheckSendFriendRequest()
    {
        if (refreshCommunityMinute < FriendSendedRequestList.Count)
            return false;
        else
            return true;
    }

    /// <summary>
    /// Allows a recommendation refresh at most once per refreshSendedSecond. The first call ever
    /// passes and starts the window. A call 4 s later returns false; one 10 s or more later passes
    /// and restarts the window.
    /// </summary>
    public bool CheckRecommandUserRefresh()
    {
        if (recommandRefreshTime == DateTime.MinValue)
        {
            recommandRefreshTime = DateTime.Now;
            return true;
        }

        if (recommandRefreshTime.AddSeconds(refreshSendedSecond) > DateTime.Now)
        {
            return false;
        }

        recommandRefreshTime = DateTime.Now;
        return true;
    }

    // 이모지, 특수문자 등등
    public string RemoveEmoji(string text)
    {            
        // Removes every match of the pattern; the surrogate-pair alternatives remove both halves
        // together. If Regex.Replace throws, as it does for null text, the input is returned
        // unchanged.
        string result;
        try
        {
            result = Regex.Replace(text, @"\uD83C[\uDD70-\uDE51]|\uD83C[\uDF00-\uDFFF]|\uD83D[\uDC00-\uDEFF]|[\u2600-\u26FF]|[\u2700-\u27BF]", string.Empty);
        }
        catch
        {
            Debug.Log("RemoveEmoji failed");
            result = text;
        }

        return result;
    }

    // 스테미나 보내기(일괄)
    public IEnumerator Coroutine_SendAllStamana()
    {
        // Sends a key tag to friends one per frame, ending early when a send fails. It loops over
        // a sorted copy of the friend list, so changes to m_FriendInfoList made by the awaited
        // coroutines cannot break the enumeration.
        PanelRoot.Show<UIPanel_SyncLoading>();

        List<FriendInfo> tagList = new List<FriendInfo>();
        foreach (var item in FriendInfoList.Values)
        {
            FriendInfo info = item as FriendInfo;

            tagList.Add(info);
        }
        tagList.Sort(new LoginTimeComparer());

        foreach (var item in tagList)
        {
            FriendInfo info = item as FriendInfo;

            yield return new WaitForEndOfFrame();

            // 이미 보낸 친구 제외
            friend_tag_info_v25 tagTime = instance.FindFriendTagInfo(info.ID, CommunityManager.E_TagType.key);
            if (tagTime != null)
            {
                continue;
            }

            // Reset before each call because Coroutine_P_FRIEND_TAG_CU sets it only on success.
            isSuccess = false;
            // Passing true skips the per-call loading panel; this coroutine shows its own for the
            // whole batch.
            yield return RootScript.StartRootCoroutine(Coroutine_P_FRIEND_TAG_CU(info.ID, E_TagType.key, true));

            // 실패하면 멈춰야 여분의 pod를 소모하지 않는다.
            if (isSuccess == false)
            {                
                PanelRoot.Hide<UIPanel_SyncLoading>();
                yield break;
            }               

            // 그리드 정보갱신
            if (null != GameObject.Find("GameFriends"))
            {
                GameObject.Find("GameFriends").GetComponent<UIGrid_FriendList>().RefreshLabelInfo();
            }
        }

        // 다 보냈다
        PanelRoot.Hide<UIPanel_SyncLoading>();
    }
}
