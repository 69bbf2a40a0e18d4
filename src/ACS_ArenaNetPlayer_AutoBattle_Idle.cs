/*
 * Idle decision loop for the auto-battling arena network player. Each Update may cast a hero
 * skill. Otherwise it finds an enemy and either starts a combo or tracks the target.
 */
using UnityEngine;

/*----------
  ACS_ArenaNetPlayer_AutoBattle_Idle
 ----------*/
public class ACS_ArenaNetPlayer_AutoBattle_Idle : AvatarControllerState
{
    public ACS_ArenaNetPlayer_AutoBattle_Idle(AvatarController i_avatarController, int i_priority = 0, bool i_isOverrideSameState = false)
        : base(i_avatarController, i_priority, i_isOverrideSameState)
    {
    }

    public override string ToString() { return "acs_idle"; }

    public override void Update()
    {

        /* Auto Skill */
        if (true == GameOption.autoSkill && m_avatarController.skillCastTimeAI >= 1f)
        {
            // The timer is reset to 0 whenever it reached 1, even when no skill slot is found, so
            // the next attempt waits for it to refill.
            m_avatarController.skillCastTimeAI = 0f;
            Avatar.eSkillSlot skillSlot = m_avatarController.avatar.SelectHeroSkill(90);

            if (Avatar.eSkillSlot.HeroSkill_Max != skillSlot)
            {
                m_avatarController.CastSkill(skillSlot);
                return;
            }
        }

        // Nothing happens this frame if the search finds no enemy; the stored target is replaced
        // only when isAutoSelectTarget is set.
        Avatar targetAvatar = m_avatarController.avatar.SelectTargetAvatar(1000f, Action_Info.eGroup.enemy);

        if (null != targetAvatar)
        {
            if (true == m_avatarController.avatar.isAutoSelectTarget)
            {
                m_avatarController.avatar.SetTargetAvatar(targetAvatar, true);
            }


            if (null != m_avatarController.avatar.targetAvatar && m_avatarController.avatar.Check_ComboAttack(0, m_avatarController.avatar.targetAvatar) == true)
            {
                m_avatarController.StartComboAttack();
            }
            else
            {
                // With auto select on, the target is picked again with SelectAvatar before
                // tracking, so the tracked enemy can differ from the one found above.
                if (true == m_avatarController.avatar.isAutoSelectTarget)
                {
                    targetAvatar = m_avatarController.avatar.SelectAvatar(1000f, Action_Info.eGroup.enemy);
                    m_avatarController.avatar.SetTargetAvatar(targetAvatar, true);
                }
                m_avatarController.Tracking_Target(m_avatarController.avatar.targetAvatar);
            }
        }
    }
}
