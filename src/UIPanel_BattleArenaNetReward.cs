/*
 * Info panel for the networked arena. In normal arena mode it shows friend, weekly reward and
 * restricted-hero tabs; in league mode it shows total ranking, friend ranking and ranking-reward
 * tabs plus a claim button. Awake registers the panel and picks the tabs, title and notice by
 * ArenaNetManager mode, and Start fetches block data and builds the restricted hero list. Each
 * radio handler shows one list root, hides the other five and starts a refresh coroutine. That
 * coroutine clears the draggable panel and rebuilds it, and a per-row callback fills each item
 * from a shared list by index.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using GameKernel;
using Schema;

[UIPanelPrefab("Prefabs/UI/ArenaNet/Panel_BattleArenaNetReward", "Anchor_Center")]
public class UIPanel_BattleArenaNetReward : MonoBehaviour
{
	//==================================================
	//		Variables
	//==================================================
	[SerializeField]
	private UILabel m_Label_Title;
	[SerializeField]
	private UILabel m_Label_Notice;

	// 친구 탭
	[SerializeField]
	private GameObject	m_FriendList;						// 친구 탭
	[SerializeField]
	private GameObject	m_RewardList;						// 보상 탭
	[SerializeField]
	private GameObject	m_LimitList;						// 사용제한 탭
	[SerializeField]
	private GameObject	m_LeagueTotalRankingList;
	[SerializeField]
	private GameObject	m_LeagueFriendRankingList;
	[SerializeField]
	private GameObject	m_LeagueRewardList;

	[SerializeField]
	private GameObject	m_TabRoot;							// 탭 전체(길드, 리그 공용)
	[SerializeField]
	private GameObject	m_TabRoot_League;					// 리그 전용 탭

	/// <summary>
	/// Each list has the same trio: the UIPanel whose widgetsAreStatic flag is lifted during a
	/// rebuild, the draggable panel that creates the rows, and the grid repositioned afterward.
	/// </summary>
	[SerializeField]
	private UIPanel				m_Panel_Friend;
	[SerializeField]
	private UIDraggablePanel2	m_DragPanel_Friend;
	[SerializeField]
	private UIGrid				m_Grid_Friend;

	[SerializeField]
	private UIPanel				m_Panel_Reward;
	[SerializeField]
	private UIDraggablePanel2	m_DragPanel_Reward;
	[SerializeField]
	private UIGrid				m_Grid_Reward;

	[SerializeField]
	private UIPanel				m_Panel_Limit;
	[SerializeField]
	private UIDraggablePanel2	m_DragPanel_Limit;
	[SerializeField]
	private UIGrid				m_Grid_Limit;

	/// <summary>
	/// Row for the player's own league ranking; it is shown only when the ranking manager holds
	/// that record.
	/// </summary>
	[SerializeField]
	private UIItem_TotalRanking	MyRanking;

	[SerializeField]
	private UIPanel				m_Panel_LeagueTotalRanking;
	[SerializeField]
	private UIDraggablePanel2	m_DragPanel_LeagueTotalRanking;
	[SerializeField]
	private UIGrid				m_Grid_LeagueTotalRanking;

	[SerializeField]
	private UIPanel				m_Panel_LeagueFriendRanking;
	[SerializeField]
	private UIDraggablePanel2	m_DragPanel_LeagueFriendRanking;
	[SerializeField]
	private UIGrid				m_Grid_LeagueFriendRanking;

	[SerializeField]
	private UIPanel				m_Panel_LeagueReward;
	[SerializeField]
	private UIDraggablePanel2	m_DragPanel_LeagueReward;
	[SerializeField]
	private UIGrid				m_Grid_LeagueReward;

	[SerializeField]
	private UIButton Button_GetReward;

	public UICheckbox Radio_LeagueTotalRanking;
	public UICheckbox Radio_LeagueFriendRanking;

	/// <summary>
	/// Snapshot of the friend dictionary's values, sorted by FriendLoginTimeComparer. Rows index
	/// into it, so it must be rebuilt before the friend list is initialised.
	/// </summary>
	private List<FriendInfo>			m_FriendInfoList;
	/// <summary>
	/// Restricted heroes, filled by Start and read by the limit tab; it stays empty until Start's
	/// server request finishes.
	/// </summary>
	private List<HeroInfo>				m_HeroLimit = new List<HeroInfo>();

	//==================================================
	//		Unity Functions
	//==================================================
	public void Awake()
	{
		PanelRoot.Register<UIPanel_BattleArenaNetReward>(this);

		// ArenaNet shows the shared tabs, and ArenaNetLeague shows the league tabs and the claim
		// button. Any other mode leaves all three hidden and the labels unchanged, since the
		// switch has no default.
		m_TabRoot.SetActive( ArenaNetManager.instance.Mode == ArenaNetManager.eMode.ArenaNet);
		m_TabRoot_League.SetActive( ArenaNetManager.instance.Mode == ArenaNetManager.eMode.ArenaNetLeague);
		Button_GetReward.gameObject.SetActive(ArenaNetManager.instance.Mode == ArenaNetManager.eMode.ArenaNetLeague);

		switch (ArenaNetManager.instance.Mode)
		{
		case ArenaNetManager.eMode.ArenaNet:
			m_Label_Title.text	= LocaleString.Find("Arena.Net.BattleArenaNet");
			m_Label_Notice.text = LocaleString.Find("Arena.Net.Notice");
			break;
		case ArenaNetManager.eMode.ArenaNetLeague:
			m_Label_Title.text	= LocaleString.Find("Arena.Net.BattleArenaNetLeague");
			m_Label_Notice.text = LocaleString.Find("Arena.Net.League.Notice");
			if(Button_GetReward.gameObject.activeSelf)
			{
				// The claim button is enabled only when the previous league rank point is
				// positive, so a value of 0 or less leaves it disabled.
				if(Player_Info.instance.Pvp_League_Prev_Rank_Point <= 0)
					Button_GetReward.isEnabled = false;
				else
					Button_GetReward.isEnabled = true;
			}
			break;
		}
	}

	IEnumerator Start()
	{
		// Waits for the blocked-character request to complete so the restriction check in the loop
		// below runs after it.
		yield return StartCoroutine(ArenaNetManager.instance.Coroutine_P_GET_PVP_BLOCK_CHAR_INFO());
		m_HeroLimit.Clear();
		for (int i = 0; i < Player_Info.instance.HeroBookList.Count; i++)
		{
			HeroInfo heroinfo = Player_Info.instance.HeroBookList[i];
			
			// A new hero is built from each book entry's index and marked owned, and only those
			// for which IsHeroLimit returns true are kept.
			HeroInfo limitHero = Player_Info.instance.CreateHero_ByIndex(heroinfo.index, 0);
			limitHero.owned = true;
			// 제한 영웅
			if (ArenaNetManager.instance.IsHeroLimit(heroinfo.index))
				m_HeroLimit.Add(limitHero);
		}
	}

	//==================================================
	//		Custom Functions
	//==================================================
	// 친구목록 갱신
	private IEnumerator Coroutine_RefreshFriendList()
	{
		// Copies the friend dictionary's values into a list so rows can be addressed by index
		// after sorting.
		m_FriendInfoList = new List<FriendInfo>(CommunityManager.instance.FriendInfoList.Values);

		// Removal and rebuild run after this sort so that the row indices map to the sorted order.
		m_FriendInfoList.Sort(new FriendLoginTimeComparer());

		// 접굿 삭제
		yield return StartCoroutine(Coroutine_DeleteFriendList());

		// 접굿 추가
		yield return StartCoroutine(Coroutine_AddFriendList());
	}

	#region 친구목록 관련
	// 접굿 추가
	private IEnumerator Coroutine_AddFriendList()
	{
		// Saves the static flag and clears it so the panel redraws while rows are created and
		// moved; the saved value is restored at the end.
		bool widgetsAreStatic = m_Panel_Friend.widgetsAreStatic;
		m_Panel_Friend.widgetsAreStatic = false;

		// The row count comes from the friend dictionary, the same source as the list copied just
		// before, so the indices passed to UpdateItem_FriendList fit the sorted list.
		yield return StartCoroutine(m_DragPanel_Friend.Coroutine_Init(CommunityManager.instance.FriendInfoList.Values.Count, UpdateItem_FriendList, new WaitForEndOfFrame()));
		// Also waits frame by frame until the draggable panel reports InitComplete, so the reset
		// and reposition below run only on a fully built list.
		while (m_DragPanel_Friend.InitComplete == false)
			yield return new WaitForEndOfFrame();

		// The scroll goes back to the start, the grid lays out the new rows and the panel is
		// refreshed, in that order.
		m_DragPanel_Friend.ResetPosition();
		m_Grid_Friend.Reposition();
		m_Panel_Friend.Refresh();

		m_Panel_Friend.widgetsAreStatic = widgetsAreStatic;
	}

	// 접굿 삭제
	private IEnumerator Coroutine_DeleteFriendList()
	{
		// Kept as a coroutine so the refresh can yield on it like the add step; it finishes in the
		// same frame.
		m_DragPanel_Friend.RemoveAll();
		yield break;
	}

	// 접굿 갱신
	private void UpdateItem_FriendList(UIListItem item, int index)
	{
		// Called by the draggable panel for each row index; a row without the friend item
		// component is left unchanged.
		UIItem_ArenaNet_Friend uiItem = item.Target.GetComponent<UIItem_ArenaNet_Friend>();
		if (uiItem == null)
			return;

		uiItem.friendInfo = m_FriendInfoList[index];
	}
	#endregion

	#region 보상 목록 관련
	// 보상
	private IEnumerator Coroutine_RefreshRewardList()
	{		
		// 목록 삭제
		yield return StartCoroutine(Coroutine_DeleteRewardList());

		// 목록 추가
		yield return StartCoroutine(Coroutine_AddRewardList());
	}

	// 보상 추가
	private IEnumerator Coroutine_AddRewardList()
	{
		bool widgetsAreStatic = m_Panel_Reward.widgetsAreStatic;
		m_Panel_Reward.widgetsAreStatic = false;
			
		var table = GameKernel.GameDatabase.FindTable("Table_Arena_Net_WeeklyReward");
		if (table == null)
			yield break;

		// One row per record in the weekly reward table; with no table, the list stays empty after
		// the earlier removal.
		yield return StartCoroutine(m_DragPanel_Reward.Coroutine_Init(table.Values.Count, UpdateItem_RewardList, new WaitForEndOfFrame()));
		while (m_DragPanel_Reward.InitComplete == false)
			yield return new WaitForEndOfFrame();

		m_DragPanel_Reward.ResetPosition();
		m_Grid_Reward.Reposition();
		m_Panel_Reward.Refresh();

		m_Panel_Reward.widgetsAreStatic = widgetsAreStatic;
	}

	// 보상 삭제
	private IEnumerator Coroutine_DeleteRewardList()
	{
		m_DragPanel_Reward.RemoveAll();
		yield break;
	}

	// 보상 갱신
	private void UpdateItem_RewardList(UIListItem item, int index)
	{
		UIItem_ArenaNet_Reward uiItem = item.Target.GetComponent<UIItem_ArenaNet_Reward>();

		// The row index maps to record key index + 1, so row 0 shows record 1 and row 4 shows
		// record 5. A missing key leaves the row as it was.
		Record_ArenaNetWeeklyReward reward = GameKernel.GameDatabase.FindRecord("Table_Arena_Net_WeeklyReward", index + 1) as Record_ArenaNetWeeklyReward;
		if (reward == null)
			return;

		uiItem.Reward = reward;
	}

	/// <summary>
	/// Redraws the existing reward rows in place by calling UpdateInfo on each, without rebuilding
	/// the list. It returns at once while the reward tab is hidden.
	/// </summary>
	public void RefreshRewardListItem()
	{
		if(m_RewardList.activeSelf == false)
			return;

		var itemCount = m_DragPanel_Reward.GetItemCount();
		for (int i = 0; i < itemCount; ++i)
		{
			var uiItem = m_DragPanel_Reward.GetItem(i);
			// GetItem can return null for a slot, and that slot is skipped.
			if (uiItem == null)
				continue;

			var target = uiItem.Target.GetComponent<UIItem_ArenaNet_Reward>();

			if(target != null)
				target.UpdateInfo();
		}
	}
	#endregion

	#region 사용제한 관련
	// 사용제한
	private IEnumerator Coroutine_RefreshLimitList()
	{		
		// 목록 삭제
		yield return StartCoroutine(Coroutine_DeleteLimitList());

		// 목록 추가
		yield return StartCoroutine(Coroutine_AddLimitList());
	}

	// 사용제한 추가
	private IEnumerator Coroutine_AddLimitList()
	{
		bool widgetsAreStatic = m_Panel_Limit.widgetsAreStatic;
		m_Panel_Limit.widgetsAreStatic = false;
		
		// The row count is m_HeroLimit.Count, so opening this tab before Start's request ends
		// shows an empty list until the tab is selected again.
		yield return StartCoroutine(m_DragPanel_Limit.Coroutine_Init(m_HeroLimit.Count, UpdateItem_LimitList, new WaitForEndOfFrame()));
		while (m_DragPanel_Limit.InitComplete == false)
			yield return new WaitForEndOfFrame();

		m_DragPanel_Limit.ResetPosition();
		m_Grid_Limit.Reposition();
		m_Panel_Limit.Refresh();

		m_Panel_Limit.widgetsAreStatic = widgetsAreStatic;
	}

	// 사용제한 삭제
	private IEnumerator Coroutine_DeleteLimitList()
	{
		m_DragPanel_Limit.RemoveAll();
		yield break;
	}

	// 사용제한 갱신
	private void UpdateItem_LimitList(UIListItem item, int index)
	{
		UIItem_HeroLimit uiItem = item.Target.GetComponent<UIItem_HeroLimit>();
		if (uiItem == null)
			return;

		// Gives the row the restricted hero at that index and redraws it at once.
		uiItem.herobookInfo = m_HeroLimit[index];
		uiItem.UpdateInfo();
	}
	#endregion

	// 리그: 누적 랭킹 리스트 갱신
	private IEnumerator Coroutine_RefreshLeagueTotalRankingList()
	{
		// The player's own ranking row is shown only when that record exists; otherwise its active
		// state is left as it is.
		if(RankingManager.instance.MyRankingInfo_PvpLeague != null)
		{
			MyRanking.gameObject.SetActive(true);
			MyRanking.UserRankingInfo = RankingManager.instance.MyRankingInfo_PvpLeague;
		}

		// The top 50 monthly league ranks are fetched only when the cached list is empty. A failed
		// fetch ends the refresh before the old rows are removed, so the previous list stays on
		// screen.
		if(RankingManager.instance.PvpLeagueRankingInfoTotalList.Count == 0)
		{
			yield return StartCoroutine(RankingManager.instance.Coroutine_GetTopRank(RankingManager.eRankingType.PvpLeague, 50, global::RankPeriod.MONTH));
			if(RankingManager.instance.GetTopRank_OK == false)
				yield break;
		}

		// 접굿 삭제
		yield return StartCoroutine(Coroutine_DeleteLeagueTotalRankingList());

		// 접굿 추가
		yield return StartCoroutine(Coroutine_AddLeagueTotalRankingList());
	}

	#region 리스트 관련
	// 누적 랭킹 리스트 추가
	private IEnumerator Coroutine_AddLeagueTotalRankingList()
	{
		bool widgetsAreStatic = m_Panel_LeagueTotalRanking.widgetsAreStatic;
		m_Panel_LeagueTotalRanking.widgetsAreStatic = false;

		yield return StartCoroutine(m_DragPanel_LeagueTotalRanking.Coroutine_Init(RankingManager.instance.PvpLeagueRankingInfoTotalList.Count, UpdateItem_LeagueTotalRankingList, new WaitForEndOfFrame()));
		while (m_DragPanel_LeagueTotalRanking.InitComplete == false)
			yield return new WaitForEndOfFrame();

		m_DragPanel_LeagueTotalRanking.ResetPosition();
		m_Grid_LeagueTotalRanking.Reposition();
		m_Panel_LeagueTotalRanking.Refresh();

		m_Panel_LeagueTotalRanking.widgetsAreStatic = widgetsAreStatic;
	}

	// 누적 랭킹 리스트 삭제
	private IEnumerator Coroutine_DeleteLeagueTotalRankingList()
	{
		m_DragPanel_LeagueTotalRanking.RemoveAll();
		yield break;
	}

	// 누적 랭킹 리스트 갱신
	private void UpdateItem_LeagueTotalRankingList(UIListItem item, int index)
	{
		if (index >= RankingManager.instance.PvpLeagueRankingInfoTotalList.Count)
			return;
		
		UIItem_TotalRanking uiItem = item.Target.GetComponent<UIItem_TotalRanking>();
		if (null != uiItem)
		{
			// A row is rewritten only when it has no info yet or holds a user_no different from
			// the entry at its index, so a row already showing that user is not redrawn.
			if(uiItem.UserRankingInfo != null)
			{
				if(uiItem.UserRankingInfo.user_no != RankingManager.instance.PvpLeagueRankingInfoTotalList[index].user_no)
				{
					uiItem.UserRankingInfo = RankingManager.instance.PvpLeagueRankingInfoTotalList[index];
					uiItem.UpdateUserRankingInfo();
				}
			}
			else
			{
				uiItem.UserRankingInfo = RankingManager.instance.PvpLeagueRankingInfoTotalList[index];
				uiItem.UpdateUserRankingInfo();
			}

		}
	}
	#endregion

	// 리그: 친구 랭킹 리스트 갱신
	private IEnumerator Coroutine_RefreshLeagueFriendRankingList()
	{	
		// An empty friend ranking cache triggers a full monthly fetch, and a failed fetch ends the
		// refresh with the old rows left in place. A non-empty cache is kept and updated through
		// the other branch.
		if(RankingManager.instance.PvpLeagueRankingInfoFriendsList.Count == 0)
		{
			yield return StartCoroutine(RankingManager.instance.Coroutine_GetMemberScore(RankingManager.eRankingType.PvpLeague, global::RankPeriod.MONTH));
			if(RankingManager.instance.GetMemberScore_OK == false)
				yield break;
		}
		else
		{
			// 내점수만 업데이트
			yield return StartCoroutine(RankingManager.instance.Coroutine_UpdatePvpLeagueMyFriendsRankingInfo());
		}

		// 접굿 삭제
		yield return StartCoroutine(Coroutine_DeleteLeagueFriendRankingList());
		// Delete and add run back to back after the data step, so the rebuilt list sizes itself
		// from the updated friend ranking count.
		yield return StartCoroutine(Coroutine_AddLeagueFriendRankingList());
	}

	#region 리스트 갱신
	// 친구 랭킹 리스트 추가
	private IEnumerator Coroutine_AddLeagueFriendRankingList()
	{
		bool widgetsAreStatic = m_Panel_LeagueFriendRanking.widgetsAreStatic;
		m_Panel_LeagueFriendRanking.widgetsAreStatic = false;

		yield return StartCoroutine(m_DragPanel_LeagueFriendRanking.Coroutine_Init(RankingManager.instance.PvpLeagueRankingInfoFriendsList.Count, UpdateItem_LeagueFriendRankingList, new WaitForEndOfFrame()));
		while (m_DragPanel_LeagueFriendRanking.InitComplete == false)
			yield return new WaitForEndOfFrame();

		m_DragPanel_LeagueFriendRanking.ResetPosition();
		m_Grid_LeagueFriendRanking.Reposition();
		m_Panel_LeagueFriendRanking.Refresh();

		m_Panel_LeagueFriendRanking.widgetsAreStatic = widgetsAreStatic;
	}

	// 친구 랭킹 리스트 삭제
	private IEnumerator Coroutine_DeleteLeagueFriendRankingList()
	{
		m_DragPanel_LeagueFriendRanking.RemoveAll();
		yield break;
	}

	// 친구 랭킹 리스트 갱신
	private void UpdateItem_LeagueFriendRankingList(UIListItem item, int index)
	{
		if (index >= RankingManager.instance.PvpLeagueRankingInfoFriendsList.Count)
			return;
		
		UIItem_TotalRanking uiItem = item.Target.GetComponent<UIItem_TotalRanking>();
		if (null != uiItem)
		{
			// Same rule as the total ranking rows: a row is rewritten only when it is empty or
			// shows a different user_no.
			if(uiItem.UserRankingInfo != null)
			{
				if(uiItem.UserRankingInfo.user_no != RankingManager.instance.PvpLeagueRankingInfoFriendsList[index].user_no)
				{
					uiItem.UserRankingInfo = RankingManager.instance.PvpLeagueRankingInfoFriendsList[index];
					uiItem.UpdateUserRankingInfo();
				}
			}
			else
			{
				uiItem.UserRankingInfo = RankingManager.instance.PvpLeagueRankingInfoFriendsList[index];
				uiItem.UpdateUserRankingInfo();
			}
		}
	}
	#endregion

	// 리그: 리그 랭킹 보상 리스트 갱신
	private IEnumerator Coroutine_RefreshLeagueRewardList()
	{	
		// The reward list is created only while it is empty, so it is built on first use and
		// reused when the tab is opened again.
		if(RankingManager.instance.PvpLeagueRankingRewardList.Count == 0)
			RankingManager.instance.CreatePvpLeagueRewardList();

		// 접굿 삭제
		yield return StartCoroutine(Coroutine_DeleteLeagueRewardList());

		// 접굿 추가
		yield return StartCoroutine(Coroutine_AddLeagueRewardList());
	}

	#region 리스트 갱신
	// 보상 랭킹 리스트 추가
	private IEnumerator Coroutine_AddLeagueRewardList()
	{
		bool widgetsAreStatic = m_Panel_LeagueReward.widgetsAreStatic;
		m_Panel_LeagueReward.widgetsAreStatic = false;

		yield return StartCoroutine(m_DragPanel_LeagueReward.Coroutine_Init(RankingManager.instance.PvpLeagueRankingRewardList.Count, UpdateItem_LeagueRewardList, new WaitForEndOfFrame()));
		while (m_DragPanel_LeagueReward.InitComplete == false)
			yield return new WaitForEndOfFrame();

		m_DragPanel_LeagueReward.ResetPosition();
		m_Grid_LeagueReward.Reposition();
		m_Panel_LeagueReward.Refresh();

		m_Panel_LeagueReward.widgetsAreStatic = widgetsAreStatic;
	}

	// 보상 랭킹 리스트 삭제
	private IEnumerator Coroutine_DeleteLeagueRewardList()
	{
		m_DragPanel_LeagueReward.RemoveAll();
		yield break;
	}

	// 보상 랭킹 리스트 갱신
	private void UpdateItem_LeagueRewardList(UIListItem item, int index)
	{
		if (index >= RankingManager.instance.PvpLeagueRankingRewardList.Count)
			return;
		
		UIItem_TotalRanking_Reward uiItem = item.Target.GetComponent<UIItem_TotalRanking_Reward>();
		if (null != uiItem)
		{
			// Rank doubles as the change check. A row whose Rank already equals the entry's Index
			// keeps its description, reward count and medal as they are; only a differing Rank
			// copies all five fields and calls UpdateInfo.
			if(uiItem.Rank != (int)RankingManager.instance.PvpLeagueRankingRewardList[index].Index)
			{
				uiItem.Rank = (int)RankingManager.instance.PvpLeagueRankingRewardList[index].Index;
				uiItem.RankDescKey = RankingManager.instance.PvpLeagueRankingRewardList[index].DescKey;
				uiItem.RewardCount = (int)RankingManager.instance.PvpLeagueRankingRewardList[index].RewardCount;
				uiItem.MedalRank = (int)RankingManager.instance.PvpLeagueRankingRewardList[index].MedalRank;
				uiItem.MedalName = RankingManager.instance.PvpLeagueRankingRewardList[index].MedalSprite;
				uiItem.UpdateInfo();
			}
		}
	}
	#endregion

	//==================================================
	//		Handler
	//==================================================
	// 라디오버튼(친구) 선택시 호출
	private void OnRadio_Friend(bool isCheck)
	{
		// The early return on false means only the checked call acts, so switching tabs rebuilds
		// only the newly selected list.
		if (!isCheck)
			return;

		m_FriendList.SetActive						(true);		// 친구
		m_RewardList.SetActive						(false);	// 보상
		m_LimitList.SetActive						(false);	// 사용제한
		m_LeagueTotalRankingList.SetActive			(false);
		m_LeagueFriendRankingList.SetActive			(false);
		m_LeagueRewardList.SetActive				(false);

		// Every selection restarts the refresh, so reopening a tab clears and rebuilds its rows
		// each time.
		StartCoroutine(Coroutine_RefreshFriendList());
	}

	// 라디오버튼(보상) 선택시 호출
	private void OnRadio_Reward(bool isCheck)
	{
		if (!isCheck)
			return;

		m_FriendList.SetActive						(false);	// 친구
		m_RewardList.SetActive						(true);		// 보상
		m_LimitList.SetActive						(false);	// 사용제한
		m_LeagueTotalRankingList.SetActive			(false);
		m_LeagueFriendRankingList.SetActive			(false);
		m_LeagueRewardList.SetActive				(false);

		StartCoroutine(Coroutine_RefreshRewardList());
	}

	// 라디오버튼(사용제한) 선택시 호출
	private void OnRadio_Limit(bool isCheck)
	{
		if (!isCheck)
			return;

		m_FriendList.SetActive						(false);	// 친구
		m_RewardList.SetActive						(false);	// 보상
		m_LimitList.SetActive						(true);		// 사용제한
		m_LeagueTotalRankingList.SetActive			(false);
		m_LeagueFriendRankingList.SetActive			(false);
		m_LeagueRewardList.SetActive				(false);

		StartCoroutine(Coroutine_RefreshLimitList());
	}

	// 라디오버튼(누적 랭킹 리스트) 선택시 호출
	private void OnRadio_LeagueTotalRanking(bool isCheck)
	{
		if(isCheck == false)
			return;
	
		m_FriendList.SetActive			(false);	// 친구
		m_RewardList.SetActive			(false);	// 보상
		m_LimitList.SetActive			(false);	// 사용제한
		m_LeagueTotalRankingList.SetActive		(true);
		m_LeagueFriendRankingList.SetActive		(false);
		m_LeagueRewardList.SetActive			(false);

		StartCoroutine(Coroutine_RefreshLeagueTotalRankingList());
	}

	// 라디오버튼(친구 랭킹 리스트) 선택시 호출
	private void OnRadio_LeagueFriendRanking(bool isCheck)
	{
		if(isCheck == false)
			return;

		m_FriendList.SetActive			(false);	// 친구
		m_RewardList.SetActive			(false);	// 보상
		m_LimitList.SetActive			(false);	// 사용제한
		m_LeagueTotalRankingList.SetActive		(false);
		m_LeagueFriendRankingList.SetActive		(true);
		m_LeagueRewardList.SetActive			(false);

		StartCoroutine(Coroutine_RefreshLeagueFriendRankingList());
	}

	// 라디오버튼(랭킹 보상 리스트) 선택시 호출
	private void OnRadio_LeagueReward(bool isCheck)
	{
		if(isCheck == false)
			return;

		m_FriendList.SetActive			(false);	// 친구
		m_RewardList.SetActive			(false);	// 보상
		m_LimitList.SetActive			(false);	// 사용제한
		m_LeagueTotalRankingList.SetActive		(false);
		m_LeagueFriendRankingList.SetActive		(false);
		m_LeagueRewardList.SetActive			(true);

		StartCoroutine(Coroutine_RefreshLeagueRewardList());
	}



	/// <summary>
	/// Passes isActive to RewardButtonActive on each current weekly reward row. Unlike
	/// RefreshRewardListItem, it runs even while the reward tab is hidden.
	/// </summary>
	public void RewardButtonActive(bool isActive)
	{
		var itemCount = m_DragPanel_Reward.GetItemCount();
		for (int i = 0; i < itemCount; ++i)
		{
			var uiItem = m_DragPanel_Reward.GetItem(i);
			if (uiItem == null)
				continue;

			var target = uiItem.Target.GetComponent<UIItem_ArenaNet_Reward>();

			if(target != null)
				target.RewardButtonActive(isActive);
		}
	}


	private void OnClick_GetReward()
	{
		// When TryLock fails the tap is ignored, so no second claim request starts while the lock
		// is held.
		if (!UITouchBlocker.TryLock(string.Empty))
			return;

		// The claim coroutine receives the league ranking type and the claim button itself.
		StartCoroutine(RankingManager.instance.Coroutine_P_GAME_RECORD_RANKING_REWARD_C(RankingManager.eRankingType.PvpLeague, Button_GetReward));
	}
}
