/*
 * Each Update moves an arena unit toward the enemy returned by SelectTargetAvatar. It completes
 * once some target is in reach of combo hit 0 or no enemy is found.
 */
using UnityEngine;

internal class ACS_ArenaUnit_Tracking_Target : AvatarControllerState
{
    public ACS_ArenaUnit_Tracking_Target(AvatarController i_avatarController, int i_priority = 0, bool i_isOverrideSameState = false)
        : base(i_avatarController, i_priority, i_isOverrideSameState)
    {

    }

    public override string ToString() { return "acs_tracking_target"; }

    public override void Update()
    {
        if (null != m_avatarController.avatar.SelectTargetAvatar_ComboAttack(0))
        {
            m_isComplete = true;
            return;
        }

        // The enemy is searched again every frame, so the destination follows whichever enemy the
        // search returns.
        Avatar targetAvatar = m_avatarController.avatar.SelectTargetAvatar(1000f, Action_Info.eGroup.enemy);

        if (null == targetAvatar)
        {
            m_isComplete = true;
            return;
        }

        m_avatarController.avatar.Move(targetAvatar.transform.position);
    }
}
