/*
 * Attacks a level object with a combo hit for the arena network player. Entry picks the object,
 * faces it and casts the next hit. Update completes once the avatar's ComboAttack action
 * transitions or ends. Exit stamps the time, so re-entering within m_fCheckComboTime continues the
 * hit index.
 */
using UnityEngine;

/*----------------------------
  ACS_ArenaNetPlayer_HitLevelObject
 ---------------------------*/
public class ACS_ArenaNetPlayer_HitLevelObject : AvatarControllerState
{
    protected int                               m_iCombo;
    protected float                             m_fLastComboTime;
    /// <summary>
    /// Half-second window: exit at 5.0 with re-entry at 5.4 keeps the index, and re-entry at 5.6
    /// resets it to 0.
    /// </summary>
    protected float                             m_fCheckComboTime = 0.5f;

    public ACS_ArenaNetPlayer_HitLevelObject(AvatarController i_avatarController, int i_priority = 0, bool i_isOverrideSameState = false)
        : base(i_avatarController, i_priority, i_isOverrideSameState)
    {
    }

    public override string ToString() { return "acs_hitlevelobject"; }

    public override void OnEnterState(params object[] i_listParams)
    {
        m_isComplete = false;
        m_isTransition = false;

        // If SelectLevelObject returns nothing, the state completes without casting and the index
        // is left untouched.
        LevelObject levelObject = m_avatarController.avatar.SelectLevelObject();

        if (null == levelObject)
        {
            m_isComplete = true;
            return;
        }

        if (Time.realtimeSinceStartup - m_fLastComboTime >= m_fCheckComboTime)
        {
            m_iCombo = 0;
        }

        // Faces the object first so the hit is aimed at it.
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
        {
            m_iCombo = 0;
        }
        m_avatarController.avatar.LookAt(levelObject.transform.position);
        m_avatarController.CastComboAttack(m_iCombo++);
    }

    public override void OnExitState()
    {
        base.OnExitState();

        // The timestamp is taken on every exit, unlike the target combo states, which set it only
        // when a chain ends.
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

        // Only one hit per entry: nothing is chained, and the state ends at the hit's transition
        // or completion.
        if (true == m_avatarController.avatar.stateCurrent.isTransition | true == m_avatarController.avatar.stateCurrent.isComplete)
        {
            m_isComplete = true;
        }
    }
}
