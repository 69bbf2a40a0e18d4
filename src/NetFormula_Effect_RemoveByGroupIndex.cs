/*
 * An active effect that, when activated, spawns its FX on the avatar and removes the avatar's
 * effects whose group index matches this effect's source value.
 */
using UnityEngine;

public class NetFormula_Effect_RemoveByGroupIndex : NetFormula_Effect_Active
{
	public NetFormula_Effect_RemoveByGroupIndex( NetFormula i_formula, Effect_Info i_effectInfo, int i_iDeadSkillIndex, Avatar i_avatarCaster, bool i_isShowHUD, bool decoration = false )
		: base( i_formula, i_effectInfo, i_iDeadSkillIndex, i_avatarCaster, i_isShowHUD, decoration )
	{
	}

	protected override void Activate()
	{
		m_gameObjectFx = FxManager.instance.CreateFx( effectInfo.FxName, formula.avatar.transform, Vector3.zero );

		// The source value is cast to int, which truncates it: 3.9 selects group 3.
		formula.DestroyFormula_EffectByGroupIndex( (int) effectInfo.SrcValue );
	}
	protected override void Deactivate()
	{
		if ( null != m_gameObjectFx )
		{
			Object.Destroy( m_gameObjectFx );
			m_gameObjectFx = null;
		}
	}
};
