/*
 * A passive effect that silences the avatar by raising the formula's silence counter while it is
 * active. Because it is a counter, overlapping silences stack, and each one removes only its own
 * increment in Deactivate.
 */
using UnityEngine;

public class NetFormula_Effect_Silence : NetFormula_Effect_Passive
{
	/// <summary>
	/// Records whether this instance raised the counter, so Deactivate lowers it at most once.
	/// </summary>
	private bool m_isSilenceApplied = false;

	public NetFormula_Effect_Silence( NetFormula i_formula, Effect_Info i_effectInfo, int i_iDeadSkillIndex, Avatar i_avatarCaster, bool i_isShowHUD, bool decoration = false )
		: base( i_formula, i_effectInfo, i_iDeadSkillIndex, i_avatarCaster, i_isShowHUD, decoration )
	{
	}

	protected override void Activate()
	{
		m_gameObjectFx = FxManager.instance.CreateFx( effectInfo.FxName, formula.avatar.transform, Vector3.zero );
		// A lifetime reduced to 0 by resistance completes the effect at once without silencing.
		// The FX has already been created and is removed by Deactivate.
		if ( lifeTime <= 0f )
		{
			isComplete = true;
			return;
		}

		formula.cc_silence.value++;
		m_isSilenceApplied = true;

		Create_UI_HUD_Text();
	}
	protected override void Deactivate()
	{
		// Only lowered when Activate raised it, so a fully resisted silence leaves the
		// counter at its earlier level.
		if ( m_isSilenceApplied )
		{
			formula.cc_silence.value--;
			m_isSilenceApplied = false;
		}
		
		if ( null != m_gameObjectFx )
		{
			Object.Destroy( m_gameObjectFx );
			m_gameObjectFx = null;
		}
	}

	public override Color GetHUDColor()								{	return Color.gray;	}
	public override Formula_Effect.eHUDType GetHUDType()			{	return Formula_Effect.eHUDType.text;	}
	public override string GetHUDString()							{	return LocaleString.Find( "Level.FormulaStatus.Silence" );	}
	public override string GetDescString()							{	return LocaleString.Find( "Level.FormulaStatus.Silence" );	}
};
