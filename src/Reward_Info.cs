/*
 * Defines the reward type numbers and several mirrors of them, and keeps reward items in three
 * int-keyed dictionaries. InsertRewardItemList writes each item to both the current reward list
 * and an all-rewards list, but RemoveRewardItemList touches only the current list, so the
 * all-rewards list keeps removed items. The candidate list has its own find, insert and remove.
 * The newest constructed Reward_Info becomes the static instance.
 */
using System.Collections.Generic;


// 공통 보상 클래스
public class Candidate_RewardItem
{
    /// <summary>
    /// Gold starts at 1 and the rest count up, so Hero is 2, Rune 3, Gem 4, HonorPoint 5,
    /// HeroPackage 6 and RunePackage 7; the aliases take their target's value, e.g. Diamond is 4,
    /// and no member is 0.
    /// </summary>
    public enum eRewardType {
        Diamond = Gem, Medal = HonorPoint, Character = Hero,	// the tower's names for the same rewards
        Gold = 1,
        Hero,
        Rune,
        Gem,
        HonorPoint,
        HeroPackage,
        RunePackage
    }
    public eRewardType type = eRewardType.Gold;


    public int index;
    public int value;
}



// First_Reward.type's hero, as the world map names it
public static class First_Reward_Type { public const int Hero = (int)Candidate_RewardItem.eRewardType.Hero; }

// The guild tower's mission reward types (Candidate_RewardItem.eRewardType numbers)
public static class Create_MissionReward
{
    /// <summary>
    /// Each member is cast from Candidate_RewardItem.eRewardType, so the numbers match it, e.g. Gem
    /// is 4; the package types have no member here.
    /// </summary>
    public enum eRewardType { Gold = (int)Candidate_RewardItem.eRewardType.Gold, Hero = (int)Candidate_RewardItem.eRewardType.Hero, Rune = (int)Candidate_RewardItem.eRewardType.Rune, Gem = (int)Candidate_RewardItem.eRewardType.Gem, HonorPoint = (int)Candidate_RewardItem.eRewardType.HonorPoint }
}

/// <summary>
/// In eType, hero and rune map to the package types 6 and 7, not to Hero 2 and Rune 3 as
/// First_Reward_Type and Create_MissionReward do.
/// </summary>
public class Reward_Info
{
    // Tower_Reward.type by the tower info's names (Candidate_RewardItem.eRewardType numbers)
    public static class eType { public const int honor_point = (int)Candidate_RewardItem.eRewardType.HonorPoint, gold = (int)Candidate_RewardItem.eRewardType.Gold, hero = (int)Candidate_RewardItem.eRewardType.HeroPackage, rune = (int)Candidate_RewardItem.eRewardType.RunePackage; }

    private int soulStoneCount;

    /// <summary>
    /// Every item inserted through InsertRewardItemList since the last Reset or Initialize;
    /// removals don't reach it.
    /// </summary>
    private Dictionary<int, Candidate_RewardItem> m_AllRewardItemList = new Dictionary<int, Candidate_RewardItem>();

    private Dictionary<int, Candidate_RewardItem> m_RewardItemList = new Dictionary<int, Candidate_RewardItem>();

    // 영입의 후보 리스트.
    private Dictionary<int, Candidate_RewardItem> m_CandidateRewardItemList = new Dictionary<int, Candidate_RewardItem>();

    private static Reward_Info _instance = null; // singleton

    public Reward_Info()
    {
        _instance = this;
    }

    // singleton
    public static Reward_Info instance
    {
        get
        {
            return _instance;
        }
    }


    public Dictionary<int, Candidate_RewardItem> AllRewardItemList
    {
        get { return m_AllRewardItemList; }
    }

    public Dictionary<int, Candidate_RewardItem> RewardItemList
    {
        get { return m_RewardItemList; }
    }

    public Dictionary<int, Candidate_RewardItem> CandidateRewardItemList
    {
        get { return m_CandidateRewardItemList; }
    }

    public int SoulStoneCount
    {
        get { return soulStoneCount; }
        set { soulStoneCount = value; }
    }

    // 리셋 / 로그인 이벤트
    public void Reset()
    {
        m_CandidateRewardItemList.Clear();
        m_RewardItemList.Clear();
        m_AllRewardItemList.Clear();
        // soulStoneCount is zeroed only here; Initialize leaves it as it is.
        soulStoneCount = 0;
    }

    // 시작시 초기화
    public void Initialize()
    {
        m_CandidateRewardItemList.Clear();
        m_RewardItemList.Clear();
        m_AllRewardItemList.Clear();
    }

    public Candidate_RewardItem Find_RewardItem(int i_iIndex)
    {
        // A missing index gives null instead of the exception the indexer would throw.
        if (!m_RewardItemList.ContainsKey(i_iIndex)) return null;

        return m_RewardItemList[i_iIndex];
    }
    
    public void InsertRewardItemList(int i_iIndex, Candidate_RewardItem i_rewardItem)
    {
        // For an index that is already current, the all-rewards copy is replaced only if that list
        // still holds it, so an entry deleted through AllRewardItemList is not brought back.
        if (m_RewardItemList.ContainsKey(i_iIndex))
        {
            m_RewardItemList.Remove(i_iIndex);
            m_RewardItemList.Add(i_iIndex, i_rewardItem);

            // 포함이 되어있었다면 수정한다.
            if (m_AllRewardItemList.ContainsKey(i_iIndex))
            {
                m_AllRewardItemList.Remove(i_iIndex);
                m_AllRewardItemList.Add(i_iIndex, i_rewardItem);
            }
        }
        else
        {
            m_RewardItemList.Add(i_iIndex, i_rewardItem);
            // Example: insert 5, remove 5, then insert 5 again; the second insert lands here and
            // replaces the 5 still kept in the all-rewards list instead of letting Add throw.
            if (m_AllRewardItemList.ContainsKey(i_iIndex))
            {
                m_AllRewardItemList.Remove(i_iIndex);
            }
            m_AllRewardItemList.Add(i_iIndex, i_rewardItem);
        }
    }

    public void RemoveRewardItemList(int i_iIndex)
    {
        if (m_RewardItemList.ContainsKey(i_iIndex))
        {
            m_RewardItemList.Remove(i_iIndex);
        }
    }

    public Candidate_RewardItem Find_Candidate_RewardItem(int i_iIndex)
    {
        if (!m_CandidateRewardItemList.ContainsKey(i_iIndex)) return null;

        return m_CandidateRewardItemList[i_iIndex];
    }

    public void InsertCandidateRewardItemList(int i_iIndex, Candidate_RewardItem i_rewardItem)
    {
        if (m_CandidateRewardItemList.ContainsKey(i_iIndex))
        {
            m_CandidateRewardItemList.Remove(i_iIndex);
            m_CandidateRewardItemList.Add(i_iIndex, i_rewardItem);
        }
        else
        {
            m_CandidateRewardItemList.Add(i_iIndex, i_rewardItem);
        }
    }

    public void RemoveCandidateRewardItemList(int i_iIndex)
    {
        if (m_CandidateRewardItemList.ContainsKey(i_iIndex))
        {
            m_CandidateRewardItemList.Remove(i_iIndex);
        }
    }

}
