/*
 * Plain data records for clan screens: recommended-clan search entries, clan members, skill tree
 * nodes, dungeon clear records, clan shop stock timers and giant boss state for the clan and for
 * each member. Several classes pair a constructor that sets defaults with a Clear that restores
 * them, so an instance can be reused. GuildUserinfo's Public_Data setter turns a member's JSON
 * string into a HeroInfo with runes and an essence stamp through the Player_Info singleton.
 * ClanShopArrangeInfo and GuildGiantBossInfo turn a remaining-seconds value into a local expiry
 * and count down from it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Schema;
using ManagedWebService;
using static RootScript;
using LitJson;
using GameKernel;

/// <summary>
/// Clan 추천 검색 인포
/// </summary>
public class RecommendGuildInfo
{
    public int          guild_no;
    public string       guild_name;
    public int          Lv;
    public int          mark_icon_index;
    public int          markBack_icon_index;

    public int          member_Count;
    public int          member_CountMax;

    public bool         block_Join;
    public bool         free_Join;
    public int          Joinlimit_userLv;
    public string       master_nickName;
    public string       introduction_msg;
    public DateTime     foundation_date;

    /// <summary>
    /// Defaults are level 1, a member cap of 50, open joining, minimum user level 1 and a
    /// foundation date of now; Clear restores these same values and zeroes the rest.
    /// </summary>
    public RecommendGuildInfo()
    {
        guild_name          = string.Empty;
        Lv                  = 1;
        member_CountMax     = 50;
        free_Join           = true;
        Joinlimit_userLv    = 1;
        master_nickName     = string.Empty;
        introduction_msg    = string.Empty;
        foundation_date     = DateTime.Now;
    }

    /// <summary>
    /// Mirrors the constructor's defaults field by field, so a field added to one must be added to
    /// the other.
    /// </summary>
    public void Clear()
    {
        guild_no                = 0;
        guild_name              = string.Empty;
        Lv                      = 1;
        mark_icon_index         = 0;
        markBack_icon_index     = 0;
        member_Count            = 0;
        member_CountMax         = 50;
        block_Join              = false;
        free_Join               = true;
        Joinlimit_userLv        = 1;
        master_nickName         = string.Empty;
        introduction_msg        = string.Empty;       
        foundation_date         = DateTime.Now;
    }
}

/// <summary>
/// Clan 유저 인포
/// </summary>
public class GuildUserinfo
{
    public long         user_no;
    public int          clanner_grade;
    public DateTime     ipt_time;
    public DateTime     last_login_time;
    public string       nick_name;
    public short        user_level;
    public int          char_index;
    public DateTime     attend_date;
    public DateTime     prev_attend_date;
    public string       message;
    public DateTime     last_message_time;
    public ulong        score;
    public byte         veto;
    public uint         loyalty;

    private string      public_data;

    public bool         ApplicationUser;
    public bool         IsAdmin;

    public HeroInfo     Hero;
    /// <summary>
    /// Created with the member so that Clear can reset it without a null check; Hero, by contrast,
    /// stays null until Public_Data receives a non-empty string.
    /// </summary>
    public GuildGiantBossClannerInfo guildGiantBossClannerInfo = new GuildGiantBossClannerInfo();
    
    public bool IsGuildMaster
    {
        // Grade 1 is the master and grade 2 the sub-master; IsGuildAdmin below is true for either,
        // and is separate from the IsAdmin field.
        get { return 1 == clanner_grade; }
    }

    public bool IsGuildSubMaster
    {
        get { return 2 == clanner_grade; }
    }
    
    public bool IsGuildAdmin
    {
        get { return 1 == clanner_grade || 2 == clanner_grade; }
    }
    
    public GuildUserinfo()
    {        
        nick_name       = string.Empty;
        ipt_time        = DateTime.Now;
        last_login_time = DateTime.Now;
        user_level      = 1;
        attend_date     = DateTime.Now;
        prev_attend_date= DateTime.Now;
        message         = string.Empty;
        // Unlike the other dates, which start at now, the last message time starts at
        // DateTime.MinValue.
        last_message_time= DateTime.MinValue;
        public_data     = string.Empty;
    }

    /// <summary>
    /// Hero is not reset here, so a previous member's hero stays until Public_Data is assigned
    /// again.
    /// </summary>
    public void Clear()
    {
        user_no         = 0;
        clanner_grade   = 0;
        ipt_time        = DateTime.Now;
        last_login_time = DateTime.Now;
        nick_name       = string.Empty;
        user_level      = 1;
        char_index      = 0;
        attend_date     = DateTime.Now;
        prev_attend_date= DateTime.Now;
        message         = string.Empty;
        last_message_time = DateTime.MinValue;
        score           = 0;
        veto            = 0;
        loyalty         = 0;
        public_data     = string.Empty;
        ApplicationUser = false;
        IsAdmin         = false;

        guildGiantBossClannerInfo.Clear();
    }

    /// <summary>
    /// Write-only: the raw string is stored, and a null value becomes empty and is only logged with
    /// user_no.
    /// </summary>
    public string Public_Data
    {
        set {
            public_data = value;

            if (string.IsNullOrEmpty(public_data))
            {
                public_data = string.Empty;
                DebugEditor.Log("Guild User public_data Null !!!!!!!   " + user_no);
            }
            else
            {
                try
                {
                    // Hero is replaced with a blank HeroInfo before parsing, so if the mapping
                    // below throws, the member keeps that blank hero rather than the previous one.
                    Hero = new HeroInfo();

                    GuildManager.clanner_pub_data clannerData = LitJson.JsonMapper.ToObject<GuildManager.clanner_pub_data>(public_data);

                    // The hero is built from four of the parsed fields plus three zero arguments;
                    // if this returns null, Hero is null and rune and stamp setup is skipped.
                    Hero = Player_Info.instance.CreateHero_ByIndex(Convert.ToInt32(clannerData.b), Convert.ToInt32(clannerData.c), 0, 0, 0, (byte)Convert.ToInt32(clannerData.d), (byte)Convert.ToInt32(clannerData.e));

                    if(Hero != null)
                    {
                        // Twelve rune fields go into an array whose index is the rune slot; a
                        // non-numeric field makes Convert.ToInt32 throw, which the catch below
                        // handles.
                        long[] runes = { Convert.ToInt32(clannerData.f), Convert.ToInt32(clannerData.g), Convert.ToInt32(clannerData.h), Convert.ToInt32(clannerData.i), Convert.ToInt32(clannerData.j), Convert.ToInt32(clannerData.k), Convert.ToInt32(clannerData.l), Convert.ToInt32(clannerData.m), Convert.ToInt32(clannerData.n), Convert.ToInt32(clannerData.o), Convert.ToInt32(clannerData.p), Convert.ToInt32(clannerData.q) };
                        for (int curRuneSlot = 0; curRuneSlot < runes.Length; ++curRuneSlot)
                        {
                            // Zero marks an empty slot: with entries {5, 0, 7, 0, …}, rune 5 goes
                            // into slot 0 and rune 7 into slot 2, and slots 1 and 3 stay empty.
                            if (runes[curRuneSlot] == 0)
                                continue;
                            RuneInfo rune = Player_Info.instance.CreateRune((int)runes[curRuneSlot], 1);
                            if (rune != null)
                                Hero.InsertRuneInfo(curRuneSlot, rune);
                        }

                        // The stamp string is applied only when present.
                        if (!string.IsNullOrEmpty(clannerData.r))
                            Hero.SetEssenceStempInfo(clannerData.r, true);
                    }
                }
                catch (Exception e)
                {
                    // Any failure in mapping, hero creation or rune insertion ends processing
                    // here; runes inserted before the exception stay on the hero.
                    Debug.LogError(string.Format("{0} {1} {2}", "Guild User public_data Parse Error : ", e.Message, user_no, public_data));
                }
            }
        }
    }
    
    /// <summary>
    /// Builds a localized "month day" label, e.g. March 5 gives "3" + month suffix + " " + "5" +
    /// day suffix; the two properties below format ipt_time and attend_date the same way.
    /// </summary>
    public string Login_Date
    {
        get {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            if (last_login_time.Month != 0)
            {
                sb.Append(last_login_time.Month.ToString());
                sb.Append(LocaleString.Find("Common.Month"));
                sb.Append(" ");
            }
            if (last_login_time.Day != 0)
            {
                sb.Append(last_login_time.Day.ToString());
                sb.Append(LocaleString.Find("Common.Day"));
            }

            return sb.ToString();
        }
    }

    public string Application_Date
    {
        get
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            if (ipt_time.Month != 0)
            {
                sb.Append(ipt_time.Month.ToString());
                sb.Append(LocaleString.Find("Common.Month"));
                sb.Append(" ");
            }
            if (ipt_time.Day != 0)
            {
                sb.Append(ipt_time.Day.ToString());
                sb.Append(LocaleString.Find("Common.Day"));
            }

            return sb.ToString();
        }
    }

    public string Attend_Date
    {
        get
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            if (attend_date.Month != 0)
            {
                sb.Append(attend_date.Month.ToString());
                sb.Append(LocaleString.Find("Common.Month"));
                sb.Append(" ");
            }
            if (attend_date.Day != 0)
            {
                sb.Append(attend_date.Day.ToString());
                sb.Append(LocaleString.Find("Common.Day"));
            }

            return sb.ToString();
        }
    }

    public bool IsAttend_Today()
    {
        // Compares calendar dates only, in local time, so an attendance at 23:59 yesterday is not
        // today.
        if (attend_date.Date == DateTime.Now.Date)
            return true;

        return false;
    }

    /// <summary>
    /// Dormant once attend_date plus the given days is at or before now, e.g. attended day 1 at
    /// 10:00 with 7 days gives dormant from day 8 at 10:00; with 0 days any past attendance counts
    /// as dormant.
    /// </summary>
    public bool IsDormancy(int dormancy_days)
    {
        DateTime dormancy_date = attend_date.AddDays(dormancy_days);

        if (dormancy_date <= DateTime.Now)
            return true;

        return false;
    }
}

/// <summary>
/// Groups the buff nodes of one skill tree level; the list is created in the constructor, so it is
/// never null on a new instance.
/// </summary>
public class GuildSkill_TreeInfo
{
    public int      SkillLv;
    public bool     IsLock;

    public List<GuildSkill_Tree_BuffInfo> SkillList;

    public GuildSkill_TreeInfo()
    {
        SkillList = new List<GuildSkill_Tree_BuffInfo>();
    }
}

public class GuildSkill_Tree_BuffInfo
{
    public int          SkillLv;
    public Clan_Buff    BuffSkill;
    public bool         IsLock;
    public bool         IsUsed;
    public bool         IsSelected;

}

public class GuildDunseon_Clearinfo
{
    public int						mission_index;
    public DateTime					update_date;
    public int						play_sec;
    public string					public_data;

    /// <summary>
    /// Clear below resets to these same values, so a record can be reused for the next mission.
    /// </summary>
    public GuildDunseon_Clearinfo()
    {
        mission_index	= 0;
        update_date     = DateTime.MinValue;
        play_sec	    = 0;
        public_data	    = string.Empty;
    }

    public void Clear()
    {
        mission_index	= 0;
        update_date     = DateTime.MinValue;
        play_sec	    = 0;
        public_data     = string.Empty;
    }
}

/// <summary>
/// Keeps a shop stock record plus an absolute expiry in whole seconds on the realtimeSinceStartup
/// clock.
/// </summary>
public class ClanShopArrangeInfo
{
    clan_shop_arrange m_clanShopArrange;
    long m_expierd_time;

    public ClanShopArrangeInfo()
    {
        
    }

    public clan_shop_arrange ClanShopArrange
    {
        get
        {
            return m_clanShopArrange;
        }

        set
        {
            m_clanShopArrange = value;
            
            // Setting the record restarts the countdown, e.g. clock 120.7 truncates to 120 and
            // remain_sec 300 gives expiry 420.
            m_expierd_time = (long)Time.realtimeSinceStartup + m_clanShopArrange.remain_sec;
        }
    }

    public void Refresh()
    {
        // Recomputes from the stored remain_sec, which the countdown never updates, so the full
        // original duration starts over.
        m_expierd_time = (long)Time.realtimeSinceStartup + m_clanShopArrange.remain_sec;
    }

    public long remain_sec
    {
        get
        {
            // Clamped at zero, e.g. expiry 420 read at time 500 gives 0 rather than -80.
            long restTime = m_expierd_time - (long)Time.realtimeSinceStartup;
            if (restTime <= 0)
                return 0;

            return restTime;
        }
    }

    public string expire_type
    {
        get
        {
            return m_clanShopArrange.expire_type;
        }
    }

    public long item_cnt
    {
        get
        {
            return m_clanShopArrange.item_cnt;
        }
        set
        {
            // Writes through to the stored record, so later reads of the record see the new count.
            m_clanShopArrange.item_cnt = value;
        }
    }
}

public class GuildGiantBossInfo
{
    /// <summary>
    /// Local wall-clock expiry; at DateTime.MinValue, the starting value, RegenRemainSec reads 0.
    /// </summary>
    DateTime m_ExpiredTime = DateTime.MinValue;

    public bool     IsClear         = false;
    public int      BossDamage      = 0;
    public bool     CanReward       = false;
    public int      MissionIndex    = 0;
    public int      BossNo          = 0;

    /// <summary>
    /// Reward slots have a fixed length of 3, with reward_count held separately; Clear resets
    /// neither these nor the expiry.
    /// </summary>
    public int[]    reward_shop_indices = new int[3];
    public int[]    reward_shop_counts  = new int[3];
    public int      reward_count        = 0;

    public int RegenRemainSec
    {
        get
        {
            TimeSpan timeSpan = m_ExpiredTime - DateTime.Now;
            // Negative remainders clamp to 0 and fractional seconds are truncated.
            return Mathf.Max(0, (int)timeSpan.TotalSeconds);
        }
        set
        {
            // Zero sets the expiry to now, while any other value gets 2 extra seconds, e.g. 60
            // sets the expiry 62 seconds ahead, and -5 gives -3, which reads as 0.
            if(value == 0)
            {
                m_ExpiredTime = DateTime.Now.AddSeconds(value);
            }
            else
            {
                m_ExpiredTime = DateTime.Now.AddSeconds(value + 2);
            }
        }
    }

    public void Clear()
    {
        IsClear         = false;
        BossDamage      = 0;
        CanReward       = false;
        MissionIndex    = 0;
        BossNo          = 0;
    }
}

/// <summary>
/// Per-member boss stats, reset through GuildUserinfo.Clear.
/// </summary>
public class GuildGiantBossClannerInfo
{
    public bool     IsParticipate   = false;
    public int      TryCnt          = 0;
    public int      DamageAmount    = 0;
    public bool     IsReward        = false;
    public bool     IsLastDamage    = false;
    public ushort   Ranking         = 0;

    public void Clear()
    {
        IsParticipate = false;
        TryCnt = 0;
        DamageAmount = 0;
        IsReward = false;
        IsLastDamage = false;
        Ranking = 0;
    }
}
