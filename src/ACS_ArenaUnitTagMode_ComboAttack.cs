/*
 * Runs one combo hit per entry for a tag mode arena unit. The avatar picks a target for the
 * current hit index, and the hit is cast. Update completes when the avatar's ComboAttack action
 * transitions or finishes, stamping the time so that an entry within 0.2 s continues the index.
 */
using UnityEngine;

/*------------------
  ACS_ArenaUnitTagMode_ComboAttack
 ------------------*/
public class ACS_ArenaUnitTagMode_ComboAttack : AvatarControllerState
{
    protected int                               m_iCombo;
    protected float                             m_fLastComboTime;
    protected float                             m_fCheckComboTime = 0.2f;

    public ACS_ArenaUnitTagMode_ComboAttack(AvatarController i_avatarController, int i_priority = 0, bool i_isOverrideSameState = false)
        : base(i_avatarController, i_priority, i_isOverrideSameState)
    {
    }

    public override string ToString() { return "acs_comboattack"; }

    public override void OnEnterState(params object[] i_listParams)
    {
        m_isComplete = false;
        m_isTransition = false;

        if (Time.realtimeSinceStartup - m_fLastComboTime >= m_fCheckComboTime)
        {
            m_iCombo = 0;
        }

        // Takes the hit index, and its result serves only as a go or no-go; it is not stored as
        // the avatar's target.
        Avatar targetAvatar = m_avatarController.avatar.SelectTargetAvatar_ComboAttack(m_iCombo);

        if (null == targetAvatar)
        {
            m_isComplete = true;
            return;
        }

        m_avatarController.CastComboAttack(m_iCombo++);
    }

    public override void OnEnterState()
    {
        m_isComplete = false;
        m_isTransition = false;

        if (Time.realtimeSinceStartup - m_fLastComboTime >= m_fCheckComboTime)
        {
            m_iCombo = 0;
        }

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

        if (m_avatarController.avatar.stateCurrent.ToString() != "ComboAttack")
        {
            m_isComplete = true;
            return;
        }

        // No hit is chained here. For example, a hit 0 ending at 3.0 followed by entry at 3.1
        // casts hit 1, while entry at 3.3 casts hit 0 again.
        if (true == m_avatarController.avatar.stateCurrent.isTransition | true == m_avatarController.avatar.stateCurrent.isComplete)
        {
            m_isComplete = true;
            m_fLastComboTime = Time.realtimeSinceStartup;
            return;
        }
    }
}
