/*
 * Shows an arena ranking popup with three tabs, only one shown at a time: overall weekly ranking,
 * friends ranking and a rank reward table. Each radio handler calls showTab to activate its tab's
 * root object, then starts a refresh coroutine. The coroutine makes sure RankingManager holds the
 * data, clears the tab's UIDraggablePanel2 and initializes it with the row count and a per-row
 * update callback. Those callbacks read rows by index from the matching RankingManager list. When
 * the show animation finishes, the overall tab is selected unless the friends tab is already
 * checked.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

using GameUtility;
using GameMessage;
using Network;

[UIPanelPrefab("Prefabs/UI/Arena/Panel_BattleRanking", "Anchor_Center")]
public class UIPanel_BattleRanking : MonoBehaviour
{
	/// <summary>
	/// Tab selectors; their OnClick_Radio_ handlers receive the checked state and act only when it
	/// is true.
	/// </summary>
	public UICheckbox				Radio_TotalRankingList;
	public UICheckbox				Radio_FriendRankingList;
	public UICheckbox				Radio_RewardList;

	/// <summary>
	/// Root object per tab, and showTab activates exactly one of the three; the Grid child is
	/// repositioned after rows are built, and the DragPanel child carries the UIDraggablePanel2
	/// that creates the rows.
	/// </summary>
	public GameObject		TotalRanking;
	public GameObject			TotalRankingGrid;
	public GameObject			TotalRankingDragPanel;

	public GameObject		FriendsRanking;
	public GameObject			FriendsRankingGrid;
	public GameObject			FriendsRankingDragPanel;

	public GameObject		RewardList;
	public GameObject			RewardListGrid;
	public GameObject			RewardListDragPanel;

	/// <summary>
	/// Disabled in Start when Player_Info's Arena_pre_rank_point is zero or below.
	/// </summary>
	public UIButton			Button_GetReward;
	

	private enum eTabState
	{
		TotalRanking,
		FriendRanking,
		RewardList,
	}

	private eTabState			currentTabState;

	private void Awake()
	{
		PanelRoot.Register<UIPanel_BattleRanking>( this );		
		
		// Tab selection waits for the end of the show animation, so the first refresh runs once
		// the panel is visible.
		GetComponent<ShowHidePanel>().onShowFinished = startSelectTotalRankingList;
	}

	private void Start()
    {
		// Checked only once, when the component starts; a later change to the point value does not
		// re-enable the button here.
		if(  Player_Info.instance.Arena_pre_rank_point <= 0)
		{			
			Button_GetReward.isEnabled = false;
		}
	}

	private void startSelectTotalRankingList()
	{
		// On a re-show, a checked friends tab is kept; otherwise the total tab is selected.
		if( Radio_FriendRankingList.isChecked == true )
			return;

		Radio_TotalRankingList.isChecked = true;
	}

	private void showTab(eTabState tabState)
	{        
		TotalRanking.SetActive(tabState == eTabState.TotalRanking);
		FriendsRanking.SetActive(tabState == eTabState.FriendRanking);
		RewardList.SetActive(tabState == eTabState.RewardList);

		currentTabState = tabState;
	}

	private void OnClick_Radio_TotalRankingList( bool isActive )
	{
		// A false state is ignored, so only a newly selected tab is shown and refreshed.
		if( !isActive )
			return;

		showTab(eTabState.TotalRanking);
		StartCoroutine(Coroutine_ReFreshTotalRankingList());

	}

	private void OnClick_Radio_FriendRankingList( bool isActive )
	{
		if( !isActive )
			return;

		showTab(eTabState.FriendRanking);
		StartCoroutine(Coroutine_ReFreshFriendsRankingList());
	}

	
	private void OnClick_Radio_RewardList( bool isActive )
	{
		if( !isActive )
			return;

		showTab(eTabState.RewardList);		
		StartCoroutine(Coroutine_ReFreshRankingRewardList());
	}
		

	IEnumerator Coroutine_ReFreshTotalRankingList()
	{		
        // The top 50 weekly arena ranks are fetched only while the cached list is empty; once
        // filled, the list is reused on every later visit. If the fetch reports failure, the tab
        // is left as it was.
        if (RankingManager.instance.ArenaRankingInfoTotalList.Count == 0)
		{
			yield return StartCoroutine(RankingManager.instance.Coroutine_GetTopRank(RankingManager.eRankingType.Arena, 50, RankPeriod.WEEK));
			if( !RankingManager.instance.GetTopRank_OK )
				yield break;
		}

		yield return StartCoroutine(Coroutine_DeleteAllTotalRankingList());

		yield return StartCoroutine(Coroutine_AddTotalRankingList());
	}

	
	/// <summary>
	/// Row callback: index maps straight into ArenaRankingInfoTotalList, and indexes past its end
	/// are ignored. A row is rebuilt only when it holds no data yet or shows a different user_no,
	/// so repeated calls for the same index skip UpdateUserRankingInfo.
	/// </summary>
	private void UpdateItemTotalRanking(UIListItem item, int index)
	{
		if (index >= RankingManager.instance.ArenaRankingInfoTotalList.Count)
			return;

		var component = item.Target.GetComponent<UIItem_TotalRanking>();

		if (null != component)
		{
			if (component.UserRankingInfo != null)
			{
				if (component.UserRankingInfo.user_no != RankingManager.instance.ArenaRankingInfoTotalList[index].user_no)
				{
					component.UserRankingInfo = RankingManager.instance.ArenaRankingInfoTotalList[index];
					component.UpdateUserRankingInfo();
				}
			}
			else
			{
				component.UserRankingInfo = RankingManager.instance.ArenaRankingInfoTotalList[index];
				component.UpdateUserRankingInfo();
			}
		}
	}

	IEnumerator Coroutine_AddTotalRankingList()
	{		
		// widgetsAreStatic is switched off while rows are added and set back to its saved value at
		// the end, so the panel picks up the new widgets.
		UIPanel panel = NGUITools.FindInParents<UIPanel>(TotalRankingDragPanel);
		bool widgetsAreStatic = panel.widgetsAreStatic;
		panel.widgetsAreStatic = false;

		// After Coroutine_Init returns, the loop waits frame by frame until InitComplete is set.
		// Only then are the grid, the scroll position and the panel updated.
		yield return StartCoroutine(TotalRankingDragPanel.GetComponent<UIDraggablePanel2>().Coroutine_Init( RankingManager.instance.ArenaRankingInfoTotalList.Count, UpdateItemTotalRanking, new WaitForEndOfFrame() ) );
		
		while( TotalRankingDragPanel.GetComponent<UIDraggablePanel2>().InitComplete == false )
			yield return new WaitForEndOfFrame();

		TotalRankingGrid.GetComponent<UIGrid>().Reposition();
		TotalRankingDragPanel.GetComponent<UIDraggablePanel2>().ResetPosition();
		panel.Refresh();
		panel.widgetsAreStatic = widgetsAreStatic;

		yield break;
	}
		
	IEnumerator Coroutine_DeleteAllTotalRankingList()
	{
		TotalRankingDragPanel.GetComponent<UIDraggablePanel2>().RemoveAll();

		yield break;
	}



	/// <summary>
	/// Unlike the total tab, the friends list is re-synced on every visit. An empty list gets a
	/// full weekly fetch, and a failed fetch aborts the refresh. A filled list gets
	/// Coroutine_UpdateArenaMyFriendsRankingInfo, whose result is not checked.
	/// </summary>
	IEnumerator Coroutine_ReFreshFriendsRankingList()
	{
		//친구들 등수가 없으면 처음 조회한다.
		if (RankingManager.instance.ArenaRankingInfoFriendsList.Count == 0)
		{
			yield return StartCoroutine(RankingManager.instance.Coroutine_GetMemberScore(RankingManager.eRankingType.Arena,RankPeriod.WEEK));
			if( !RankingManager.instance.GetMemberScore_OK )
				yield break;
		}
		else
		{
			// 본인 점수가 변동되기때문에 항상 업데이트 한다.
			yield return StartCoroutine(RankingManager.instance.Coroutine_UpdateArenaMyFriendsRankingInfo());
		}
		
		yield return StartCoroutine(Coroutine_DeleteAllFriendsRankingList());

		yield return StartCoroutine(Coroutine_AddFriendsRankingList());
	}

	/// <summary>
	/// Same rebuild rule as UpdateItemTotalRanking, but it reads ArenaRankingInfoFriendsList; it
	/// reuses the UIItem_TotalRanking row component.
	/// </summary>
	private void UpdateItemFriendsRanking(UIListItem item, int index)
	{

		if (index >= RankingManager.instance.ArenaRankingInfoFriendsList.Count)
			return;

		var component = item.Target.GetComponent<UIItem_TotalRanking>();

		if (null != component)
		{
			if (component.UserRankingInfo != null)
			{
				if (component.UserRankingInfo.user_no != RankingManager.instance.ArenaRankingInfoFriendsList[index].user_no)
				{
					component.UserRankingInfo = RankingManager.instance.ArenaRankingInfoFriendsList[index];
					component.UpdateUserRankingInfo();
				}
			}
			else
			{
				component.UserRankingInfo = RankingManager.instance.ArenaRankingInfoFriendsList[index];
				component.UpdateUserRankingInfo();
			}
		}
	}

	IEnumerator Coroutine_AddFriendsRankingList()
	{		
		UIPanel panel = NGUITools.FindInParents<UIPanel>(FriendsRankingDragPanel);
		bool widgetsAreStatic = panel.widgetsAreStatic;
		panel.widgetsAreStatic = false;
		
		yield return StartCoroutine(FriendsRankingDragPanel.GetComponent<UIDraggablePanel2>().Coroutine_Init( RankingManager.instance.ArenaRankingInfoFriendsList.Count, UpdateItemFriendsRanking, new WaitForEndOfFrame() ) );
		
		while( FriendsRankingDragPanel.GetComponent<UIDraggablePanel2>().InitComplete == false )
			yield return new WaitForEndOfFrame();
		
		FriendsRankingGrid.GetComponent<UIGrid>().Reposition();
		FriendsRankingDragPanel.GetComponent<UIDraggablePanel2>().ResetPosition();
		panel.Refresh();
		panel.widgetsAreStatic = widgetsAreStatic;
		
		yield break;
	}
	
	IEnumerator Coroutine_DeleteAllFriendsRankingList()
	{
		FriendsRankingDragPanel.GetComponent<UIDraggablePanel2>().RemoveAll();

		yield break;
	}

	/// <summary>
	/// Returns at once when RewardListGrid already has children, so the reward rows are built once
	/// and kept for later visits.
	/// </summary>
	IEnumerator Coroutine_ReFreshRankingRewardList()
	{
		int iChildCount = RewardListGrid.transform.childCount;

		if (0 < iChildCount)
			yield break;


		if (RankingManager.instance.ArenaRankingRewardList.Count == 0)
		{
			// Builds the reward table locally; unlike the ranking tabs, there is no coroutine or
			// success flag to check.
			RankingManager.instance.CreateArenaRewardList();
		}

		yield return StartCoroutine(Coroutine_DeleteAllRankingRewardList());

		yield return StartCoroutine(Coroutine_AddRankingRewardList());
	}

	/// <summary>
	/// Rows are keyed by reward Index. Rank, description key and count are copied, and UpdateInfo
	/// is called, only when the row's Rank differs.
	/// </summary>
	private void UpdateItemRankingReward(UIListItem item, int index)
	{
		if (index >= RankingManager.instance.ArenaRankingRewardList.Count)
			return;

		var component = item.Target.GetComponent<UIItem_TotalRanking_Reward>();

		if (null != component)
		{
			if (component.Rank != (int)RankingManager.instance.ArenaRankingRewardList[index].Index)
			{
				component.Rank = (int)RankingManager.instance.ArenaRankingRewardList[index].Index;
				component.RankDescKey = RankingManager.instance.ArenaRankingRewardList[index].DescKey;
				component.RewardCount = (int)RankingManager.instance.ArenaRankingRewardList[index].RewardCount;
				component.UpdateInfo();
			}
		}
	}

	IEnumerator Coroutine_AddRankingRewardList()
	{		
		UIPanel panel = NGUITools.FindInParents<UIPanel>(RewardListDragPanel);
		bool widgetsAreStatic = panel.widgetsAreStatic;
		panel.widgetsAreStatic = false;

		yield return StartCoroutine(RewardListDragPanel.GetComponent<UIDraggablePanel2>().Coroutine_Init( RankingManager.instance.ArenaRankingRewardList.Count, UpdateItemRankingReward, new WaitForEndOfFrame() ) );
		
		while( RewardListDragPanel.GetComponent<UIDraggablePanel2>().InitComplete == false )
			yield return new WaitForEndOfFrame();

		RewardListGrid.GetComponent<UIGrid>().Reposition();
		RewardListDragPanel.GetComponent<UIDraggablePanel2>().ResetPosition();
		panel.Refresh();
		panel.widgetsAreStatic = widgetsAreStatic;

		yield break;
	}

	IEnumerator Coroutine_DeleteAllRankingRewardList()
	{
		RewardListDragPanel.GetComponent<UIDraggablePanel2>().RemoveAll();

		yield break;
	}

	void OnClick_GetReward()
	{
		// Ignores the tap while the touch blocker cannot be locked; this class does not release
		// the lock taken here.
		if( UITouchBlocker.TryLock( string.Empty ) == false )
			return;


		StartCoroutine(RankingManager.instance.Coroutine_P_GAME_RECORD_RANKING_REWARD_C(RankingManager.eRankingType.Arena, Button_GetReward));
	}

	/// <summary>
	/// Shows the revenge panel first, then runs its list refresh on this component's coroutine
	/// runner, so the refresh stops if this object is deactivated.
	/// </summary>
	public void OnClick_Revenge()
	{
		PanelRoot.Show<UIPanel_Revenge>();

		StartCoroutine(PanelRoot.Get<UIPanel_Revenge>().Coroutine_ReFreshList());
	}
}
