/*
 * Idle decision loop for an arena unit. It casts a hero skill when the timer allows. Otherwise it
 * starts a combo if a target is in reach of hit 0, and failing that it tracks the enemy found by a
 * wider search.
 */
using UnityEngine;

/*----------
  ACS_ArenaUnit_Idle
 ----------*/
public class ACS_ArenaUnit_Idle : AvatarControllerState
{
    public ACS_ArenaUnit_Idle(AvatarController i_avatarController, int i_priority = 0, bool i_isOverrideSameState = false)
        : base(i_avatarController, i_priority, i_isOverrideSameState)
    {
    }

    public override string ToString() { return "acs_idle"; }

    public override void Update()
    {
        /* Auto Skill */
        if (m_avatarController.skillCastTimeAI >= 1f)
        {
            // Runs without checking GameOption.autoSkill; the timer resets to 0 whether or not a
            // slot is found.
            m_avatarController.skillCastTimeAI = 0f;
            Avatar.eSkillSlot skillSlot = m_avatarController.avatar.SelectHeroSkill(90);

            if (Avatar.eSkillSlot.HeroSkill_Max != skillSlot)
            {
                m_avatarController.CastSkill(skillSlot);
                return;
            }
        }

        Avatar targetAvatar = m_avatarController.avatar.SelectTargetAvatar_ComboAttack(0);

        if (null != targetAvatar)
        {
            m_avatarController.StartComboAttack();
        }
        else
        {
            targetAvatar = m_avatarController.avatar.SelectTargetAvatar(1000f, Action_Info.eGroup.enemy);

            if (null != targetAvatar)
            {
                // The found avatar goes to tracking but is not set as the avatar's target.
                m_avatarController.Tracking_Target(targetAvatar);
            }
        }
    }
}
