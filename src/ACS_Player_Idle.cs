/*
 * Player idle AI, evaluated every Update. With auto skill on, it first tries a random skill once
 * per second of skillCastTimeAI. Next, with a current target it either starts a combo or chases
 * that target. Without a target it picks an enemy within 2 units and switches to hitting a level
 * object if one is selectable.
 */
using UnityEngine;
using GameKernel;

public class ACS_Player_Idle : AvatarControllerState
{
    public ACS_Player_Idle(AvatarController i_avatarController, int i_priority = 0, bool i_isOverrideSameState = false)
		: base(i_avatarController, i_priority, i_isOverrideSameState)
	{
	}

    public override string ToString() { return "acs_idle"; }

    public override void Update()
    {
        if (GameOption.autoSkill && m_avatarController.skillCastTimeAI >= 1.0f)
        {
            m_avatarController.skillCastTimeAI = 0.0f;
            Avatar.eSkillSlot i_eSkillSlot = m_avatarController.avatar.SelectHeroSkill((int)AvatarController.eSkillTargetType.randomSkill);
            if (Avatar.eSkillSlot.HeroSkill_Max != i_eSkillSlot)
            {
                m_avatarController.CastSkill(i_eSkillSlot);
                return;
            }
        }

        if (null != m_avatarController.avatar.targetAvatar)
        {
            // Step 0 is the combo entry test; failing it means the target is out of reach, so the
            // player chases instead.
            if (m_avatarController.avatar.Check_ComboAttack(0, m_avatarController.avatar.targetAvatar))
                m_avatarController.StartComboAttack();
            else
                m_avatarController.Tracking_Target(m_avatarController.avatar.targetAvatar);
            return;
        }

        // The selected enemy (possibly none) only becomes the target here; acting on it waits for
        // the next Update.
        m_avatarController.avatar.SetTargetAvatar(m_avatarController.avatar.SelectTargetAvatar(2.0f, Action_Info.eGroup.enemy), true);

        if (null != m_avatarController.avatar.SelectLevelObject())
        {
            // The key must match ACS_Player_HitLevelObject.ToString for the switch to find that
            // state.
            m_avatarController.ChangeState("acs_hitlevelobject");
            return;
        }
    }
}
