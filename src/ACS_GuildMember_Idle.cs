/*
 * Guild member idle AI. While the muster button is shown and checked, the member only regroups,
 * tracking the player when more than 0.5 units away. Otherwise, member 2 first steps 1 unit to
 * member 1's right if the two overlap within 0.5. It then follows the shared idle order: a random
 * skill once per second of skillCastTimeAI, a combo attack, then tracking an enemy. Unlike the
 * friend idle, it stands still when nothing applies.
 */
using UnityEngine;
using GameKernel;

public class ACS_GuildMember_Idle : AvatarControllerState
{
    public ACS_GuildMember_Idle(AvatarController i_avatarController, int i_priority = 0, bool i_isOverrideSameState = false)
        : base(i_avatarController, i_priority, i_isOverrideSameState)
    {
    }

    public override string ToString() { return "acs_idle"; }

    public override void Update()
    {
        // activeInHierarchy requires the button and all its parents to be active, not just the
        // button object itself.
        if (SceneState_Level.instance.mainPanel.battlePanel.musterButton.gameObject.activeInHierarchy
			&& SceneState_Level.instance.mainPanel.battlePanel.musterButton.isChecked
            )
        {
            float distance = Vector3.Distance(AvatarManager.instance.avatarPlayer.transform.position, m_avatarController.avatar.transform.position);
            // Within 0.5 of the player the member just stands; either way it returns without
            // fighting.
            if (0.5f < distance)
                m_avatarController.Tracking_Player();
            return;
        }
        else
        {
            // Only member 2 moves aside, so the two members don't both step away from each other.
            if (m_avatarController.avatar == AvatarManager.instance.avatarGuildMember_2
                && null != AvatarManager.instance.avatarGuildMember_1
                )
            {
                float distance = Vector3.Distance(AvatarManager.instance.avatarGuildMember_1.transform.position, AvatarManager.instance.avatarGuildMember_2.transform.position);
                if (0.5f > distance)
                {
                    // Uses the controller's Move rather than the avatar's, as the other states
                    // here do for movement starts.
                    m_avatarController.Move(AvatarManager.instance.avatarGuildMember_1.transform.position + AvatarManager.instance.avatarGuildMember_1.transform.right * 1f);
                    return;
                }
            }
        }
        if (m_avatarController.skillCastTimeAI >= 1.0f)
        {
            m_avatarController.skillCastTimeAI = 0.0f;
            // The timer was reset just above, so even a failed pick waits another second.
            Avatar.eSkillSlot i_eSkillSlot = m_avatarController.avatar.SelectHeroSkill((int)AvatarController.eSkillTargetType.randomSkill);
            if (Avatar.eSkillSlot.HeroSkill_Max != i_eSkillSlot)
            {
                m_avatarController.CastSkill(i_eSkillSlot);
                return;
            }
        }
        Avatar targetAvatar = m_avatarController.avatar.SelectTargetAvatar_ComboAttack(0);
        if (null != targetAvatar)
        {
            m_avatarController.StartComboAttack();
            return;
        }
        // No follow-player fallback here: with no target the member stays put.
        targetAvatar = m_avatarController.avatar.SelectTargetAvatar_Tracking();
        if (null != targetAvatar)
        {
            m_avatarController.Tracking_Target(targetAvatar);
            return;
        }
    }
}
