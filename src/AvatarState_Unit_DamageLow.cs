/*
 * Skill-driven state that only renames itself "damagelow" and inherits all other behavior.
 */
using UnityEngine;

using GameDataDatabase;

public class AvatarState_Unit_DamageLow : AvatarState_Unit_Skill
{
    public AvatarState_Unit_DamageLow() : base()
    {

    }

    public override string ToString()
    {
        return "damagelow";
    }
}
