/*
 * Idle logic for the arena network player. With a target, it starts a combo when the first hit can
 * land and otherwise tracks the target. Without a target, it searches for an enemy and may switch
 * to attacking a level object.
 */
using UnityEngine;

/*----------
  ACS_ArenaNetPlayer_Idle
 ----------*/
public class ACS_ArenaNetPlayer_Idle : AvatarControllerState
{
    public ACS_ArenaNetPlayer_Idle(AvatarController i_avatarController, int i_priority = 0, bool i_isOverrideSameState = false)
        : base(i_avatarController, i_priority, i_isOverrideSameState)
    {
    }

    public override string ToString() { return "acs_idle"; }

    public override void Update()
    {
        if (null != m_avatarController.avatar.targetAvatar)
        {
            if (m_avatarController.avatar.Check_ComboAttack(0, m_avatarController.avatar.targetAvatar) == true)
            {
                m_avatarController.StartComboAttack();
            }
            else
            {
                m_avatarController.Tracking_Target(m_avatarController.avatar.targetAvatar);
            }
        }
        else
        {
            // SetTargetAvatar receives whatever the search returns, possibly null; the level
            // object check below runs either way.
            m_avatarController.avatar.SetTargetAvatar(m_avatarController.avatar.SelectTargetAvatar(2f, Action_Info.eGroup.enemy), true);

            LevelObject levelObject = m_avatarController.avatar.SelectLevelObject();

            if(null != levelObject)
            {
                // Switches by name, which must equal the HitLevelObject state's ToString value
                // "acs_hitlevelobject".
                m_avatarController.ChangeState("acs_hitlevelobject");
                return;
            }
        }
    }
}
