/*
 * A scroll list row for one recommended guild. Assigning RecommendGuildInfo redraws the row:
 * marks, name, leader, level and free-join badge. It also switches the buttons; if the player's
 * pending application is for this guild (matched by guild_no), the request and info buttons are
 * hidden and the requesting one is shown. A request click opens a yes/no prompt whose confirm
 * calls ApplyGuild. An info click fetches the guild by name and opens the visit panel, guarded by
 * the visiting flag.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using AssetBundles;

public class UIItem_GuildInfo_Recommend : cUIScrollListBase
{
    public UILabel Label_GuildLeaderName;
    public UILabel Label_GuildName;
    public UILabel Label_GuildLv;

    public GameObject FreeJoinTab;
    public UITextureFromAssetBundle GuildMarkIcon;
    public UITextureFromAssetBundle GuildMarkBack;

    public GameObject Button_Request;
    public GameObject Button_Info;
	public GameObject Button_Requesting;

    RecommendGuildInfo m_RecommendGuildInfo;
    public RecommendGuildInfo RecommendGuildInfo
    {
        get 
        {
            return m_RecommendGuildInfo;
        }
        set
        {
            m_RecommendGuildInfo = value;
            UpdateInfo();
        }
    }

    /// <summary>
    /// Clears serverWaiting and returns early on null info, leaving the previous display in place.
    /// All three buttons are reset before the pending check, so a row given new data never keeps
    /// the requesting state from its old data.
    /// </summary>
    void UpdateInfo()
    {
        serverWaiting = false;

        if (m_RecommendGuildInfo == null)
        {
            return;
        }
        
        GuildMarkIcon.spriteName = m_RecommendGuildInfo.mark_icon_index.ToString();
        GuildMarkBack.spriteName = m_RecommendGuildInfo.markBack_icon_index.ToString();
        Label_GuildName.text = m_RecommendGuildInfo.guild_name;
        Label_GuildLeaderName.text = m_RecommendGuildInfo.master_nickName;
        Label_GuildLv.text = "Lv." + m_RecommendGuildInfo.Lv.ToString();

        if (m_RecommendGuildInfo.free_Join)
        {
            FreeJoinTab.SetActive(true);
        }
        else
        {
            FreeJoinTab.SetActive(false);
        }

		Button_Request.SetActive(true);
        Button_Info.SetActive(true);
		Button_Requesting.SetActive(false);

        if (GuildManager.instance.guildBaseInfo != null && GuildManager.instance.guildBaseInfo.submmitted_Guild && GuildManager.instance.guildBaseInfo.guild_no == m_RecommendGuildInfo.guild_no)
        {
            Button_Request.SetActive(false);
            Button_Info.SetActive(false);
			Button_Requesting.SetActive(true);
        }
    }

    /// <summary>
    /// Cleared on every UpdateInfo. OnClick_Request returns while it is set.
    /// </summary>
    private bool serverWaiting = false;

    void OnClick_Request()
    {
        if (!UITouchBlocker.TryLock(string.Empty))
            return;

        if (serverWaiting == true)
            return;

        string Message = string.Format(LocaleString.Find("Lobby.Guild.RequestJoin"), m_RecommendGuildInfo.guild_name);

        PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(Message, OnApplyGuild, null, LocaleString.Find("Common.Request"), LocaleString.Find("Common.Cancel"));
    }

    /// <summary>
    /// Calls ApplyGuild with this row's guild_no. The row's buttons are not changed here.
    /// </summary>
    void OnApplyGuild()
    {
        GuildManager.instance.ApplyGuild(m_RecommendGuildInfo.guild_no);
    }

    void OnClick_GuildInfo()
    {
        if (!UITouchBlocker.TryLock(string.Empty))
            return;

        if (visiting == true)
            return;

        StartCoroutine(Coroutine_Clan_Visit());

    }

    bool visiting = false;

    /// <summary>
    /// Raises the visiting flag, then searches by this row's guild_name. If the server read
    /// succeeded, it shows the visit panel and gives it VisitGuildInfo. The flag is cleared whether
    /// or not the read succeeded.
    /// </summary>
    IEnumerator Coroutine_Clan_Visit()
    {
        visiting = true;

        yield return StartCoroutine(GuildManager.instance.Coroutine_Clan_Search_Visit(m_RecommendGuildInfo.guild_name));

        if (GuildManager.instance.ServerReadOK == true)
        {
            PanelRoot.Show<UIPanel_Guild_Visit_Info>();
            PanelRoot.Get<UIPanel_Guild_Visit_Info>().guildInfo = GuildManager.instance.VisitGuildInfo;
        }

        visiting = false;
    }
    
}
