/*
 * Runs the action list of a skill tagged nocancel, taking the skill index from parameter 0 and the
 * caster from parameter 1. Like the knockback state, it uses InitEnterState instead of the skill
 * base entry, so movement is not locked and the skillDone and localSkill flags keep their earlier
 * values.
 */
using UnityEngine;

public class AvatarState_NetUnit_NoCancel : AvatarState_NetUnit_Skill
{
	public AvatarState_NetUnit_NoCancel() {}
	public override string ToString() { return "nocancel"; }	

	//! Function of AvatarState
	public override void OnEnterState( params object[] i_listParams )
	{
		InitEnterState();

		ParamReader reader = new ParamReader( i_listParams );
		
		int index = reader.GetValue<int>(0, 0);
		m_recordSkillInfo = GameKernel.GameDatabase.FindRecord("Table_Skill_Info", index) as Record_Skill_Info;
		if( null == m_recordSkillInfo )
		{
			Debug.Log("AvatarState_Unit_Skill - Invalid skill index!! " + i_listParams.GetValue(0).ToString() + " " + ToString());
			
			m_isComplete = true;
		} else
		{
			m_avatarCaster = (Avatar)i_listParams.GetValue(1);
			
			StopAllCoroutines();
			StartCoroutine(Coroutine_Action(m_recordSkillInfo.ActionList));
		}
	}
}
