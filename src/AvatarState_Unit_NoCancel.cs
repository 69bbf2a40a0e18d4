/*
 * Skill state registered under the name "nocancel"; everything else is inherited.
 */
using UnityEngine;

public class AvatarState_Unit_NoCancel : AvatarState_Unit_Skill
{
    public AvatarState_Unit_NoCancel() : base()
    {
    }

    public override string ToString()
    {
        return "nocancel";
    }
}
