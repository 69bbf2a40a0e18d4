/*
 * Moves the auto-battling player to a given point and stays active while the avatar's action is
 * MoveToPosition.
 */
using UnityEngine;

/*------------
  ACS_ArenaNetPlayer_AutoBattle_Move
 ------------*/
public class ACS_ArenaNetPlayer_AutoBattle_Move : AvatarControllerState
{
    public ACS_ArenaNetPlayer_AutoBattle_Move(AvatarController i_avatarController, int i_priority = 0, bool i_isOverrideSameState = false)
        : base(i_avatarController, i_priority, i_isOverrideSameState)
    {
    }

    public override string ToString() { return "acs_move"; }

    public override void OnEnterState(params object[] i_listParams)
    {
        base.OnEnterState(i_listParams);

        // The first parameter must be a boxed Vector3; a missing first argument or a value of
        // another type throws here.
        Vector3 moveDestination = (Vector3)i_listParams[0];

        m_avatarController.avatar.Move(moveDestination);
    }

    public override void Update()
    {
        if (m_avatarController.avatar.stateCurrent == null)
        {
            m_isComplete = true;
            return;
        }

        // Completion follows the avatar's action, whatever ended the move.
        if ("MoveToPosition" != m_avatarController.avatar.stateCurrent.ToString())
        {
            m_isComplete = true;
            return;
        }
    }
}
