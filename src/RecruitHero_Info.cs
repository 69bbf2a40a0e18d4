/*
 * Holds the hero data for a recruit offer: a pool of candidate heroes and the heroes the offer
 * produced, both keyed by an int id, plus a buy-mode flag and two reward counts. Each constructed
 * object makes itself the static instance, so callers reach the latest one through instance, which
 * is null until one is built. Reset clears both lists and restores the flag and the reward count
 * of 3, while Initialize clears only the candidate pool.
 */
using System.Collections.Generic;
using NKC;
using NKM;

// 영입제의 가능한 영웅 목록
public class RecruitHero_Info
{
    
    private bool isBuyMode = false;

    private static RecruitHero_Info _instance = null; // singleton

    // 뽑을 수 있는 후보 영웅리스트
    private Dictionary<int, HeroInfo> m_RecruitHeroList = new Dictionary<int, HeroInfo>();

    //  영입제로 뽑힌 후보 영웅들
    private Dictionary<int, HeroInfo> m_RewardHeroList = new Dictionary<int, HeroInfo>();

    // 뽑힐수 있는 영웅 갯수
    private int rewardCount = 3;
    private int rewardRareCount = 0;

    public RecruitHero_Info()
    {
        _instance = this;
    }

    // singleton
    public static RecruitHero_Info instance
    {
        get
        {
            return _instance;
        }
    }

    /// <summary>
    /// Returns the live dictionary, so edits made through it bypass InsertRecruitHeroList's replace
    /// step but still change this object's state.
    /// </summary>
    public Dictionary<int, HeroInfo> RecruitHeroList
    {
        get { return m_RecruitHeroList; }
    }

    public Dictionary<int, HeroInfo> RewardHeroList
    {
        get { return m_RewardHeroList; }
    }

    public bool IsBuyMode
    {
		get { return isBuyMode; }
		set { isBuyMode = value; }
    }

    public int RewardCount
    {
        get { return rewardCount; }
        set { rewardCount = value; }
    }

    public int RewardRareCount
    {
        get { return rewardRareCount; }
        set { rewardRareCount = value; }
    }

    // 리셋 / 로그인 이벤트
    public void Reset()
    {
        m_RecruitHeroList.Clear();
        m_RewardHeroList.Clear();

		isBuyMode = false;
        rewardCount = 3;

    }

    // 시작시 초기화
    public void Initialize()
    {
        m_RecruitHeroList.Clear();
    }
    #region 영입 시 필요한 영웅
    // 리스트템들
    public void InsertRecruitHeroList(int i_iID, HeroInfo i_heroInfo)
    {
        // An existing id is removed and added again, so the new HeroInfo replaces the old one
        // instead of Add throwing on the duplicate key.
        if (m_RecruitHeroList.ContainsKey(i_iID))
        {
            m_RecruitHeroList.Remove(i_iID);
            m_RecruitHeroList.Add(i_iID, i_heroInfo);
        }
        else
        {
            m_RecruitHeroList.Add(i_iID, i_heroInfo);
        }
    }

    // 삭제
    public void RemoveRecruitHeroList(int i_iID)
    {
        // A missing id is ignored, so removing the same id twice does nothing the second time.
        if (m_RecruitHeroList.ContainsKey(i_iID))
        {
            m_RecruitHeroList.Remove(i_iID);
        }
    }
#endregion
#region 영입 시 받는 보상 영웅

    // 리스트템들
    public void InsertRewardHeroList(int i_iID, HeroInfo i_heroInfo)
    {
        if (m_RewardHeroList.ContainsKey(i_iID))
        {
            m_RewardHeroList.Remove(i_iID);
            m_RewardHeroList.Add(i_iID, i_heroInfo);
        }
        else
        {
            m_RewardHeroList.Add(i_iID, i_heroInfo);
        }
    }

    // 삭제
    public void RemoveRewardHeroList(int i_iID)
    {
        if (m_RewardHeroList.ContainsKey(i_iID))
        {
            m_RewardHeroList.Remove(i_iID);
        }
    }
    #endregion

}
