/*
 * Orders FriendInfo values by hero level, highest level first.
 */
using System.Collections.Generic;

public class HeroLevelComparer : IComparer<FriendInfo>
{
    public int Compare(FriendInfo lhs, FriendInfo rhs)
    {
        return lhs.m_HeroInfo.lv.CompareTo(rhs.m_HeroInfo.lv) * -1;
    }
}
