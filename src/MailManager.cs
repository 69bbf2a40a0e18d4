/*
 * Keeps the client's copy of the player's mailbox and runs the server calls that fill it and claim
 * what is attached to each mail. One shared instance holds mail keyed by mail number in a sorted
 * map, plus separate hero and rune package maps. Coroutine_MailCheck is the refresh entry point:
 * it can first ask the server to create push-reward, notice or friend-gift mail, each of which
 * sets a flag, and then, if any flag is set or the caller asks, pages new mail in through
 * Coroutine_UpdateMail, using MaxMailNo as a cursor. Each claim coroutine looks up the mail, sends
 * its attach_item_string with the mail number, and on success applies the returned state and in
 * most cases removes the mail locally. Results such as luckyGold, guildPoint and namechangeok stay
 * in public fields for callers to read after the coroutine finishes.
 */
using GameKernel;

using LitJson;

using Pathfinding.Serialization.JsonFx;

using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using System.Linq;

/// <summary>
/// The class has no base type, so its coroutines run only when a caller passes them to
/// RootScript.StartRootCoroutine or yields them from its own coroutine.
/// </summary>
public class MailManager
{
	/// <summary>
	/// RefreshTimeCheck reports a refresh as due once refreshTime plus this many minutes lies
	/// before the current local time.
	/// </summary>
	private const int refreshMailMinute = 30;		    //새로고침 시간(분) 기준 30분
	/// <summary>
	/// Coroutine_UpdateMail uses this as the page size: a response with fewer items than this ends
	/// paging, and a full page makes it request again.
	/// </summary>
	private const int MaxMailCount = 50;			    //메일 Request시 한번에 오는 메일 갯수

	/// <summary>
	/// The constructor assigns this, so constructing another MailManager replaces the shared
	/// instance.
	/// </summary>
	private static MailManager _instance;
	/// <summary>
	/// Highest mail number received so far. Each fetch sends it as i_lastread_mail_no. Initialize
	/// resets it to 0 and initializePartialUpdate keeps it, so a partial refresh asks only for mail
	/// newer than what is already held.
	/// </summary>
	public long MaxMailNo = 0;

	/// <summary>
	/// Coroutine_UpdateMail sets this and never clears it. Coroutine_MailCheck clears it through
	/// initializePartialUpdate just before starting another update, and Initialize clears it as
	/// well.
	/// </summary>
	private bool IsMailRead = false;				    //메일을 읽어오는중인지 체크
	/// <summary>
	/// Coroutine_GetPointReward resets these to 0 when it starts. On success it sets them to the
	/// server's new total minus the local total before the claim.
	/// </summary>
	public int luckyGold = 0;
	public int luckyHonorPoint = 0;
	/// <summary>
	/// Set only by a successful Coroutine_GetGuildPoint while the player is in a guild; otherwise
	/// they keep whatever values they held before.
	/// </summary>
	public ulong guildPoint = 0;
	public uint loyaltyPoint = 0;
	/// <summary>
	/// Coroutine_GetGuildPoint sets this to true once the attachment parses, and sets it to false
	/// only when the guild point cap blocks the claim. A server error afterwards leaves it true.
	/// </summary>
	public bool isSuccessGuildPoint = false;
	
	/// <summary>
	/// Cleared when Coroutine_P_MAILBOX_UPDATE_NICKNAME_D starts, and set to true only when the
	/// server accepts the new name.
	/// </summary>
	public bool namechangeok = false;
	
	/// <summary>
	/// The map is sorted by mail number, so enumeration runs in ascending mail-number order.
	/// Expired mail stays in the map; MailCount is the count that skips it.
	/// </summary>
	SortedDictionary<long, mailinfo> m_MailList = new SortedDictionary<long, mailinfo>();//메일박스 리스트
	/// <summary>
	/// These maps change only through their Insert, Remove and Find helpers. Initialize does not
	/// clear them.
	/// </summary>
	Dictionary<long, Package_HeroGroup> m_HeroPackageList = new Dictionary<long,Package_HeroGroup>();
	Dictionary<long, Package_RuneGroup> m_RunePackageList = new Dictionary<long, Package_RuneGroup>();	
	
	/// <summary>
	/// DateTime.MinValue means no fetch has happened yet, and RefreshTimeCheck treats that as due.
	/// Each successful page sets it to now, and so does the end of every Coroutine_MailCheck.
	/// </summary>
	DateTime refreshTime = DateTime.MinValue;      //리프레쉬 시간 ( PAS에 MailList P_MAILBOX_R 가 날라갈때 초기화 된다. )
	public int MaxStamana = 20;
	
	public DateTime ByButtonRefreshTime = DateTime.MinValue;	//밀린 메일을 다찾고 버튼으로 리프레쉬 할경우 최소 15분 제한용
	public int ByButtonRefreshMinute = 15;
	
	
	/// <summary>
	/// Each new object becomes the shared instance returned by the instance property.
	/// </summary>
	public MailManager()
	{
		_instance = this;
	}

	
	#region PROPERTIES

	/// <summary>
	/// When no instance exists, the getter constructs one and discards the reference, because the
	/// constructor has already stored itself in _instance.
	/// </summary>
	public static MailManager instance
	{
		get { if (_instance == null) new MailManager(); return _instance; }
	}

	public SortedDictionary<long, mailinfo> MailList
	{
		get { return m_MailList; }
	}

	public Dictionary<long, Package_HeroGroup> HeroPackageList
	{
		get { return m_HeroPackageList; }
	}

	public Dictionary<long, Package_RuneGroup> RunePackageList
	{
		get { return m_RunePackageList; }
	}

	/// <summary>
	/// Counts mail whose expire_time is not earlier than the local clock, so mail that expires
	/// exactly now is still counted. Example: three held mails, one of which expired an hour ago,
	/// give 2.
	/// </summary>
	public int MailCount
	{
		get 
		{
			DateTime curTime = System.DateTime.Now;
			int mailCnt = 0;
			foreach(mailinfo info in m_MailList.Values)
			{
				if(info.expire_time < curTime)//만료 됐으면 넘어감
					continue;

				mailCnt++;
			}

			return mailCnt;			
		}		
	}

    /// <summary>
    /// Each flag is set when a server call created mail of that kind. Coroutine_MailCheck reads
    /// them to decide whether to fetch, and initializePartialUpdate clears them.
    /// </summary>
    public bool RewardCheker { get; set; }
    public bool NoticeMailCheker { get; set; }
    public bool FriendGiftCheker { get; set; }
    #endregion

    #region PUBLIC METHODS
    /// <summary>
    /// A full reset: the mail list and the MaxMailNo cursor are cleared, so the next fetch starts
    /// from mail number 0. The package maps and the reward result fields are left as they are.
    /// </summary>
    public void Initialize()
    {
		m_MailList.Clear();
		MaxMailNo = 0;
		IsMailRead = false;
        RewardCheker = false;
        NoticeMailCheker = false;
        FriendGiftCheker = false;
		refreshTime = System.DateTime.MinValue;

        ByButtonRefreshTime = System.DateTime.MinValue;
    }

	/// <summary>
	/// A partial reset: the mail list and MaxMailNo are kept, so the following Coroutine_UpdateMail
	/// requests only mail after the highest number already held.
	/// </summary>
	private void initializePartialUpdate()
	{
		IsMailRead = false;
        RewardCheker = false;
        FriendGiftCheker = false;
        NoticeMailCheker = false;
		refreshTime = System.DateTime.MinValue;
	}

	/// <summary>
	/// If the key already exists, the old entry is replaced, so the mail written last for a given
	/// number wins.
	/// </summary>
	public void InsertMailList( long i_Index , mailinfo i_mail )
	{
		if( m_MailList.ContainsKey(i_Index) )
		{
			m_MailList.Remove(i_Index);
			m_MailList.Add( i_Index , i_mail );
		}
		else
			m_MailList.Add( i_Index , i_mail );
	}

	/// <summary>
	/// Returns false when nothing with that number was held, so callers can remove a mail more than
	/// once without an error.
	/// </summary>
	public bool RemoveMailList( long i_Index )
	{
		if( m_MailList.ContainsKey(i_Index) )
		{
			m_MailList.Remove(i_Index);
			return true;
		}
		return false;
	}

	/// <summary>
	/// Returns null for an unknown number. Every claim coroutine checks for null and does nothing
	/// when the mail is gone.
	/// </summary>
	public mailinfo FindMail( long i_Index )
	{
		if( m_MailList.ContainsKey(i_Index) )
			return m_MailList[i_Index];
		else
			return null;
	}

	/// <summary>
	/// Same replace-on-duplicate rule as InsertMailList.
	/// </summary>
	public void InsertHeroPackageList( long i_Index , Package_HeroGroup i_Package )
	{
		if( m_HeroPackageList.ContainsKey(i_Index) )
		{
			m_HeroPackageList.Remove( i_Index );
            m_HeroPackageList.Add(i_Index, i_Package);
		}
		else
            m_HeroPackageList.Add(i_Index, i_Package);	
	}

	public bool RemoveHeroPackageList( long i_Index )
	{
		if( m_HeroPackageList.ContainsKey(i_Index) )
		{
			m_HeroPackageList.Remove(i_Index);
			return true;
		}
		return false;
	}

	public Package_HeroGroup FindHeroPackage( long i_Index )
	{
		if( m_HeroPackageList.ContainsKey(i_Index) )
			return m_HeroPackageList[i_Index];
		else
			return null;
	}

	/// <summary>
	/// Same replace-on-duplicate rule as InsertMailList.
	/// </summary>
	public void InsertRunePackageList(long i_Index, Package_RuneGroup i_Package)
	{
		if (m_RunePackageList.ContainsKey(i_Index))
		{
			m_RunePackageList.Remove(i_Index);
			m_RunePackageList.Add(i_Index, i_Package);
		}
		else
			m_RunePackageList.Add(i_Index, i_Package);
	}

	public bool RemoveRunePackageList(long i_Index)
	{
		if (m_RunePackageList.ContainsKey(i_Index))
		{
			m_RunePackageList.Remove(i_Index);
			return true;
		}
		return false;
	}

	public Package_RuneGroup FindRunePackage(long i_Index)
	{
		if (m_RunePackageList.ContainsKey(i_Index))
			return m_RunePackageList[i_Index];
		else
			return null;
	}
	
	/// <summary>
	/// Starts the hero claim without returning the coroutine, so the caller cannot wait for the
	/// result. The selected sequence number is passed through as i_seq_no.
	/// </summary>
	public void GetHero(long i_mailIndex, long i_selectSeqNo)
	{
        RootScript.StartRootCoroutine(instance.Coroutine_GetHero(i_mailIndex, i_selectSeqNo));
	}

    /// <summary>
    /// Hides both package panels, waits half a second of scaled game time, and then claims the rune
    /// mail, passing the card index as the rune sequence number.
    /// </summary>
    public IEnumerator Coroutine_GetRunePackage(long i_mailIndex, int i_cardIndex)
    {
        PanelRoot.Hide<UIPanel_SelectPackage>();
        PanelRoot.Hide<UIPanel_RunePackageInfo_Popup>();

        yield return new WaitForSeconds(0.5f);

        yield return RootScript.StartRootCoroutine(instance.Coroutine_GetRune(i_mailIndex, i_cardIndex));
    }

	/// <summary>
	/// Example: if refreshTime is 10:00, this returns false until the local time is strictly later
	/// than 10:30.
	/// </summary>
	public bool RefreshTimeCheck()
	{
		if(refreshTime == DateTime.MinValue)
			return true;			//처음 들어왔을때 정보가 없으면 true
		else if(refreshTime.AddMinutes(refreshMailMinute) < DateTime.Now)
			return true;
		else
			return false;		
	}

    /// <summary>
    /// The server-side creation calls run first, so any mail they create is included in the fetch
    /// that follows. Push reward and notice run together under pushRewardCheck, then friend gift.
    /// refreshTime is set to now at the end even when nothing was fetched.
    /// </summary>
    public IEnumerator Coroutine_MailCheck(bool readMailCheck = false, bool pushRewardCheck = false, bool friendsGiftCheck = false)
    {
		if (pushRewardCheck)
		{
			yield return RootScript.StartRootCoroutine(Coroutine_UpdateMailPushRewrad());
			yield return RootScript.StartRootCoroutine(Coroutine_P_NOTICE_READER_AND_MAILBOX_C());
		}

        if (friendsGiftCheck)
        {
            yield return RootScript.StartRootCoroutine(Coroutine_UpdateMailFriendGift());
        }

        // Flags set by earlier calls, such as a coupon claim, also trigger a fetch here, because
        // they stay set until initializePartialUpdate clears them.
        if (RewardCheker || FriendGiftCheker || NoticeMailCheker || readMailCheck)
        {
            // This clears IsMailRead, so the update below is not skipped. It also clears the
            // flags, so one creation call leads to a single fetch.
            initializePartialUpdate();
            yield return RootScript.StartRootCoroutine(Coroutine_UpdateMail());
        }

        refreshTime = DateTime.Now;
    }

    /// <summary>
    /// Pages mail from the server. Each request starts after MaxMailNo, and each reply raises
    /// MaxMailNo, until a page brings nothing new or comes back shorter than a full page.
    /// </summary>
    private IEnumerator Coroutine_UpdateMail()
    {
        if (IsMailRead) { yield break; } // 하고 있으면 리턴

        IsMailRead = true;          //메일 읽기 시작했으니 다른방에선 누르지 못하도록 체크

        while (true)
        {
            // Snapshot of the cursor before the request, used to spot a page that added nothing
            // newer.
            long curCount = MaxMailNo;

            WebServiceFacade<Mailbox> webFacade = new WebServiceFacade<Mailbox>();
            webFacade.Service.EShdValue = CryptoFacade._header;
            var arEncrypt = CryptoFacade.EncryptCallServiceEx<o_mailbox_r, i_mailbox_r, Mailbox>(webFacade,
                webFacade.Service.P_MAILBOX_R,
                webFacade.Service.BeginSP_CALL_RAW,
                webFacade.Service.EndSP_CALL_RAW,
                new i_mailbox_r()
                {
                    i_user_no = Player_Info.instance.User_no,
                    i_lastread_mail_no = MaxMailNo
                });

            yield return arEncrypt.coroutine;
            var output = arEncrypt.Value;

            // On a failed request the error handler runs and the loop ends; the mail fetched so far stays.
            if (output.o_result != (int)WebErrorCode.SUCCESS)
            {
                yield return RootScript.HandleLogicErrorWebService(output);
                yield break;
            }
            else
            {
                refreshTime = DateTime.Now;

                // MaxMailNo rises to the largest mail number in the page. A mail that is already
                // held is replaced with the server's copy.
                foreach(var mailbox_data in output.mailitem_list)
                {
                    if (mailbox_data.mail_no > MaxMailNo)
                        MaxMailNo = mailbox_data.mail_no;

                    InsertMailList(mailbox_data.mail_no, mailbox_data);
                }
                // Example: MaxMailNo is 120 before the request and the page holds only mail
                // numbered 120 or lower. The cursor does not move, and the loop ends instead of
                // asking for the same page again.
                if (MaxMailNo == curCount)
                {
                    // 변화가 없는 경우 break;
                    break;
                }
                // Example with MaxMailCount of 50: a page of 50 mails runs the loop again from the
                // new MaxMailNo, while a page of 12 ends it.
                if (output.mailitem_list != null)
                {
                    if (output.mailitem_list.Length < MailManager.MaxMailCount)
                    {
                        // 한번에 받는 최대 갯수보다 적게 왔으면 더 받을 메일이 없음.
                        break;
                    }
                }                
            }
        }
    }

    /// <summary>
    /// A successful coupon only sets RewardCheker, and the new mail is fetched by the next
    /// Coroutine_MailCheck. The three listed coupon errors show the server's message when it has
    /// one, and any other error goes to the shared error handler.
    /// </summary>
    public IEnumerator Coroutine_FttCouponReward(string couponNum)
    {
        WebServiceFacade<Mailbox> webFacade = new WebServiceFacade<Mailbox>();
        webFacade.Service.EShdValue = CryptoFacade._header;
        var arEncrypt = CryptoFacade.EncryptCallServiceEx<o_ftt_mailbox_coupon_reward_c, i_ftt_mailbox_coupon_reward_c, Mailbox>(webFacade,
            webFacade.Service.FTT_MAILBOX_COUPON_REWARD,
            webFacade.Service.BeginSP_CALL_RAW,
            webFacade.Service.EndSP_CALL_RAW,
            new i_ftt_mailbox_coupon_reward_c()
            {
                i_user_no = Player_Info.instance.User_no,
                coupon_num = couponNum,
                platform_user_id = Player_Info.instance.PlatformUserID
            });

        yield return arEncrypt.coroutine;
        var output = arEncrypt.Value;

        switch (output.o_result)
        {
            case (int)WebErrorCode.SUCCESS:
                {
                    RewardCheker = true;
                    break;
                }
            case (int)WebErrorCode.FTT_USER_ALREADY_INSERTED:
            case (int)WebErrorCode.FTT_INVALID_ITEM_CODE:
            case (int)WebErrorCode.FTT_USED_COUPON:
                {
                    if (!String.IsNullOrEmpty(output.msg))
                    {
                        PanelRoot.Show<UIPanel_Message_Confirm>()
                            .ShowMessage(output.msg);
                    }
                    break;
                }
            default:
                yield return RootScript.HandleLogicErrorWebService(output);
                break;
        }
    }

    /// <summary>
    /// CHARACTER_NOT_ACQUIRED is passed over silently. Only SUCCESS marks that reward mail needs
    /// fetching.
    /// </summary>
    public IEnumerator Coroutine_UpdateMailPushRewrad()
    {
        WebServiceFacade<Mailbox> webFacade = new WebServiceFacade<Mailbox>();
        webFacade.Service.EShdValue = CryptoFacade._header;
        var arEncrypt = CryptoFacade.EncryptCallServiceEx<o_mailbox_push_reward_c, i_mailbox_push_reward_c, Mailbox>(webFacade,
            webFacade.Service.P_MAILBOX_PUSH_REWARD_C,
            webFacade.Service.BeginSP_CALL_RAW,
            webFacade.Service.EndSP_CALL_RAW,
            new i_mailbox_push_reward_c()
            {
                i_user_no = Player_Info.instance.User_no
            });

        yield return arEncrypt.coroutine;
        var output = arEncrypt.Value;

        switch (output.o_result)
        {
            case (int)WebErrorCode.SUCCESS:
                {
                    RewardCheker = true;
                    break;
                }
			case (int)WebErrorCode.CHARACTER_NOT_ACQUIRED:
				break;
            default:
                yield return RootScript.HandleLogicErrorWebService(output);
                break;
        }
    }

    /// <summary>
    /// INVALID_FRIEND_GIFT and INVALID_ITEM are ignored without a message. The daily gift quota
    /// error shows a localized message instead of going through the shared handler.
    /// </summary>
    public IEnumerator Coroutine_UpdateMailFriendGift()
    {
        WebServiceFacade<Mailbox> webFacade = new WebServiceFacade<Mailbox>();
        webFacade.Service.EShdValue = CryptoFacade._header;
        var arEncrypt = CryptoFacade.EncryptCallServiceEx<o_mailbox_friend_gift_c, i_mailbox_friend_gift_c, Mailbox>(webFacade,
            webFacade.Service.P_MAILBOX_FRIENDS_GIFT_C,
            webFacade.Service.BeginSP_CALL_RAW,
            webFacade.Service.EndSP_CALL_RAW,
            new i_mailbox_friend_gift_c()
            {
                i_user_no = Player_Info.instance.User_no,
            });

        yield return arEncrypt.coroutine;
        var output = arEncrypt.Value;

		var errorCode = output.o_result;
		switch (errorCode)
		{
			case (int) WebErrorCode.SUCCESS:
				FriendGiftCheker = true;
				break;

			case (int) WebErrorCode.INVALID_FRIEND_GIFT:
			case (int) WebErrorCode.INVALID_ITEM:
				break;
            case (int)WebErrorCode.TODAY_GIFT_QUOTA_EXCEED:
                {
                    PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Error.Server.220820002"));
                    break;
                }
            default:
				yield return RootScript.HandleLogicErrorWebService(output);
				break;
		}

    }

    /// <summary>
    /// NOT_EXIST_MAIL means nothing was created and is not treated as an error. Only SUCCESS sets
    /// NoticeMailCheker.
    /// </summary>
    public IEnumerator Coroutine_P_NOTICE_READER_AND_MAILBOX_C()
    {
        WebServiceFacade<Mailbox> webFacade = new WebServiceFacade<Mailbox>();
        var arEncrypt = CryptoFacade.EncryptCallServiceEx<o_notice_reader_and_mailbox_c, i_notice_reader_and_mailbox_c, Mailbox>(webFacade,
            webFacade.Service.P_NOTICE_READER_AND_MAILBOX_C,
            webFacade.Service.BeginSP_CALL_RAW,
            webFacade.Service.EndSP_CALL_RAW,
            new i_notice_reader_and_mailbox_c()
            {
                i_user_no = Player_Info.instance.User_no
            });

        yield return arEncrypt.coroutine;
        var output = arEncrypt.Value;

        switch (output.o_result)
        {
            case (int)WebErrorCode.SUCCESS:
                {
                    NoticeMailCheker = true;
                    break;
                }

			case (int) WebErrorCode.NOT_EXIST_MAIL:
				break;

            default:
                yield return RootScript.HandleLogicErrorWebService(output);
                break;
        }

    }

	/// <summary>
	/// Claims a point-type attachment. The lucky fields are reset first, so a failed claim leaves
	/// them at 0. On the three listed errors the player sees the code, the mail is dropped locally,
	/// and then the shared handler runs.
	/// </summary>
	public IEnumerator Coroutine_GetPointReward(long i_mailIndex)
	{
		mailinfo mail = FindMail(i_mailIndex);
		if (mail != null)
		{
			luckyGold = 0;
			luckyHonorPoint = 0;
			
			WebServiceFacade<Mailbox> webFacade = new WebServiceFacade<Mailbox>();
			webFacade.Service.EShdValue = CryptoFacade._header;
			var arEncrypt = CryptoFacade.EncryptCallServiceEx<o_mailbox_point_reward_d, i_mailbox_point_reward_d, Mailbox>(webFacade,
				webFacade.Service.P_MAILBOX_POINT_REWARD_D,
				webFacade.Service.BeginSP_CALL_RAW,
				webFacade.Service.EndSP_CALL_RAW,
				new i_mailbox_point_reward_d()
				{
					i_user_no = Player_Info.instance.User_no,
					i_mail_no = i_mailIndex,
					i_item_string = mail.attach_item_string
				});			
						
			yield return arEncrypt.coroutine;
			var output = arEncrypt.Value;

			switch(output.o_result)
			{
                case (int)WebErrorCode.INVALID_POINT_REWARD:
                case (int)WebErrorCode.INTERNAL_ERROR:
                case (int)WebErrorCode.BAD_REQUEST:
                        PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Error.client.noInfomail") + output.o_result);						
						RemoveMailList(i_mailIndex);
                    	yield return RootScript.HandleLogicErrorWebService(output);
						break;

                case (int)WebErrorCode.SUCCESS:
                    {
						// The attachment is parsed only to decide whether to play the mail panel
						// effect, which runs to completion before any values change.
						AttachedItemJson jsonItem = JsonMapper.ToObject<AttachedItemJson>(mail.attach_item_string);

						if (jsonItem.type == (int)AttachedItemJson.E_Type.Prophecy)
						{
							yield return RootScript.StartRootCoroutine(PanelRoot.Get<UIPanel_Mail>().Coroutine_ShowFX());
						}

						// The gains must be computed before the totals are overwritten. Example:
						// local Gold 1000 and o_cur_money 1250 give luckyGold 250.
						luckyGold = output.o_cur_money - (int)Player_Info.instance.Gold;
						luckyHonorPoint = output.o_cur_honor_point - (int)Player_Info.instance.Honor_point;
						Player_Info.instance.Gold = (uint)output.o_cur_money;
						Player_Info.instance.Gem = (uint)output.o_cur_gemstone;
						Player_Info.instance.Friendship_point = output.o_cur_friendship_point;
						Player_Info.instance.Honor_point = output.o_cur_honor_point;
						Player_Info.instance.RandomEvolutionTicket = (uint)output.o_cur_rand_evolution_ticket;
                        Player_Info.instance.CrushStamp = output.o_cur_soul_stamp;
						Player_Info.instance.Karma = output.o_karma;
						Player_Info.instance.IceEssence = output.o_elem_ice_point;
						Player_Info.instance.ElectricEssence = output.o_elem_electric_point;
						Player_Info.instance.EarthEssence = output.o_elem_earth_point;
						Player_Info.instance.FireEssence = output.o_elem_fire_point;
											

						RemoveMailList(i_mailIndex);
						yield break;
					}
				default:
						yield return RootScript.HandleLogicErrorWebService(output);
						break;
			}	
		}
	}

	/// <summary>
	/// On success the Mission play coin takes the server's current count and elapsed seconds, and
	/// the mail is removed. Any other result leaves the mail in place.
	/// </summary>
	public IEnumerator Coroutine_GetPlayCoin(long i_mailIndex)
	{
		mailinfo mail = FindMail(i_mailIndex);
		if (mail != null)
		{						
			WebServiceFacade<Mailbox> webFacade = new WebServiceFacade<Mailbox>();
			webFacade.Service.EShdValue = CryptoFacade._header;
			var arEncrypt = CryptoFacade.EncryptCallServiceEx<o_mailbox_playcoin_reward_d, i_mailbox_playcoin_reward_d, Mailbox>(webFacade,
				webFacade.Service.P_MAILBOX_PLAYCOIN_REWARD_D,
				webFacade.Service.BeginSP_CALL_RAW,
				webFacade.Service.EndSP_CALL_RAW,
				new i_mailbox_playcoin_reward_d()
				{
					i_user_no = Player_Info.instance.User_no,
					i_mail_no = i_mailIndex,
					i_item_string = mail.attach_item_string
				});
						
			yield return arEncrypt.coroutine;
			var output = arEncrypt.Value;

			switch(output.o_result)
			{
				case (int)WebErrorCode.SUCCESS:
					Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.Mission).SetServerSyncInfo(output.o_cur_playcoin, output.o_passed_sec);
					RemoveMailList(i_mailIndex);
					yield break;

				default:
					yield return RootScript.HandleLogicErrorWebService(output);
					break;
			}	
		}		
	}

	/// <summary>
	/// Claims hero mail at level 1. On success a HeroInfo is created for each returned character,
	/// and only those that also have a Table_Hero_Info record are shown and sent to the
	/// illustration update. After any result the mail panel list is refreshed.
	/// </summary>
	public IEnumerator Coroutine_GetHero(long i_mailIndex, long i_selectSeqNo = 0)
	{
		mailinfo mail = FindMail(i_mailIndex);
		if (mail != null)
		{			
			WebServiceFacade<Mailbox> webFacade = new WebServiceFacade<Mailbox>();
			webFacade.Service.EShdValue = CryptoFacade._header;
			var arEncrypt = CryptoFacade.EncryptCallServiceEx<o_mailbox_char_reward_d, i_mailbox_char_reward_d, Mailbox>(webFacade,
				webFacade.Service.P_MAILBOX_CHAR_REWARD_D,
				webFacade.Service.BeginSP_CALL_RAW,
				webFacade.Service.EndSP_CALL_RAW,
				new i_mailbox_char_reward_d()
				{
					i_user_no = Player_Info.instance.User_no,
					i_mail_no = i_mailIndex,
					i_seq_no = i_selectSeqNo,
					i_item_string = mail.attach_item_string
				});	
						
			yield return arEncrypt.coroutine;
			var output = arEncrypt.Value;
			
			switch(output.o_result)
			{
                case (int)WebErrorCode.INVALID_CHARACTER_REWARD:
                case (int)WebErrorCode.INVALID_PACKAGE:
                case (int)WebErrorCode.INTERNAL_ERROR:
					RemoveMailList(i_mailIndex);				
					if (PanelRoot.Contains<UIPanel_HeroInfo_Gacha_Popup>())
						PanelRoot.Hide<UIPanel_HeroInfo_Gacha_Popup>();
								
					yield return RootScript.HandleLogicErrorWebService(output);
					break;
						
                case (int)WebErrorCode.SUCCESS:
					{
						RemoveMailList(i_mailIndex);

						List<HeroInfo> heroList = new List<HeroInfo>();
						List<int> heroIndexList = new List<int>();
						for (int i = 0; i < output.o_char_info.Length; ++i)
						{
							CreateHeroDesc desc = new CreateHeroDesc();
							desc.Clear();
							desc.char_no = output.o_char_info[i].char_no;
							desc.char_index = output.o_char_info[i].char_index;
							// Heroes from this kind of mail always start at level 1, while
							// Coroutine_GetMaxLevelHero takes the level from the server.
							desc.char_level = 1;

							HeroInfo NewHeroInfo = Player_Info.instance.CreateHeroInfo(desc);
							if (NewHeroInfo != null)
							{
		                        NewHeroInfo.new_hero = true;
								NewHeroInfo.event_skill = (SecureInt)Player_Info.instance.Buff_UI_Mgr.GetEventHeroBuffSKill((int)NewHeroInfo.index);
								Record_Hero_Info recordHeroInfo = GameDatabase.FindRecord("Table_Hero_Info", (uint)output.o_char_info[i].char_index) as Record_Hero_Info;
								if (recordHeroInfo != null)
								{
									heroList.Add(NewHeroInfo);
									heroIndexList.Add(output.o_char_info[i].char_index);
								}
							}
						}
						// The gacha info popup is hidden before the result popups open, so they do
						// not stack on it.
						if (PanelRoot.Contains<UIPanel_HeroInfo_Gacha_Popup>())
							PanelRoot.Hide<UIPanel_HeroInfo_Gacha_Popup>();

						// Illustrations and quests are updated before the result popup is shown.
						yield return RootScript.StartRootCoroutine(Player_Info.instance.Coroutine_UpdateIllust(heroIndexList.ToArray()));
						yield return RootScript.StartRootCoroutine(QuestManager.instance.Coroutine_FlushQuestCreateAndUpdate());

						// Exactly one hero uses the single-hero popup. Any other count, including
						// zero, uses the multi-card popup, whose m_GachaCardList must have at
						// least as many cards as heroList.
						if (heroList.Count == 1)
						{
							UIPanel_Rooting_Hero_Popup_Show rootingHero = PanelRoot.Show<UIPanel_Rooting_Hero_Popup_Show>(); ;
							rootingHero.heroInfo = heroList[0];
						}
						else
						{
							UIPanel_Rooting_Heroes_Popup gachaPopUp = PanelRoot.Show<UIPanel_Rooting_Heroes_Popup>();
							gachaPopUp.ClearList();
							int count = 0;
							foreach (var hero in heroList)
							{
								gachaPopUp.m_GachaCardList[count].heroInfo = hero;
								++count;
							}
							gachaPopUp.SetCardActive();
						}
						break;
					}
				default:
					if (PanelRoot.Contains<UIPanel_HeroInfo_Gacha_Popup>())
						PanelRoot.Hide<UIPanel_HeroInfo_Gacha_Popup>();
					yield return RootScript.HandleLogicErrorWebService(output);
					break;
			}	
			// Every case only breaks out of the switch, so this refresh runs after success and
			// after every error.
			PanelRoot.Get<UIPanel_Mail>().RefreshMailList();	   
		}
	}
	
	/// <summary>
	/// Works like Coroutine_GetHero, but each hero's level comes from the server reply. It neither
	/// hides the gacha info popup nor refreshes the mail panel list.
	/// </summary>
	public IEnumerator Coroutine_GetMaxLevelHero(long i_mailIndex, long i_selectSeqNo = 0)
	{
		mailinfo mail = FindMail(i_mailIndex);
		if (mail != null)
		{			
			WebServiceFacade<Mailbox> webFacade = new WebServiceFacade<Mailbox>();
			webFacade.Service.EShdValue = CryptoFacade._header;
			var arEncrypt = CryptoFacade.EncryptCallServiceEx<o_mailbox_max_level_char_reward_d, i_mailbox_max_level_char_reward_d, Mailbox>(webFacade,
				webFacade.Service.P_MAILBOX_MAX_LEVEL_CHAR_REWARD_D,
				webFacade.Service.BeginSP_CALL_RAW,
				webFacade.Service.EndSP_CALL_RAW,
				new i_mailbox_max_level_char_reward_d()
				{
					i_user_no = Player_Info.instance.User_no,
					i_mail_no = i_mailIndex,
					i_seq_no = i_selectSeqNo,
					i_item_string = mail.attach_item_string
				});	
						
			yield return arEncrypt.coroutine;
			var output = arEncrypt.Value;
			
			switch(output.o_result)
			{
                case (int)WebErrorCode.INVALID_CHARACTER_REWARD:
                case (int)WebErrorCode.INVALID_PACKAGE:
                case (int)WebErrorCode.INTERNAL_ERROR:
					{
						RemoveMailList(i_mailIndex);				
						yield return RootScript.HandleLogicErrorWebService(output);
						break;
                    }

                case (int)WebErrorCode.SUCCESS:
					{
						RemoveMailList(i_mailIndex);
						
						List<HeroInfo> heroList = new List<HeroInfo>();
						List<int> heroIndexList = new List<int>();
						for (int i = 0; i < output.o_char_info.Length; ++i)
						{
                            CreateHeroDesc desc = new CreateHeroDesc();
                            desc.Clear();
                            desc.char_no = output.o_char_info[i].char_no;
                            desc.char_index = output.o_char_info[i].char_index;
                            desc.char_level = output.o_char_info[i].char_level;

                            HeroInfo NewHeroInfo = Player_Info.instance.CreateHeroInfo(desc);
							if (NewHeroInfo != null)
							{
								NewHeroInfo.new_hero = true;
								NewHeroInfo.event_skill = (SecureInt)Player_Info.instance.Buff_UI_Mgr.GetEventHeroBuffSKill((int)NewHeroInfo.index);
								Record_Hero_Info recordHeroInfo = GameDatabase.FindRecord("Table_Hero_Info", (uint)output.o_char_info[i].char_index) as Record_Hero_Info;
								if (recordHeroInfo != null)
								{
									heroList.Add(NewHeroInfo);
									heroIndexList.Add(output.o_char_info[i].char_index);
								}
							}
						}
						yield return RootScript.StartRootCoroutine(Player_Info.instance.Coroutine_UpdateIllust(heroIndexList.ToArray()));
						yield return RootScript.StartRootCoroutine(QuestManager.instance.Coroutine_FlushQuestCreateAndUpdate());


						if (heroList.Count == 1)
						{
							UIPanel_Rooting_Hero_Popup_Show rootingHero = PanelRoot.Show<UIPanel_Rooting_Hero_Popup_Show>(); ;
							rootingHero.heroInfo = heroList[0];
						}
						else
						{
							UIPanel_Rooting_Heroes_Popup gachaPopUp = PanelRoot.Show<UIPanel_Rooting_Heroes_Popup>();
							gachaPopUp.ClearList();
							int count = 0;
							foreach (var hero in heroList)
							{
								gachaPopUp.m_GachaCardList[count].heroInfo = hero;
								++count;
							}
							gachaPopUp.SetCardActive();
						}
						break;
					}
				default:
					yield return RootScript.HandleLogicErrorWebService(output);
					break;
			}	
		}		
	}

	/// <summary>
	/// Claims rune mail. On the three listed errors the mail is removed, and the list is refreshed
	/// both before and after the error handler runs. On success each made rune that has a
	/// Table_Rune_Info record is added with a count of 1, the effect plays, and then the result
	/// popup opens.
	/// </summary>
	public IEnumerator Coroutine_GetRune(long i_mailIndex, int i_seqNo = 0)
	{
		mailinfo mail = FindMail(i_mailIndex);
		if (mail != null)
		{						
			WebServiceFacade<Mailbox> webFacade = new WebServiceFacade<Mailbox>();
			webFacade.Service.EShdValue = CryptoFacade._header;
			var arEncrypt = CryptoFacade.EncryptCallServiceEx<o_mailbox_rune_reward_d, i_mailbox_rune_reward_d, Mailbox>(webFacade,
				webFacade.Service.P_MAILBOX_RUNE_REWARD_D,
				webFacade.Service.BeginSP_CALL_RAW,
				webFacade.Service.EndSP_CALL_RAW,
				new i_mailbox_rune_reward_d()
				{
					i_user_no = Player_Info.instance.User_no,
					i_mail_no = i_mailIndex,
					i_item_string = mail.attach_item_string,
					i_seq_no = i_seqNo
				});
						
			yield return arEncrypt.coroutine;
			var output = arEncrypt.Value;

			switch (output.o_result)
			{
                case (int)WebErrorCode.INVALID_RUNE_REWARD:
                case (int)WebErrorCode.INVALID_RUNE_PACKAGE:
                case (int)WebErrorCode.INTERNAL_ERROR:
					RemoveMailList(i_mailIndex);
					PanelRoot.Get<UIPanel_Mail>().RefreshMailList();
					yield return RootScript.HandleLogicErrorWebService(output);
					PanelRoot.Get<UIPanel_Mail>().RefreshMailList();
					break;
							
                case (int)WebErrorCode.SUCCESS:
					RemoveMailList(i_mailIndex);
                  
					List<RuneInfo> runeList = new List<RuneInfo>();
					for (int i = 0; i < output.made_runes.Length; ++i)
					{
						Record_Rune_Info recordRuneInfo = GameDatabase.FindRecord("Table_Rune_Info", output.made_runes[i]) as Record_Rune_Info;

						if (recordRuneInfo != null)
						{
							RuneInfo runeInfo = Player_Info.instance.AddRuneList(output.made_runes[i], 1);

							if (runeInfo != null)
							{
								runeInfo.newRune = true;
								runeList.Add(runeInfo);
							}
						}
					}

					yield return RootScript.StartRootCoroutine(PanelRoot.Get<UIPanel_Mail>().Coroutine_ShowFX());
					
					if (runeList.Count == 1)
					{												
						// The single-rune popup gets a new RuneInfo holding only the table record
						// and a count of 1, not the entry returned by AddRuneList.
						Record_Rune_Info recordRuneInfo = GameDatabase.FindRecord("Table_Rune_Info", runeList[0].Index) as Record_Rune_Info;

						RuneInfo runeInfo = null;
						if (runeInfo == null)
							runeInfo = new RuneInfo();

						runeInfo.Clear();
						runeInfo.recordRuneInfo = recordRuneInfo;
						runeInfo.count = (SecureInt)1;

						UIPanel_Rooting_Item_Popup gachaPopUp = PanelRoot.Show<UIPanel_Rooting_Item_Popup>();
						gachaPopUp.runeInfo = runeInfo;
					}
					else
					{						
						UIPanel_Rooting_Heroes_Popup gachaPopUp = PanelRoot.Show<UIPanel_Rooting_Heroes_Popup>();
						// Rune mode is set before ClearList and before the cards are filled, so
						// the multi-card popup shows runes rather than heroes.
						gachaPopUp.IsRuneMode = true;
						gachaPopUp.ClearList();
						int count = 0;
						foreach (var rune in runeList)
						{
							gachaPopUp.m_GachaCardList[count].runeInfo = rune;
							++count;
						}
						gachaPopUp.SetCardActive();
					}

					PanelRoot.Get<UIPanel_Mail>().RefreshMailList();
					break;
                default:
					yield return RootScript.HandleLogicErrorWebService(output);
					PanelRoot.Get<UIPanel_Mail>().RefreshMailList();
					break;
			}	
		}		
	}

	/// <summary>
	/// On success the shop's period data is read again before the mail is removed, so the new buff
	/// period is in place when the list next changes.
	/// </summary>
	public IEnumerator Coroutine_GetPotion(long i_mailIndex)
	{
		mailinfo mail = FindMail(i_mailIndex);
		if (mail != null)
		{						
			WebServiceFacade<Mailbox> webFacade = new WebServiceFacade<Mailbox>();
			webFacade.Service.EShdValue = CryptoFacade._header;
			var arEncrypt = CryptoFacade.EncryptCallServiceEx<o_mailbox_buff_reward_d, i_mailbox_buff_reward_d, Mailbox>(webFacade,
				webFacade.Service.P_MAILBOX_BUFF_REWARD_D,
				webFacade.Service.BeginSP_CALL_RAW,
				webFacade.Service.EndSP_CALL_RAW,
				new i_mailbox_buff_reward_d()
				{
					i_user_no = Player_Info.instance.User_no,
					i_mail_no = i_mailIndex,
					i_item_string = mail.attach_item_string
				});
						
			yield return arEncrypt.coroutine;
			var output = arEncrypt.Value;

            switch (output.o_result)
            {
                case (int)WebErrorCode.SUCCESS:

                    yield return RootScript.StartRootCoroutine(ShopManager.instance.Coroutine_ReadFuntion_Period());
                    RemoveMailList(i_mailIndex);
                    yield break;

                default:
                    yield return RootScript.HandleLogicErrorWebService(output);
                    break;
            }

        }
    }

	/// <summary>
	/// Like Coroutine_GetPotion, but after removing the mail it also runs Coroutine_MailCheck with
	/// readMailCheck, so mail newer than MaxMailNo is fetched again.
	/// </summary>
	public IEnumerator Coroutine_GetDailyGemBuff(long i_mailIndex)
	{
		mailinfo mail = FindMail(i_mailIndex);
		if (mail != null)
		{						
			WebServiceFacade<Mailbox> webFacade = new WebServiceFacade<Mailbox>();
			webFacade.Service.EShdValue = CryptoFacade._header;
			var arEncrypt = CryptoFacade.EncryptCallServiceEx<o_mailbox_dailygem_buff_reward_d, i_mailbox_dailygem_buff_reward_d, Mailbox>(webFacade,
				webFacade.Service.P_MAILBOX_DAILYGEM_BUFF_REWARD_D,
				webFacade.Service.BeginSP_CALL_RAW,
				webFacade.Service.EndSP_CALL_RAW,
				new i_mailbox_dailygem_buff_reward_d()
				{
					i_user_no = Player_Info.instance.User_no,
					i_mail_no = i_mailIndex,
					i_item_string = mail.attach_item_string
				});
						
			yield return arEncrypt.coroutine;
			var output = arEncrypt.Value;

            switch (output.o_result)
            {
                case (int)WebErrorCode.SUCCESS:

                    yield return RootScript.StartRootCoroutine(ShopManager.instance.Coroutine_ReadFuntion_Period());
                    RemoveMailList(i_mailIndex);
                    yield return RootScript.StartRootCoroutine(instance.Coroutine_MailCheck(readMailCheck: true));
                    yield break;

                default:
                    yield return RootScript.HandleLogicErrorWebService(output);
                    break;
            }

        }
    }

	/// <summary>
	/// Claims guild point mail. For a Clan attachment whose index is GuildPoint, the local guild
	/// cap is checked first, and the request is never sent if the points would overflow it.
	/// Attachments of other kinds go straight to the server.
	/// </summary>
	public IEnumerator Coroutine_GetGuildPoint(long i_mailIndex)
	{
		mailinfo mail = FindMail(i_mailIndex);
		if (mail != null)
		{
			AttachedItemJson attachItem = JsonMapper.ToObject<AttachedItemJson>(mail.attach_item_string);
			if (attachItem != null)
			{
				isSuccessGuildPoint = true;
				if ((AttachedItemJson.E_Type)attachItem.type == AttachedItemJson.E_Type.Clan
					&& (AttachedItemJson.E_GuildType)attachItem.index == AttachedItemJson.E_GuildType.GuildPoint)
				{
					if (GuildManager.instance.MyGuildInfo.IsFullGuildPoint((ulong)attachItem.amount))
					{
						PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Error.Guild.MaxGuildPoint"));
						isSuccessGuildPoint = false;
						yield break;
					}
				}

				WebServiceFacade<Mailbox> webFacade = new WebServiceFacade<Mailbox>();
				webFacade.Service.EShdValue = CryptoFacade._header;
				var arEncrypt = CryptoFacade.EncryptCallServiceEx<o_mailbox_clan_point_reward_d, i_mailbox_clan_point_reward_d, Mailbox>(webFacade,
					webFacade.Service.P_MAILBOX_CLAN_REWARD_D,
					webFacade.Service.BeginSP_CALL_RAW,
					webFacade.Service.EndSP_CALL_RAW,
					new i_mailbox_clan_point_reward_d()
					{
						i_user_no = Player_Info.instance.User_no,
						i_mail_no = i_mailIndex,
						i_item_string = mail.attach_item_string
					});

				yield return arEncrypt.coroutine;
				var output = arEncrypt.Value;
                
				switch (output.o_result)
				{
                    case (int)WebErrorCode.SUCCESS:
						// If the player is not in a guild, a successful reply changes nothing
						// locally and the mail stays in the list.
						if (GuildManager.instance.guildBaseInfo.joined_Guild)
						{
							// Example: local guild_Point 500 and o_cur_clan_point 620 give
							// guildPoint 120. Loyalty works the same way for the player's own
							// guild member entry.
							guildPoint = output.o_cur_clan_point - (ulong)GuildManager.instance.MyGuildInfo.guild_Point;					
							GuildManager.instance.MyGuildInfo.guild_Point = output.o_cur_clan_point;
							
							var guildUser = GuildManager.instance.FindGuildUser(Player_Info.instance.User_no);
							if (guildUser != null)
							{
								loyaltyPoint = output.o_cur_loyalty_point - (uint)guildUser.loyalty;					
								guildUser.loyalty = output.o_cur_loyalty_point;
							}		
										
							RemoveMailList(i_mailIndex);			
						}
						yield break;
					default:
						yield return RootScript.HandleLogicErrorWebService(output);
						break;
				}
			}
		}
	}

	/// <summary>
	/// Claims the friend invite reward for a given invite count, sent as a byte, so the count must
	/// be between 0 and 255. A null reply ends the coroutine silently. On success the count is
	/// stored, mail is fetched again, and then the message is shown.
	/// </summary>
	public IEnumerator Coroutine_FRIEND_INVITE_REWARD(int i_InviteCount)
	{
		WebServiceFacade<Mailbox> webFacade = new WebServiceFacade<Mailbox>();
		webFacade.Service.EShdValue = CryptoFacade._header;
		var async = CryptoFacade.EncryptCallServiceEx<o_mailbox_friend_invite_reward_c, i_mailbox_friend_invite_reward_c, Mailbox>(webFacade,
			webFacade.Service.P_MAILBOX_FRIEND_INVITE_REWARD_C,
			webFacade.Service.BeginSP_CALL_RAW,
			webFacade.Service.EndSP_CALL_RAW,
			new i_mailbox_friend_invite_reward_c()
			{
				i_user_no = Player_Info.instance.User_no,
				i_platform_type = Player_Info.instance.PlatformType,
				my_platform_user_id = Player_Info.instance.PlatformUserID,
				i_reward_invite_cnt = (byte)i_InviteCount
			});
		
		yield return async.coroutine;
		var output = async.Value;

		if (null == output)
			yield break;
		
		switch (output.o_result)
		{
			case (int)WebErrorCode.SUCCESS:
				CommunityManager.instance.InviteRewardCount = i_InviteCount;
				yield return RootScript.StartRootCoroutine(Coroutine_MailCheck(readMailCheck: true));
		        
				PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Shop.Mail.Invite"));
				break;
				
			default:
				yield return RootScript.HandleLogicErrorWebService(output);
				break;				
		}
	}
	
	/// <summary>
	/// Claims the review reward. On success mail is fetched again before the message. An existing
	/// comment shows its own message instead of going through the error handler.
	/// </summary>
	public IEnumerator Coroutine_P_MAILBOX_REVIEW_REWARD_C()
	{
		WebServiceFacade<Mailbox> webFacade = new WebServiceFacade<Mailbox>();
		webFacade.Service.EShdValue = CryptoFacade._header;
		var async = CryptoFacade.EncryptCallServiceEx<o_mailbox_review_reward_c, i_mailbox_review_reward_c, Mailbox>(webFacade,
			webFacade.Service.P_MAILBOX_REVIEW_REWARD_C,
			webFacade.Service.BeginSP_CALL_RAW,
			webFacade.Service.EndSP_CALL_RAW,
			new i_mailbox_review_reward_c()
			{
				i_user_no = Player_Info.instance.User_no
			});
		
		yield return async.coroutine;
		var output = async.Value;

		if (null == output)
			yield break;
		
		switch (output.o_result)
		{
			case (int)WebErrorCode.SUCCESS:
			{
				yield return RootScript.StartRootCoroutine(Coroutine_MailCheck(readMailCheck: true));
		        PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.Epilogue.Get.NotReward"));
				break;
			}							
			case (int)WebErrorCode.USER_EPILOGUE_COMMENT_ALREADY_EXIST:
			{
				PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.Epilogue.AlreadyGet"));
				break;
			}
			
			default:
				yield return RootScript.HandleLogicErrorWebService(output);
				break;				
		}
	}
	
	/// <summary>
	/// Success and insufficient gemstones both end without any local change. Only other codes reach
	/// the shared error handler.
	/// </summary>
	public IEnumerator Coroutine_P_MAILBOX_DAILYGEM_REWARD_C(int i_type, int i_value)
	{
		WebServiceFacade<Mailbox> webFacade = new WebServiceFacade<Mailbox>();
		webFacade.Service.EShdValue = CryptoFacade._header;
		var async = CryptoFacade.EncryptCallServiceEx<o_mailbox_dailygem_reward_c, i_mailbox_dailygem_reward_c, Mailbox>(webFacade,
			webFacade.Service.P_MAILBOX_DAILYGEM_REWARD_C,
			webFacade.Service.BeginSP_CALL_RAW,
			webFacade.Service.EndSP_CALL_RAW,
			new i_mailbox_dailygem_reward_c()
			{
				i_user_no = Player_Info.instance.User_no,
				i_type = i_type,
				i_value = i_value
			});
		
		yield return async.coroutine;
		var output = async.Value;

		if (null == output)
			yield break;
		
		switch (output.o_result)
		{
			case (int)WebErrorCode.SUCCESS:
			{
				break;
			}
			case (int)WebErrorCode.CURRENCY_GEMSTONE_INSUFFICIENT:
			{
				break;
			}
			
			default:
				yield return RootScript.HandleLogicErrorWebService(output);
				break;				
		}		
	}
	
	/// <summary>
	/// Resets the level extension points through a mail, sending the current level as a short. On
	/// success the extension info is cleared and its three point totals are set from the reply
	/// before the mail is removed and hero stats are recalculated.
	/// </summary>
	public IEnumerator Coroutine_P_MAILBOX_USER_LEVEL_POINT_RESET_D(long i_mailIndex)
	{
		mailinfo mail = FindMail(i_mailIndex);
		if (mail != null)
		{			
			WebServiceFacade<Mailbox> webFacade = new WebServiceFacade<Mailbox>();
			webFacade.Service.EShdValue = CryptoFacade._header;
			var async = CryptoFacade.EncryptCallServiceEx<o_mailbox_user_level_point_reset_d, i_mailbox_user_level_point_reset_d, Mailbox>(webFacade,
				webFacade.Service.P_MAILBOX_USER_LEVEL_POINT_RESET_D,
				webFacade.Service.BeginSP_CALL_RAW,
				webFacade.Service.EndSP_CALL_RAW,
				new i_mailbox_user_level_point_reset_d()
				{
					i_user_no = Player_Info.instance.User_no,
                    i_user_level = (short)Player_Info.instance.Lv,
					i_mail_no = i_mailIndex,
					i_item_string = mail.attach_item_string
				});
							
			yield return async.coroutine;
			var output = async.Value;

			if (null == output)
				yield break;
		
			switch (output.o_result)
			{
				case (int)WebErrorCode.SUCCESS:
					{
                        // Clear runs first so that every field except the three point totals
                        // returns to its cleared state.
                        Player_Info.instance.UserLvExtensionInfo.Clear();
                        Player_Info.instance.UserLvExtensionInfo.own_BluePoint = (SecureInt)output.o_cur_blue_point;
                        Player_Info.instance.UserLvExtensionInfo.own_GreenPoint = (SecureInt)output.o_cur_green_point;
                        Player_Info.instance.UserLvExtensionInfo.own_RedPoint = (SecureInt)output.o_cur_red_point;
					

						RemoveMailList(i_mailIndex);
						// Hero stats are recalculated from the new point totals before the
						// confirmation message is shown.
						yield return RootScript.StartRootCoroutine(Player_Info.instance.Coroutine_Update_HerosFormula_ExtensionStatus());
						string msg = LocaleString.Find("Shop.BuyUserLvExtensionResetOk");
						PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(msg);
						PanelRoot.Get<UIPanel_Mail>().RefreshMailList();
						yield break;
					}
				default:
					PanelRoot.Get<UIPanel_Mail>().RefreshMailList();
					yield return RootScript.HandleLogicErrorWebService(output);
					break;				
			}
		}
	}
	
	/// <summary>
	/// Renames the player through a nickname change mail. useTouch(true) is called when the mail is
	/// missing, when no reply arrives, and on unlisted error codes. namechangeok tells the caller
	/// whether the rename happened.
	/// </summary>
	public IEnumerator Coroutine_P_MAILBOX_UPDATE_NICKNAME_D(long mailIndex, string userName)
	{
		namechangeok = false;
		mailinfo mail = FindMail(mailIndex);
		if (mail != null)
		{			
			WebServiceFacade<Mailbox> webFacade = new WebServiceFacade<Mailbox>();
			webFacade.Service.EShdValue = CryptoFacade._header;
			var async = CryptoFacade.EncryptCallServiceEx<o_mailbox_update_nickname_d, i_mailbox_update_nickname_d, Mailbox>(webFacade,
				webFacade.Service.P_MAILBOX_UPDATE_NICKNAME_D,
				webFacade.Service.BeginSP_CALL_RAW,
				webFacade.Service.EndSP_CALL_RAW,
				new i_mailbox_update_nickname_d()
				{
					i_user_no = Player_Info.instance.User_no,
					i_nick_name = userName,
					i_mail_no = mailIndex,
					i_item_string = mail.attach_item_string
				});
							
			yield return async.coroutine;
			var output = async.Value;

			if (null == output)
            {
                Player_Info.instance.useTouch(true);
				yield break;
            }

			switch (output.o_result)
			{
				case (int)WebErrorCode.SUCCESS:
				{
                    RemoveMailList(mailIndex);
					// The player's own guild member entry is updated as well, so guild views show
					// the new name.
					GuildUserinfo myUserInfo = GuildManager.instance.FindGuildUser(Player_Info.instance.User_no);
					if (myUserInfo != null)
					{
						myUserInfo.nick_name = userName;
					}
					Player_Info.instance.NicName = userName;
					PanelRoot.Get<UIPanel_Mail>().RefreshMailList();
					namechangeok = true;
					yield break;
				}

				case (int)WebErrorCode.USER_NAME_DUPLICATE_MY_NAME:
				{
			        PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.NameChange.NameDuplicateMyName"));
					yield break;
				}
				
				case (int)WebErrorCode.USER_NAME_DUPLICATE:
				{
			        PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.NameChange.NameDuplication"));
					yield break;
				}
				
				case (int)WebErrorCode.INAPPROPRIATE_NAME:
				{
			        // The message key is built from the numeric value of INAPPROPRIATE_NAME
			        // appended to the server error prefix.
			        PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Error.Server." + (int)WebErrorCode.INAPPROPRIATE_NAME));
					yield break;
				}

				default:
					Debug.Log(output.o_result);
					Player_Info.instance.useTouch(true);
					PanelRoot.Get<UIPanel_Mail>().RefreshMailList();
					yield return RootScript.HandleLogicErrorWebService(output);
					break;				
			}
		}
		else
		{
			Player_Info.instance.useTouch(true);
		}
		yield break;
	}
    #endregion
}
