/*
 * Keeps the client's ranking state for the boards named in eRankingType: the player's own rank and
 * percent, a top list and a friends list per board, and reward lists read from game tables.
 * Coroutines call the Ranking web service through WebServiceFacade, wait with
 * RootScript.WaitWebService, and parse each entry's pipe-delimited opt string into
 * UserRankingInfo_Total objects. GetRankingOpt writes the player's opt string in the same field
 * order that the parsers read. Friends lists are sorted with RankingComparer and renumbered
 * locally, while top lists keep the ranks the server sent. Two encrypted Game calls reset rank
 * points and claim period rewards, writing the results into Player_Info.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography;

using GameKernel;

/// <summary>
/// A plain class with no Unity base type, so every coroutine it owns is started through
/// RootScript.StartRootCoroutine rather than on itself.
/// </summary>
public class RankingManager  {

  /// <summary>
  /// Constructing registers the new object as the singleton, replacing any earlier one, and fills
  /// rankNames with the server board name for each eRankingType. Coroutine_GetMyRank,
  /// Coroutine_GetTopRank and Coroutine_GetMemberScore index this map directly, so a type with no
  /// entry would throw KeyNotFoundException at lookup.
  /// </summary>
  public RankingManager() {
		_instance = this;
		
		rankNames[eRankingType.Arena] = "battle_score";
		rankNames[eRankingType.Wave] = "wave_mission_score";
		rankNames[eRankingType.Tower] = "tower_score";
		rankNames[eRankingType.Monster] = "minor_battle_score";
        rankNames[eRankingType.PvpLeague] = "pvp_lg_score";
	}
	
	/// <summary>
	/// Only Arena is numbered explicitly (0); the rest follow as 1 to 4. Tower has a board name but
	/// no lists or rank fields in this class, and Coroutine_P_GAME_RECORD_RANKING_REWARD_C has no
	/// reward code for it, so a Tower claim ends before any request.
	/// </summary>
	public enum eRankingType
	{
		Arena = 0,
		Wave,
		Tower,
        Monster,
        PvpLeague
	}

    /// <summary>
    /// The player's rank and percent per board, written only by Coroutine_GetMyRank when the reply
    /// holds the player's own entry. Initialize zeros the Arena, Wave and PvpLeague values but
    /// leaves the Monster ones and myWaveClearMapIndex as they were.
    /// </summary>
    public int MyRank
    {
        get { return myRank; }
    }
    public double MyRankPercent
    {
        get { return myRankPercent; }
    }
    public int MyWaveRank
    {
        get { return myWaveRank; }
    }
    public double MyWaveRankPercent
    {
        get { return myWaveRankPercent; }
    }
    /// <summary>
    /// The wave clear map index, stage and time are copied out of myRankingInfo_Wave after its opt
    /// string is parsed, so with no opt string or an unknown opt version they hold what Reset left
    /// in that entry.
    /// </summary>
    public int MyWaveClearMapIndex
    {
        get { return myWaveClearMapIndex; }
    }
    public int MyWaveClearStage
    {
        get { return myWaveClearStage; }
    }
    public int MyWaveClearTime
    {
        get { return myWaveClearTime; }
    }
    public int MonsterRank
    {
        get { return monsterRank; }
    }
    public double MonsterRankPercent
    {
        get { return monsterRankPercent; }
    }
    public int MyPvpLeagueRank
    {
        get { return myPvpLeagueRank; }
    }
    public double MyPvpLeagueRankPercent
    {
        get { return myPvpLeagueRankPercent; }
    }
    /// <summary>
    /// Completion flags for polling callers: each is cleared when its coroutine starts and set true
    /// later on the path shown in that coroutine, so a false value after the coroutine ends means
    /// its data was not refreshed.
    /// </summary>
    public bool UpdateMyScore_OK
    {
        get { return updateMyScore_OK;}
    }
    public bool GetMyRank_OK
    {
        get { return getMyRank_OK; }
    }
    public bool GetTopRank_OK
    {
        get { return getTopRank_OK; }
    }
    public bool GetMemberScore_OK
    {
        get { return getMemberScore_OK; }
    }

    public bool UpdateFriendsRank_OK
    {
        get { return updateFriendsRank_OK; }
    }

    /// <summary>
    /// The player's own entries, rebuilt in place by Coroutine_GetMyRank; there is no such entry
    /// for Monster, which keeps only flat rank fields.
    /// </summary>
    public UserRankingInfo_Total MyRankingInfo_Arena
    {
        get { return myRankingInfo_Arena; }
    }

    public UserRankingInfo_Total MyRankingInfo_Wave
    {
        get { return myRankingInfo_Wave; }
    }
    public UserRankingInfo_Total MyRankingInfo_PvpLeague
    {
        get { return myRankingInfo_PvpLeague; }
    }


	/// <summary>
	/// Filled once in the constructor; the values are the server-side names of the boards and must
	/// match what the Ranking service expects.
	/// </summary>
	private Dictionary<eRankingType, string> rankNames = new Dictionary<eRankingType, string>();
	
	private int myRank;
    private double myRankPercent;
    private int myWaveRank;
    private double myWaveRankPercent;
    private int myWaveClearMapIndex;
    private int myWaveClearStage;
    private int myWaveClearTime;
    private int monsterRank;
    private double monsterRankPercent;
    private int myPvpLeagueRank;
    private double myPvpLeagueRankPercent;
    private bool updateMyScore_OK;
	private bool getMyRank_OK;
	private bool getTopRank_OK;
	private bool getMemberScore_OK;
	private bool updateFriendsRank_OK;
	
	
	/// <summary>
	/// The getter depends on the constructor's side effect: the object from new RankingManager() is
	/// discarded and _instance, which the constructor set, is returned.
	/// </summary>
	static RankingManager _instance;
	public static RankingManager instance
	{
		get {
			if (_instance == null) new RankingManager();
			return _instance;
		}
	}
	
	// 랭킹 점수 대상(타워, 웨이브)	
	int[] RANKING_POINT = new int[3] { 200000, 300000, 500000 };
	
	/// <summary>
	/// Sent as the first argument of every Ranking service call in this class: GetMyRank,
	/// GetTopRank and GetMemberScore.
	/// </summary>
	int ssn = 30;	//아레나
	
	/// <summary>
	/// Written as the first opt field by GetRankingOpt and used as the default version of every
	/// parsed entry until the opt string supplies its own. Wave uses 2, whose layout adds clear
	/// stage and time, so changing a value here changes both the format written and the entry
	/// defaults.
	/// </summary>
	int rankingArenaVersion = 1;
    int rankingWaveVersion = 2;
    int rankingMonsterVersion = 1;
    int rankingPvpLeagueVersion = 1;

	/// <summary>
	/// Created up front so the getters never return null before the first fetch;
	/// Coroutine_GetMyRank resets these objects rather than replacing them, so references obtained
	/// earlier see new values.
	/// </summary>
	UserRankingInfo_Total myRankingInfo_Arena = new UserRankingInfo_Total();
	UserRankingInfo_Total myRankingInfo_Wave = new UserRankingInfo_Total();
    UserRankingInfo_Total myRankingInfo_PvpLeague = new UserRankingInfo_Total();
    
    /// <summary>
    /// Per-board top lists are cleared and refilled by Coroutine_GetTopRank, friends lists by
    /// Coroutine_GetMemberScore. The getters below hand out these same list objects, so a caller
    /// keeping one sees it emptied as soon as a new fetch starts.
    /// </summary>
    List<UserRankingInfo_Total> m_ArenaRankingInfoTotalList = new List<UserRankingInfo_Total>();  // 전체명단
	List<UserRankingInfo_Total> m_ArenaRankingInfoFriendsList = new List<UserRankingInfo_Total>();
	/// <summary>
	/// Reward lists stay empty until the matching Create*RewardList method copies the records from
	/// its game table.
	/// </summary>
	List<Record_ArenaWeeklyReward> m_ArenaRankingRewardList = new List<Record_ArenaWeeklyReward>();  // 아레나 보상
	
	List<UserRankingInfo_Total> m_WaveRankingInfoTotalList = new List<UserRankingInfo_Total>();  // 전체명단
	List<UserRankingInfo_Total> m_WaveRankingInfoFriendsList = new List<UserRankingInfo_Total>();
	List<Record_WaveWeeklyReward> m_WaveRankingRewardList = new List<Record_WaveWeeklyReward>();  // 웨이브 보상
    List<Record_WaveCompleteReward> m_WaveCompleteRewardList = new List<Record_WaveCompleteReward>();  // 웨이브 전체 완료 보상
	
	List<UserRankingInfo_Total> m_MonsterRankingInfoTotalList = new List<UserRankingInfo_Total>();  // 전체명단
	List<UserRankingInfo_Total> m_MonsterRankingInfoFriendsList = new List<UserRankingInfo_Total>();
    public List<Record_MonsterWeeklyReward> m_MonsterRankingRewardList = new List<Record_MonsterWeeklyReward>();  // Monster 보상

    List<UserRankingInfo_Total> m_PvpLeagueRankingInfoTotalList = new List<UserRankingInfo_Total>();  // 전체명단
    List<UserRankingInfo_Total> m_PvpLeagueRankingInfoFriendsList = new List<UserRankingInfo_Total>();
    List<Record_ArenaNetLeagueMonthReward> m_PvpLeagueRankingRewardList = new List<Record_ArenaNetLeagueMonthReward>();  // 랭킹배틀 보상

    public List<UserRankingInfo_Total> ArenaRankingInfoTotalList
    {
        get { return m_ArenaRankingInfoTotalList; }
    }

    public List<UserRankingInfo_Total> ArenaRankingInfoFriendsList
    {
        get { return m_ArenaRankingInfoFriendsList; }
    }

    public List<Record_ArenaWeeklyReward> ArenaRankingRewardList
    {
        get { return m_ArenaRankingRewardList; }
    }

    public List<UserRankingInfo_Total> WaveRankingInfoTotalList
    {
        get { return m_WaveRankingInfoTotalList; }
    }

    public List<UserRankingInfo_Total> WaveRankingInfoFriendsList
    {
        get { return m_WaveRankingInfoFriendsList; }
    }

    public List<Record_WaveWeeklyReward> WaveRankingRewardList
    {
        get { return m_WaveRankingRewardList; }
    }

    public List<Record_WaveCompleteReward> WaveCompleteRewardList
    {
        get { return m_WaveCompleteRewardList; }
    }
	
    public List<UserRankingInfo_Total> MonsterRankingInfoTotalList
    {
        get { return m_MonsterRankingInfoTotalList; }
    }

    public List<UserRankingInfo_Total> MonsterRankingInfoFriendsList
    {
        get { return m_MonsterRankingInfoFriendsList; }
    }

    public List<Record_MonsterWeeklyReward> MonsterRankingRewardList
    {
        get { return m_MonsterRankingRewardList; }
    }
    public List<UserRankingInfo_Total> PvpLeagueRankingInfoTotalList
    {
        get { return m_PvpLeagueRankingInfoTotalList; }
    }
    public List<UserRankingInfo_Total> PvpLeagueRankingInfoFriendsList
    {
        get { return m_PvpLeagueRankingInfoFriendsList; }
    }

    public List<Record_ArenaNetLeagueMonthReward> PvpLeagueRankingRewardList
    {
        get { return m_PvpLeagueRankingRewardList; }
    }

	
	// Method
	// 랭킹 관리자의 초기화
    public bool Initialize()
	{
        // Clears the top and friends lists of Arena, Wave, Monster and PvpLeague and zeros the
        // listed rank fields; reward lists and the myRankingInfo objects are kept. Returns true on
        // every call.
        m_ArenaRankingInfoTotalList.Clear();
		m_ArenaRankingInfoFriendsList.Clear();
		
		m_WaveRankingInfoTotalList.Clear();
		m_WaveRankingInfoFriendsList.Clear();
		
		m_MonsterRankingInfoTotalList.Clear();
		m_MonsterRankingInfoFriendsList.Clear();

        m_PvpLeagueRankingInfoTotalList.Clear();
        m_PvpLeagueRankingInfoFriendsList.Clear();
		
		myRank = 0;
		myRankPercent = 0;
		
		myWaveRank = 0;
        myWaveRankPercent = 0;
		myWaveClearTime = 0;
		myWaveClearStage = 0;
        myPvpLeagueRank = 0;
        myPvpLeagueRankPercent = 0;

        return true;
	}
	
	public void RefreshTotalRanking()
	{
        // Starts the refresh on RootScript and returns at once; a caller that must wait for the
        // data should yield on Coroutine_RefreshTotalRanking instead.
        RootScript.StartRootCoroutine(Coroutine_RefreshTotalRanking());
	}

    public IEnumerator Coroutine_RefreshTotalRanking()
    {
        // Each yield waits for its nested coroutine to finish, so requests run one after another.
        // Arena and Wave use weekly boards and PvpLeague the monthly one, each with a top 50;
        // Monster and Tower are not refreshed here. A failed step shows its notice and ends
        // normally, so the later steps still run.
        yield return RootScript.StartRootCoroutine(Coroutine_GetTopRank(eRankingType.Arena, 50, RankPeriod.WEEK));
        yield return RootScript.StartRootCoroutine(Coroutine_GetMemberScore(eRankingType.Arena, RankPeriod.WEEK));

        yield return RootScript.StartRootCoroutine(Coroutine_GetTopRank(eRankingType.Wave, 50, RankPeriod.WEEK));
        yield return RootScript.StartRootCoroutine(Coroutine_GetMemberScore(eRankingType.Wave, RankPeriod.WEEK));

        yield return RootScript.StartRootCoroutine(Coroutine_GetTopRank(eRankingType.PvpLeague, 50, RankPeriod.MONTH));
        yield return RootScript.StartRootCoroutine(Coroutine_GetMemberScore(eRankingType.PvpLeague, RankPeriod.MONTH));
    }

    public void Release()
	{
		// Only the arena top list is cleared here; friends lists and the other boards keep their
		// contents.
		RemoveArenaAllUserRankingInfo();
	}
	
	public void Update()
	{
		
	}
	
	// 로컬에서 웨이브 게임 승리시 획득할 랭킹 포인트 반환 함수
	public GameKernel.SecureInt GetTakeWaveRankPoint(GameKernel.SecureInt i_clearedStage, GameKernel.SecureFloat i_clearTime)
	{
		// 정해진 RankPeriod 기간 순위 등록은 시간제한 게임에만 적용한다.
        if ((int)WaveManager.instance.QuickStart != 0)
		{
			// Any non-zero QuickStart value earns no wave ranking points.
			return 0;
		}

		// Rounds the clear time to one decimal by formatting with F1 and parsing back with the
		// same current culture, so the penalty below is counted in whole tenths: 45.47 becomes
		// "45.5" and then 45.5.
		string s = string.Format("{0:F1}", i_clearTime);
        float f = (float)Convert.ToDouble(s);
       
		// Points are the cleared stage times RANKING_POINT[0] minus the time in tenths of a
		// second, so one more stage outweighs any time below 20000 seconds. Example: stage 3 in
		// 45.5 s gives 3 * 200000 - 455 = 599545.
		int i = i_clearedStage * RANKING_POINT[0] - (int)((f * 10.0f));

		return i;
	}
	
	// 서버에서 대전 게임 승리시 획득할 랭킹 포인트 반환 함수
	public int GetTakeRankPoint(bool i_win, bool i_upper)
	{
		// Fixed point table: a win gives 24 when i_upper is true and 20 otherwise; a loss gives
		// -12 when i_upper is true and -15 otherwise.
		if (i_win)
		{
			if (i_upper) return 24;
			else return 20;
		}
		else
		{
			if (i_upper) return -12;
			else return -15;
		}
	}
	
	// 서버에서 대전 게임 승리시 획득할 명예 포인트 반환 함수 (연승 포인트 추가 포함)
	public int GetTakeHonorPoint(int i_successiveCount, out int o_honorPoint, out int o_addhonorPoint)
	{
		// 기본 획득 포인트
		o_honorPoint = 30;

        // 추가 획득 포인트
		o_addhonorPoint = 0;

		// Walks Table_Arena_Reward in enumeration order, keeping the HonorPoint of each record
		// whose Successive is at or below i_successiveCount and stopping at the first one above
		// it; this picks the highest reached tier only when records enumerate in ascending
		// Successive. Example: tiers 3 giving 10 and 5 giving 20 with a count of 4 give a bonus of
		// 10, total 40. Records of another type are skipped.
		Record_ArenaReward record = null;
		
		// The table must already be loaded in GameDatabase, since its Values are enumerated
		// without a null check.
		TableBase tableData = GameDatabase.FindTable("Table_Arena_Reward");
		foreach (IRecord rec in tableData.Values)
		{
			record = rec as Record_ArenaReward;
			if (record != null)
			{
				if (i_successiveCount >= record.Successive)
				{
					o_addhonorPoint = record.HonorPoint;
				}
				else break;
			}
		}
		
		// The result is the base 30 plus the tier bonus; both parts are also returned separately
		// through the out parameters.
		int i = o_honorPoint + o_addhonorPoint;
		return i;
	}
	
    // 괴물전 서버에서 대전 게임 승리시 획득할 명예 포인트 반환 함수 (연승 포인트 추가 포함) 
    public int GetTakeMonsterHonorPoint(int i_successiveCount, out int o_honorPoint, out int o_addhonorPoint)
    {
        // 기본 획득 포인트
        o_honorPoint = 30;

        // 추가 획득 포인트
        o_addhonorPoint = 0;

        // Same tier walk as GetTakeHonorPoint, over Table_Monster_Arena_Reward, with the same base
        // of 30 and the same ascending-order requirement.
        Record_MonsterArenaReward record = null;

		TableBase tableData = GameDatabase.FindTable("Table_Monster_Arena_Reward");
        foreach (IRecord rec in tableData.Values)
        {
            record = rec as Record_MonsterArenaReward;
            if (record != null)
            {
                if (i_successiveCount >= record.Successive)
                {
                    o_addhonorPoint = record.HonorPoint;
                }
                else break;
            }
        }

        int i = o_honorPoint + o_addhonorPoint;
        return i;
    }
	
	
	// 아레나 랭킹정보 관리
	private void InsertArenaUserRankingInfo(UserRankingInfo_Total i_userRankingInfo_Total)
	{
		// Null entries are ignored, and an entry already present as judged by List.Contains is not
		// added again.
		if (i_userRankingInfo_Total != null)
		{
			if (!m_ArenaRankingInfoTotalList.Contains(i_userRankingInfo_Total))
			{
				m_ArenaRankingInfoTotalList.Add(i_userRankingInfo_Total);
			}
		}
	}

    private void RemoveArenaUserRankingInfo(UserRankingInfo_Total i_userRankingInfo_Total)
	{
		if (i_userRankingInfo_Total != null)
		{
			if (m_ArenaRankingInfoTotalList.Contains(i_userRankingInfo_Total))
			{
				m_ArenaRankingInfoTotalList.Remove(i_userRankingInfo_Total);
			}
		}
	}
	
	/// <summary>
	/// Called by Release; empties only the arena top list.
	/// </summary>
	public void RemoveArenaAllUserRankingInfo()
	{
		m_ArenaRankingInfoTotalList.Clear();
	}
	
	// 전투 점수정보 설정(아레나)
	public IEnumerator Coroutine_UpdateArenaMyFriendsRankingInfo()
	{
		// Nothing to update when the friends list was never fetched or was cleared.
		if(m_ArenaRankingInfoFriendsList.Count==0) yield break;
		
		// Writes the local Arena_rank_point and the percent from the last Coroutine_GetMyRank into
		// the player's own entry, so a score changed since the last member fetch is shown without
		// a new request; the loop stops at the first match.
		foreach(UserRankingInfo_Total item in m_ArenaRankingInfoFriendsList)
		{
			if(Player_Info.instance.User_no==item.user_no)
			{
				item.user_RankingPoint = (int)Player_Info.instance.Arena_rank_point;
				item.user_RP = myRankPercent;
				break;
			}
		}

        // Re-sorts with RankingComparer and renumbers from 1 in list order so the player's
        // possibly changed score moves to its new place; List.Sort is not stable, so entries the
        // comparer treats as equal may swap.
        m_ArenaRankingInfoFriendsList.Sort(new RankingComparer());

		int i = 1;
		foreach(UserRankingInfo_Total item in m_ArenaRankingInfoFriendsList)
		{
			item.user_Ranking = i;
			++i;
		}
	}
	
	// 아레나 친구랭킹정보 관리
	private void InsertArenaFriendsRankingInfo(UserRankingInfo_Total i_userRankingInfo_Total)
	{
		if (i_userRankingInfo_Total != null)
		{
			if (!m_ArenaRankingInfoTotalList.Contains(i_userRankingInfo_Total))
			{
				m_ArenaRankingInfoFriendsList.Add(i_userRankingInfo_Total);
			}
		}
	}

    private void RemoveArenaFriendsRankingInfo(UserRankingInfo_Total i_userRankingInfo_Total)
	{
		if (i_userRankingInfo_Total != null)
		{
			if (m_ArenaRankingInfoTotalList.Contains(i_userRankingInfo_Total))
			{
				m_ArenaRankingInfoTotalList.Remove(i_userRankingInfo_Total);
			}
		}
	}
	
	public void RemoveArenaAllFriendsRankingInfo()
	{
		m_ArenaRankingInfoFriendsList.Clear();
	}
	
	/// <summary>
	/// Same add-if-absent rule as the arena insert, for the wave top list.
	/// </summary>
	private void InsertWaveUserRankingInfo(UserRankingInfo_Total i_userRankingInfo_Total)
	{
		if (i_userRankingInfo_Total != null)
		{
			if (!m_WaveRankingInfoTotalList.Contains(i_userRankingInfo_Total))
			{
				m_WaveRankingInfoTotalList.Add(i_userRankingInfo_Total);
			}
		}
	}

    private void RemoveWaveUserRankingInfo(UserRankingInfo_Total i_userRankingInfo_Total)
	{
		if (i_userRankingInfo_Total != null)
		{
			if (m_WaveRankingInfoTotalList.Contains(i_userRankingInfo_Total))
			{
				m_WaveRankingInfoTotalList.Remove(i_userRankingInfo_Total);
			}
		}
	}
	
	public void RemoveWaveAllUserRankingInfo()
	{
		m_WaveRankingInfoTotalList.Clear();
	}

	// 전투 점수정보 설정(웨이브)
	public IEnumerator Coroutine_UpdateWaveMyFriendsRankingInfo()
	{
		// Skipped when no wave friends were fetched.
		if(m_WaveRankingInfoFriendsList.Count==0) yield break;
		
		foreach(UserRankingInfo_Total item in m_WaveRankingInfoFriendsList)
		{
			if(Player_Info.instance.User_no==item.user_no)
			{
				item.user_RankingPoint = (int)Player_Info.instance.Wave_rank_point;
				// The wave entry takes the wave percent field, myWaveRankPercent.
				item.user_RP = myWaveRankPercent;

				// Besides points, the player's entry takes clear stage and time from the values
				// Coroutine_GetMyRank copied out of the player's own opt string.
				item.clearStage = myWaveClearStage;
				item.clearTime = myWaveClearTime;

				break;
			}
		}
		
		// Same sort and renumbering from 1 as the arena friends list.
		m_WaveRankingInfoFriendsList.Sort(new RankingComparer());

		int i = 1;
		foreach(UserRankingInfo_Total item in m_WaveRankingInfoFriendsList)
		{
			item.user_Ranking = i;
			++i;
		}
	}
	
	// 웨이브 친구랭킹정보 관리
	private void InsertWaveFriendsRankingInfo(UserRankingInfo_Total i_userRankingInfo_Total)
	{
		// Null and already-contained entries are ignored; otherwise the entry joins the wave
		// friends list.
		if (i_userRankingInfo_Total != null)
		{
			if (!m_WaveRankingInfoFriendsList.Contains(i_userRankingInfo_Total))
			{
				m_WaveRankingInfoFriendsList.Add(i_userRankingInfo_Total);
			}
		}
	}

    private void RemoveWaveFriendsRankingInfo(UserRankingInfo_Total i_userRankingInfo_Total)
	{
		if (i_userRankingInfo_Total != null)
		{
			if (m_WaveRankingInfoFriendsList.Contains(i_userRankingInfo_Total))
			{
				m_WaveRankingInfoFriendsList.Remove(i_userRankingInfo_Total);
			}
		}
	}
	
	public void RemoveWaveAllFriendsRankingInfo()
	{
		m_WaveRankingInfoFriendsList.Clear();
	}
	
	
	// 괴물전 랭킹정보 관리
	private void InsertMonsterUserRankingInfo(UserRankingInfo_Total i_userRankingInfo_Total)
	{
		// Same add-if-absent rule, for the monster top list.
		if (i_userRankingInfo_Total != null)
		{
			if (!m_MonsterRankingInfoTotalList.Contains(i_userRankingInfo_Total))
			{
				m_MonsterRankingInfoTotalList.Add(i_userRankingInfo_Total);
			}
		}
	}

    private void RemoveMonsterUserRankingInfo(UserRankingInfo_Total i_userRankingInfo_Total)
	{
		if (i_userRankingInfo_Total != null)
		{
			if (m_MonsterRankingInfoTotalList.Contains(i_userRankingInfo_Total))
			{
				m_MonsterRankingInfoTotalList.Remove(i_userRankingInfo_Total);
			}
		}
	}

	public void RemoveMonsterAllUserRankingInfo()
	{
		m_MonsterRankingInfoTotalList.Clear();
	}

	// 전투 점수정보 설정(괴물전)
	public IEnumerator Coroutine_UpdateMonsterMyFriendsRankingInfo()
	{
		// Skipped when no monster friends were fetched.
		if(m_MonsterRankingInfoFriendsList.Count==0) yield break;
		
		// This loop has no break, so every entry carrying the player's user_no receives the local
		// Monster_rank_point and monsterRankPercent.
		foreach(UserRankingInfo_Total item in m_MonsterRankingInfoFriendsList)
		{
			if(Player_Info.instance.User_no==item.user_no)
			{
				item.user_RankingPoint = (int)Player_Info.instance.Monster_rank_point;
				item.user_RP = monsterRankPercent;
			}
		}
		
		// Same sort and renumbering from 1 as the other friends lists.
		m_MonsterRankingInfoFriendsList.Sort(new RankingComparer());

		int i = 1;
		foreach(UserRankingInfo_Total item in m_MonsterRankingInfoFriendsList)
		{
			item.user_Ranking = i;
			++i;
		}
	}
	
	// 괴물전 친구랭킹정보 관리
	private void InsertMonsterFriendsRankingInfo(UserRankingInfo_Total i_userRankingInfo_Total)
	{
		if (i_userRankingInfo_Total != null)
		{
			if (!m_MonsterRankingInfoFriendsList.Contains(i_userRankingInfo_Total))
			{
				m_MonsterRankingInfoFriendsList.Add(i_userRankingInfo_Total);
			}
		}
	}

    private void RemoveMonsterFriendsRankingInfo(UserRankingInfo_Total i_userRankingInfo_Total)
	{
		if (i_userRankingInfo_Total != null)
		{
			if (m_MonsterRankingInfoFriendsList.Contains(i_userRankingInfo_Total))
			{
				m_MonsterRankingInfoFriendsList.Remove(i_userRankingInfo_Total);
			}
		}
	}
	
	public void RemoveMonsterAllFriendsRankingInfo()
	{
		m_MonsterRankingInfoFriendsList.Clear();
	}

    // 랭킹배틀 랭킹정보 관리
    private void InsertPvpLeagueUserRankingInfo(UserRankingInfo_Total i_userRankingInfo_Total)
    {
        // Same add-if-absent rule, for the PvpLeague top list.
        if (i_userRankingInfo_Total != null)
        {
            if (!m_PvpLeagueRankingInfoTotalList.Contains(i_userRankingInfo_Total))
            {
                m_PvpLeagueRankingInfoTotalList.Add(i_userRankingInfo_Total);
            }
        }
    }

    private void RemovePvpLeagueUserRankingInfo(UserRankingInfo_Total i_userRankingInfo_Total)
    {
        if (i_userRankingInfo_Total != null)
        {
            if (m_PvpLeagueRankingInfoTotalList.Contains(i_userRankingInfo_Total))
            {
                m_PvpLeagueRankingInfoTotalList.Remove(i_userRankingInfo_Total);
            }
        }
    }

    public void RemovePvpLeagueAllUserRankingInfo()
    {
        m_PvpLeagueRankingInfoTotalList.Clear();
    }

    // 랭킹배틀 점수정보 설정
    public IEnumerator Coroutine_UpdatePvpLeagueMyFriendsRankingInfo()
    {
        // Skipped when no PvpLeague friends were fetched.
        if (m_PvpLeagueRankingInfoFriendsList.Count == 0) yield break;

        foreach (UserRankingInfo_Total item in m_PvpLeagueRankingInfoFriendsList)
        {
            if (Player_Info.instance.User_no == item.user_no)
            {
                // Takes the local Pvp_League_Rank_Point and the monthly percent set by the
                // PvpLeague branch of Coroutine_GetMyRank.
                item.user_RankingPoint = (int)Player_Info.instance.Pvp_League_Rank_Point;
                item.user_RP = myPvpLeagueRankPercent;
                break;
            }
        }

        // Same sort and renumbering from 1 as the other friends lists.
        m_PvpLeagueRankingInfoFriendsList.Sort(new RankingComparer());

        int i = 1;
        foreach (UserRankingInfo_Total item in m_PvpLeagueRankingInfoFriendsList)
        {
            item.user_Ranking = i;
            ++i;
        }
    }

    // 랭킹배틀 친구랭킹정보 관리
    private void InsertPvpLeagueFriendsRankingInfo(UserRankingInfo_Total i_userRankingInfo_Total)
    {
        if (i_userRankingInfo_Total != null)
        {
            if (!m_PvpLeagueRankingInfoFriendsList.Contains(i_userRankingInfo_Total))
            {
                m_PvpLeagueRankingInfoFriendsList.Add(i_userRankingInfo_Total);
            }
        }
    }

    private void RemovePvpLeagueFriendsRankingInfo(UserRankingInfo_Total i_userRankingInfo_Total)
    {
        if (i_userRankingInfo_Total != null)
        {
            if (m_PvpLeagueRankingInfoFriendsList.Contains(i_userRankingInfo_Total))
            {
                m_PvpLeagueRankingInfoFriendsList.Remove(i_userRankingInfo_Total);
            }
        }
    }

    public void RemovePvpLeagueAllFriendsRankingInfo()
    {
        m_PvpLeagueRankingInfoFriendsList.Clear();
    }

    // 친구 랭킹 갱신
    public IEnumerator Coroutine_UpdateFriendsRankingInfo(eRankingType i_eType)
    {
        // Cleared first and set true once the three steps of a handled board have run, whether or
        // not each fetch succeeded, since each step reports only through its own flag. Monster and
        // Tower match no branch and leave it false.
        updateFriendsRank_OK = false;

        if (i_eType == eRankingType.Arena)
		{
			// Friend entries are fetched only when the list is empty; later calls keep the cached
			// entries and refresh only the player's rank and entry. GetMyRank must finish before
			// the update step, which copies the percent and rank point that GetMyRank has just
			// stored.
			if(m_ArenaRankingInfoFriendsList.Count == 0)
			{
                yield return RootScript.StartRootCoroutine(Coroutine_GetMemberScore(i_eType, RankPeriod.WEEK));
			}
            yield return RootScript.StartRootCoroutine(Coroutine_GetMyRank(i_eType, RankPeriod.WEEK));
            yield return RootScript.StartRootCoroutine(Coroutine_UpdateArenaMyFriendsRankingInfo());

            updateFriendsRank_OK = true;
		}
		else if (i_eType == eRankingType.Wave)
		{
			// Same three steps for Wave on the weekly board; the update step also copies the clear
			// stage and time that GetMyRank parsed.
			if(m_WaveRankingInfoFriendsList.Count == 0)
			{
                yield return RootScript.StartRootCoroutine(Coroutine_GetMemberScore(i_eType, RankPeriod.WEEK));
			}
            yield return RootScript.StartRootCoroutine(Coroutine_GetMyRank(i_eType, RankPeriod.WEEK));
            yield return RootScript.StartRootCoroutine(Coroutine_UpdateWaveMyFriendsRankingInfo());

            updateFriendsRank_OK = true;
		}
        else if (i_eType == eRankingType.PvpLeague)
        {
            // PvpLeague uses the monthly period for both the member fetch and the player's own
            // rank.
            if (m_PvpLeagueRankingInfoFriendsList.Count == 0)
            {
                yield return RootScript.StartRootCoroutine(Coroutine_GetMemberScore(i_eType, RankPeriod.MONTH));
            }
            yield return RootScript.StartRootCoroutine(Coroutine_GetMyRank(i_eType, RankPeriod.MONTH));
            yield return RootScript.StartRootCoroutine(Coroutine_UpdatePvpLeagueMyFriendsRankingInfo());

            updateFriendsRank_OK = true;
        }
	}
	
	// 자랑하기를 할 친구 찾기
	public long FindToBoastUser_no(eRankingType i_eType)
	{
		// Returns the user_no of the entry right after the player's entry in the friends list; 0
		// when the player is absent, is last, or that next entry has 0 points. Any type other than
		// Arena reads the wave friends list. Example: [A, player, B with 500 points, C] gives B's
		// user_no.
		bool findMe = false;
		
		if(i_eType == eRankingType.Arena)
		{
			foreach(UserRankingInfo_Total item in m_ArenaRankingInfoFriendsList)
			{
				if(findMe==false &&
					Player_Info.instance.User_no == item.user_no)
				{
					findMe = true;
				}
				else if(findMe==true)
				{
					// 자랑할 친구가 없다면 초기쿼리에 적용했던 명령인 "NOT IN”을 따라 무조건 같은 조건의 결과가 Return됨
					if(item.user_RankingPoint==0)
						return 0;
					
					return item.user_no;
				}
			}
		}
		else
		{
			foreach(UserRankingInfo_Total item in m_WaveRankingInfoFriendsList)
			{
				if(findMe==false &&
					Player_Info.instance.User_no == item.user_no)
				{
					findMe = true;
				}
				else if(findMe==true)
				{
					// 자랑할 친구가 없다면 초기쿼리에 적용했던 명령인 "NOT IN”을 따라 무조건 같은 조건의 결과가 Return됨
					if(item.user_RankingPoint==0)
						return 0;
					
					return item.user_no;
				}
			}
		}
		
		return 0;
	}


    public string GetRankingOpt(eRankingType i_eType, int i_clearedStage = 0, int i_clearTime = 0, int i_MapIndex = 0, HeroInfo i_heroInfo = null)
    {
        // Picks the opt version the readers in this class expect for the board: Arena, Monster and
        // PvpLeague have their own fields, and every other type, Tower included, uses the wave
        // version.
        int rankingVersion = 0;
        if (i_eType == eRankingType.Arena)      rankingVersion = rankingArenaVersion;
        else if (i_eType == eRankingType.Monster) rankingVersion = rankingMonsterVersion;
        else if (i_eType == eRankingType.PvpLeague) rankingVersion = rankingPvpLeagueVersion;
        else                                    rankingVersion = rankingWaveVersion;

        // Monster always uses the leader of the monster party and ignores i_heroInfo; other boards
        // take the given hero first, then the leader of the current party group.
        HeroInfo leader = null;
        if (i_eType == eRankingType.Monster)
        {
            leader = Player_Info.instance.FindParty(Player_Info.ePartyGroup.eGroup_Monster, Player_Info.ePartySlot.eLeader);
        }
        else if (i_heroInfo != null)
        {
            leader = i_heroInfo;
        }
        else
        {
            leader = Player_Info.instance.FindParty(Player_Info.instance.CurrentPartyGroup, Player_Info.ePartySlot.eLeader);
        }

        string rankingOpt = string.Empty;
        // Version 3 writes a seventh field, the map index; any other version writes six. The
        // parsers read the same positions: 0 version, 1 hero index, 2 level, 3 name, 4 stage, 5
        // time, 6 map index. Example for version 2 with leader index 101, level 20, name Hero,
        // stage 12 and time 345: "2|101|20|Hero|12|345".
        if (rankingVersion == 3)
        {
            // With no leader the hero index is written as 0 instead of being left out, so the
            // later fields keep their positions.
            if (leader == null)
                return string.Format("{0}|{1}|{2}|{3}|{4}|{5}|{6}", rankingVersion, 0, Player_Info.instance.Lv, Player_Info.instance.NicName, i_clearedStage, i_clearTime, i_MapIndex);

            rankingOpt = string.Format("{0}|{1}|{2}|{3}|{4}|{5}|{6}", rankingVersion, leader.index, Player_Info.instance.Lv, Player_Info.instance.NicName, i_clearedStage, i_clearTime, i_MapIndex);
        }
        else
        {
            if (leader == null)
                return string.Format("{0}|{1}|{2}|{3}|{4}|{5}", rankingVersion, 0, Player_Info.instance.Lv, Player_Info.instance.NicName, i_clearedStage, i_clearTime);

            rankingOpt = string.Format("{0}|{1}|{2}|{3}|{4}|{5}", rankingVersion, leader.index, Player_Info.instance.Lv, Player_Info.instance.NicName, i_clearedStage, i_clearTime);
        }
        return rankingOpt;
    }

    // 내 랭킹 점수를 조회하는 함수 (가입 랭킹 업데이트)
    public IEnumerator Coroutine_GetMyRank(eRankingType i_eType, RankPeriod rankPeriod = RankPeriod.WEEK)
    {
		// Cleared before the request and set only when the reply holds this user's entry, so a
		// successful reply that omits the player also leaves it false.
		getMyRank_OK = false;

        string rankName = rankNames[i_eType];

        WebServiceFacade<Ranking> webFacade = new WebServiceFacade<Ranking>();
        // The request carries ssn, the board name from rankNames, the period and the player's user
        // number.
        IAsyncResult ar = webFacade.Service.BeginGetMyRank(ssn, rankName, rankPeriod, Player_Info.instance.User_no, 1, 0, null, null);
        // The wait sits before the try block because C# does not allow yield return inside a try
        // that has a catch; EndGetMyRank and all parsing then run inside the try.
        yield return RootScript.WaitWebService(ar);
        try
		{
            RankInfoResult output = webFacade.Service.EndGetMyRank(ar);
            // A zero Code is the only success; any other value is logged, the flag stays false and
            // the cached values are kept.
            if (output.Code == 0)
			{
                // Only the entry whose userIdx equals the player's number is used, and the loop
                // ends right after it.
                foreach (RankInfo rankInfo in output.Data)
				{
                    if (rankInfo.userIdx == Player_Info.instance.User_no)
					{
						if (i_eType == eRankingType.Arena)
						{
							myRank = (int)rankInfo.rank;
							myRankPercent = rankInfo.rp;

							// The server score replaces the local Arena_rank_point, so any local
							// change made since the last fetch is overwritten here.
							Player_Info.instance.Arena_rank_point = (int)rankInfo.score;
							
							if(myRankingInfo_Arena == null)
								myRankingInfo_Arena = new UserRankingInfo_Total();

                            // Reset and refill keep the same object, so references taken through
                            // MyRankingInfo_Arena stay current.
                            myRankingInfo_Arena.Reset();
							myRankingInfo_Arena.IsWave = false;
							myRankingInfo_Arena.IsMonster = false;
                            myRankingInfo_Arena.IsPvpLeague = false;
							myRankingInfo_Arena.version = rankingArenaVersion;
                            myRankingInfo_Arena.user_no = rankInfo.userIdx;
                            myRankingInfo_Arena.user_Ranking = myRank;
                            myRankingInfo_Arena.user_RankingPoint = Player_Info.instance.Arena_rank_point;

                            // The opt string is optional: if it is empty or its first field is not
                            // an integer, the entry keeps rankingArenaVersion and what Reset left
                            // for hero, level and name. Each later field is read only when
                            // present; a present field that is not an integer becomes 0, and a
                            // missing one keeps its reset value.
                            if (string.IsNullOrEmpty(rankInfo.opt) == false)
                            {
                                string[] args = rankInfo.opt.Split('|');
                                int optVersion = 0;
                                if (int.TryParse(args[0], out optVersion))
                                {
                                    myRankingInfo_Arena.version = Convert.ToInt32(args[0]);
                                    if (args.Length > 1 &&  false == int.TryParse(args[1], out myRankingInfo_Arena.user_HeroIndex))  myRankingInfo_Arena.user_HeroIndex = 0;
                                    if (args.Length > 2 && false == int.TryParse(args[2], out myRankingInfo_Arena.user_lv))          myRankingInfo_Arena.user_lv = 0;
                                    if (args.Length > 3)                                                                              myRankingInfo_Arena.user_name = args[3];
                                }
                            }
						}
						else if (i_eType == eRankingType.Wave)
						{
							myWaveRank = (int)rankInfo.rank;
							myWaveRankPercent = rankInfo.rp;

							Player_Info.instance.Wave_rank_point = (int)rankInfo.score;
							
							if(myRankingInfo_Wave == null)
								myRankingInfo_Wave = new UserRankingInfo_Total();
							
							myRankingInfo_Wave.Reset();
							myRankingInfo_Wave.IsWave = true;
							myRankingInfo_Wave.IsMonster = false;
                            myRankingInfo_Arena.IsPvpLeague = false;
                            myRankingInfo_Wave.version = rankingWaveVersion;
							myRankingInfo_Wave.user_no = rankInfo.userIdx;
							myRankingInfo_Wave.user_Ranking = myWaveRank;
                            myRankingInfo_Wave.user_RankingPoint = Player_Info.instance.Wave_rank_point;

                            // Wave opt strings are read by their first field: 1 fills four fields,
                            // 2 adds clear stage and time, 3 adds the map index. Any other numeric
                            // version leaves the entry as set above, including version
                            // rankingWaveVersion.
                            if (string.IsNullOrEmpty(rankInfo.opt) == false)
                            {
                                string[] args = rankInfo.opt.Split('|');
                                int optVersion = 0;
                                if (int.TryParse(args[0], out optVersion))
                                {
                                    if (optVersion == 1)
                                    {
                                        myRankingInfo_Wave.version = Convert.ToInt32(args[0]);
                                        if (args.Length > 1 && false == int.TryParse(args[1], out myRankingInfo_Wave.user_HeroIndex)) myRankingInfo_Wave.user_HeroIndex = 0;
                                        if (args.Length > 2 && false == int.TryParse(args[2], out myRankingInfo_Wave.user_lv)) myRankingInfo_Wave.user_lv = 0;
                                        if (args.Length > 3) myRankingInfo_Wave.user_name = args[3];
                                    }
                                    else if (optVersion == 2)
                                    {
                                        myRankingInfo_Wave.version = Convert.ToInt32(args[0]);
                                        if (args.Length > 1 && false == int.TryParse(args[1], out myRankingInfo_Wave.user_HeroIndex)) myRankingInfo_Wave.user_HeroIndex = 0;
                                        if (args.Length > 2 && false == int.TryParse(args[2], out myRankingInfo_Wave.user_lv)) myRankingInfo_Wave.user_lv = 0;
                                        if (args.Length > 3) myRankingInfo_Wave.user_name = args[3];
                                        if (args.Length > 4 && false == int.TryParse(args[4], out myRankingInfo_Wave.clearStage)) myRankingInfo_Wave.clearStage = 0;
                                        if (args.Length > 5 && false == int.TryParse(args[5], out myRankingInfo_Wave.clearTime)) myRankingInfo_Wave.clearTime = 0;
                                    }
                                    else if (optVersion == 3)
                                    {
                                        myRankingInfo_Wave.version = Convert.ToInt32(args[0]);
                                        if (args.Length > 1 && false == int.TryParse(args[1], out myRankingInfo_Wave.user_HeroIndex)) myRankingInfo_Wave.user_HeroIndex = 0;
                                        if (args.Length > 2 && false == int.TryParse(args[2], out myRankingInfo_Wave.user_lv)) myRankingInfo_Wave.user_lv = 0;
                                        if (args.Length > 3) myRankingInfo_Wave.user_name = args[3];
                                        if (args.Length > 4 && false == int.TryParse(args[4], out myRankingInfo_Wave.clearStage)) myRankingInfo_Wave.clearStage = 0;
                                        if (args.Length > 5 && false == int.TryParse(args[5], out myRankingInfo_Wave.clearTime)) myRankingInfo_Wave.clearTime = 0;
                                        if (args.Length > 6 && false == int.TryParse(args[6], out myRankingInfo_Wave.clearMapIndex)) myRankingInfo_Wave.clearMapIndex = 0;
                                    }
                                }
                            }
							// Copied out after parsing so the flat getters and
							// Coroutine_UpdateWaveMyFriendsRankingInfo use the same clear values
							// as the entry.
							myWaveClearMapIndex = myRankingInfo_Wave.clearMapIndex;
                            myWaveClearStage = myRankingInfo_Wave.clearStage;
                            myWaveClearTime = myRankingInfo_Wave.clearTime;
						}
                        else if (i_eType == eRankingType.Monster)
                        {
                            // Monster keeps only rank, percent and score; no entry object is built
                            // for this board.
                            monsterRank = (int)rankInfo.rank;
                            monsterRankPercent = rankInfo.rp;

                            Player_Info.instance.Monster_rank_point = (int)rankInfo.score;
                        }
                        else if (i_eType == eRankingType.PvpLeague)
                        {
                            myPvpLeagueRank = (int)rankInfo.rank;
                            myPvpLeagueRankPercent = rankInfo.rp;

                            Player_Info.instance.Pvp_League_Rank_Point = (int)rankInfo.score;

                            // Same rebuild in place as Arena, using the monthly values and the
                            // four-field opt layout.
                            if (myRankingInfo_PvpLeague == null) myRankingInfo_PvpLeague = new UserRankingInfo_Total();

                            myRankingInfo_PvpLeague.Reset();
                            myRankingInfo_PvpLeague.IsWave = false;
                            myRankingInfo_PvpLeague.IsMonster = false;
                            myRankingInfo_PvpLeague.IsPvpLeague = true;
                            myRankingInfo_PvpLeague.version = rankingPvpLeagueVersion;
                            myRankingInfo_PvpLeague.user_no = rankInfo.userIdx;
                            myRankingInfo_PvpLeague.user_Ranking = MyPvpLeagueRank;
                            myRankingInfo_PvpLeague.user_RankingPoint = Player_Info.instance.Pvp_League_Rank_Point;


                            if (string.IsNullOrEmpty(rankInfo.opt) == false)
                            {
                                string[] args = rankInfo.opt.Split('|');
                                int optVersion = 0;
                                if (int.TryParse(args[0], out optVersion))
                                {
                                    myRankingInfo_PvpLeague.version = Convert.ToInt32(args[0]);
                                    if (args.Length > 1 && false == int.TryParse(args[1], out myRankingInfo_PvpLeague.user_HeroIndex)) myRankingInfo_Arena.user_HeroIndex = 0;
                                    if (args.Length > 2 && false == int.TryParse(args[2], out myRankingInfo_PvpLeague.user_lv)) myRankingInfo_PvpLeague.user_lv = 0;
                                    if (args.Length > 3) myRankingInfo_PvpLeague.user_name = args[3];
                                }
                            }
                        }


						// Set only inside the matching branch, just before the loop is left.
						getMyRank_OK = true;
						break;
					}
				}
			}
			else
			{
                Debug.Log("error EndGetMyRank  output : " + output.Code);
			}
		}
		catch (Exception ex)
		{
			// An exception from EndGetMyRank or from parsing is logged and shown as the localized
			// Error.GetMyRank notice; values assigned before the exception stay and the flag stays
			// false.
			Debug.Log(ex.Message);
			// "내 랭킹 정보를 받아오는데 실패하였습니다."
			string szMsg = LocaleString.Find("Error.GetMyRank");
			PanelRoot.Show<UIPanel_Message_Notice>().ShowMessage(szMsg);
			yield break;
		}
    }

    // GetTopRank
    public IEnumerator Coroutine_GetTopRank(eRankingType i_eType, short i_size, RankPeriod rankPeriod = RankPeriod.WEEK)
    {
        // The board's top list is emptied before the request, so after a failed fetch it is empty
        // rather than stale; Tower matches no branch and has no list.
        if (i_eType == eRankingType.Arena)
        {
            m_ArenaRankingInfoTotalList.Clear();
        }
        else if (i_eType == eRankingType.Wave)
        {
            m_WaveRankingInfoTotalList.Clear();
        }
        else if (i_eType == eRankingType.Monster)
        {
            m_MonsterRankingInfoTotalList.Clear();
        }
        else if (i_eType == eRankingType.PvpLeague)
        {
            m_PvpLeagueRankingInfoTotalList.Clear();
        }

        getTopRank_OK = false;

        string rankName = rankNames[i_eType];
        WebServiceFacade<Ranking> webFacade = new WebServiceFacade<Ranking>();

        // i_size is the number of top entries requested, 50 when called from
        // Coroutine_RefreshTotalRanking.
        IAsyncResult ar = webFacade.Service.BeginGetTopRank(ssn, rankName, rankPeriod, i_size, 0, null, null);
        yield return RootScript.WaitWebService(ar);
        try
        {
            RankInfoResult output = webFacade.Service.EndGetTopRank(ar);
            if (output.Code == 0)
            {
                foreach (RankInfo rankInfo in output.Data)
                {
                    // Entries with no opt string are skipped, so the list can hold fewer entries
                    // than the server returned.
                    if (!string.IsNullOrEmpty(rankInfo.opt))
                    {
                        if (i_eType == eRankingType.Arena)
                        {
                            // Each entry starts from Reset with the board's flags and local
                            // version set; the opt string, when readable, then overwrites version,
                            // hero index, level and name.
                            UserRankingInfo_Total rankinfo = new UserRankingInfo_Total();
                            rankinfo.Reset();
                            rankinfo.IsWave = false;
                            rankinfo.IsMonster = false;
                            rankinfo.IsPvpLeague = false;
                            rankinfo.version = rankingArenaVersion;
                            // The user number as text is the display name until the fourth opt
                            // field supplies one.
                            rankinfo.user_name = rankInfo.userIdx.ToString();
                            if (string.IsNullOrEmpty(rankInfo.opt) == false)
                            {
                                string[] args = rankInfo.opt.Split('|');
                                int version = 0;
                                if (int.TryParse(args[0], out version))
                                {
                                    rankinfo.version = Convert.ToInt32(args[0]);
                                    if (args.Length > 1 && false == int.TryParse(args[1], out rankinfo.user_HeroIndex)) rankinfo.user_HeroIndex = 0;
                                    if (args.Length > 2 && false == int.TryParse(args[2], out rankinfo.user_lv)) rankinfo.user_lv = 0;
                                    if (args.Length > 3) rankinfo.user_name = args[3];
                                }
                            }
                     
                            rankinfo.user_no = rankInfo.userIdx;
                            // Top entries keep the rank sent by the server; unlike friends lists
                            // they are not renumbered.
                            rankinfo.user_Ranking = (int)rankInfo.rank;
                            rankinfo.user_RankingPoint = (int)rankInfo.score;

                            InsertArenaUserRankingInfo(rankinfo);
                        }
                        else if (i_eType == eRankingType.Wave)
                        {
                            // Wave entries set IsWave and read the same three opt layouts as the
                            // player's own wave entry in Coroutine_GetMyRank.
                            UserRankingInfo_Total rankinfo = new UserRankingInfo_Total();
                            rankinfo.Reset();
                            rankinfo.IsWave = true;
                            rankinfo.IsMonster = false;
                            rankinfo.IsPvpLeague = false;
                            rankinfo.version = rankingWaveVersion;
                            rankinfo.user_name = rankInfo.userIdx.ToString();
                            if (string.IsNullOrEmpty(rankInfo.opt) == false)
                            {
                                string[] args = rankInfo.opt.Split('|');
                                int version = 0;
                                if (int.TryParse(args[0], out version))
                                {
                                    if (version == 1)
                                    {
                                        rankinfo.version = Convert.ToInt32(args[0]);
                                        if (args.Length > 1 && false == int.TryParse(args[1], out rankinfo.user_HeroIndex)) rankinfo.user_HeroIndex = 0;
                                        if (args.Length > 2 && false == int.TryParse(args[2], out rankinfo.user_lv)) rankinfo.user_lv = 0;
                                        if (args.Length > 3) rankinfo.user_name = args[3];
                                    }
                                    else if (version == 2)
                                    {
                                        rankinfo.version = Convert.ToInt32(args[0]);
                                        if (args.Length > 1 && false == int.TryParse(args[1], out rankinfo.user_HeroIndex)) rankinfo.user_HeroIndex = 0;
                                        if (args.Length > 2 && false == int.TryParse(args[2], out rankinfo.user_lv)) rankinfo.user_lv = 0;
                                        if (args.Length > 3) rankinfo.user_name = args[3];
                                        if (args.Length > 4 && false == int.TryParse(args[4], out rankinfo.clearStage)) rankinfo.clearStage = 0;
                                        if (args.Length > 5 && false == int.TryParse(args[5], out rankinfo.clearTime)) rankinfo.clearTime = 0;
                                    }
                                    else if (version == 3)
                                    {
                                        rankinfo.version = Convert.ToInt32(args[0]);
                                        if (args.Length > 1 && false == int.TryParse(args[1], out rankinfo.user_HeroIndex)) rankinfo.user_HeroIndex = 0;
                                        if (args.Length > 2 && false == int.TryParse(args[2], out rankinfo.user_lv)) rankinfo.user_lv = 0;
                                        if (args.Length > 3) rankinfo.user_name = args[3];
                                        if (args.Length > 4 && false == int.TryParse(args[4], out rankinfo.clearStage)) rankinfo.clearStage = 0;
                                        if (args.Length > 5 && false == int.TryParse(args[5], out rankinfo.clearTime)) rankinfo.clearTime = 0;
                                        if (args.Length > 6 && false == int.TryParse(args[6], out rankinfo.clearMapIndex)) rankinfo.clearMapIndex = 0;
                                    }
                                }
                            }
                            rankinfo.user_no = rankInfo.userIdx;
                            rankinfo.user_Ranking = (int)rankInfo.rank;
                            rankinfo.user_RankingPoint = (int)rankInfo.score;

                            InsertWaveUserRankingInfo(rankinfo);
                        }
                        else if (i_eType == eRankingType.Monster)
                        {
                            // Monster entries set IsMonster and read the four-field layout.
                            UserRankingInfo_Total rankinfo = new UserRankingInfo_Total();
                            rankinfo.Reset();
                            rankinfo.IsWave = false;
                            rankinfo.IsMonster = true;
                            rankinfo.IsPvpLeague = false;
                            rankinfo.version = rankingMonsterVersion;
                            rankinfo.user_name = rankInfo.userIdx.ToString();
                            if (string.IsNullOrEmpty(rankInfo.opt) == false)
                            {
                                string[] args = rankInfo.opt.Split('|');
                                int version = 0;
                                if (int.TryParse(args[0], out version))
                                {
                                    rankinfo.version = Convert.ToInt32(args[0]);
                                    if (args.Length > 1 && false == int.TryParse(args[1], out rankinfo.user_HeroIndex)) rankinfo.user_HeroIndex = 0;
                                    if (args.Length > 2 && false == int.TryParse(args[2], out rankinfo.user_lv)) rankinfo.user_lv = 0;
                                    if (args.Length > 3) rankinfo.user_name = args[3];
                                }
                            }
                            rankinfo.user_no = rankInfo.userIdx;
                            rankinfo.user_Ranking = (int)rankInfo.rank;
                            rankinfo.user_RankingPoint = (int)rankInfo.score;

                            InsertMonsterUserRankingInfo(rankinfo);
                        }
                        else if (i_eType == eRankingType.PvpLeague)
                        {
                            // PvpLeague entries set IsPvpLeague and read the four-field layout.
                            UserRankingInfo_Total rankinfo = new UserRankingInfo_Total();
                            rankinfo.Reset();
                            rankinfo.IsWave = false;
                            rankinfo.IsMonster = false;
                            rankinfo.IsPvpLeague = true;
                            rankinfo.version = rankingPvpLeagueVersion;
                            rankinfo.user_name = rankInfo.userIdx.ToString();
                            if (string.IsNullOrEmpty(rankInfo.opt) == false)
                            {
                                string[] args = rankInfo.opt.Split('|');
                                int version = 0;
                                if (int.TryParse(args[0], out version))
                                {
                                    rankinfo.version = Convert.ToInt32(args[0]);
                                    if (args.Length > 1 && false == int.TryParse(args[1], out rankinfo.user_HeroIndex)) rankinfo.user_HeroIndex = 0;
                                    if (args.Length > 2 && false == int.TryParse(args[2], out rankinfo.user_lv)) rankinfo.user_lv = 0;
                                    if (args.Length > 3) rankinfo.user_name = args[3];
                                }
                            }

                            rankinfo.user_no = rankInfo.userIdx;
                            rankinfo.user_Ranking = (int)rankInfo.rank;
                            rankinfo.user_RankingPoint = (int)rankInfo.score;

                            InsertPvpLeagueUserRankingInfo(rankinfo);
                        }
                    }
                }
                // Set once the whole reply has been processed, even when every entry was skipped.
                getTopRank_OK = true;
            }
            else
            {
                Debug.Log("error EndGetTopRank  output : " + output.Code);
            }
        }
        catch (Exception ex)
        {
            // Logs and shows the localized Error.GetTopRank notice; entries added before the
            // exception stay in the list and the flag stays false.
            Debug.Log(ex.Message);
            // "TOP 10 랭킹정보를 받아오는데 실패하였습니다."
            string szMsg = LocaleString.Find("Error.GetTopRank");
            PanelRoot.Show<UIPanel_Message_Notice>().ShowMessage(szMsg);
            yield break;
        }
    }

    // GetMemberScore
	public IEnumerator Coroutine_GetMemberScore(eRankingType i_eType, RankPeriod rankPeriod = RankPeriod.WEEK)
	{
		// Empties the board's friends list before the request, so it is empty after a failed
		// fetch.
		if (i_eType == eRankingType.Arena)
		{
			m_ArenaRankingInfoFriendsList.Clear();
		}
		else if (i_eType == eRankingType.Wave)
		{
			m_WaveRankingInfoFriendsList.Clear();
		}
		else if (i_eType == eRankingType.Monster)
		{
			m_MonsterRankingInfoFriendsList.Clear();
		}
        else if (i_eType == eRankingType.PvpLeague)
        {
            m_PvpLeagueRankingInfoFriendsList.Clear();
        }
		
		getMemberScore_OK = false;

        string rankName = rankNames[i_eType];
        // The request covers every key of CommunityManager's friend list plus the player's own
        // number, so the player is ranked among friends.
        List<long> userList = new List<long>(CommunityManager.instance.FriendInfoList.Keys);
        userList.Add(Player_Info.instance.User_no);

        WebServiceFacade<Ranking> webFacade = new WebServiceFacade<Ranking>();

        // Same ssn, board name and period arguments as the other ranking calls, with the member
        // numbers passed as an array.
        IAsyncResult ar = webFacade.Service.BeginGetMemberScore(ssn, rankName, rankPeriod, userList.ToArray(), 0, null, null);
        yield return RootScript.WaitWebService(ar);
        try
        {
            RankInfoResult output = webFacade.Service.EndGetMemberScore(ar);
            if (output.Code == 0)
            {
                foreach (RankInfo rankInfo in output.Data)
                {
		    // Entries without an opt string are dropped, so a member with no stored opt does not
		    // appear among friends.
		    if (string.IsNullOrEmpty(rankInfo.opt) == false)
                    {
                        if (i_eType == eRankingType.Arena)
	                    {
                            // Built the same way as the arena top entries, then passed to
                            // InsertArenaFriendsRankingInfo.
                            UserRankingInfo_Total rankinfo = new UserRankingInfo_Total();
                            rankinfo.Reset();
                            rankinfo.IsWave = false;
                            rankinfo.IsMonster = false;
                            rankinfo.IsPvpLeague = false;
                            rankinfo.version = rankingArenaVersion;
                            rankinfo.user_name = rankInfo.userIdx.ToString();
                            if (string.IsNullOrEmpty(rankInfo.opt) == false)
                            {
                                string[] args = rankInfo.opt.Split('|');
                                int version = 0;
                                if (int.TryParse(args[0], out version))
                                {
                                    rankinfo.version = Convert.ToInt32(args[0]);
                                    if (args.Length > 1 && false == int.TryParse(args[1], out rankinfo.user_HeroIndex)) rankinfo.user_HeroIndex = 0;
                                    if (args.Length > 2 && false == int.TryParse(args[2], out rankinfo.user_lv)) rankinfo.user_lv = 0;
                                    if (args.Length > 3) rankinfo.user_name = args[3];
                                }
                            }

                            rankinfo.user_no = rankInfo.userIdx;
                            rankinfo.user_Ranking = (int)rankInfo.rank;
                            rankinfo.user_RankingPoint = (int)rankInfo.score;

                            InsertArenaFriendsRankingInfo(rankinfo);
	                    }//if (i_eType == eRankingType.Arena)
	                    else if (i_eType == eRankingType.Wave)
	                    {
                            // Built like the wave top entries, reading the three wave opt layouts,
                            // then added to the wave friends list.
                            UserRankingInfo_Total rankinfo = new UserRankingInfo_Total();
                            rankinfo.Reset();
                            rankinfo.IsWave = true;
                            rankinfo.IsMonster = false;
                            rankinfo.IsPvpLeague = false;
                            rankinfo.version = rankingWaveVersion;
                            rankinfo.user_name = rankInfo.userIdx.ToString();
                            if (string.IsNullOrEmpty(rankInfo.opt) == false)
                            {
                                string[] args = rankInfo.opt.Split('|');
                                int version = 0;
                                if (int.TryParse(args[0], out version))
                                {
                                    if (version == 1)
                                    {
                                        rankinfo.version = Convert.ToInt32(args[0]);
                                        if (args.Length > 1 && false == int.TryParse(args[1], out rankinfo.user_HeroIndex)) rankinfo.user_HeroIndex = 0;
                                        if (args.Length > 2 && false == int.TryParse(args[2], out rankinfo.user_lv)) rankinfo.user_lv = 0;
                                        if (args.Length > 3) rankinfo.user_name = args[3];
                                    }
                                    else if (version == 2)
                                    {
                                        rankinfo.version = Convert.ToInt32(args[0]);
                                        if (args.Length > 1 && false == int.TryParse(args[1], out rankinfo.user_HeroIndex)) rankinfo.user_HeroIndex = 0;
                                        if (args.Length > 2 && false == int.TryParse(args[2], out rankinfo.user_lv)) rankinfo.user_lv = 0;
                                        if (args.Length > 3) rankinfo.user_name = args[3];
                                        if (args.Length > 4 && false == int.TryParse(args[4], out rankinfo.clearStage)) rankinfo.clearStage = 0;
                                        if (args.Length > 5 && false == int.TryParse(args[5], out rankinfo.clearTime)) rankinfo.clearTime = 0;
                                    }
                                    else if (version == 3)
                                    {
                                        rankinfo.version = Convert.ToInt32(args[0]);
                                        if (args.Length > 1 && false == int.TryParse(args[1], out rankinfo.user_HeroIndex)) rankinfo.user_HeroIndex = 0;
                                        if (args.Length > 2 && false == int.TryParse(args[2], out rankinfo.user_lv)) rankinfo.user_lv = 0;
                                        if (args.Length > 3) rankinfo.user_name = args[3];
                                        if (args.Length > 4 && false == int.TryParse(args[4], out rankinfo.clearStage)) rankinfo.clearStage = 0;
                                        if (args.Length > 5 && false == int.TryParse(args[5], out rankinfo.clearTime)) rankinfo.clearTime = 0;
                                        if (args.Length > 6 && false == int.TryParse(args[6], out rankinfo.clearMapIndex)) rankinfo.clearMapIndex = 0;
                                    }
                                }
                            }
                            rankinfo.user_no = rankInfo.userIdx;
                            rankinfo.user_Ranking = (int)rankInfo.rank;
                            rankinfo.user_RankingPoint = (int)rankInfo.score;

                            InsertWaveFriendsRankingInfo(rankinfo);
                        }//eRankingType.Wave
				   else if (i_eType == eRankingType.Monster)
				   {
                       // Built like the monster top entries, four-field layout, then added to the
                       // monster friends list.
                       UserRankingInfo_Total rankinfo = new UserRankingInfo_Total();
                       rankinfo.Reset();
                       rankinfo.IsWave = false;
                       rankinfo.IsMonster = true;
                       rankinfo.IsPvpLeague = false;
                       rankinfo.version = rankingMonsterVersion;
                       rankinfo.user_name = rankInfo.userIdx.ToString();
                       if (string.IsNullOrEmpty(rankInfo.opt) == false)
                       {
                           string[] args = rankInfo.opt.Split('|');
                           int version = 0;
                           if (int.TryParse(args[0], out version))
                           {
                               rankinfo.version = Convert.ToInt32(args[0]);
                               if (args.Length > 1 && false == int.TryParse(args[1], out rankinfo.user_HeroIndex)) rankinfo.user_HeroIndex = 0;
                               if (args.Length > 2 && false == int.TryParse(args[2], out rankinfo.user_lv)) rankinfo.user_lv = 0;
                               if (args.Length > 3) rankinfo.user_name = args[3];
                           }
                       }
                       rankinfo.user_no = rankInfo.userIdx;
                       rankinfo.user_Ranking = (int)rankInfo.rank;
                       rankinfo.user_RankingPoint = (int)rankInfo.score;
				   	
				   	InsertMonsterFriendsRankingInfo(rankinfo);
				   }
                   else if (i_eType == eRankingType.PvpLeague)
                   {
                       // Built like the PvpLeague top entries, four-field layout, then added to
                       // the PvpLeague friends list.
                       UserRankingInfo_Total rankinfo = new UserRankingInfo_Total();
                       rankinfo.Reset();
                       rankinfo.IsWave = false;
                       rankinfo.IsMonster = false;
                       rankinfo.IsPvpLeague = true;
                       rankinfo.version = rankingPvpLeagueVersion;
                       rankinfo.user_name = rankInfo.userIdx.ToString();
                       if (string.IsNullOrEmpty(rankInfo.opt) == false)
                       {
                           string[] args = rankInfo.opt.Split('|');
                           int version = 0;
                           if (int.TryParse(args[0], out version))
                           {
                               rankinfo.version = Convert.ToInt32(args[0]);
                               if (args.Length > 1 && false == int.TryParse(args[1], out rankinfo.user_HeroIndex)) rankinfo.user_HeroIndex = 0;
                               if (args.Length > 2 && false == int.TryParse(args[2], out rankinfo.user_lv)) rankinfo.user_lv = 0;
                               if (args.Length > 3) rankinfo.user_name = args[3];
                           }
                       }
                       rankinfo.user_no = rankInfo.userIdx;
                       rankinfo.user_Ranking = (int)rankInfo.rank;
                       rankinfo.user_RankingPoint = (int)rankInfo.score;

                       InsertPvpLeagueFriendsRankingInfo(rankinfo);
                   }
                    }
                }//foreach

                // After collecting, the friends list is sorted and renumbered from 1, replacing
                // each server rank with the position among friends. Example: three entries after
                // sorting get user_Ranking 1, 2 and 3 in list order.
                if (i_eType == eRankingType.Arena)
                {
                    m_ArenaRankingInfoFriendsList.Sort(new RankingComparer());

                    int i = 1;
                    foreach (UserRankingInfo_Total item in m_ArenaRankingInfoFriendsList)
                    {
                        item.user_Ranking = i;
                        ++i;
                    }
                }
                else if (i_eType == eRankingType.Wave)
                {
                    m_WaveRankingInfoFriendsList.Sort(new RankingComparer());

                    int i = 1;
                    foreach (UserRankingInfo_Total item in m_WaveRankingInfoFriendsList)
                    {
                        item.user_Ranking = i;
                        ++i;
                    }
                }
                else if (i_eType == eRankingType.Monster)
                {
                    m_MonsterRankingInfoFriendsList.Sort(new RankingComparer());

                    int i = 1;
                    foreach(UserRankingInfo_Total item in m_MonsterRankingInfoFriendsList)
                    {
                        item.user_Ranking = i;
                        ++i;
                    }
                }
                else if (i_eType == eRankingType.PvpLeague)
                {
                    m_PvpLeagueRankingInfoFriendsList.Sort(new RankingComparer());

                    int i = 1;
                    foreach (UserRankingInfo_Total item in m_PvpLeagueRankingInfoFriendsList)
                    {
                        item.user_Ranking = i;
                        ++i;
                    }
                }
				
                // Set only after sorting and renumbering finished on a zero Code.
                getMemberScore_OK = true;
            }
            else
            {
                Debug.Log("error EndGetMemberScore  output : " + output.Code);
            }
        }
        catch (Exception ex)
        {
			// Logs the message and shows a localized notice; entries added before the exception
			// stay in the list and the flag stays false.
			Debug.Log(ex.Message);
			// "친구 랭킹정보를 받아오는데 실패하였습니다."
			string szMsg = LocaleString.Find("EndGetMemberScore Error");
			PanelRoot.Show<UIPanel_Message_Notice>().ShowMessage(szMsg);
            yield break;
        }
    }
	
	public void CreateArenaRewardList()
	{
		// Clears first so repeated calls do not duplicate records, then copies
		// Table_Arena_WeeklyReward in the table's enumeration order.
		m_ArenaRankingRewardList.Clear();
		
		Record_ArenaWeeklyReward record = null;
		
		TableBase tableData = GameDatabase.FindTable("Table_Arena_WeeklyReward");
		foreach (IRecord rec in tableData.Values)
		{
			record = rec as Record_ArenaWeeklyReward;
			m_ArenaRankingRewardList.Add(record);
		}
	}
	
	public void CreateWaveRewardList()
	{
		// Same rebuild from Table_Wave_WeeklyReward.
		m_WaveRankingRewardList.Clear();
		
		Record_WaveWeeklyReward record = null;
		
		TableBase tableData = GameDatabase.FindTable("Table_Wave_WeeklyReward");
		foreach (IRecord rec in tableData.Values)
		{
			record = rec as Record_WaveWeeklyReward;
			m_WaveRankingRewardList.Add(record);
		}
	}

    public void CreateWaveCompleteRewardList()
    {
        // Same rebuild from Table_Wave_CompleteReward.
        m_WaveCompleteRewardList.Clear();

        Record_WaveCompleteReward record = null;

        TableBase tableData = GameDatabase.FindTable("Table_Wave_CompleteReward");
        foreach (IRecord rec in tableData.Values)
        {
            record = rec as Record_WaveCompleteReward;
            m_WaveCompleteRewardList.Add(record);
        }
    }
	
	public void CreateMonsterRewardList()
	{
		// Same rebuild from Table_Monster_Arena_WeeklyReward.
		m_MonsterRankingRewardList.Clear();
		
		Record_MonsterWeeklyReward record = null;
		
		TableBase tableData = GameDatabase.FindTable("Table_Monster_Arena_WeeklyReward");
		foreach (IRecord rec in tableData.Values)
		{
			record = rec as Record_MonsterWeeklyReward;
			m_MonsterRankingRewardList.Add(record);
		}
	}
	
	// 랭킹전 랭킹 보상 설정
    public void CreatePvpLeagueRewardList()
    {
        // Same rebuild from Table_ArenaNet_League_MonthReward, the monthly PvpLeague rewards.
        m_PvpLeagueRankingRewardList.Clear();

        Record_ArenaNetLeagueMonthReward record = null;

        TableBase tableData = GameDatabase.FindTable("Table_ArenaNet_League_MonthReward");
        foreach (IRecord rec in tableData.Values)
        {
            record = rec as Record_ArenaNetLeagueMonthReward;
            m_PvpLeagueRankingRewardList.Add(record);
        }
    }

    public IEnumerator Coroutine_P_GAME_RECORD_RANK_RESET_U()
    {
        // Uses the Game service: the crypto header is set on the service before the call, and
        // EncryptCallServiceEx returns an object whose coroutine is awaited and whose Value holds
        // the decoded output.
        WebServiceFacade<Game> webFacade = new WebServiceFacade<Game>();

        webFacade.Service.EShdValue = CryptoFacade._header;

        // Call web service
        var arEncrypt =
            CryptoFacade.EncryptCallServiceEx<o_game_record_rank_reset_u, i_game_record_rank_reset_u, Game>(
                webFacade,
                webFacade.Service.P_GAME_RECORD_RANK_RESET_U,
                webFacade.Service.BeginSP_CALL_RAW_GAME,
                webFacade.Service.EndSP_CALL_RAW_GAME,
                new i_game_record_rank_reset_u
                {
                    i_user_no = Player_Info.instance.User_no,
                });
        yield return arEncrypt.coroutine;
        o_game_record_rank_reset_u output = arEncrypt.Value;
        // A non-zero o_result goes to HandleLogicErrorWebService, except result 220340002, which
        // copies the same point fields as the zero case.
        if (output.o_result != 0)
        {
            switch (output.o_result)
            {
                // 랭킹 리셋 성공
                case 220340002:
                    {
                        Player_Info.instance.Arena_rank_point = (int)output.o_arena_rank_point;
                        Player_Info.instance.Wave_rank_point = (int)output.o_wave_rank_point;
                        Player_Info.instance.Pvp_League_Rank_Point = (int)output.o_pvp_league_rank_point;
                        Player_Info.instance.Monster_rank_point = (int)output.o_minor_arena_rank_point;
                        Player_Info.instance.Arena_pre_rank_point = (int)output.o_prev_arena_week;
                        Player_Info.instance.Wave_pre_rank_point = (int)output.o_prev_wave_week;
                        Player_Info.instance.Monster_pre_rank_point = (int)output.o_prev_minor_arena_week;
                        Player_Info.instance.Pvp_League_Prev_Rank_Point = (int)output.o_prev_pvp_league_month;
                        Player_Info.instance.Pvp_League_Rank_Month = (int)output.o_cur_rank_month;
                        // Stamps ArenaNetManager's current time with the device clock once the
                        // points are stored.
                        ArenaNetManager.instance.CurDateTime = DateTime.Now;
                    }
                    break;
                default:
                    yield return RootScript.HandleLogicErrorWebService<o_game_record_rank_reset_u>(output);
                    break;
            }
            // Every non-zero result ends here, so the block below runs only for a zero result.
            yield break;
        }


        {
            // Zero result: copies current and previous-period points for Arena, Wave, PvpLeague
            // and Monster and the current rank month into Player_Info.
            Player_Info.instance.Arena_rank_point = (int)output.o_arena_rank_point;
            Player_Info.instance.Wave_rank_point = (int)output.o_wave_rank_point;
            Player_Info.instance.Pvp_League_Rank_Point = (int)output.o_pvp_league_rank_point;
            Player_Info.instance.Arena_pre_rank_point = (int)output.o_prev_arena_week;
            Player_Info.instance.Wave_pre_rank_point = (int)output.o_prev_wave_week;
            Player_Info.instance.Monster_rank_point = (int)output.o_minor_arena_rank_point;
            Player_Info.instance.Monster_pre_rank_point = (int)output.o_prev_minor_arena_week;
            Player_Info.instance.Pvp_League_Prev_Rank_Point = (int)output.o_prev_pvp_league_month;
            Player_Info.instance.Pvp_League_Rank_Month = (int)output.o_cur_rank_month;
            ArenaNetManager.instance.CurDateTime = DateTime.Now;
        }

    }

    public IEnumerator Coroutine_P_GAME_RECORD_RANKING_REWARD_C(eRankingType i_rewardType, UIButton i_button = null)
    {
        // Maps the board to the reward code sent to the server: AR, WR, BR or PL. Any other value,
        // Tower included, ends the coroutine before a request.
        string RewardType = string.Empty;
        switch (i_rewardType)
        {
            case eRankingType.Arena:
                RewardType = "AR";
                break;
            case eRankingType.Wave:
                RewardType = "WR";
                break;
            case eRankingType.Monster:
                RewardType = "BR";
                break;
            case eRankingType.PvpLeague:
                RewardType = "PL";
                break;
            default:
                yield break;
        }

		WebServiceFacade<Game> webFacade = new WebServiceFacade<Game>();

		webFacade.Service.EShdValue = CryptoFacade._header;

		// Call web service
		var arEncrypt =
		    CryptoFacade.EncryptCallServiceEx<o_game_record_ranking_reward_c, i_game_record_ranking_reward_c, Game>(
			    webFacade,
			    webFacade.Service.P_GAME_RECORD_RANKING_REWARD_C,
			    webFacade.Service.BeginSP_CALL_RAW_GAME,
			    webFacade.Service.EndSP_CALL_RAW_GAME,
			    new i_game_record_ranking_reward_c
			    {
				    i_user_no = Player_Info.instance.User_no,
					i_reward_type = RewardType
			    });
		yield return arEncrypt.coroutine;
		o_game_record_ranking_reward_c output = arEncrypt.Value;
		// On error the shared handler coroutine runs, then the coroutine ends without changing
		// gems, points or the button.
		if (output.o_result != 0)
		{
			yield return RootScript.HandleLogicErrorWebService<o_game_record_ranking_reward_c>(output);
			yield break;
		}
		// preGem is read before the server's gem total overwrites Player_Info.Gem, so the
		// difference shown below is the reward. Example: 100 before and o_cur_gemstone 150 show
		// 50.
		uint preGem = Player_Info.instance.Gem;
		Player_Info.instance.Gem = (uint)output.o_cur_gemstone;
		if (null != i_button)
		{
			// The claim button, when given, is disabled only after a successful claim.
			i_button.isEnabled = false;
		}

        switch (i_rewardType)
        {
            case eRankingType.Arena:
                {
                    // Each board zeros its own previous-period points in Player_Info and shows a
                    // localized confirm message filled with the gems gained.
                    Player_Info.instance.Arena_pre_rank_point = 0;
                    PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(string.Format(LocaleString.Find("Lobby.Ranking.Arena") , (Player_Info.instance.Gem- preGem)));
                }
                break;
            case eRankingType.Wave:
                {
                    Player_Info.instance.Wave_pre_rank_point = 0;
                    PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(string.Format(LocaleString.Find("Lobby.Ranking.Wave"), (Player_Info.instance.Gem - preGem)));
                }
                break;
            case eRankingType.Monster:
                {
                    Player_Info.instance.Monster_pre_rank_point = 0;
                    PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(string.Format(LocaleString.Find("Lobby.Ranking.Monster"), (Player_Info.instance.Gem - preGem)));
                }
                break;
            case eRankingType.PvpLeague:
                {
                    Player_Info.instance.Pvp_League_Prev_Rank_Point = 0;
                    // When the server flags mail to refresh, the mail check runs and is awaited
                    // first and the message shows no gem count; otherwise the gem difference is
                    // shown.
                    if (output.o_is_need_refresh_mail == 1)
                    {
                        yield return RootScript.StartRootCoroutine(MailManager.instance.Coroutine_MailCheck(true, false, false));
                        PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(string.Format(LocaleString.Find("Lobby.Ranking.PvpLeague")));

                    }
                    else PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(string.Format(LocaleString.Find("Lobby.Ranking.PvpLeagueGem"), (Player_Info.instance.Gem - preGem)));
                }
                break;
        }
    }
}
