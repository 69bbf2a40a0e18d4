/*
 * Handles the arena network unit's combo. Entering casts the next hit on the current target.
 * Update chains further hits whenever the avatar's ComboAttack action transitions or completes. A
 * short grace window lets the hit index carry over between entries. Completion follows any of
 * these: target loss, a refused hit, a move touch, leaving ComboAttack, or an auto-selected hero
 * skill.
 */
using UnityEngine;

/*------------------
  ACS_ArenaNetUnit_Combo
 ------------------*/
public class ACS_ArenaNetUnit_Combo : AvatarControllerState
{
    /// <summary>
    /// Hit index handed to CastComboAttack, incremented after each cast.
    /// </summary>
    protected int                               m_iCombo;
    /// <summary>
    /// Stamped when a chain stops inside Update because of the target, the combo check or a hero
    /// skill.
    /// </summary>
    protected float                             m_fLastComboTime;
    /// <summary>
    /// Chain grace time: a stamp at 7.0 and entry at 7.05 keep the index, while entry at 7.5
    /// restarts at hit 0.
    /// </summary>
    protected float                             m_fCheckComboTime = 0.2f;

    public ACS_ArenaNetUnit_Combo(AvatarController i_avatarController, int i_priority = 0, bool i_isOverrideSameState = false)
        : base(i_avatarController, i_priority, i_isOverrideSameState)
    {
    }

    public override string ToString() { return "acs_comboattack"; }

    public override void OnEnterState(params object[] i_listParams)
    {
        m_isComplete = false;
        m_isTransition = false;

        // With the stamp still at its initial 0, entries after 0.2 s of runtime always start from
        // hit 0.
        if (Time.realtimeSinceStartup - m_fLastComboTime >= m_fCheckComboTime)
        {
            m_iCombo = 0;
        }

        

        if (null == m_avatarController.avatar.targetAvatar)
        {
            m_isComplete = true;
            return;
        }
        
        if (m_avatarController.avatar.Check_ComboAttack(m_iCombo, m_avatarController.avatar.targetAvatar) == false)
        {
            m_isComplete = true;
            return;
        }

        m_avatarController.CastComboAttack(m_iCombo++);
    }

    /// <summary>
    /// Base entry runs first; the rest mirrors the parameter overload.
    /// </summary>
    public override void OnEnterState()
    {
        base.OnEnterState();

        if (Time.realtimeSinceStartup - m_fLastComboTime >= m_fCheckComboTime)
        {
            m_iCombo = 0;
        }



        if (null == m_avatarController.avatar.targetAvatar)
        {
            m_isComplete = true;
            return;
        }

        if (m_avatarController.avatar.Check_ComboAttack(m_iCombo, m_avatarController.avatar.targetAvatar) == false)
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

        // Leaving the ComboAttack action ends the state without stamping the time.
        if (m_avatarController.avatar.stateCurrent.ToString() != "ComboAttack")
        {
            m_isComplete = true;
            return;
        }

        if (m_avatarController.touchState == AvatarController.eTouchState.move)
        {
            m_iCombo = 0;

            m_isComplete = true;
            // Forces the avatar's combo action to transition as well, and the index reset means
            // the next entry begins at hit 0.
            m_avatarController.avatar.stateCurrent.isTransition = true;
            return;
        }

        // Nothing is decided until the current hit reaches its transition or completion.
        if (true == m_avatarController.avatar.stateCurrent.isTransition | true == m_avatarController.avatar.stateCurrent.isComplete)
        {
            if (null == m_avatarController.avatar.targetAvatar)
            {
                m_isComplete = true;
                m_avatarController.avatar.stateCurrent.isTransition = true;
                m_fLastComboTime = Time.realtimeSinceStartup;
                return;
            }

            if (m_avatarController.avatar.Check_ComboAttack(m_iCombo, m_avatarController.avatar.targetAvatar) == false)
            {
                m_isComplete = true;
                m_fLastComboTime = Time.realtimeSinceStartup;
                return;
            }

            // When auto skill yields a slot other than HeroSkill_Max, the state ends rather than
            // chaining another hit.
            if (true == GameOption.autoSkill)
            {
                Avatar.eSkillSlot skillSlot = m_avatarController.avatar.SelectHeroSkill(90);

                if (Avatar.eSkillSlot.HeroSkill_Max != skillSlot)
                {
                    m_isComplete = true;
                    m_fLastComboTime = Time.realtimeSinceStartup;
                    return;
                }
            }

            m_avatarController.CastComboAttack(m_iCombo++);
        }
    }
}
