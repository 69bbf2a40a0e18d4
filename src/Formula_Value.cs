/*
 * Holds a set of stat modifiers, both flat amounts and rates, for HP, speed, power, defense,
 * critical, reflection, resist, skill block, bonuses and recovery. Each modifier lives in a
 * Secure* field behind a float or int property. Values are overwritten from an Effect_Info, a
 * level extension record or another instance. They are accumulated from effects, builder entries,
 * essence stamps and the per-type Add methods. Property setters and the two per-type Add methods
 * make formula.currentStatus recalculate the affected stat at once, but the Fill, AddValueBy and
 * CopyValue methods only change fields, so their callers must trigger recalculation.
 * Build_ValueDesc turns each nonzero stat it checks into a ValueDesc keyed and sorted by
 * Formula.eValue.
 */
using System.Collections.Generic;
using GameKernel;

/// <summary>
/// Flat amounts for HP, power and defense are stored as ints and every other modifier as a float,
/// so any float input aimed at an int field is truncated on the way in. The bulk methods read and
/// write the protected fields directly, bypassing the public properties and their recalculation.
/// </summary>
public class Formula_Value
{
	// 최대 체력 배율.
	protected SecureFloat m_fMaxHpRate		= (SecureFloat)0f;
	// 최대 체력 추가.
	protected SecureInt	  m_iMaxHpAdd		= (SecureInt)0;
	// 공격 속도 증가 배율 
	protected SecureFloat m_fAttackSpeedRate	= (SecureFloat)0f;
	// 이동 속도 배율 (오히려 속도를 늘리는 것은 음수)
	protected SecureFloat m_fMoveSpeedRate	= (SecureFloat)0f;
	// 이동 속도 증가 (오히려 속도를 늘리는 것은 음수)
	protected SecureFloat m_fMoveSpeedAdd	= (SecureFloat)0f;
	// 공격력 배율
	protected SecureFloat m_fAttackPowerRate	= (SecureFloat)0f;
	// 공격력 추가
	protected SecureInt	  m_iAttackPowerAdd = (SecureInt)0;
	// 마법력 배율
	protected SecureFloat m_fMagicPowerRate	= (SecureFloat)0f;
	// 마법력 추가
	protected SecureInt	  m_iMagicPowerAdd  = (SecureInt)0;
	// 모든 파워 배율
	protected SecureFloat m_fAllPowerRate		= (SecureFloat)0f;
	// 모든 파워 추가
	protected SecureInt	  m_iAllPowerAdd		= (SecureInt)0;
	// 공격 방어력 배율
	protected SecureFloat m_fAttackDefensivePowerRate	= (SecureFloat)0f;
	// 공격 방어력 추가
	protected SecureInt	  m_iAttackDefensivePowerAdd = (SecureInt)0;
	// 마법 방어력 배율
	protected SecureFloat m_fMagicDefensivePowerRate	 = (SecureFloat)0f;
	// 마법 방어력 추가
	protected SecureInt	  m_iMagickDefensivePowerAdd = (SecureInt)0;
	// 모든 방어력 추가
	protected SecureInt	  m_iAllDefensivePowerAdd  = (SecureInt)0;
	// 모든 방어력 배율
	protected SecureFloat m_fAllDefensivePowerRate = (SecureFloat)0f;
	// 스킬 쿨 타임 배율 (스킬 쿨 타임 감소는 마이너스)
	protected SecureFloat m_fSkillCoolTimeRate	= (SecureFloat)0f;
	// 크리티컬 추가
	protected SecureFloat m_fCriticalAdd			= (SecureFloat)0f;
	// 크리티컬 배율 추가 
	protected SecureFloat m_fCriticalAmpRateAdd	= (SecureFloat)0f;
	// 1의 공격력 당 회복되는 체력의 비율.
	protected SecureFloat m_fHpRecoveryPerDamageRate	= (SecureFloat)0f;
	// 반사 배율.
	protected SecureFloat m_fDamageReflectionRate	= (SecureFloat)0f;
	// 반사된 대미지의 감소율.
	protected SecureFloat m_fReflectionDamageDecreaseRate	= (SecureFloat)0f;
	// 스킬의 타입 증가
	protected SecureFloat m_fTypeSkillCastAdd		= (SecureFloat)0f;
	// 속성 저항력 추가.
	protected SecureFloat m_fAllResistRateAdd		= (SecureFloat)0f;
	// 경험치 보정 추가.
	protected SecureFloat m_fExpBonusRate			= (SecureFloat)0f;
	// 골드 보정 추가.
	protected SecureFloat m_fGoldBonusRate			= (SecureFloat)0f;
	// 명예 보정 추가.
	protected SecureFloat m_fHonorBonusRate			= (SecureFloat)0f;
	// 속성별 저항력 추가.
	protected SecureFloat[] m_arrayResistRateAdd			= new SecureFloat[ 4 ];
	// 타입 스킬 블락 추가.
	protected SecureFloat m_fAllTypeSkillBlockAdd	= (SecureFloat)0f;
	// 타입별 스킬  블락 추가.
	protected SecureFloat[] m_arrayTypeSkillBlockAdd		= new SecureFloat[ 4 ];	
	// 회복 상태 지속 시간 변경.
	protected SecureFloat m_fFriendTime		= (SecureFloat)0f;
	// MP 리젠 비율.
	protected SecureFloat m_fMpRecoveryRate		= (SecureFloat) 1f;
	// 회복량 증가 (1f가 기본 100%)
	protected SecureFloat m_fHealingPowerRate		= (SecureFloat) 1f;

		
	// 외부 접근 인터페이스.
		public Formula_Value( Formula i_formula, bool isBaseValue = true )
		{
			// A null formula is accepted here. Such an instance can still be filled, summed,
			// copied and described, but any property setter or per-type Add method dereferences
			// formula and would throw a NullReferenceException.
			formula = i_formula;
			
			// healingPowerRate and mpRecoveryRate keep their field default of 1 only for a base
			// value that has a formula. A null formula or isBaseValue false drops both to 0, so
			// every field of such an instance starts at zero.
			if( formula == null || isBaseValue == false )
			{
				m_fHealingPowerRate = 0f;
				m_fMpRecoveryRate = 0f;
			}

			// Each of the four slots in both per-type arrays gets an explicit zero. The first +=
			// in AddResistRateAdd or AddTypeSkillBlockAdd then starts from 0, and Build_ValueDesc
			// reports no per-type resist until one is added.
			for( int i = 0; i < 4; ++i )
			{
				m_arrayResistRateAdd[ i ] = (SecureFloat)0f;
				m_arrayTypeSkillBlockAdd[ i ] = (SecureFloat)0f;
			}
		}
			
		/// <summary>
		/// Only this class and its subclasses can reassign it. The constructor sets it once, and
		/// CopyValue leaves it untouched, so a copy keeps reporting to its own formula.
		/// </summary>
		public Formula  formula			{ get; protected set; }
			
		/// <summary>
		/// Each setter stores the value and then immediately calls the matching Calculate method on
		/// formula.currentStatus. Setting several properties in a row therefore runs one
		/// recalculation per assignment. The bulk Fill, Add and Copy methods skip this step.
		/// </summary>
		public float    maxHpRate		{ 
			get { return m_fMaxHpRate; } 
			set { m_fMaxHpRate = value;		formula.currentStatus.Calculate_MaxHp();				}	
		}
		// 최대 체력 추가.
		public int		maxHpAdd		{ 
			get { return m_iMaxHpAdd; } 
			set { m_iMaxHpAdd = value;		formula.currentStatus.Calculate_MaxHp();				}	
		}
		// 공격 속도 증가 배율 
		public float	attackSpeedRate	{ 
			get { return m_fAttackSpeedRate; } 
			set { m_fAttackSpeedRate = value;		formula.currentStatus.Calcualte_AttackSpeed();				}	
		}
		// 이동 속도 배율 (오히려 속도를 늘리는 것은 음수)
		public float	moveSpeedRate	{ 
			// The rate and add of a pair share one recalculation call, here Calculate_MoveSpeed.
			// The same holds for the HP, attack power, magic power and defense pairs.
			get { return m_fMoveSpeedRate; } 
			set { m_fMoveSpeedRate = value;		formula.currentStatus.Calculate_MoveSpeed();				}	
		}
		// 이동 속도 증가 (오히려 속도를 늘리는 것은 음수)
		public float	moveSpeedAdd	{ 
			get { return m_fMoveSpeedAdd; } 
			set { m_fMoveSpeedAdd = value;		formula.currentStatus.Calculate_MoveSpeed();				}	
		}
		// 공격력 배율
		public float	attackPowerRate	{ 
			get { return m_fAttackPowerRate; } 
			set { m_fAttackPowerRate = value;		formula.currentStatus.Calculate_AttackPower();				}	
		}
		// 공격력 추가
		public int		attackPowerAdd	{ 
			get { return m_iAttackPowerAdd; } 
			set { m_iAttackPowerAdd = value;		formula.currentStatus.Calculate_AttackPower();				}	
		}
		// 마법력 배율
		public float	magicPowerRate	{ 
			get { return m_fMagicPowerRate; } 
			set { m_fMagicPowerRate = value;		formula.currentStatus.Calculate_MagicPower();				}	
		}
		// 마법력 추가
		public int		magicPowerAdd	{ 
			get { return m_iMagicPowerAdd; } 
			set { m_iMagicPowerAdd = value;		formula.currentStatus.Calculate_MagicPower();				}	
		}
		// 모든 파워 배율
		public float	allPowerRate	{ 
			get { return m_fAllPowerRate; } 
			// An all-power value affects both attack and magic power, so both derived stats are
			// recalculated on every set, attack power first.
			set { m_fAllPowerRate = value;		
				formula.currentStatus.Calculate_AttackPower();	
				formula.currentStatus.Calculate_MagicPower();				
			}	
		}
		// 모든 파워 추가
		public int		allPowerAdd	{ 
			get { return m_iAllPowerAdd; } 
			// Same two recalculations as allPowerRate, in the same order. Setting allPowerAdd
			// alone is enough to refresh both power stats.
			set { m_iAllPowerAdd = value;		
				formula.currentStatus.Calculate_AttackPower();	
				formula.currentStatus.Calculate_MagicPower();				
			}	
		}
		// 공격 방어력 배율
		public float	attackDefensivePowerRate	{ 
			get { return m_fAttackDefensivePowerRate; } 
			set { m_fAttackDefensivePowerRate = value;		formula.currentStatus.Calculate_AttackDefensivePower();				}	
		}
		// 공격 방어력 추가
		public int		attackDefensivePowerAdd	{ 
			get { return m_iAttackDefensivePowerAdd; } 
			set { m_iAttackDefensivePowerAdd = value;		formula.currentStatus.Calculate_AttackDefensivePower();				}	
		}
		// 마법 방어력 배율
		public float	magicDefensivePowerRate	{ 
			get { return m_fMagicDefensivePowerRate; } 
			set { m_fMagicDefensivePowerRate = value;		formula.currentStatus.Calculate_MagicDefensivePower();				}	
		}
		// 마법 방어력 추가
		public int		magicDefensivePowerAdd	{ 
			get { return m_iMagickDefensivePowerAdd; } 
			set { m_iMagickDefensivePowerAdd = value;		formula.currentStatus.Calculate_MagicDefensivePower();				}	
		}
		// 모든 방어력 추가
		public int		allDefensivePowerAdd	{ 
			get { return m_iAllDefensivePowerAdd; } 
			// An all-defense value affects both defensive stats, so both are recalculated, magic
			// defense first here.
			set { m_iAllDefensivePowerAdd = value;		
				formula.currentStatus.Calculate_MagicDefensivePower();				
				formula.currentStatus.Calculate_AttackDefensivePower();				
			}	
		}
		// 모든 방어력 배율
		public float	allDefensivePowerRate	{ 
			get { return m_fAllDefensivePowerRate; } 
			set { m_fAllDefensivePowerRate = value;		
				formula.currentStatus.Calculate_MagicDefensivePower();				
				formula.currentStatus.Calculate_AttackDefensivePower();				
			}	
		}
		// 스킬 쿨 타임 배율 (스킬 쿨 타임 감소는 마이너스)
		public float	skillCoolTimeRate	{ 
			get { return m_fSkillCoolTimeRate; } 
			set { m_fSkillCoolTimeRate = value;		formula.currentStatus.Calculate_SkillCoolTimeRate();				}	
		}
		// 크리티컬 추가
		public float	criticalAdd			{ 
			get { return m_fCriticalAdd; } 
			set { m_fCriticalAdd = value;		formula.currentStatus.Calculate_Critical();				}	
		}
		// 크리티컬 배율 추가 
		public float	criticalAmpRateAdd	{ 
			get { return m_fCriticalAmpRateAdd; } 
			set { m_fCriticalAmpRateAdd = value;		formula.currentStatus.Calculate_CriticalAmpRate();				}	
		}
		// 1의 공격력 당 회복되는 체력의 양.
		public float	hpRecoveryPerDamageRate	{ 
			get { return m_fHpRecoveryPerDamageRate; } 
			set { m_fHpRecoveryPerDamageRate = value;		formula.currentStatus.Calculate_HpRecoveryRatePerDamage();				}	
		}
		// 반사되는 대미지는 공격력에 이 비율만큼 적용됩니다.
		public float	damageReflectionRate	{ 
			get { return m_fDamageReflectionRate; } 
			set { m_fDamageReflectionRate = value;		formula.currentStatus.Calculate_DamageReflectionRate();				}	
		}
		// 반사된 대미지의 감소율.
		public float	reflectionDamageDecreaseRate	{ 
			get { return m_fReflectionDamageDecreaseRate; } 
			set { m_fReflectionDamageDecreaseRate = value;		formula.currentStatus.Calculate_ReflectionDamageDecreaseRate();				}	
		}
		// 스킬의 타입 증가
		public float	typeSkillCastAdd	{ 
			get { return m_fTypeSkillCastAdd; } 
			set { m_fTypeSkillCastAdd = value;		formula.currentStatus.Calculate_TypeSkillCast();				}	
		}
		// 모든 속성 저항력 증가.
		public float	allResistRateAdd	{ 
			get { return m_fAllResistRateAdd; } 
			// This setter handles only the all-element resist. Per-element amounts go through
			// AddResistRateAdd, and both paths end in Calculate_ResistRate.
			set { m_fAllResistRateAdd = value;		formula.currentStatus.Calculate_ResistRate();				}	
		}
		// 경험치 보정 추가.
		public float	expBonusRate	{ 
			get { return m_fExpBonusRate; } 
			set { m_fExpBonusRate = value;		formula.currentStatus.Calculate_ExpBonus();				}	
		}
		// 골드 보정 추가.
		public float	goldBonusRate	{ 
			get { return m_fGoldBonusRate; } 
			set { m_fGoldBonusRate = value;		formula.currentStatus.Calculate_GoldBonus();				}	
		}
		// 명예 보정 추가.
		public float	honorBonusRate	{ 
			get { return m_fHonorBonusRate; } 
			set { m_fHonorBonusRate = value;		formula.currentStatus.Calculate_HonorBonus();				}	
		}
		// 타입별 저항력 증가.
		public void		AddResistRateAdd( Hero_Formula_Info.eType i_eType, float i_fValue )
		{
			// Max counts as no type: adding to it is ignored and no recalculation runs. Any other
			// value is used directly as an index into the four-slot array, so its ordinal must be
			// 0 to 3, or the index throws IndexOutOfRangeException.
			if( i_eType == Hero_Formula_Info.eType.Max )
				return;
		
			// This accumulates rather than replaces. Calls for Fire with 0.1 and then 0.05 leave
			// that slot at 0.15, and the resist rate is recalculated after each call.
			m_arrayResistRateAdd[ (int)i_eType ] += i_fValue;
			formula.currentStatus.Calculate_ResistRate();
		}
		// 타입별 저항력 증가.
		public float	GetResistRateAdd( Hero_Formula_Info.eType i_eType )
		{
			// Max returns 0, which is also what an untouched slot holds, so a caller cannot tell
			// the two apart from the result. No formula is touched, so this works with a null
			// formula.
			if( i_eType == Hero_Formula_Info.eType.Max )
				return 0f;
		
			return m_arrayResistRateAdd[ (int)i_eType ];		
		}
		// 타입 스킬 블락 증가.
		public float	allTypeSkillBlockAdd	{ 
			get { return m_fAllTypeSkillBlockAdd; } 
			// This setter recalculates type skill block, like
			// AddTypeSkillBlockAdd below.
			set { m_fAllTypeSkillBlockAdd = value;		formula.currentStatus.Calculate_TypeSkillBlock();				}	
		}
		// 타입별 스킬 블락 증가. 
		public void		AddTypeSkillBlockAdd( Hero_Formula_Info.eType i_eType, float i_fValue )
		{
			// Same guard and indexing as AddResistRateAdd. The value goes into the per-type slot,
			// and allTypeSkillBlockAdd stays a separate field that this method never changes.
			if( i_eType == Hero_Formula_Info.eType.Max )
				return;
			
			m_arrayTypeSkillBlockAdd[ (int)i_eType ] += i_fValue;
			formula.currentStatus.Calculate_TypeSkillBlock();
		}
		// 타입별 스킬 블락 증가. 
		public float	GetTypeSkillBlockAdd( Hero_Formula_Info.eType i_eType )
		{
			if( i_eType == Hero_Formula_Info.eType.Max )
				return 0f;
			
			return m_arrayTypeSkillBlockAdd[ (int)i_eType ];
		}

		// 회복 관련 지속 시간 변경.
		public float	friendTime	{ 
			get { return m_fFriendTime; } 
			set { m_fFriendTime = value;		formula.currentStatus.Calculate_FriendTime();				}	
		}
		// MP 회복 비율.
		public float	mpRecoveryRate	{ 
			get { return m_fMpRecoveryRate; } 
			set { m_fMpRecoveryRate = value;		formula.currentStatus.Calculate_MpRecoveryRate();				}	
		}
		// 회복량 증가 비율.
		public float	healingPowerRate	{ 
			get { return m_fHealingPowerRate; } 
			set { m_fHealingPowerRate = value;		formula.currentStatus.Calculate_HealingPowerRate();				}	
		}
		
		/// <summary>
		/// Copies field by field with no recalculation; the caller has to trigger it. The per-type
		/// resist and skill block arrays are copied slot by slot, along with the reflected damage
		/// decrease rate, the honor bonus and the friend time.
		/// </summary>
		public void CopyValue( Formula_Value i_formulaValue )
		{
			// 최대 체력 추가.
			m_iMaxHpAdd		= i_formulaValue.m_iMaxHpAdd;
			// 최대 체력 배율.
			m_fMaxHpRate		= i_formulaValue.m_fMaxHpRate;
			// 공격 속도 증가 배율 
			m_fAttackSpeedRate	= i_formulaValue.m_fAttackSpeedRate;
			
			// 이동 속도 증가 (오히려 속도를 늘리는 것은 음수)
			m_fMoveSpeedAdd	= i_formulaValue.m_fMoveSpeedAdd;
			// 이동 속도 배율 (오히려 속도를 늘리는 것은 음수)
			m_fMoveSpeedRate	= i_formulaValue.m_fMoveSpeedRate;
			
			// 공격력 추가
			m_iAttackPowerAdd	= i_formulaValue.m_iAttackPowerAdd;
			// 공격력 배율
			m_fAttackPowerRate	= i_formulaValue.m_fAttackPowerRate;

			// 마법력 추가
			m_iMagicPowerAdd  = i_formulaValue.m_iMagicPowerAdd;
			// 마법력 배율
			m_fMagicPowerRate	= i_formulaValue.m_fMagicPowerRate;
			
			// 모든 파워 추가
			m_iAllPowerAdd		= i_formulaValue.m_iAllPowerAdd;
			// 모든 파워 배율
			m_fAllPowerRate		= i_formulaValue.m_fAllPowerRate;
			
			// 공격 방어력 추가
			m_iAttackDefensivePowerAdd	= i_formulaValue.m_iAttackDefensivePowerAdd;
			// 공격 방어력 배율
			m_fAttackDefensivePowerRate	= i_formulaValue.m_fAttackDefensivePowerRate;
			
			// 마법 방어력 추가
			m_iMagickDefensivePowerAdd	= i_formulaValue.m_iMagickDefensivePowerAdd;
			// 마법 방어력 배율
			m_fMagicDefensivePowerRate	= i_formulaValue.m_fMagicDefensivePowerRate;
			
			// 모든 방어력 추가
			m_iAllDefensivePowerAdd	= i_formulaValue.m_iAllDefensivePowerAdd;
			// 모든 방어력 배율
			m_fAllDefensivePowerRate	= i_formulaValue.m_fAllDefensivePowerRate;

			// 스킬 쿨 타임 배율 (스킬 쿨 타임 감소는 마이너스)
			m_fSkillCoolTimeRate	= i_formulaValue.m_fSkillCoolTimeRate;
			
			// 크리티컬 추가
			m_fCriticalAdd		= i_formulaValue.m_fCriticalAdd;
			// No assignment in this method reads another field of this instance, so the order of
			// the statements does not affect the result.
			m_fTypeSkillCastAdd	= i_formulaValue.m_fTypeSkillCastAdd;
			// 크리티컬 배율 추가 
			m_fCriticalAmpRateAdd		= i_formulaValue.m_fCriticalAmpRateAdd;
			// 1의 공격력 당 회복되는 체력의 비율.
			m_fHpRecoveryPerDamageRate	= i_formulaValue.m_fHpRecoveryPerDamageRate;
			// 반사 배율.
			m_fDamageReflectionRate		= i_formulaValue.m_fDamageReflectionRate;
			// 반사된 대미지의 감소율.
			m_fReflectionDamageDecreaseRate	= i_formulaValue.m_fReflectionDamageDecreaseRate;
			
			// 모든 속성 저항력 증가.
			m_fAllResistRateAdd	= i_formulaValue.m_fAllResistRateAdd;
			// 타입 스킬 블락 증가.
			m_fAllTypeSkillBlockAdd = i_formulaValue.m_fAllTypeSkillBlockAdd;
			
			// 골드 획득 보정.
			m_fGoldBonusRate	= i_formulaValue.m_fGoldBonusRate;
			// 경험치 보정.
			m_fExpBonusRate		= i_formulaValue.m_fExpBonusRate;
			
			// MP 회복 비율.
			m_fMpRecoveryRate	= i_formulaValue.m_fMpRecoveryRate;
			
			// 회복량 증가 비율.
			m_fHealingPowerRate	= i_formulaValue.m_fHealingPowerRate;
			
			// 명예 보정 추가.
			m_fHonorBonusRate	= i_formulaValue.m_fHonorBonusRate;
			// 회복 상태 지속 시간 변경.
			m_fFriendTime		= i_formulaValue.m_fFriendTime;
			
			// Elements are assigned into this instance's own arrays and the array references are
			// never reassigned, so the two instances never share an array object. The source's
			// constructor always gives it four-slot arrays.
			for( int i = 0; i < 4; ++i )
			{
				m_arrayResistRateAdd[ i ] = i_formulaValue.m_arrayResistRateAdd[ i ];
				m_arrayTypeSkillBlockAdd[ i ] = i_formulaValue.m_arrayTypeSkillBlockAdd[ i ];
			}
		}
		/// <summary>
		/// This method replaces rather than adds. The field picked by SrcValueName is overwritten
		/// with SrcValue, and all other fields stay as they are, including when no case matches.
		/// Int fields take SrcValue cast to int, which truncates toward zero: 12.9 stores 12 and
		/// -3.9 stores -3. No recalculation is triggered.
		/// </summary>
		public void FillValueByEffectInfo( Effect_Info i_effectInfo )
		{
			switch( i_effectInfo.SrcValueName )
			{
			case Formula.eValue.maxhp_add:
				m_iMaxHpAdd = (int)i_effectInfo.SrcValue;
				break;
			case Formula.eValue.maxhp_rate:
				m_fMaxHpRate = i_effectInfo.SrcValue;
				break;
			case Formula.eValue.attackspeed_rate:
				m_fAttackSpeedRate = i_effectInfo.SrcValue;
				break;
			case Formula.eValue.movespeed_add:
				m_fMoveSpeedAdd = i_effectInfo.SrcValue;
				break;
			case Formula.eValue.movespeed_rate:
				m_fMoveSpeedRate = i_effectInfo.SrcValue;
				break;
			case Formula.eValue.attackpower_add:
				m_iAttackPowerAdd = (int)i_effectInfo.SrcValue;
				break;
			case Formula.eValue.attackpower_rate:
				m_fAttackPowerRate = i_effectInfo.SrcValue;
				break;
			case Formula.eValue.magicpower_add:
				m_iMagicPowerAdd = (int)i_effectInfo.SrcValue;
				break;
			case Formula.eValue.magicpower_rate:
				m_fMagicPowerRate = i_effectInfo.SrcValue;
				break;
			case Formula.eValue.allpower_add:
				m_iAllPowerAdd = (int)i_effectInfo.SrcValue;
				break;
			case Formula.eValue.allpower_rate:
				m_fAllPowerRate = i_effectInfo.SrcValue;
				break;
			case Formula.eValue.attackdefensivepower_add:
				m_iAttackDefensivePowerAdd = (int)i_effectInfo.SrcValue;
				break;
			case Formula.eValue.attackdefensivepower_rate:
				m_fAttackDefensivePowerRate = i_effectInfo.SrcValue;
				break;
			case Formula.eValue.magicdefensivepower_add:
				m_iMagickDefensivePowerAdd = (int)i_effectInfo.SrcValue;
				break;
			case Formula.eValue.magicdefensivepower_rate:
				m_fMagicDefensivePowerRate = i_effectInfo.SrcValue;
				break;
			case Formula.eValue.alldefensivepower_add:
				m_iAllDefensivePowerAdd = (int)i_effectInfo.SrcValue;
				break;
			case Formula.eValue.alldefensivepower_rate:
				m_fAllDefensivePowerRate = i_effectInfo.SrcValue;
				break;
			case Formula.eValue.skillcooltime_rate:
				m_fSkillCoolTimeRate = i_effectInfo.SrcValue;
				break;
			case Formula.eValue.critical_add:
				m_fCriticalAdd = i_effectInfo.SrcValue;
				break;
			case Formula.eValue.typeskillcast_add:
				m_fTypeSkillCastAdd = i_effectInfo.SrcValue;
				break;
			case Formula.eValue.criticalamprate_add:
				m_fCriticalAmpRateAdd = i_effectInfo.SrcValue;
				break;
			// hp_recoveryPerDamage and hprecoveryperdamage_rate both write the same field, so
			// whichever is applied last wins.
			case Formula.eValue.hp_recoveryPerDamage:
				m_fHpRecoveryPerDamageRate = i_effectInfo.SrcValue;
				break;
			case Formula.eValue.hprecoveryperdamage_rate:
				m_fHpRecoveryPerDamageRate = i_effectInfo.SrcValue;
				break;
			case Formula.eValue.damagereflection_rate:
				m_fDamageReflectionRate = i_effectInfo.SrcValue;
				break;
			case Formula.eValue.reflectiondamagedecrease_rate:
				m_fReflectionDamageDecreaseRate = i_effectInfo.SrcValue;
				break;
			case Formula.eValue.allresistrate_add:
				m_fAllResistRateAdd = i_effectInfo.SrcValue;
				break;
			case Formula.eValue.alltypeskillblock_add:
				m_fAllTypeSkillBlockAdd = i_effectInfo.SrcValue;
				break;
			case Formula.eValue.goldbonus_rate:
				m_fGoldBonusRate = i_effectInfo.SrcValue;
				break;
			case Formula.eValue.expbonus_rate:
				m_fExpBonusRate = i_effectInfo.SrcValue;
				break;
			case Formula.eValue.mprecovery_rate:
				m_fMpRecoveryRate = i_effectInfo.SrcValue;
				break;
			case Formula.eValue.honorbonus_rate:
				m_fHonorBonusRate = i_effectInfo.SrcValue;
				break;
			case Formula.eValue.healing_power_rate:
				m_fHealingPowerRate = i_effectInfo.SrcValue;	
				break;
			}
		}
		
		/// <summary>
		/// Overwrites one field from a level extension record scaled by i_count, without
		/// recalculating. Int fields use Value times the count, for example Value 50 with count 4
		/// stores 200 in the max HP add. Float fields use ValueRate times the count. A count of 0
		/// therefore writes 0 instead of leaving the field alone.
		/// </summary>
		public void FillValueByRecordUserLvExtensionInfo( Record_UserLv_Extension_Info i_ExtensionInfo, SecureInt i_count )
		{
			switch( i_ExtensionInfo.ValueName )
			{
			case Formula.eValue.maxhp_add:
			    m_iMaxHpAdd = i_ExtensionInfo.Value * i_count;
				break;
			case Formula.eValue.maxhp_rate:
				m_fMaxHpRate = i_ExtensionInfo.ValueRate * i_count;
				break;
			case Formula.eValue.attackspeed_rate:
				m_fAttackSpeedRate = i_ExtensionInfo.ValueRate * i_count;
				break;
			case Formula.eValue.movespeed_add:
				m_fMoveSpeedAdd = i_ExtensionInfo.ValueRate * i_count;
				break;
			case Formula.eValue.movespeed_rate:
				m_fMoveSpeedRate = i_ExtensionInfo.ValueRate * i_count;
				break;
			case Formula.eValue.attackpower_add:
				m_iAttackPowerAdd = i_ExtensionInfo.Value * i_count;
				break;
			case Formula.eValue.attackpower_rate:
				m_fAttackPowerRate = i_ExtensionInfo.ValueRate * i_count;
				break;
			case Formula.eValue.magicpower_add:
				m_iMagicPowerAdd = i_ExtensionInfo.Value * i_count;
				break;
			case Formula.eValue.magicpower_rate:
				m_fMagicPowerRate = i_ExtensionInfo.ValueRate * i_count;
				break;
			case Formula.eValue.allpower_add:
				m_iAllPowerAdd = i_ExtensionInfo.Value * i_count;
				break;
			case Formula.eValue.allpower_rate:
				m_fAllPowerRate = i_ExtensionInfo.ValueRate * i_count;
				break;
			case Formula.eValue.attackdefensivepower_add:
				m_iAttackDefensivePowerAdd = i_ExtensionInfo.Value * i_count;
				break;
			case Formula.eValue.attackdefensivepower_rate:
				m_fAttackDefensivePowerRate = i_ExtensionInfo.ValueRate * i_count;
				break;
			case Formula.eValue.magicdefensivepower_add:
				m_iMagickDefensivePowerAdd = i_ExtensionInfo.Value * i_count;
				break;
			case Formula.eValue.magicdefensivepower_rate:
				m_fMagicDefensivePowerRate = i_ExtensionInfo.ValueRate * i_count;
				break;
			case Formula.eValue.alldefensivepower_add:
				m_iAllDefensivePowerAdd = i_ExtensionInfo.Value * i_count;
				break;
			case Formula.eValue.alldefensivepower_rate:
				m_fAllDefensivePowerRate = i_ExtensionInfo.ValueRate * i_count;
				break;
			case Formula.eValue.skillcooltime_rate:
				m_fSkillCoolTimeRate = i_ExtensionInfo.ValueRate * i_count;
				break;
			case Formula.eValue.critical_add:
				// Critical is the only stat here scaled by an extra 100. ValueRate 0.02 with count
				// 3 gives 0.02 × 100 × 3 = 6, while every other rate stores ValueRate × count
				// unscaled.
				m_fCriticalAdd = i_ExtensionInfo.ValueRate * 100 * i_count;
				break;
			case Formula.eValue.typeskillcast_add:
				m_fTypeSkillCastAdd = i_ExtensionInfo.ValueRate * i_count;
				break;
			case Formula.eValue.criticalamprate_add:
				m_fCriticalAmpRateAdd = i_ExtensionInfo.ValueRate * i_count;
				break;
			// As in FillValueByEffectInfo, both per-damage HP recovery names overwrite the same
			// field.
			case Formula.eValue.hp_recoveryPerDamage:
				m_fHpRecoveryPerDamageRate = i_ExtensionInfo.ValueRate * i_count;
				break;
			case Formula.eValue.hprecoveryperdamage_rate:
				m_fHpRecoveryPerDamageRate = i_ExtensionInfo.ValueRate * i_count;
				break;
			case Formula.eValue.damagereflection_rate:
				m_fDamageReflectionRate = i_ExtensionInfo.ValueRate * i_count;
				break;
			case Formula.eValue.reflectiondamagedecrease_rate:
				m_fReflectionDamageDecreaseRate = i_ExtensionInfo.ValueRate * i_count;
				break;
			case Formula.eValue.allresistrate_add:
				m_fAllResistRateAdd = i_ExtensionInfo.ValueRate * i_count;
				break;
			case Formula.eValue.alltypeskillblock_add:
				m_fAllTypeSkillBlockAdd = i_ExtensionInfo.ValueRate * i_count;
				break;
			case Formula.eValue.goldbonus_rate:
				m_fGoldBonusRate = i_ExtensionInfo.ValueRate * i_count;
				break;
			case Formula.eValue.expbonus_rate:
				m_fExpBonusRate = i_ExtensionInfo.ValueRate * i_count;
				break;
			// These overwrite rather than build on the constructor's base of 1. ValueRate 0.2 with
			// count 1 leaves mpRecoveryRate at 0.2, not 1.2.
			case Formula.eValue.mprecovery_rate:
				m_fMpRecoveryRate = i_ExtensionInfo.ValueRate * i_count;
				break;
			case Formula.eValue.honorbonus_rate:
				m_fHonorBonusRate = i_ExtensionInfo.ValueRate * i_count;
				break;
			case Formula.eValue.healing_power_rate:
				m_fHealingPowerRate = i_ExtensionInfo.ValueRate * i_count;
				break;
			}
		}
		
		/// <summary>
		/// Adds to, rather than replaces, one of five rate fields, treating i_valueRate as a
		/// percentage scaled by 0.01. A current attack power rate of 0.1 and a stamp of 5 give 0.1
		/// + 0.05 = 0.15. Any other value name, including every flat add, is ignored, and no
		/// recalculation is triggered.
		/// </summary>
		public void FillValueByEssenceStamp( Formula.eValue i_valueName, SecureFloat i_valueRate )
		{

			switch(i_valueName)
			{
			case Formula.eValue.maxhp_rate:
				m_fMaxHpRate = m_fMaxHpRate + ( (float)i_valueRate * 0.01f );
				break;
			case Formula.eValue.attackpower_rate:
				m_fAttackPowerRate = m_fAttackPowerRate + ( (float)i_valueRate * 0.01f );
				break;
			case Formula.eValue.magicpower_rate:
				m_fMagicPowerRate = m_fMagicPowerRate + ( (float)i_valueRate * 0.01f );
				break;
			case Formula.eValue.attackdefensivepower_rate:
				m_fAttackDefensivePowerRate = m_fAttackDefensivePowerRate + ( (float)i_valueRate * 0.01f );
				break;
			case Formula.eValue.magicdefensivepower_rate:
				m_fMagicDefensivePowerRate = m_fMagicDefensivePowerRate + ( (float)i_valueRate * 0.01f );
				break;
			}
		}
		
		// 외부 접근 인터페이스.
		public void AddValueByEffectInfo( Effect_Info i_effectInfo )
		{
			// Adds SrcValue onto the field picked by SrcValueName. An unmatched name changes
			// nothing. No recalculation runs, so the caller must trigger one after applying its
			// effects.
			switch( i_effectInfo.SrcValueName )
			{
			case Formula.eValue.maxhp_add:
				// The int cast truncates each effect before summing. Two effects of 2.5 add 2 + 2
				// = 4, not 5.
				m_iMaxHpAdd 		+= (int)i_effectInfo.SrcValue;
				break;
			case Formula.eValue.maxhp_rate:
				m_fMaxHpRate 		+= i_effectInfo.SrcValue;
				break;
			case Formula.eValue.attackspeed_rate:
				m_fAttackSpeedRate 	+= i_effectInfo.SrcValue;
				break;
			case Formula.eValue.movespeed_add:
				m_fMoveSpeedAdd	 	+= i_effectInfo.SrcValue;
				break;
			case Formula.eValue.movespeed_rate:
				m_fMoveSpeedRate 	+= i_effectInfo.SrcValue;
				break;
			case Formula.eValue.attackpower_add:
				m_iAttackPowerAdd 	+= (int)i_effectInfo.SrcValue;
				break;
			case Formula.eValue.attackpower_rate:
				m_fAttackPowerRate 	+= i_effectInfo.SrcValue;
				break;
			case Formula.eValue.magicpower_add:
				m_iMagicPowerAdd 	+= (int)i_effectInfo.SrcValue;
				break;
			case Formula.eValue.magicpower_rate:
				m_fMagicPowerRate	+= i_effectInfo.SrcValue;
				break;
			case Formula.eValue.allpower_add:
				m_iAllPowerAdd		+= (int)i_effectInfo.SrcValue;
				break;
			case Formula.eValue.allpower_rate:
				m_fAllPowerRate		+= i_effectInfo.SrcValue;
				break;
			case Formula.eValue.attackdefensivepower_add:
				m_iAttackDefensivePowerAdd	+= (int)i_effectInfo.SrcValue;
				break;
			case Formula.eValue.attackdefensivepower_rate:
				m_fAttackDefensivePowerRate 	+= i_effectInfo.SrcValue;
				break;
			case Formula.eValue.magicdefensivepower_add:
				m_iMagickDefensivePowerAdd	+= (int)i_effectInfo.SrcValue;
				break;
			case Formula.eValue.magicdefensivepower_rate:
				m_fMagicDefensivePowerRate 	+= i_effectInfo.SrcValue;
				break;
			case Formula.eValue.alldefensivepower_add:
				m_iAllDefensivePowerAdd		+= (int)i_effectInfo.SrcValue;
				break;
			case Formula.eValue.alldefensivepower_rate:
				m_fAllDefensivePowerRate	 += i_effectInfo.SrcValue;
				break;
			case Formula.eValue.skillcooltime_rate:
				m_fSkillCoolTimeRate 	+= i_effectInfo.SrcValue;
				break;
			case Formula.eValue.critical_add:
				m_fCriticalAdd		+= i_effectInfo.SrcValue;
				break;
			case Formula.eValue.typeskillcast_add:
				m_fTypeSkillCastAdd	+= i_effectInfo.SrcValue;
				break;
			case Formula.eValue.criticalamprate_add:
				m_fCriticalAmpRateAdd 	+= i_effectInfo.SrcValue;
				break;
			// Only the hp_recoveryPerDamage name reaches the per-damage recovery field in this
			// method.
			case Formula.eValue.hp_recoveryPerDamage:
				m_fHpRecoveryPerDamageRate	 += i_effectInfo.SrcValue;
				break;
			case Formula.eValue.damagereflection_rate:
				m_fDamageReflectionRate 	+= i_effectInfo.SrcValue;
				break;
			case Formula.eValue.reflectiondamagedecrease_rate:
				m_fReflectionDamageDecreaseRate += i_effectInfo.SrcValue;
				break;
			case Formula.eValue.allresistrate_add:
				m_fAllResistRateAdd += i_effectInfo.SrcValue;
				break;
			case Formula.eValue.alltypeskillblock_add:
				m_fAllTypeSkillBlockAdd += i_effectInfo.SrcValue;
				break;
			case Formula.eValue.goldbonus_rate:
				m_fGoldBonusRate += i_effectInfo.SrcValue;
				break;
			case Formula.eValue.expbonus_rate:
				m_fExpBonusRate += i_effectInfo.SrcValue;
				break;
			
			case Formula.eValue.honorbonus_rate:
				m_fHonorBonusRate += i_effectInfo.SrcValue;
				break;
			case Formula.eValue.mprecovery_rate:
				// These two are summed onto whatever the instance holds. On a base value, adding
				// 0.2 to the constructor's 1 gives 1.2; on a non-base value the same call gives
				// 0.2.
				m_fMpRecoveryRate 	+= i_effectInfo.SrcValue;
				break;
			case Formula.eValue.healing_power_rate:
				m_fHealingPowerRate 	+= i_effectInfo.SrcValue;
				break;
			}
		}
	
		/// <summary>
		/// Uses the same accumulation as AddValueByEffectInfo, with the target named by
		/// formula_value and the amount given by add_value. Int fields again truncate each amount
		/// before it is added, and recalculation is left to the caller.
		/// </summary>
		public void AddValueByBuilder( Builder_Formula_Value i_eventValue )
		{
			switch( i_eventValue.formula_value )
			{
			case Formula.eValue.maxhp_add:
				m_iMaxHpAdd 		+= (int)i_eventValue.add_value;
				break;
			case Formula.eValue.maxhp_rate:
				m_fMaxHpRate 		+= i_eventValue.add_value;
				break;
			case Formula.eValue.attackspeed_rate:
				m_fAttackSpeedRate 	+= i_eventValue.add_value;
				break;
			case Formula.eValue.movespeed_add:
				m_fMoveSpeedAdd	 	+= i_eventValue.add_value;
				break;
			case Formula.eValue.movespeed_rate:
				m_fMoveSpeedRate 	+= i_eventValue.add_value;
				break;
			case Formula.eValue.attackpower_add:
				m_iAttackPowerAdd 	+= (int)i_eventValue.add_value;
				break;
			case Formula.eValue.attackpower_rate:
				m_fAttackPowerRate 	+= i_eventValue.add_value;
				break;
			case Formula.eValue.magicpower_add:
				m_iMagicPowerAdd 	+= (int)i_eventValue.add_value;
				break;
			case Formula.eValue.magicpower_rate:
				m_fMagicPowerRate	+= i_eventValue.add_value;
				break;
			case Formula.eValue.allpower_add:
				m_iAllPowerAdd		+= (int)i_eventValue.add_value;
				break;
			case Formula.eValue.allpower_rate:
				m_fAllPowerRate		+= i_eventValue.add_value;
				break;
			case Formula.eValue.attackdefensivepower_add:
				m_iAttackDefensivePowerAdd	+= (int)i_eventValue.add_value;
				break;
			case Formula.eValue.attackdefensivepower_rate:
				m_fAttackDefensivePowerRate 	+= i_eventValue.add_value;
				break;
			case Formula.eValue.magicdefensivepower_add:
				m_iMagickDefensivePowerAdd	+= (int)i_eventValue.add_value;
				break;
			case Formula.eValue.magicdefensivepower_rate:
				m_fMagicDefensivePowerRate 	+= i_eventValue.add_value;
				break;
			case Formula.eValue.alldefensivepower_add:
				m_iAllDefensivePowerAdd		+= (int)i_eventValue.add_value;
				break;
			case Formula.eValue.alldefensivepower_rate:
				m_fAllDefensivePowerRate	 += i_eventValue.add_value;
				break;
			case Formula.eValue.skillcooltime_rate:
				m_fSkillCoolTimeRate 	+= i_eventValue.add_value;
				break;
			case Formula.eValue.critical_add:
				m_fCriticalAdd		+= i_eventValue.add_value;
				break;
			case Formula.eValue.typeskillcast_add:
				m_fTypeSkillCastAdd	+= i_eventValue.add_value;
				break;
			case Formula.eValue.criticalamprate_add:
				m_fCriticalAmpRateAdd 	+= i_eventValue.add_value;
				break;
			case Formula.eValue.hp_recoveryPerDamage:
				m_fHpRecoveryPerDamageRate	 += i_eventValue.add_value;
				break;
			// This name adds the value to the same field, keeping any amount stacked
			// earlier through hp_recoveryPerDamage.
			case Formula.eValue.hprecoveryperdamage_rate:
				m_fHpRecoveryPerDamageRate	 += i_eventValue.add_value;
				break;
			case Formula.eValue.damagereflection_rate:
				m_fDamageReflectionRate 	+= i_eventValue.add_value;
				break;
			case Formula.eValue.reflectiondamagedecrease_rate:
				m_fReflectionDamageDecreaseRate += i_eventValue.add_value;
				break;
			case Formula.eValue.allresistrate_add:
				m_fAllResistRateAdd += i_eventValue.add_value;
				break;
			case Formula.eValue.alltypeskillblock_add:
				m_fAllTypeSkillBlockAdd += i_eventValue.add_value;
				break;
			case Formula.eValue.goldbonus_rate:
				m_fGoldBonusRate += i_eventValue.add_value;
				break;
			case Formula.eValue.expbonus_rate:
				m_fExpBonusRate += i_eventValue.add_value;
				break;
			case Formula.eValue.honorbonus_rate:
				m_fHonorBonusRate += i_eventValue.add_value;
				break;
			case Formula.eValue.mprecovery_rate:
				m_fMpRecoveryRate 	+= i_eventValue.add_value;
				break;
			case Formula.eValue.healing_power_rate:
				m_fHealingPowerRate += i_eventValue.add_value;
				break;
			}
		}
		
	/// <summary>
	/// Adds one entry for each checked stat whose current value is nonzero, keyed by its eValue.
	/// The SortedDictionary orders entries by the enum's value, not by the order of the checks.
	/// Every key used here is distinct, so Add never meets a duplicate within one call. Only
	/// getters are read and none of them touches formula, so this also works on an instance built
	/// with a null formula.
	/// </summary>
	public SortedDictionary<Formula.eValue, ValueDesc>	Build_ValueDesc()
	{
		SortedDictionary<Formula.eValue, ValueDesc>	arrayValueDesc = new SortedDictionary<Formula.eValue, ValueDesc>();

		if( maxHpRate != 0 )
		{
			ValueDesc __valueDesc = new ValueDesc( Formula.eValue.maxhp_rate, maxHpRate );
			arrayValueDesc.Add( __valueDesc.type, __valueDesc );
		}
		
		if( maxHpAdd != 0 )
		{
			// Int stats pass through ValueDesc's float parameter, so an add of 30 is stored as
			// 30f.
			ValueDesc __valueDesc = new ValueDesc( Formula.eValue.maxhp_add, maxHpAdd );
			arrayValueDesc.Add( __valueDesc.type, __valueDesc );
		}
		
		if( attackSpeedRate != 0 )
		{
			ValueDesc __valueDesc = new ValueDesc( Formula.eValue.attackspeed_rate, attackSpeedRate );
			arrayValueDesc.Add( __valueDesc.type, __valueDesc );
		}
		
		if( moveSpeedRate != 0 )
		{
			ValueDesc __valueDesc = new ValueDesc( Formula.eValue.movespeed_rate, moveSpeedRate );
			arrayValueDesc.Add( __valueDesc.type, __valueDesc );
		}
		
		if( moveSpeedAdd != 0 )
		{
			ValueDesc __valueDesc = new ValueDesc( Formula.eValue.movespeed_add, moveSpeedAdd );
			arrayValueDesc.Add( __valueDesc.type, __valueDesc );
		}
		
		if( attackPowerRate != 0 )
		{
			ValueDesc __valueDesc = new ValueDesc( Formula.eValue.attackpower_rate, attackPowerRate );
			arrayValueDesc.Add( __valueDesc.type, __valueDesc );
		}
		
		if( attackPowerAdd != 0 )
		{
			ValueDesc __valueDesc = new ValueDesc( Formula.eValue.attackpower_add, attackPowerAdd );
			arrayValueDesc.Add( __valueDesc.type, __valueDesc );
		}
		
		if( magicPowerRate != 0 )
		{
			ValueDesc __valueDesc = new ValueDesc( Formula.eValue.magicpower_rate, magicPowerRate );
			arrayValueDesc.Add( __valueDesc.type, __valueDesc );
		}
		
		if( magicPowerAdd != 0 )
		{
			ValueDesc __valueDesc = new ValueDesc( Formula.eValue.magicpower_add, magicPowerAdd );
			arrayValueDesc.Add( __valueDesc.type, __valueDesc );
		}
		
		if( allPowerRate != 0 )
		{
			ValueDesc __valueDesc = new ValueDesc( Formula.eValue.allpower_rate, allPowerRate );
			arrayValueDesc.Add( __valueDesc.type, __valueDesc );
		}
		
		if( allPowerAdd != 0 )
		{
			ValueDesc __valueDesc = new ValueDesc(Formula.eValue.allpower_add, allPowerAdd);
			arrayValueDesc.Add( __valueDesc.type, __valueDesc );
		}
		
		if( attackDefensivePowerRate != 0 )
		{
			ValueDesc __valueDesc = new ValueDesc( Formula.eValue.attackdefensivepower_rate, attackDefensivePowerRate );
			arrayValueDesc.Add( __valueDesc.type, __valueDesc );
		}
		
		if( attackDefensivePowerAdd != 0 )
		{
			ValueDesc __valueDesc = new ValueDesc( Formula.eValue.attackdefensivepower_add, attackDefensivePowerAdd );
			arrayValueDesc.Add( __valueDesc.type, __valueDesc );
		}
		
		if( magicDefensivePowerRate != 0 )
		{
			ValueDesc __valueDesc = new ValueDesc( Formula.eValue.magicdefensivepower_rate, magicDefensivePowerRate );
			arrayValueDesc.Add( __valueDesc.type, __valueDesc );
		}
		
		if( magicDefensivePowerAdd != 0 )
		{
			ValueDesc __valueDesc = new ValueDesc( Formula.eValue.magicdefensivepower_add, magicDefensivePowerAdd );
			arrayValueDesc.Add( __valueDesc.type, __valueDesc );
		}
		
		
		if( allDefensivePowerRate != 0 )
		{
			ValueDesc __valueDesc = new ValueDesc( Formula.eValue.alldefensivepower_rate, allDefensivePowerRate );
			arrayValueDesc.Add( __valueDesc.type, __valueDesc );
		}
		
		if( allDefensivePowerAdd != 0 )
		{
			ValueDesc __valueDesc = new ValueDesc( Formula.eValue.alldefensivepower_add, allDefensivePowerAdd );
			arrayValueDesc.Add( __valueDesc.type, __valueDesc );
		}
		
		if( skillCoolTimeRate != 0 )
		{
			ValueDesc __valueDesc = new ValueDesc( Formula.eValue.skillcooltime_rate, skillCoolTimeRate );
			arrayValueDesc.Add( __valueDesc.type, __valueDesc );
		}
		
		if( criticalAdd != 0 )
		{
			ValueDesc __valueDesc = new ValueDesc( Formula.eValue.critical_add, criticalAdd );
			arrayValueDesc.Add( __valueDesc.type, __valueDesc );
		}

		if( criticalAmpRateAdd != 0 )
		{
			ValueDesc __valueDesc = new ValueDesc( Formula.eValue.criticalamprate_add, criticalAmpRateAdd );
			arrayValueDesc.Add( __valueDesc.type, __valueDesc );
		}

		// Per-damage HP recovery is reported under hprecoveryperdamage_rate, whichever of its two
		// value names filled the field.
		if( hpRecoveryPerDamageRate != 0 )
		{
			ValueDesc __valueDesc = new ValueDesc( Formula.eValue.hprecoveryperdamage_rate, hpRecoveryPerDamageRate );
			arrayValueDesc.Add( __valueDesc.type, __valueDesc );
		}
		
		if( damageReflectionRate != 0 )
		{
			ValueDesc __valueDesc = new ValueDesc( Formula.eValue.damagereflection_rate, damageReflectionRate );
			arrayValueDesc.Add( __valueDesc.type, __valueDesc );
		}
		
		if( reflectionDamageDecreaseRate != 0 )
		{
			ValueDesc __valueDesc = new ValueDesc( Formula.eValue.reflectiondamagedecrease_rate, reflectionDamageDecreaseRate );
			arrayValueDesc.Add( __valueDesc.type, __valueDesc );
		}

		if( typeSkillCastAdd != 0 )
		{
			ValueDesc __valueDesc = new ValueDesc( Formula.eValue.typeskillcast_add, typeSkillCastAdd );
			arrayValueDesc.Add( __valueDesc.type, __valueDesc );
		}
		
		if( allResistRateAdd != 0 )
		{
			ValueDesc __valueDesc = new ValueDesc( Formula.eValue.allresistrate_add, allResistRateAdd );
			arrayValueDesc.Add( __valueDesc.type, __valueDesc );
		}
		
		// Each element gets its own key and is read through GetResistRateAdd twice. A slot that is
		// zero, including one never added to, produces no entry.
		if( GetResistRateAdd(Hero_Formula_Info.eType.Earth) != 0 )
		{
			ValueDesc __valueDesc = new ValueDesc( Formula.eValue.earthresistrate_add, GetResistRateAdd(Hero_Formula_Info.eType.Earth) );
			arrayValueDesc.Add( __valueDesc.type, __valueDesc );
		}
		
		if( GetResistRateAdd(Hero_Formula_Info.eType.Electric) != 0 )
		{
			ValueDesc __valueDesc = new ValueDesc( Formula.eValue.electricresistrate_add, GetResistRateAdd(Hero_Formula_Info.eType.Electric) );
			arrayValueDesc.Add( __valueDesc.type, __valueDesc );
		}
		
		if( GetResistRateAdd(Hero_Formula_Info.eType.Fire) != 0 )
		{
			ValueDesc __valueDesc = new ValueDesc( Formula.eValue.fireresistrate_add, GetResistRateAdd(Hero_Formula_Info.eType.Fire) );
			arrayValueDesc.Add( __valueDesc.type, __valueDesc );
		}
		
		if( GetResistRateAdd(Hero_Formula_Info.eType.Ice) != 0 )
		{
			ValueDesc __valueDesc = new ValueDesc( Formula.eValue.iceresistrate_add, GetResistRateAdd(Hero_Formula_Info.eType.Ice) );
			arrayValueDesc.Add( __valueDesc.type, __valueDesc );
		}
		
		
		// On a base value the constructor starts healingPowerRate at 1, so this entry appears
		// unless the rate has been brought to exactly 0. On a non-base value it appears only once
		// something has been added.
		if( healingPowerRate != 0 )
		{
			ValueDesc __valueDesc = new ValueDesc( Formula.eValue.healing_power_rate, healingPowerRate );
			arrayValueDesc.Add( __valueDesc.type, __valueDesc );
		}		
		

		// A new dictionary is built on each call and nothing is cached on the instance, so later
		// changes show up only in the next call.
		return arrayValueDesc;
	}		
		
	/// <summary>
	/// Pairs a stat kind with its value, and outside code can only read them. The three text
	/// properties are computed on every read by static Formula methods, so nothing is cached.
	/// </summary>
	public class ValueDesc
	{
		public ValueDesc( Formula.eValue i_eValue, float i_fValue )
		{
			type 	= i_eValue;
			Value	= i_fValue;
		}
		
		public Formula.eValue	type	{ get; protected set; }
		public float		Value	{ get; protected set; }
			
		public string	desc	{ 
			get {
				// The description is built from both the kind and the value, so two entries of the
				// same kind with different values give different text.
				return Formula.GetSkillEffectDesc( type, Value );
			}
		}
		
		
		public string	valueName	{
			get {
				// The name depends only on the kind, so entries that differ only in value share
				// it.
				return Formula.GetFormulaValueName( type );
			}			
			
		}
		public string	valueString	{
			get {
				// The formatted value also depends on the kind, so the same number can be shown
				// differently for a rate and for a flat add.
				return Formula.GetFormulaValue( type, Value );
			}			
			
		}
    }
}
