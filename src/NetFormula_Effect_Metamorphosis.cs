/*
 * A passive effect that turns the caster from one hero index into another while the effect lasts.
 * Both indices are rounded from the effect's min and max rate source values. OnStartEffect
 * transforms the caster and OnEndEffect transforms it back with the indices swapped. Update counts
 * down the lifetime and sets isComplete once it runs out. These start and restart overrides do not
 * call the base class.
 */
using UnityEngine;

public class NetFormula_Effect_Metamorphosis : NetFormula_Effect_Passive
{
	protected bool timeLimit;

	public int fromHeroIndex	{	get; protected set;	}
	public int toHeroIndex		{	get; protected set;	}

	/**/

	public NetFormula_Effect_Metamorphosis( NetFormula i_formula, Effect_Info i_effectInfo, int i_iDeadSkillIndex, Avatar i_avatarCaster, bool i_isShowHUD, bool decoration = false)
		: base( i_formula, i_effectInfo, i_iDeadSkillIndex, i_avatarCaster, i_isShowHUD, decoration)
	{
		// Rounded to the nearest integer, so a source value of 3.6 gives hero index 4.
		fromHeroIndex = Mathf.RoundToInt( i_effectInfo.SrcValue_Min_Rate.Value );
		toHeroIndex = Mathf.RoundToInt( i_effectInfo.SrcValue_Max_Rate.Value );
	}

	// IFormula_Effect 구현
	public override void OnStartEffect()
	{
		isComplete = false;

		// Without both the avatar and the caster, no color, FX, lifetime or transformation is
		// applied.
		if ( null == formula.avatar || null == m_avatarCaster )
			return;

		if ( effectInfo.Color != Effect_Info.eEffectColor.None )
			formula.avatar.shaderColorPropertyEffect.SetColor( effectInfo.effectColor );

		m_gameObjectFxLoop = FxManager.instance.CreateFx( effectInfo.LoopFxName, formula.avatar.transform, Vector3.zero );

		lifeTime = (float)effectInfo.LifeTime;
		// A lifetime below 0.001 means no time limit, so Update never completes the effect by
		// itself.
		timeLimit = lifeTime >= 0.001f ? true : false;

		if ( m_avatarCaster != null )
			m_avatarCaster.MetamorphosisHero( fromHeroIndex, toHeroIndex );
	}
	/// <summary>
	/// A restart refreshes the stored inputs, color and lifetime and releases the FX. It does not
	/// transform the caster again, so the transformation from the start stays in place.
	/// </summary>
	public override void OnRestartEffect( Formula i_formula, Effect_Info i_effectInfo, int i_iDeadSkillIndex, Avatar i_avatarCaster, bool i_isShowHUD )
	{
		Deactivate();

		formula			= i_formula;
		effectInfo		= i_effectInfo;
		m_iDeadSkillIndex	= i_iDeadSkillIndex;
		m_avatarCaster		= i_avatarCaster;
		m_isShowHUD			= i_isShowHUD;
		
		m_fValue		= m_fGetValue = 0f;

		isComplete		= false;

		if ( formula.avatar == null || m_avatarCaster == null )
			return;

		if ( effectInfo.Color != Effect_Info.eEffectColor.None )
			formula.avatar.shaderColorPropertyEffect.SetColor( effectInfo.effectColor );

		lifeTime = (float)effectInfo.LifeTime;
		timeLimit = lifeTime >= 0.001f ? true : false;
	}
	public override void OnEndEffect()
	{
		if ( null != m_gameObjectFxLoop )
		{
			Object.Destroy( m_gameObjectFxLoop );
			m_gameObjectFxLoop = null;
		}

		// The arguments are reversed compared with OnStartEffect, which undoes the transformation.
		if ( m_avatarCaster != null )
			m_avatarCaster.MetamorphosisHero( toHeroIndex, fromHeroIndex );
		
		Deactivate();
	}

	public override void Update()
	{
		if ( isComplete )	return;

		if ( timeLimit )
		{
			lifeTime -= Time.deltaTime;
			if ( lifeTime <= 0f )
			{
				isComplete = true;
				return;
			}
		}
	}

	protected override void Activate()
	{
		m_gameObjectFx = FxManager.instance.CreateFx( effectInfo.FxName, formula.avatar.transform, Vector3.zero );
	}
	protected override void Deactivate()
	{
		if ( null != m_gameObjectFx )
		{
			Object.Destroy( m_gameObjectFx );
			m_gameObjectFx = null;
		}
	}

	public override string GetHUDString()							{
		if ( string.IsNullOrEmpty( effectInfo.DescKey ) )	return string.Empty;

		return LocaleString.Find( effectInfo.DescKey );		}
	public override string GetDescString()							{
		if ( string.IsNullOrEmpty( effectInfo.DescKey ) )	return string.Empty;

		return LocaleString.Find( effectInfo.DescKey );		}
	public override Color GetHUDColor()								{	return Color.green;	}
};
