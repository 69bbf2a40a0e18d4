/*
 * Idle state for the arena network unit; Update does nothing, so the unit makes no decisions while
 * in it.
 */
using UnityEngine;

/*----------
  ACS_ArenaNetUnit_Idle
 ----------*/
public class ACS_ArenaNetUnit_Idle : AvatarControllerState
{
    public ACS_ArenaNetUnit_Idle(AvatarController i_avatarController, int i_priority = 0, bool i_isOverrideSameState = false)
        : base(i_avatarController, i_priority, i_isOverrideSameState)
    {
    }

    public override string ToString() { return "acs_idle"; }

    public override void Update()
    {
    }
}
