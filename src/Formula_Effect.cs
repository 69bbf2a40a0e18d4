/*
 * Applies one data-driven skill effect from a caster to a target Formula and runs its lifetime,
 * visual Fx and floating HUD text. A caller constructs it, calls OnStartEffect (or OnRestartEffect
 * to reuse it), ticks Update until isComplete, then calls OnEndEffect. The base class never calls
 * Activate itself; subclasses run it. Activate pushes the value rolled by GetSrcValue through
 * SetTargetValue, which routes it by DestValueName into HP changes or stat modifiers, and
 * Deactivate feeds back the negated applied value to undo it. Static overloads repeat the HUD and
 * description rules for callers that hold only an Effect_Info and raw values.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class Formula_Effect
{
    /// <summary>
    /// Picks which floating-text prefab Create_UI_HUD_Text spawns; GetHUDColor also treats the text
    /// type as highlight-worthy.
    /// </summary>
    public enum eHUDType
    {
        damage,
        criticaldamage,
        text
    };


    ///////////////////////////////////////////////////////////
	// Variables


    protected GameObject m_gameObjectFx = null;
    /// <summary>
    /// Looping Fx attached to the target for the whole effect, created in OnStartEffect and
    /// destroyed in OnEndEffect. It is separate from m_gameObjectFx, which lives from Activate to
    /// Deactivate.
    /// </summary>
    protected GameObject m_gameObjectFxLoop = null;
    /// <summary>
    /// Passed to Formula.OnDead when an activation leaves the target dead.
    /// </summary>
    protected int m_iDeadSkillIndex = -1;
    protected Avatar m_avatarCaster = null;
    /// <summary>
    /// Source value rolled by GetSrcValue at start; every activation reuses it, and descriptions
    /// show it before any target-side scaling.
    /// </summary>
    protected float m_fGetValue = 0.0f;
    /// <summary>
    /// Amount actually applied by the last SetTargetValue call; Deactivate applies its negation,
    /// and the HUD text and color read it.
    /// </summary>
    protected float m_fValue = 0.0f;

    /// <summary>
    /// Set from the caster's critical state only by the hp, hp_attackdefensivepower and
    /// hp_magicdefensivepower branches; other branches leave the previous value in place.
    /// </summary>
    protected bool m_isCritical = false;

    protected Formula m_formulaSrc = null;
    protected Formula m_formulaDest = null;

    protected string[] m_stringSplitsSrc = null;
    protected string[] m_stringSplitsDest = null;
    /// <summary>
    /// Per-instance switch; Create_UI_HUD_Text also requires effectInfo.ShowHUD, and floating text
    /// further requires GameOption.EnableHud.
    /// </summary>
    protected bool m_isShowHUD = true;

    
    ///////////////////////////////////////////////////////////
	public float maxLifeTime { get { return effectInfo == null ? 0.0f : effectInfo.LifeTime; } }
    
    /// <summary>
    /// Remaining seconds, loaded from effectInfo.LifeTime at start or restart and counted down by
    /// Update.
    /// </summary>
    public float lifeTime { get; protected set; }
    
    /// <summary>
    /// Becomes true when lifeTime runs out, or at once for an Active effect with zero lifetime;
    /// Update does nothing afterwards.
    /// </summary>
    public bool isComplete { get; protected set; }

    public Formula formula { get; protected set; }
    
    public Effect_Info effectInfo { get; protected set; }


    ///////////////////////////////////////////////////////////
    // constructor

    public Formula_Effect(Formula i_formula, Effect_Info i_effectInfo, int i_iDeadSkillIndex, Avatar i_avatarCaster, bool i_isShowHUD)
	{
        // Only stores the inputs; nothing is applied until OnStartEffect.
        formula = i_formula;
        effectInfo = i_effectInfo;
        m_iDeadSkillIndex = i_iDeadSkillIndex;
        m_avatarCaster = i_avatarCaster;
        m_isShowHUD = i_isShowHUD;
    }


    ///////////////////////////////////////////////////////////
    // virtual

    public virtual void OnStartEffect()
    {
        // These run before the null checks, so even with a missing avatar or caster the effect
        // still counts down and completes.
        isComplete = false;
        lifeTime = effectInfo.LifeTime;

        // Without both avatars, no color, no loop Fx and no source value are set; Activate's own
        // check then stops any application.
        if (null == formula.avatar || null == m_avatarCaster)
            return;


        // effect color
        if (effectInfo.Color != Effect_Info.eColor.None)
            formula.avatar.shaderColorPropertyEffect.SetColor(effectInfo.effectColor);


        // The loop Fx is parented to the target avatar at its origin.
        m_gameObjectFxLoop = FxManager.instance.CreateFx(effectInfo.LoopFxName, formula.avatar.transform, Vector3.zero);

        // Rolled once here, so a Dot applies the same amount on every tick.
        m_fGetValue = GetSrcValue();
    }


    /// <summary>
    /// Reuses this instance for a fresh application: it replaces every input, clears both stored
    /// values and refills the lifetime. Unlike OnStartEffect it creates no loop Fx and leaves
    /// m_gameObjectFxLoop as it is.
    /// </summary>
    public virtual void OnRestartEffect(Formula i_formula, Effect_Info i_effectInfo, int i_iDeadSkillIndex, Avatar i_avatarCaster, bool i_isShowHUD)
    {
        formula             = i_formula;
        effectInfo          = i_effectInfo;
        m_iDeadSkillIndex   = i_iDeadSkillIndex;
        m_avatarCaster      = i_avatarCaster;
        m_isShowHUD = i_isShowHUD;

        // Cleared so that an early return below cannot carry over the previous amount.
        m_fValue            = 0.0f;
        m_fGetValue         = 0.0f;

        isComplete = false;
        lifeTime = effectInfo.LifeTime;

        if (null == formula.avatar || null == m_avatarCaster)
            return;


        // effect color
        if (effectInfo.Color != Effect_Info.eColor.None)
            formula.avatar.shaderColorPropertyEffect.SetColor(effectInfo.effectColor);


        m_fGetValue = GetSrcValue();
    }
    
    /// <summary>
    /// Only the loop Fx is removed here; m_gameObjectFx is handled by Deactivate.
    /// </summary>
    public virtual void OnEndEffect()
    {
        if (null != m_gameObjectFxLoop)
        {
            GameObject.Destroy(m_gameObjectFxLoop);
            m_gameObjectFxLoop = null;
        }
    }

    /// <summary>
    /// Counts lifeTime down by frame time and flags completion once it reaches zero or below; Dot
    /// adds periodic activations on top.
    /// </summary>
    public virtual void Update()
    {
        if (true == isComplete) return;


        lifeTime -= Time.deltaTime;
        if (lifeTime <= 0.0f)
        {
            isComplete = true;
            return;
        }
    }

    /// <summary>
    /// Applies the stored source value once. The amount SetTargetValue returns gates the hit Fx,
    /// feeds OnSkillEffect and the HUD text, and later lets Deactivate reverse it.
    /// </summary>
    protected virtual void Activate()
    {
        // Verify the cancel except Avatar's death.
        if (null == formula || formula.isDead == true)
            return;

        if (null == formula.avatar || null == m_avatarCaster)
            return;

        // Stored so Deactivate can undo exactly this amount and the HUD can show it.
        m_fValue = SetTargetValue(m_fGetValue);

        // A zero result (immune target, unknown value name, missing formula) spawns no hit Fx.
        if (Mathf.Abs(m_fValue) > float.Epsilon)
        {
            // The Fx attaches to the avatar's effect pivot when it has one, otherwise to its root
            // transform.
            Transform parentTransform = formula.avatar.transform;
            if (formula != null && formula.avatar != null && formula.avatar.effectPivotObject != null)
                parentTransform = formula.avatar.effectPivotObject.transform;

            m_gameObjectFx = FxManager.instance.CreateFx(effectInfo.FxName, parentTransform, Vector3.zero);
        }

        formula.OnSkillEffect(m_avatarCaster, this);

        // Present UI
        Create_UI_HUD_Text();
    
        // Checked after the damage, HUD and notifications so the killing blow is reported with
        // m_iDeadSkillIndex and this caster.
        if (formula.isDead)
            formula.OnDead(m_iDeadSkillIndex, m_avatarCaster);
    }
    
    /// <summary>
    /// Removes the activation Fx and pushes the negated applied amount through SetTargetValue, so a
    /// stat modifier returns to its prior total; e.g. attackpower_rate gets +0.2 on Activate and
    /// -0.2 here.
    /// </summary>
    protected virtual void Deactivate()
    {
        if (null != m_gameObjectFx)
        {
            GameObject.Destroy(m_gameObjectFx);
            m_gameObjectFx = null;
        }

        // Correction value out!
        SetTargetValue(-m_fValue);
    }

    ///////////////////////////////////////////////////////////

    protected Formula GetFormula(Effect_Info.eFormula i_eFormula)
    {
        // Maps the effect's formula selector to a Formula: caster gives the caster avatar's
        // formula, target gives this effect's formula, anything else null. The caster case needs
        // m_avatarCaster to be non-null.
        switch (i_eFormula)
        {
            case Effect_Info.eFormula.caster:
                return m_avatarCaster.formula;
            case Effect_Info.eFormula.target:
                return formula;
            default:
                return null;
        }
    }

    ///////////////////////////////////////////////////////////
    // static
    public static Formula GetFormula(Effect_Info.eFormula formulaType, Formula targetFormula, Avatar caster)
    {
        // Same mapping as the instance overload, for callers without an effect instance; caster
        // must be non-null for the caster case.
        switch (formulaType)
        {
            case Effect_Info.eFormula.caster:
                return caster.formula;
            case Effect_Info.eFormula.target:
                return targetFormula;
            default:
                return null;
        }
    }
    /// <summary>
    /// Reads the hero element type of the selected formula through its avatar; falls back to Ice
    /// when the selector yields no formula.
    /// </summary>
    protected Hero_Formula_Info.eType GetFormulaType(Effect_Info.eFormula i_eFormula)
    {
        Formula formula = GetFormula(i_eFormula);
        if (null == formula)
            return Hero_Formula_Info.eType.Ice;

        return formula.avatar.formula.currentStatus.playHeroInfo.recordHeroInfo.HeroFormulaInfo.Type;
    }

    /// <summary>
    /// Takes the base stat named by SrcValueName from the source formula's current status, then
    /// scales it by a uniform random factor between SrcValue_Min_Rate and SrcValue_Max_Rate; e.g.
    /// attackPower 200 with rates 0.9 and 1.1 yields 180 to 220. The srcvalue case uses the fixed
    /// SrcValue from the data and is still scaled.
    /// </summary>
    protected float GetSrcValue()
    {
        // find formula
        Formula formula = GetFormula(effectInfo.SrcFormula);
        // No source formula yields 0, which Activate treats as nothing to show.
        if(null == formula)
            return 0;


        // get value
        float fValue = 0.0f;
        switch(effectInfo.SrcValueName)
        {
            case Formula.eValue.srcvalue:
                fValue = effectInfo.SrcValue;
                break;
            case Formula.eValue.hp:
                fValue = formula.currentStatus.hp;
                break;
            case Formula.eValue.maxhp:
                fValue = formula.currentStatus.maxHp;
                break;
            case Formula.eValue.attackpower:
                fValue = formula.currentStatus.attackPower;
                break;
            case Formula.eValue.magicpower:
                fValue = formula.currentStatus.magicPower;
                break;
            case Formula.eValue.attackdefensivepower:
                fValue = formula.currentStatus.attackDefensivePower;
                break;
            case Formula.eValue.magicdefensivepower:
                fValue = formula.currentStatus.magicDefensivePower;
                break;
            case Formula.eValue.movespeed:
                fValue = formula.currentStatus.moveSpeed;
                break;
			// Unknown source names log a warning and return an unscaled 0.
			default:
				Debug.LogWarning ("GetSrcValue - Find failed formula value : " + effectInfo.SrcValueName);
				return 0f;
        }

        // Unity's float Random.Range includes both bounds, so equal rates give a fixed multiplier.
        return fValue * UnityEngine.Random.Range( (float)effectInfo.SrcValue_Min_Rate, (float)effectInfo.SrcValue_Max_Rate);
	}

    /// <summary>
    /// Applies a value to the DestFormula side according to DestValueName and returns what was
    /// applied, which becomes m_fValue. For hp-type names negative values are damage and positive
    /// ones heals; other names add the value to a formulaValue modifier. It returns 0 and changes
    /// nothing when either formula is missing, the target is immune or the name is unknown.
    /// </summary>
    protected virtual float SetTargetValue(float i_fValue)
    {
        // find formula
        Formula destFormula = GetFormula(effectInfo.DestFormula);
        if (null == destFormula)
            return 0;

        // The SrcFormula side supplies the element type and the critical amp in the defended
        // damage branches.
        Formula caster = GetFormula(effectInfo.SrcFormula);
        if (null == caster)
            return 0;


        // Immunity is checked on the destination before any branch, so an immune target takes no
        // change, triggers no notifications, and Activate spawns no hit Fx.
        if (destFormula.IsImmune(effectInfo))
        {
            return 0.0f;
        }

        // set value
        switch(effectInfo.DestValueName)
        {
            // Raw hp change with only critical amplification: e.g. -100 with amp 1.5 becomes -150.
            // Positive values are further scaled by the target's healingPowerRate and handed to
            // OnHeal instead of writing hp here; zero does nothing.
            case Formula.eValue.hp:
                m_isCritical = m_avatarCaster.formula.currentStatus.isCritical;
                i_fValue *= m_isCritical == false ? 1.0f : m_avatarCaster.formula.currentStatus.criticalAmpRate;
                if (i_fValue > 0)
                {
                    i_fValue *= destFormula.currentStatus.healingPowerRate;
                    destFormula.OnHeal(m_avatarCaster, i_fValue);
                }
                else if (i_fValue < 0)
                {
                    // The cast truncates toward zero, so -150.7 removes 150 hp while the returned
                    // value keeps the fraction.
                    destFormula.currentStatus.hp += (int)(i_fValue);
                    destFormula.OnDamage(m_avatarCaster, i_fValue);
                    m_avatarCaster.formula.OnHitAvatar(destFormula.avatar, i_fValue);

                    // Notice
                    SceneState_Level.instance.commentManagerLevel.OnDamage(m_avatarCaster, destFormula.avatar);


                }
                break;
            // Damage is reduced by defense with the ratio d/(d+def), where d is the incoming
            // amount: e.g. -100 against defense 50 gives -100 × 100/150 ≈ -66.7; a resist of 0.2
            // to the source's element leaves -53.3, and a critical with amp 1.5 makes -80.
            case Formula.eValue.hp_attackdefensivepower:
                m_isCritical = m_avatarCaster.formula.currentStatus.isCritical;
                i_fValue *= (-i_fValue) / ((-i_fValue) + destFormula.currentStatus.attackDefensivePower);
                // Resist is clamped into 0..1 as a multiplier, so a resist above 1 zeroes the
                // damage before the minimum below applies.
                i_fValue *= Mathf.Clamp01( 1f - destFormula.currentStatus.GetResistRate( caster.currentStatus.playHeroInfo.recordHeroInfo.HeroFormulaInfo.Type) );

                // 크리티컬 데미지 증폭
                i_fValue *= m_isCritical == false ? 1.0f : caster.currentStatus.criticalAmpRate;

                // 데미지가 1 이하면 1로 고정
                if (i_fValue > -1.0f)
                    i_fValue = -1.0f;

                // After the clamp the value is at most -1, so every hit here removes at least 1 hp
                // and the block below always runs.
                destFormula.currentStatus.hp += (int)(i_fValue);

                if (i_fValue < 0.0f)
                {
                    destFormula.OnDamage(m_avatarCaster, i_fValue);
                    m_avatarCaster.formula.OnHitAvatar(destFormula.avatar, i_fValue);

                    // Notice
                    SceneState_Level.instance.commentManagerLevel.OnDamage(m_avatarCaster, destFormula.avatar);


                }
                break;
            // Same pipeline as the attack branch, with magic defense in the ratio.
            case Formula.eValue.hp_magicdefensivepower:
                m_isCritical = m_avatarCaster.formula.currentStatus.isCritical;
                i_fValue *= (-i_fValue) / ((-i_fValue) + destFormula.currentStatus.magicDefensivePower);
                i_fValue *= Mathf.Clamp01(1f - destFormula.currentStatus.GetResistRate(caster.currentStatus.playHeroInfo.recordHeroInfo.HeroFormulaInfo.Type));

                // 크리티컬 데미지 증폭
                i_fValue *= m_isCritical == false ? 1.0f : caster.currentStatus.criticalAmpRate;

                // 데미지가 1 이하면 1로 고정
                if (i_fValue > -1.0f)
                    i_fValue = -1.0f;

                destFormula.currentStatus.hp += (int)(i_fValue);

                if (i_fValue < 0.0f)
                {
                    destFormula.OnDamage(m_avatarCaster, i_fValue);
                    m_avatarCaster.formula.OnHitAvatar(destFormula.avatar, i_fValue);

                    // Notice
                    SceneState_Level.instance.commentManagerLevel.OnDamage(m_avatarCaster, destFormula.avatar);


                }

                break;
            // Reflected damage shrinks by the target's reflectionDamageDecrease fraction: -100
            // with 0.3 becomes -70. Hp changes directly, with no critical and no damage callbacks.
            case Formula.eValue.hp_damagereflection:
                i_fValue -= i_fValue * destFormula.currentStatus.reflectionDamageDecrease;
                destFormula.currentStatus.hp += (int)(i_fValue);
                break;
            case Formula.eValue.hp_recoveryPerDamage: // 다른 Formula에서 처리함.
                // Writes hp directly, with no heal or damage callbacks.
                destFormula.currentStatus.hp += (int)(i_fValue);
                break;
            // Raises flat max hp. Then, for every status in statusEnumerator that is still alive,
            // it recomputes maxHp and refills hp to it; statuses at 0 hp stay dead.
            case Formula.eValue.maxhp_add:
                destFormula.formulaValue.maxHpAdd += (int)i_fValue;

            {
                Dictionary<Play_Hero_Info, Formula_Status>.Enumerator enumerator = destFormula.statusEnumerator;
                while (enumerator.MoveNext())
                {
                    Formula_Status i_status = enumerator.Current.Value;
                    if (i_status.hp > 0)
                    {
                        i_status.Calculate_MaxHp();
                        i_status.hp = i_status.maxHp;
                    }
                }
            }
            break;

            // Same refill as maxhp_add, applied to the rate modifier; the negated call from
            // Deactivate also resets living hp to the new maximum.
            case Formula.eValue.maxhp_rate:
                destFormula.formulaValue.maxHpRate += i_fValue;
				
				{
					Dictionary<Play_Hero_Info, Formula_Status>.Enumerator enumerator = destFormula.statusEnumerator;
					while( enumerator.MoveNext() )
					{	
						Formula_Status i_status = enumerator.Current.Value;
						if( i_status.hp > 0 )
						{
							i_status.Calculate_MaxHp();
							i_status.hp = i_status.maxHp;
						}
					}
				}
				break;

            // The stat cases from here on only accumulate into formulaValue, and the negated call
            // from Deactivate subtracts the same amount back. The _add variants truncate to int:
            // 12.7 adds 12 and is returned as 12.7, and the -12.7 from Deactivate truncates to
            // -12.
            case Formula.eValue.movespeed_add:
                destFormula.formulaValue.moveSpeedAdd += i_fValue;

                break;

            case Formula.eValue.movespeed_rate:
                destFormula.formulaValue.moveSpeedRate += i_fValue;

                break;

            case Formula.eValue.attackspeed_rate:
                destFormula.formulaValue.attackSpeedRate += i_fValue;

                break;

            case Formula.eValue.attackpower_add:
                destFormula.formulaValue.attackPowerAdd += (int)i_fValue;

                break;

            case Formula.eValue.attackpower_rate:
                destFormula.formulaValue.attackPowerRate += i_fValue;

                break;

            case Formula.eValue.magicpower_add:
                destFormula.formulaValue.magicPowerAdd += (int)i_fValue;

                break;

            case Formula.eValue.magicpower_rate:
                destFormula.formulaValue.magicPowerRate += i_fValue;

                break;

            case Formula.eValue.allpower_add:
                destFormula.formulaValue.allPowerAdd += (int)i_fValue;

                break;

            case Formula.eValue.allpower_rate:
                destFormula.formulaValue.allPowerRate += i_fValue;

                break;

            case Formula.eValue.attackdefensivepower_add:
                destFormula.formulaValue.attackDefensivePowerAdd += (int)i_fValue;

                break;

            case Formula.eValue.attackdefensivepower_rate:
                destFormula.formulaValue.attackDefensivePowerRate += i_fValue;

                break;

            case Formula.eValue.magicdefensivepower_add:
                destFormula.formulaValue.magicDefensivePowerAdd += (int)i_fValue;

                break;

            case Formula.eValue.magicdefensivepower_rate:
                destFormula.formulaValue.magicDefensivePowerRate += i_fValue;

                break;

            case Formula.eValue.alldefensivepower_add:
                destFormula.formulaValue.allDefensivePowerAdd += (int)i_fValue;
                break;

            case Formula.eValue.alldefensivepower_rate:
                destFormula.formulaValue.allDefensivePowerRate += i_fValue;

                break;

            case Formula.eValue.skillcooltime_rate:
                destFormula.formulaValue.skillCoolTimeRate += i_fValue;

                break;

            case Formula.eValue.critical_add:
                destFormula.formulaValue.criticalAdd += i_fValue;

                break;

            case Formula.eValue.criticalamprate_add:
                destFormula.formulaValue.criticalAmpRateAdd += i_fValue;

                break;

            case Formula.eValue.hprecoveryperdamage_rate:
                destFormula.formulaValue.hpRecoveryPerDamageRate += i_fValue;

                break;

            case Formula.eValue.damagereflection_rate:
                destFormula.formulaValue.damageReflectionRate += i_fValue;

                break;

            case Formula.eValue.reflectiondamagedecrease_rate:
                destFormula.formulaValue.reflectionDamageDecreaseRate += i_fValue;

                break;

            case Formula.eValue.typeskillcast_add:
                destFormula.formulaValue.typeSkillCastAdd += i_fValue;

                break;

            // Per-element resist and block additions go through formulaValue helpers keyed by
            // Hero_Formula_Info.eType; the all-variants use single fields.
            case Formula.eValue.iceresistrate_add:
                destFormula.formulaValue.AddResistRateAdd(Hero_Formula_Info.eType.Ice, i_fValue);
                break;

            case Formula.eValue.fireresistrate_add:
                destFormula.formulaValue.AddResistRateAdd(Hero_Formula_Info.eType.Fire, i_fValue);
                break;

            case Formula.eValue.electricresistrate_add:
                destFormula.formulaValue.AddResistRateAdd(Hero_Formula_Info.eType.Electric, i_fValue);
                break;

            case Formula.eValue.earthresistrate_add:
                destFormula.formulaValue.AddResistRateAdd(Hero_Formula_Info.eType.Earth, i_fValue);
                break;

            case Formula.eValue.allresistrate_add:
                destFormula.formulaValue.allResistRateAdd += i_fValue;
                break;


            case Formula.eValue.icetypeskillblock_add:
                destFormula.formulaValue.AddTypeSkillBlockAdd(Hero_Formula_Info.eType.Ice, i_fValue);
                break;

            case Formula.eValue.firetypeskillblock_add:
                destFormula.formulaValue.AddTypeSkillBlockAdd(Hero_Formula_Info.eType.Fire, i_fValue);
                break;

            case Formula.eValue.electrictypeskillblock_add:
                destFormula.formulaValue.AddTypeSkillBlockAdd(Hero_Formula_Info.eType.Electric, i_fValue);
                break;

            case Formula.eValue.earthtypeskillblock_add:
                destFormula.formulaValue.AddTypeSkillBlockAdd(Hero_Formula_Info.eType.Earth, i_fValue);
                break;

            case Formula.eValue.alltypeskillblock_add:
                destFormula.formulaValue.allTypeSkillBlockAdd += i_fValue;
                break;

            case Formula.eValue.friendtime:
                destFormula.formulaValue.friendTime += i_fValue;
                break;

            case Formula.eValue.goldbonus_rate:
                destFormula.formulaValue.goldBonusRate += i_fValue;
                break;

            case Formula.eValue.expbonus_rate:
                destFormula.formulaValue.expBonusRate += i_fValue;
                break;

            case Formula.eValue.mprecovery_rate:
                destFormula.formulaValue.mpRecoveryRate += i_fValue;
                break;

            case Formula.eValue.healing_power_rate:
                destFormula.formulaValue.healingPowerRate += i_fValue;
                break;
                
            case Formula.eValue.honorbonus_rate:
                destFormula.formulaValue.honorBonusRate += i_fValue;
                break;

            // Unknown destination names warn and return 0, so nothing is applied and Deactivate
            // has nothing to undo.
            default:
                Debug.LogWarning("SetTargetValue - Find failed formula value : " + effectInfo.DestValueName);
                return 0f;
        }

        // This is the value after all scaling, not what the hp field lost after int truncation.
        return i_fValue;
    }

    /// <summary>
    /// A target in the local player's group shows red for losses and green for positive values.
    /// Other groups show yellow for criticals or text-type effects, otherwise white.
    /// </summary>
    public virtual Color GetHUDColor()
    {
        Color color = Color.white;
        if (formula.avatar.Group == AvatarManager.instance.avatarPlayer.Group)
        {
            color = Color.red;
            if (m_fValue > 0.0f)
            {
                color = Color.green;
            }
        }
        else if (m_isCritical == true || GetHUDType() == eHUDType.text)
        {
            color = Color.yellow;
        }
        else
        {
            color = Color.white;
        }
        return color;
    }

    /// <summary>
    /// Same rule, but here the own side means the target and caster share a group, rather than the
    /// target sharing the player's group.
    /// </summary>
    public static Color GetHUDColor(Effect_Info effectInfo, Formula targetFormula, Formula casterFormula, float eventValue, bool isCritical)
    {
        Color color = Color.white;
        if (targetFormula.avatar.Group == casterFormula.avatar.Group)
        {
            color = Color.red;
            if (eventValue > 0.0f)
            {
                color = Color.green;
            }
        }
        else if (isCritical == true || GetHUDType(effectInfo, isCritical) == eHUDType.text)
        {
            color = Color.yellow;
        }
        else
        {
            color = Color.white;
        }

        // A specific NetworkSyncID value forces green over the rules above.
        if ((int)effectInfo.NetworkSyncID == 2147483619)
        {
            color = Color.green;
        }

        return color;
    }

    /// <summary>
    /// Every hp-family name shows as damage or critical damage according to m_isCritical; every
    /// other name shows as text.
    /// </summary>
    public virtual eHUDType GetHUDType()
    {
        eHUDType hudType = eHUDType.damage;
        switch (effectInfo.DestValueName)
        {
            case Formula.eValue.hp:
            case Formula.eValue.hp_attackdefensivepower:
            case Formula.eValue.hp_magicdefensivepower:
            case Formula.eValue.hp_damagereflection:
            case Formula.eValue.hp_recoveryPerDamage:
                hudType = m_isCritical == false ? eHUDType.damage : eHUDType.criticaldamage;
                break;
            default:
                hudType = eHUDType.text;
                break;
        }
        return hudType;
    }

    public static eHUDType GetHUDType(Effect_Info effectInfo, bool isCritical)
    {
        eHUDType hudType = eHUDType.damage;
        switch (effectInfo.DestValueName)
        {
            case Formula.eValue.hp:
            case Formula.eValue.hp_attackdefensivepower:
            case Formula.eValue.hp_magicdefensivepower:
            case Formula.eValue.hp_damagereflection:
            case Formula.eValue.hp_recoveryPerDamage:
                hudType = isCritical == false ? eHUDType.damage : eHUDType.criticaldamage;
                break;
            default:
                hudType = eHUDType.text;
                break;
        }
        return hudType;
    }

    /// <summary>
    /// Formats the applied amount m_fValue, so an immune or zeroed activation formats 0.
    /// </summary>
    public virtual string GetHUDString()
    {
        return Formula.GetSkillEffectHUD(effectInfo.DestValueName, m_fValue);
    }

    public static string GetHUDString(Effect_Info effectInfo, float eventValue)
    {
        return Formula.GetSkillEffectHUD(effectInfo.DestValueName, eventValue);
    }

    /// <summary>
    /// A hand-written desc from the data wins; otherwise the text is built from the rolled source
    /// value, before any target-side scaling.
    /// </summary>
    public virtual string GetDescString()
    {
        // desc 직접입력된 경우 반환
        string returnString = effectInfo.desc;
        if (false == string.IsNullOrEmpty(returnString))
            return returnString;

        return Formula.GetSkillEffectDesc(effectInfo.DestValueName, m_fGetValue);
    }
    public static string GetDescString(Effect_Info effectInfo, float getValue)
    {
        // desc 직접입력된 경우 반환
        string returnString = effectInfo.desc;
        if (false == string.IsNullOrEmpty(returnString))
            return returnString;

        return Formula.GetSkillEffectDesc(effectInfo.DestValueName, getValue);
    }
    /// <summary>
    /// Spawns floating text over the destination avatar and shows its HP bar. It returns early if
    /// the instance or the data disables the HUD, if the destination formula, its avatar or the
    /// caster is missing, or if GetHUDString is empty.
    /// </summary>
    public void Create_UI_HUD_Text()
    {
        if (m_isShowHUD == false)
            return;

        if (effectInfo == null)
            return;

        if (effectInfo.ShowHUD == false)
            return;

        Formula formula = GetFormula(effectInfo.DestFormula);
        if (null == formula || null == formula.avatar)
            return;


        // owner null이면
        if (m_avatarCaster == null)
            return;

        if (string.IsNullOrEmpty(GetHUDString()) == true)
            return;

        // GameOption.EnableHud gates only the floating text; the HP bar below is still shown.
        if (GameOption.EnableHud == true)
        {
            switch (GetHUDType())
            {
                case eHUDType.damage:
                    UI_HUD_Facade.Create_UI_HUD_Text("Prefabs/UI/UI_HUD_Text_Damage", formula.avatar.figure.targetingPivotTransform, formula.avatar.height, GetHUDString(), GetHUDColor());
                    break;

                case eHUDType.criticaldamage:
                    UI_HUD_Facade.Create_UI_HUD_Text("Prefabs/UI/UI_HUD_Text_Damage_Critical", formula.avatar.figure.targetingPivotTransform, formula.avatar.height, GetHUDString(), GetHUDColor());
                    // Only a critical by the player's own avatar triggers the screen notice and a
                    // 0.1 vibration.
                    if (AvatarManager.instance.IsPlayer(m_avatarCaster))
                    {
                        SceneState_Level.instance.mainPanel.levelNoticePanel.criticalNoticeText.StartTextEffect();

                        // 크리티컬 진동
                        VibrateFacade.VibrateBattle(0.1f);
                    }
                    break;

                default:
                    UI_HUD_Facade.Create_UI_HUD_Text("Prefabs/UI/UI_HUD_Text", formula.avatar.figure.targetingPivotTransform, formula.avatar.height, GetHUDString(), GetHUDColor());
                    break;
            }
        }

        // Shows the target's HP bar for 5.0 when an avatarHUD exists.
        if (formula.avatar.avatarHUD == null)
            return;

        formula.avatar.avatarHUD.ShowHpProgress(5.0f);


    }


    /// <summary>
    /// True for Dot and Passive effects, including Passive subclasses such as Immune and
    /// IgnoreByGroupIndex, because is matches derived types; every other effect gives false.
    /// </summary>
    public static bool IsUIFormulaEffect(Formula_Effect effect)
    {
        // 폼스 캔슬시 UX가 안남는 버프류만 제외하고 모두 false 를 반환하도록.
        if (effect is Formula_Effect_Dot ||
            effect is Formula_Effect_Passive)
        {
            return true;
        }

        return false;
    }
}
