/*
 * Player attacks level objects using the combo chain. Entry picks a level object, turns the avatar
 * toward it, and casts the next combo step. Update completes when that hit ends or the avatar
 * leaves ComboAttack. Exit always stamps the time, so entering again within 0.5 s continues the
 * chain.
 */
using UnityEngine;
using GameKernel;

public class ACS_Player_HitLevelObject : AvatarControllerState
{
    protected int m_iCombo;
    protected float m_fLastComboTime;
    /// <summary>
    /// A wider window (0.5 s) than the player combo's 0.2 s, measured from the stamp set in
    /// OnExitState.
    /// </summary>
    protected float m_fCheckComboTime = 0.5f;

    public ACS_Player_HitLevelObject(AvatarController i_avatarController, int i_priority = 0, bool i_isOverrideSameState = false)
        : base(i_avatarController, i_priority, i_isOverrideSameState)
    {
    }

    public override string ToString() { return "acs_hitlevelobject"; }

    public override void OnEnterState(params object[] i_listParams)
    {
        m_isComplete = false;
        m_isTransition = false;

        // Nothing to hit: completes without casting and leaves m_iCombo unchanged.
        LevelObject levelObject = m_avatarController.avatar.SelectLevelObject();
        if (null == levelObject)
        {
            m_isComplete = true;
            return;
        }

        if (Time.realtimeSinceStartup - m_fLastComboTime >= m_fCheckComboTime)
            m_iCombo = 0;

        // Facing is set before the cast so the swing goes toward the object.
        m_avatarController.avatar.LookAt(levelObject.transform.position);
        m_avatarController.CastComboAttack(m_iCombo++);
    }

    public override void OnEnterState()
    {
        base.OnEnterState();

        LevelObject levelObject = m_avatarController.avatar.SelectLevelObject();
        if (null == levelObject)
        {
            m_isComplete = true;
            return;
        }

        if (Time.realtimeSinceStartup - m_fLastComboTime >= m_fCheckComboTime)
            m_iCombo = 0;

        m_avatarController.avatar.LookAt(levelObject.transform.position);
        m_avatarController.CastComboAttack(m_iCombo++);
    }

    public override void OnExitState()
    {
        base.OnExitState();
        // Stamped on every exit, unlike the combo states, which stamp only on some endings.
        m_fLastComboTime = Time.realtimeSinceStartup;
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

        // One hit per entry: the state ends after each swing, and idle re-enters it while an
        // object remains.
        if (m_avatarController.avatar.stateCurrent.isTransition || m_avatarController.avatar.stateCurrent.isComplete)
        {
            m_isComplete = true;
        }
    }
}
