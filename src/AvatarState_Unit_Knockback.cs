/*
 * Skill state registered under the name "knockback"; everything else is inherited.
 */
using UnityEngine;

public class AvatarState_Unit_Knockback : AvatarState_Unit_Skill
{
    public AvatarState_Unit_Knockback() : base()
    {}

    public override string ToString()
    {
        return "knockback";
    }    
}
