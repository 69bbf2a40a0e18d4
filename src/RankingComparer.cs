using System.Collections.Generic;

/// <summary>
/// Orders a friends ranking: the highest ranking point first; equal points by user number, so the
/// order does not change between refreshes.
/// </summary>
public class RankingComparer : IComparer<UserRankingInfo_Total>
{
    public int Compare(UserRankingInfo_Total lhs, UserRankingInfo_Total rhs)
    {
        int result = rhs.user_RankingPoint.CompareTo(lhs.user_RankingPoint);
        if (result != 0)
            return result;
        return lhs.user_no.CompareTo(rhs.user_no);
    }
}
