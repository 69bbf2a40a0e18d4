/*
 * Runs the knockback skill's action list from the skill table, with the index in parameter 0 and
 * the caster in parameter 1. It calls InitEnterState rather than the skill base entry, so movement
 * is not locked and skillDone and localSkill are not reset. A missing record completes the state
 * at once.
 */
using UnityEngine;

public class AvatarState_NetUnit_Knockback : AvatarState_NetUnit_Skill
{
	public AvatarState_NetUnit_Knockback() {}
	public override string ToString() { return "knockback"; }	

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
