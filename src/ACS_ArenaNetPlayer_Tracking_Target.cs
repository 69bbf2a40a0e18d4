/*
 * Chases the current target for the arena network player. Every Update moves toward the target and
 * reserves the same destination. This repeats until the target is lost or the opening combo hit
 * becomes possible.
 */
using UnityEngine;

internal class ACS_ArenaNetPlayer_Tracking_Target : AvatarControllerState
{
    protected AvatarController_ArenaNetPlayer avatarArenaNetPlayerController;

    public ACS_ArenaNetPlayer_Tracking_Target(AvatarController i_avatarController, int i_priority = 0, bool i_isOverrideSameState = false)
        : base(i_avatarController, i_priority, i_isOverrideSameState)
    {

    }

    public override string ToString() { return "acs_tracking_target"; }

    public override void OnEnterState(params object[] i_listParams)
    {
        base.OnEnterState(i_listParams);
        
    }

    public override void Update()
    {
        if (null == m_avatarController.avatar.targetAvatar)
        {
            m_isComplete = true;
            return;
        }

        // Stops chasing as soon as combo hit 0 can reach the target.
        if (m_avatarController.avatar.Check_ComboAttack(0, m_avatarController.avatar.targetAvatar))
        {
            m_isComplete = true;
            return;
        }

        // The destination is refreshed every frame, unlike the auto-battle tracking state, which
        // completes after one move.
        if (null != m_avatarController.avatar.targetAvatar.figure &&
            null != m_avatarController.avatar.targetAvatar.figure.transform)
        {
            m_avatarController.avatar.Move(m_avatarController.avatar.targetAvatar.figure.targetingPivotTransform.position);
            // Move and MoveReservation receive the same position on every frame.
            m_avatarController.MoveReservation(m_avatarController.avatar.targetAvatar.figure.targetingPivotTransform.position);
        }
        else
        {
            m_avatarController.avatar.Move(m_avatarController.avatar.targetAvatar.transform.position);
            m_avatarController.MoveReservation(m_avatarController.avatar.targetAvatar.transform.position);
        }
    }
}
