/*
 * Closes in on the current target for the auto-battling player. A single Update issues one move
 * toward the target and completes, unless the target is missing or already within reach of the
 * opening combo hit.
 */
using UnityEngine;

internal class ACS_ArenaNetPlayer_AutoBattle_Tracking_Target : AvatarControllerState
{
    public ACS_ArenaNetPlayer_AutoBattle_Tracking_Target(AvatarController i_avatarController, int i_priority = 0, bool i_isOverrideSameState = false)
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

        // Index 0 asks whether the first combo hit can land; if it can, no move is issued.
        if (m_avatarController.avatar.Check_ComboAttack(0, m_avatarController.avatar.targetAvatar))
        {
            m_isComplete = true;
            return;
        }

        

        // Uses the target figure's targeting pivot as the destination when present, else the
        // target's own transform position.
        if (null != m_avatarController.avatar.targetAvatar.figure &&
            null != m_avatarController.avatar.targetAvatar.figure.targetingPivot)
        {
            m_avatarController.avatar.Move(m_avatarController.avatar.targetAvatar.figure.targetingPivotTransform.position);
        }
        else
        {
            m_avatarController.avatar.Move(m_avatarController.avatar.targetAvatar.transform.position);
        }

        // Completes after issuing a single move order; this state does not keep following the
        // target across frames.
        m_isComplete = true;
    }
}
