/*
 * Sorts mailinfo entries in ascending order of their expire_time values.
 */
using System;
using System.Collections;
using System.Collections.Generic;

public class ExpireTimeComparer : IComparer<mailinfo>
{
    public int Compare(mailinfo lhs, mailinfo rhs)
    {
        return lhs.expire_time.CompareTo(rhs.expire_time);
    }
}
