/*
 * Keeps the client-side copy of the player's guild state and runs the guild requests against the
 * Clan web service as Unity coroutines. A lazily created singleton holds the login membership
 * flags, the player's own guild, visited and searched guilds, member and applicant lists, the
 * skill tree, dungeon clear records, giant boss data, the action board and shop arrangements.
 * Request coroutines write server output into these fields, and panels read them back through the
 * public properties. Coroutine_ReadGuildInfo is the main load path: it logs the clanner in and,
 * only when that marks the player as joined, reads the guild and then its boards, members, boss
 * data, shop and applications in a fixed order, because later requests send values that earlier
 * ones stored. Many requests clear serverReadOK before sending and set it again only after their
 * output is applied, and most error results go to RootScript.HandleLogicErrorWebService.
 */
using UnityEngine;
using System;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using GameKernel;
using LitJson;

public class GuildManager
{

    /// <summary>
    /// Backing field of the singleton. The constructor assigns it, so constructing another
    /// GuildManager anywhere replaces the object that every later caller of instance receives.
    /// </summary>
    private static GuildManager		_instance;

	// Service
	private const int refreshSendedSecond = 10 * 60;
    /// <summary>
    /// Throttle windows in seconds for the two refresh checks: 10 * 60 = 600 seconds for the
    /// recommended guild list in CheckRecommandGuildRefresh, and 60 seconds here for dungeon clear
    /// info in CheckClearInfoRefresh.
    /// </summary>
    private const int refreshSendedSecond_clearInfo = 60;

    /// <summary>
    /// Group number sent as i_group_no when the giant boss stage starts, and also the
    /// Table_Level_Info record key Parse_GuildBoardItem uses to look up the stage of a BossKill
    /// board entry.
    /// </summary>
    public static readonly byte GUILD_GIANTBOSS_GROUP_NO = 104;

    /// <summary>
    /// Registers the new object as the shared instance; nothing else is set up here, so Initialize
    /// must still run before the cached data is meaningful.
    /// </summary>
    public GuildManager()
	{
		_instance = this;
	}

    public static GuildManager instance
	{
		get
		{
			// The result of new is not stored because the constructor itself writes _instance,
			// which the getter then returns.
			if(_instance == null)
			{
				new GuildManager();
			}

			return _instance;
		}
	}

	// Main
    #region Main_Parts

    private GulilBaseInfo            m_guildBaseInfo = new GulilBaseInfo();

    /// <summary>
    /// Filled by Coroutine_ClannerLogin with the guild number, name, marks, dates and the joined,
    /// submitted, role and delegate flags that decide what the rest of the load does.
    /// </summary>
    public GulilBaseInfo guildBaseInfo
	{
		get { return m_guildBaseInfo; }
	}

    /// <summary>
    /// Filled by Coroutine_Clan_Read; its guild_no is what the member, shop arrangement and board
    /// requests send, so it has to be read before those run.
    /// </summary>
    private GuildInfo                m_MyGuildInfo = new GuildInfo();      //  내 길드 정보

    public GuildInfo MyGuildInfo
    {
        get { return m_MyGuildInfo; }
    }

    /// <summary>
    /// Written only by Coroutine_Clan_Search_Visit, separate from MyGuildInfo, so viewing another
    /// guild leaves the player's own guild data untouched.
    /// </summary>
    private GuildInfo                m_VisitGuildInfo    = new GuildInfo();      //  방문한 유저 목록
    public GuildInfo VisitGuildInfo
    {
        get { return m_VisitGuildInfo; }
    }

    /// <summary>
    /// Written by Coroutine_Clan_Search and cleared when that search answers NOT_EXISTS_CREW.
    /// </summary>
    private GuildInfo                m_SearchGuildInfo   = new GuildInfo();      //  검색된 유저 목록
    public GuildInfo SearchGuildInfo
    {
        get { return m_SearchGuildInfo; }
    }

    /// <summary>
    /// Rebuilt in full by each successful Coroutine_Clan_Recommand_Search;
    /// CheckRecommandGuildRefresh can be used to limit how often that request is sent.
    /// </summary>
    private List<RecommendGuildInfo> m_RecommendGuildInfoList = new List<RecommendGuildInfo>();      //  추천 길드 목록
    public  List<RecommendGuildInfo> RecommendGuildInfoList
    {
        get { return m_RecommendGuildInfoList; }
    }
    /// <summary>
    /// Stays null until Coroutine_Clan_Recommand_Search_One finds a guild and is set back to null
    /// when that search reports NOT_EXISTS_CREW, so readers must handle null.
    /// </summary>
    private RecommendGuildInfo m_SearchRecommendGuildInfo = null;      //  검색된 길드 목록
    public RecommendGuildInfo SearchRecommendGuildInfo
    {
        get { return m_SearchRecommendGuildInfo; }
    }
    
    /// <summary>
    /// Pending join requests. Coroutine_ReadApplications clears the list and only refills it for a
    /// master or sub-master session.
    /// </summary>
    private List<GuildUserinfo>      m_ApplicationUserinfoList = new List<GuildUserinfo>();       //  가입 요청 목록
    public  List<GuildUserinfo> ApplicationUserinfoList
    {
        get { return m_ApplicationUserinfoList; }
    }


    /// <summary>
    /// The own guild's members, rebuilt by Coroutine_Guild_User_Read_All; the FindGuild* lookups,
    /// the kick count and the giant boss ranking all work from this list.
    /// </summary>
    private List<GuildUserinfo>      m_GuildUserinfoList = new List<GuildUserinfo>();             //  길드원 목록
    public List<GuildUserinfo> GuildUserinfoList
    {
        get { return m_GuildUserinfoList; }
    }

    /// <summary>
    /// Members of a visited guild, kept apart from the own member list so FindGuildUser and the
    /// boss data are not affected by visiting.
    /// </summary>
    private List<GuildUserinfo>      m_VisitGuildUserinfoList = new List<GuildUserinfo>();            //  길드원 목록
    public List<GuildUserinfo> VisitGuildUserinfoList
    {
        get { return m_VisitGuildUserinfoList; }
    }

    /// <summary>
    /// One entry per Clan_Grade row of the clan configuration, built by LoadSkillTreeInfo; table
    /// order is the order in which the FindGuildBuff* lookups search.
    /// </summary>
    private List<GuildSkill_TreeInfo> m_guildSkillTreeInfo  = new List<GuildSkill_TreeInfo>();  //  길드 스킬 트리 목록
    public List<GuildSkill_TreeInfo> GuildSkillTreeInfo
    {
        get { return m_guildSkillTreeInfo; }
    }

    /// <summary>
    /// Keyed by mission index; InsertGuildDunseonClearinfo keeps the first entry for a key, so a
    /// repeated mission index in one response is ignored.
    /// </summary>
    private Dictionary<int, GuildDunseon_Clearinfo> m_guildDunseonClearinfo = new Dictionary<int, GuildDunseon_Clearinfo>();   //  길드 던전 클리어 정보    Key: mission_index
    public Dictionary<int, GuildDunseon_Clearinfo> GuildDunseonClearinfo
    {
        get { return m_guildDunseonClearinfo; }
    }

    /// <summary>
    /// Current giant boss state from Coroutine_CLANNER_BOSS_INFO_R. Its BossNo and MissionIndex are
    /// sent by the boss start, end, players and reward requests, so the info read has to come
    /// first.
    /// </summary>
    private GuildGiantBossInfo m_GuildGiantBossInfo  = new GuildGiantBossInfo();  //  길드 구원 정보
    public GuildGiantBossInfo GuildGiantBossInfo
    {
        get { return m_GuildGiantBossInfo; }
    }

    /// <summary>
    /// True once the latest request that uses the flag has finished and applied its output; several
    /// error paths return with it still false.
    /// </summary>
    public bool ServerReadOK { get { return serverReadOK; } }
    /// <summary>
    /// Result code of the last guild creation or giant boss start or end request; Initialize resets
    /// it to 0.
    /// </summary>
    public int ErrorCode { get { return errorCode; } }
    public bool Onedaycheck_Dormancy { get; set; }
    
    bool serverReadOK = false;
    int errorCode = 0;
    /// <summary>
    /// Re-entry guard for Coroutine_CLAN_TOWER_START: set before the request and cleared when the
    /// response arrives, so a second start during that window returns at once.
    /// </summary>
    bool waiting = false;

    /// <summary>
    /// DateTime.MinValue marks "never refreshed", which both Check*Refresh methods treat as due.
    /// </summary>
    DateTime recommandRefreshTime = DateTime.MinValue;
    DateTime clearInfoRefreshTime = DateTime.MinValue;


    #endregion


	// Function
	#region Main_Function
	
	public bool Initialize()
	{
        // Resetting both stamps makes the next CheckRecommandGuildRefresh and
        // CheckClearInfoRefresh return true.
        recommandRefreshTime = DateTime.MinValue;
        clearInfoRefreshTime = DateTime.MinValue;

        errorCode = 0;
        // Drops every cached guild object and list. Besides first setup, this runs when the server
        // reports the player outside a guild, for example at login on NOT_EXISTS_CREW, after
        // dissolving or leaving, and on attendance with NOT_EXISTS_CREW_MEMBER.
        m_guildBaseInfo.Clear();
        m_MyGuildInfo.Clear();
        m_VisitGuildInfo.Clear();
        m_SearchGuildInfo.Clear();
        m_RecommendGuildInfoList.Clear();
        m_SearchRecommendGuildInfo = null;
        m_GuildUserinfoList.Clear();
        m_VisitGuildUserinfoList.Clear();
        m_ApplicationUserinfoList.Clear();
        m_guildDunseonClearinfo.Clear();
        m_guildSkillTreeInfo.Clear();
        m_SearchGuildInfo.Clear();
        m_CLAN_TOWER_START_OK = false;
        m_GuildBoardItem.Clear();
        // MinValue lets IsCanGuildShopRefresh report true straight away.
        last_refresh_time_guild_shop = DateTime.MinValue;
        _clan_shop_arrange_list.Clear();
		// The skill tree is rebuilt from the static table right after the clear, so it exists
		// before any server data; UpdateSkillTreeInfo later decides which entries open.
		LoadSkillTreeInfo();

		// Always reports success; nothing above returns a failure.
		return true;
	}
	
	public void                    Release()
	{}

    public int GetActiveGuildBuffCount()
    {
        if (m_MyGuildInfo == null) return 0;

        // Counts buffs of the own guild whose IsActive reports true; an empty buff list gives 0.
        int ret = 0;

        foreach (BuffInfo guildBuffInfo in m_MyGuildInfo.guild_BuffList)
        {
            if (guildBuffInfo.IsActive()) ++ret;
        }

        return ret;
    }

    /// <summary>
    /// 길드 버프 리스트를 시간이 지난 길드 버프 제거
    /// </summary>
    public void RefreshGuildBuffList()
    {
        if (m_MyGuildInfo == null) return;

        // The index only advances when nothing is removed, because RemoveAt shifts the following
        // entry into slot i. With three buffs where the first two have timed out, both go and the
        // survivor ends at index 0.
        int i = 0;
        while (i < m_MyGuildInfo.guild_BuffList.Count)
        {
            if (m_MyGuildInfo.guild_BuffList[i].IsTimeOut())
            {
                m_MyGuildInfo.guild_BuffList.RemoveAt(i);
            }
            else ++i;
        }
    }

    public BuffInfo GetGuildBuffInfo(int i_index)
    {
        if (m_MyGuildInfo == null) return null;
        // Indices at or beyond the end of the buff list give null instead of throwing.
        if (i_index >= m_MyGuildInfo.guild_BuffList.Count) return null;
        if (m_MyGuildInfo.guild_BuffList[i_index] == null) return null;
        return m_MyGuildInfo.guild_BuffList[i_index];
    }

	//	길드 스킬 트리 정보
	void LoadSkillTreeInfo()
	{
        // Clearing first makes repeated calls rebuild the tree instead of appending a second copy.
        m_guildSkillTreeInfo.Clear();

        GuildSkill_TreeInfo skill_data  = null;
        GuildSkill_Tree_BuffInfo buff_data = null;

        // Row 1 of Table_ClanConfiguration holds the grade list. If that record is missing the
        // tree stays empty and every FindGuildBuff* lookup returns its default.
        Record_ClanConfiguration record  = GameKernel.GameDatabase.FindRecord("Table_ClanConfiguration", 1) as Record_ClanConfiguration;
        if (null != record)
        {
            foreach (Clan_Grade grade in record.Grade)
            {
                skill_data = new GuildSkill_TreeInfo();

                // A tree level is the grade's Index; each buff below also stores it so
                // FindGuildBuffLevel and buff creation can report the level.
                skill_data.SkillLv = (int)grade.Index;
                // Everything starts locked, unselected and unused; UpdateSkillTreeInfo decides
                // what opens for the guild's current level.
                skill_data.IsLock = true;

                foreach (Clan_Buff buff in grade.BuffList)
                {
                    buff_data = new GuildSkill_Tree_BuffInfo();

                    buff_data.BuffSkill = buff;
                    buff_data.SkillLv = (int)grade.Index;
                    buff_data.IsLock = true;
                    buff_data.IsSelected = false;
                    buff_data.IsUsed = false;

                    skill_data.SkillList.Add(buff_data);
                }

                m_guildSkillTreeInfo.Add(skill_data);
            }
        }

	}

	// 스킬 업그레이드 확인 및 사용중인 스킬 체크
	public void UpdateSkillTreeInfo()
	{
        // Highest buff Index the guild may use, read from console values. A buff with a larger
        // Index stays locked even on an unlocked level: with a maximum of 3, a buff of Index 4 is
        // locked while Index 3 opens.
        int iMaxGuildSkill  = (int)ConsoleValue.Find("GuildSkillMax");

        foreach(GuildSkill_TreeInfo skill_info in m_guildSkillTreeInfo)
        {
            // 잠금 검사.
            if(m_MyGuildInfo.Lv < skill_info.SkillLv)
            {
                // Levels above the guild's Lv are locked as a whole and their buffs reset; a guild
                // at Lv 2 locks level 3 and every level above it.
                skill_info.IsLock = true;

                // 잠금.
                foreach(GuildSkill_Tree_BuffInfo BuffInfo in skill_info.SkillList)
                {
                    BuffInfo.IsLock = true;
                    BuffInfo.IsUsed = false;
                    BuffInfo.IsSelected = false;
                }
            }
            else
            {
                skill_info.IsLock = false;

                foreach(GuildSkill_Tree_BuffInfo BuffInfo in skill_info.SkillList)
                {
                    // Selection and use flags are reset on each pass, and use is then recomputed
                    // from the live buff list below.
                    BuffInfo.IsSelected = false;
                    BuffInfo.IsUsed = false;

                    // 스킬 갯수 체크.
                    if(iMaxGuildSkill < BuffInfo.BuffSkill.Index.Value)
                    {
                        BuffInfo.IsLock = true;
                    }
                    else
                    {
                        BuffInfo.IsLock = false;
                    }


                    // 버프 검사(사용 중인 스킬로 갱신).
                    foreach (var guildBuff in m_MyGuildInfo.guild_BuffList)
                    {
                        // A tree buff counts as used when an own guild buff has the same function
                        // type and its buff_value_1 equals the table BuffValue; both must match.
                        int _nGuildType = (int)guildBuff.buff_type;
                        int _nBuffType = (int)BuffInfo.BuffSkill.Type;

                        if (_nGuildType == _nBuffType)
                        {
                            if (guildBuff.buff_value_1 == (int)BuffInfo.BuffSkill.BuffValue)
                                BuffInfo.IsUsed = true;
                        }
                    }
                }
            }
        }

	}

    public GuildUserinfo FindGuildUser(long i_user_no)
    {
        if (m_GuildUserinfoList == null) return null;

        // Linear scan by user number over the own member list; the first match is returned and
        // null means the user is not in the loaded list.
        for (int i = 0; i < m_GuildUserinfoList.Count; i++)
        {
            if (m_GuildUserinfoList[i].user_no == i_user_no)
            {
                return m_GuildUserinfoList[i];
            }
        }

        return null;
    }

    public GuildUserinfo FindGuildUser_Owner()
    {
        if (m_GuildUserinfoList == null) return null;

        for (int i = 0; i < m_GuildUserinfoList.Count; i++)
        {
            // Same scan, keyed on the logged-in player's user number.
            if (m_GuildUserinfoList[i].user_no == (Player_Info.instance.User_no))
            {
                return m_GuildUserinfoList[i];
            }
        }

        return null;
    }

    //  길드마스터를 찾자
    public GuildUserinfo FindGuildMaster()
    {
        if (m_GuildUserinfoList == null) return null;

        for (int i = 0; i < m_GuildUserinfoList.Count; i++)
        {
            // Returns the first member whose IsGuildMaster is true; null while the member list is
            // empty, for example before Coroutine_Guild_User_Read_All has run.
            if (m_GuildUserinfoList[i].IsGuildMaster)
                return m_GuildUserinfoList[i];
        }

        return null;
    }

    public void ClearGuildGiantBossClannerInfo()
    {
        // Resets every member's boss stats so that members missing from the next players response
        // read as not participating.
        foreach( GuildUserinfo guildUser in m_GuildUserinfoList )
        {
            guildUser.guildGiantBossClannerInfo.Clear();
        }
    }


    public List<GuildUserinfo> GetGuildGiantBossClannerInfoList()
    {
        List<GuildUserinfo> list = new List<GuildUserinfo>();           // 참가한 길드원 수집
        foreach( GuildUserinfo guildUser in m_GuildUserinfoList )
        {
            if( !guildUser.guildGiantBossClannerInfo.IsParticipate )    // TryCnt 0 인 길드원 -> 미참가
                continue;

            list.Add(guildUser);
        }

        list.Sort(new GuildUserComparer_GiantBossDamage());             // 랭킹 소팅

        int resultDamage = 0;   // 중복 랭킹이 있는지 검사
        ushort resultRanking = 0;
        // Assigns competition ranks in the order the comparer leaves: equal damage repeats the
        // previous rank, a new damage takes its position plus one. Damages 500, 500, 300 get ranks
        // 1, 1, 3.
        for( int i = 0; i < list.Count; i++)
        {
          if (resultDamage == list[i].guildGiantBossClannerInfo.DamageAmount)
          {
            // resultDamage starts at 0, so a first entry with 0 damage arrives in this branch; it
            // still receives rank 1 and seeds resultRanking.
            if (i == 0)
            {
                list[i].guildGiantBossClannerInfo.Ranking = 1;
                resultRanking = 1;
            }
            else
            {
              list[i].guildGiantBossClannerInfo.Ranking = resultRanking;
            }

          }
          else
          {
            list[i].guildGiantBossClannerInfo.Ranking = (ushort)(i + 1);
            resultRanking = list[i].guildGiantBossClannerInfo.Ranking;
            resultDamage = list[i].guildGiantBossClannerInfo.DamageAmount;
          }
        }

        // Ranks are written into the members' own boss info objects, so they also appear through
        // GuildUserinfoList.
        return list;
    }
    
    public int FindGuildBuffIndex(BuffInfo.FunctionType i_Type, int i_Value)
    {
        // Searches the tree level by level for the first buff with this function type and
        // BuffValue and returns its SkillIndex, or 0 when nothing matches; the buff read
        // coroutines store the result in buff_value_2.
        foreach (GuildSkill_TreeInfo skill_info in m_guildSkillTreeInfo)
        {
            foreach (GuildSkill_Tree_BuffInfo buff_info in skill_info.SkillList )
            {
                if ((int)i_Type == (int)buff_info.BuffSkill.Type
                    && i_Value == (int)buff_info.BuffSkill.BuffValue)
                {
                    return buff_info.BuffSkill.SkillIndex.Value;
                }
            }
        }

        return 0;
    }

    public int FindGuildBuffLevel(BuffInfo.FunctionType i_Type, int i_Value)
    {
        // Same matching rule as FindGuildBuffIndex, returning the tree level of the first hit or
        // 0.
        foreach (GuildSkill_TreeInfo skill_info in m_guildSkillTreeInfo)
        {
            foreach (GuildSkill_Tree_BuffInfo buff_info in skill_info.SkillList)
            {
                if ((int)i_Type == (int)buff_info.BuffSkill.Type
                    && i_Value == (int)buff_info.BuffSkill.BuffValue)
                {
                    return buff_info.SkillLv;
                }
            }
        }

        return 0;
    }

    public string FindGuildBuffSpriteName(BuffInfo.FunctionType i_Type)
    {
        // Four function types map to guild buff icon names; any other type gets an empty string.
        switch (i_Type)
        {
            case BuffInfo.FunctionType.ExpPotion: return "icon_buff_exp_guild";
            case BuffInfo.FunctionType.GoldPotion: return "icon_buff_gold_guild";
            case BuffInfo.FunctionType.HonorPotion: return "icon_buff_honor_guild";
            case BuffInfo.FunctionType.StaminaChargePotion: return "icon_buff_s_guild";
        }

        return string.Empty;
    }

    public string FindGuildBuffDescKey(BuffInfo.FunctionType i_Type, int i_Value)
    {
        // Same matching rule as FindGuildBuffIndex; the key goes to LocaleString.Find, and an
        // empty string comes back when nothing matches.
        foreach (GuildSkill_TreeInfo skill_info in m_guildSkillTreeInfo)
        {
            foreach (GuildSkill_Tree_BuffInfo buff_info in skill_info.SkillList)
            {
                if( (int)i_Type == (int)buff_info.BuffSkill.Type
                    && i_Value == (int)buff_info.BuffSkill.BuffValue)
                {
                    return buff_info.BuffSkill.DescKey;
                }
            }
        }

        return string.Empty;
    }
     
    public GuildSkill_Tree_BuffInfo FindSkillTreeBuffTableData(int skill_level, int skill_index)
    {
        foreach (GuildSkill_TreeInfo skill_info in m_guildSkillTreeInfo)
        {
            // Only the first level whose SkillLv equals skill_level is examined; an index outside
            // its SkillList returns null without trying later entries.
            if (skill_info.SkillLv != skill_level)
                continue;

            if (skill_index < 0 || skill_index >= skill_info.SkillList.Count)
                return null;

            return skill_info.SkillList[skill_index];
        }

        return null;
    }

    public bool CheckRecommandGuildRefresh()
    {
        // The first call, or the first after Initialize, is always allowed and starts the window.
        if (recommandRefreshTime == DateTime.MinValue)
        {
            recommandRefreshTime = DateTime.Now;
            return true;
        }

        // A call 5 minutes after the stamp sees stamp + 600 s still ahead of now and returns
        // false; at 10 minutes or later it passes and the stamp moves to now.
        if (recommandRefreshTime.AddSeconds(refreshSendedSecond) > DateTime.Now)
            return false;

        recommandRefreshTime = DateTime.Now;
        return true;

    }

    public bool CheckClearInfoRefresh()
    {
        if (clearInfoRefreshTime == DateTime.MinValue)
        {
            clearInfoRefreshTime = DateTime.Now;
            return true;
        }

        // Same scheme with a 60 second window: 30 s after the stamp returns false, 61 s after
        // returns true and restamps.
        if (clearInfoRefreshTime.AddSeconds(refreshSendedSecond_clearInfo) > DateTime.Now)
            return false;

        clearInfoRefreshTime = DateTime.Now;
        return true;

    }

    public bool IsMyGuildMaxLevel()
    {
        // Max level means the configuration holds no grade for Lv + 1. With grades 1 to 5 and Lv
        // 5, no Index 6 exists and the result is true; a missing configuration record also gives
        // true.
        int nextLevel = MyGuildInfo.Lv + 1;

        Record_ClanConfiguration record = GameKernel.GameDatabase.FindRecord("Table_ClanConfiguration", 1) as Record_ClanConfiguration;
        if (null != record)
        {
            foreach (Clan_Grade grade in record.Grade)
            {
                if ((int)grade.Index == nextLevel)
                {
                    return false;
                }
            }
        }

        return true;
    }

    public bool IsGuildMaster()
    {
        // Role flags come from the latest login and are refreshed for the player's own row by
        // Coroutine_Guild_User_Read_All.
        return guildBaseInfo.isGuild_Master;
    }
    public bool IsGuildSubMaster()
    {
        return guildBaseInfo.isGuild_SubMaster;
    }
    public bool IsGuildMember()
    {
        // True whenever both admin flags are false; joined_Guild is not checked here.
        if (!guildBaseInfo.isGuild_Master && !guildBaseInfo.isGuild_SubMaster)
        {
            return true;
        }

        return false;
    }

    public bool IsGuildAdmin()
    {
        // Master or sub-master; this is the same role test Coroutine_ReadApplications applies
        // before reading applications.
        return (IsGuildMaster() || IsGuildSubMaster());
    }

    public bool IsExistNewApplicationUser()
    {
        // Reflects the last applications read; after a read by a non-admin the list is empty.
        if (m_ApplicationUserinfoList.Count > 0)
            return true;

        return false;
    }

    #endregion Main_Function


	// Web Service
	#region Web_Service


	public IEnumerator Coroutine_ReadGuildInfo()
    {
        //  길드 유저를 로그인 시킨다.
        yield return RootScript.StartRootCoroutine(Coroutine_ClannerLogin());

        // 길드에 가입 되어 있는지 확인
		if (m_guildBaseInfo.joined_Guild)
		{
            // 길드 정보를 읽어온다.
			yield return RootScript.StartRootCoroutine(Coroutine_Clan_Read());

            // 1 means veto. delegate_Master is false when login saw o_clanner_veto above 0, so
            // this sends 1 back and Coroutine_GuildUser_Info_Update keeps delegate_Master false; 0
            // likewise keeps it true.
            byte iDelegate_Master   = (byte)0;
			
			if(!m_guildBaseInfo.delegate_Master)
                iDelegate_Master = 1;

            // Each step is waited on before the next, since later requests read fields that
            // earlier ones stored.
            yield return RootScript.StartRootCoroutine(Coroutine_CLANNER_GAME_PLAY_BOARD_R());
            yield return RootScript.StartRootCoroutine(Coroutine_CLAN_MISSION_CLEAR_INFO_R());

            yield return RootScript.StartRootCoroutine(Coroutine_GuildUser_Info_Update(iDelegate_Master));
            // Boss info comes before the member read because Coroutine_Guild_User_Read_All ends
            // with Coroutine_CLANNER_BOSS_PLAYERS_R, which sends
            // m_GuildGiantBossInfo.MissionIndex.
            yield return RootScript.StartRootCoroutine(Coroutine_CLANNER_BOSS_INFO_R());
            // Members are read after the guild itself because the request sends
            // m_MyGuildInfo.guild_no from Coroutine_Clan_Read.
            yield return RootScript.StartRootCoroutine(Coroutine_Guild_User_Read_All());
            yield return RootScript.StartRootCoroutine(Coroutine_ReadGuildBoard());
            yield return RootScript.StartRootCoroutine( Coroutine_P_CLAN_SHOP_ARRANGE_R());
            yield return RootScript.StartRootCoroutine(Coroutine_BOSS_HELPER_RECORD_R());
            // Applications come last; for a non-admin this only clears the list.
            yield return RootScript.StartRootCoroutine(Coroutine_ReadApplications());
            // Stamped after the shop arrangement read, so IsCanGuildShopRefresh counts its 10
            // minutes from this load.
            last_refresh_time_guild_shop = DateTime.Now;
		}
	}

    /// <summary>
    /// Lighter reload than Coroutine_ReadGuildInfo: it skips the boss info and helper record reads
    /// and re-enters the clan chat channel at the end.
    /// </summary>
    public IEnumerator Coroutine_RefreshGuildInfo()
    {
        // Nothing happens for a player who has neither joined nor applied.
        if (!m_guildBaseInfo.joined_Guild && !m_guildBaseInfo.submmitted_Guild)
            yield break;

        // The shop timer is restamped here, before any request.
        last_refresh_time_guild_shop = DateTime.Now;
        // The reload below only runs when submmitted_Guild is set; with joined_Guild alone the
        // method ends after the stamp.
        if (m_guildBaseInfo.submmitted_Guild )
        {
            //  길드 유저를 로그인 시킨다.
            yield return RootScript.StartRootCoroutine(Coroutine_ClannerLogin());

            // 길드에 가입 되어 있는지 확인
            if (m_guildBaseInfo.joined_Guild)
            {
                // 길드 정보를 읽어온다.
                yield return RootScript.StartRootCoroutine(Coroutine_Clan_Read());
                yield return RootScript.StartRootCoroutine(Coroutine_CLANNER_GAME_PLAY_BOARD_R());
                yield return RootScript.StartRootCoroutine(Coroutine_CLAN_MISSION_CLEAR_INFO_R());

                byte iDelegate_Master   = (byte)0;

                if (!m_guildBaseInfo.delegate_Master)
                    iDelegate_Master = 1;

                yield return RootScript.StartRootCoroutine(Coroutine_GuildUser_Info_Update(iDelegate_Master));

                // This member read still ends with the boss players read, which sends the
                // MissionIndex left by an earlier Coroutine_CLANNER_BOSS_INFO_R.
                yield return RootScript.StartRootCoroutine(Coroutine_Guild_User_Read_All());
                yield return RootScript.StartRootCoroutine(Coroutine_ReadGuildBoard());
                yield return RootScript.StartRootCoroutine( Coroutine_P_CLAN_SHOP_ARRANGE_R());
                yield return RootScript.StartRootCoroutine(Coroutine_ReadApplications());

                // 혹시 누락되었을까봐 다시 한번 참여
                if (RootScript.ContainsKey<BestHttpChattingListener>())
                {
                    // Enters the channel of the guild_no that Coroutine_Clan_Read just stored, and
                    // only when a chatting listener is registered.
                    RootScript.Get<BestHttpChattingListener>().EnterClanChannel(m_MyGuildInfo.guild_no);
                }

            }
        }
    }


    public void CreateGuild(string guildName)
    {
        // Starts creation with fixed arguments: mark icon 4, mark background 5, a fixed comment
        // string and 1 as need_accept_confirm.
        RootScript.StartRootCoroutine(Coroutine_CreateGuild(guildName, 4, 5, "hellow world", 1));
    }

    public string GetClannerPubData(HeroInfo heroInfo)
    {
        // Packs the party leader hero into clanner_pub_data, turning each value into a string.
        clanner_pub_data pDataInfo = new clanner_pub_data();
        pDataInfo.a = heroInfo.char_no.ToString();
        pDataInfo.b = heroInfo.index.ToString();
        pDataInfo.c = heroInfo.lv.ToString();
        pDataInfo.d = heroInfo.enchant_lv.ToString();
        pDataInfo.e = heroInfo.transcend_Step.ToString();
        pDataInfo.r = heroInfo.ultimate_dataField;

        // Rune slots 0 to 11 go to fields f through q in order, and an empty slot is written as
        // "0", so every field is present. With runes only in slots 0 and 3, f and i carry rune
        // indices and the rest hold "0".
        RuneInfo node = null;
        if (heroInfo.runeInfoList.TryGetValue(0, out node))
            pDataInfo.f = node.Index.ToString();
        else
            pDataInfo.f = "0";

        if (heroInfo.runeInfoList.TryGetValue(1, out node))
            pDataInfo.g = node.Index.ToString();
        else
            pDataInfo.g = "0";

        if (heroInfo.runeInfoList.TryGetValue(2, out node))
            pDataInfo.h = node.Index.ToString();
        else
            pDataInfo.h = "0";

        if (heroInfo.runeInfoList.TryGetValue(3, out node))
            pDataInfo.i = node.Index.ToString();
        else
            pDataInfo.i = "0";

        if (heroInfo.runeInfoList.TryGetValue(4, out node))
            pDataInfo.j = node.Index.ToString();
        else
            pDataInfo.j = "0";

        if (heroInfo.runeInfoList.TryGetValue(5, out node))
            pDataInfo.k = node.Index.ToString();
        else
            pDataInfo.k = "0";

        if (heroInfo.runeInfoList.TryGetValue(6, out node))
            pDataInfo.l = node.Index.ToString();
        else
            pDataInfo.l = "0";

        if (heroInfo.runeInfoList.TryGetValue(7, out node))
            pDataInfo.m = node.Index.ToString();
        else
            pDataInfo.m = "0";

        if (heroInfo.runeInfoList.TryGetValue(8, out node))
            pDataInfo.n = node.Index.ToString();
        else
            pDataInfo.n = "0";

        if (heroInfo.runeInfoList.TryGetValue(9, out node))
            pDataInfo.o = node.Index.ToString();
        else
            pDataInfo.o = "0";

        if (heroInfo.runeInfoList.TryGetValue(10, out node))
            pDataInfo.p = node.Index.ToString();
        else
            pDataInfo.p = "0";

        if (heroInfo.runeInfoList.TryGetValue(11, out node))
            pDataInfo.q = node.Index.ToString();
        else
            pDataInfo.q = "0";

        // JsonMapper writes the public fields as one JSON object; the string is sent as
        // i_public_data when creating a guild and when updating clanner info.
        return JsonMapper.ToJson(pDataInfo);
    }


    public IEnumerator Coroutine_CreateGuild(string GuildName, int mark_icon, int mark_back, string commentMsg, byte need_accept_confirm)
	{
        // Cleared for the duration; only the full success path below sets it again.
        serverReadOK = false;

        //  길드를 생성 한다.
        WebServiceFacade<Clan> service = new WebServiceFacade<Clan>();
        // Each request in this class sets the crypto header on a new service and goes through
        // CryptoFacade.EncryptCallServiceEx, whose coroutine is waited on before its Value is
        // read.
        service.Service.EShdValue = CryptoFacade._header;

        // The leader of party group 1 supplies the character index and the public hero data sent
        // with the new guild.
        HeroInfo heroInfo = Player_Info.instance.GetPartyList(Player_Info.ePartyGroup.eGroup_1)[Player_Info.ePartySlot.eLeader];
        CoroutineExention.Coroutine<o_clan_create> arEncrypt = CryptoFacade.EncryptCallServiceEx(service
            , service.Service.P_CLAN_CREATE
            , service.Service.BeginSP_CALL_RAW
            , service.Service.EndSP_CALL_RAW
            , new i_clan_create
                {
                    i_user_no = Player_Info.instance.User_no,
                    i_nick_name = Player_Info.instance.NicName,
                    i_user_level = (short)Player_Info.instance.Lv,
                    i_char_index = (int)heroInfo.index,
                    i_mark_icon = (ushort)mark_icon,
                    i_mark_back = (ushort)mark_back,
                    i_clan_name = GuildName,
                    i_comment_message = commentMsg,
                    i_need_accept_confirm = need_accept_confirm,
                    i_public_data = GetClannerPubData(heroInfo)
                });

        yield return arEncrypt.coroutine;
        o_clan_create output = arEncrypt.Value;

        if (output.o_result != (int)Result.SUCCESS)
        {
            // errorCode keeps the failure code. Two results get their own message and skip the
            // general handler; any other goes to HandleLogicErrorWebService.
            errorCode = output.o_result;

			switch((Result)output.o_result)
			{
				case Result.INSUFFICIENT_GOLD_AMOUNT:
					PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.GoldNotEnought") ,null);
					yield break;

				case Result.ALREADY_EXISTS_CREW:
					PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.Guild.NameDuplication") ,null);
					yield break;
			}

            yield return RootScript.HandleLogicErrorWebService(output);
            yield break;
        }

        if (RootScript.ContainsKey<BestHttpChattingListener>())
        {
            // Uses the clan number from the response, since no guild is cached yet at this point.
            RootScript.Get<BestHttpChattingListener>().EnterClanChannel(output.o_clan_no);
        }
		
		// 골드 차감
        Player_Info.instance.Gold = (uint)output.o_remain_money;

        // A 0.1 second pause, then Coroutine_ReadGuildInfo logs in and loads the new guild into
        // the cache.
        yield return new WaitForSeconds(0.1f);

        //  사용자 정보를 갱신 한다.
        yield return RootScript.StartRootCoroutine(Coroutine_ReadGuildInfo());
        //   성공

        serverReadOK = true;
	}

    public void ApplyGuild(int clan_no)
    {
        //  가입 요청
        RootScript.StartRootCoroutine(Coroutine_ApplyGuild(clan_no));
    }
	
	public IEnumerator Coroutine_ApplyGuild(int clan_no)
	{
        // Cleared for the request; any of the three result paths below sets it again, errors do
        // not.
        serverReadOK = false;

        //  가입 요청
        WebServiceFacade<Clan> service = new WebServiceFacade<Clan>();
        service.Service.EShdValue = CryptoFacade._header;
        CoroutineExention.Coroutine<o_clan_application_submit_or_join> arEncrypt = CryptoFacade.EncryptCallServiceEx(service
            , service.Service.P_CLAN_APPLICATION_SUBMIT_OR_JOIN
            , service.Service.BeginSP_CALL_RAW
            , service.Service.EndSP_CALL_RAW
            , new i_clan_application_submit_or_join
            {
                i_user_no = Player_Info.instance.User_no,
                i_clan_no = clan_no,
                i_nick_name = Player_Info.instance.NicName,
                i_user_level = (short)Player_Info.instance.Lv,
                i_char_index = (int)Player_Info.instance.GetPartyList(Player_Info.ePartyGroup.eGroup_1)[Player_Info.ePartySlot.eLeader].index
            });

        yield return arEncrypt.coroutine;
        o_clan_application_submit_or_join output = arEncrypt.Value;

        // Errors go to the general handler and leave serverReadOK false.
        if (output.o_result != (int)Result.SUCCESS)
        {
            yield return RootScript.HandleLogicErrorWebService(output);
            yield break;
        }

        // o_joined 1: the player is now in the guild, so chat is entered, everything reloads, a
        // confirmation shows and the visit or guild panel gives way to the guild info panel.
        if(output.o_joined == (byte)1)
		{
            if(RootScript.ContainsKey<BestHttpChattingListener>())
            {
                RootScript.Get<BestHttpChattingListener>().EnterClanChannel(clan_no);
            }

            yield return RootScript.StartRootCoroutine(Coroutine_ReadGuildInfo());
            PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.Guild.RequestJoin.OK") ,null);

            // Closes the visit panel and, if the guild panel is open, shows the info panel before
            // hiding the guild panel.
            if(PanelRoot.Contains<UIPanel_Guild_Visit_Info>())
            {
                PanelRoot.Hide<UIPanel_Guild_Visit_Info>();
            }

            if(PanelRoot.Contains<UIPanel_Guild>())
            {
                PanelRoot.Show<UIPanel_Guild_Info>();
                PanelRoot.Hide<UIPanel_Guild>();
            }

            serverReadOK = true;
            yield break;
        }
        
		// o_submitted 1: an application is pending; the reload refreshes submmitted_Guild from
		// login and the join tab is re-initialised.
		if(output.o_submitted == 1)
		{
            yield return RootScript.StartRootCoroutine(Coroutine_ReadGuildInfo());
            PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.Guild.RequestJoin.Sumit") ,null);

			if(PanelRoot.Contains<UIPanel_Guild>())
			{
				PanelRoot.Get<UIPanel_Guild>().gameObject.GetComponent<UIGuild_Join>().initialize();
			}

            serverReadOK = true;
            yield break;
        }

        // Neither flag set: the call still counts as finished.
        serverReadOK = true;
	}

    public void ShowApplications()
    {
        RootScript.StartRootCoroutine(Coroutine_ReadApplications());
    }

    public IEnumerator Coroutine_ReadApplications()
    {
        // Cleared before the role check, so a non-admin ends with an empty list and serverReadOK
        // unchanged.
        m_ApplicationUserinfoList.Clear();

        if ((!m_guildBaseInfo.isGuild_Master) && (!m_guildBaseInfo.isGuild_SubMaster) )
        {
            yield break;
        }

        // Only admins reach the request; from here errors leave the flag false.
        serverReadOK = false;

        //  가입 요청 목록을 읽자
        WebServiceFacade<Clan> service = new WebServiceFacade<Clan>();
        service.Service.EShdValue = CryptoFacade._header;
        CoroutineExention.Coroutine<o_clan_application_read> arEncrypt = CryptoFacade.EncryptCallServiceEx(service
            , service.Service.P_CLAN_APPLICATION_READ
            , service.Service.BeginSP_CALL_RAW
            , service.Service.EndSP_CALL_RAW
            , new i_clan_application_read
                {
                    i_user_no = Player_Info.instance.User_no,

                });


        yield return arEncrypt.coroutine;
        o_clan_application_read output = arEncrypt.Value;

        if (output.o_result != (int)Result.SUCCESS)
        {
            yield return RootScript.HandleLogicErrorWebService(output);
            yield break;
        }

        // output 정보 저장

        m_ApplicationUserinfoList.Clear();

        // Each applicant becomes a GuildUserinfo flagged ApplicationUser and holding only the
        // fields the application carries.
        GuildUserinfo info = null;
        foreach (clan_application item in output.appls)
        {
            info = new GuildUserinfo();

            info.ApplicationUser =  true;                  //  가입 요청 유저
            info.user_no = item.user_no;
            info.ipt_time = item.ipt_time;
            info.nick_name = item.nick_name;
            info.user_level = item.user_level;
            info.char_index = item.char_index;

            m_ApplicationUserinfoList.Add(info);
        }

        serverReadOK = true;
    }


    public IEnumerator Coroutine_Cancel_Application()
	{
        // Cleared for the request; set again only after the reload that follows success.
        serverReadOK = false;

        //  가입 요청 취소
        WebServiceFacade<Clan> service = new WebServiceFacade<Clan>();
        service.Service.EShdValue = CryptoFacade._header;
        CoroutineExention.Coroutine<o_clan_application_submit_cancel> arEncrypt = CryptoFacade.EncryptCallServiceEx(service
            , service.Service.P_CLAN_APPLICATION_SUBMIT_CANCEL
            , service.Service.BeginSP_CALL_RAW
            , service.Service.EndSP_CALL_RAW
            , new i_clan_application_submit_cancel
                {
                    i_user_no = Player_Info.instance.User_no,
                }); 

        yield return arEncrypt.coroutine;
        o_clan_application_submit_cancel output = arEncrypt.Value;

        if (output.o_result != (int)Result.SUCCESS)
        {
            switch((Result)output.o_result)
            {
                // The server has no application to cancel: state is reloaded first so the cache
                // matches the server, then the error is shown.
                case Result.NOT_EXISTS_APPLICATION:
                {
                    yield return RootScript.StartRootCoroutine(Coroutine_ReadGuildInfo());
                    yield return RootScript.HandleLogicErrorWebService(output);

                    yield break;
                }
            }

            yield return RootScript.HandleLogicErrorWebService(output);
            yield break;
        }

        // Success reloads everything, which refreshes submmitted_Guild through login.
        yield return RootScript.StartRootCoroutine(Coroutine_ReadGuildInfo());

		serverReadOK = true;
    }


    public void AcceptApplication(long targetNo)
    {
        RootScript.StartRootCoroutine(Coroutine_AcceptApplication(targetNo));
    }

	public IEnumerator Coroutine_AcceptApplication(long targetNo)
	{
        serverReadOK = false;

        //  가입 승인
        WebServiceFacade<Clan> service = new WebServiceFacade<Clan>();
        service.Service.EShdValue = CryptoFacade._header;
        CoroutineExention.Coroutine<o_clan_application_accept> arEncrypt = CryptoFacade.EncryptCallServiceEx(service
            , service.Service.P_CLAN_APPLICATION_ACCEPT
            , service.Service.BeginSP_CALL_RAW
            , service.Service.EndSP_CALL_RAW
            , new i_clan_application_accept
                {
                    i_user_no = Player_Info.instance.User_no,
                    i_target_user_no = targetNo,

                });
        yield return arEncrypt.coroutine;
        o_clan_application_accept output = arEncrypt.Value;

        if (output.o_result != (int)Result.SUCCESS)
        {
            switch((Result)output.o_result)
            {
                // The applicant is held back by a withdrawal limit; the entry is dropped locally
                // before the error shows, so it no longer appears in the list.
                case Result.EXISTS_WITHDRAWAL_LIMIT:
                {
                    //  탈퇴로 인해 액션 못함
                    for (int i = 0; i < m_ApplicationUserinfoList.Count; i++)
                    {
                        if (m_ApplicationUserinfoList[i].user_no == targetNo)
                        {
                            m_ApplicationUserinfoList.RemoveAt(i);
                            break;
                        }
                    }


                    yield return RootScript.HandleLogicErrorWebService(output);
                    yield break;
                }
            }

            yield return RootScript.HandleLogicErrorWebService(output);
            yield break;
        }

        //성공했으니 목록에 보여주지 말아야지..
        {
            // Removes the first entry with targetNo only.
            for (int i = 0; i < m_ApplicationUserinfoList.Count; i++)
            {
                if (m_ApplicationUserinfoList[i].user_no == targetNo)
                {
                    m_ApplicationUserinfoList.RemoveAt(i);
                    break;
                }
            }
        }


        // The accepted player is now a member, so the member list is reread; that also refreshes
        // member_Count and boss participation.
        yield return RootScript.StartRootCoroutine(Coroutine_Guild_User_Read_All());

        serverReadOK = true;
    }

    public void RejectApplication(long targetNo)
    {
        RootScript.StartRootCoroutine(Coroutine_RejectApplication(targetNo));
    }

    public IEnumerator Coroutine_RejectApplication(long targetNo)
    {
        serverReadOK = false;

        //  가입 거절
        WebServiceFacade<Clan> service = new WebServiceFacade<Clan>();
        service.Service.EShdValue = CryptoFacade._header;
        CoroutineExention.Coroutine<o_clan_application_reject> arEncrypt = CryptoFacade.EncryptCallServiceEx(service
            , service.Service.P_CLAN_APPLICATION_REJECT
            , service.Service.BeginSP_CALL_RAW
            , service.Service.EndSP_CALL_RAW
            , new i_clan_application_reject
                {
                    i_user_no = Player_Info.instance.User_no,
                    i_target_user_no = targetNo,

                });
        yield return arEncrypt.coroutine;
        o_clan_application_reject output = arEncrypt.Value;

        if (output.o_result != (int)Result.SUCCESS)
        {
            switch((Result)output.o_result)
            {
                // The application is already gone on the server, so it is removed locally as well
                // before the error shows.
                case Result.NOT_EXISTS_APPLICATION:
                {
                    for (int i = 0; i < m_ApplicationUserinfoList.Count; i++)
                    {
                        if (m_ApplicationUserinfoList[i].user_no == targetNo)
                        {
                            m_ApplicationUserinfoList.RemoveAt(i);
                            break;
                        }
                    }


                    yield return RootScript.HandleLogicErrorWebService(output);
                    yield break;
                }
            }

            yield return RootScript.HandleLogicErrorWebService(output);
            yield break;
        }

        //성공했으니 목록에 보여주지 말아야지..
        {
            // Success removes the first matching entry; the member list is not reread after a
            // rejection.
            for (int i = 0; i < m_ApplicationUserinfoList.Count; i++)
            {
                if (m_ApplicationUserinfoList[i].user_no == targetNo)
                {
                    m_ApplicationUserinfoList.RemoveAt(i);
                    break;
                }
            }
        }

        serverReadOK = true;
    }

    public void KickClanner(long targetNo)
    {
        RootScript.StartRootCoroutine(Coroutine_KickClanner(targetNo));
    }

    public IEnumerator Coroutine_KickClanner(long targetNo)
    {
        serverReadOK = false;

        //  길드원 추방
        WebServiceFacade<Clan> service = new WebServiceFacade<Clan>();
        service.Service.EShdValue = CryptoFacade._header;
        CoroutineExention.Coroutine<o_clanner_kick> arEncrypt = CryptoFacade.EncryptCallServiceEx(service
            , service.Service.P_CLANNER_KICK
            , service.Service.BeginSP_CALL_RAW
            , service.Service.EndSP_CALL_RAW
            , new i_clanner_kick
                {
                    i_user_no = Player_Info.instance.User_no,
                    i_target_user_no = targetNo

                });

        yield return arEncrypt.coroutine;
        o_clanner_kick output = arEncrypt.Value;

        if (output.o_result != (int)Result.SUCCESS)
        {
            switch((Result)output.o_result)
            {
                // The target is no longer crew on the server; the cached row is dropped anyway
                // before the error shows.
                case Result.NOT_EXISTS_CREW:
                {
                    //  탈퇴로 인해 액션 못함
                    for (int i = 0; i < m_GuildUserinfoList.Count; i++)
                    {
                        if (m_GuildUserinfoList[i].user_no == targetNo)
                        {
                            m_GuildUserinfoList.RemoveAt(i);
                            break;
                        }
                    }


                    yield return RootScript.HandleLogicErrorWebService(output);
                    yield break;
                }
            }

            yield return RootScript.HandleLogicErrorWebService(output);
            yield break;
        }

        // Refresh
        // 리플레쉬로 목록과 멤버수를 갱신 하자
        {

            // Success removes the first cached row with targetNo instead of rereading the list.
            for (int i = 0; i < m_GuildUserinfoList.Count; i++)
            {
                if (m_GuildUserinfoList[i].user_no == targetNo)
                {
                    m_GuildUserinfoList.RemoveAt(i);
                    break;
                }
            }


        }

        // member_Count follows the cached list instead of a reread: 20 cached members minus the
        // kicked one gives 19.
        instance.MyGuildInfo.member_Count       = m_GuildUserinfoList.Count;
        serverReadOK = true;
    }

    //  길드 위임
    public IEnumerator Coroutine_Delegate_Master(long targetNo)
    {
        // Cleared for the request; set again after the reload that follows success.
        serverReadOK = false;

        WebServiceFacade<Clan> service = new WebServiceFacade<Clan>();
        service.Service.EShdValue = CryptoFacade._header;
        CoroutineExention.Coroutine<o_clanner_change_master> arEncrypt = CryptoFacade.EncryptCallServiceEx(service
            , service.Service.P_CLANNER_CHANGE_MASTER
            , service.Service.BeginSP_CALL_RAW
            , service.Service.EndSP_CALL_RAW
            , new i_clanner_change_master
                {
                    i_user_no   = Player_Info.instance.User_no,
                    i_target_user_no    = targetNo

                });

        yield return arEncrypt.coroutine;
        o_clanner_change_master output = arEncrypt.Value;

        if (output.o_result != (int)Result.SUCCESS)
        {
            switch((Result)output.o_result)
            {
                // This case and the fallback both end in the general handler with serverReadOK
                // left false.
                case Result.NOT_EXISTS_CREW_MASTER:
                {

                    yield return RootScript.HandleLogicErrorWebService(output);
                    yield break;
                }
            }

            yield return RootScript.HandleLogicErrorWebService(output);
            yield break;
        }

        // Both lists are emptied before the reload, which refills members and refills applications
        // only if the player is still an admin.
        m_ApplicationUserinfoList.Clear();
        m_GuildUserinfoList.Clear();
        
        yield return RootScript.StartRootCoroutine(Coroutine_ReadGuildInfo());
        serverReadOK = true;
    }

    //  마스터 휴식 위임
    public IEnumerator Coroutine_Delegate_DormancyMaster()
    {
        // UISyncLoadingLocker is disposed when the using block ends, including through yield
        // break, so the loading lock is released on each exit.
        using (new UISyncLoadingLocker())
        {
            serverReadOK = false;

            // The current master's number is sent as i_master_user_no; with no master in the
            // loaded list the coroutine stops before any request.
            GuildUserinfo master_user = instance.FindGuildMaster();
            if (master_user == null)
                yield break;

            WebServiceFacade<Clan> service = new WebServiceFacade<Clan>();
            service.Service.EShdValue = CryptoFacade._header;
            CoroutineExention.Coroutine<o_clanner_change_master_dive> arEncrypt = CryptoFacade.EncryptCallServiceEx(service
                , service.Service.P_CLANNER_CHANGE_MASTER_DIVE
                , service.Service.BeginSP_CALL_RAW
                , service.Service.EndSP_CALL_RAW
                , new i_clanner_change_master_dive
                    {
                        i_user_no           = Player_Info.instance.User_no,
                        i_master_user_no    = master_user.user_no
                    });

            yield return arEncrypt.coroutine;
            o_clanner_change_master_dive output = arEncrypt.Value;

            if (output.o_result != (int)Result.SUCCESS)
            {
                yield return RootScript.HandleLogicErrorWebService(output);
                // Unlike most failures here, serverReadOK is set true after the error is handled.
                serverReadOK = true;
                yield break;
            }

            m_ApplicationUserinfoList.Clear();
            m_GuildUserinfoList.Clear();

            // The info panel is hidden during the reload and shown again after it, so it reopens
            // with the new master data.
            if (PanelRoot.Contains<UIPanel_Guild_Info>())
            {
                PanelRoot.Hide<UIPanel_Guild_Info>();
            }

            yield return RootScript.StartRootCoroutine(Coroutine_ReadGuildInfo());
            PanelRoot.Show<UIPanel_Guild_Info>();

            serverReadOK = true;
        }
    }
    
    public void ClannerLogin()
    {
        //  길드 정보를 읽어 온다.
        RootScript.StartRootCoroutine(Coroutine_ClannerLogin());
    }

    public IEnumerator Coroutine_ClannerLogin()
    {
        //  길드
        WebServiceFacade<Clan> service = new WebServiceFacade<Clan>();
        service.Service.EShdValue = CryptoFacade._header;
        CoroutineExention.Coroutine<o_clanner_login> arEncrypt = CryptoFacade.EncryptCallServiceEx(service
            , service.Service.P_CLANNER_LOGIN
            , service.Service.BeginSP_CALL_RAW
            , service.Service.EndSP_CALL_RAW
            , new i_clanner_login
            {
                i_user_no       = Player_Info.instance.User_no,
                i_nick_name     = Player_Info.instance.NicName,
                i_user_level    = (short)Player_Info.instance.Lv,
                i_char_index    = (int)Player_Info.instance.GetPartyList(Player_Info.ePartyGroup.eGroup_1)[Player_Info.ePartySlot.eLeader].index
            });

        yield return arEncrypt.coroutine;
        o_clanner_login output = arEncrypt.Value;

        if (output.o_result != (int)Result.SUCCESS)
        {
            switch((Result)output.o_result)
            {
                // NOT_EXISTS_CREW resets all guild state through Initialize instead of showing an
                // error.
                case Result.NOT_EXISTS_CREW:
                {
                    Initialize();
                    yield break;
                }
            }

            yield return RootScript.HandleLogicErrorWebService(output);
            yield break;
        }

        //  길드 정보를 저장
        m_guildBaseInfo.Clear();
        m_guildBaseInfo.guild_no        = output.o_clan_no;                 //  가입한 길드 번호
        m_guildBaseInfo.guild_name      = output.o_clan_name;               //  가입한 길드명
        m_guildBaseInfo.mark_icon_index = output.o_mark_icon;
        m_guildBaseInfo.markBack_icon_index = output.o_mark_back;
        m_guildBaseInfo.attend_Time     = output.o_attend_date;             //  길드 출석 시간
        m_guildBaseInfo.reward_date     = output.o_reward_date_1;           //  길드 던전 보상 시간

        // Server counters become flags: any value above 0 means joined here, and likewise
        // submitted below.
        if (0 < output.o_clan_joined)
            m_guildBaseInfo.joined_Guild = true;
        else
            m_guildBaseInfo.joined_Guild = false;

        if (0 < output.o_clan_appl_submmitted)
            m_guildBaseInfo.submmitted_Guild = true;
        else
            m_guildBaseInfo.submmitted_Guild = false;

        // Grade 1 is master and grade 2 sub-master; any other grade leaves both flags false.
        m_guildBaseInfo.isGuild_Master = (output.o_clanner_grade == 1);
        m_guildBaseInfo.isGuild_SubMaster = (output.o_clanner_grade == 2);

        // A positive veto means delegate_Master false and 0 means true; Coroutine_ReadGuildInfo
        // turns this back into the byte it sends to Coroutine_GuildUser_Info_Update.
        if (0 < output.o_clanner_veto)
            m_guildBaseInfo.delegate_Master = false;
        else
            m_guildBaseInfo.delegate_Master = true;

    }

	public IEnumerator Coroutine_Clan_Read()
	{
        //  길드
        WebServiceFacade<Clan> service = new WebServiceFacade<Clan>();
        service.Service.EShdValue = CryptoFacade._header;
        CoroutineExention.Coroutine<o_clan_read> arEncrypt = CryptoFacade.EncryptCallServiceEx(service
            , service.Service.P_CLAN_READ
            , service.Service.BeginSP_CALL_RAW
            , service.Service.EndSP_CALL_RAW
            , new i_clan_read
            {
                i_user_no = Player_Info.instance.User_no,
                i_joined_clan_no = m_guildBaseInfo.guild_no,
                i_joined_clan_name = m_guildBaseInfo.guild_name,
                i_joined_mark_back = (ushort)m_guildBaseInfo.markBack_icon_index,
                i_joined_mark_icon = (ushort)m_guildBaseInfo.mark_icon_index
            });

        yield return arEncrypt.coroutine;
        o_clan_read output = arEncrypt.Value;

		if(output.o_result != (int)Result.SUCCESS)
		{
			switch((Result)output.o_result)
			{
                // Both not-a-member results clear base and guild info and return without the error
                // handler.
                case Result.NOT_EXISTS_CREW:
                    {
                        //  존재 하지 않는 클렌 => 길드 기본 정보 날린다.
                        m_guildBaseInfo.Clear();
                        m_MyGuildInfo.Clear();
                        yield break;
                    }
                case Result.NOT_EXISTS_CREW_MEMBER:
                    {
                        //  길드원이 아님
                        m_guildBaseInfo.Clear();
                        m_MyGuildInfo.Clear();
                        yield break;
                    }
			}

            yield return RootScript.HandleLogicErrorWebService(output);
            yield break;
		}

        // output 정보 저장
        m_MyGuildInfo.Clear();
        m_MyGuildInfo.guild_no              = output.o_clan_no;
        m_MyGuildInfo.guild_name            = output.o_clan_name;
        m_MyGuildInfo.Lv                    = output.o_grade;
        m_MyGuildInfo.mark_icon_index       = output.o_mark_icon;
        m_MyGuildInfo.markBack_icon_index   = output.o_mark_back;
        m_MyGuildInfo.member_Count          = output.o_member_count;
        m_MyGuildInfo.member_CountMax       = output.o_member_limit;
        m_MyGuildInfo.Joinlimit_userLv      = output.o_level_lower_bound;
        m_MyGuildInfo.guild_Point           = output.o_score;
        m_MyGuildInfo.guild_Point_Max       = output.o_score_limit;
        m_MyGuildInfo.master_nickName       = output.o_master_nick;
        m_MyGuildInfo.introduction_msg      = output.o_comment_message;
        m_MyGuildInfo.notice_msg            = output.o_notice_message;
        m_MyGuildInfo.foundation_date       = output.o_ipt_time;
        m_MyGuildInfo.prev_attend_date      = output.o_prev_attend_date;
        m_MyGuildInfo.prev_attend_cnt       = (int)output.o_prev_attend_cnt;
        m_MyGuildInfo.attend_date           = output.o_attend_date;
        m_MyGuildInfo.attend_cnt            = (int)output.o_attend_cnt;
        // delegate_Master is copied from the login data, not from the read output.
        m_MyGuildInfo.delegate_Master       = m_guildBaseInfo.delegate_Master;


        // o_block_all_application above 0 means applications are blocked.
        if (0 < output.o_block_all_application)
        {
            //  막았음
            m_MyGuildInfo.block_Join = true;
        }
        else
        {
            m_MyGuildInfo.block_Join = false;
        }

        // o_need_accept_confirm above 0 means joining needs approval, so free_Join is false; 0
        // means free join.
        if (0 < output.o_need_accept_confirm)
        {
            m_MyGuildInfo.free_Join = false;
        }
        else
        {
            m_MyGuildInfo.free_Join = true;
        }



        m_MyGuildInfo.guild_BuffList.Clear();       //  길드 버프
        BuffInfo buffinfo = null;
        // Each server buff becomes a BuffInfo. remain_sec is turned into an absolute expire_time
        // on the local clock, so a buff with 3600 s left expires one hour after this read.
        for (int i = 0; i < output.buffs.Length; i++)
        {
            clan_buff _data = output.buffs[i];

            buffinfo = new BuffInfo();

            buffinfo.bEvent             = false;
            buffinfo.bGuild             = true;
            buffinfo.buff_type          = (BuffInfo.FunctionType)_data.buff_type;
            buffinfo.buff_value_1       = _data.buff_value;
            buffinfo.expire_time        = System.DateTime.Now.AddSeconds(_data.remain_sec); 

            // Only experience, gold and honor buffs receive a skill index, title, description and
            // sprite here; buffs of other types are still added with those left at their defaults.
            switch (buffinfo.buff_type)
            {
                case BuffInfo.FunctionType.ExpPotion:
                    
                    // buff_value_2 holds the tree skill index found from type and value, or 0 when
                    // the tree has no match.
                    buffinfo.buff_value_2   = FindGuildBuffIndex(BuffInfo.FunctionType.ExpPotion, buffinfo.buff_value_1);

                    string _descriptionKey_Exp          = FindGuildBuffDescKey(BuffInfo.FunctionType.ExpPotion, buffinfo.buff_value_1);
                    buffinfo.title                      = LocaleString.Find("Lobby.Guild.Skill");
                    buffinfo.desc                       = LocaleString.Find( _descriptionKey_Exp);
                    buffinfo.sprite                     = "icon_buff_exp_guild";
                    break;
                case BuffInfo.FunctionType.GoldPotion:
                    
                    buffinfo.buff_value_2   = FindGuildBuffIndex(BuffInfo.FunctionType.GoldPotion, buffinfo.buff_value_1);

                    string _descriptionKey_Gold         = FindGuildBuffDescKey(BuffInfo.FunctionType.GoldPotion, buffinfo.buff_value_1);
                    buffinfo.title                      = LocaleString.Find("Lobby.Guild.Skill");
                    buffinfo.desc                       = LocaleString.Find( _descriptionKey_Gold);
                    buffinfo.sprite                     = "icon_buff_gold_guild";
                    break;
                case BuffInfo.FunctionType.HonorPotion:

                    buffinfo.buff_value_2   = FindGuildBuffIndex(BuffInfo.FunctionType.HonorPotion, buffinfo.buff_value_1);

                    string _descriptionKey_Honor        = FindGuildBuffDescKey(BuffInfo.FunctionType.HonorPotion, buffinfo.buff_value_1);
                    buffinfo.title                      = LocaleString.Find("Lobby.Guild.Skill");
                    buffinfo.desc                       = LocaleString.Find( _descriptionKey_Honor);
                    buffinfo.sprite                     = "icon_buff_honor_guild";
                    break;
            }

            m_MyGuildInfo.guild_BuffList.Add(buffinfo);        
        }
	}

    /// <summary>
    /// Variant of Coroutine_Clan_Read that also empties the application and member lists and then
    /// reads the play board and dungeon clear info.
    /// </summary>
    public IEnumerator Coroutine_Clan_Read1()
    {
        //  길드
        WebServiceFacade<Clan> service = new WebServiceFacade<Clan>();
        service.Service.EShdValue = CryptoFacade._header;
        CoroutineExention.Coroutine<o_clan_read> arEncrypt = CryptoFacade.EncryptCallServiceEx(service
            , service.Service.P_CLAN_READ
            , service.Service.BeginSP_CALL_RAW
            , service.Service.EndSP_CALL_RAW
            , new i_clan_read
                {
                    i_user_no           = Player_Info.instance.User_no,
                    i_joined_clan_no    = m_guildBaseInfo.guild_no,
                    i_joined_clan_name  = m_guildBaseInfo.guild_name,
                    i_joined_mark_back  = (ushort)m_guildBaseInfo.markBack_icon_index,
                    i_joined_mark_icon  = (ushort)m_guildBaseInfo.mark_icon_index
                });

        yield return arEncrypt.coroutine;
        o_clan_read output = arEncrypt.Value;

        if (output.o_result != (int)Result.SUCCESS)
        {
            switch ((Result)output.o_result)
            {
                case Result.NOT_EXISTS_CREW:
                    {
                        //  존재 하지 않는 클렌 => 길드 기본 정보 날린다.
                        m_guildBaseInfo.Clear();
                        m_MyGuildInfo.Clear();
                        yield break;
                    }
                case Result.NOT_EXISTS_CREW_MEMBER:
                    {
                        //  길드원이 아님
                        m_guildBaseInfo.Clear();
                        m_MyGuildInfo.Clear();
                        yield break;
                    }
            }

            yield return RootScript.HandleLogicErrorWebService(output);
            yield break;
        }

        // output 정보 저장
        m_ApplicationUserinfoList.Clear();
        // The member list is emptied but not reread here; Coroutine_Guild_User_Read_All is needed
        // to fill it again.
        m_GuildUserinfoList.Clear();


        m_MyGuildInfo.Clear();
        m_MyGuildInfo.guild_no              = output.o_clan_no;
        m_MyGuildInfo.guild_name            = output.o_clan_name;
        m_MyGuildInfo.Lv                    = output.o_grade;
        m_MyGuildInfo.mark_icon_index       = output.o_mark_icon;
        m_MyGuildInfo.markBack_icon_index   = output.o_mark_back;
        m_MyGuildInfo.member_Count          = output.o_member_count;
        m_MyGuildInfo.member_CountMax       = output.o_member_limit;
        m_MyGuildInfo.Joinlimit_userLv      = output.o_level_lower_bound;
        m_MyGuildInfo.guild_Point           = output.o_score;
        m_MyGuildInfo.guild_Point_Max       = output.o_score_limit;
        m_MyGuildInfo.master_nickName       = output.o_master_nick;
        m_MyGuildInfo.introduction_msg      = output.o_comment_message;
        m_MyGuildInfo.notice_msg            = output.o_notice_message;
        m_MyGuildInfo.foundation_date       = output.o_ipt_time;
        m_MyGuildInfo.prev_attend_date      = output.o_prev_attend_date;
        m_MyGuildInfo.prev_attend_cnt       = (int)output.o_prev_attend_cnt;
        m_MyGuildInfo.attend_date           = output.o_attend_date;
        m_MyGuildInfo.attend_cnt            = (int)output.o_attend_cnt;
        m_MyGuildInfo.delegate_Master       = m_guildBaseInfo.delegate_Master;


        if( 0 < output.o_block_all_application )
        {
            //  막았음
            m_MyGuildInfo.block_Join = true;
        }
        else
        {
            m_MyGuildInfo.block_Join = false;
        }

        if (0 < output.o_need_accept_confirm)
        {
            m_MyGuildInfo.free_Join = false;
        }
        else
        {
            m_MyGuildInfo.free_Join = true;
        }



        m_MyGuildInfo.guild_BuffList.Clear();       //  길드 버프
        BuffInfo buffinfo = null;
        // Same buff rebuild as in Coroutine_Clan_Read.
        for (int i = 0; i < output.buffs.Length; i++)
        {
            clan_buff _data = output.buffs[i];

            buffinfo = new BuffInfo();

            buffinfo.bEvent         = false;
            buffinfo.bGuild         = true;
            buffinfo.buff_type      = (BuffInfo.FunctionType)_data.buff_type;
            buffinfo.buff_value_1   = _data.buff_value;
            buffinfo.expire_time    = System.DateTime.Now.AddSeconds(_data.remain_sec); 

            switch(buffinfo.buff_type)
            {
                case BuffInfo.FunctionType.ExpPotion:
                    {
                        buffinfo.buff_value_2   = FindGuildBuffIndex(BuffInfo.FunctionType.ExpPotion, buffinfo.buff_value_1);
                        string _descriptionKey_Exp          = FindGuildBuffDescKey(BuffInfo.FunctionType.ExpPotion, buffinfo.buff_value_1);
                        buffinfo.title                      = LocaleString.Find("Lobby.Guild.Skill");
                        buffinfo.desc                       = LocaleString.Find( _descriptionKey_Exp);
                        buffinfo.sprite                     = "icon_buff_exp_guild";
                    }
                    break;
                case BuffInfo.FunctionType.GoldPotion:
                    {
                        buffinfo.buff_value_2   = FindGuildBuffIndex(BuffInfo.FunctionType.GoldPotion, buffinfo.buff_value_1);
                        string _descriptionKey_Gold         = FindGuildBuffDescKey(BuffInfo.FunctionType.GoldPotion, buffinfo.buff_value_1);
                        buffinfo.title                      = LocaleString.Find("Lobby.Guild.Skill");
                        buffinfo.desc                       = LocaleString.Find( _descriptionKey_Gold);
                        buffinfo.sprite                     = "icon_buff_gold_guild";
                    }
                    break;
                case BuffInfo.FunctionType.HonorPotion:
                    {
                        buffinfo.buff_value_2   = FindGuildBuffIndex(BuffInfo.FunctionType.HonorPotion, buffinfo.buff_value_1);
                        string _descriptionKey_Honor        = FindGuildBuffDescKey(BuffInfo.FunctionType.HonorPotion, buffinfo.buff_value_1);
                        buffinfo.title                      = LocaleString.Find("Lobby.Guild.Skill");
                        buffinfo.desc                       = LocaleString.Find(_descriptionKey_Honor);
                        buffinfo.sprite                     = "icon_buff_honor_guild";
                    }
                    break;
            }

            m_MyGuildInfo.guild_BuffList.Add(buffinfo);        
        }

        // Reached only after a successful read; every error path above returns earlier.
        yield return RootScript.StartRootCoroutine(Coroutine_CLANNER_GAME_PLAY_BOARD_R());
        yield return RootScript.StartRootCoroutine(Coroutine_CLAN_MISSION_CLEAR_INFO_R());
    }

	public IEnumerator Coroutine_Clan_Search(string i_guildName)
	{
		//  길드
        WebServiceFacade<Clan> service = new WebServiceFacade<Clan>();
        service.Service.EShdValue = CryptoFacade._header;
        CoroutineExention.Coroutine<o_clan_search> arEncrypt = CryptoFacade.EncryptCallServiceEx(service
            , service.Service.P_CLAN_SEARCH
            , service.Service.BeginSP_CALL_RAW
            , service.Service.EndSP_CALL_RAW
            , new i_clan_search
            {
                i_user_no = Player_Info.instance.User_no,
                i_clan_name = i_guildName
            });

        yield return arEncrypt.coroutine;
        o_clan_search output = arEncrypt.Value;

		if(output.o_result != (int)Result.SUCCESS)
		{
			switch((Result)output.o_result)
			{
				// No such guild: a message shows and the previous search result is cleared.
				case Result.NOT_EXISTS_CREW:
				{
					PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.Guild.NotExist") ,null);
                    m_SearchGuildInfo.Clear();
					yield break;
				}
			}

            yield return RootScript.HandleLogicErrorWebService(output);
            yield break;
		}

        // output 정보 저장
        m_SearchGuildInfo.Clear();
        m_SearchGuildInfo.guild_no              = output.o_clan_no;
        // The stored name is the one searched for, not a name from the output.
        m_SearchGuildInfo.guild_name            = i_guildName;
        m_SearchGuildInfo.Lv                    = output.o_grade;
        m_SearchGuildInfo.mark_icon_index       = output.o_mark_icon;
        m_SearchGuildInfo.markBack_icon_index   = output.o_mark_back;
        m_SearchGuildInfo.member_Count          = output.o_member_count;
        m_SearchGuildInfo.member_CountMax       = output.o_member_limit;
        m_SearchGuildInfo.Joinlimit_userLv      = output.o_level_lower_bound;
        m_SearchGuildInfo.guild_Point           = output.o_score;
        // The search output carries no score cap, so guild_Point_Max is 0 for a searched guild.
        m_SearchGuildInfo.guild_Point_Max       = 0;
        m_SearchGuildInfo.master_nickName       = output.o_master_nick;
        m_SearchGuildInfo.introduction_msg      = output.o_comment_message;
        m_SearchGuildInfo.notice_msg            = output.o_notice_message;
        m_SearchGuildInfo.foundation_date       = output.o_ipt_time;



        if( 0 < output.o_block_all_application )
        {
            //  막았음
            m_SearchGuildInfo.block_Join = true;
        }
        else
        {
            m_SearchGuildInfo.block_Join = false;
        }

        if (0 < output.o_need_accept_confirm)
        {
            m_SearchGuildInfo.free_Join = false;
        }
        else
        {
            m_SearchGuildInfo.free_Join = true;
        }

        m_SearchGuildInfo.guild_BuffList.Clear();       //  길드 버프
        BuffInfo buffinfo = null;
        // Buffs of the searched guild are rebuilt with the same rules as the own guild's.
        for (int i = 0; i < output.buffs.Length; i++)
        {
            clan_buff _data = output.buffs[i];

            buffinfo = new BuffInfo();

            buffinfo.bEvent         = false;
            buffinfo.bGuild         = true;
            buffinfo.buff_type      = (BuffInfo.FunctionType)_data.buff_type;
            buffinfo.buff_value_1   = _data.buff_value;
            buffinfo.expire_time    = System.DateTime.Now.AddSeconds(_data.remain_sec); 

            switch(buffinfo.buff_type)
            {
                case BuffInfo.FunctionType.ExpPotion:

                    buffinfo.title          = LocaleString.Find("Lobby.Guild.Skill");
                    buffinfo.buff_value_2   = FindGuildBuffIndex(BuffInfo.FunctionType.ExpPotion, buffinfo.buff_value_1);

                    string _descriptionKey_Exp          = FindGuildBuffDescKey(BuffInfo.FunctionType.ExpPotion, buffinfo.buff_value_1);
                    buffinfo.desc                       = LocaleString.Find( _descriptionKey_Exp);
                    buffinfo.sprite                     = "icon_buff_exp_guild";
                    break;
                case BuffInfo.FunctionType.GoldPotion:

                    buffinfo.title          = LocaleString.Find("Lobby.Guild.Skill");
                    buffinfo.buff_value_2   = FindGuildBuffIndex(BuffInfo.FunctionType.GoldPotion, buffinfo.buff_value_1);

                    string _descriptionKey_Gold         = FindGuildBuffDescKey(BuffInfo.FunctionType.GoldPotion, buffinfo.buff_value_1);
                    buffinfo.desc                       = LocaleString.Find( _descriptionKey_Gold);
                    buffinfo.sprite                     = "icon_buff_gold_guild";
                    break;
                case BuffInfo.FunctionType.HonorPotion:

                    buffinfo.buff_value_2   = FindGuildBuffIndex(BuffInfo.FunctionType.HonorPotion, buffinfo.buff_value_1);

                    string _descriptionKey_Honor        = FindGuildBuffDescKey(BuffInfo.FunctionType.HonorPotion, buffinfo.buff_value_1);
                    buffinfo.title                      = LocaleString.Find("Lobby.Guild.Skill");
                    buffinfo.desc                       = LocaleString.Find( _descriptionKey_Honor);
                    buffinfo.sprite                     = "icon_buff_honor_guild";
                    break;
            }

            m_SearchGuildInfo.guild_BuffList.Add(buffinfo);        
        }

	}

    // 길드 방문 페이지 로딩
    public IEnumerator Coroutine_Clan_Search_Visit(string i_guildName)
    {
        // Cleared for the request; set again only after the visit data is stored.
        serverReadOK = false;

        //  길드
        WebServiceFacade<Clan> service = new WebServiceFacade<Clan>();
        service.Service.EShdValue = CryptoFacade._header;
        CoroutineExention.Coroutine<o_clan_search> arEncrypt = CryptoFacade.EncryptCallServiceEx(service
            , service.Service.P_CLAN_SEARCH
            , service.Service.BeginSP_CALL_RAW
            , service.Service.EndSP_CALL_RAW
            , new i_clan_search
                {
                    i_user_no = Player_Info.instance.User_no,
                    i_clan_name = i_guildName
                });

        yield return arEncrypt.coroutine;
        o_clan_search output = arEncrypt.Value;

        // Any failure, including a missing guild, goes to the general handler and VisitGuildInfo
        // keeps its old content.
        if (output.o_result != (int)Result.SUCCESS)
        {
            yield return RootScript.HandleLogicErrorWebService(output);
            yield break;
        }

        // output 정보 저장
        m_VisitGuildInfo.Clear();
        m_VisitGuildInfo.guild_no               = output.o_clan_no;
        // As in the plain search, the stored name is the searched one.
        m_VisitGuildInfo.guild_name             = i_guildName;
        m_VisitGuildInfo.Lv                     = output.o_grade;
        m_VisitGuildInfo.mark_icon_index        = output.o_mark_icon;
        m_VisitGuildInfo.markBack_icon_index    = output.o_mark_back;
        m_VisitGuildInfo.member_Count           = output.o_member_count;
        m_VisitGuildInfo.member_CountMax        = output.o_member_limit;
        m_VisitGuildInfo.Joinlimit_userLv       = output.o_level_lower_bound;
        m_VisitGuildInfo.guild_Point            = output.o_score;
        m_VisitGuildInfo.guild_Point_Max        = 0;
        m_VisitGuildInfo.master_nickName        = output.o_master_nick;
        m_VisitGuildInfo.introduction_msg       = output.o_comment_message;
        m_VisitGuildInfo.notice_msg             = output.o_notice_message;
        m_VisitGuildInfo.foundation_date        = output.o_ipt_time;

        // The visit copy also keeps attendance counts and dates, which the plain search leaves
        // out.
        m_VisitGuildInfo.attend_cnt             = (int)output.o_attend_cnt;
        m_VisitGuildInfo.attend_date            = output.o_attend_date;
        m_VisitGuildInfo.prev_attend_cnt        = (int)output.o_prev_attend_cnt;
        m_VisitGuildInfo.prev_attend_date       = output.o_prev_attend_date;


        if( 0 < output.o_block_all_application )
        {
            //  막았음
            m_VisitGuildInfo.block_Join = true;
        }
        else
        {
            m_VisitGuildInfo.block_Join = false;
        }

        if (0 < output.o_need_accept_confirm)
        {
            m_VisitGuildInfo.free_Join = false;
        }
        else
        {
            m_VisitGuildInfo.free_Join = true;
        }



        m_VisitGuildInfo.guild_BuffList.Clear();       //  길드 버프
        BuffInfo buffinfo = null;
        for (int i = 0; i < output.buffs.Length; i++)
        {
            clan_buff _data = output.buffs[i];

            buffinfo = new BuffInfo();

            buffinfo.bEvent         = false;
            buffinfo.bGuild         = true;
            buffinfo.buff_type      = (BuffInfo.FunctionType)_data.buff_type;
            buffinfo.buff_value_1   = _data.buff_value;
            buffinfo.expire_time    = System.DateTime.Now.AddSeconds(_data.remain_sec); 

            switch(buffinfo.buff_type)
            {
                case BuffInfo.FunctionType.ExpPotion:
                {
                    buffinfo.title          = LocaleString.Find("Lobby.Guild.Skill");
                    buffinfo.buff_value_2   = FindGuildBuffIndex(BuffInfo.FunctionType.ExpPotion, buffinfo.buff_value_1);
                    string _descriptionKey_Exp          = FindGuildBuffDescKey(BuffInfo.FunctionType.ExpPotion, buffinfo.buff_value_1);
                    buffinfo.desc                       = LocaleString.Find( _descriptionKey_Exp);
                    buffinfo.sprite                     = "icon_buff_exp_guild";
                }
                    break;
                case BuffInfo.FunctionType.GoldPotion:
                {
                    buffinfo.title          = LocaleString.Find("Lobby.Guild.Skill");
                    buffinfo.buff_value_2   = FindGuildBuffIndex(BuffInfo.FunctionType.GoldPotion, buffinfo.buff_value_1);
                    string _descriptionKey_Gold         = FindGuildBuffDescKey(BuffInfo.FunctionType.GoldPotion, buffinfo.buff_value_1);
                    buffinfo.desc                       = LocaleString.Find( _descriptionKey_Gold);
                    buffinfo.sprite                     = "icon_buff_gold_guild";
                }
                    break;
                case BuffInfo.FunctionType.HonorPotion:
                {
                    buffinfo.buff_value_2   = FindGuildBuffIndex(BuffInfo.FunctionType.HonorPotion, buffinfo.buff_value_1);
                    string _descriptionKey_Honor        = FindGuildBuffDescKey(BuffInfo.FunctionType.HonorPotion, buffinfo.buff_value_1);
                    buffinfo.title                      = LocaleString.Find("Lobby.Guild.Skill");
                    buffinfo.desc                       = LocaleString.Find( _descriptionKey_Honor);
                    buffinfo.sprite                     = "icon_buff_honor_guild";
                }
                    break;
            }

            m_VisitGuildInfo.guild_BuffList.Add(buffinfo);        
        }


        serverReadOK = true;
    }

	/// <summary>
	/// Sends the player's level with the request and does not touch serverReadOK.
	/// </summary>
	public IEnumerator Coroutine_Clan_Recommand_Search()
	{
		//  추천 길드 리스트
        WebServiceFacade<Clan> service = new WebServiceFacade<Clan>();
        service.Service.EShdValue = CryptoFacade._header;
        CoroutineExention.Coroutine<o_clan_recommend_search> arEncrypt = CryptoFacade.EncryptCallServiceEx(service
            , service.Service.P_CLAN_RECOMMEND_SEARCH
            , service.Service.BeginSP_CALL_RAW
            , service.Service.EndSP_CALL_RAW
            , new i_clan_recommend_search
            {
                i_user_no = Player_Info.instance.User_no,
                i_user_level = (short)Player_Info.instance.Lv
            });

        yield return arEncrypt.coroutine;
        o_clan_recommend_search output = arEncrypt.Value;

        if (output.o_result != (int)Result.SUCCESS)
        {
            yield return RootScript.HandleLogicErrorWebService(output);
            yield break;
        }

        // output 정보 저장
        m_RecommendGuildInfoList.Clear();

        recommend_clan_info _data = null;
        RecommendGuildInfo _info = null;
		// Each recommended guild becomes a RecommendGuildInfo with the same block and approval
		// flag rules as the other reads.
		for(int i = 0; i < output.clan_infos.Length; i++)
		{
			_data = output.clan_infos[i];

            _info = new RecommendGuildInfo();

            _info.guild_no			    = _data.clan_no;
            _info.guild_name 			= _data.clan_name;
            _info.Lv 					= _data.grade;
            _info.mark_icon_index 		= _data.mark_icon;
            _info.markBack_icon_index 	= _data.mark_back;
            _info.member_Count 			= _data.member_count;
            _info.member_CountMax 		= _data.member_limit;
            _info.Joinlimit_userLv 		= _data.level_lower_bound;
            _info.master_nickName 		= _data.master_nick;
			_info.introduction_msg 		= _data.comment_message;
			_info.foundation_date 		= _data.ipt_time;

            if (0 < _data.block_all_application)
            {
                //  막았음
                _info.block_Join = true;
            }
            else
            {
                _info.block_Join = false;
            }

            if (0 < _data.need_accept_confirm)
            {
                _info.free_Join = false;
            }
            else
            {
                _info.free_Join = true;
            }

            m_RecommendGuildInfoList.Add(_info);
		}
	}

    public IEnumerator Coroutine_Clan_Recommand_Search_One(string i_guildName)
    {
        //  길드
        WebServiceFacade<Clan> service = new WebServiceFacade<Clan>();
        service.Service.EShdValue = CryptoFacade._header;
        CoroutineExention.Coroutine<o_clan_search> arEncrypt = CryptoFacade.EncryptCallServiceEx(service
            , service.Service.P_CLAN_SEARCH
            , service.Service.BeginSP_CALL_RAW
            , service.Service.EndSP_CALL_RAW
            , new i_clan_search
                {
                        i_user_no = Player_Info.instance.User_no,
                        i_clan_name = i_guildName

                });
        
        yield return arEncrypt.coroutine;
        o_clan_search output = arEncrypt.Value;

        if (output.o_result != (int)Result.SUCCESS)
        {
            switch((Result)output.o_result)
            {
                case Result.NOT_EXISTS_CREW:
                {
                    PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.Guild.NotExist") ,null);
                    m_SearchRecommendGuildInfo = null;
                    yield break;
                }
            }

            yield return RootScript.HandleLogicErrorWebService(output);
            yield break;
        }

        // output 정보 저장
        m_SearchRecommendGuildInfo = null;
        // A new object each time, so references kept from an earlier search are not changed.
        m_SearchRecommendGuildInfo = new RecommendGuildInfo();
        m_SearchRecommendGuildInfo.guild_no             = output.o_clan_no;
        m_SearchRecommendGuildInfo.guild_name           = i_guildName;
        m_SearchRecommendGuildInfo.Lv                   = output.o_grade;
        m_SearchRecommendGuildInfo.mark_icon_index      = output.o_mark_icon;
        m_SearchRecommendGuildInfo.markBack_icon_index  = output.o_mark_back;
        m_SearchRecommendGuildInfo.member_Count         = output.o_member_count;
        m_SearchRecommendGuildInfo.member_CountMax      = output.o_member_limit;
        m_SearchRecommendGuildInfo.Joinlimit_userLv     = output.o_level_lower_bound;
        m_SearchRecommendGuildInfo.master_nickName      = output.o_master_nick;
        m_SearchRecommendGuildInfo.introduction_msg     = output.o_comment_message;
        m_SearchRecommendGuildInfo.foundation_date      = output.o_ipt_time;
        
        
        
        if( 0 < output.o_block_all_application )
        {
            //  막았음
            m_SearchRecommendGuildInfo.block_Join = true;
        }
        else
        {
            m_SearchRecommendGuildInfo.block_Join = false;
        }
        
        if (0 < output.o_need_accept_confirm)
        {
            m_SearchRecommendGuildInfo.free_Join = false;
        }
        else
        {
            m_SearchRecommendGuildInfo.free_Join = true;
        }

    }


	public IEnumerator Coroutine_GuildDestroy()
	{
        //  길드를 해산 한다.
        serverReadOK = false;

        WebServiceFacade<Clan> service = new WebServiceFacade<Clan>();
        service.Service.EShdValue = CryptoFacade._header;
        CoroutineExention.Coroutine<o_clan_destroy> arEncrypt = CryptoFacade.EncryptCallServiceEx(service
            , service.Service.P_CLAN_DESTROY
            , service.Service.BeginSP_CALL_RAW
            , service.Service.EndSP_CALL_RAW
            , new i_clan_destroy
                {
                    i_user_no = Player_Info.instance.User_no

                });
        yield return arEncrypt.coroutine;
        o_clan_destroy output = arEncrypt.Value;

        if (output.o_result != (int)Result.SUCCESS)
        {
            switch((Result)output.o_result)
            {
                // Two refusals get their own messages and skip the general handler; other failures
                // go through it.
                case Result.NOT_EXISTS_CREW_MASTER:
                { 
                    PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.Guild.Destroy.notMaster") ,null);
                    yield break;
                }
                case Result.INVALID_DELETE_CONDITION:
                { 
                    PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.Guild.Destroy.HasMember") ,null);
                    yield break;
                }
            }

            yield return RootScript.HandleLogicErrorWebService(output);
            yield break;
        }

        // Once the guild is dissolved, all cached guild state is reset.
        Initialize();
        serverReadOK = true;
	}

    public IEnumerator Coroutine_GuildWithdrawal()
    {
		//  탈퇴 하기
        serverReadOK = false;

        WebServiceFacade<Clan> service = new WebServiceFacade<Clan>();
        service.Service.EShdValue = CryptoFacade._header;
        CoroutineExention.Coroutine<o_clan_leave> arEncrypt = CryptoFacade.EncryptCallServiceEx(service
            , service.Service.P_CLAN_LEAVE
            , service.Service.BeginSP_CALL_RAW
            , service.Service.EndSP_CALL_RAW
            , new i_clan_leave
            {
                i_user_no = Player_Info.instance.User_no

            });

        yield return arEncrypt.coroutine;
        o_clan_leave output = arEncrypt.Value;

        if (output.o_result != (int)Result.SUCCESS)
        {
            switch((Result)output.o_result)
            {
                // Already not a member: state is reset, the info panel closed, then the error
                // shown.
                case Result.NOT_EXISTS_CREW_MEMBER:
                {
                    Initialize();

                    //  탈퇴 이후 창 다시 열어 주기
                    if(PanelRoot.Contains<UIPanel_Guild_Info>())
                        PanelRoot.Hide<UIPanel_Guild_Info>();


                    
                    yield return RootScript.HandleLogicErrorWebService(output);

                    yield break;
                }

                // NOT_EXISTS_CREW_MASTER gets its own message instead of the general handler.
                case Result.NOT_EXISTS_CREW_MASTER:
                {
                    PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.Guild.Withdrawal.Master") ,null);
                    yield break;
                }
            }

            yield return RootScript.HandleLogicErrorWebService(output);
            yield break;
        }

        // After leaving, all cached guild state is reset.
        Initialize();
        
        serverReadOK = true;
    }



    public IEnumerator Coroutine_Attend_And_Reward()
    {
        //  길드 출석
        serverReadOK = false;

        WebServiceFacade<Clan> service = new WebServiceFacade<Clan>();
        service.Service.EShdValue = CryptoFacade._header;
        CoroutineExention.Coroutine<o_clanner_attend_and_reward_cu> arEncrypt = CryptoFacade.EncryptCallServiceEx(service
            , service.Service.P_CLANNER_ATTEND_AND_REWARD_CU
            , service.Service.BeginSP_CALL_RAW
            , service.Service.EndSP_CALL_RAW
            , new i_clanner_attend_and_reward_cu
                {
                    i_user_no = Player_Info.instance.User_no
                });

        yield return arEncrypt.coroutine;
        o_clanner_attend_and_reward_cu output = arEncrypt.Value;

        if (output.o_result != (int)Result.SUCCESS)
        {
            switch((Result)output.o_result)
            {
                case Result.NOT_EXISTS_CREW_MEMBER:
                {
                    Initialize();

                    //  탈퇴 이후 창 다시 열어 주기
                    if(PanelRoot.Contains<UIPanel_Guild_Info>())
                        PanelRoot.Hide<UIPanel_Guild_Info>();


                    
                    yield return RootScript.HandleLogicErrorWebService(output);

                    yield break;
                }
                
                // A second attendance shows its own message and skips the general handler.
                case Result.ALREADY_EXISTS_ATTENDANCE:
                {
                    PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.Guild.Attendance.Already") ,null);
                    yield break;
                }
            }

            yield return RootScript.HandleLogicErrorWebService(output);
            yield break;
        }

        // One attendance unit is reported to the guild attend quest and quest changes are flushed
        // before any local field changes.
        int[] questProgressUnits    = { 1, 0 };
        yield return RootScript.StartRootCoroutine(QuestManager.instance.Coroutine_UpdateGuildQuestProgress(Quest_Task.eType.guild_Attend, questProgressUnits));
        yield return RootScript.StartRootCoroutine(QuestManager.instance.Coroutine_FlushQuestCreateAndUpdate());

        // If the stored attendance date is an earlier day, it and its count move into the previous
        // fields before today's values overwrite them; a second success on the same day leaves the
        // previous fields alone.
        if (m_MyGuildInfo.attend_date.Date != System.DateTime.Now.Date )
        {
            m_MyGuildInfo.prev_attend_date  = m_MyGuildInfo.attend_date.Date;
            m_MyGuildInfo.prev_attend_cnt   = m_MyGuildInfo.attend_cnt;
        }

        m_MyGuildInfo.attend_cnt                = output.o_attend_count;
        m_MyGuildInfo.guild_Point               = output.o_after_clan_score;
        m_MyGuildInfo.attend_date               = System.DateTime.Now.Date;

        // The player's own member row gets today's date and the new personal score when the member
        // list is loaded.
        GuildUserinfo userInfo                  = instance.FindGuildUser(Player_Info.instance.User_no);
        if (userInfo != null)
        {
            userInfo.attend_date                = System.DateTime.Now.Date;      
            userInfo.score                      = output.o_cur_score;
        }

	    // When a reward is granted, mail is synced before the message appears; both messages are
	    // formatted with the new guild score.
	    if(0 < output.o_can_reward)
	    {
            yield return RootScript.StartRootCoroutine(MailManager.instance.Coroutine_MailCheck(true, false, false));
            PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(String.Format(LocaleString.Find("Lobby.Guild.Attendance.OK.GetReward"), output.o_after_clan_score) ,null);
	    }
	    else
	    {
            PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(String.Format(LocaleString.Find("Lobby.Guild.Attendance.OK"), output.o_after_clan_score) ,null);
	    }

        // An open renewal guild view is told to redraw with the new values.
        if (UIGuild_MyGuild_Renewal.current != null)
        {
            UIGuild_MyGuild_Renewal.current.RefreshGuildInfo();
        }

        
        serverReadOK = true;
    }

    /// <summary>
    /// Requests the step from Lv to Lv + 1; an i_useGem of 1 pays with gems, and the gem balance is
    /// then taken from the output.
    /// </summary>
    public IEnumerator Coroutine_GuildLvUp(int i_useGem = 0)
    {
		//  길드 레벨업 하기
        serverReadOK = false;

        WebServiceFacade<Clan> service = new WebServiceFacade<Clan>();
        service.Service.EShdValue = CryptoFacade._header;
        CoroutineExention.Coroutine<o_clan_grade_up> arEncrypt = CryptoFacade.EncryptCallServiceEx(service
            , service.Service.P_CLAN_GRADE_UP
            , service.Service.BeginSP_CALL_RAW
            , service.Service.EndSP_CALL_RAW
            , new i_clan_grade_up
                {
                    i_user_no               = Player_Info.instance.User_no,
                    i_cur_grade             = (byte)m_MyGuildInfo.Lv,
                    i_selected_grade        = (byte)(m_MyGuildInfo.Lv + 1),
                    i_clan_no               = m_MyGuildInfo.guild_no,
                    i_use_gem               = i_useGem,

                });

        yield return arEncrypt.coroutine;
        o_clan_grade_up output = arEncrypt.Value;

        if (output.o_result != (int)Result.SUCCESS)
        {
            yield return RootScript.HandleLogicErrorWebService(output);
            yield break;
        }

        if(i_useGem == 1)
        {
            Player_Info.instance.Gem              = (uint)output.o_cur_gem_if_use_gem;
        }

        m_MyGuildInfo.guild_Point               = output.o_cur_score;
        // The level moves up locally by exactly one, matching the i_selected_grade that was sent.
        m_MyGuildInfo.Lv                        = m_MyGuildInfo.Lv + 1;

        // The new grade's row sets the member cap and score cap: after stepping to Lv 3, the
        // Clan_Grade with Index 3 is used. A missing row leaves the old caps in place.
        Record_ClanConfiguration record = GameKernel.GameDatabase.FindRecord("Table_ClanConfiguration", 1) as Record_ClanConfiguration;
        if (null != record)
        {
            Clan_Grade currentGrade = null;

            foreach (Clan_Grade grade in record.Grade)
            {
                if ((int)grade.Index == instance.MyGuildInfo.Lv)
                {
                    currentGrade = grade;
                    break;
                }
            }

            if (null != currentGrade)
            {
                m_MyGuildInfo.member_CountMax       = (int)currentGrade.MemberLimit;
                m_MyGuildInfo.guild_Point_Max       = (ulong)currentGrade.MaxScore.Value;
            }
        }

        serverReadOK = true;
    }

	//	길드 버프 생성
	public IEnumerator Coroutine_GuildBuff_Create(GuildSkill_Tree_BuffInfo i_info, int i_useGem = 0, bool i_Last = false)
	{
        // serverReadOK returns to true only when i_Last is set, after the buff list is reread, so
        // a series of creations can leave the reread and the flag to the call marked i_Last.
        serverReadOK = false;

        WebServiceFacade<Clan> service = new WebServiceFacade<Clan>();
        service.Service.EShdValue = CryptoFacade._header;
        CoroutineExention.Coroutine<o_clan_buff_c> arEncrypt = CryptoFacade.EncryptCallServiceEx(service
            , service.Service.P_CLAN_BUFF_C
            , service.Service.BeginSP_CALL_RAW
            , service.Service.EndSP_CALL_RAW
            , new i_clan_buff_c
            {
                i_user_no       = Player_Info.instance.User_no,
                i_grade         = (byte)m_MyGuildInfo.Lv,
                i_clan_no       = m_MyGuildInfo.guild_no,
                i_selected_grade = i_info.SkillLv,
                i_clan_buff_index = (int)i_info.BuffSkill.Index,
                i_use_gem = i_useGem
            });

        yield return arEncrypt.coroutine;
        o_clan_buff_c output = arEncrypt.Value;

        if (output.o_result != (int)Result.SUCCESS)
        {
            yield return RootScript.HandleLogicErrorWebService(output);
            yield break;
        }

        if(i_useGem == 1)
        {
            Player_Info.instance.Gem              = (uint)output.o_cur_gem_if_use_gem;
        }

        // The guild score after paying for the buff comes from the output.
        m_MyGuildInfo.guild_Point           = output.o_cur_score;

        if (i_Last)
        {
            yield return RootScript.StartRootCoroutine(Coroutine_GuildBuff_Read());

            serverReadOK = true;
        }
	}

	//	길드 버프 정보 읽어 오기
	public IEnumerator Coroutine_GuildBuff_Read()
	{
        serverReadOK = false;

        WebServiceFacade<Clan> service = new WebServiceFacade<Clan>();
        service.Service.EShdValue = CryptoFacade._header;
        CoroutineExention.Coroutine<o_clan_buff_r> arEncrypt = CryptoFacade.EncryptCallServiceEx(service
            , service.Service.P_CLAN_BUFF_R
            , service.Service.BeginSP_CALL_RAW
            , service.Service.EndSP_CALL_RAW
            , new i_clan_buff_r
                {
                    i_user_no       = Player_Info.instance.User_no,
                });

        yield return arEncrypt.coroutine;
        o_clan_buff_r output = arEncrypt.Value;

        if (output.o_result != (int)Result.SUCCESS)
        {
            yield return RootScript.HandleLogicErrorWebService(output);
            yield break;
        }


        m_MyGuildInfo.guild_BuffList.Clear();       //  길드 버프
        BuffInfo buffinfo = null;
        for (int i = 0; i < output.buffs.Length; i++)
        {
            clan_buff _data = output.buffs[i];

            buffinfo = new BuffInfo();

            buffinfo.bEvent         = false;
            buffinfo.bGuild         = true;
            buffinfo.buff_type      = (BuffInfo.FunctionType)_data.buff_type;
            buffinfo.buff_value_1   = _data.buff_value;
            buffinfo.expire_time    = System.DateTime.Now.AddSeconds(_data.remain_sec); 

            switch(buffinfo.buff_type)
            {
                case BuffInfo.FunctionType.ExpPotion:
                    buffinfo.title          = LocaleString.Find("Lobby.Guild.Skill");
                    buffinfo.buff_value_2   = FindGuildBuffIndex(BuffInfo.FunctionType.ExpPotion, buffinfo.buff_value_1);

                    string _descriptionKey_Exp          = FindGuildBuffDescKey(BuffInfo.FunctionType.ExpPotion, buffinfo.buff_value_1);
                    buffinfo.desc                       = LocaleString.Find( _descriptionKey_Exp);
                    buffinfo.sprite                     = "icon_buff_exp_guild";
                    break;
                case BuffInfo.FunctionType.GoldPotion:
                    buffinfo.title          = LocaleString.Find("Lobby.Guild.Skill");
                    buffinfo.buff_value_2   = FindGuildBuffIndex(BuffInfo.FunctionType.GoldPotion, buffinfo.buff_value_1);

                    string _descriptionKey_Gold         = FindGuildBuffDescKey(BuffInfo.FunctionType.GoldPotion, buffinfo.buff_value_1);
                    buffinfo.desc                       = LocaleString.Find( _descriptionKey_Gold);
                    buffinfo.sprite                     = "icon_buff_gold_guild";
                    break;
                case BuffInfo.FunctionType.HonorPotion:
                    buffinfo.title          = LocaleString.Find("Lobby.Guild.Skill");
                    buffinfo.buff_value_2   = FindGuildBuffIndex(BuffInfo.FunctionType.HonorPotion, buffinfo.buff_value_1);

                    string _descriptionKey_Honor        = FindGuildBuffDescKey(BuffInfo.FunctionType.HonorPotion, buffinfo.buff_value_1);
                    buffinfo.desc                       = LocaleString.Find( _descriptionKey_Honor);
                    buffinfo.sprite                     = "icon_buff_honor_guild";
                    break;
            }

            m_MyGuildInfo.guild_BuffList.Add(buffinfo);        
        }

        // Recomputes the lock and use flags of the tree so it matches the buffs just read.
        UpdateSkillTreeInfo();

        serverReadOK = true;
	}

    public void GuildUser_Info_Update(byte i_Veto)
    {
        RootScript.StartRootCoroutine(Coroutine_GuildUser_Info_Update(i_Veto));
    }
    
	public IEnumerator Coroutine_GuildUser_Info_Update(byte i_Veto)
	{
        //  길마 휴식 갔다가 돌아오면 길마 위임인지 확인
        serverReadOK = false;

        WebServiceFacade<Clan> service = new WebServiceFacade<Clan>();
        service.Service.EShdValue = CryptoFacade._header;
        // Sends the player's current nickname, level, leader index and public hero data together
        // with the veto byte.
        HeroInfo heroInfo = Player_Info.instance.GetPartyList(Player_Info.ePartyGroup.eGroup_1)[Player_Info.ePartySlot.eLeader];
        CoroutineExention.Coroutine<o_clanner_info_u> arEncrypt = CryptoFacade.EncryptCallServiceEx(service
            , service.Service.P_CLANNER_INFO_U
            , service.Service.BeginSP_CALL_RAW
            , service.Service.EndSP_CALL_RAW
            , new i_clanner_info_u
            {
                i_user_no = Player_Info.instance.User_no,
                i_nick_name = Player_Info.instance.NicName,
                i_user_level = (short)Player_Info.instance.Lv,
                i_char_index = (int)heroInfo.index,
                i_veto = i_Veto,
                i_public_data = GetClannerPubData(heroInfo)
            });

        yield return arEncrypt.coroutine;
        o_clanner_info_u output = arEncrypt.Value;

        // A failure is not reported: serverReadOK goes true and the local delegate flags stay as
        // they were.
        if (output.o_result != (int)Result.SUCCESS)
        {
            serverReadOK = true;
            yield break;
        }

        // i_Veto above 0 means delegate_Master false, the inverse of the byte
        // Coroutine_ReadGuildInfo builds; sending 1 keeps delegate_Master false.
        if(0 < i_Veto)
			m_guildBaseInfo.delegate_Master = false;
        else
			m_guildBaseInfo.delegate_Master = true;

        m_MyGuildInfo.delegate_Master       = m_guildBaseInfo.delegate_Master;

        serverReadOK = true;
    }

    /// <summary>
    /// Always sends 0 for block_all_application and 1 for level_lower_bound, together with the
    /// given comment, notice and approval setting.
    /// </summary>
    public IEnumerator Coroutine_Guild_Info_Update( string i_Comment, string i_notice, byte i_need_accept)
    {
        serverReadOK = false;

        WebServiceFacade<Clan> service = new WebServiceFacade<Clan>();
        service.Service.EShdValue = CryptoFacade._header;
        CoroutineExention.Coroutine<o_clan_info_u> arEncrypt = CryptoFacade.EncryptCallServiceEx(service
            , service.Service.P_CLAN_INFO_U
            , service.Service.BeginSP_CALL_RAW
            , service.Service.EndSP_CALL_RAW
            , new i_clan_info_u
            {
                i_user_no               = Player_Info.instance.User_no,
                i_comment_message       = i_Comment,
                i_need_accept_confirm   = i_need_accept,
                i_block_all_application = 0,
                i_level_lower_bound     = 1,
                i_notice_message        = i_notice
            });

        yield return arEncrypt.coroutine;
        o_clan_info_u output = arEncrypt.Value;

        if (output.o_result != (int)Result.SUCCESS)
        {
            switch((Result)output.o_result)
            {
				// A rejected comment ends quietly with serverReadOK true and the local text
				// unchanged.
				case Result.BAD_COMMENT_MESSAGE:
				{
					serverReadOK = true;
					yield break;
				}
            }

            yield return RootScript.HandleLogicErrorWebService(output);
            yield break;
        }

        // On success the local copies take the values that were sent.
        m_MyGuildInfo.introduction_msg          = i_Comment;
        m_MyGuildInfo.notice_msg                = i_notice;

        // A positive i_need_accept means joining needs approval, so free_Join becomes false.
        if (0 < i_need_accept)
        {
            m_MyGuildInfo.free_Join = false;
        }
        else
        {
            m_MyGuildInfo.free_Join = true;
        }

        serverReadOK = true;
    }

    public IEnumerator Coroutine_Guild_User_Read_All()
    {
        serverReadOK = false;

        // The list is emptied before the request, so after a failure it stays empty.
        m_GuildUserinfoList.Clear();

        //  길드원 목록을 읽자
        WebServiceFacade<Clan> service = new WebServiceFacade<Clan>();
        service.Service.EShdValue = CryptoFacade._header;
        CoroutineExention.Coroutine<o_clanner_read_all> arEncrypt = CryptoFacade.EncryptCallServiceEx(service
            , service.Service.P_CLANNER_READ_ALL
            , service.Service.BeginSP_CALL_RAW
            , service.Service.EndSP_CALL_RAW
            , new i_clanner_read_all
                {
                    i_user_no = Player_Info.instance.User_no,
                    i_clan_no = m_MyGuildInfo.guild_no

                });

        yield return arEncrypt.coroutine;
        o_clanner_read_all output = arEncrypt.Value;

        if (output.o_result != (int)Result.SUCCESS)
        {
            yield return RootScript.HandleLogicErrorWebService(output);
            yield break;
        }

        // output 정보 저장

        GuildUserinfo info = null;
        // Each clanner becomes a GuildUserinfo; a null member message is stored as an empty
        // string.
        foreach (clanner_info item in output.clanners)
        {
            info = new GuildUserinfo();

            info.ApplicationUser   = false;                  //  가입 요청 유저
            info.user_no           = item.user_no;
            info.clanner_grade     = item.clanner_grade;
            info.ipt_time          = item.ipt_time;
            info.last_login_time   = item.last_login_time;
            info.nick_name         = item.nick_name;
            info.user_level        = item.user_level;
            info.char_index        = item.char_index;
            info.attend_date       = item.attend_date;
            info.prev_attend_date  = item.prev_attend_date;
            info.message           = (null != item.clanner_message) ? item.clanner_message : string.Empty;
            info.last_message_time = item.message_upt_date;
            info.score             = item.score;
            info.veto              = item.veto;
            info.loyalty           = item.loyalty;
            info.Public_Data       = item.public_data;

        

            m_GuildUserinfoList.Add(info);


            //  만약 Master가 있으면 길드명 갱신 해야 하지
            if( 1 == info.clanner_grade)
                m_MyGuildInfo.master_nickName   = info.nick_name;

            //  내꺼 저장
            if( Player_Info.instance.User_no == info.user_no)
            {
                // The player's own row refreshes the role flags, so a promotion or demotion since
                // login takes effect here.
                m_guildBaseInfo.isGuild_Master      = info.clanner_grade == 1;
                m_guildBaseInfo.isGuild_SubMaster   = info.clanner_grade == 2;
            }
        }

        // member_Count follows the array length: 18 rows give 18.
        m_MyGuildInfo.member_Count  = output.clanners.Length;

        // Boss participation is merged into the rows just built, so this has to run after the
        // loop.
        yield return RootScript.StartRootCoroutine( Coroutine_CLANNER_BOSS_PLAYERS_R());

        serverReadOK = true;
    }

    public IEnumerator Coroutine_Visit_Guild_User_Read_All(int i_guild_no)
    {
        serverReadOK = false;

        //  길드원 목록을 읽자
        WebServiceFacade<Clan> service = new WebServiceFacade<Clan>();
        service.Service.EShdValue = CryptoFacade._header;
        CoroutineExention.Coroutine<o_clanner_read_all> arEncrypt = CryptoFacade.EncryptCallServiceEx(service
            , service.Service.P_CLANNER_READ_ALL
            , service.Service.BeginSP_CALL_RAW
            , service.Service.EndSP_CALL_RAW
            , new i_clanner_read_all
                {
                    i_user_no = Player_Info.instance.User_no,
                    i_clan_no = i_guild_no

                });

        yield return arEncrypt.coroutine;
        o_clanner_read_all output = arEncrypt.Value;

        if (output.o_result != (int)Result.SUCCESS)
        {
            yield return RootScript.HandleLogicErrorWebService(output);
            yield break;
        }

        // output 정보 저장
        m_VisitGuildUserinfoList.Clear();

        GuildUserinfo info = null;
        // Unlike the own-guild read, this touches no role flags, master name or member count.
        foreach (clanner_info item in output.clanners)
        {
            info = new GuildUserinfo();

            info.ApplicationUser   = false;                  //  가입 요청 유저
            info.user_no           = item.user_no;
            info.clanner_grade     = item.clanner_grade;
            info.ipt_time          = item.ipt_time;
            info.last_login_time   = item.last_login_time;
            info.nick_name         = item.nick_name;
            info.user_level        = item.user_level;
            info.char_index        = item.char_index;
            info.attend_date       = item.attend_date;
            info.prev_attend_date  = item.prev_attend_date;
            info.message           = (null != item.clanner_message) ? item.clanner_message : string.Empty;
            info.last_message_time = item.message_upt_date;
            info.score             = item.score;
            info.veto              = item.veto;
            info.Public_Data       = item.public_data;

            m_VisitGuildUserinfoList.Add(info);
        }

        serverReadOK = true;
    }

    /// <summary>
    /// Sends the player's member message; the cached member row is not updated here, so it shows
    /// after the next members read.
    /// </summary>
    public IEnumerator Coroutine_MESSAGE_UPDATE(string i_Msg)
	{
        serverReadOK = false;

        WebServiceFacade<Clan> service = new WebServiceFacade<Clan>();
        service.Service.EShdValue = CryptoFacade._header;
        CoroutineExention.Coroutine<o_clanner_message_update> arEncrypt = CryptoFacade.EncryptCallServiceEx(service
            , service.Service.P_CLANNER_MESSAGE_UPDATE
            , service.Service.BeginSP_CALL_RAW
            , service.Service.EndSP_CALL_RAW
            , new i_clanner_message_update
            {
                i_user_no = Player_Info.instance.User_no,
                i_message = i_Msg

            });

        yield return arEncrypt.coroutine;
        o_clanner_message_update output = arEncrypt.Value;

        if (output.o_result != (int)Result.SUCCESS)
        {
            yield return RootScript.HandleLogicErrorWebService(output);
            yield break;
        }

        serverReadOK = true;
	}

    /// <summary>
    /// Syncs play coin counters from the server board.
    /// </summary>
    IEnumerator Coroutine_CLANNER_GAME_PLAY_BOARD_R()
    {
        serverReadOK = false;

        WebServiceFacade<Clan> service = new WebServiceFacade<Clan>();
        service.Service.EShdValue = CryptoFacade._header;
        CoroutineExention.Coroutine<o_clanner_game_play_board_r> arEncrypt = CryptoFacade.EncryptCallServiceEx(service
            , service.Service.P_CLANNER_GAME_PLAY_BOARD_R
            , service.Service.BeginSP_CALL_RAW
            , service.Service.EndSP_CALL_RAW
            , new i_clanner_game_play_board_r
            {
                i_user_no = Player_Info.instance.User_no
            });

        yield return arEncrypt.coroutine;
        o_clanner_game_play_board_r output = arEncrypt.Value;

        if (output.o_result != (int)Result.SUCCESS)
        {
            yield return RootScript.HandleLogicErrorWebService(output);
            yield break;
        }

        // Each board entry updates the matching play coin with its coin count and elapsed seconds;
        // game types the player has no coin for are skipped.
        if(null != output.clanner_game_play_boards)
        {
            PlayCoin pPlayCoin = null;
            foreach(clanner_game_play_board pBoardInfo in output.clanner_game_play_boards)
            {
                pPlayCoin = Player_Info.instance.GetPlayCoin(pBoardInfo.game_type);
                if(null != pPlayCoin)
                {
                    pPlayCoin.SetServerSyncInfo(pBoardInfo.p_coin, pBoardInfo.passed_sec);
                }
            }
        }

        serverReadOK = true;
    }



    //  길드 타워 보상 정보
    public IEnumerator Coroutine_CLANNER_TOWER_REWARD_INFO_U()
    {
        // Cleared for the request; set again after the reward is applied.
        serverReadOK = false;

        WebServiceFacade<Clan> service = new WebServiceFacade<Clan>();
        service.Service.EShdValue = CryptoFacade._header;
        CoroutineExention.Coroutine<o_clanner_tower_reward_info_u> arEncrypt = CryptoFacade.EncryptCallServiceEx(service
            , service.Service.P_CLANNER_TOWER_REWARD_INFO_U
            , service.Service.BeginSP_CALL_RAW
            , service.Service.EndSP_CALL_RAW
            , new i_clanner_tower_reward_info_u
            {
                i_user_no = Player_Info.instance.User_no,
                i_group_no  = 92
            });

        yield return arEncrypt.coroutine;
        o_clanner_tower_reward_info_u output = arEncrypt.Value;

        if (output.o_result != (int)Result.SUCCESS)
        {
            yield return RootScript.HandleLogicErrorWebService(output);
            yield break;
        }

        // reward_date is stamped with the local time after success.
        instance.guildBaseInfo.reward_date      = System.DateTime.Now;

        // Only the first rewarded entry is examined; when its type is 4 the gem balance is synced
        // and its value shown.
        UserResult rewardInfo = output.o_mission_reward.rewarded_list[0];
        if (rewardInfo != null)
        {
          if (rewardInfo.type == 4)
          {
            Player_Info.instance.Gem = (uint)output.o_db.o_cur_gemstone;
            PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(string.Format(LocaleString.Find("Lobby.GuildDungeon.GetReward"), rewardInfo.value));
          }
        }

        serverReadOK = true;
    }

    /// <summary>
    /// Set true only at the very end of a successful Coroutine_CLAN_TOWER_START, after all start
    /// data is stored; Initialize resets it.
    /// </summary>
    private bool m_CLAN_TOWER_START_OK = false;
    public bool CLAN_TOWER_START_OK { get { return m_CLAN_TOWER_START_OK; } }
   
    //  길드 던전 시작
    public IEnumerator Coroutine_CLAN_TOWER_START(Stage_Info stageInfo, Record_GuildDungeonReward_Info recordReward)
    {
        // Cleared first so a caller waiting on CLAN_TOWER_START_OK sees false for any outcome
        // except full success.
        m_CLAN_TOWER_START_OK    = false;
        if(waiting == true)
            yield break;

        waiting = true;

        // 시작시 이벤트 버프 목록 만들기
        List<int> listStartSkill    = new List<int>();
        // Each SecureInt converts to int on assignment; the start skill indices are sent as
        // i_used_buff_list.
        foreach (GameKernel.SecureInt item in StartLevel_Info.startSkillList)
        {
            int index = item;
            listStartSkill.Add(index);
        }

        int[] buff_listField    = listStartSkill.ToArray();


        // 시작시 XignCode Hash
        yield return RootScript.StartRootCoroutine(PlatformService.instance.Coroutine_UpdateXignCode());

        WebServiceFacade<Clan> service = new WebServiceFacade<Clan>();
        service.Service.EShdValue = CryptoFacade._header;

        // The hash is computed with CryptoFacade.XcSeed right after the platform check update
        // finishes, and sent as xhash.
        string hash = PlatformService.instance.GetXignCodeHash(CryptoFacade.XcSeed);
        CoroutineExention.Coroutine<o_clan_tower_start> arEncrypt = CryptoFacade.EncryptCallServiceEx(service
            , service.Service.P_CLAN_TOWER_START
            , service.Service.BeginSP_CALL_RAW
            , service.Service.EndSP_CALL_RAW
            , new i_clan_tower_start
            {
                i_user_no = Player_Info.instance.User_no,
                i_mission_index = (int)stageInfo.Index,
                i_used_buff_list = buff_listField,
                i_group_no = 92,
                i_used_char_list = Player_Info.instance.MakeUsedCharInfoList(true).ToArray(),
                i_user_level = (int)Player_Info.instance.Lv,
                i_user_exp = (int)Player_Info.instance.Exp,
                xhash = hash

            });

        yield return arEncrypt.coroutine;
        o_clan_tower_start output = arEncrypt.Value;
        // waiting clears as soon as the response arrives, before the result check, so a failed
        // start can be tried again.
        waiting = false;
        
        if (output.o_result != (int)Result.SUCCESS)
        {
            yield return RootScript.HandleLogicErrorWebService(output);
            yield break;
        }

        // 나머지 게임 시작을 위한 정보 취합
        // 서버 동기화
        Player_Info.instance.Gold           = (uint)output.o_cur_money;
        Player_Info.instance.Gem            = (uint)output.o_cur_gemstone;
        
        // 게임에 필요한 데이터 세팅.
        StartLevel_Info.gameNo              = output.o_game_no;

        StartLevel_Info.game_start_time     = output.o_game_start_time;

        // Refreshes in-game buffs from the active buffs, events and clan buffs in the start
        // output.
        Player_Info.instance.RefreshInGameBuffInfo(output.o_active_buffs, output.o_active_events, output.o_clan_buffs);
        
        // 파티 리스트 서버 시작
        Play_Hero_Info[] partyList = new Play_Hero_Info[4];
        // partyList has four slots: slots 0 to 2 take party keys below 3, slot 3 the friend hero.
        List<Play_Hero_Info> deckHeroList = new List<Play_Hero_Info>();

        var						sortedDeckHeroList = new SortedDictionary<int, Play_Hero_Info>();
        List< SecureInt >       teamDeckBuffList    = Player_Info.instance.CurrentTeamDeckEffectList_SkillIndex;

        

        // Main party heroes get the team deck buff list; entries with keys 3 and above are built
        // here but not stored.
        foreach(var item in Player_Info.instance.CurrentPartyList)
        {
            int heroSkill = Player_Info.instance.Buff_InGame_Mgr.GetEventHeroBuffSKill((int)item.Value.index);
            var playHeroInfo	= Builder_Play_Hero_Info.Build(
                                    (int)item.Value.index
                                ,	item.Value.lv
                                ,	item.Value.enchant_lv
                                , 	item.Value.transcend_Step
                                ,	(int)item.Value.exp
                                ,	item.Value.char_no
                                , 	item.Value.Runes()
                                ,	new SecureInt(heroSkill)
                                , teamDeckBuffList
                                , Player_Info.instance.UserLvExtensionInfo.CurrentStatus
                                , item.Value.EssenceStempList
                            );
            playHeroInfo.recordHeroInfo	= item.Value.recordHeroInfo;

            if ((int)item.Key < 3)
            {
                partyList[(int)item.Key] = playHeroInfo;
            }

        }


        foreach(KeyValuePair<Player_Info.ePartySlot, HeroInfo> item in Player_Info.instance.CurrentPartyList)
        {
            // Deck heroes are the party keys above 2, at most five; SortedDictionary orders them
            // by slot key, so keys 7, 3, 5 come out as 3, 5, 7.
            if (((int)item.Key > 2) && (sortedDeckHeroList.Count < 5))
            {
                int heroSkill = Player_Info.instance.Buff_InGame_Mgr.GetEventHeroBuffSKill((int)item.Value.index);
                var playHeroInfo	= Builder_Play_Hero_Info.Build(
                                        (int)item.Value.index
                                    ,	item.Value.lv
                                    ,	item.Value.enchant_lv
                                    , 	item.Value.transcend_Step
                                    ,	(int)item.Value.exp
                                    ,	item.Value.char_no
                                    , 	item.Value.Runes()
                                    ,	new SecureInt(heroSkill)
                                    , null
                                    , Player_Info.instance.UserLvExtensionInfo.CurrentStatus
                                    , item.Value.EssenceStempList
                                );
                playHeroInfo.recordHeroInfo	= item.Value.recordHeroInfo;
                sortedDeckHeroList.Add((int)item.Key, playHeroInfo);
            }
        }

        if (0 < sortedDeckHeroList.Count)
        {
          deckHeroList = new List<Play_Hero_Info>(sortedDeckHeroList.Values);
        }

        // A friend hero, when set, is built without team deck buffs or level extension status.
        if( Player_Info.instance.PartyFriend != null)
        {
            int heroSkill = Player_Info.instance.Buff_InGame_Mgr.GetEventHeroBuffSKill((int)Player_Info.instance.PartyFriend.index);
            var playHeroInfo	= Builder_Play_Hero_Info.Build(
                                    (int)Player_Info.instance.PartyFriend.index
                                ,	Player_Info.instance.PartyFriend.lv
                                ,	Player_Info.instance.PartyFriend.enchant_lv
                                , 	Player_Info.instance.PartyFriend.transcend_Step
                                ,	(int)Player_Info.instance.PartyFriend.exp
                                ,	Player_Info.instance.PartyFriend.char_no
                                , 	Player_Info.instance.PartyFriend.Runes()
                                ,	new SecureInt(heroSkill)
                                , null
                                , null
                                , Player_Info.instance.PartyFriend.EssenceStempList
                            );

            playHeroInfo.recordHeroInfo	= Player_Info.instance.PartyFriend.recordHeroInfo;


            partyList[3]        = playHeroInfo;
        }
        
        // Open 인 캐릭터를 파티 히어로에 넣어 준다.
        StartLevel_Info.partyList           = partyList;
        StartLevel_Info.deckHeroList = deckHeroList.ToArray();
        // Syncs the guild dungeon play coin from the start output.
        Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.GuildDungeon).SetServerSyncInfo(output.o_remain_play_coin, output.o_passed_sec);
        // Marks the upcoming stage as a guild dungeon run before the success flag is raised.
        StartLevel_Info.guildDungeonMode     = true;
        m_CLAN_TOWER_START_OK       = true;
    }



    public void InsertGuildDunseonClearinfo(GuildDunseon_Clearinfo i_clearInfo)
    {
        // An existing key keeps its first entry; the new one is dropped.
        if (m_guildDunseonClearinfo.ContainsKey(i_clearInfo.mission_index) == false)
            m_guildDunseonClearinfo.Add(i_clearInfo.mission_index, i_clearInfo);
    }
    
    public GuildDunseon_Clearinfo FindGuildDunseonClearinfo(int i_mission_index)
    {
        // null means the mission has no clear record.
        if (m_guildDunseonClearinfo.ContainsKey(i_mission_index))
        {
            return m_guildDunseonClearinfo[i_mission_index];
        }

        return null;
    }

    public IEnumerator Coroutine_CLAN_MISSION_CLEAR_INFO_R()
    {
        // Cleared for the request; set again after the records are stored.
        serverReadOK = false;

        WebServiceFacade<Clan> service = new WebServiceFacade<Clan>();
        service.Service.EShdValue = CryptoFacade._header;
        CoroutineExention.Coroutine<o_clan_mission_clear_info_r> arEncrypt = CryptoFacade.EncryptCallServiceEx(service
            , service.Service.P_CLAN_MISSION_CLEAR_INFO_R
            , service.Service.BeginSP_CALL_RAW
            , service.Service.EndSP_CALL_RAW
            , new i_clan_mission_clear_info_r
            {
                i_user_no = Player_Info.instance.User_no,
                i_group_no  = 92
            });

        yield return arEncrypt.coroutine;
        o_clan_mission_clear_info_r output = arEncrypt.Value;

        if (output.o_result != (int)Result.SUCCESS)
        {
            yield return RootScript.HandleLogicErrorWebService(output);
            yield break;
        }

        // Cleared only after success, so a failed read keeps the previous records.
        m_guildDunseonClearinfo.Clear();
        if (null != output.clan_mission_clear_infos)
        {
            GuildDunseon_Clearinfo clearInfo = null;

            foreach (clan_mission_clear_info item in output.clan_mission_clear_infos)
            {
                clearInfo = new GuildDunseon_Clearinfo();
                clearInfo.mission_index         = item.mission_index;
                clearInfo.update_date           = item.udt_date;
                clearInfo.play_sec              = item.play_sec;
                clearInfo.public_data           = item.public_data;

                InsertGuildDunseonClearinfo(clearInfo);
            }
        }

        serverReadOK = true;
    }

    public string MakePublicData_Conqueror(long i_user_no, string i_nick_name, int i_user_Lv, int i_hero_Index, int i_hero_Lv)
    {
        /*
         * <typedef 타입="int">0</typedef>
         * <typedef 유저번호="long">0</typedef>
         * <typedef 닉네임="string">0</typedef>
         * <typedef 유저레벨="int">0</typedef>
         * <typedef 캐릭터="int">0</typedef>
         * <typedef 캐릭터레벨="int">0</typedef>
         * 
         * <매치영웅일때>
         * typedef 타입="int">1</typedef>
         * <typedef 닉네임="string">MatchUser</typedef>
         */
        int type = 1; //매치오브젝트.conquerer
        // Fields are joined with '|' in a fixed order: type 1, user 1001, nick Ace, user level 35,
        // hero 20 and hero level 7 give "1|1001|Ace|35|20|7".
        string publicData = string.Format("{0}|{1}|{2}|{3}|{4}|{5}", type, i_user_no, i_nick_name,i_user_Lv, i_hero_Index, i_hero_Lv);

        return publicData;
    }


    public bool ParsePublicData_Conqueror(string i_publicData, out long o_user_no, out string o_nick_name, out int o_user_Lv, out int o_hero_Index, out int o_hero_Lv)
    {
        // Defaults are set first so the outs hold values even on the false return for null or
        // empty input; both levels default to 1.
        o_user_no = 0;
        o_nick_name = string.Empty;
        o_user_Lv = 1;
        o_hero_Index = 0;
        o_hero_Lv = 1;

        if (string.IsNullOrEmpty(i_publicData))
            return false;
        // Expects the six fields in the order MakePublicData_Conqueror writes them; the type in
        // field 0 is parsed but not returned. "1|1001|Ace|35|20|7" yields user 1001, nick Ace,
        // user level 35, hero 20, hero level 7.
        string[] array = i_publicData.Split('|');
        int type = int.Parse(array[0]);
        o_user_no = long.Parse(array[1]);
        o_nick_name = array[2];
        o_user_Lv = int.Parse(array[3]);
        o_hero_Index = int.Parse(array[4]);
        o_hero_Lv = int.Parse(array[5]);
        return true;
    }

  //-------------------GuildGiantBossHelper-------------------
  #region GuildGiantBossHelper

  private List<help_record>	m_GuildGiantBossHelperRecords = new List<help_record>();
  public	List<help_record>		GuildGiantBossHelperRecords { get { return m_GuildGiantBossHelperRecords; } }
  
  /// <summary>
  /// Fills m_GuildGiantBossInfo; both failure branches only run the handler and leave the boss info
  /// unchanged.
  /// </summary>
  public IEnumerator Coroutine_CLANNER_BOSS_INFO_R()
  {
    WebServiceFacade<Clan> service = new WebServiceFacade<Clan>();
    service.Service.EShdValue = CryptoFacade._header;
    CoroutineExention.Coroutine<o_clanner_boss_info_r> arEncrypt =
      CryptoFacade.EncryptCallServiceEx(service
        , service.Service.P_CLANNER_BOSS_INFO_R
        , service.Service.BeginSP_CALL_RAW
        , service.Service.EndSP_CALL_RAW
        , new i_clanner_boss_info_r
        {
          i_user_no		= Player_Info.instance.User_no,
        });

    yield return arEncrypt.coroutine;
    o_clanner_boss_info_r output = arEncrypt.Value;

    if (output.o_result != (int)Result.SUCCESS)
    {
      switch((Result)output.o_result)
      {
        case Result.NOT_EXISTS_CREW_BOSS:
        {
          yield return RootScript.HandleLogicErrorWebService(output);
          break;
        }
        default:
        {
          yield return RootScript.HandleLogicErrorWebService(output);
          break;
        }
      }

      yield break;
    }

    // Byte flags become bools: any nonzero value is true.
    m_GuildGiantBossInfo.IsClear                = (output.o_is_clear != (byte)0) ? true : false;
    m_GuildGiantBossInfo.RegenRemainSec         = output.o_regen_remain_sec;
    m_GuildGiantBossInfo.CanReward              = (output.o_can_reward != (byte)0) ? true : false;
    m_GuildGiantBossInfo.BossDamage             = output.o_boss_damage;
    m_GuildGiantBossInfo.BossNo                 = output.o_boss_no;
    m_GuildGiantBossInfo.MissionIndex           = output.o_mission_index;
    
    m_GuildGiantBossInfo.reward_count           = output.o_reward_cnt;
    // The three reward shop slots are stored in index order 0 to 2, with their counts in the
    // parallel array.
    m_GuildGiantBossInfo.reward_shop_indices[0] = output.o_reward_shop_index_1;
    m_GuildGiantBossInfo.reward_shop_indices[1] = output.o_reward_shop_index_2;
    m_GuildGiantBossInfo.reward_shop_indices[2] = output.o_reward_shop_index_3;
    m_GuildGiantBossInfo.reward_shop_counts[0]  = output.o_reward_shop_cnt_1;
    m_GuildGiantBossInfo.reward_shop_counts[1]  = output.o_reward_shop_cnt_2;
    m_GuildGiantBossInfo.reward_shop_counts[2]  = output.o_reward_shop_cnt_3;
  }
  
  //  길드 구원 시작
  public IEnumerator Coroutine_CLAN_BOSS_START(GuildUserinfo[] guildUsers)
  {
    // errorCode starts at SUCCESS and is overwritten with the server result, so callers can tell a
    // refused start after the coroutine ends.
    errorCode = (int)Result.SUCCESS;

    // 시작시 이벤트 버프 목록 만들기
    List<int> listStartSkill    = new List<int>();
    foreach (GameKernel.SecureInt item in StartLevel_Info.startSkillList)
    {
      int index = item;
      listStartSkill.Add(index);
    }

    int[] buff_listField    = listStartSkill.ToArray();


    // 시작시 XignCode Hash
    yield return RootScript.StartRootCoroutine(PlatformService.instance.Coroutine_UpdateXignCode());

    WebServiceFacade<Clan> service = new WebServiceFacade<Clan>();
    service.Service.EShdValue = CryptoFacade._header;

    string hash = PlatformService.instance.GetXignCodeHash(CryptoFacade.XcSeed);

    // The helper count is the array length; helper numbers fill two fixed slots and a slot without
    // a helper stays 0, so one helper sends its number and 0.
    sbyte helperCount = (sbyte)guildUsers.Length;
    long[] helperUserNo = new long[2];
    for (sbyte i = 0; i < helperCount; ++i)
    {
      if (i >= helperCount) break;
      helperUserNo[i] = guildUsers[i].user_no;
    }
    CoroutineExention.Coroutine<o_clan_boss_start> arEncrypt = CryptoFacade.EncryptCallServiceEx(service
      , service.Service.P_CLAN_BOSS_START
      , service.Service.BeginSP_CALL_RAW
      , service.Service.EndSP_CALL_RAW
      , new i_clan_boss_start
      {
        i_user_no         = Player_Info.instance.User_no,
        i_boss_no         = m_GuildGiantBossInfo.BossNo,
        i_mission_index   = m_GuildGiantBossInfo.MissionIndex,
        i_helper_cnt      = helperCount,
        i_helper_user_no_1 = helperUserNo[0],
        i_helper_user_no_2 = helperUserNo[1],
        i_used_buff_list  = buff_listField,
        i_group_no        = GuildManager.GUILD_GIANTBOSS_GROUP_NO,
        i_used_char_list  = Player_Info.instance.MakeUsedCharInfoList(true).ToArray(),
        i_user_level      = (int)Player_Info.instance.Lv,
        i_user_exp        = (int)Player_Info.instance.Exp,
        xhash             = hash
      });

    yield return arEncrypt.coroutine;
    o_clan_boss_start output = arEncrypt.Value;

    // Stored before the check so success and every failure leave the server's code in errorCode.
    errorCode = output.o_result;
    if (output.o_result != (int)Result.SUCCESS)
    {
      switch((Result)output.o_result)
      {
        case Result.REWARD_NOT_YET:
          {
            yield return RootScript.HandleLogicErrorWebService(output);
            break;
          }
        case Result.NOT_ENOUGHT_COUNT:
          {
            yield return RootScript.HandleLogicErrorWebService(output);
            break;
          }
        case Result.ALREADY_CLEAR_MISSION:
          {
            yield return RootScript.HandleLogicErrorWebService(output);
            break;
          }
        case Result.REGEN_COOLTIME:
          {
            yield return RootScript.HandleLogicErrorWebService(output);
            break;
          }
        case Result.NOT_MATCHED_HELPER:
          {
            yield return RootScript.HandleLogicErrorWebService(output);
            break;
          }
        // Busy or invalid boss: after the error the buff selection panel closes and an open boss
        // panel reloads its data.
        case Result.BUSY_CLANNER_BOSS:
        case Result.INVALID_BOSS:
        {
          yield return RootScript.HandleLogicErrorWebService(output);

          PanelRoot.Hide<UIPanel_BuffShopNMultiSelect>();

          UIPanel_GuildGiantBoss bossPanel = PanelRoot.Get<UIPanel_GuildGiantBoss>();
          if( null != bossPanel )
          {
            yield return RootScript.StartRootCoroutine(bossPanel.Coroutine_Refresh());
            break;
          }
          break;
        }
        default:
          yield return RootScript.HandleLogicErrorWebService(output);
          break;
      }

      yield break;
    }

    // Boss damage from the start output replaces the cached value.
    m_GuildGiantBossInfo.BossDamage = output.o_boss_damage;

    // 나머지 게임 시작을 위한 정보 취합
    // 서버 동기화
    Player_Info.instance.Gold = (uint)output.o_cur_money;
    Player_Info.instance.Gem = (uint)output.o_cur_gemstone;

    // 게임에 필요한 데이터 세팅.
    StartLevel_Info.gameNo = output.o_game_no;

    StartLevel_Info.game_start_time = output.o_game_start_time;

    Player_Info.instance.RefreshInGameBuffInfo(output.o_active_buffs, output.o_active_events, output.o_clan_buffs);

    // 파티 리스트 서버 시작
    Play_Hero_Info[] partyList = new Play_Hero_Info[4];
    List<Play_Hero_Info> deckHeroList = new List<Play_Hero_Info>();
    List<Play_Hero_Info> guildHeroList = new List<Play_Hero_Info>();

    var						sortedDeckHeroList = new SortedDictionary<int, Play_Hero_Info>();
    List< SecureInt >       teamDeckBuffList    = Player_Info.instance.CurrentTeamDeckEffectList_SkillIndex;



    // Builds party and deck heroes with the same rules as the guild dungeon start.
    foreach (var item in Player_Info.instance.CurrentPartyList)
    {
      int heroSkill = Player_Info.instance.Buff_InGame_Mgr.GetEventHeroBuffSKill((int)item.Value.index);
      var playHeroInfo = Builder_Play_Hero_Info.Build(
                           (int)item.Value.index
                       , item.Value.lv
                       , item.Value.enchant_lv
                       , item.Value.transcend_Step
                       , (int)item.Value.exp
                       , item.Value.char_no
                       , item.Value.Runes()
                       , new SecureInt(heroSkill)
                       , teamDeckBuffList
                       , Player_Info.instance.UserLvExtensionInfo.CurrentStatus
                       , item.Value.EssenceStempList
                     );
      playHeroInfo.recordHeroInfo = item.Value.recordHeroInfo;

      if ((int)item.Key < 3)
      {
        partyList[(int)item.Key] = playHeroInfo;
      }

    }

    foreach (KeyValuePair<Player_Info.ePartySlot, HeroInfo> item in Player_Info.instance.CurrentPartyList)
    {
      if (((int)item.Key > 2) && (sortedDeckHeroList.Count < 5))
      {
        int heroSkill = Player_Info.instance.Buff_InGame_Mgr.GetEventHeroBuffSKill((int)item.Value.index);
        var playHeroInfo = Builder_Play_Hero_Info.Build(
                             (int)item.Value.index
                         , item.Value.lv
                         , item.Value.enchant_lv
                         , item.Value.transcend_Step
                         , (int)item.Value.exp
                         , item.Value.char_no
                         , item.Value.Runes()
                         , new SecureInt(heroSkill)
                         , null
                         , Player_Info.instance.UserLvExtensionInfo.CurrentStatus
                         , item.Value.EssenceStempList
                       );
        playHeroInfo.recordHeroInfo = item.Value.recordHeroInfo;

        sortedDeckHeroList.Add((int)item.Key, playHeroInfo);
      }
    }

    if (0 < sortedDeckHeroList.Count)
    {
      deckHeroList = new List<Play_Hero_Info>(sortedDeckHeroList.Values);
    }

    // 길드원 영웅
    foreach( GuildUserinfo userInfo in guildUsers )
    {
      // Each selected member's Hero becomes a guild hero with no team deck buffs or level
      // extension status, kept in the order passed in.
      int heroSkill = Player_Info.instance.Buff_InGame_Mgr.GetEventHeroBuffSKill((int)userInfo.Hero.index);
      var playHeroInfo = Builder_Play_Hero_Info.Build(
                           (int)userInfo.Hero.index
                       , userInfo.Hero.lv
                       , userInfo.Hero.enchant_lv
                       , userInfo.Hero.transcend_Step
                       , (int)userInfo.Hero.exp
                       , userInfo.Hero.char_no
                       , userInfo.Hero.Runes()
                       , new SecureInt(heroSkill)
                       , null
                       , null
                       , userInfo.Hero.EssenceStempList
                     );
        playHeroInfo.recordHeroInfo	= userInfo.Hero.recordHeroInfo;
        guildHeroList.Add(playHeroInfo);
    } 

    // Open 인 캐릭터를 파티 히어로에 넣어 준다.
    StartLevel_Info.partyList         = partyList;
    StartLevel_Info.deckHeroList      = deckHeroList.ToArray();
    // Guild member heroes go to their own list on StartLevel_Info, separate from the party and
    // deck.
    StartLevel_Info.guildMemberList   = guildHeroList.ToArray();
    // Syncs the giant boss play coin from the start output.
    Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.GuildGiantBoss).SetServerSyncInfo(output.o_remain_play_coin, output.o_passed_sec);
  }

  /// <summary>
  /// One-shot flag: set from IsLastDamage at boss end and cleared the first time
  /// IsShowGuildShopOpen reads it.
  /// </summary>
  private bool m_ShowGuildShopOpen = false;
  public bool IsShowGuildShopOpen
  {
    get
    {
        // Reading consumes the flag, so only the first read after a last-damage end returns true.
        if (m_ShowGuildShopOpen)
        {
          m_ShowGuildShopOpen = false;
          return true;
        }
        return false;
    }
  }

  /// <summary>
  /// Output of the last successful boss end; null while a request runs and after a failure.
  /// </summary>
  public o_clan_boss_end clan_boss_end = null;

  public IEnumerator Coroutine_CLAN_BOSS_END( int beforeHP, int currentHP, int playSec )
  {
    clan_boss_end = null;
    errorCode = (int)Result.SUCCESS;

    yield return RootScript.StartRootCoroutine(PlatformService.instance.Coroutine_UpdateXignCode());

    WebServiceFacade<Clan> service = new WebServiceFacade<Clan>();
    service.Service.EShdValue = CryptoFacade._header;
    string hash = PlatformService.instance.GetXignCodeHash(CryptoFacade.XcSeed);

    // Damage added is the HP drop clamped at 0: before 1000 and current 700 send 300, while a
    // current above before sends 0. The auto battle and auto skill options are sent as 1 or 0.
    CoroutineExention.Coroutine<o_clan_boss_end> arEncrypt = CryptoFacade.EncryptCallServiceEx(service
      , service.Service.P_CLAN_BOSS_END
      , service.Service.BeginSP_CALL_RAW
      , service.Service.EndSP_CALL_RAW
      , new i_clan_boss_end
      {
        i_game_no           = StartLevel_Info.gameNo,
        i_add_damage        = UnityEngine.Mathf.Max(0, beforeHP - currentHP),
        i_boss_no           = m_GuildGiantBossInfo.BossNo,
        i_user_no           = Player_Info.instance.User_no,
        i_auto_battle_cnt   = GameOption.autoBattle ? (sbyte)1 : (sbyte)0,
        i_auto_skill_cnt    = GameOption.autoSkill  ? (sbyte)1 : (sbyte)0,
        i_play_sec          = playSec,
        i_cur_play_coin     = Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.GuildGiantBoss).Current,
        xhash               = hash
      });

    yield return arEncrypt.coroutine;
    o_clan_boss_end output = arEncrypt.Value;

    // Stored before the check so callers see the server code whatever the outcome.
    errorCode = output.o_result;
    if (output.o_result != (int)Result.SUCCESS)
    {
      switch((Result)output.o_result)
      {
        case Result.BUSY_CLANNER_BOSS:
        {
          yield return RootScript.HandleLogicErrorWebService(output);
          break;
        }
        case Result.INVALID_BOSS:
        {
          yield return RootScript.HandleLogicErrorWebService(output);
          break;
        }
        default:
        {
          yield return RootScript.HandleLogicErrorWebService(output);
          break;
        }
      }
      yield break;
    }

    // Kept only on success, so clan_boss_end stays null after a failure.
    clan_boss_end = output;

    GuildUserinfo guildMember = FindGuildUser(Player_Info.instance.User_no);
    if (guildMember != null)
    {
      guildMember.loyalty = output.o_cur_loyalty;
      guildMember.score = output.o_cur_score;
      guildMember.guildGiantBossClannerInfo.IsLastDamage = (output.o_is_last_damage != 0) ? true : false;
      // The last-damage flag also arms the one-shot shop prompt read through IsShowGuildShopOpen.
      m_ShowGuildShopOpen = guildMember.guildGiantBossClannerInfo.IsLastDamage;
    }
    
    m_GuildGiantBossInfo.BossDamage     = output.o_boss_damage;
    MyGuildInfo.guild_Point       = output.o_after_clan_score;

    // Boss info and then players are reread so BossDamage, reward state and participation match
    // the server.
    yield return RootScript.StartRootCoroutine(Coroutine_CLANNER_BOSS_INFO_R());
    yield return RootScript.StartRootCoroutine(Coroutine_CLANNER_BOSS_PLAYERS_R());
  }

  public IEnumerator Coroutine_CLANNER_BOSS_PLAYERS_R()
  {
    WebServiceFacade<Clan> service = new WebServiceFacade<Clan>();
    service.Service.EShdValue = CryptoFacade._header;
    CoroutineExention.Coroutine<o_clanner_boss_players_r> arEncrypt =
      CryptoFacade.EncryptCallServiceEx(service
        , service.Service.P_CLANNER_BOSS_PLAYERS_R
        , service.Service.BeginSP_CALL_RAW
        , service.Service.EndSP_CALL_RAW
        , new i_clanner_boss_players_r
        {
          i_user_no           = Player_Info.instance.User_no,
          i_mission_index     = m_GuildGiantBossInfo.MissionIndex,
        });

    yield return arEncrypt.coroutine;
    o_clanner_boss_players_r output = arEncrypt.Value;

    if (output.o_result != (int)Result.SUCCESS)
    {
      switch ((Result)output.o_result)
      {
        case Result.NOT_EXISTS_MISSION_LOG:
        {
          yield return RootScript.HandleLogicErrorWebService(output);

          break;
        }
        default:
        {
          yield return RootScript.HandleLogicErrorWebService(output);
          break;
        }
      }

      yield break;
    }

    // Every member's boss info is reset first; only those in the response are marked as
    // participants.
    instance.ClearGuildGiantBossClannerInfo();

    foreach (clanner_boss_player clannerBossPlayer in output.clanner_boss_players)
    {
      // Players not in the loaded member list are skipped, so the member list has to be read
      // before this.
      GuildUserinfo userInfo = instance.FindGuildUser(clannerBossPlayer.user_no);
      if (userInfo == null) continue;
      GuildGiantBossClannerInfo guildBossClannerInfo = userInfo.guildGiantBossClannerInfo;
      if (guildBossClannerInfo == null) continue;
      guildBossClannerInfo.Clear();
      guildBossClannerInfo.IsParticipate = true;
      guildBossClannerInfo.TryCnt = clannerBossPlayer.try_cnt;
      guildBossClannerInfo.DamageAmount = clannerBossPlayer.damage_amount;
      guildBossClannerInfo.IsReward = (clannerBossPlayer.reward != 0) ? true : false;
      guildBossClannerInfo.IsLastDamage = (clannerBossPlayer.last_damage != 0) ? true : false;
      // The server ranking is stored as given; GetGuildGiantBossClannerInfoList recomputes ranks
      // from damage when it is called.
      guildBossClannerInfo.Ranking = clannerBossPlayer.ranking;
    }
  }

  public IEnumerator Coroutine_CLANNER_BOSS_REWARD_INFO_U(Action completed_callback)
  {
    WebServiceFacade<Clan> service = new WebServiceFacade<Clan>();
    service.Service.EShdValue = CryptoFacade._header;
    CoroutineExention.Coroutine<o_clanner_boss_reward_info_u> arEncrypt =
      CryptoFacade.EncryptCallServiceEx(service
        , service.Service.P_CLANNER_BOSS_REWARD_INFO_U
        , service.Service.BeginSP_CALL_RAW
        , service.Service.EndSP_CALL_RAW
        , new i_clanner_boss_reward_info_u
        {
          i_user_no           = Player_Info.instance.User_no,
          i_mission_index     = m_GuildGiantBossInfo.MissionIndex,
        });

    yield return arEncrypt.coroutine;
    o_clanner_boss_reward_info_u output = arEncrypt.Value;

    if (output.o_result != (int)Result.SUCCESS)
    {
      switch((Result)output.o_result)
      {
        case Result.NOT_EXISTS_MISSION:
        {
          yield return RootScript.HandleLogicErrorWebService(output);
          break;
        }
        case Result.NOT_EXISTS_MISSION_LOG:
        {
          yield return RootScript.HandleLogicErrorWebService(output);
          break;
        }
        default:
        {
          yield return RootScript.HandleLogicErrorWebService(output);
          break;
        }
      }

      yield break;
    }

    GuildUserinfo guildUser = FindGuildUser(Player_Info.instance.User_no);
    if (guildUser != null)
    {
        // Loyalty gained is the difference from the cached value: 120 before and 150 after gives
        // 30.
        uint acquire_loyalty    = output.o_cur_loyalty - guildUser.loyalty;

        guildUser.loyalty = output.o_cur_loyalty;

        m_GuildGiantBossInfo.CanReward = false;
        
        //  순서 및 얻은 이지스 표시
        if(output.o_refresh_mail == 1)
        {
            //  메일 동기화
            yield return RootScript.StartRootCoroutine(MailManager.instance.Coroutine_MailCheck(true, false, false));
            // Mail is synced first; the two localized lines joined by a newline are formatted with
            // the gained loyalty.
            string msg = LocaleString.Find("Lobby.Guild.GuildGiantBoss.RewardMsg") + "\n" + LocaleString.Find("Lobby.Guild.GuildGiantBoss.RewardMsg.MailCheck");           
            PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(String.Format(msg, acquire_loyalty));
        }
        else
        {
            PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(String.Format(LocaleString.Find("Lobby.Guild.GuildGiantBoss.RewardMsg"), acquire_loyalty));            
        }
    }

    // The reward flag is cleared even when the player's own member row was not found.
    m_GuildGiantBossInfo.CanReward = false;

    // The callback runs only after success; failures return before it.
    if (completed_callback != null)
    {
      completed_callback();
    }
  }
  
  public IEnumerator Coroutine_BOSS_HELPER_RECORD_R()
  {
    WebServiceFacade<Clan> service = new WebServiceFacade<Clan>();
    service.Service.EShdValue = CryptoFacade._header;
    CoroutineExention.Coroutine<o_boss_helper_record_r> arEncrypt =
      CryptoFacade.EncryptCallServiceEx(service
        , service.Service.P_BOSS_HELPER_RECORD_R
        , service.Service.BeginSP_CALL_RAW
        , service.Service.EndSP_CALL_RAW
        , new i_boss_helper_record_r
        {
          i_user_no = Player_Info.instance.User_no
        });

    yield return arEncrypt.coroutine;
    o_boss_helper_record_r output = arEncrypt.Value;

    if (output.o_result != (int)Result.SUCCESS)
    {
      yield return RootScript.HandleLogicErrorWebService(output);
      yield break;
    }

    // The cache is replaced on success; a null record array leaves it empty.
    m_GuildGiantBossHelperRecords.Clear();
    if (output.help_records != null)
    {
      m_GuildGiantBossHelperRecords.AddRange(output.help_records);
    }
  }

  public IEnumerator Coroutine_BOSS_HELPER_RECORD_D(long seq_no)
  {
    WebServiceFacade<Clan> service = new WebServiceFacade<Clan>();
    service.Service.EShdValue = CryptoFacade._header;
    CoroutineExention.Coroutine<o_boss_helper_record_d> arEncrypt =
      CryptoFacade.EncryptCallServiceEx(service
        , service.Service.P_BOSS_HELPER_RECORD_D
        , service.Service.BeginSP_CALL_RAW
        , service.Service.EndSP_CALL_RAW
        , new i_boss_helper_record_d
        {
          i_user_no   = Player_Info.instance.User_no,
          i_seq_no    = seq_no,
        });

    yield return arEncrypt.coroutine;
    o_boss_helper_record_d output = arEncrypt.Value;

    if (output.o_result != (int)Result.SUCCESS)
    {
      switch((Result)output.o_result)
      {
        case Result.NOT_EXISTS_SEQ_NO:
        {
          yield return RootScript.HandleLogicErrorWebService(output);
          break;
        }
        case Result.NOT_EXISTS_BOSS_HELPER_REWARD_USER:
        {
          yield return RootScript.HandleLogicErrorWebService(output);
          break;
        }
        default:
        {
          yield return RootScript.HandleLogicErrorWebService(output);
          break;
        }
      }

      yield break;
    }

    GuildUserinfo guildUser = FindGuildUser(Player_Info.instance.User_no);
    // Without the player's own member row no message is shown and the local record stays.
    if (guildUser == null)
      yield break;

    // Loyalty gained is the difference from the cached value, as in the boss reward.
    uint gain_loyalty = output.o_cur_loyalty - guildUser.loyalty;
    guildUser.loyalty = output.o_cur_loyalty;

    PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(String.Format(LocaleString.Find("Lobby.Guild.GuildGiantBoss.LoyaltyRewardMsg"), gain_loyalty));

    foreach (help_record record in m_GuildGiantBossHelperRecords)
    {
        // Breaking right after Remove ends the foreach before the enumerator moves again, which
        // would throw once the list has changed.
        if (record.seq_no == seq_no)
        {
            m_GuildGiantBossHelperRecords.Remove(record);
            break;
        }
    }

    // The helper panel refresh is started without waiting for it.
    if (null != PanelRoot.Get<UIPanel_GuildGiantBossHelpers>())
        RootScript.StartRootCoroutine(PanelRoot.Get<UIPanel_GuildGiantBossHelpers>().Coroutine_ReFreshList());
  }

  #endregion

  //-------------------길드 게시판 항목-------------------
  #region
  private List<ChattingManager.chat_msg.clan_action_body> m_GuildBoardItem = new List<ChattingManager.chat_msg.clan_action_body>();

  /// <summary>
  /// Set when an entry arrives through AddGuildBoard and cleared by Parse_GuildBoardItem.
  /// </summary>
  public bool IsAddGuildBoardItem { get; set; }

  //  추가된 것이 있어 버프 갱신하자
  public void AddGuildBoard(ChattingManager.chat_msg.clan_action_body guildBoardItem)
  {
    // New entries go to the end; Parse_GuildBoardItem reads from the end, so they come out first.
    m_GuildBoardItem.Add(guildBoardItem);

    IsAddGuildBoardItem = true;
  }

  public IEnumerator Coroutine_ReadGuildBoard()
  {
    WebServiceFacade<Clan> service = new WebServiceFacade<Clan>();
    service.Service.EShdValue = CryptoFacade._header;
    // Uses the plain Begin/End action log call with the own guild number instead of the encrypted
    // stored procedure path.
    IAsyncResult arAsyncResult = service.Service.BeginREAD_CLAN_ACTION_LOG(instance.MyGuildInfo.guild_no, 0, null, null);
    yield return RootScript.WaitWebService(arAsyncResult);

	string[] output = service.Service.EndREAD_CLAN_ACTION_LOG(arAsyncResult);
	// A null result keeps the current entries.
	if (output == null)
		yield break;

    // The cache is replaced only after a non-null result.
    m_GuildBoardItem.Clear();

	foreach (string jsonObject in output)
	{
		// Each string is a serialized chat message whose body is itself JSON, so it is decoded
		// twice with LitJson.
		ChattingManager.chat_msg msg = JsonMapper.ToObject<ChattingManager.chat_msg>(jsonObject);
		ChattingManager.chat_msg.clan_action_body guildBoardItem = JsonMapper.ToObject<ChattingManager.chat_msg.clan_action_body>(msg.body);
		m_GuildBoardItem.Add(guildBoardItem);
	}
	}

  public string Parse_GuildBoardItem(UIGuild_MyGuild_Renewal.eBOARD_INDEX boardIndex)
  {
    System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();

    // Walks from the newest entry to the oldest. With UserBoard only GdTalk entries pass, and with
    // GuildActivity every type except GdTalk passes.
    for (int iLopp = m_GuildBoardItem.Count - 1; iLopp >= 0; --iLopp)
    {
      ChattingManager.chat_msg.clan_action_body item = m_GuildBoardItem[iLopp];

      // Field a holds the entry type; b is the nickname in most entries, and c, d and e carry
      // type-specific values.
      switch ((ChattingManager.chat_msg.clan_action_body.E_Type)item.a)
      {
        case ChattingManager.chat_msg.clan_action_body.E_Type.CharBuy:
        {
          if (boardIndex == UIGuild_MyGuild_Renewal.eBOARD_INDEX.UserBoard) continue;

          // The character name comes from Table_Hero_Info keyed by c; an unknown key skips the
          // entry.
          Record_Hero_Info charInfo = GameDatabase.FindRecord("Table_Hero_Info", item.c) as Record_Hero_Info;
          if (charInfo == null) continue;
          stringBuilder.Append(string.Format(LocaleString.Find("Lobby.Guild.Comment.CharBuy"), item.b, charInfo.Name));
        } break;

        case ChattingManager.chat_msg.clan_action_body.E_Type.CharRnd:
        {
          if (boardIndex == UIGuild_MyGuild_Renewal.eBOARD_INDEX.UserBoard) continue;

          Record_Hero_Info charInfo = GameDatabase.FindRecord("Table_Hero_Info", item.c) as Record_Hero_Info;
          if (charInfo == null) continue;
          stringBuilder.Append(string.Format(LocaleString.Find("Lobby.Guild.Comment.CharRnd"), item.b, charInfo.Name));
        } break;

        case ChattingManager.chat_msg.clan_action_body.E_Type.GdShop:
        {
          if (boardIndex == UIGuild_MyGuild_Renewal.eBOARD_INDEX.UserBoard) continue;

          // Shop entries carry the shop type in c and the shop index in d; a non-numeric index
          // skips the entry.
          string _shop_type = item.c;
          int _shop_index = 0;
          int _shop_index_sub = 0;
          GuildShopItem shopItem = null;
          string value;
          if (!int.TryParse(item.d, out _shop_index)) continue;
          switch(_shop_type)
          {
            case "ExpireTime": // b:닉네임 c:ShopType d:ShopIndex
              shopItem = FindGuildShopItem(_shop_type, _shop_index);
              if (shopItem != null)
              {
                value = string.Format(LocaleString.Find("Lobby.Guild.Comment.GdShop"), item.b, LocaleString.Find(shopItem.TitleKey));
                stringBuilder.Append(value);
              }
              break;
            case "ExpireCount":  // b:닉네임 c:ShopType d:ShopIndex e:SubIndex
              // A non-numeric sub index skips the entry. The sub index selects the mail item whose
              // Index matches; its Type picks one of four localization key prefixes, and other
              // types leave the value empty.
              if (!int.TryParse(item.e, out _shop_index_sub)) continue;
              shopItem = FindGuildShopItem(_shop_type, _shop_index);
              if (shopItem != null && shopItem.MailItem != null)
              {
                for(int iLoop = 0; iLoop < shopItem.MailItem.Length; ++iLoop)
                {
                  GuildShopMailBoxItem mailItem = shopItem.MailItem[iLoop];
                  if ((int)mailItem.Index == _shop_index_sub)
                  {
                    AttachedItemJson.E_Type type = (AttachedItemJson.E_Type)mailItem.Type.Value;
                    string _title = LocaleString.Find(shopItem.TitleKey);
                    string _value = string.Empty;
                    switch(type)
                    {
                      case AttachedItemJson.E_Type.HeroGachaGrade: _value = LocaleString.Find("Mail.Gacha.Hero." + mailItem.ItemIndex); break;
                      case AttachedItemJson.E_Type.HeroPackage: _value = LocaleString.Find("Mail.Package.Hero." + mailItem.ItemIndex); break;
                      case AttachedItemJson.E_Type.RuneGacha: _value = LocaleString.Find("Mail.Gacha.Rune." + mailItem.ItemIndex); break;
                      case AttachedItemJson.E_Type.RunePackage: _value = LocaleString.Find("Mail.Package.Rune." + mailItem.ItemIndex); break;
                    }
                    value = string.Format(LocaleString.Find("Lobby.Guild.Comment.GdShop2"), item.b, _title, _value);
                    stringBuilder.Append(value);
                    break;
                  }
                }
              }
              break;
            case "Special":      // b:닉네임 c:ShopType d:ShopIndex
              shopItem = FindGuildShopItem(_shop_type, _shop_index);
              if (shopItem != null)
              {
                value = string.Format(LocaleString.Find("Lobby.Guild.Comment.GdShop"), item.b, LocaleString.Find(shopItem.TitleKey));
                stringBuilder.Append(value);
              }
              break;
          }
        } break;

        case ChattingManager.chat_msg.clan_action_body.E_Type.BossKill:
        {
          if (boardIndex == UIGuild_MyGuild_Renewal.eBOARD_INDEX.UserBoard) continue;

          // b:유저닉네임
          string _nickName;
          _nickName = item.b;
          // c:스테이지인덱스
          int _stageIndex = 0;
          if (!int.TryParse(item.c, out _stageIndex)) continue;

          // Stage names come from the Table_Level_Info record keyed by GUILD_GIANTBOSS_GROUP_NO; a
          // missing record or stage skips the entry.
          Record_Level_Info record = GameDatabase.FindRecord("Table_Level_Info", GUILD_GIANTBOSS_GROUP_NO) as Record_Level_Info;
          if (record == null) continue;
          Stage_Info stageInfo = record.FindStageInfo(_stageIndex);
          if (stageInfo == null) continue;

          //  오픈 베타에서 닉크만 쓰는 것으로 하자...
          stringBuilder.Append(string.Format(LocaleString.Find("Lobby.Guild.Comment.BossKill"), _nickName, LocaleString.Find(stageInfo.BossName)));
          stringBuilder.Append(LocaleString.Find("Lobby.Guild.Comment.BossKill.ShopReward"));
        } break;
        
        // Recognized but adds no text.
        case ChattingManager.chat_msg.clan_action_body.E_Type.BossDamage:
        {
          if (boardIndex == UIGuild_MyGuild_Renewal.eBOARD_INDEX.UserBoard) continue;
        } break;

        case ChattingManager.chat_msg.clan_action_body.E_Type.GdAttend:
        {
          if (boardIndex == UIGuild_MyGuild_Renewal.eBOARD_INDEX.UserBoard) continue;

          // c holds the attendance time; an unparsable value adds nothing, otherwise its month and
          // day go into the message.
          DateTime dt;
          // c:출석시간
          if (DateTime.TryParse(item.c, out dt))
            stringBuilder.Append(string.Format(LocaleString.Find("Lobby.Guild.Comment.GdAttend"), item.b, dt.Month, dt.Day));
        } break;

		case ChattingManager.chat_msg.clan_action_body.E_Type.GdTalk:
		{
		  if (boardIndex == UIGuild_MyGuild_Renewal.eBOARD_INDEX.GuildActivity) continue;

		  // Chat text passes through the slang filter, which replaces filtered words with '*'.
		  string msg = SlangFilter.instance.ReplaceFiltered(item.c, '*');

		  // item.b -> Nickname
		  // item.c -> Message
		  stringBuilder.Append(string.Format(LocaleString.Find("Lobby.Guild.Comment.GdTalk"), item.b, item.b, msg));
		} break;

        case ChattingManager.chat_msg.clan_action_body.E_Type.GdJoin:
        {
          if (boardIndex == UIGuild_MyGuild_Renewal.eBOARD_INDEX.UserBoard) continue;

          stringBuilder.Append(string.Format(LocaleString.Find("Lobby.Guild.Comment.GdJoin"), item.b));
        } break;

        case ChattingManager.chat_msg.clan_action_body.E_Type.GdLeave:
        {
          if (boardIndex == UIGuild_MyGuild_Renewal.eBOARD_INDEX.UserBoard) continue;

          stringBuilder.Append(string.Format(LocaleString.Find("Lobby.Guild.Comment.GdLeave"), item.b));
        } break;

        case ChattingManager.chat_msg.clan_action_body.E_Type.GdKick:
        {
          if (boardIndex == UIGuild_MyGuild_Renewal.eBOARD_INDEX.UserBoard) continue;

          stringBuilder.Append(string.Format(LocaleString.Find("Lobby.Guild.Comment.GdKick"), item.b, item.c));
        } break;

        case ChattingManager.chat_msg.clan_action_body.E_Type.GdChgM:
        {
          if (boardIndex == UIGuild_MyGuild_Renewal.eBOARD_INDEX.UserBoard) continue;

          stringBuilder.Append(string.Format(LocaleString.Find("Lobby.Guild.Comment.GdChgM"), item.b));
        } break;

        case ChattingManager.chat_msg.clan_action_body.E_Type.GdChgS:
        {
          if (boardIndex == UIGuild_MyGuild_Renewal.eBOARD_INDEX.UserBoard) continue;

          // A c of "0" or "1" selects one of two messages; any other value adds nothing.
          if (item.c == "0")
            stringBuilder.Append(string.Format(LocaleString.Find("Lobby.Guild.Comment.GdChgS.0"), item.b));
          else if (item.c == "1")
            stringBuilder.Append(string.Format(LocaleString.Find("Lobby.Guild.Comment.GdChgS.1"), item.b));

        } break;
        
        case ChattingManager.chat_msg.clan_action_body.E_Type.GdLvUp:
        {
          if (boardIndex == UIGuild_MyGuild_Renewal.eBOARD_INDEX.UserBoard) continue;

          stringBuilder.Append(string.Format(LocaleString.Find("Lobby.Guild.Comment.LvUP"), item.b));

        } break;

        case ChattingManager.chat_msg.clan_action_body.E_Type.GdBuffC:
        {
          if (boardIndex == UIGuild_MyGuild_Renewal.eBOARD_INDEX.UserBoard) continue;

          // 스킬 부분은 표시 안하기로 함

        } break;

        case ChattingManager.chat_msg.clan_action_body.E_Type.GdShopC:
        {
          if (boardIndex == UIGuild_MyGuild_Renewal.eBOARD_INDEX.UserBoard) continue;

          // shop_type, shop_index
          int index = 0;
          // A non-numeric index skips the entry, as does a shop item missing from the table.
          if (!int.TryParse(item.d, out index)) continue;
          GuildShopItem shopItem = FindGuildShopItem(item.c, index);
          if (shopItem == null) continue;
          stringBuilder.Append(string.Format(LocaleString.Find("Lobby.Guild.Comment.Shop"), LocaleString.Find(shopItem.NameKey)));
        } break;
                
        case ChattingManager.chat_msg.clan_action_body.E_Type.GdInfoU:
        {
          if (boardIndex == UIGuild_MyGuild_Renewal.eBOARD_INDEX.UserBoard) continue;
        } break;
                
        case ChattingManager.chat_msg.clan_action_body.E_Type.GdCInfoU:
        {
          if (boardIndex == UIGuild_MyGuild_Renewal.eBOARD_INDEX.UserBoard) continue;
        } break;
        
        case ChattingManager.chat_msg.clan_action_body.E_Type.GDChgN:
        {
          if (boardIndex == UIGuild_MyGuild_Renewal.eBOARD_INDEX.UserBoard) continue;

          string _value = item.b;
          stringBuilder.Append(string.Format(LocaleString.Find("Lobby.Guild.Comment.GuildNameChange"), _value));
        } break;

        default: continue;
      }
    }

    // Reading the board clears the new-entry flag.
    IsAddGuildBoardItem = false;
    return stringBuilder.ToString();
  }
   #endregion

  //-------------------길드원 승급 / 강등-------------------
  #region
  public IEnumerator Coroutine_SubMaster_Appointment(long user_no, sbyte onoff, Action callback)
  {
    // A sync loading panel covers the request and is hidden on both the failure and the success
    // path.
    PanelRoot.Show<UIPanel_SyncLoading>();
    WebServiceFacade<Clan> service = new WebServiceFacade<Clan>();
    service.Service.EShdValue = CryptoFacade._header;
    CoroutineExention.Coroutine<o_clanner_submaster_u> arEncrypt =
      CryptoFacade.EncryptCallServiceEx(service
        , service.Service.P_CLANNER_SUBMASTER_U
        , service.Service.BeginSP_CALL_RAW
        , service.Service.EndSP_CALL_RAW
        , new i_clanner_submaster_u
        {
          i_user_no               = Player_Info.instance.User_no,
          i_target_user_no        = user_no,
          i_on_off                = (sbyte)onoff,
        });

    yield return arEncrypt.coroutine;
    o_clanner_submaster_u output = arEncrypt.Value;
    if (output.o_result != (int)Result.SUCCESS)
    {
      switch((Result)output.o_result)
      {
        case Result.INVALID_SUBMASTER:          //  부마스터 수 한정 
        {
          yield return RootScript.HandleLogicErrorWebService(output);
          break;
        }
        case Result.NOT_EXISTS_CREW:            //  가입하지 않은 길드
        {
          yield return RootScript.HandleLogicErrorWebService(output);
          break;
        }
        default:
        {
          yield return RootScript.HandleLogicErrorWebService(output);
          break;
        }
      }

      PanelRoot.Hide<UIPanel_SyncLoading>();
      yield break;
    }

    GuildUserinfo user  = instance.FindGuildUser(user_no); 
    // A nonzero onoff makes the cached member grade 2 (sub-master), zero makes it 0.
    user.clanner_grade  = (sbyte)((onoff != 0) ? 2 : 0);

    if (callback != null)
    {
      // The callback runs only after success.
      callback();
    }
    PanelRoot.Hide<UIPanel_SyncLoading>();
  }
  #endregion

  //-------------------길드 상점-------------------
  #region
  /// <summary>
  /// Last Recent GuildShopRefresh Time
  /// </summary>
  private DateTime last_refresh_time_guild_shop   = DateTime.MinValue;

  /// <summary>
  /// ClanShop Refresh
  /// </summary>
  /// <returns></returns>
  public bool IsCanGuildShopRefresh()
  {
    // More than 10 minutes since the last stamp; DateTime.MinValue after Initialize is always far
    // enough back to pass.
    if ((DateTime.Now - last_refresh_time_guild_shop).TotalMinutes > 10)
      return true;
    return false;
  }

  public ClanShopArrangeInfo FindClanShopArrange(KeyValuePair<string, int> in_key)
  {
    // Keys are (shop type, shop index) pairs; null means the shop has no arrangement for that
    // pair.
    if (_clan_shop_arrange_list.ContainsKey(in_key))
    {
      return _clan_shop_arrange_list[in_key];
    }
    return null;
  }

  /// <summary>
  /// Counts arranged items of one shop type that are still buyable: ExpireTime needs remain_sec
  /// above 0, ExpireCount and Special need item_cnt above 0, and any other type counts 0.
  /// </summary>
  public int GetClanShopBuyableItemCount(string shop_type)
  {
    int num = 0;

    foreach(ClanShopArrangeInfo shop in _clan_shop_arrange_list.Values)
    {
      if (shop.ClanShopArrange.shop_type == shop_type)
      {
        switch(shop_type)
        {
          case "ExpireTime":
            if (shop.remain_sec > 0) ++num;
            break;
          case "ExpireCount":
            if (shop.item_cnt > 0) ++num;
            break;
          case "Special":
            if (shop.item_cnt > 0) ++num;
            break;
        }
      }
    }
    return num;
  }

  /// <summary>
  /// Keyed by (shop type, shop index), the same pair the shop requests send.
  /// </summary>
  private Dictionary<KeyValuePair<string, int>, ClanShopArrangeInfo> _clan_shop_arrange_list = new Dictionary<KeyValuePair<string, int>, ClanShopArrangeInfo>();
  public void AddClanShopArrange(clan_shop_arrange shop_arrange)
  {
    ClanShopArrangeInfo arrange_info = new ClanShopArrangeInfo();
    arrange_info.ClanShopArrange = shop_arrange;

    // Dictionary.Add throws for a key already present, which is why
    // Coroutine_P_CLAN_SHOP_ARRANGE_C looks the pair up first and updates an existing entry in
    // place.
    _clan_shop_arrange_list.Add(new KeyValuePair<string, int>(shop_arrange.shop_type, shop_arrange.shop_index), arrange_info);
  }

  public GuildShopItem FindGuildShopItem(string shop_type, int shop_index)
  {
    // Searches Table_Guild_Shop_Info records 1 to 3 for the first item with this type and index;
    // missing records are skipped and null means no match.
    for (int i = 1; i <= 3; ++i)
    {
      Record_GuildShopInfo record = (Record_GuildShopInfo)GameDatabase.FindRecord("Table_Guild_Shop_Info", i);
      if (record == null) continue;
      for(int j = 0; j < record.GuildShopItemList.Length; ++j)
      {
        GuildShopItem item = record.GuildShopItemList[j];
        if (item.ShopType == shop_type && (int)item.Index == shop_index)
        {
          return item;
        }
      }
    }
    return null;
  }


  public IEnumerator Coroutine_P_CLAN_SHOP_ARRANGE_R()
  {
    WebServiceFacade<Clan> service = new WebServiceFacade<Clan>();
    service.Service.EShdValue = CryptoFacade._header;
    CoroutineExention.Coroutine<o_clan_shop_arrange_r> arEncrypt =
      CryptoFacade.EncryptCallServiceEx(service
        , service.Service.P_CLAN_SHOP_ARRANGE_R
        , service.Service.BeginSP_CALL_RAW
        , service.Service.EndSP_CALL_RAW
        , new i_clan_shop_arrange_r
        {
          i_user_no  = Player_Info.instance.User_no,
          i_clan_no  = instance.MyGuildInfo.guild_no,
        });

    yield return arEncrypt.coroutine;
    o_clan_shop_arrange_r output = arEncrypt.Value;

    if (output.o_result != (int)Result.SUCCESS)
    {
      switch((Result)output.o_result)
      {
         // No shop for the crew counts as normal: no error is shown, and the method returns before
         // the cache is cleared.
         case Result.CREW_NOT_FOUND_CLAN_SHOP:
         {
           //  정상
            break;
         }
         default:
         {
           yield return RootScript.HandleLogicErrorWebService(output);
           break;
         }
      }     

      yield break;
    }

    // On success the cache is replaced as a whole; a null infos array leaves it empty.
    _clan_shop_arrange_list.Clear();
    if (output.infos == null) yield break;
    foreach (clan_shop_arrange arrange in output.infos)
    {
      ClanShopArrangeInfo arrange_info = new ClanShopArrangeInfo();
      arrange_info.ClanShopArrange = arrange;

      _clan_shop_arrange_list.Add(new KeyValuePair<string, int>(arrange.shop_type, arrange.shop_index), arrange_info);
    }
  }

  public IEnumerator Coroutine_P_CLAN_SHOP_ARRANGE_C(string shop_type, int shop_index, Action callback)
  {
    PanelRoot.Show<UIPanel_SyncLoading>();
    WebServiceFacade<Clan> service = new WebServiceFacade<Clan>();
    service.Service.EShdValue = CryptoFacade._header;
    CoroutineExention.Coroutine<o_clan_shop_arrange_c> arEncrypt =
      CryptoFacade.EncryptCallServiceEx(service
        , service.Service.P_CLAN_SHOP_ARRANGE_C
        , service.Service.BeginSP_CALL_RAW
        , service.Service.EndSP_CALL_RAW
        , new i_clan_shop_arrange_c
        {
          i_user_no       = Player_Info.instance.User_no,
          i_clan_no       = MyGuildInfo.guild_no,
          i_shop_type     = shop_type,
          i_shop_index    = shop_index
        });

    yield return arEncrypt.coroutine;
    o_clan_shop_arrange_c output = arEncrypt.Value;

    if (output.o_result != (int)Result.SUCCESS)
    {
      switch((Result)output.o_result)
      {
        case Result.NOT_FOUND_CLAN_SHOP_INFO:
        {
          yield return RootScript.HandleLogicErrorWebService(output);
          break;
        }
        default:
        {
          yield return RootScript.HandleLogicErrorWebService(output);
          break;
        }
      }

      PanelRoot.Hide<UIPanel_SyncLoading>();
      yield break;
    }
    // Only the first returned arrangement is used; it is added when new or swapped into the
    // existing info.
    ClanShopArrangeInfo arrangeInfo = instance.FindClanShopArrange(new KeyValuePair<string, int>(shop_type, shop_index));
    if (arrangeInfo == null)
    {
      AddClanShopArrange(output.infos[0]);
    }
    else
    {
      arrangeInfo.ClanShopArrange = output.infos[0];
    }

    // The guild score after arranging comes from the output.
    MyGuildInfo.guild_Point = output.o_cur_clan_score;
    if (callback != null)
    {
      callback();
    }

    PanelRoot.Hide<UIPanel_SyncLoading>();
  }

  public IEnumerator Coroutine_P_CLAN_SHOP_BUY_DETAIL_U(string shop_type, int shop_index, Action callback = null)
  {
    PanelRoot.Show<UIPanel_SyncLoading>();
    WebServiceFacade<Clan> service = new WebServiceFacade<Clan>();
    service.Service.EShdValue = CryptoFacade._header;
    CoroutineExention.Coroutine<o_clan_shop_buy_detail_u> arEncrypt =
      CryptoFacade.EncryptCallServiceEx(service
        , service.Service.P_CLAN_SHOP_BUY_DETAIL_U
        , service.Service.BeginSP_CALL_RAW
        , service.Service.EndSP_CALL_RAW
        , new i_clan_shop_buy_detail_u
        {
          i_user_no = Player_Info.instance.User_no,
          i_clan_no = MyGuildInfo.guild_no,
          i_shop_type = shop_type,
          i_shop_index = shop_index
        });

    yield return arEncrypt.coroutine;
    o_clan_shop_buy_detail_u output = arEncrypt.Value;

    if (output.o_result != (int)Result.SUCCESS)
    {
      switch((Result)output.o_result)
      {
        // Insufficient loyalty rereads the arrangement and refreshes an open shop view before the
        // error, so the screen shows the server's counts.
        case Result.NOT_ENOUGH_CLAN_LOYALTY:
        {
          yield return RootScript.StartRootCoroutine(Coroutine_P_CLAN_SHOP_ARRANGE_R());
          if (null != UIGuild_Shop_Renewal.current)
          {
              UIGuild_Shop_Renewal.current.Refresh();
          }

          yield return RootScript.HandleLogicErrorWebService(output);

          break;
        }
        default:
        {
          yield return RootScript.HandleLogicErrorWebService(output);
          break;
        }
      }

      PanelRoot.Hide<UIPanel_SyncLoading>();
      yield break;
    }

    // Mail is synced before the local loyalty and remaining count are updated.
    yield return RootScript.StartRootCoroutine(MailManager.instance.Coroutine_MailCheck(true, false, false));

    // 개인 기여도 감소
    GuildUserinfo guildUser = instance.FindGuildUser(Player_Info.instance.User_no);
    if (guildUser != null)
    {
      guildUser.loyalty = (uint)output.o_cur_loyalty;
    }

    // 남은 구입 횟수 감소
    ClanShopArrangeInfo arrange_info = instance.FindClanShopArrange(new KeyValuePair<string, int>(shop_type, shop_index));
    if (arrange_info != null)
    {
      // Remaining purchases for this arrangement come from the output.
      arrange_info.item_cnt = output.o_arrange_remain_cnt;
    }   
    if (callback != null)
    {
      callback();
    }

    PanelRoot.Hide<UIPanel_SyncLoading>();
  }

  /// <summary>
  /// Same flow as Coroutine_P_CLAN_SHOP_BUY_DETAIL_U, against the count purchase procedure.
  /// </summary>
  public IEnumerator Coroutine_P_CLAN_SHOP_BUY_COUNT_U(string shop_type, int shop_index, Action callback = null)
  {
    PanelRoot.Show<UIPanel_SyncLoading>();

    WebServiceFacade<Clan> service = new WebServiceFacade<Clan>();
    service.Service.EShdValue = CryptoFacade._header;
    CoroutineExention.Coroutine<o_clan_shop_buy_count_u> arEncrypt =
      CryptoFacade.EncryptCallServiceEx(service
        , service.Service.P_CLAN_SHOP_BUY_COUNT_U
        , service.Service.BeginSP_CALL_RAW
        , service.Service.EndSP_CALL_RAW
        , new i_clan_shop_buy_count_u
        {
          i_user_no = Player_Info.instance.User_no,
          i_clan_no = MyGuildInfo.guild_no,
          i_shop_type = shop_type,
          i_shop_index = shop_index
        });

    yield return arEncrypt.coroutine;
    o_clan_shop_buy_count_u output = arEncrypt.Value;

    if (output.o_result != (int)Result.SUCCESS)
    {
      switch ((Result)output.o_result)
      {
        case Result.NOT_ENOUGH_CLAN_LOYALTY:
          {
            yield return RootScript.StartRootCoroutine(Coroutine_P_CLAN_SHOP_ARRANGE_R());
            if (null != UIGuild_Shop_Renewal.current)
              UIGuild_Shop_Renewal.current.Refresh();

            yield return RootScript.HandleLogicErrorWebService(output);

            break;
          }

        default:
          {
            yield return RootScript.HandleLogicErrorWebService(output);
            break;
          }
      }

      PanelRoot.Hide<UIPanel_SyncLoading>();
      yield break;
    }

    yield return RootScript.StartRootCoroutine(MailManager.instance.Coroutine_MailCheck(true, false, false));

    // 개인 기여도 감소
    GuildUserinfo guildUser = instance.FindGuildUser(Player_Info.instance.User_no);
    if (guildUser != null)
    {
      guildUser.loyalty = (uint)output.o_cur_loyalty;
    }

    // 남은 구입 횟수 감소
    ClanShopArrangeInfo arrange_info = instance.FindClanShopArrange(new KeyValuePair<string, int>(shop_type, shop_index));
    if (arrange_info != null)
    {
      // Remaining purchases for this arrangement come from the output.
      arrange_info.item_cnt = output.o_arrange_remain_cnt;
    }

    if (callback != null)
    {
      callback();
    }

    PanelRoot.Hide<UIPanel_SyncLoading>();
  }


  public IEnumerator Coroutine_P_CLAN_SHOP_BUY_PLAYCOIN_U(string shop_type, int shop_index)
  {
    PanelRoot.Show<UIPanel_SyncLoading>();
    WebServiceFacade<Clan> service = new WebServiceFacade<Clan>();
    service.Service.EShdValue = CryptoFacade._header;
    CoroutineExention.Coroutine<o_clan_shop_buy_playcoin_u> arEncrypt =
      CryptoFacade.EncryptCallServiceEx(service
        , service.Service.P_CLAN_SHOP_BUY_PLAYCOIN_U
        , service.Service.BeginSP_CALL_RAW
        , service.Service.EndSP_CALL_RAW
        , new i_clan_shop_buy_playcoin_u
        {
          i_user_no     = Player_Info.instance.User_no,
          i_clan_no     = MyGuildInfo.guild_no,
          i_shop_type   = shop_type,
          i_shop_index  = shop_index
        });

    yield return arEncrypt.coroutine;
    o_clan_shop_buy_playcoin_u output = arEncrypt.Value;

    if (output.o_result != (int)Result.SUCCESS)
    {
      switch((Result)output.o_result)
      {
        // On a quota refusal the arrangement is reread and the shop's item page 1 refreshed and
        // waited on before the error.
        case Result.NOT_ENOUGH_PLAYCOIN_QUOTA:
        {
          yield return RootScript.StartRootCoroutine(Coroutine_P_CLAN_SHOP_ARRANGE_R());
          if (null != UIGuild_Shop_Renewal.current)
          {
              yield return RootScript.StartRootCoroutine(UIGuild_Shop_Renewal.current.Coroutine_RefreshGuildShopItem(1)); 
          }

          yield return RootScript.HandleLogicErrorWebService(output);

          break;
        }
        default:
        {
          yield return RootScript.HandleLogicErrorWebService(output);
          break;
        }
      }

      PanelRoot.Hide<UIPanel_SyncLoading>();
      yield break;
    }

    // Syncs the mission play coin; this path updates loyalty but not the arrangement count.
    Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.Mission).SetServerSyncInfo(output.o_cur_play_coin, output.o_passed_sec);

    // 개인 기여도 감소
    GuildUserinfo guildUser = instance.FindGuildUser(Player_Info.instance.User_no);
    if (guildUser != null)
    {
      guildUser.loyalty = (uint)output.o_cur_loyalty;
    }

    PanelRoot.Hide<UIPanel_SyncLoading>();
  }

  public IEnumerator Coroutine_P_CLAN_SHOP_BUY_BUFF_C(string shop_type, int shop_index)
  {
    PanelRoot.Show<UIPanel_SyncLoading>();
    WebServiceFacade<Clan> service = new WebServiceFacade<Clan>();
    service.Service.EShdValue = CryptoFacade._header;
    CoroutineExention.Coroutine<o_clan_shop_buy_buff_c> arEncrypt =
      CryptoFacade.EncryptCallServiceEx(service
        , service.Service.P_CLAN_SHOP_BUY_BUFF_C
        , service.Service.BeginSP_CALL_RAW
        , service.Service.EndSP_CALL_RAW
        , new i_clan_shop_buy_buff_c
        {
          i_user_no = Player_Info.instance.User_no,
          i_clan_no = MyGuildInfo.guild_no,
          i_shop_type = shop_type,
          i_shop_index = shop_index
        });

    yield return arEncrypt.coroutine;
    o_clan_shop_buy_buff_c output = arEncrypt.Value;

    if (output.o_result != (int)Result.SUCCESS)
    {
      switch((Result)output.o_result)
      {
        case Result.NOT_ENOUGH_PLAYCOIN_QUOTA:
        {
          yield return RootScript.StartRootCoroutine(Coroutine_P_CLAN_SHOP_ARRANGE_R());
          if (null != UIGuild_Shop_Renewal.current)
          {
              UIGuild_Shop_Renewal.current.Refresh();
          }

          yield return RootScript.HandleLogicErrorWebService(output);

          break;
        }
        default:
        {
          yield return RootScript.HandleLogicErrorWebService(output);
          break;
        }
      }

      PanelRoot.Hide<UIPanel_SyncLoading>();
      yield break;
    }

    // Rereads ShopManager's period functions before the local updates.
    yield return RootScript.StartRootCoroutine(ShopManager.instance.Coroutine_ReadFuntion_Period());

    // 개인 기여도 감소
    GuildUserinfo guildUser = instance.FindGuildUser(Player_Info.instance.User_no);
    if (guildUser != null)
    {
      guildUser.loyalty = (uint)output.o_cur_loyalty;
    }
    ClanShopArrangeInfo arrange_info = instance.FindClanShopArrange(new KeyValuePair<string, int>(shop_type, shop_index));
    if (arrange_info != null)
    {
      // The remaining time is written into the arrangement's ClanShopArrange.
      arrange_info.ClanShopArrange.remain_sec = output.o_arrange_remain_sec;
    }
    PanelRoot.Hide<UIPanel_SyncLoading>();
  }
  #endregion

  //-------------------길마 위임 관련-------------------
  #region
  public bool IsMasterDormancy()
  {
    // False when no master is loaded or the player is the master.
    GuildUserinfo master = FindGuildMaster();
    if (master == null) return false;
    if (IsGuildMaster()) return false;

    // A sub-master checks master.IsDormancy with 14, any other member with 20.
    if (IsGuildSubMaster()) return master.IsDormancy(14);
    return master.IsDormancy(20);
  }
  #endregion

  //-------------------길드 이름 변경-------------------
  #region
  public IEnumerator Coroutine_GuildNameChange(string guildName, uint guildPoint)
  {
    // UISyncLoadingLocker spans the whole request and is released when the coroutine finishes or
    // stops.
    using (new UISyncLoadingLocker())
    {
      WebServiceFacade<Clan> service = new WebServiceFacade<Clan>();
      service.Service.EShdValue = CryptoFacade._header;
      CoroutineExention.Coroutine<o_clan_name_change> arEncrypt = CryptoFacade.EncryptCallServiceEx(service
        , service.Service.P_CLAN_NAME_CHANGE
        , service.Service.BeginSP_CALL_RAW
        , service.Service.EndSP_CALL_RAW
        , new i_clan_name_change
        {
          i_user_no = Player_Info.instance.User_no,
          i_clan_name = guildName,
          i_use_score = guildPoint
        });

      yield return arEncrypt.coroutine;
      o_clan_name_change output = arEncrypt.Value;

      if (output.o_result != (int)Result.SUCCESS)
      {
        switch ((Result)output.o_result)
        {
          // This case and the fallback both go to the general handler and leave the name
          // unchanged.
          case Result.NOT_ENOUGH_CREW_SCORE:
            {
              yield return RootScript.HandleLogicErrorWebService(output);
              yield break;
            }
        }

        yield return RootScript.HandleLogicErrorWebService(output);
        yield break;
      }

      // The guild score after paying for the rename comes from the output.
      m_MyGuildInfo.guild_Point = output.o_cur_clan_score;
      // The stored name is the new name that was sent with the request.
      m_MyGuildInfo.guild_name = guildName;

      if (PanelRoot.Contains<UIPanel_ChangeName>())
      {
        PanelRoot.Hide<UIPanel_ChangeName>();
      }

      // Half a second passes after the rename panel closes and before the confirmation shows.
      yield return new WaitForSeconds(0.5f);

      PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.Guild.ChangeName.ChangedMsg"));
    }
  }

  /// <summary>
  /// Sends the player's current nickname to the guild records; no local state changes.
  /// </summary>
  public IEnumerator Coroutine_P_CLANNER_NICKNAME_U()
  {
    using (new UISyncLoadingLocker())
    {
      WebServiceFacade<Clan> service = new WebServiceFacade<Clan>();
      service.Service.EShdValue = CryptoFacade._header;
      CoroutineExention.Coroutine<o_clanner_nickname_u> arEncrypt = CryptoFacade.EncryptCallServiceEx(service
        , service.Service.P_CLANNER_NICKNAME_U
        , service.Service.BeginSP_CALL_RAW
        , service.Service.EndSP_CALL_RAW
        , new i_clanner_nickname_u
        {
          i_user_no = Player_Info.instance.User_no,
          i_nickname = Player_Info.instance.NicName
        });

      yield return arEncrypt.coroutine;
      o_clanner_nickname_u output = arEncrypt.Value;

      if (output.o_result != (int)Result.SUCCESS)
      {
        switch ((Result)output.o_result)
        {
          case Result.NOT_EXISTS_CREW:
            {
              yield return RootScript.HandleLogicErrorWebService(output);
              yield break;
            }
        }

        yield return RootScript.HandleLogicErrorWebService(output);
        yield break;
      }
    }
  }
  #endregion

  //-------------------Variable-SubClass-------------------
  #region
  //pub_data:  json
  //a:char_no
  //b:index
  //c:lv
  //d:enchant_lv
  //e:transcend_Step
  //f~q:runie index
  //r : ultimate
  public class clanner_pub_data
  {
    /// <summary>
    /// JsonMapper serializes these public fields by name, so renaming one changes the JSON key
    /// written into i_public_data.
    /// </summary>
    public string a;
    public string b;
    public string c;
    public string d;
    public string e;
    public string f;
    public string g;
    public string h;
    public string i;
    public string j;
    public string k;
    public string l;
    public string m;
    public string n;
    public string o;
    public string p;
    public string q;
    public string r;
  };
#endregion

	#endregion
}
