/*
 * Weekly reward row keyed by Index, holding a win count and a reward type and count, with helpers
 * that fetch the neighbouring rows.
 */
using GameKernel;


public class Record_ArenaNetWeeklyReward : Record
{
	// RewardType by name (Candidate_RewardItem.eRewardType numbers)
	public static class eType { public const int Gem = (int)Candidate_RewardItem.eRewardType.Gem, Honor = (int)Candidate_RewardItem.eRewardType.HonorPoint, Hero = (int)Candidate_RewardItem.eRewardType.Hero; }

	public readonly SecureInt Index = 0;
	public readonly SecureInt  WinCount = 0;
	public readonly SecureInt RewardType = 0;
	public readonly SecureInt RewardCount = 0;

    /// <summary>
    /// Looks up the row at Index minus one. The as cast gives null if the record found is not of
    /// this type.
    /// </summary>
    static private Record_ArenaNetWeeklyReward PrevReward(Record_ArenaNetWeeklyReward current)
    {
        return GameDatabase.FindRecord("Table_Arena_Net_WeeklyReward", (int)current.Index - 1) as Record_ArenaNetWeeklyReward;
    }

    /// <summary>
    /// Same lookup at Index plus one, for example Index 3 fetches row 4.
    /// </summary>
    static private Record_ArenaNetWeeklyReward NextReward(Record_ArenaNetWeeklyReward current)
    {
        return GameDatabase.FindRecord("Table_Arena_Net_WeeklyReward", (int)current.Index + 1) as Record_ArenaNetWeeklyReward;
    }
}
