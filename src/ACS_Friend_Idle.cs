/*
 * Friend idle AI, evaluated every Update in priority order. It first returns toward the player
 * when more than 15 units away. Otherwise it tries a random skill once per second of
 * skillCastTimeAI, then a combo attack, then tracking an enemy. When none of these applies it
 * falls back to following the player. Each branch hands control to the controller and returns, so
 * only one action starts per frame.
 */
using UnityEngine;
using GameKernel;

public class ACS_Friend_Idle : AvatarControllerState
{
    public ACS_Friend_Idle(AvatarController i_avatarController, int i_priority = 0, bool i_isOverrideSameState = false)
        : base(i_avatarController, i_priority, i_isOverrideSameState)
    {
    }

    public override string ToString() { return "acs_idle"; }

    public override void Update()
    {
        float distance = Vector3.Distance(AvatarManager.instance.avatarPlayer.transform.position, m_avatarController.avatar.transform.position);
        // Staying near the player outranks fighting once the gap exceeds 15 units.
        if (15.0f < distance)
        {
            m_avatarController.Tracking_Player();
            return;
        }

        if (m_avatarController.skillCastTimeAI >= 1.0f)
        {
            // The timer is reset before selection, so a failed pick still waits another second.
            m_avatarController.skillCastTimeAI = 0.0f;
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
        targetAvatar = m_avatarController.avatar.SelectTargetAvatar_Tracking();
        if (null != targetAvatar)
        {
            m_avatarController.Tracking_Target(targetAvatar);
            return;
        }

        // Nothing to fight, so the friend keeps following the player.
        m_avatarController.Tracking_Player();
    }
}
