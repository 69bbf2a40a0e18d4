/*
 * Idle state whose Update does nothing, so an avatar under this controller takes no AI action;
 * "acs_idle" is the key other code uses to select it.
 */
using UnityEngine;
using GameKernel;

public class ACS_HeroInfo_Idle : AvatarControllerState
{
    public ACS_HeroInfo_Idle(AvatarController i_avatarController, int i_priority = 0, bool i_isOverrideSameState = false)
        : base(i_avatarController, i_priority, i_isOverrideSameState)
    {
    }

    public override string ToString() { return "acs_idle"; }

    public override void Update()
    {
    }
}
