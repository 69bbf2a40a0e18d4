/*
 * Shows four wave-ranking tabs: total ranking, friend ranking, ranking rewards and completion
 * rewards. Checking a tab's radio box shows only that tab's root and starts a refresh coroutine.
 * The coroutine loads data into RankingManager when needed, empties the tab's UIDraggablePanel2
 * and rebuilds it with a per-row callback that binds each item to the list entry at its index.
 * Ranking tabs rebuild on every selection, while reward tabs are built once and skipped while
 * their grid has children.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[UIPanelPrefab("Prefabs/UI/Wave/Panel_WaveRanking", "Anchor_Center")]
public class UIPanel_WaveRanking : MonoBehaviour
{
    private enum eTabState
    {
        TotalRanking = 0,
        FriendRanking,
        RewardList,
        CompleteRewardList
    }

    public UICheckbox Radio_TotalRankingList = null;
    public UICheckbox Radio_FriendRankingList = null;
    public UICheckbox Radio_RewardList = null;
    public UICheckbox Radio_CompleteRewardList = null;

    public GameObject TotalRanking = null;
    public GameObject TotalRankingGrid = null;
    public GameObject TotalRankingDragPanel = null;

    public GameObject FriendsRanking = null;
    public GameObject FriendsRankingGrid = null;
    public GameObject FriendsRankingDragPanel = null;

    public GameObject RewardList = null;
    public GameObject RewardListGrid = null;
    public GameObject RewardListDragPanel = null;

    public GameObject CompleteRewardList = null;
    public GameObject CompleteRewardListGrid = null;
    public GameObject CompleteRewardListDragPanel = null;

    public UIButton Button_GetReward = null;

    public UILabel Label_Notice = null;

    private eTabState currentTabState = eTabState.TotalRanking;
    
    void Awake()
    {
        PanelRoot.Register(this);

        GetComponent<ShowHidePanel>().onShowFinished = startSelectTotalRankingList;
    }

    void Start() 
    {
        // The reward button starts disabled when Wave_pre_rank_point, cast to int, is zero or
        // less; nothing in this class enables it again.
        if((int)Player_Info.instance.Wave_pre_rank_point <= 0)
        {
            Button_GetReward.isEnabled = false;
        }
    }

    /// <summary>
    /// Runs once showing has finished. It picks the total tab by setting isChecked, but leaves an
    /// already-checked friend tab in place.
    /// </summary>
    void startSelectTotalRankingList()
    {
        if (Radio_FriendRankingList.isChecked)
            return;
        else
            Radio_TotalRankingList.isChecked = true;
    }

    /// <summary>
    /// Exactly one of the four roots stays active, the one matching tabState.
    /// </summary>
    void showTab(eTabState tabState)
    {
        TotalRanking.SetActive(tabState == eTabState.TotalRanking);
        FriendsRanking.SetActive(tabState == eTabState.FriendRanking);
        RewardList.SetActive(tabState == eTabState.RewardList);
        CompleteRewardList.SetActive(tabState == eTabState.CompleteRewardList);

        currentTabState = tabState;
    }

    void OnClick_Radio_TotalRankingList(bool isActive)
    {
        // An unchecked box reports false, and that event is ignored, so only the newly selected
        // tab refreshes.
        if (!isActive)
            return;


        showTab(eTabState.TotalRanking);
        Label_Notice.text = LocaleString.Find("Wave.RankinNotice");
        
        StartCoroutine(Coroutine_ReFreshTotalRankingList());
    }

    void OnClick_Radio_FriendRankingList(bool isActive)
    {
        if (!isActive)
            return;


        showTab(eTabState.FriendRanking);
        Label_Notice.text = LocaleString.Find("Wave.RankinNotice");
        
        StartCoroutine(Coroutine_ReFreshFriendsRankingList());
    }

    void OnClick_Radio_RewardList(bool isActive)
    {
        if (!isActive)
            return;


        showTab(eTabState.RewardList);
        Label_Notice.text = LocaleString.Find("Wave.RankinNotice");
        
        StartCoroutine(Coroutine_ReFreshRankingRewardList());
    }

    void OnClick_Radio_CompleteRewardList(bool isActive)
    {
        if (!isActive)
            return;

        showTab(eTabState.CompleteRewardList);
        // The completion-reward tab uses its own notice text; the other three tabs share
        // Wave.RankinNotice.
        Label_Notice.text = LocaleString.Find("Wave.CompleteReward");

        StartCoroutine(Coroutine_ReFreshCompleteRewardList());
    }

    IEnumerator Coroutine_ReFreshTotalRankingList()
    {
        // The top 50 weekly entries are fetched only while the cached list is empty. If that fetch
        // fails, the coroutine ends before clearing, so the tab keeps whatever rows it had. A
        // non-empty cache is shown again without a new request.
        if (RankingManager.instance.WaveRankingInfoTotalList.Count == 0)
        {
            yield return StartCoroutine(RankingManager.instance.Coroutine_GetTopRank(RankingManager.eRankingType.Wave, 50, RankPeriod.WEEK));

            if (RankingManager.instance.GetTopRank_OK == false)
            {
                yield break;
            }
        }

        // Rows are removed first, then rebuilt from the full cached list.
        yield return StartCoroutine(Coroutine_DeleteAllTotalRankingList());
        yield return StartCoroutine(Coroutine_AddTotalRankingList());
    }

    /// <summary>
    /// Row callback from UIDraggablePanel2. An index past the list end is ignored. A row is rebound
    /// and redrawn only when it has no info yet or holds a different user_no, so a row already
    /// showing that user is not redrawn.
    /// </summary>
    void UpdateItemTotalRanking(UIListItem item, int index)
    {
        if (index >= RankingManager.instance.WaveRankingInfoTotalList.Count)
            return;

        UIItem_TotalRanking item_TotalRanking = item.Target.GetComponent<UIItem_TotalRanking>();

        if (null != item_TotalRanking)
        {
            if (item_TotalRanking.UserRankingInfo != null)
            {
                if (item_TotalRanking.UserRankingInfo.user_no != RankingManager.instance.WaveRankingInfoTotalList[index].user_no)
                {
                    item_TotalRanking.UserRankingInfo = RankingManager.instance.WaveRankingInfoTotalList[index];
                    item_TotalRanking.UpdateUserRankingInfo();
                }
            }
            else
            {
                item_TotalRanking.UserRankingInfo = RankingManager.instance.WaveRankingInfoTotalList[index];
                item_TotalRanking.UpdateUserRankingInfo();
            }
        }
    }

    IEnumerator Coroutine_AddTotalRankingList()
    {
        // widgetsAreStatic on the enclosing UIPanel is saved and switched off while rows are
        // created and positioned, then restored to its saved value at the end.
        UIPanel p = NGUITools.FindInParents<UIPanel>(TotalRankingDragPanel);
        var widgetsAreStatic = p.widgetsAreStatic;

        p.widgetsAreStatic = false;

        yield return StartCoroutine
            (TotalRankingDragPanel.GetComponent<UIDraggablePanel2>().Coroutine_Init
            (RankingManager.instance.WaveRankingInfoTotalList.Count, 
            UpdateItemTotalRanking, 
            new WaitForEndOfFrame()));
        
        // Even after Coroutine_Init has been awaited, InitComplete is still polled once per end of
        // frame before layout starts.
        while (TotalRankingDragPanel.GetComponent<UIDraggablePanel2>().InitComplete == false)
        {
            yield return new WaitForEndOfFrame();
        }

        // The grid reposition, scroll reset and panel refresh run in this order, after all rows
        // exist.
        TotalRankingGrid.GetComponent<UIGrid>().Reposition();
        TotalRankingDragPanel.GetComponent<UIDraggablePanel2>().ResetPosition();
        p.Refresh();

        p.widgetsAreStatic = widgetsAreStatic;
    }

    /// <summary>
    /// Removes the rows synchronously; the coroutine form only lets the refresh chain it with yield
    /// return.
    /// </summary>
    IEnumerator Coroutine_DeleteAllTotalRankingList()
    {
        TotalRankingDragPanel.GetComponent<UIDraggablePanel2>().RemoveAll();
        yield break;
    }

    IEnumerator Coroutine_ReFreshFriendsRankingList()
    {
        // An empty friends cache triggers a weekly member-score request, and the coroutine stops
        // if it fails. A filled cache is instead updated by
        // Coroutine_UpdateWaveMyFriendsRankingInfo. In both successful cases the list is cleared
        // and rebuilt.
        if (RankingManager.instance.WaveRankingInfoFriendsList.Count == 0)
        {
            yield return StartCoroutine(RankingManager.instance.Coroutine_GetMemberScore(RankingManager.eRankingType.Wave, RankPeriod.WEEK));

            if (RankingManager.instance.GetMemberScore_OK == false)
                yield break;          
        }
        else
            yield return StartCoroutine(RankingManager.instance.Coroutine_UpdateWaveMyFriendsRankingInfo());
        
        yield return StartCoroutine(Coroutine_DeleteAllFriendsRankingList());
        yield return StartCoroutine(Coroutine_AddFriendsRankingList());
    }

    /// <summary>
    /// Uses the same binding rule as the total list, keyed on user_no and using the same item
    /// component, but reads WaveRankingInfoFriendsList.
    /// </summary>
    void UpdateItemFriendsRanking(UIListItem item, int index)
    {
        if (index >= RankingManager.instance.WaveRankingInfoFriendsList.Count)
            return;

        UIItem_TotalRanking item_FriendsRanking = item.Target.GetComponent<UIItem_TotalRanking>();

        if (null != item_FriendsRanking)
        {
            if (item_FriendsRanking.UserRankingInfo != null)
            {
                if (item_FriendsRanking.UserRankingInfo.user_no != RankingManager.instance.WaveRankingInfoFriendsList[index].user_no)
                {
                    item_FriendsRanking.UserRankingInfo = RankingManager.instance.WaveRankingInfoFriendsList[index];
                    item_FriendsRanking.UpdateUserRankingInfo();
                }
            }
            else
            {
                item_FriendsRanking.UserRankingInfo = RankingManager.instance.WaveRankingInfoFriendsList[index];
                item_FriendsRanking.UpdateUserRankingInfo();
            }
        }
    }

    /// <summary>
    /// Mirrors Coroutine_AddTotalRankingList for the friends panel and grid.
    /// </summary>
    IEnumerator Coroutine_AddFriendsRankingList()
    {
        UIPanel p = NGUITools.FindInParents<UIPanel>(FriendsRankingDragPanel);
        var widgetsAreStatic = p.widgetsAreStatic;

        p.widgetsAreStatic = false;

        yield return StartCoroutine
            (FriendsRankingDragPanel.GetComponent<UIDraggablePanel2>().Coroutine_Init
            (RankingManager.instance.WaveRankingInfoFriendsList.Count, 
            UpdateItemFriendsRanking, 
            new WaitForEndOfFrame()));
        
        while (FriendsRankingDragPanel.GetComponent<UIDraggablePanel2>().InitComplete == false)
        {
            yield return new WaitForEndOfFrame();
        }

        FriendsRankingGrid.GetComponent<UIGrid>().Reposition();
        FriendsRankingDragPanel.GetComponent<UIDraggablePanel2>().ResetPosition();

        p.Refresh();

        p.widgetsAreStatic = widgetsAreStatic;
    }

    IEnumerator Coroutine_DeleteAllFriendsRankingList()
    {
        FriendsRankingDragPanel.GetComponent<UIDraggablePanel2>().RemoveAll();

        yield break;
    }

    IEnumerator Coroutine_ReFreshRankingRewardList()
    {
        // Once the reward grid has any child, the tab counts as built and is left untouched on
        // later selections. The reward data is created only if RankingManager holds none.
        if (0 < RewardListGrid.transform.childCount)
            yield break;

        if (RankingManager.instance.WaveRankingRewardList.Count == 0) 
            RankingManager.instance.CreateWaveRewardList();

        yield return StartCoroutine(Coroutine_DeleteAllRankingRewardList());
        yield return StartCoroutine(Coroutine_AddRankingRewardList());
    }

    /// <summary>
    /// Rows are keyed by rank: a row is refreshed only when its Rank differs from the entry's
    /// Index. In that case rank, description key and reward count are copied before UpdateInfo is
    /// called.
    /// </summary>
    void UpdateItemRankingReward(UIListItem item, int index)
    {
        if (index >= RankingManager.instance.WaveRankingRewardList.Count)
            return;

        UIItem_TotalRanking_Reward item_TotalRenking_Reward = item.Target.GetComponent<UIItem_TotalRanking_Reward>();

        if (null != item_TotalRenking_Reward)
        {
            if (item_TotalRenking_Reward.Rank != (int)RankingManager.instance.WaveRankingRewardList[index].Index)
            {
                item_TotalRenking_Reward.Rank = (int)RankingManager.instance.WaveRankingRewardList[index].Index;
                item_TotalRenking_Reward.RankDescKey = RankingManager.instance.WaveRankingRewardList[index].DescKey;
                item_TotalRenking_Reward.RewardCount = (int)RankingManager.instance.WaveRankingRewardList[index].RewardCount;
                item_TotalRenking_Reward.UpdateInfo();
            }
        }
    }

    /// <summary>
    /// Follows the same save, init, wait, layout and restore sequence as the ranking lists, over
    /// WaveRankingRewardList.
    /// </summary>
    IEnumerator Coroutine_AddRankingRewardList()
    {
        UIPanel p = NGUITools.FindInParents<UIPanel>(RewardListDragPanel);
        var widgetsAreStatic = p.widgetsAreStatic;

        p.widgetsAreStatic = false;

        yield return StartCoroutine
            (RewardListDragPanel.GetComponent<UIDraggablePanel2>().Coroutine_Init
            (RankingManager.instance.WaveRankingRewardList.Count, 
            UpdateItemRankingReward, 
            new WaitForEndOfFrame()));
        
        while (RewardListDragPanel.GetComponent<UIDraggablePanel2>().InitComplete == false)
        {
            yield return new WaitForEndOfFrame();
        }

        RewardListGrid.GetComponent<UIGrid>().Reposition();
        RewardListDragPanel.GetComponent<UIDraggablePanel2>().ResetPosition();

        p.Refresh();

        p.widgetsAreStatic = widgetsAreStatic;
    }

    IEnumerator Coroutine_DeleteAllRankingRewardList()
    {
        RewardListDragPanel.GetComponent<UIDraggablePanel2>().RemoveAll();

        yield break;
    }

    /// <summary>
    /// Applies the same build-once rule as the reward tab, using CompleteRewardListGrid and
    /// WaveCompleteRewardList.
    /// </summary>
    IEnumerator Coroutine_ReFreshCompleteRewardList()
    {
        if (0 < CompleteRewardListGrid.transform.childCount)
            yield break;

        if (RankingManager.instance.WaveCompleteRewardList.Count == 0)
            RankingManager.instance.CreateWaveCompleteRewardList();

        yield return StartCoroutine(Coroutine_DeleteAllCompleteRewardList());
        yield return StartCoroutine(Coroutine_AddCompleteRewardList());
    }

    /// <summary>
    /// Assigns the entry when the row has none or holds a different Index; no separate redraw call
    /// is made here.
    /// </summary>
    void UpdateItemCompleteReward(UIListItem item, int index)
    {
        if (index >= RankingManager.instance.WaveCompleteRewardList.Count)
            return;

        UIItem_WaveCompleteReward item_WaveRewardList = item.Target.GetComponent<UIItem_WaveCompleteReward>();

        if (null != item_WaveRewardList)
        {
            if (item_WaveRewardList.waveCompleteReward != null)
            {
                if (item_WaveRewardList.waveCompleteReward.Index != RankingManager.instance.WaveCompleteRewardList[index].Index)
                {
                    item_WaveRewardList.waveCompleteReward = RankingManager.instance.WaveCompleteRewardList[index];
                }
            }
            else
            {
                item_WaveRewardList.waveCompleteReward = RankingManager.instance.WaveCompleteRewardList[index];
            }
        }
    }

    /// <summary>
    /// Runs the same sequence again for the completion-reward panel.
    /// </summary>
    IEnumerator Coroutine_AddCompleteRewardList()
    {
        UIPanel p = NGUITools.FindInParents<UIPanel>(CompleteRewardListDragPanel);
        var widgetsAreStatic = p.widgetsAreStatic;

        p.widgetsAreStatic = false;

        yield return StartCoroutine
            (CompleteRewardListDragPanel.GetComponent<UIDraggablePanel2>().Coroutine_Init
            (RankingManager.instance.WaveCompleteRewardList.Count, 
            UpdateItemCompleteReward, 
            new WaitForEndOfFrame()));
        
        while (CompleteRewardListDragPanel.GetComponent<UIDraggablePanel2>().InitComplete == false)
        {
            yield return new WaitForEndOfFrame();
        }

        CompleteRewardListGrid.GetComponent<UIGrid>().Reposition();
        CompleteRewardListDragPanel.GetComponent<UIDraggablePanel2>().ResetPosition();

        p.Refresh();

        p.widgetsAreStatic = widgetsAreStatic;
    }

    IEnumerator Coroutine_DeleteAllCompleteRewardList()
    {
        CompleteRewardListDragPanel.GetComponent<UIDraggablePanel2>().RemoveAll();

        yield break;
    }


    /// <summary>
    /// Hands the button to the RankingManager reward coroutine; this panel does not change the
    /// button here.
    /// </summary>
    void OnClick_GetReward()
    {
        StartCoroutine(RankingManager.instance.Coroutine_P_GAME_RECORD_RANKING_REWARD_C(RankingManager.eRankingType.Wave, Button_GetReward));
    }

}
