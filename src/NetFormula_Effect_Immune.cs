/*
 * A passive effect that makes its avatar immune to certain damage value kinds. The constructor
 * picks the immunity type from the effect type. IsImmune answers for a given damage value, and the
 * HUD and description strings are localized per immunity type. Activation only spawns an optional
 * FX.
 */
using UnityEngine;

public class NetFormula_Effect_Immune : NetFormula_Effect_Passive
{
	/* immune type */

	public enum ImmuneType
	{
		All_Immunity,
		Physical_Immunity,
		Magical_Immunity,
		Physical_Magical_Immunity,
	};
	protected ImmuneType immuneType;

	/**/

	public NetFormula_Effect_Immune( NetFormula i_formula, Effect_Info i_effectInfo, int i_iDeadSkillIndex, Avatar i_avatarCaster, bool i_isShowHUD, Effect_Info.eType i_eEffectType, bool decoration = false )
		: base( i_formula, i_effectInfo, i_iDeadSkillIndex, i_avatarCaster, i_isShowHUD, decoration)
	{
		// Any effect type other than the four immune kinds falls back to full immunity.
		switch ( i_eEffectType )
		{
		case Effect_Info.eType.allimmune:		immuneType = ImmuneType.All_Immunity;					break;
		case Effect_Info.eType.physicalimmune:	immuneType = ImmuneType.Physical_Immunity;				break;
		case Effect_Info.eType.magicalimmune:	immuneType = ImmuneType.Magical_Immunity;				break;
		case Effect_Info.eType.physicalmagicalimmune:	immuneType = ImmuneType.Physical_Magical_Immunity;	break;
		default:								immuneType = ImmuneType.All_Immunity;					break;
		}
	}

	protected override void Activate()
	{
		// The FX is optional and is created only when the record names one.
		if ( string.IsNullOrEmpty( effectInfo.FxName ) == false )
			m_gameObjectFx = FxManager.instance.CreateFx( effectInfo.FxName, formula.avatar.transform, Vector3.zero );
	}
	protected override void Deactivate()
	{
		if ( null != m_gameObjectFx )
			Object.Destroy( m_gameObjectFx );
	}

	public override Color GetHUDColor()								{	return Color.yellow;	}
	public override Formula_Effect.eHUDType GetHUDType()			{	return Formula_Effect.eHUDType.text;	}
	/// <summary>
	/// Each immunity type has its own locale key, and unknown types fall back to the general
	/// immunity text.
	/// </summary>
	public override string GetHUDString()							{
		switch (immuneType)
		{
			case ImmuneType.All_Immunity:				return LocaleString.Find( "Level.FormulaStatus.Immunity" );
			case ImmuneType.Physical_Immunity:			return LocaleString.Find( "Level.FormulaStatus.PhysicalImmunity" );
			case ImmuneType.Magical_Immunity:			return LocaleString.Find( "Level.FormulaStatus.MagicalImmunity" );
			case ImmuneType.Physical_Magical_Immunity:	return LocaleString.Find( "Level.FormulaStatus.PhysicalMagicalImmunity" );
			default:									return LocaleString.Find( "Level.FormulaStatus.Immunity" );
		}
	}
	public override string GetDescString()							{
		switch (immuneType)
		{
			case ImmuneType.All_Immunity:				return LocaleString.Find( "Level.FormulaStatus.Immunity" );
			case ImmuneType.Physical_Immunity:			return LocaleString.Find( "Level.FormulaStatus.PhysicalImmunity" );
			case ImmuneType.Magical_Immunity:			return LocaleString.Find( "Level.FormulaStatus.MagicalImmunity" );
			case ImmuneType.Physical_Magical_Immunity:	return LocaleString.Find( "Level.FormulaStatus.PhysicalMagicalImmunity" );
			default:									return LocaleString.Find( "Level.FormulaStatus.Immunity" );
		}
	}

	/// <summary>
	/// Returns true only for the hp damage kinds that the current type blocks. Every other value
	/// kind returns false.
	/// </summary>
	public bool IsImmune( Formula.eValue destValue )
	{
		switch (immuneType)
		{
			// Full immunity also blocks hp_damagereflection, which the combined physical and
			// magical type does not.
			case ImmuneType.All_Immunity:
				if(	destValue == Formula.eValue.hp_attackdefensivepower
					|| destValue == Formula.eValue.hp_magicdefensivepower
					|| destValue == Formula.eValue.hp_damagereflection
				)
					return true;
				break;
			case ImmuneType.Physical_Immunity:
				if(	destValue == Formula.eValue.hp_attackdefensivepower	)
					return true;
				break;
			case ImmuneType.Magical_Immunity:
				if(	destValue == Formula.eValue.hp_magicdefensivepower	)
					return true;
				break;
			case ImmuneType.Physical_Magical_Immunity:
				if(	destValue == Formula.eValue.hp_attackdefensivepower
					|| destValue == Formula.eValue.hp_magicdefensivepower
				)
					return true;
				break;
		}
		return false;
	}
};
