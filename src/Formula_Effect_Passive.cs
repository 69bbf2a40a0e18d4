/*
 * Base for timed status effects. When the effect starts or restarts, it sets the lifetime from the
 * effect data, shortens it for debuffs cast by another avatar according to the target's
 * resistance, then calls `Activate` so subclasses see the final duration.
 */
using UnityEngine;

public class Formula_Effect_Passive : Formula_Effect
{
    #region Implement Formula_Effect abstract function.
    public Formula_Effect_Passive(Formula i_formula, Effect_Info i_effectInfo, int i_iDeadSkillIndex, Avatar i_avatarCaster, bool i_isShowHUD) :
        base(i_formula, i_effectInfo, i_iDeadSkillIndex, i_avatarCaster, i_isShowHUD)
    {
    }

    public override void OnStartEffect()
    {
        base.OnStartEffect();
        lifeTime = effectInfo.LifeTime;
        if (effectInfo.IsBuff == false && formula.avatar != m_avatarCaster)
        {
            // The resist rate depends on the caster hero's type. A resist of 0.3 turns 10 seconds
            // into 7. A resist of 1 or more gives 0. A negative resist is clamped, so the lifetime
            // never grows.
            lifeTime *= Mathf.Clamp01(1.0f - formula.currentStatus.GetResistRate(m_avatarCaster.formula.currentStatus.playHeroInfo.recordHeroInfo.HeroFormulaInfo.Type));
        }
        Activate();
    }

    public override void OnRestartEffect(Formula i_formula, Effect_Info i_effectInfo, int i_iDeadSkillIndex, Avatar i_avatarCaster, bool i_isShowHUD)
    {
        // Deactivating first removes the previous visuals before the base restart replaces the
        // effect's fields.
        Deactivate();
        base.OnRestartEffect(i_formula, i_effectInfo, i_iDeadSkillIndex, i_avatarCaster, i_isShowHUD);
        lifeTime = effectInfo.LifeTime;
        if (effectInfo.IsBuff == false && formula.avatar != m_avatarCaster)
        {
            lifeTime *= Mathf.Clamp01(1.0f - formula.currentStatus.GetResistRate(m_avatarCaster.formula.currentStatus.playHeroInfo.recordHeroInfo.HeroFormulaInfo.Type));
        }
        Activate();
    }

    public override void OnEndEffect()
    {
        base.OnEndEffect();
        Deactivate();
    }

    #endregion
}
