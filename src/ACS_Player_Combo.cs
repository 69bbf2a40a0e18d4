/*
 * Drives the player's combo chain against avatar.targetAvatar. Entry casts the current step if
 * Check_ComboAttack allows it. Update then chains further steps inside the same state each time
 * the avatar's ComboAttack hit finishes. A move touch aborts the chain and resets the counter. A
 * lost target, a failed check, or an available auto skill ends the state with the finish time
 * stamped, so quick re-entry continues the chain.
 */
using UnityEngine;
using GameKernel;

public class ACS_Player_Combo : AvatarControllerState
{
    protected int m_iCombo;
    protected float m_fLastComboTime;
    /// <summary>
    /// Re-entering within 0.2 s of the stamped finish keeps the current step; otherwise the chain
    /// restarts at 0.
    /// </summary>
    protected float m_fCheckComboTime = 0.2f;

    public ACS_Player_Combo(AvatarController i_avatarController, int i_priority = 0, bool i_isOverrideSameState = false)
        : base(i_avatarController, i_priority, i_isOverrideSameState)
    {
    }

    public override string ToString() { return "acs_comboattack"; }

    public override void OnEnterState(params object[] i_listParams)
    {
        m_isComplete = false;
        m_isTransition = false;

        if (Time.realtimeSinceStartup - m_fLastComboTime >= m_fCheckComboTime)
            m_iCombo = 0;

        // No target: completes without casting, and m_iCombo keeps its value (possibly already
        // reset above).
        if (null == m_avatarController.avatar.targetAvatar)
        {
            m_isComplete = true;
            return;
        }
        // The step about to be cast must be usable against the current target.
        if (!m_avatarController.avatar.Check_ComboAttack(m_iCombo, m_avatarController.avatar.targetAvatar))
        {
            m_isComplete = true;
            return;
        }

        m_avatarController.CastComboAttack(m_iCombo++);
    }

    public override void OnEnterState()
    {
        base.OnEnterState();

        if (Time.realtimeSinceStartup - m_fLastComboTime >= m_fCheckComboTime)
            m_iCombo = 0;

        if (null == m_avatarController.avatar.targetAvatar)
        {
            m_isComplete = true;
            return;
        }
        if (!m_avatarController.avatar.Check_ComboAttack(m_iCombo, m_avatarController.avatar.targetAvatar))
        {
            m_isComplete = true;
            return;
        }

        m_avatarController.CastComboAttack(m_iCombo++);
    }

    public override void OnExitState()
    {
        base.OnExitState();
    }

    public override void Update()
    {
        if (null == m_avatarController.avatar.stateCurrent)
        {
            m_isComplete = true;
            return;
        }

        if (m_avatarController.avatar.stateCurrent.ToString() != "ComboAttack")
        {
            m_isComplete = true;
            return;
        }

        // Player input to move wins: the chain resets and the avatar's state is flagged for
        // transition so movement can take over immediately.
        if (m_avatarController.touchState == AvatarController.eTouchState.move)
        {
            m_iCombo = 0;
            m_isComplete = true;
            m_avatarController.avatar.stateCurrent.isTransition = true;
            return;
        }

        // The current hit has ended, so decide whether to chain the next step.
        if (m_avatarController.avatar.stateCurrent.isTransition || m_avatarController.avatar.stateCurrent.isComplete)
        {
            // Target lost: the avatar state is flagged for transition and the time is stamped for
            // continuation.
            if (null == m_avatarController.avatar.targetAvatar)
            {
                m_isComplete = true;
                m_avatarController.avatar.stateCurrent.isTransition = true;
                m_fLastComboTime = Time.realtimeSinceStartup;
                return;
            }
            // The next step cannot reach the target; the state ends and leaves the avatar state as
            // it is.
            if (!m_avatarController.avatar.Check_ComboAttack(m_iCombo, m_avatarController.avatar.targetAvatar))
            {
                m_isComplete = true;
                m_fLastComboTime = Time.realtimeSinceStartup;
                return;
            }

            // With auto skill on, an available skill ends the combo so idle can cast it; the slot
            // picked here is not cast.
            if (GameOption.autoSkill)
            {
                Avatar.eSkillSlot i_eSkillSlot = m_avatarController.avatar.SelectHeroSkill((int)AvatarController.eSkillTargetType.randomSkill);
                if (Avatar.eSkillSlot.HeroSkill_Max != i_eSkillSlot)
                {
                    m_isComplete = true;
                    m_fLastComboTime = Time.realtimeSinceStartup;
                    return;
                }
            }
            // Chains the next step without leaving this state, so m_isComplete stays false.
            m_avatarController.CastComboAttack(m_iCombo++);
        }
    }
}
