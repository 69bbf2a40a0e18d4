using System;
using GameKernel;

public class Record_ArenaNetLeagueRankInfo : Record
{
    public readonly SecureInt Index = 0;
    public readonly SecureInt RankPoint = 0;
    public readonly string RankType = string.Empty;
    public readonly string SubRank = string.Empty;
    public readonly string SpriteName = string.Empty;

    /// <summary>
    /// Returns the first row, in the table's Values order, whose RankPoint is greater than
    /// rank_point, or null if there is none. For example, with rows at 100 and 200, a value of 150
    /// returns the 200 row.
    /// </summary>
    static public Record_ArenaNetLeagueRankInfo FindRankInfo(int rank_point)
    {
        TableBase info = GameDatabase.FindTable("Table_Arena_Net_League_Rank_Info");

        for(int i = 0;i < info.Values.Count;i++)
        {
            var rankInfo = info.Values[i] as Record_ArenaNetLeagueRankInfo;
            if ((int)rankInfo.RankPoint > rank_point)
                return rankInfo;
        }

        return null;
    }
}
