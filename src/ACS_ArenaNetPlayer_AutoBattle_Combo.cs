/*
 * Runs the auto-battle combo for the arena network player. Entering casts the next hit on the
 * current target. Update then chains further hits each time the avatar's own ComboAttack action
 * reaches a transition or completion point. m_iCombo survives between entries, so a quick re-entry
 * continues the chain and a longer pause restarts it. The state completes when any of these
 * happens: the target is gone, the next hit is refused, a move touch arrives, the avatar leaves
 * ComboAttack, or auto skill finds a hero skill.
 */
using UnityEngine;

/*------------------
  ACS_ArenaNetPlayer_AutoBattle_Combo
 ------------------*/
public class ACS_ArenaNetPlayer_AutoBattle_Combo : AvatarControllerState
{
    /// <summary>
    /// Index of the next combo hit; CastComboAttack receives the current value and the field is
    /// then incremented.
    /// </summary>
    protected int                               m_iCombo;
    /// <summary>
    /// Real-time stamp taken when a chain ends inside Update; entry compares it against
    /// m_fCheckComboTime.
    /// </summary>
    protected float                             m_fLastComboTime;
    /// <summary>
    /// Grace window in seconds: a chain ending at 10.0 with re-entry at 10.15 keeps the index,
    /// while re-entry at 10.3 restarts it at 0.
    /// </summary>
    protected float                             m_fCheckComboTime = 0.2f;

    public ACS_ArenaNetPlayer_AutoBattle_Combo(AvatarController i_avatarController, int i_priority = 0, bool i_isOverrideSameState = false)
        : base(i_avatarController, i_priority, i_isOverrideSameState)
    {
    }

    public override string ToString() { return "acs_comboattack"; }

    public override void OnEnterState(params object[] i_listParams)
    {
        m_isComplete = false;
        m_isTransition = false;

        // m_fLastComboTime starts at 0, so any entry later than 0.2 s after startup with no prior
        // chain end begins at index 0.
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
    /// Same flow as the parameter overload; it clears the flags itself instead of calling the base
    /// entry.
    /// </summary>
    public override void OnEnterState()
    {
        m_isComplete = false;
        m_isTransition = false;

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

        // The avatar has left its combo action, so there is no hit left to chain from.
        if (m_avatarController.avatar.stateCurrent.ToString() != "ComboAttack")
        {
            m_isComplete = true;
            return;
        }

        if (m_avatarController.touchState == AvatarController.eTouchState.move)
        {
            m_iCombo = 0;

            m_isComplete = true;
            // Also flags the avatar's combo action to transition, so that action ends together
            // with this state; the index reset means the next entry starts from hit 0 regardless
            // of timing.
            m_avatarController.avatar.stateCurrent.isTransition = true;
            return;
        }

        // Chaining only happens once the avatar's current hit allows a transition or has finished;
        // before that Update does nothing.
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

            // If auto skill returns any slot other than HeroSkill_Max, the chain stops here
            // instead of casting another hit.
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
