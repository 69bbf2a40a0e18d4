/*
 * Drives the monster ranking screen, which has three tabs: overall ranking, friends ranking and
 * ranking rewards. Selecting a radio button shows that tab's root and rebuilds its scroll list
 * from RankingManager.instance. The overall and friends tabs fetch from the server when their
 * cached list is empty, and the friends tab otherwise updates its cached list; the reward list is
 * built locally when empty. Each list is rebuilt by clearing a UIDraggablePanel2 and starting it
 * with an item count and a callback that binds rows by index. The reward button claims the ranking
 * reward, and the revenge button opens the revenge panel.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using SimpleJsonForUnity;

[UIPanelPrefab("Prefabs/UI/MonsterBattle/Panel_MonsterRanking", "Anchor_Center")]
public class UIPanel_MonsterRanking : MonoBehaviour
{
	// 탭간 이동 라디오 버튼
	public UICheckbox Radio_TotalRankingList;
	public UICheckbox Radio_FriendRankingList;
	public UICheckbox Radio_RewardList;
	// [종합] 랭킹
	public GameObject TotalRanking;
	public GameObject TotalRankingGrid;
	public GameObject TotalRankingDragPanel;
	// [친구] 랭킹
	public GameObject FriendsRanking;
	public GameObject FriendsRankingGrid;
	public GameObject FriendsRankingDragPanel;
	// [보상] 랭킹
	public GameObject RewardList;
	public GameObject RewardListGrid;
	public GameObject RewardListDragPanel;
	public UIButton Button_GetReward;

	private enum eTabState
	{
		TotalRanking,
		FriendRanking,
		RewardList,
	}
	private eTabState currentTabState;

	void Awake()
	{
		PanelRoot.Register<UIPanel_MonsterRanking>(this);

		GetComponent<ShowHidePanel>().onShowFinished = _OnCallbackShowFinished;
	}

	void Start()
	{
		// Start runs once per component, so this check is not repeated on later shows. Claiming is
		// disabled when the previous rank point is 0 or below.
		if (0 >= Player_Info.instance.Monster_pre_rank_point)
		{
			Button_GetReward.isEnabled = false;
		}
	}

	void _OnCallbackShowFinished()
	{
		// Checking the overall radio is what opens the first tab each time the panel finishes
		// showing.
		Radio_TotalRankingList.isChecked = true;
	}

	void _ShowTab(eTabState tabState)
	{
		// After this call exactly one tab root is active.
		TotalRanking.SetActive(tabState == eTabState.TotalRanking);
		FriendsRanking.SetActive(tabState == eTabState.FriendRanking);
		RewardList.SetActive(tabState == eTabState.RewardList);
		currentTabState = tabState;
	}

	void OnClick_Radio_TotalRankingList(bool isActive)
	{
		// Only a true value does work, so a false notification never reloads a tab.
		if (false == isActive)
			return;

		_ShowTab(eTabState.TotalRanking);
		StartCoroutine(Coroutine_ReFreshTotalRankingList());
	}

	void OnClick_Radio_FriendRankingList(bool isActive)
	{
		if (false == isActive)
			return;

		_ShowTab(eTabState.FriendRanking);
		StartCoroutine(Coroutine_ReFreshFriendsRankingList());
	}

	void OnClick_Radio_RewardList(bool isActive)
	{
		if (false == isActive)
			return;

		_ShowTab(eTabState.RewardList);
		StartCoroutine(Coroutine_ReFreshRankingRewardList());
	}

	IEnumerator Coroutine_ReFreshTotalRankingList()
	{
		// The top 50 weekly entries are requested only when the cache is empty. If that fetch
		// fails, the list on screen is neither cleared nor rebuilt.
		if (0 == RankingManager.instance.MonsterRankingInfoTotalList.Count)
		{
			yield return StartCoroutine(RankingManager.instance.Coroutine_GetTopRank(RankingManager.eRankingType.Monster, 50, RankPeriod.WEEK));

			if (false == RankingManager.instance.GetTopRank_OK)
				yield break;
		}
		yield return StartCoroutine(Coroutine_DeleteAllTotalRankingList());
		yield return StartCoroutine(Coroutine_AddTotalRankingList());
	}

	IEnumerator Coroutine_AddTotalRankingList()
	{
		// 순서대로 아이템들을 화면에 배치를 해야하기 때문에 패널의 위젯들을 Static 으로 하면 안됨
		// Start()가 호출되기전에 UpdateItem()이 한번만 호출되면 이후 UpdateItem 촤회수 증가 없이 그대로 유지되는 버그 수정

		UIPanel parent_Panel = NGUITools.FindInParents<UIPanel>(TotalRankingDragPanel);
		// The original flag is saved so it can be restored once layout is done.
		bool keepWidgetUpdate = parent_Panel.widgetsAreStatic;
		parent_Panel.widgetsAreStatic = false;
		// The item count is fixed here from the cached list. UpdateItem_TotalRanking binds each
		// row by its index.
		yield return StartCoroutine(TotalRankingDragPanel.GetComponent<UIDraggablePanel2>().Coroutine_Init(
			RankingManager.instance.MonsterRankingInfoTotalList.Count, UpdateItem_TotalRanking, new WaitForEndOfFrame()));

		// Waits frame by frame until the list reports InitComplete, then repositions the grid,
		// resets the scroll and refreshes the panel.
		while (false == TotalRankingDragPanel.GetComponent<UIDraggablePanel2>().InitComplete)
			yield return new WaitForEndOfFrame();
		TotalRankingGrid.GetComponent<UIGrid>().Reposition();
		TotalRankingDragPanel.GetComponent<UIDraggablePanel2>().ResetPosition();
		parent_Panel.Refresh();

		parent_Panel.widgetsAreStatic = keepWidgetUpdate;
	}
	IEnumerator Coroutine_DeleteAllTotalRankingList()
	{
		TotalRankingDragPanel.GetComponent<UIDraggablePanel2>().RemoveAll();
		yield break;
	}
	void UpdateItem_TotalRanking(UIListItem item, int index)
	{
		// An index past the cached list leaves the row unchanged.
		if (index >= RankingManager.instance.MonsterRankingInfoTotalList.Count)
			return;

		UIItem_TotalRanking comp = item.Target.GetComponent<UIItem_TotalRanking>();
		if (null != comp)
		{
			if (null != comp.UserRankingInfo)
			{
				// Rows are reused: a row already bound to the same user_no is not redrawn. Any
				// other row is rebound and updated, as is a row that has never been bound.
				if (comp.UserRankingInfo.user_no != RankingManager.instance.MonsterRankingInfoTotalList[index].user_no)
				{
					// 갱신
					comp.UserRankingInfo = RankingManager.instance.MonsterRankingInfoTotalList[index];
					comp.UpdateUserRankingInfo();
				}
			}
			else
			{
				comp.UserRankingInfo = RankingManager.instance.MonsterRankingInfoTotalList[index];
				comp.UpdateUserRankingInfo();
			}
		}
	}

	IEnumerator Coroutine_ReFreshFriendsRankingList()
	{
		if (0 == RankingManager.instance.MonsterRankingInfoFriendsList.Count)
		{
			// An empty friends cache starts a weekly member-score fetch, and a failure stops
			// before the list is rebuilt. A filled cache is updated through RankingManager
			// instead.
			yield return StartCoroutine(RankingManager.instance.Coroutine_GetMemberScore(RankingManager.eRankingType.Monster, RankPeriod.WEEK));

			if (false == RankingManager.instance.GetMemberScore_OK)
				yield break;
		}
		else
		{
			yield return StartCoroutine(RankingManager.instance.Coroutine_UpdateMonsterMyFriendsRankingInfo());
		}

		yield return StartCoroutine(Coroutine_DeleteAllFriendsRankingList());
		yield return StartCoroutine(Coroutine_AddFriendsRankingList());
	}

	IEnumerator Coroutine_AddFriendsRankingList()
	{
		UIPanel parent_Panel = NGUITools.FindInParents<UIPanel>(FriendsRankingDragPanel);
		bool keepWidgetUpdate = parent_Panel.widgetsAreStatic;
		parent_Panel.widgetsAreStatic = false;
		yield return StartCoroutine(FriendsRankingDragPanel.GetComponent<UIDraggablePanel2>().Coroutine_Init(
			RankingManager.instance.MonsterRankingInfoFriendsList.Count, UpdateItem_FriendsRanking, new WaitForEndOfFrame()));

		while (false == FriendsRankingDragPanel.GetComponent<UIDraggablePanel2>().InitComplete)
			yield return new WaitForEndOfFrame();
		FriendsRankingGrid.GetComponent<UIGrid>().Reposition();
		FriendsRankingDragPanel.GetComponent<UIDraggablePanel2>().ResetPosition();
		parent_Panel.Refresh();

		parent_Panel.widgetsAreStatic = keepWidgetUpdate;
	}
	IEnumerator Coroutine_DeleteAllFriendsRankingList()
	{
		FriendsRankingDragPanel.GetComponent<UIDraggablePanel2>().RemoveAll();
		yield break;
	}
	/// <summary>
	/// Same binding rule as the overall list, but reading MonsterRankingInfoFriendsList.
	/// </summary>
	void UpdateItem_FriendsRanking(UIListItem item, int index)
	{
		if (index >= RankingManager.instance.MonsterRankingInfoFriendsList.Count)
			return;

		UIItem_TotalRanking comp = item.Target.GetComponent<UIItem_TotalRanking>();
		if (null != comp)
		{
			if (null != comp.UserRankingInfo)
			{
				if (comp.UserRankingInfo.user_no != RankingManager.instance.MonsterRankingInfoFriendsList[index].user_no)
				{
					// 갱신
					comp.UserRankingInfo = RankingManager.instance.MonsterRankingInfoFriendsList[index];
					comp.UpdateUserRankingInfo();
				}
			}
			else
			{
				comp.UserRankingInfo = RankingManager.instance.MonsterRankingInfoFriendsList[index];
				comp.UpdateUserRankingInfo();
			}
		}
	}

	IEnumerator Coroutine_ReFreshRankingRewardList()
	{
		// The reward list is built locally by RankingManager when empty, with no server request
		// from this class.
		if (0 == RankingManager.instance.MonsterRankingRewardList.Count)
		{
			RankingManager.instance.CreateMonsterRewardList();
		}
		yield return StartCoroutine(Coroutine_DeleteAllRankingRewardList());
		yield return StartCoroutine(Coroutine_AddRankingRewardList());
	}

	IEnumerator Coroutine_AddRankingRewardList()
	{
		UIPanel parent_Panel = NGUITools.FindInParents<UIPanel>(RewardListDragPanel);
		bool keepWidgetUpdate = parent_Panel.widgetsAreStatic;
		parent_Panel.widgetsAreStatic = false;
		yield return StartCoroutine(RewardListDragPanel.GetComponent<UIDraggablePanel2>().Coroutine_Init(
			RankingManager.instance.MonsterRankingRewardList.Count, UpdateItem_RankingReward, new WaitForEndOfFrame()));

		while (false == RewardListDragPanel.GetComponent<UIDraggablePanel2>().InitComplete)
			yield return new WaitForEndOfFrame();
		RewardListGrid.GetComponent<UIGrid>().Reposition();
		RewardListDragPanel.GetComponent<UIDraggablePanel2>().ResetPosition();
		parent_Panel.Refresh();

		parent_Panel.widgetsAreStatic = keepWidgetUpdate;
	}

	IEnumerator Coroutine_DeleteAllRankingRewardList()
	{
		RewardListDragPanel.GetComponent<UIDraggablePanel2>().RemoveAll();
		yield break;
	}

	void UpdateItem_RankingReward(UIListItem item, int index)
	{
		if (index >= RankingManager.instance.MonsterRankingRewardList.Count)
			return;


		UIItem_TotalRanking_Reward comp = item.Target.GetComponent<UIItem_TotalRanking_Reward>();
		if (null != comp)
		{
			// Reward rows are matched by Index rather than user_no. When the Index differs, the
			// row takes the new DescKey and RewardCount and redraws.
			if (comp.Rank != (int)RankingManager.instance.MonsterRankingRewardList[index].Index)
			{
				// 갱신
				comp.Rank = (int)RankingManager.instance.MonsterRankingRewardList[index].Index;
				comp.RankDescKey = RankingManager.instance.MonsterRankingRewardList[index].DescKey;
				comp.RewardCount = (int)RankingManager.instance.MonsterRankingRewardList[index].RewardCount;
				comp.UpdateInfo();
			}
		}
	}

	private void OnButtonClick_GetReward()
	{
		// The touch lock is taken before the claim request, and the button is passed along with
		// that request.
		if (!UITouchBlocker.TryLock(string.Empty))
			return;

		StartCoroutine(RankingManager.instance.Coroutine_P_GAME_RECORD_RANKING_REWARD_C(RankingManager.eRankingType.Monster, Button_GetReward));
	}

	private void OnButtonClick_Revenge()
	{
		// The revenge panel is shown before its list refresh starts, and the refresh coroutine
		// runs on this panel's MonoBehaviour.
		PanelRoot.Show<UIPanel_Revenge>();
		
		StartCoroutine(PanelRoot.Get<UIPanel_Revenge>().Coroutine_ReFreshList());
	}
}
