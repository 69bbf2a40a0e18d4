/*
 * A passive effect that stuns the avatar. Its duration is either the resisted lifetime from the
 * passive base or a received duration passed to the second constructor, which replaces the
 * lifetime whenever it exceeds Utils.Epsilon. Activation calls avatar.Stun with the effect's
 * integer source value, the caster and that duration.
 */
using UnityEngine;

public class NetFormula_Effect_Stun : NetFormula_Effect_Passive
{
	protected float receivedLifeTime;

	public NetFormula_Effect_Stun( NetFormula i_formula, Effect_Info i_effectInfo, int i_iDeadSkillIndex, Avatar i_avatarCaster, bool i_isShowHUD, bool decoration = false )
		: base( i_formula, i_effectInfo, i_iDeadSkillIndex, i_avatarCaster, i_isShowHUD, decoration)
	{
	}

	/// <summary>
	/// Takes a duration supplied from outside. The first constructor leaves receivedLifeTime at 0,
	/// so the computed lifetime is used.
	/// </summary>
	public NetFormula_Effect_Stun( NetFormula i_formula, Effect_Info i_effectInfo, float receivedLifeTime, int i_iDeadSkillIndex, Avatar i_avatarCaster, bool i_isShowHUD, bool decoration = false )
		: base( i_formula, i_effectInfo, i_iDeadSkillIndex, i_avatarCaster, i_isShowHUD, decoration)
	{
		this.receivedLifeTime = receivedLifeTime;
	}

	protected override void Activate()
	{
		m_gameObjectFx = FxManager.instance.CreateFx( effectInfo.FxName, formula.avatar.transform, Vector3.zero );

		// Example: a received duration of 1.5 replaces a computed 3. A received duration of 0
		// keeps the computed value.
		if ( receivedLifeTime > Utils.Epsilon )
			lifeTime = receivedLifeTime;

		// A duration fully removed by resistance ends the effect without stunning.
		if ( lifeTime <= 0f )
		{
			isComplete = true;
			return;
		}

		formula.avatar.Stun( (int) effectInfo.SrcValueInt, m_avatarCaster, lifeTime );

		Create_UI_HUD_Text();
	}

	public override void OnRestartEffect(Formula i_formula, Effect_Info i_effectInfo, int i_iDeadSkillIndex, Avatar i_avatarCaster, bool i_isShowHUD)
	{
		base.OnRestartEffect ( i_formula, i_effectInfo, i_iDeadSkillIndex, i_avatarCaster, i_isShowHUD );

		// Keeps the countdown on the received duration after the base restart has recomputed it
		// from the record.
		if ( receivedLifeTime > Utils.Epsilon )
			lifeTime = receivedLifeTime;
	}

	protected override void Deactivate()
	{
		if ( null != m_gameObjectFx )
		{
			Object.Destroy( m_gameObjectFx );
			m_gameObjectFx = null;
		}
	}

	public override Color GetHUDColor()								{	return Color.yellow;	}
	public override Formula_Effect.eHUDType GetHUDType()			{	return Formula_Effect.eHUDType.text;	}
	public override string GetHUDString()							{	return LocaleString.Find( "Level.FormulaStatus.Stun" );	}
	public override string GetDescString()							{	return LocaleString.Find( "Level.FormulaStatus.Stun" );	}
};
