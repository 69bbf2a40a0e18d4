/*
 * Drives the arena network player's combo. Entering casts the next hit on the current target.
 * Update chains further hits each time the avatar's ComboAttack action transitions or completes.
 * The hit index persists across entries within a short window. The state completes when any of
 * these happens: the target is lost, the next hit is refused, a move touch arrives, the avatar
 * leaves ComboAttack, or auto skill selects a hero skill.
 */
using UnityEngine;

/*------------------
  ACS_ArenaNetPlayer_Combo
 ------------------*/
public class ACS_ArenaNetPlayer_Combo : AvatarControllerState
{
    /// <summary>
    /// Next hit index; it is passed to CastComboAttack and then incremented.
    /// </summary>
    protected int                               m_iCombo;
    /// <summary>
    /// Set only when a chain ends in Update, not on the move-touch or action-change exits.
    /// </summary>
    protected float                             m_fLastComboTime;
    /// <summary>
    /// Window for continuing a chain: an end at 4.0 followed by entry at 4.1 keeps the index, and
    /// entry at 4.25 resets it.
    /// </summary>
    protected float                             m_fCheckComboTime = 0.2f;

    public ACS_ArenaNetPlayer_Combo(AvatarController i_avatarController, int i_priority = 0, bool i_isOverrideSameState = false)
        : base(i_avatarController, i_priority, i_isOverrideSameState)
    {
    }

    public override string ToString() { return "acs_comboattack"; }

    public override void OnEnterState(params object[] i_listParams)
    {
        m_isComplete = false;
        m_isTransition = false;

        // The initial stamp of 0 means a first entry after 0.2 s of runtime starts at hit 0.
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
    /// Calls the base entry first, then runs the same index, target and combo checks as the
    /// parameter overload.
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

        // Any action other than ComboAttack means the chain cannot continue.
        if (m_avatarController.avatar.stateCurrent.ToString() != "ComboAttack")
        {
            m_isComplete = true;
            return;
        }

        if (m_avatarController.touchState == AvatarController.eTouchState.move)
        {
            m_iCombo = 0;

            m_isComplete = true;
            // Ends the avatar's combo action too, and the index reset makes the next entry start
            // at hit 0.
            m_avatarController.avatar.stateCurrent.isTransition = true;
            return;
        }

        // Waits for the current hit to reach its transition or completion before deciding on the
        // next one.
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

            // A selected hero skill (any slot but HeroSkill_Max) ends the combo state instead of
            // casting the next hit.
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
