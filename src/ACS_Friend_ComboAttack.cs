/*
 * Controller state that casts one step of a friend avatar's combo chain on entry and completes
 * when the avatar's own ComboAttack state moves on. m_iCombo persists between entries, so
 * re-entering within m_fCheckComboTime of the last finished hit continues the chain instead of
 * restarting at step 0.
 */
using UnityEngine;
using GameKernel;

public class ACS_Friend_ComboAttack : AvatarControllerState
{
    protected int m_iCombo;
    protected float m_fLastComboTime;
    /// <summary>
    /// Continuation window of 0.2 s, measured on realtimeSinceStartup, which ignores
    /// Time.timeScale.
    /// </summary>
    protected float m_fCheckComboTime = 0.2f;

    public ACS_Friend_ComboAttack(AvatarController i_avatarController, int i_priority = 0, bool i_isOverrideSameState = false)
        : base(i_avatarController, i_priority, i_isOverrideSameState)
    {
    }

    public override string ToString() { return "acs_comboattack"; }

    public override void OnEnterState(params object[] i_listParams)
    {
        m_isComplete = false;
        m_isTransition = false;

        // Example: last hit finished at 10.0; entering at 10.15 keeps the step, entering at 10.3
        // resets it to 0.
        if (Time.realtimeSinceStartup - m_fLastComboTime >= m_fCheckComboTime)
            m_iCombo = 0;

        // If no target suits this step, the state completes without casting and m_iCombo is left
        // unchanged.
        Avatar targetAvatar = m_avatarController.avatar.SelectTargetAvatar_ComboAttack(m_iCombo);
        if (null == targetAvatar)
        {
            m_isComplete = true;
            return;
        }

        // Post-increment casts the current step, then advances the counter for the next entry.
        m_avatarController.CastComboAttack(m_iCombo++);
    }

    public override void OnEnterState()
    {
        base.OnEnterState();

        if (Time.realtimeSinceStartup - m_fLastComboTime >= m_fCheckComboTime)
            m_iCombo = 0;

        Avatar targetAvatar = m_avatarController.avatar.SelectTargetAvatar_ComboAttack(m_iCombo);
        if (null == targetAvatar)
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

        // The avatar has left its ComboAttack state (e.g. it was interrupted), so this controller
        // state ends too.
        if (m_avatarController.avatar.stateCurrent.ToString() != "ComboAttack")
        {
            m_isComplete = true;
            return;
        }

        // The finish time is recorded only here, when a hit ended normally; the earlier exits keep
        // the older timestamp.
        if (m_avatarController.avatar.stateCurrent.isTransition || m_avatarController.avatar.stateCurrent.isComplete)
        {
            m_isComplete = true;
            m_fLastComboTime = Time.realtimeSinceStartup;
            return;
        }
    }
}
