/*
 * Orders friend tag entries by remain_sec, smallest value first.
 */
using System.Collections.Generic;

public class JoinTimeComparer : IComparer<friend_tag_info_v25>
{
    public int Compare(friend_tag_info_v25 lhs, friend_tag_info_v25 rhs)
    {
        return lhs.remain_sec.CompareTo(rhs.remain_sec);
    }
}
