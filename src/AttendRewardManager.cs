/*
 * Tracks a daily attendance reward and three attendance events, and claims each one from the
 * server in coroutines. Coroutine_AttendRewardCheck skips the daily claim when attendRewardDate
 * falls on today; otherwise the claim sends the next count and stores the count the server
 * returns. Each event has an EventAttendInfo slot, filled by Coroutine_ReadAttendEventTable or
 * SetAttendInfo. Its request coroutine sends nothing until that slot holds an active element. A
 * successful claim of either kind refreshes mail before it opens its reward panel.
 */
using System;
using System.Collections;
using UnityEngine;

public class AttendRewardManager
{
	/// <summary>
	/// There is one slot per eAttendEvent value, sized to eMax. The elements are structs, so writes
	/// through m_AttendInfo[i].field change the slot itself, while copying a slot into a local only
	/// takes a snapshot.
	/// </summary>
	private AttendRewardManager.EventAttendInfo[] m_AttendInfo = new AttendRewardManager.EventAttendInfo[3];

	private static AttendRewardManager _instance = null;

	/// <summary>
	/// Set once the daily reward is known to be claimed for today, which makes
	/// Coroutine_AttendRewardCheck do nothing; ClearAttendInfo and Initialize reset it.
	/// </summary>
	private bool attendRewarded;

	public byte attendCount;

	public attendElem[] AttendElemList;

	public AttendRewardManager()
	{
		// The instance getter relies on this assignment to register the object it creates, and any
		// later construction replaces the shared instance.
		AttendRewardManager._instance = this;
	}

	public static AttendRewardManager instance
	{
		get
		{
			if (AttendRewardManager._instance == null)
			{
				new AttendRewardManager();
			}
			return AttendRewardManager._instance;
		}
	}

	public DateTime attendRewardDate { get; set; }

	public int AttendPage
	{
		get
		{
			// Pages hold 28 days each: a count of 28 gives 27/28 = page 0, 29 gives 28/28 = page
			// 1, and a count of 0 gives -1/28, which integer division truncates to page 0.
			return (this.attendCount - 1) / 28;
		}
	}

	public AttendRewardManager.EventAttendInfo GetEvnetAttendInfo(AttendRewardManager.eAttendEvent i_Type)
	{
		return this.m_AttendInfo[(int)i_Type];
	}

	public void ClearAttendInfo()
	{
		this.attendRewarded = false;
		// An empty array rather than null lets the Length check in Coroutine_ReadAttendEventTable
		// end early when the server returns nothing.
		this.AttendElemList = new attendElem[0];
		for (int i = 0; i < 3; i++)
		{
			// Calling clear on the array element itself, not on a copy, resets the stored slot.
			this.m_AttendInfo[i].clear();
		}
	}

	public void SetAttendInfo(AttendRewardManager.EventAttendInfo i_AttendInfo, AttendRewardManager.eAttendEvent i_Type)
	{
		this.m_AttendInfo[(int)i_Type].attendDate = i_AttendInfo.attendDate;
		this.m_AttendInfo[(int)i_Type].attendEventCount = i_AttendInfo.attendEventCount;
		this.m_AttendInfo[(int)i_Type].attendEventKey = i_AttendInfo.attendEventKey;
		this.m_AttendInfo[(int)i_Type].AttendElem = i_AttendInfo.AttendElem;
		this.m_AttendInfo[(int)i_Type].IsAttendRewarded = i_AttendInfo.IsAttendRewarded;
	}

	public void Initialize()
	{
		this.attendRewarded = false;
		this.AttendElemList = new attendElem[0];
		for (int i = 0; i < 3; i++)
		{
			this.m_AttendInfo[i].clear();
		}
	}

	public bool InnerMonth(int i_Index)
	{
		// For page 1 the range is 29 to 56 inclusive.
		int firstIndex = 28 * this.AttendPage + 1;
		int lastIndex = 28 * (this.AttendPage + 1);
		return firstIndex <= i_Index && lastIndex >= i_Index;
	}

	public int IndexToDay(int i_Index)
	{
		// With attendCount 30 (page 1), index 31 becomes day 3.
		return i_Index - this.AttendPage * 28;
	}

	public bool IsAttendEvent(AttendRewardManager.eAttendEvent i_Type)
	{
		return this.m_AttendInfo[(int)i_Type].AttendElem != null && this.m_AttendInfo[(int)i_Type].AttendElem.is_active;
	}

	public bool IsAttendEventPayment(AttendRewardManager.eAttendEvent i_Type, int attendCount)
	{
		// With a slot count of 3, days 1 to 3 count as attended and day 4 does not;
		// IsAttendEventCurrentDay below is true only for day 3.
		return attendCount <= this.m_AttendInfo[(int)i_Type].attendEventCount;
	}

	public bool IsAttendEventCurrentDay(AttendRewardManager.eAttendEvent i_Type, int attendCount)
	{
		return attendCount == this.m_AttendInfo[(int)i_Type].attendEventCount;
	}

	public IEnumerator Coroutine_AttendRewardCheck()
	{
		if (!this.attendRewarded)
		{
			// Only calendar dates are compared, so any time earlier today counts; an unset
			// attendRewardDate holds DateTime.MinValue and so sends the claim.
			DateTime dateAttendReward = this.attendRewardDate.Date;
			DateTime dateNow = DateTime.Now.Date;
			if (DateTime.Compare(dateAttendReward, dateNow) == 0)
			{
				this.attendRewarded = true;
			}
			else
			{
				yield return RootScript.StartRootCoroutine(this.Coroutine_AttendRewardRequest());
			}
		}
		yield break;
	}

	private IEnumerator Coroutine_AttendRewardRequest()
	{
		WebServiceFacade<Mailbox> webFacade = new WebServiceFacade<Mailbox>();
		// The cast to byte wraps in an unchecked context, so a count of 255 would send 0.
		byte request_attend_count = (byte)(this.attendCount + 1);
		CryptoFacade.serviceMethod<o_mailbox_attend_reward_c, i_mailbox_attend_reward_c> beginFunc = new CryptoFacade.serviceMethod<o_mailbox_attend_reward_c, i_mailbox_attend_reward_c>(webFacade.Service.P_MAILBOX_EVENT_ATTEND_REWARD_C);
		CryptoFacade.encryptServiceMethod beginSPCallRawFunc = new CryptoFacade.encryptServiceMethod(webFacade.Service.BeginSP_CALL_RAW);
		CryptoFacade.encryptServiceMethodEnd endSPCallRawFunc = new CryptoFacade.encryptServiceMethodEnd(webFacade.Service.EndSP_CALL_RAW);
		i_mailbox_attend_reward_c input = new i_mailbox_attend_reward_c();
		input.i_user_no = Player_Info.instance.User_no;
		input.i_attend_count = request_attend_count;
		CoroutineExention.Coroutine<o_mailbox_attend_reward_c> arEncrypt = CryptoFacade.EncryptCallServiceEx<o_mailbox_attend_reward_c, i_mailbox_attend_reward_c, Mailbox>(webFacade, beginFunc, beginSPCallRawFunc, endSPCallRawFunc, input);
		yield return arEncrypt.coroutine;
		o_mailbox_attend_reward_c output = arEncrypt.Value;
		// On any nonzero result the count and the flag stay unchanged, so a later check requests
		// again. Code 220810003 ends quietly, and every other code goes to the shared error
		// handler.
		if (output.o_result != 0)
		{
			int logicResult = output.o_result;
			if (logicResult != 220810003)
			{
				yield return RootScript.HandleLogicErrorWebService<o_mailbox_attend_reward_c>(output);
			}
			yield break;
		}
		this.attendRewarded = true;
		this.attendCount = output.o_attended_cnt;
		// Mail is refreshed to completion before the reward panel opens.
		yield return RootScript.StartRootCoroutine(MailManager.instance.Coroutine_MailCheck(true, false, false));
		PanelRoot.Show<UIPanel_AttendRewardLoginEvent>(null).Open(UIPanel_AttendRewardLoginEvent.E_OPEN_TYPE.Receive);
		yield break;
	}

	public IEnumerator Coroutine_ReadAttendEventTable()
	{
		WebServiceFacade<Mailbox> webFacade = new WebServiceFacade<Mailbox>();
		IAsyncResult arAsyncResult = webFacade.Service.BeginReadSpecialAttendEventTable(null, null);
		yield return RootScript.WaitWebService(arAsyncResult);
		o_ReadSpecialAttendEventInfo ReturnValue = null;
		try
		{
			ReturnValue = webFacade.Service.EndReadSpecialAttendEventTable(arAsyncResult);
		}
		catch (Exception ex)
		{
			// A failed read is logged and ends the coroutine, leaving the element list and the
			// slots as they were.
			Debug.LogError(string.Format("EndReadSpecialAttendEventTable ex : {0} ", ex.Message));
			yield break;
		}
		if (ReturnValue != null)
		{
			this.AttendElemList = ReturnValue.attendElemList;
		}
		if (this.AttendElemList.Length == 0)
		{
			yield break;
		}
		// Walks the list until its end or the first null entry. Every DD element goes to slot 0,
		// so the last one wins. An RA or RN element is taken only when the player's status count
		// under the same code is nonzero and equals its event_key. Slots that nothing matches keep
		// their earlier elements.
		for (int iArrCount = 0; iArrCount < this.AttendElemList.Length; iArrCount++)
		{
			if (this.AttendElemList[iArrCount] == null)
			{
				break;
			}
			if (this.AttendElemList[iArrCount].reward_type == "DD")
			{
				this.m_AttendInfo[0].AttendElem = this.AttendElemList[iArrCount];
			}
			else
			{
				if (this.AttendElemList[iArrCount].reward_type == "RA")
				{
					int iKey = (int)Player_Info.instance.UserLvExtensionInfo.FindStatusCount("RA");
					if (iKey != 0 && this.AttendElemList[iArrCount].event_key == iKey)
					{
						this.m_AttendInfo[1].AttendElem = this.AttendElemList[iArrCount];
						continue;
					}
				}
				if (this.AttendElemList[iArrCount].reward_type == "RN")
				{
					int iKey = (int)Player_Info.instance.UserLvExtensionInfo.FindStatusCount("RN");
					if (iKey != 0 && this.AttendElemList[iArrCount].event_key == iKey)
					{
						this.m_AttendInfo[2].AttendElem = this.AttendElemList[iArrCount];
					}
				}
			}
		}
		yield break;
	}

	/// <summary>
	/// Checks the DD slot in this order: no element clears it; already rewarded or attended today
	/// stops; an inactive element clears it; a new event_key restarts the count at 0; a count that
	/// has reached the number of attend_infos stops. Only after all of these is the claim sent.
	/// </summary>
	public IEnumerator Coroutine_AttendEventRequest_DD()
	{
		AttendRewardManager.EventAttendInfo Info = this.m_AttendInfo[0];
		if (Info.AttendElem == null)
		{
			this.m_AttendInfo[0].clear();
			yield break;
		}
		if (Info.IsAttendRewarded)
		{
			yield break;
		}
		DateTime dateNow = DateTime.Now.Date;
		if (DateTime.Compare(Info.attendDate.Date, dateNow) == 0)
		{
			yield break;
		}
		if (!Info.AttendElem.is_active)
		{
			this.m_AttendInfo[0].clear();
			yield break;
		}
		if (Info.attendEventKey != Info.AttendElem.event_key)
		{
			this.m_AttendInfo[0].attendEventCount = 0;
			this.m_AttendInfo[0].attendEventKey = Info.AttendElem.event_key;
			// Re-reads the slot because Info is a copy that still holds the old count and key.
			Info = this.m_AttendInfo[0];
		}
		// With 7 attend_infos, a count of 7 means every day is claimed, and a count of 3 sends a
		// claim for day 4.
		if (Info.attendEventCount >= Info.AttendElem.attend_infos.Length)
		{
			yield break;
		}
		yield return RootScript.StartRootCoroutine(this.Coroutine_P_MAILBOX_ATTEND_EVENT_REWARD_C("DD", Info.attendEventKey, Info.attendEventCount));
		yield break;
	}

	/// <summary>
	/// Same gates as Coroutine_AttendEventRequest_DD, applied to slot 1 and claiming with type RA.
	/// </summary>
	public IEnumerator Coroutine_SpecialAttendEventRequest()
	{
		AttendRewardManager.EventAttendInfo Info = this.m_AttendInfo[1];
		if (Info.AttendElem == null)
		{
			this.m_AttendInfo[1].clear();
			yield break;
		}
		if (Info.IsAttendRewarded)
		{
			yield break;
		}
		DateTime dateNow = DateTime.Now.Date;
		if (DateTime.Compare(Info.attendDate.Date, dateNow) == 0)
		{
			yield break;
		}
		if (!Info.AttendElem.is_active)
		{
			this.m_AttendInfo[1].clear();
			yield break;
		}
		if (Info.attendEventKey != Info.AttendElem.event_key)
		{
			this.m_AttendInfo[1].attendEventCount = 0;
			this.m_AttendInfo[1].attendEventKey = Info.AttendElem.event_key;
			Info = this.m_AttendInfo[1];
		}
		if (Info.attendEventCount >= Info.AttendElem.attend_infos.Length)
		{
			yield break;
		}
		yield return RootScript.StartRootCoroutine(this.Coroutine_P_MAILBOX_ATTEND_EVENT_REWARD_C("RA", Info.attendEventKey, Info.attendEventCount));
		yield break;
	}

	/// <summary>
	/// Same gates, applied to slot 2 and claiming with type RN.
	/// </summary>
	public IEnumerator Coroutine_NewUserAttendEventRequest()
	{
		AttendRewardManager.EventAttendInfo Info = this.m_AttendInfo[2];
		if (Info.AttendElem == null)
		{
			this.m_AttendInfo[2].clear();
			yield break;
		}
		if (Info.IsAttendRewarded)
		{
			yield break;
		}
		DateTime dateNow = DateTime.Now.Date;
		if (DateTime.Compare(Info.attendDate.Date, dateNow) == 0)
		{
			yield break;
		}
		if (!Info.AttendElem.is_active)
		{
			this.m_AttendInfo[2].clear();
			yield break;
		}
		if (Info.attendEventKey != Info.AttendElem.event_key)
		{
			this.m_AttendInfo[2].attendEventCount = 0;
			this.m_AttendInfo[2].attendEventKey = Info.AttendElem.event_key;
			Info = this.m_AttendInfo[2];
		}
		if (Info.attendEventCount >= Info.AttendElem.attend_infos.Length)
		{
			yield break;
		}
		yield return RootScript.StartRootCoroutine(this.Coroutine_P_MAILBOX_ATTEND_EVENT_REWARD_C("RN", Info.attendEventKey, Info.attendEventCount));
		yield break;
	}

	/// <summary>
	/// Sends one event claim for day count + 1. On success it stores the rewarded flag and the
	/// server count in the slot matching i_RewardType, then shows that event's panel; a type other
	/// than DD, RA or RN updates no slot.
	/// </summary>
	private IEnumerator Coroutine_P_MAILBOX_ATTEND_EVENT_REWARD_C(string i_RewardType, long i_attendEventEventKey, int i_AttendEventCount)
	{
		WebServiceFacade<Mailbox> webFacade = new WebServiceFacade<Mailbox>();
		CryptoFacade.serviceMethod<o_mailbox_attend_event_reward_c, i_mailbox_attend_event_reward_c> beginFunc = new CryptoFacade.serviceMethod<o_mailbox_attend_event_reward_c, i_mailbox_attend_event_reward_c>(webFacade.Service.P_MAILBOX_ATTEND_EVENT_REWARD_C);
		CryptoFacade.encryptServiceMethod beginSPCallRawFunc = new CryptoFacade.encryptServiceMethod(webFacade.Service.BeginSP_CALL_RAW);
		CryptoFacade.encryptServiceMethodEnd endSPCallRawFunc = new CryptoFacade.encryptServiceMethodEnd(webFacade.Service.EndSP_CALL_RAW);
		i_mailbox_attend_event_reward_c input = new i_mailbox_attend_event_reward_c();
		input.i_user_no = Player_Info.instance.User_no;
		input.i_attend_count = (byte)(i_AttendEventCount + 1);
		input.i_event_key = i_attendEventEventKey;
		input.i_reward_type = i_RewardType;
		CoroutineExention.Coroutine<o_mailbox_attend_event_reward_c> arEncrypt = CryptoFacade.EncryptCallServiceEx<o_mailbox_attend_event_reward_c, i_mailbox_attend_event_reward_c, Mailbox>(webFacade, beginFunc, beginSPCallRawFunc, endSPCallRawFunc, input);
		yield return arEncrypt.coroutine;
		o_mailbox_attend_event_reward_c output = arEncrypt.Value;
		if (output.o_result != 0)
		{
			int logicResult = output.o_result;
			// The listed codes end without the shared error handler; in every error case the slot
			// is left as it was, so a later call can retry.
			switch (logicResult)
			{
			case 104160001:
			case 221350003:
			case 221350004:
			case 221350005:
			case 221350006:
				break;
			default:
				yield return RootScript.HandleLogicErrorWebService<o_mailbox_attend_event_reward_c>(output);
				break;
			}
			yield break;
		}
		yield return RootScript.StartRootCoroutine(MailManager.instance.Coroutine_MailCheck(true, false, false));
		if ("DD" == i_RewardType)
		{
			this.m_AttendInfo[0].IsAttendRewarded = true;
			this.m_AttendInfo[0].attendEventCount = output.o_attended_cnt;
			PanelRoot.Show<UIPanel_AttendEventReward>(null);
			yield break;
		}
		if ("RA" == i_RewardType)
		{
			this.m_AttendInfo[1].IsAttendRewarded = true;
			this.m_AttendInfo[1].attendEventCount = output.o_attended_cnt;
			PanelRoot.Show<UIPanel_SpecialAttendEventReward>(null);
			yield break;
		}
		if ("RN" == i_RewardType)
		{
			this.m_AttendInfo[2].IsAttendRewarded = true;
			this.m_AttendInfo[2].attendEventCount = output.o_attended_cnt;
			PanelRoot.Show<UIPanel_NewUserAttendEventReward>(null);
		}
		yield break;
	}

	/// <summary>
	/// The values double as m_AttendInfo indexes, and eMax equals the slot count.
	/// </summary>
	public enum eAttendEvent
	{
		eAttendEvent_DD,
		eAttendEvent_RA,
		eAttendEvent_RN,
		eMax
	}

	public struct EventAttendInfo
	{
		/// <summary>
		/// DateTime.MinValue never falls on today, so a cleared slot passes the attended-today
		/// gate.
		/// </summary>
		public void clear()
		{
			this.attendDate = DateTime.MinValue;
			this.attendEventCount = 0;
			this.attendEventKey = 0L;
			this.AttendElem = null;
			this.IsAttendRewarded = false;
		}

		public DateTime attendDate;

		public int attendEventCount;

		public long attendEventKey;

		public attendElem AttendElem;

		public bool IsAttendRewarded;
	}
}
