/*
 * Holds current and target level, experience and experience cap values together.
 */
using UnityEngine;

public class ExpectationEventValue
{
   public int curLv;
   public int curExp;
   public int curExpMax;
    public int TargetLv;
    public int TargetExp;
    public int TargetExpMax;
}
