/*
 * Fills one row of the guild giant boss damage ranking from a GuildUserinfo. Assigning the
 * GuildUserInfo property stores the user and immediately calls UpdateInfo. UpdateInfo sets the
 * rank badge or rank text, the guild master or sub-master badge, the hero icon, the name, the
 * level and the total damage. The visit handler then uses the stored user number to visit that
 * user.
 */
using UnityEngine;

public class UIItem_GuildGiantBossDamageRanking : cUIScrollListBase
{
    #region NGUI Variable
    public UISprite m_Sprite_Ranking;
    public UILabel m_Label_Ranking;

    public UIHeroIcon_Small m_HeroIcon;

    public UISprite m_Sprite_Leader;
    public UILabel m_Label_UserName;
    public UILabel m_Label_UserLevel;
    public UILabel m_Label_Damage;
    #endregion

    private GuildUserinfo m_GuildUserInfo;

    /// <summary>
    /// Ranks 1 to 3 index this array directly, so slot 0 only keeps the offsets aligned.
    /// </summary>
    private string[] RankingSpriteName = { string.Empty, "1st", "2nd", "3th" };

    public GuildUserinfo GuildUserInfo
    {
        set
        {
            m_GuildUserInfo = value;
            UpdateInfo();
        }
        get { return m_GuildUserInfo; }
    }

    public void UpdateInfo()
    {
        // All optional visuals are hidden first so that a row reassigned to another user doesn't
        // keep the previous user's badges. Exactly one of the rank sprite or rank label is
        // re-enabled below.
        m_Sprite_Ranking.gameObject.SetActive(false);
        m_Label_Ranking.gameObject.SetActive(false);
        m_Sprite_Leader.gameObject.SetActive(false);

        // Rank 7, for example, becomes "7" followed by the localized Arena.rank suffix. Ranks 1 to
        // 3 pick a medal sprite by name instead.
        if(m_GuildUserInfo.guildGiantBossClannerInfo.Ranking > 3)
        {
            m_Label_Ranking.gameObject.SetActive(true);
            m_Label_Ranking.text = string.Format("{0}{1}", m_GuildUserInfo.guildGiantBossClannerInfo.Ranking, LocaleString.Find("Arena.rank"));
        }
        else
        {
            m_Sprite_Ranking.gameObject.SetActive(true);
            m_Sprite_Ranking.spriteName = RankingSpriteName[m_GuildUserInfo.guildGiantBossClannerInfo.Ranking];
        }

        if(m_GuildUserInfo.IsGuildMaster)
        {
            m_Sprite_Leader.gameObject.SetActive(true);
            m_Sprite_Leader.spriteName = "icon_guildmaster";
        }
        else if(m_GuildUserInfo.IsGuildSubMaster)
        {
            m_Sprite_Leader.gameObject.SetActive(true);
            m_Sprite_Leader.spriteName = "icon_guildmaster_lt";
        }

        m_HeroIcon.heroInfo = m_GuildUserInfo.Hero;

        m_Label_UserName.text = m_GuildUserInfo.nick_name;
        m_Label_UserLevel.text = string.Format("LV.{0}", m_GuildUserInfo.user_level);
        m_Label_Damage.text = string.Format("{0}  {1}", LocaleString.Find("Lobby.Guild.GuildGiantBoss.TotalDamage"), m_GuildUserInfo.guildGiantBossClannerInfo.DamageAmount);
    }

    void OnClick_Visit()
    {
        // If another touch action already holds the lock, the click is dropped without visiting.
        if (!UITouchBlocker.TryLock())
            return;
        
        VisitFriendManager.instance.OnVisit_GUildUser(m_GuildUserInfo.user_no, false);
    }
}
