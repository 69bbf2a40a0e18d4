/*
 * Activate only spawns the effect's FX on the avatar. Any other behavior comes from
 * NetFormula_Effect_Active.
 */
using UnityEngine;

public class NetFormula_Effect_SkillCoolTimeAdd : NetFormula_Effect_Active
{
	public NetFormula_Effect_SkillCoolTimeAdd( NetFormula i_formula, Effect_Info i_effectInfo, int i_iDeadSkillIndex, Avatar i_avatarCaster, bool i_isShowHUD, bool decoration = false )
		: base( i_formula, i_effectInfo, i_iDeadSkillIndex, i_avatarCaster, i_isShowHUD, decoration )
	{
	}

	protected override void Activate()
	{
		m_gameObjectFx = FxManager.instance.CreateFx( effectInfo.FxName, formula.avatar.transform, Vector3.zero );
	}
};
