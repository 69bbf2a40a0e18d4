/*
 * Moves an arena network unit to a given point. It marks itself complete and transitioning within
 * the same entry call.
 */
using UnityEngine;

/*------------
  ACS_ArenaNetUnit_Move
 ------------*/
public class ACS_ArenaNetUnit_Move : AvatarControllerState
{
    public ACS_ArenaNetUnit_Move(AvatarController i_avatarController, int i_priority = 0, bool i_isOverrideSameState = false)
        : base(i_avatarController, i_priority, i_isOverrideSameState)
    {
    }

    public override string ToString() { return "acs_move"; }

    public override void OnEnterState(params object[] i_listParams)
    {
        base.OnEnterState(i_listParams);

        Vector3 moveDestination = (Vector3)i_listParams[0];

        m_avatarController.avatar.Move(moveDestination);

        // Both flags are set during entry, so the state reports done right after issuing the move;
        // Update only sets completion again.
        m_isComplete = true;
        m_isTransition = true;
    }

    public override void Update()
    {
        if (m_avatarController.avatar.stateCurrent == null)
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
