/// <summary>
/// The base class for passive effects. On start and on restart it sets lifeTime from the record.
/// For a debuff landing on an avatar other than the caster, it shortens that lifetime by the
/// target's resistance to the caster hero's element type, and then calls Activate. A restart calls
/// Deactivate before reapplying, and OnEndEffect calls Deactivate after the base end.
/// </summary>
public class NetFormula_Effect_Passive : NetFormula_Effect
{
	public NetFormula_Effect_Passive( NetFormula i_formula, Effect_Info i_effectInfo, int i_iDeadSkillIndex, Avatar i_avatarCaster, bool i_isShowHUD, bool decoration = false )
		: base( i_formula, i_effectInfo, i_iDeadSkillIndex, i_avatarCaster, i_isShowHUD, decoration )
	{
	}

	// IFormula_Effect 구현
	public override void OnStartEffect()
	{
		base.OnStartEffect();

		lifeTime = (float)effectInfo.LifeTime;
		// Example: a lifetime of 4 with a resist rate of 0.25 gives 4 × 0.75 = 3. A resist rate of
		// 1 or more clamps the lifetime to 0, which Silence and Stun treat as fully resisted.
		if ( !effectInfo.IsBuff && formula.avatar != m_avatarCaster )
			lifeTime *= UnityEngine.Mathf.Clamp01( 1f - formula.currentStatus.GetResistRate( m_avatarCaster.formula.currentStatus.playHeroInfo.recordHeroInfo.HeroFormulaInfo.Type ) );
			
		Activate();
	}
	public override void OnRestartEffect( Formula i_formula, Effect_Info i_effectInfo, int i_iDeadSkillIndex, Avatar i_avatarCaster, bool i_isShowHUD )
	{
		// Releases whatever the previous activation set up before the new inputs are applied and
		// Activate runs again.
		Deactivate();

		base.OnRestartEffect( i_formula, i_effectInfo, i_iDeadSkillIndex, i_avatarCaster, i_isShowHUD );

		lifeTime = (float)effectInfo.LifeTime;
		if ( !effectInfo.IsBuff && formula.avatar != m_avatarCaster )
			lifeTime *= UnityEngine.Mathf.Clamp01( 1f - formula.currentStatus.GetResistRate( m_avatarCaster.formula.currentStatus.playHeroInfo.recordHeroInfo.HeroFormulaInfo.Type ) );

		Activate();
	}
	public override void OnEndEffect()
	{
		base.OnEndEffect();
		Deactivate();
	}
};
