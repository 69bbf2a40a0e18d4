/*
 * Starts a combo attack for a networked player. It plays the skill's action list as the other
 * skill states do, then reports the skill index and the current target's user number through
 * master.ComboAttackStart. Leaving the state stops its coroutines and every running action.
 */
using UnityEngine;
using System.Collections.Generic;
using GameKernel;

public class AvatarState_NetPlayer_ComboAttack : AvatarState_NetPlayer_Skill
{
	public AvatarState_NetPlayer_ComboAttack()
		: base()
	{
	}

	public override string ToString()
	{
		return "ComboAttack";
	}

	protected override float GetAnimationSpeed()
	{
		// Animation speed follows the avatar's current attack speed, so faster attackers play the
		// combo faster.
		return m_avatar.formula.currentStatus.attackSpeed;
	}
	
	public override void OnEnterState(params object[] i_listParams)
	{
		InitEnterState();
		
		ParamReader paramReader = new ParamReader(i_listParams);
		//StartSkill Process
		int skillIndex = paramReader.GetValue<int>(0, 0);
		m_recordSkillInfo = GameDatabase.FindRecord("Table_Skill_Info", skillIndex) as Record_Skill_Info;
		// An unknown skill index ends the state and returns before any start signal is sent.
		if (m_recordSkillInfo == null)
		{
			Debug.Log("AvatarState_Unit_Skill - Invalid skill index!! " + i_listParams.GetValue(0).ToString() + " " + this.ToString());
			m_isComplete = true;
			return;
		}
		
		m_avatarCaster = (Avatar)i_listParams.GetValue(1);
		StopAllCoroutines();
		StartCoroutine(Coroutine_Action(m_recordSkillInfo.ActionList));
		//============================================================================

        //스킬 시전 신호를 보낸다.
        long target_user_no = 0;

        // Only Avatar_Net targets carry a user_no; having no target, or a target of any other
        // avatar type, reports 0.
        if(AvatarTarget != null && AvatarTarget is Avatar_Net)
        {
            target_user_no = (AvatarTarget as Avatar_Net).user_no;
        }

        master.ComboAttackStart(skillIndex, target_user_no);
	}

    //상태 나갈 때 강제 종료처리할 것
    public override void OnExitState()
    {
        StopAllCoroutines();
        m_avatar.StopActionAll();
    }

    protected override void OnActivate_Skill(List<Avatar> i_targetAvatarList)
    {
        base.OnActivate_Skill(i_targetAvatarList);
    }
}
