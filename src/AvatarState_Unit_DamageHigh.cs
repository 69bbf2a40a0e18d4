/*
 * Skill-driven state named "damagehigh"; both entry overloads only forward to the base, so its
 * behavior is the inherited skill behavior.
 */
using UnityEngine;

using GameDataDatabase;

public class AvatarState_Unit_DamageHigh : AvatarState_Unit_Skill
{
    public AvatarState_Unit_DamageHigh() : base()
    {

    }

    public override string ToString()
    {
        return "damagehigh";
    }

    public override void OnEnterState()
    {
        base.OnEnterState();
    }

    public override void OnEnterState(params object[] i_listParams)
    {
        base.OnEnterState(i_listParams);
    }
}
