/*
 * A larger recommended-guild row. Assigning RecommendGuildInfo fills the marks, name, leader,
 * level, a localized member count and the free-join badge. The info button is disabled when this
 * guild matches the player's own guild. A click on it fetches the guild by name and opens the
 * visit panel, guarded by the visiting flag.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using AssetBundles;

public class UIItem_GuildInfo_Recommend_Big : cUIScrollListBase
{
    public UILabel Label_GuildLeaderName;
    public UILabel Label_GuildName;
    public UILabel Label_GuildLv;
    public UILabel Label_CurrentCount;

    public GameObject FreeJoinTab;
    public UITextureFromAssetBundle GuildMarkIcon;
    public UITextureFromAssetBundle GuildMarkBack;

    public GameObject Button_Info;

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

    void UpdateInfo()
    {
        if (m_RecommendGuildInfo == null)
        {
            return;
        }
        
        GuildMarkIcon.spriteName = m_RecommendGuildInfo.mark_icon_index.ToString();
        GuildMarkBack.spriteName = m_RecommendGuildInfo.markBack_icon_index.ToString();
        Label_GuildName.text = m_RecommendGuildInfo.guild_name;
        Label_GuildLeaderName.text = m_RecommendGuildInfo.master_nickName;
        Label_GuildLv.text = "Lv." + m_RecommendGuildInfo.Lv.ToString();

        // For example, 12 members out of 30 gives "12/30", which is placed into the localized
        // current-count template.
        string count = m_RecommendGuildInfo.member_Count.ToString() + "/" + m_RecommendGuildInfo.member_CountMax.ToString();
        Label_CurrentCount.text = string.Format(LocaleString.Find("Lobby.Guild.CurrentCountValue"), count);

        if (m_RecommendGuildInfo.free_Join)
        {
            FreeJoinTab.SetActive(true);
        }
        else
        {
            FreeJoinTab.SetActive(false);
        }

        // When MyGuildInfo is null, the info button keeps whatever enabled state it had before.
        if(GuildManager.instance.MyGuildInfo != null)
        {
            if(GuildManager.instance.MyGuildInfo.guild_no == m_RecommendGuildInfo.guild_no)
            {
                Button_Info.GetComponent<UIButton>().isEnabled = false;
            }
            else
            {
                Button_Info.GetComponent<UIButton>().isEnabled = true;
            }
        }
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
    /// Raises the visiting flag and searches by this row's guild_name. If the read succeeded, it
    /// opens the visit panel with VisitGuildInfo. The flag is cleared either way.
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
