/*
 * Loads a rune's record from the game database by index and applies its effects to the owner's
 * rune value block in Formula_Status. Activate adds each effect's value and Deactivate adds the
 * negated value, so a matched pair leaves the totals where they started. Calling Activate twice
 * without a Deactivate in between doubles the bonus, so callers such as Rune_Slot must pair the
 * calls. If the lookup fails, recordRuneInfo stays null: isValid reports this, and every public
 * method checks it, so such a rune changes nothing and describes itself as an empty string.
 */
using UnityEngine;

public class Formula_Rune
{
	public Formula_Rune( Formula_Status i_formulaStatus, int i_iRuneIndex )
	{
		formulaStatus = i_formulaStatus;
		// The `as` cast yields null when the lookup returns null or a record of another type, and
		// both cases end up as an invalid rune.
		recordRuneInfo = GameKernel.GameDatabase.FindRecord( "Table_Rune_Info", i_iRuneIndex ) as Record_Rune_Info;
		if ( null == recordRuneInfo )
		{
			// The object is still constructed after this error, so callers must check isValid
			// before relying on it.
			Debug.LogError( "Find Record_Rune_Info failed!! : " + i_iRuneIndex );
			return;
		}
	}

	public Formula_Status formulaStatus	{	get; protected set;	}
	public Record_Rune_Info recordRuneInfo	{	get; protected set;	}

	/// <summary>
	/// True only when the record lookup in the constructor succeeded.
	/// </summary>
	public bool isValid		{	get {	return (null == recordRuneInfo ? false : true);	}	}

	/// <summary>
	/// Walks every effect in the record and adds its value to the matching field through SetValue.
	/// </summary>
	public void Activate()
	{
		if ( !isValid )	return;
		
		// 하나도 빠짐없이 Value가 지정되어 있어야 한다.
		foreach ( Rune_Effect_Info effect in recordRuneInfo.RuneEffectList )
			SetValue( effect.ValueName, effect.Value );
	}
	/// <summary>
	/// Undoes Activate by adding the negated value of each effect. For the integer fields the cast
	/// truncates toward zero in both directions, so a value of 2.7 adds 2 and then removes 2, and
	/// the total still returns to its start.
	/// </summary>
	public void Deactivate()
	{
		if ( !isValid )	return;

		// 하나도 빠짐없이 Value가 지정되어 있어야 한다.
		foreach ( Rune_Effect_Info effect in recordRuneInfo.RuneEffectList )
			SetValue( effect.ValueName, -effect.Value );
	}

	public string GetDescString()
	{
		if ( !isValid )	return string.Empty;

		return recordRuneInfo.desc;
	}

	/// <summary>
	/// Maps one value kind to its field in formulaValueRune and adds the signed amount there.
	/// Activate passes a positive amount and Deactivate a negative one.
	/// </summary>
	private void SetValue( Formula.eValue i_eValueType, float i_fValue )
	{
		if ( !isValid )	return;

		switch ( i_eValueType )
		{
			// 최대 체력			maxhp_add, maxhp_rate
			case Formula.eValue.maxhp_add:					formulaStatus.formulaValueRune.maxHpAdd									+= (int)i_fValue;	break;
			case Formula.eValue.maxhp_rate:					formulaStatus.formulaValueRune.maxHpRate								+= i_fValue;		break;
			// 이동 속도			movespeed_add, movespeed_rate
			case Formula.eValue.movespeed_add:				formulaStatus.formulaValueRune.moveSpeedAdd								+= i_fValue;		break;
			case Formula.eValue.movespeed_rate:				formulaStatus.formulaValueRune.moveSpeedRate							+= i_fValue;		break;
			// 공격 속도			attackspeed_rate
			case Formula.eValue.attackspeed_rate:			formulaStatus.formulaValueRune.attackSpeedRate							+= i_fValue;		break;
			// 공격력				attackpower_add, attackpower_rate
			case Formula.eValue.attackpower_add:			formulaStatus.formulaValueRune.attackPowerAdd							+= (int)i_fValue;	break;
			case Formula.eValue.attackpower_rate:			formulaStatus.formulaValueRune.attackPowerRate							+= i_fValue;		break;
			// 마법력				magicpower_add, magicpower_rate
			case Formula.eValue.magicpower_add:				formulaStatus.formulaValueRune.magicPowerAdd							+= (int)i_fValue;	break;
			case Formula.eValue.magicpower_rate:			formulaStatus.formulaValueRune.magicPowerRate							+= i_fValue;		break;
			// 위력				allpower_add, allpower_rate
			case Formula.eValue.allpower_add:				formulaStatus.formulaValueRune.allPowerAdd								+= (int)i_fValue;	break;
			case Formula.eValue.allpower_rate:				formulaStatus.formulaValueRune.allPowerRate								+= i_fValue;		break;
			// 물리 방어력			attackdefensivepower_add, attackdefensivepower_rate
			case Formula.eValue.attackdefensivepower_add:	formulaStatus.formulaValueRune.attackDefensivePowerAdd					+= (int)i_fValue;	break;
			case Formula.eValue.attackdefensivepower_rate:	formulaStatus.formulaValueRune.attackDefensivePowerRate					+= i_fValue;		break;
			// 마법 방어력			magicdefensivepower_add, magicdefensivepower_rate
			case Formula.eValue.magicdefensivepower_add:	formulaStatus.formulaValueRune.magicDefensivePowerAdd					+= (int)i_fValue;	break;
			case Formula.eValue.magicdefensivepower_rate:	formulaStatus.formulaValueRune.magicDefensivePowerRate					+= i_fValue;		break;
			// 방어력				alldefensivepower_add, alldefensivepower_rate
			case Formula.eValue.alldefensivepower_add:		formulaStatus.formulaValueRune.allDefensivePowerAdd						+= (int)i_fValue;	break;
			case Formula.eValue.alldefensivepower_rate:		formulaStatus.formulaValueRune.allDefensivePowerRate					+= i_fValue;		break;
			// 스킬 쿨 감소			skillcooltime_rate
			case Formula.eValue.skillcooltime_rate:			formulaStatus.formulaValueRune.skillCoolTimeRate						+= i_fValue;		break;
			// 치명타				critical_add, criticalamprate_add
			case Formula.eValue.critical_add:				formulaStatus.formulaValueRune.criticalAdd								+= i_fValue;		break;
			case Formula.eValue.criticalamprate_add:		formulaStatus.formulaValueRune.criticalAmpRateAdd						+= i_fValue;		break;
			// 적 타격시 체력 회복	hprecoveryperdamage_rate
			case Formula.eValue.hprecoveryperdamage_rate:	formulaStatus.formulaValueRune.hpRecoveryPerDamageRate					+= i_fValue;		break;
			// 피해 반사			damagereflection_rate, reflectiondamagedecrease_rate
			case Formula.eValue.damagereflection_rate:		formulaStatus.formulaValueRune.damageReflectionRate						+= i_fValue;		break;
			case Formula.eValue.reflectiondamagedecrease_rate:formulaStatus.formulaValueRune.reflectionDamageDecreaseRate			+= i_fValue;		break;
			// 영웅 소환 단축 시간	typeskillcast_add
			case Formula.eValue.typeskillcast_add:			formulaStatus.formulaValueRune.typeSkillCastAdd							+= i_fValue;		break;
			// 속성별 저항력		iceresistrate_add, fireresistrate_add, electricresistrate_add, earthresistrate_add
			case Formula.eValue.iceresistrate_add:			formulaStatus.formulaValueRune.AddResistRateAdd( Hero_Formula_Info.eType.Ice, i_fValue );		break;
			case Formula.eValue.fireresistrate_add:			formulaStatus.formulaValueRune.AddResistRateAdd( Hero_Formula_Info.eType.Fire, i_fValue );		break;
			case Formula.eValue.electricresistrate_add:		formulaStatus.formulaValueRune.AddResistRateAdd( Hero_Formula_Info.eType.Electric, i_fValue );	break;
			case Formula.eValue.earthresistrate_add:		formulaStatus.formulaValueRune.AddResistRateAdd( Hero_Formula_Info.eType.Earth, i_fValue );		break;
			// 모든 저항력			allresistrate_add
			case Formula.eValue.allresistrate_add:			formulaStatus.formulaValueRune.allResistRateAdd							+= i_fValue;		break;
			// 한신 유지 시간		friendtime
			case Formula.eValue.friendtime:					formulaStatus.formulaValueRune.friendTime								+= i_fValue;		break;
			// 마나 회복			mprecovery_rate
			case Formula.eValue.mprecovery_rate:			formulaStatus.formulaValueRune.mpRecoveryRate							+= i_fValue;		break;
			// 힐량						healing_power_rate
			case Formula.eValue.healing_power_rate:			formulaStatus.formulaValueRune.healingPowerRate							+= i_fValue;		break;
			// An unmapped value kind only logs a warning and changes nothing, which keeps Activate
			// and Deactivate symmetric for it.
			default:
				Debug.LogWarning( "SetValue - Find failed formula value rune: " + i_eValueType );
				break;
		}
	}
};
