/*
 * Runs a knockback as a skill: OnEnterState reads the skill index and caster from the parameters,
 * loads the record and restarts the inherited Coroutine_Action. Unlike the base entry, it skips
 * base.OnEnterState, the local flag, currentSkillIndex and the CastSkillStart report.
 */
using UnityEngine;

public class AvatarState_NetMarionette_Knockback : AvatarState_NetMarionette_Skill
{
	public AvatarState_NetMarionette_Knockback()
	{
	}

	public override string ToString()
	{
		return "knockback";
	}

	public override void OnEnterState(params object[] i_listParams)
	{
		this.InitEnterState();
		ParamReader paramReader = new ParamReader(i_listParams);
		int value = paramReader.GetValue<int>(0, 0);
		this.m_recordSkillInfo = (Record_Skill_Info)GameKernel.GameDatabase.FindRecord("Table_Skill_Info", value);
		if (this.m_recordSkillInfo == null)
		{
			Debug.Log(string.Concat(new object[]
			{
				"AvatarState_Unit_Skill - Invalid skill index!! ",
				i_listParams.GetValue(0).ToString(),
				" ",
				this.ToString()
			}));
			this.m_isComplete = true;
			return;
		}
		this.m_avatarCaster = (Avatar)i_listParams.GetValue(1);
		base.StopAllCoroutines();
		base.StartCoroutine(this.Coroutine_Action(this.m_recordSkillInfo.ActionList));
	}
}
