/*
 * Moves the arena network player to a given point and records that point with MoveReservation. The
 * state stays active while the avatar's action is MoveToPosition.
 */
using UnityEngine;

/*------------
  ACS_ArenaNetPlayer_Move
 ------------*/
public class ACS_ArenaNetPlayer_Move : AvatarControllerState
{
    public ACS_ArenaNetPlayer_Move(AvatarController i_avatarController, int i_priority = 0, bool i_isOverrideSameState = false)
        : base(i_avatarController, i_priority, i_isOverrideSameState)
    {
    }

    public override string ToString() { return "acs_move"; }

    public override void OnEnterState(params object[] i_listParams)
    {
        // Calls the parameterless base entry, not the overload that receives the parameters.
        base.OnEnterState();

        // A boxed Vector3 must be the first parameter; another type throws an
        // InvalidCastException, and an empty list throws an IndexOutOfRangeException.
        Vector3 moveDestination = (Vector3)i_listParams[0];

        m_avatarController.avatar.Move(moveDestination);
        m_avatarController.MoveReservation(moveDestination);
    }

    public override void Update()
    {
        if (null == m_avatarController.avatar.stateCurrent)
        {
            m_isComplete = true;
            return;
        }

        if ("MoveToPosition" != m_avatarController.avatar.stateCurrent.ToString())
        {
            m_isComplete = true;
            return;
        }
    }
}
