/*
 * Orders FriendInfo values by their hero's Class value, largest first.
 */
using System.Collections.Generic;

public class HeroClassComparer : IComparer<FriendInfo>
{
    public int Compare(FriendInfo lhs, FriendInfo rhs)
    {
        return lhs.m_HeroInfo.recordHeroInfo.HeroDescInfo.Class.CompareTo(rhs.m_HeroInfo.recordHeroInfo.HeroDescInfo.Class) * -1;
    }
}
