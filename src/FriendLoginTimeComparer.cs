/*
 * Orders FriendInfo values by LoginTime, largest first.
 */
using System.Collections.Generic;

public class FriendLoginTimeComparer : IComparer<FriendInfo>
{
    public int Compare(FriendInfo lhs, FriendInfo rhs)
    {
        return lhs.LoginTime.CompareTo(rhs.LoginTime) * -1;
    }
}
