/*
 * Player move state: entry reads a destination from the first parameter and starts the avatar
 * moving. Update completes once the avatar's state is missing or no longer MoveToPosition.
 */
using UnityEngine;
using GameKernel;

public class ACS_Player_Move : AvatarControllerState
{
    public ACS_Player_Move(AvatarController i_avatarController, int i_priority = 0, bool i_isOverrideSameState = false)
        : base(i_avatarController, i_priority, i_isOverrideSameState)
    {
    }

    public override string ToString() { return "acs_move"; }

    public override void OnEnterState(params object[] i_listParams)
    {
        base.OnEnterState();

        // The first parameter must be a boxed Vector3; any other type makes the cast throw.
        Vector3 position = (Vector3)i_listParams[0];
        m_avatarController.avatar.Move(position);
    }

    public override void Update()
    {
        if (null == m_avatarController.avatar.stateCurrent)
        {
            m_isComplete = true;
            return;
        }

        // Any other avatar state means the move finished or was interrupted.
        if ("MoveToPosition" != m_avatarController.avatar.stateCurrent.ToString())
        {
            m_isComplete = true;
            return;
        }
    }
}
