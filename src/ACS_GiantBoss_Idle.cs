/*
 * Giant boss idle: each Update refreshes the boss's target from SelectTargetAvatar_Tracking and
 * then asks the controller to cast its current skill. This relies on the controller being an
 * AvatarController_GiantBoss.
 */
using UnityEngine;
using GameKernel;

public class ACS_GiantBoss_Idle : AvatarControllerState
{
    protected Record_AIPhase_Info m_CurrentAIPhaseInfoRecord;
    protected float m_fAIPhaseAccTime;
    protected float m_fSavedHp;


    public ACS_GiantBoss_Idle(AvatarController i_avatarController, int i_priority = 0, bool i_isOverrideSameState = false)
        : base(i_avatarController, i_priority, i_isOverrideSameState) { }


    public override string ToString()
    {
        return "acs_idle";
    }

    public override void Update()
    {
        Avatar avatar = m_avatarController.avatar.SelectTargetAvatar_Tracking();
        // If no target is found, the previous target is left in place.
        if (null != avatar)
        {
            m_avatarController.avatar.SetTargetAvatar(avatar, false);
        }

        (m_avatarController as AvatarController_GiantBoss).CastNowSkill();
    }
}
