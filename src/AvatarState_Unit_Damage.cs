/*
 * Skill-driven state that only changes its name to "damage" and inherits everything else.
 */
using UnityEngine;

using GameDataDatabase;

public class AvatarState_Unit_Damage : AvatarState_Unit_Skill
{
    public AvatarState_Unit_Damage() : base()
    {

    }

    public override string ToString()
    {
        return "damage";
    }
}
