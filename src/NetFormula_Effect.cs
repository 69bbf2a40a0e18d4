/*
 * Applies one status effect from an Effect_Info to a formula's values and mirrors it over the
 * network. Start or restart reads the source value. Activate passes it through SetTargetValue,
 * which changes hp or a formulaValue field on the destination formula, and Deactivate feeds the
 * negated result back to undo it. Each activation after the first that passes the guards hands
 * this effect to the NetFormula, unless dontSend is set. The static OnNetFormula_Event takes such
 * a value and critical flag and applies them as given through ApplyTargetValue, then runs the same
 * fx, HUD and death steps as Activate.
 */
using System.Collections.Generic;

using UnityEngine;
using Scm.Common.GameParameter;
using Scm.Common.Packet;

/// <summary>
/// Subclasses here decide when Activate runs: NetFormula_Effect_Active once on start and on each
/// restart, NetFormula_Effect_Dot on start, on restart and every ActivateTime seconds. This class
/// only counts lifeTime down in Update.
/// </summary>
public class NetFormula_Effect : Formula_Effect
{
    /// <summary>
    /// The base constructor receives the same object as a plain Formula. The NetFormula reference
    /// is kept separately so Activate can call OnCreateNetFormula_Event on it. decoration defaults
    /// to false, which gives a full effect.
    /// </summary>
    public NetFormula_Effect(NetFormula i_formula
                                , Effect_Info i_effectInfo
                                , int i_iDeadSkillIndex
                                , Avatar i_avatarCaster
                                , bool i_isShowHUD
                                , bool decoration = false)
        : base(i_formula
                , i_effectInfo
                , i_iDeadSkillIndex
                , i_avatarCaster
                , i_isShowHUD)
    {
        this.netFormula = i_formula;
        this.isDecoration = decoration;
    }

    /// <summary>
    /// eventValue and isCritical expose the result of the latest SetTargetValue call, the same pair
    /// OnNetFormula_Event takes as parameters. eventValue is 0 after a restart until the next
    /// Activate. m_isCritical is set only by the hp and the two defence cases, so for other value
    /// names it keeps whatever it held.
    /// </summary>
    public float eventValue { get { return m_fValue; } }
    public bool isCritical { get { return m_isCritical; } }
    /// <summary>
    /// When true, Activate still applies the change locally but skips OnCreateNetFormula_Event.
    /// </summary>
    public bool dontSend { get; set; }

    #region Member Variable

    /// <summary>
    /// A decoration effect keeps the loop fx and shader colour from OnStartEffect, but Activate
    /// returns at once and Deactivate reverts nothing, so it never changes any value.
    /// </summary>
    public bool isDecoration;
    protected NetFormula netFormula;
    /// <summary>
    /// True until the first Activate after a start or restart gets past the guards; that activation
    /// is applied locally without being sent.
    /// </summary>
    protected bool firstActivate = true;

    #endregion

    #region Method

    /// <summary>
    /// Completion and lifetime are reset before the null checks, so an effect with no avatar or
    /// caster still expires through Update. The loop fx is created only here, not on restart, and
    /// lives until OnEndEffect. m_fGetValue is the raw amount each later Activate hands to
    /// SetTargetValue; if the early return is taken, it keeps its previous value.
    /// </summary>
    public override void OnStartEffect()
    {
        isComplete = false;
        lifeTime = effectInfo.LifeTime;

        if (null == formula.avatar
            || null == m_avatarCaster)
            return;

        // HeroColor.NONE means no tint; any other colour is pushed to the target avatar's shader
        // colour effect.
        if (effectInfo.Color != HeroColor.NONE)
            formula.avatar.shaderColorPropertyEffect.SetColor(effectInfo.effectColor);

        m_gameObjectFxLoop = FxManager.instance.CreateFx(effectInfo.LoopFxName, formula.avatar.transform, Vector3.zero);

        m_fGetValue = GetSrcValue();
    }

    /// <summary>
    /// Rebinds the effect to the new formula, info, caster and HUD flag and starts the lifetime
    /// over, while the loop fx from the first start stays in place. firstActivate goes back to
    /// true, so the activation right after a restart is again kept local. m_fValue and m_fGetValue
    /// are zeroed before the source value is read again.
    /// </summary>
    public override void OnRestartEffect(Formula i_formula
                                            , Effect_Info i_effectInfo
                                            , int i_iDeadSkillIndex
                                            , Avatar i_avatarCaster
                                            , bool i_isShowHUD)
    {
        formula = i_formula;
        effectInfo = i_effectInfo;
        m_iDeadSkillIndex = i_iDeadSkillIndex;
        m_avatarCaster = i_avatarCaster;
        m_isShowHUD = i_isShowHUD;

        firstActivate = true;
        m_fValue = m_fGetValue = 0f;

        isComplete = false;
        lifeTime = effectInfo.LifeTime;

        if (null == formula.avatar
            || null == m_avatarCaster)
            return;

        if (effectInfo.Color != HeroColor.NONE)
            formula.avatar.shaderColorPropertyEffect.SetColor(effectInfo.effectColor);

        m_fGetValue = GetSrcValue();
    }

    /// <summary>
    /// Removes only the looping fx; the per-activation fx is destroyed in Deactivate.
    /// </summary>
    public override void OnEndEffect()
    {
        if (null != m_gameObjectFxLoop)
        {
            GameObject.Destroy(m_gameObjectFxLoop);
            m_gameObjectFxLoop = null;
        }
    }

    /// <summary>
    /// Counts lifeTime down by frame time and marks the effect complete once it is zero or less.
    /// For example, LifeTime 3 at 60 frames a second completes after about 180 frames. Nothing here
    /// calls Activate.
    /// </summary>
    public override void Update()
    {
        if (isComplete)
            return;

        lifeTime -= Time.deltaTime;

        if (lifeTime <= 0f)
        {
            isComplete = true;
            return;
        }
    }

    /// <summary>
    /// The guards run in order: decoration, missing formula, already dead target, missing avatar or
    /// caster. Any of them leaves m_fValue and firstActivate unchanged and shows nothing.
    /// </summary>
    protected override void Activate()
    {
        if (isDecoration)
            return;

        if (formula == null)
            return;

        if (formula.isDead)
            return;

        if (null == formula.avatar
            || null == m_avatarCaster)
            return;

        // m_fValue holds the amount actually applied, which Deactivate later negates. It is 0 when
        // either formula is missing, the destination is immune or the value name is unknown.
        m_fValue = SetTargetValue(m_fGetValue);

        // The send comes after the local change, so the NetFormula finds the final eventValue and
        // isCritical already on this instance.
        if (!dontSend && !firstActivate)
        {
            this.netFormula.OnCreateNetFormula_Event(this);
        }

        firstActivate = false;

        // Hit fx appears only for a non-zero result, so an immune or unmatched destination shows
        // none. The fx is parented to effectPivotObject when the avatar has one, and to the avatar
        // root otherwise.
        if (Mathf.Abs(m_fValue) > float.Epsilon)
        {
            Transform effectParentTransform = formula.avatar.transform;

            if (formula != null && formula.avatar != null && formula.avatar.effectPivotObject != null)
                effectParentTransform = formula.avatar.effectPivotObject.transform;

            m_gameObjectFx = FxManager.instance.CreateFx(effectInfo.FxName, effectParentTransform, Vector3.zero);
        }

        // OnSkillEffect and the HUD text still run when the result is zero.
        formula.OnSkillEffect(m_avatarCaster, this);

        Create_UI_HUD_Text();

        // Death is checked after the value has been applied, so the activation that made the
        // formula dead reports m_iDeadSkillIndex and the caster.
        if (formula.isDead)
        {
            formula.OnDead(m_iDeadSkillIndex, m_avatarCaster);
        }
    }

    /// <summary>
    /// Destroys the per-activation fx. For non-decoration effects it feeds -m_fValue back through
    /// SetTargetValue, which cancels additive and rate changes: movespeed_rate +0.2 is matched by
    /// -0.2. The reversal passes the same lookups and immunity test, so it changes nothing if the
    /// destination is missing or immune at that moment.
    /// </summary>
    protected override void Deactivate()
    {
        if (null != m_gameObjectFx)
        {
            GameObject.Destroy(m_gameObjectFx);
            m_gameObjectFx = null;
        }

        if (!isDecoration)
        {
            SetTargetValue(-m_fValue);
        }
    }

    /// <summary>
    /// Resolves the destination and source formulas from the effect info, applies i_fValue to the
    /// field chosen by DestValueName, and returns the amount actually used; the hp and defence
    /// cases reshape it first. It returns 0 without touching anything when either formula is
    /// missing, the destination is immune, or the name has no case.
    /// </summary>
    protected override float SetTargetValue(float i_fValue)
    {
        Formula formula_target_original = GetFormula(effectInfo.DestFormula);

        if (formula_target_original == null)
            return 0f;

        // Only the defence cases read the source formula (for its element and amp rate), but a
        // missing one cancels every case.
        Formula formula_src = GetFormula(effectInfo.SrcFormula);

        if (formula_src == null)
            return 0f;

        // Immunity is tested against this Effect_Info, so a destination can refuse one effect
        // while accepting others.
        if (formula_target_original.IsImmune(this.effectInfo))
            return 0f;

        switch (effectInfo.DestValueName)
        {
            // hp 값 관련 -----
            case Formula.eValue.hp:
                // Both the critical flag and the amp rate come from the caster's current status
                // here; for example, -100 with rate 1.5 becomes -150.
                m_isCritical = m_avatarCaster.formula.currentStatus.isCritical;
                i_fValue *= m_isCritical ? m_avatarCaster.formula.currentStatus.criticalAmpRate : 1.0f;

                // Positive values are heals, scaled by the target's healingPowerRate and passed to
                // OnHeal. Negative values are added to hp through an int cast that truncates
                // toward zero (-150.7 takes 150) and are then reported to the damage, hit and
                // comment callbacks. Exactly 0 does nothing.
                if (i_fValue > 0f)
                {
                    i_fValue *= formula_target_original.currentStatus.healingPowerRate;

                    formula_target_original.OnHeal(m_avatarCaster, i_fValue);
                }
                else if (i_fValue < 0f)
                {
                    formula_target_original.currentStatus.hp += (int)i_fValue;
                    formula_target_original.OnDamage(m_avatarCaster, i_fValue);
                    m_avatarCaster.formula.OnHitAvatar(formula_target_original.avatar, i_fValue);
                    
                    SceneState_Level.instance.commentManagerLevel.OnDamage(m_avatarCaster, formula_target_original.avatar);
                }
                break;
            case Formula.eValue.hp_attackdefensivepower:
                // Defence scales a damage value v by D/(D + def), where D = -v. With v = -100 and
                // attackDefensivePower 100 the factor is 0.5, giving -50. The source hero's
                // element resist then multiplies by 1 - rate, clamped to 0..1 (rate 0.2 gives
                // -40). A critical multiplies by the source formula's criticalAmpRate (1.5 gives
                // -60).
                m_isCritical = m_avatarCaster.formula.currentStatus.isCritical;
				// 방어력 감소
				i_fValue *= (-i_fValue / (-i_fValue + formula_target_original.currentStatus.attackDefensivePower));
				// 속성 저항력 감소
				i_fValue *= Mathf.Clamp01(1.0f - formula_target_original.currentStatus.GetResistRate(formula_src.currentStatus.playHeroInfo.recordHeroInfo.HeroFormulaInfo.Type));
                i_fValue *= m_isCritical ? formula_src.currentStatus.criticalAmpRate : 1.0f;

                // Any result above -1 is forced to -1, so this case always removes at least 1 hp;
                // a fully resisted hit with factor 0 still does 1.
                if (i_fValue > -1)
                    i_fValue = -1;

                // hp drops by the truncated amount, so -60.6 takes 60.
                formula_target_original.currentStatus.hp += (int)i_fValue;

                if (i_fValue < 0f)
                {
                    formula_target_original.OnDamage(m_avatarCaster, i_fValue);
                    m_avatarCaster.formula.OnHitAvatar(formula_target_original.avatar, i_fValue);
                    
                    SceneState_Level.instance.commentManagerLevel.OnDamage(m_avatarCaster, formula_target_original.avatar);
                }
                break;
            // Same pipeline as the attack defence case, but measured against magicDefensivePower.
            case Formula.eValue.hp_magicdefensivepower:
                m_isCritical = m_avatarCaster.formula.currentStatus.isCritical;
				// 방어력 감소
				i_fValue *= (-i_fValue / (-i_fValue + formula_target_original.currentStatus.magicDefensivePower));
				// 속성 저항력 감소
				i_fValue *= Mathf.Clamp01(1.0f - formula_target_original.currentStatus.GetResistRate(formula_src.currentStatus.playHeroInfo.recordHeroInfo.HeroFormulaInfo.Type));
				i_fValue *= m_isCritical ? formula_src.currentStatus.criticalAmpRate : 1.0f;

                if (i_fValue > -1)
                    i_fValue = -1;

                formula_target_original.currentStatus.hp += (int)i_fValue;

                if (i_fValue < 0f)
                {
                    formula_target_original.OnDamage(m_avatarCaster, i_fValue);
                    m_avatarCaster.formula.OnHitAvatar(formula_target_original.avatar, i_fValue);
                    
                    SceneState_Level.instance.commentManagerLevel.OnDamage(m_avatarCaster, formula_target_original.avatar);
                }
                break;
            // The reflected amount is reduced by the target's reflectionDamageDecrease: -100 with
            // 0.3 becomes -70. hp changes directly, with no damage, hit or comment callbacks.
            case Formula.eValue.hp_damagereflection:
                i_fValue -= i_fValue * formula_target_original.currentStatus.reflectionDamageDecrease;
                formula_target_original.currentStatus.hp += (int)i_fValue;
                break;
            // Added straight to hp, with no healing rate and no callbacks.
            case Formula.eValue.hp_recoveryPerDamage:
                formula_target_original.currentStatus.hp += (int)i_fValue;
                break;
            // maxhp 값 관련 -----
            case Formula.eValue.maxhp_add:
                // After the bonus changes, every hero status with hp above 0 recomputes its
                // maximum, is refilled to it, and has NetSyncHp copied from it. Statuses at 0 hp
                // or less stay as they are. Deactivate runs the same loop with the negated bonus,
                // so living statuses are then set to the lowered maximum.
                formula_target_original.formulaValue.maxHpAdd += (int)i_fValue;

                foreach (KeyValuePair<Play_Hero_Info, Formula_Status> kv in formula_target_original.statusEnumerator)
                {
                    if (kv.Value.hp > 0)
                    {
                        kv.Value.Calculate_MaxHp();
                        kv.Value.hp = kv.Value.maxHp;
                        kv.Value.NetSyncHp = kv.Value.hp;
                    }
                }
                break;
            case Formula.eValue.maxhp_rate:
                // Rate variant of the same refill; the rate is added as a float without
                // truncation.
                formula_target_original.formulaValue.maxHpRate += i_fValue;

                foreach (KeyValuePair<Play_Hero_Info, Formula_Status> kv in formula_target_original.statusEnumerator)
                {
                    if (kv.Value.hp > 0)
                    {
                        kv.Value.Calculate_MaxHp();
                        kv.Value.hp = kv.Value.maxHp;
                        kv.Value.NetSyncHp = kv.Value.hp;
                    }
                }
                break;
            // movespeed 값 관련 -----
            case Formula.eValue.movespeed_add:
                // These remaining cases only add to one formulaValue field and recompute nothing
                // here.
                formula_target_original.formulaValue.moveSpeedAdd += i_fValue;
                break;
            case Formula.eValue.movespeed_rate:
                formula_target_original.formulaValue.moveSpeedRate += i_fValue;
                break;
            // attackspeed 값 관련 -----
            case Formula.eValue.attackspeed_rate:
                formula_target_original.formulaValue.attackSpeedRate += i_fValue;
                break;
            // power 값 관련 -----
            case Formula.eValue.attackpower_add:
                // The field takes the truncated int while the float is returned. Because the cast
                // truncates toward zero, 2.7 adds 2 and the -2.7 from Deactivate removes 2.
                formula_target_original.formulaValue.attackPowerAdd += (int)i_fValue;
                break;
            case Formula.eValue.attackpower_rate:
                formula_target_original.formulaValue.attackPowerRate += i_fValue;
                break;
            case Formula.eValue.magicpower_add:
                formula_target_original.formulaValue.magicPowerAdd += (int)i_fValue;
                break;
            case Formula.eValue.magicpower_rate:
                formula_target_original.formulaValue.magicPowerRate += i_fValue;
                break;
            case Formula.eValue.allpower_add:
                formula_target_original.formulaValue.allPowerAdd += (int)i_fValue;
                break;
            case Formula.eValue.allpower_rate:
                formula_target_original.formulaValue.allPowerRate += i_fValue;
                break;
            // defensivepower 값 관련 -----
            case Formula.eValue.attackdefensivepower_add:
                formula_target_original.formulaValue.attackDefensivePowerAdd += (int)i_fValue;
                break;
            case Formula.eValue.attackdefensivepower_rate:
                formula_target_original.formulaValue.attackDefensivePowerRate += i_fValue;
                break;
            case Formula.eValue.magicdefensivepower_add:
                formula_target_original.formulaValue.magicDefensivePowerAdd += (int)i_fValue;
                break;
            case Formula.eValue.magicdefensivepower_rate:
                formula_target_original.formulaValue.magicDefensivePowerRate += i_fValue;
                break;
            case Formula.eValue.alldefensivepower_add:
                formula_target_original.formulaValue.allDefensivePowerAdd += (int)i_fValue;
                break;
            case Formula.eValue.alldefensivepower_rate:
                formula_target_original.formulaValue.allDefensivePowerRate += i_fValue;
                break;
            // skillcooltime 값 관련 -----
            case Formula.eValue.skillcooltime_rate:
                formula_target_original.formulaValue.skillCoolTimeRate += i_fValue;
                break;
            // critical 값 관련 -----
            case Formula.eValue.critical_add:
                formula_target_original.formulaValue.criticalAdd += i_fValue;
                break;
            case Formula.eValue.criticalamprate_add:
                formula_target_original.formulaValue.criticalAmpRateAdd += i_fValue;
                break;
            // hprecoveryperdamage 값 관련 -----
            case Formula.eValue.hprecoveryperdamage_rate:
                formula_target_original.formulaValue.hpRecoveryPerDamageRate += i_fValue;
                break;
            // damagereflection 값 관련 -----
            case Formula.eValue.damagereflection_rate:
                formula_target_original.formulaValue.damageReflectionRate += i_fValue;
                break;
            case Formula.eValue.reflectiondamagedecrease_rate:
                formula_target_original.formulaValue.reflectionDamageDecreaseRate += i_fValue;
                break;
            // skillcast 값 관련 -----
            case Formula.eValue.typeskillcast_add:
                formula_target_original.formulaValue.typeSkillCastAdd += i_fValue;
                break;
            // resist 값 관련 -----
            case Formula.eValue.iceresistrate_add:
                // Per-element resist and skill-block bonuses go through AddResistRateAdd and
                // AddTypeSkillBlockAdd with the element type; the all-element variants use their
                // own fields.
                formula_target_original.formulaValue.AddResistRateAdd(Hero_Formula_Info.eType.Ice, i_fValue);
                break;
            case Formula.eValue.fireresistrate_add:
                formula_target_original.formulaValue.AddResistRateAdd(Hero_Formula_Info.eType.Fire, i_fValue);
                break;
            case Formula.eValue.electricresistrate_add:
                formula_target_original.formulaValue.AddResistRateAdd(Hero_Formula_Info.eType.Electric, i_fValue);
                break;
            case Formula.eValue.earthresistrate_add:
                formula_target_original.formulaValue.AddResistRateAdd(Hero_Formula_Info.eType.Earth, i_fValue);
                break;
            case Formula.eValue.allresistrate_add:
                formula_target_original.formulaValue.allResistRateAdd += i_fValue;
                break;
            // typeskillblock 값 관련 -----
            case Formula.eValue.icetypeskillblock_add:
                formula_target_original.formulaValue.AddTypeSkillBlockAdd(Hero_Formula_Info.eType.Ice, i_fValue);
                break;
            case Formula.eValue.firetypeskillblock_add:
                formula_target_original.formulaValue.AddTypeSkillBlockAdd(Hero_Formula_Info.eType.Fire, i_fValue);
                break;
            case Formula.eValue.electrictypeskillblock_add:
                formula_target_original.formulaValue.AddTypeSkillBlockAdd(Hero_Formula_Info.eType.Electric, i_fValue);
                break;
            case Formula.eValue.earthtypeskillblock_add:
                formula_target_original.formulaValue.AddTypeSkillBlockAdd(Hero_Formula_Info.eType.Earth, i_fValue);
                break;
            case Formula.eValue.alltypeskillblock_add:
                formula_target_original.formulaValue.allTypeSkillBlockAdd += i_fValue;
                break;
            // friendtime 값 관련 -----
            case Formula.eValue.friendtime:
                formula_target_original.formulaValue.friendTime += i_fValue;
                break;
            // goldbonus 값 관련 -----
            case Formula.eValue.goldbonus_rate:
                formula_target_original.formulaValue.goldBonusRate += i_fValue;
                break;
            // expbonus 값 관련 -----
            case Formula.eValue.expbonus_rate:
                formula_target_original.formulaValue.expBonusRate += i_fValue;
                break;
            // mprecovery 값 관련 -----
            case Formula.eValue.mprecovery_rate:
                formula_target_original.formulaValue.mpRecoveryRate += i_fValue;
                break;
            // healing_power_rate 값 관련 -----
            case Formula.eValue.healing_power_rate:
                formula_target_original.formulaValue.healingPowerRate += i_fValue;
                break;
            // honorbonus 값 관련 -----
            case Formula.eValue.honorbonus_rate:
                formula_target_original.formulaValue.honorBonusRate += i_fValue;
                break;
            default:
                // An unknown DestValueName logs and returns 0, so m_fValue is 0 and Deactivate has
                // nothing to undo.
                Debug.LogWarning("SetTargetValue - Find failed formula value : " + effectInfo.DestValueName);
                return 0f;
        }

        // Returned as a float before any int truncation, so Deactivate negates exactly the amount
        // used here.
        return i_fValue;
    }

    /// <summary>
    /// Static counterpart of Activate for a value computed elsewhere. It applies eventValue through
    /// ApplyTargetValue, then runs the same fx, OnSkillEffect, HUD and death steps. OnSkillEffect
    /// receives the Effect_Info rather than an effect, the spawned fx is not stored, and nothing is
    /// sent onward.
    /// </summary>
    public static void OnNetFormula_Event(Formula formula, Effect_Info effectInfo, int deadSkillIndex, Avatar caster, float eventValue, bool isCritical)
    {
        if (null == formula.avatar
            || null == caster)
            return;

        ApplyTargetValue(formula, caster, effectInfo, eventValue);

        // Same rule as Activate: hit fx only for a non-zero value, parented to effectPivotObject
        // when present.
        if (Mathf.Abs(eventValue) > float.Epsilon)
        {
            Transform effectParentTransform = formula.avatar.transform;

            if (formula != null && formula.avatar != null && formula.avatar.effectPivotObject != null)
                effectParentTransform = formula.avatar.effectPivotObject.transform;

            FxManager.instance.CreateFx(effectInfo.FxName, effectParentTransform, Vector3.zero);
        }

        formula.OnSkillEffect(caster, effectInfo);

        NetFormula_Effect.OnNetFormula_Event_Create_UI_Hud_Text(effectInfo, formula, caster, eventValue, isCritical);

        // Death is checked after the value is applied, as in Activate.
        if (formula.isDead)
        {
            formula.OnDead(deadSkillIndex, caster);
        }
    }

    /// <summary>
    /// Shows floating HUD text over the avatar of the formula picked by DestFormula, then reveals
    /// that avatar's hp bar. It leaves without any HUD when ShowHUD is off, the caster or that
    /// avatar is missing, or GetHUDString gives an empty string for this value.
    /// </summary>
    protected static void OnNetFormula_Event_Create_UI_Hud_Text(Effect_Info effectInfo, Formula targetFormula, Avatar caster, float eventValue, bool isCritical)
    {
        if (effectInfo == null)
            return;

        if (effectInfo.ShowHUD == false)
            return;

        if (caster == null)
            return;

        // The text goes over the destination formula's avatar, which can differ from
        // targetFormula; targetFormula is still passed to GetHUDColor.
        Formula refFormula = GetFormula(effectInfo.DestFormula, targetFormula, caster);

        if (refFormula == null || null == refFormula.avatar)
            return;

        if (string.IsNullOrEmpty(GetHUDString(effectInfo, eventValue)))
            return;

        // GameOption.EnableHud gates only the floating text; the hp bar below is shown either way.
        if (GameOption.EnableHud)
        {
            // The HUD type picks the prefab: damage, critical damage, or the plain text prefab for
            // any other type.
            eHUDType eHUDType = GetHUDType(effectInfo, isCritical);

            switch (eHUDType)
            {
                case eHUDType.damage:
                    UI_HUD_Facade.Create_UI_HUD_Text("Prefabs/UI/UI_HUD_Text_Damage",
                                                        refFormula.avatar.figure.targetingPivotTransform,
                                                        refFormula.avatar.height,
                                                        GetHUDString(effectInfo, eventValue),
                                                        GetHUDColor(effectInfo, targetFormula, refFormula, eventValue, isCritical));
                    break;
                
                case eHUDType.criticaldamage:
                    UI_HUD_Facade.Create_UI_HUD_Text("Prefabs/UI/UI_HUD_Text_Damage_Critical",
                                                        refFormula.avatar.figure.targetingPivotTransform,
                                                        refFormula.avatar.height,
                                                        GetHUDString(effectInfo, eventValue),
                                                        GetHUDColor(effectInfo, targetFormula, refFormula, eventValue, isCritical));
                    // The notice text and VibrateBattle run only when the local player's avatar
                    // landed the critical.
                    if (AvatarManager.instance.IsPlayer(caster))
                    {
                        SceneState_Level.instance.mainPanel.levelNoticePanel.criticalNoticeText.StartTextEffect();

                        VibrateFacade.VibrateBattle(0.1f);
                    }
                    break;
                
                default:
                    UI_HUD_Facade.Create_UI_HUD_Text("Prefabs/UI/UI_HUD_Text",
                                                        refFormula.avatar.figure.targetingPivotTransform,
                                                        refFormula.avatar.height,
                                                        GetHUDString(effectInfo, eventValue),
                                                        GetHUDColor(effectInfo, targetFormula, refFormula, eventValue, isCritical));
                    break;
            }
        }

        if (refFormula.avatar.avatarHUD == null)
            return;

        refFormula.avatar.avatarHUD.ShowHpProgress(999999f);
    }

    /// <summary>
    /// Applies an already computed eventValue to the caster's formula or the target formula,
    /// according to DestFormula; any other DestFormula, or a null formula, does nothing. Unlike
    /// SetTargetValue, it looks up no source formula and applies no defence, resist, critical,
    /// healing rate or reflection decrease. It also does not clamp damage to -1, so the number
    /// given here is applied as it is.
    /// </summary>
    public static void ApplyTargetValue(Formula targetFormula, Avatar caster, Effect_Info effectInfo, float eventValue)
    {
        Formula formula = null;

        if (effectInfo.DestFormula == Effect_Info.eFormula.caster)
        {
            formula = caster.formula;
        }

        else if (effectInfo.DestFormula == Effect_Info.eFormula.target)
        {
            formula = targetFormula;
        }

        if (formula == null)
            return;

        // An immune formula ignores the value completely.
        if (formula.IsImmune(effectInfo))
            return;

        switch (effectInfo.DestValueName)
        {
            // hp 값 관련 -----
            case Formula.eValue.hp:
                // Heals go to OnHeal at full value; damage is truncated into hp and reported, as
                // in SetTargetValue.
                if (eventValue > 0f)
                {
                    formula.OnHeal(caster, eventValue);
                }
                else if (eventValue < 0f)
                {
                    formula.currentStatus.hp += (int)eventValue;
                    formula.OnDamage(caster, eventValue);
                    caster.formula.OnHitAvatar(formula.avatar, eventValue);
                    
                    SceneState_Level.instance.commentManagerLevel.OnDamage(caster, formula.avatar);
                }
                break;
            case Formula.eValue.hp_attackdefensivepower:
                // hp changes before the sign check, so a positive value in this case raises hp
                // with no callback.
                formula.currentStatus.hp += (int)eventValue;

                if (eventValue < 0f)
                {
                    formula.OnDamage(caster, eventValue);
                    caster.formula.OnHitAvatar(formula.avatar, eventValue);
                    
                    SceneState_Level.instance.commentManagerLevel.OnDamage(caster, formula.avatar);
                }
                break;
            case Formula.eValue.hp_magicdefensivepower:
                formula.currentStatus.hp += (int)eventValue;

                if (eventValue < 0f)
                {
                    formula.OnDamage(caster, eventValue);
                    caster.formula.OnHitAvatar(formula.avatar, eventValue);
                    
                    SceneState_Level.instance.commentManagerLevel.OnDamage(caster, formula.avatar);
                }
                break;
            // Reflection and recovery values go straight into hp, with no further reduction.
            case Formula.eValue.hp_damagereflection:
                formula.currentStatus.hp += (int)eventValue;
                break;
            case Formula.eValue.hp_recoveryPerDamage:
                formula.currentStatus.hp += (int)eventValue;
                break;
            // maxhp 값 관련 -----
            case Formula.eValue.maxhp_add:
                // Same refill of living statuses as in SetTargetValue.
                formula.formulaValue.maxHpAdd += (int)eventValue;

                foreach (KeyValuePair<Play_Hero_Info, Formula_Status> kv in formula.statusEnumerator)
                {
                    if (kv.Value.hp > 0)
                    {
                        kv.Value.Calculate_MaxHp();
                        kv.Value.hp = kv.Value.maxHp;
                        kv.Value.NetSyncHp = kv.Value.hp;
                    }
                }
                break;
            case Formula.eValue.maxhp_rate:
                formula.formulaValue.maxHpRate += eventValue;

                foreach (KeyValuePair<Play_Hero_Info, Formula_Status> kv in formula.statusEnumerator)
                {
                    if (kv.Value.hp > 0)
                    {
                        kv.Value.Calculate_MaxHp();
                        kv.Value.hp = kv.Value.maxHp;
                        kv.Value.NetSyncHp = kv.Value.hp;
                    }
                }
                break;
            // movespeed 값 관련 -----
            case Formula.eValue.movespeed_add:
                formula.formulaValue.moveSpeedAdd += eventValue;
                break;
            case Formula.eValue.movespeed_rate:
                formula.formulaValue.moveSpeedRate += eventValue;
                break;
            // attackspeed 값 관련 -----
            case Formula.eValue.attackspeed_rate:
                formula.formulaValue.attackSpeedRate += eventValue;
                break;
            // power 값 관련 -----
            case Formula.eValue.attackpower_add:
                formula.formulaValue.attackPowerAdd += (int)eventValue;
                break;
            case Formula.eValue.attackpower_rate:
                formula.formulaValue.attackPowerRate += eventValue;
                break;
            case Formula.eValue.magicpower_add:
                formula.formulaValue.magicPowerAdd += (int)eventValue;
                break;
            case Formula.eValue.magicpower_rate:
                formula.formulaValue.magicPowerRate += eventValue;
                break;
            case Formula.eValue.allpower_add:
                formula.formulaValue.allPowerAdd += (int)eventValue;
                break;
            case Formula.eValue.allpower_rate:
                formula.formulaValue.allPowerRate += eventValue;
                break;
            // defensivepower 값 관련 -----
            case Formula.eValue.attackdefensivepower_add:
                formula.formulaValue.attackDefensivePowerAdd += (int)eventValue;
                break;
            case Formula.eValue.attackdefensivepower_rate:
                formula.formulaValue.attackDefensivePowerRate += eventValue;
                break;
            case Formula.eValue.magicdefensivepower_add:
                formula.formulaValue.magicDefensivePowerAdd += (int)eventValue;
                break;
            case Formula.eValue.magicdefensivepower_rate:
                formula.formulaValue.magicDefensivePowerRate += eventValue;
                break;
            case Formula.eValue.alldefensivepower_add:
                formula.formulaValue.allDefensivePowerAdd += (int)eventValue;
                break;
            case Formula.eValue.alldefensivepower_rate:
                formula.formulaValue.allDefensivePowerRate += eventValue;
                break;
            // skillcooltime 값 관련 -----
            case Formula.eValue.skillcooltime_rate:
                formula.formulaValue.skillCoolTimeRate += eventValue;
                break;
            // critical 값 관련 -----
            case Formula.eValue.critical_add:
                formula.formulaValue.criticalAdd += eventValue;
                break;
            case Formula.eValue.criticalamprate_add:
                formula.formulaValue.criticalAmpRateAdd += eventValue;
                break;
            // hprecoveryperdamage 값 관련 -----
            case Formula.eValue.hprecoveryperdamage_rate:
                formula.formulaValue.hpRecoveryPerDamageRate += eventValue;
                break;
            // damagereflection 값 관련 -----
            case Formula.eValue.damagereflection_rate:
                formula.formulaValue.damageReflectionRate += eventValue;
                break;
            case Formula.eValue.reflectiondamagedecrease_rate:
                formula.formulaValue.reflectionDamageDecreaseRate += eventValue;
                break;
            // skillcast 값 관련 -----
            case Formula.eValue.typeskillcast_add:
                formula.formulaValue.typeSkillCastAdd += eventValue;
                break;
            // resist 값 관련 -----
            case Formula.eValue.iceresistrate_add:
                formula.formulaValue.AddResistRateAdd(Hero_Formula_Info.eType.Ice, eventValue);
                break;
            case Formula.eValue.fireresistrate_add:
                formula.formulaValue.AddResistRateAdd(Hero_Formula_Info.eType.Fire, eventValue);
                break;
            case Formula.eValue.electricresistrate_add:
                formula.formulaValue.AddResistRateAdd(Hero_Formula_Info.eType.Electric, eventValue);
                break;
            case Formula.eValue.earthresistrate_add:
                formula.formulaValue.AddResistRateAdd(Hero_Formula_Info.eType.Earth, eventValue);
                break;
            case Formula.eValue.allresistrate_add:
                formula.formulaValue.allResistRateAdd += eventValue;
                break;
            // typeskillblock 값 관련 -----
            case Formula.eValue.icetypeskillblock_add:
                formula.formulaValue.AddTypeSkillBlockAdd(Hero_Formula_Info.eType.Ice, eventValue);
                break;
            case Formula.eValue.firetypeskillblock_add:
                formula.formulaValue.AddTypeSkillBlockAdd(Hero_Formula_Info.eType.Fire, eventValue);
                break;
            case Formula.eValue.electrictypeskillblock_add:
                formula.formulaValue.AddTypeSkillBlockAdd(Hero_Formula_Info.eType.Electric, eventValue);
                break;
            case Formula.eValue.earthtypeskillblock_add:
                formula.formulaValue.AddTypeSkillBlockAdd(Hero_Formula_Info.eType.Earth, eventValue);
                break;
            case Formula.eValue.alltypeskillblock_add:
                formula.formulaValue.allTypeSkillBlockAdd += eventValue;
                break;
            // friendtime 값 관련 -----
            case Formula.eValue.friendtime:
                formula.formulaValue.friendTime += eventValue;
                break;
            // goldbonus 값 관련 -----
            case Formula.eValue.goldbonus_rate:
                formula.formulaValue.goldBonusRate += eventValue;
                break;
            // expbonus 값 관련 -----
            case Formula.eValue.expbonus_rate:
                formula.formulaValue.expBonusRate += eventValue;
                break;
            // mprecovery 값 관련 -----
            case Formula.eValue.mprecovery_rate:
                formula.formulaValue.mpRecoveryRate += eventValue;
                break;
            // healing_Power_rate 값 관련 -----
            case Formula.eValue.healing_power_rate:
                formula.formulaValue.healingPowerRate += eventValue;
                break;
            // honorbonus 값 관련 -----
            case Formula.eValue.honorbonus_rate:
                formula.formulaValue.honorBonusRate += eventValue;
                break;
            // Unknown names only log here; there is no return value to signal them.
            default:
                Debug.LogWarning("SetTargetValue - Find failed formula value : " + effectInfo.DestValueName);
                break;
        }
    }

    /// <summary>
    /// True for dot and passive net effects, including derived types such as
    /// NetFormula_Effect_IgnoreByGroupIndex, because is matches subclasses. False for null, for
    /// active effects and for this base class.
    /// </summary>
    public static bool IsUINetFormulaEffect(Formula_Effect effect)
    {
        if (effect is NetFormula_Effect_Dot || effect is NetFormula_Effect_Passive)
            return true;

        return false;
    }

    #endregion
}
