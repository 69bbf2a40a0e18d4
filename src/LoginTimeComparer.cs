/*
 * Sorts FriendInfo entries by LoginTime, largest first, by negating the ordinary ascending
 * comparison.
 */
using System.Collections;
using System.Collections.Generic;

public class LoginTimeComparer : IComparer<FriendInfo>
{
    #region IComparer<FriendInfo> Members

    public int Compare(FriendInfo lhs, FriendInfo rhs)
    {
        return lhs.LoginTime.CompareTo(rhs.LoginTime) * (-1);
    }

    #endregion
}
