/*
 * Watches a giant boss skill. The state completes as soon as the avatar's state is missing,
 * complete, in transition, or no longer named "Skill". Its entry and exit overrides only forward
 * to the base class.
 */
using UnityEngine;
using GameKernel;

public class ACS_GiantBoss_Skill : AvatarControllerState
{
    public ACS_GiantBoss_Skill(AvatarController i_avatarController, int i_priority = 0, bool i_isOverrideSameState = false)
        : base(i_avatarController, i_priority, i_isOverrideSameState)
    {

    }

    public override string ToString()
    {
        return "acs_skill";
    }

    public override void OnEnterState(params object[] i_listParams)
    {
        base.OnEnterState(i_listParams);
    }

    public override void OnEnterState()
    {
        base.OnEnterState();
    }
    
    public override void OnExitState()
    {
        base.OnExitState();
    }

    public override void Update()
    {
        // The null check comes first so the following checks can read stateCurrent.
        if (null == m_avatarController.avatar.stateCurrent)
        {
            m_isComplete = true;
            return;
        }

        if (m_avatarController.avatar.stateCurrent.isComplete)
        {
            m_isComplete = true;
            return;
        }

        if (m_avatarController.avatar.stateCurrent.isTransition)
        {
            m_isComplete = true;
            return;
        }

        // Catches another avatar state having replaced the skill without this one being marked
        // complete.
        if (m_avatarController.avatar.stateCurrent.ToString() != "Skill")
        {
            m_isComplete = true;
            return;
        }
    }
}
