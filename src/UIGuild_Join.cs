/*
 * Drives the guild-joining screen. On initialize it reads the player's guild base info: if an
 * application is pending, it fetches that guild by name and fills the info block; otherwise it
 * shows the no-join label. It then fetches the recommended guilds, sorts them by the active tab
 * and hands them to a draggable panel, which fills each row by index through a callback. A
 * separate search grid holds the single result of a name search and is cleared before each new
 * result. The serverWaiting flag is raised by the cancel, visit and search coroutines, and click
 * handlers return early while it is set, so only one such request runs at a time.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using System.Linq;
using UnityEngine;
using AssetBundles;

public class UIGuild_Join : MonoBehaviour
{
    public GameObject Guild_Info;
    public GameObject Label_JoinNone;

    public UILabel Label_GuildLeaderName;
    public UILabel Label_GuildName;
    public UILabel Label_GuildLv;
    public UILabel Label_GuildUserCount_Value;
    public UIInput Input_GuildSearch;

    public GameObject FreeJoinTab;
    public UITextureFromAssetBundle GuildMarkIcon;
    public UITextureFromAssetBundle GuildMarkBack;

    public UILabel Label_SearchComment;
    public GameObject GridSearch;
    public GameObject SearchPrefab;

    public enum eRECOMMEND_TAB_TYPE
    {
        Level,
        FreeJoin,
    }
    /// <summary>
    /// Active sort tab, read by Coroutine_RefreshRecommendGuildList. It starts as Level, the enum's
    /// first (zero) value, until a tab check handler changes it.
    /// </summary>
    eRECOMMEND_TAB_TYPE m_eRecommendTabType;

    public UICheckbox[] m_Tab_Recommend;
    public UIDraggablePanel2 m_DraggablePanel_Recommend;
    public UIPanel m_Panel_Recommend;

    public UIGrid m_Grid_Recommend;

    /// <summary>
    /// Set to true while a cancel, visit or search request is running, and cleared when that
    /// request ends. Coroutine_initialize also resets it, so a fresh initialize always starts
    /// unblocked.
    /// </summary>
    private bool serverWaiting = false;

    void Start ()
    {
    }
	
	
	void Update ()
    {
	
	}

    /// <summary>
    /// Public entry point. It is also called again after a successful join cancel to redraw the
    /// whole screen.
    /// </summary>
    public void initialize()
    {
        StartCoroutine(Coroutine_initialize());
    }

    /// <summary>
    /// If the base info is null, the coroutine exits before changing any UI. Both the info block
    /// and the no-join label are hidden before the pending guild is searched, so neither shows
    /// while the request runs. If that search leaves SearchGuildInfo null, the coroutine stops,
    /// which also skips the recommend refresh and the tab selection below.
    /// </summary>
    IEnumerator Coroutine_initialize()
    {
        serverWaiting = false;

        if (GuildManager.instance.guildBaseInfo == null)
        {
            yield break;
        }

        if (GuildManager.instance.guildBaseInfo.submmitted_Guild)
        {
            Guild_Info.SetActive(false);
            Label_JoinNone.SetActive(false);

            yield return StartCoroutine(GuildManager.instance.Coroutine_Clan_Search(GuildManager.instance.guildBaseInfo.guild_name));

            if (GuildManager.instance.SearchGuildInfo == null)
            {
                yield break;
            }

            // Sprite names are the numeric indices as text; for example, mark index 3 becomes "3".
            // The marks and the name come from the base info, the rest from the search result.
            GuildMarkIcon.spriteName = GuildManager.instance.guildBaseInfo.mark_icon_index.ToString();
            GuildMarkBack.spriteName = GuildManager.instance.guildBaseInfo.markBack_icon_index.ToString();
            Label_GuildName.text = GuildManager.instance.guildBaseInfo.guild_name;
            Label_GuildLeaderName.text = GuildManager.instance.SearchGuildInfo.master_nickName;
            Label_GuildLv.text = "Lv." + GuildManager.instance.SearchGuildInfo.Lv.ToString();
            // Shown as current/max; for example, 12 members out of 30 gives "12/30".
            Label_GuildUserCount_Value.text = GuildManager.instance.SearchGuildInfo.member_Count.ToString() + "/" + GuildManager.instance.SearchGuildInfo.member_CountMax.ToString();

            if (GuildManager.instance.SearchGuildInfo.free_Join)
            {
                FreeJoinTab.SetActive(true);
            }
            else
            {
                FreeJoinTab.SetActive(false);
            }

            Guild_Info.SetActive(true);
        }
        else
        {
            Guild_Info.SetActive(false);
            Label_JoinNone.SetActive(true);
        }

        // Both branches reach this point, so the recommended list is rebuilt whether or not an
        // application is pending.
        yield return StartCoroutine(Coroutine_RefreshRecommend());

        // Selects the first recommend tab once the list has been built.
        m_Tab_Recommend[0].isChecked = true;

        // The hint label appears only while the search grid has no children.
        // Coroutine_Guild_Search hides it once a result arrives.
        if(GridSearch.transform.childCount <= 0)
            Label_SearchComment.gameObject.SetActive(true);
    }

    void UpdateInfo()
    {

    }

    #region Join_Cancel
    /// <summary>
    /// The touch lock is tried first, then the waiting flag. Passing both opens a yes/no prompt
    /// whose confirm callback starts the cancel request.
    /// </summary>
    void OnClick_Join_Cancel()
    {
        if (!UITouchBlocker.TryLock(string.Empty))
            return;

        if (serverWaiting == true)
            return;

        PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(LocaleString.Find("Lobby.Guild.CancelWanning") + "\n\n" + LocaleString.Find("Lobby.Guild.JoinCancel.msg"), OnJoinCancel);
    }

    void OnJoinCancel()
    {
        StartCoroutine(Coroutine_Cancel_Application());
    }

    /// <summary>
    /// On success the flag is cleared before the confirm message and the call to initialize, so the
    /// redraw starts unblocked. On failure only the flag is cleared and the screen stays as it was.
    /// </summary>
    IEnumerator Coroutine_Cancel_Application()
    {
        serverWaiting = true;

        yield return StartCoroutine(GuildManager.instance.Coroutine_Cancel_Application());

        if (GuildManager.instance.ServerReadOK == true)
        {
            serverWaiting = false;

            PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.Guild.JoinCancel.OK"), null);

            initialize();

            yield break;
        }

        serverWaiting = false;
    }
    #endregion

    #region Visit
    void OnClick_Guild_Info()
    {
        if (!UITouchBlocker.TryLock(string.Empty))
            return;

        if (serverWaiting == true)
            return;

        StartCoroutine(Coroutine_Clan_Visit());
    }

    /// <summary>
    /// Visits the guild named in the base info. The visit panel is shown first, and its guildInfo
    /// is assigned afterwards from VisitGuildInfo.
    /// </summary>
    IEnumerator Coroutine_Clan_Visit()
    {
        serverWaiting = true;

        yield return StartCoroutine(GuildManager.instance.Coroutine_Clan_Search_Visit(GuildManager.instance.guildBaseInfo.guild_name));

        if (GuildManager.instance.ServerReadOK == true)
        {
            PanelRoot.Show<UIPanel_Guild_Visit_Info>();
            PanelRoot.Get<UIPanel_Guild_Visit_Info>().guildInfo = GuildManager.instance.VisitGuildInfo;
        }

        serverWaiting = false;
    }

    #endregion

    #region Guild_Recommand
    /// <summary>
    /// The refresh-time check runs before the waiting check, so a refresh that comes too early
    /// shows the not-yet message even while another request is running. The refresh coroutine
    /// started here does not set serverWaiting.
    /// </summary>
    void OnClick_Guild_Recommand_Refresh()
    {
        if (!UITouchBlocker.TryLock(string.Empty))
            return;

        if (GuildManager.instance.CheckRecommandGuildRefresh() == false)
        {
            PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.Community.NotYetRefreshTime"), null);
            return;
        }

        if (serverWaiting == true)
            return;

        StartCoroutine(Coroutine_RefreshRecommend());        
    }

    /// <summary>
    /// Raises the waiting flag, fetches the recommended guilds from the server, then rebuilds
    /// through Refresh_RecommandGuildList before lowering the flag.
    /// </summary>
    IEnumerator Coroutine_Guild_Recommand_Refresh()
    {
        serverWaiting = true;

        yield return StartCoroutine(GuildManager.instance.Coroutine_Clan_Recommand_Search());

        Refresh_RecommandGuildList();

        serverWaiting = false;
    }
    #endregion

    #region Guild_Search
    /// <summary>
    /// Empty input only shows a prompt; no request is sent.
    /// </summary>
    void OnClick_Guild_Search()
    {
        if (!UITouchBlocker.TryLock(string.Empty))
            return;

        if (string.IsNullOrEmpty(Input_GuildSearch.text))
        {
            PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.Guild.Name.Input"), null);
            return;
        }

        if (serverWaiting == true)
            return;

        StartCoroutine(Coroutine_Guild_Search());
    }

    /// <summary>
    /// If the search result is null, the input is cleared and the grid and hint label are left
    /// unchanged. Otherwise the hint is hidden, the search grid is emptied through
    /// DeleteAllRecommandGuildList, and the single result is added.
    /// </summary>
    IEnumerator Coroutine_Guild_Search()
    {
        serverWaiting = true;

        yield return StartCoroutine(GuildManager.instance.Coroutine_Clan_Recommand_Search_One(Input_GuildSearch.text));

        if (GuildManager.instance.SearchRecommendGuildInfo == null)
        {
            serverWaiting = false;

            Input_GuildSearch.text = string.Empty;

            yield break;
        }

        Label_SearchComment.gameObject.SetActive(false);

        DeleteAllRecommandGuildList();
        AddSearchGuildList();
        
        serverWaiting = false;
    }

    /// <summary>
    /// The panel's widgetsAreStatic value is saved and turned off while the child is added and the
    /// layout is redone, then restored. Steps run in this order: add the item, reset the scroll,
    /// reposition the grid, refresh the panel.
    /// </summary>
    void AddSearchGuildList()
    {
        if (GuildManager.instance.SearchRecommendGuildInfo == null)
            return;
        
        UIPanel GridSearchPanel = NGUITools.FindInParents<UIPanel>(GridSearch);

        bool d = GridSearchPanel.widgetsAreStatic;

        GridSearchPanel.widgetsAreStatic = false;

        GameObject imsi = NGUITools.AddChild(GridSearch, SearchPrefab);
        imsi.GetComponent<UIItem_GuildInfo_Recommend>().RecommendGuildInfo = GuildManager.instance.SearchRecommendGuildInfo;

        GridSearchPanel.GetComponent<UIDraggablePanel>().ResetPosition();

        GridSearch.GetComponent<UIGrid>().Reposition();

        GridSearchPanel.Refresh();

        GridSearchPanel.widgetsAreStatic = d;
    }

    /// <summary>
    /// Empty submissions are ignored. A string longer than 9 characters, for example 10, shows a
    /// warning and is not copied. Strings of 1 to 9 characters are written into the search input.
    /// </summary>
    void OnSubmit_Guild_Search(string i_inputString)
    {
        if (string.IsNullOrEmpty(i_inputString))
            return;

        if (i_inputString.Length > 9)
        {
            PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.Guild.Name.Wanning"), null);
            return;
        }

        Input_GuildSearch.text = i_inputString;
    }
    #endregion

    /// <summary>
    /// Clears, then re-adds. The clearing step empties the search grid.
    /// </summary>
    public void Refresh_RecommandGuildList()
    {
        DeleteAllRecommandGuildList();
        AddRecommandGuildList();
    }


    void AddRecommandGuildList()
    {
    }

    /// <summary>
    /// Children are destroyed from the last index down to 0 (for 3 children: 2, 1, 0), so each
    /// GetChild index still points at a live child. DetachChildren then unparents anything still
    /// attached. widgetsAreStatic is restored at the end, as in AddSearchGuildList.
    /// </summary>
    void DeleteAllRecommandGuildList()
    {
        int guildItemCount = GridSearch.transform.childCount;

        if (guildItemCount <= 0)
            return;

        UIPanel GridSearchPanel = NGUITools.FindInParents<UIPanel>(GridSearch);

        bool d = GridSearchPanel.widgetsAreStatic;

        GridSearchPanel.widgetsAreStatic = false;

        for (int i = guildItemCount - 1; i >= 0; i--)
        {
            Transform ItemTrans = GridSearch.transform.GetChild(i);
            if (ItemTrans == null) continue;

            GameObject Item = ItemTrans.gameObject;
            if (Item == null) continue;

            NGUITools.DestroyImmediate(Item);
        }

        GridSearch.transform.DetachChildren();

        GridSearchPanel.widgetsAreStatic = d;
    }

    #region 레벨 정렬
    /// <summary>
    /// Acts only on the checked event. The unchecked event from the other tab returns early, so
    /// each tab switch triggers one rebuild.
    /// </summary>
    void OnCheck_RecommendGuild_LevelSort(bool isCheck)
    {
        if(!isCheck)
        {
            return;
        }

        m_eRecommendTabType = eRECOMMEND_TAB_TYPE.Level;
        StartCoroutine(Coroutine_RefreshRecommendGuildList());
    }
    #endregion

    #region 자유가입 정렬
    void OnCheck_RecommendGuild_FreeJoinSort(bool isCheck)
    {
        if(!isCheck)
        {
            return;
        }
        
        m_eRecommendTabType = eRECOMMEND_TAB_TYPE.FreeJoin;
        StartCoroutine(Coroutine_RefreshRecommendGuildList());
    }
    #endregion

    #region 추천 길드 리스트 전체 갱신
    /// <summary>
    /// Fetches the list from the server, then rebuilds the panel. The fetch alone does not touch
    /// the panel.
    /// </summary>
    IEnumerator Coroutine_RefreshRecommend()
    {
        yield return StartCoroutine(GuildManager.instance.Coroutine_Clan_Recommand_Search());
        yield return StartCoroutine(Coroutine_RefreshRecommendGuildList());
    }
    #endregion

    #region 추천 길드 리스트 갱신
    /// <summary>
    /// The sync-loading panel stays up for the whole rebuild. The sort reorders the shared
    /// RecommendGuildInfoList in place, so the indices given to OnUpdateItem_RecommendGuild follow
    /// the sorted order. The panel is initialised with the list count and the row callback, and the
    /// grid is repositioned afterwards.
    /// </summary>
    IEnumerator Coroutine_RefreshRecommendGuildList()
    {
        PanelRoot.Show<UIPanel_SyncLoading>();

        bool oldWidgetStatic = m_Panel_Recommend.widgetsAreStatic;
        m_Panel_Recommend.widgetsAreStatic = false;

        m_DraggablePanel_Recommend.RemoveAll();

        switch(m_eRecommendTabType)
        {
            case eRECOMMEND_TAB_TYPE.Level:
            {
                GuildManager.instance.RecommendGuildInfoList.Sort(new RecommendGuildComparer_Level());
            }
            break;
            
            case eRECOMMEND_TAB_TYPE.FreeJoin:
            {
                GuildManager.instance.RecommendGuildInfoList.Sort(new RecommendGuildComparer_FreeJoin());
            }
            break;
        }

        yield return StartCoroutine(m_DraggablePanel_Recommend.Coroutine_Init(GuildManager.instance.RecommendGuildInfoList.Count, OnUpdateItem_RecommendGuild, new WaitForEndOfFrame()));

        m_Grid_Recommend.Reposition();
        m_DraggablePanel_Recommend.ResetPosition();

        m_Panel_Recommend.Refresh();

        m_Panel_Recommend.widgetsAreStatic = oldWidgetStatic;

        PanelRoot.Hide<UIPanel_SyncLoading>();
    }

    /// <summary>
    /// Maps a row index straight into the shared sorted list. Rows whose target has no recommend
    /// item component are skipped.
    /// </summary>
    void OnUpdateItem_RecommendGuild(UIListItem listItem, int index)
    {
        UIItem_GuildInfo_Recommend item = listItem.Target.GetComponent<UIItem_GuildInfo_Recommend>();
        if(item == null)
        {
            return;
        }

        item.RecommendGuildInfo = GuildManager.instance.RecommendGuildInfoList[index];
    }
    #endregion
}
