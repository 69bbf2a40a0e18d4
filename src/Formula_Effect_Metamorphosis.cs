/*
 * Temporarily turns the caster from one hero into another. The two hero indices come from the
 * effect's min and max rate values. On start it tints the target, attaches a looping effect and
 * swaps the caster from `fromHeroIndex` to `toHeroIndex`; on end it swaps back and destroys the
 * loop effect. It overrides start and restart without calling the base, so the resist scaling in
 * `Formula_Effect_Passive` is not applied. `Update` counts down the lifetime only when a positive
 * duration was configured.
 */
using UnityEngine;

public class Formula_Effect_Metamorphosis : Formula_Effect_Passive
{
    public int fromHeroIndex { get; protected set; }
    public int toHeroIndex { get; protected set; }
    protected bool timeLimit;

    public Formula_Effect_Metamorphosis(Formula i_formula, Effect_Info i_effectInfo, int i_iDeadSkillIndex, Avatar i_avatarCaster, bool i_isShowHUD) :
        base(i_formula, i_effectInfo, i_iDeadSkillIndex, i_avatarCaster, i_isShowHUD)
    {
        // Both indices are rounded to the nearest integer, so a rate of 2.4 selects hero 2 and 2.6
        // selects hero 3.
        fromHeroIndex = Mathf.RoundToInt(i_effectInfo.SrcValue_Min_Rate.Value);
        toHeroIndex = Mathf.RoundToInt(i_effectInfo.SrcValue_Max_Rate.Value);
    }

    #region Implement Formula_Effect abstract function.
    public override void OnStartEffect()
    {
        isComplete = false;

        // Returning here skips the swap, and `timeLimit` keeps its earlier value (false on a new
        // instance), so `Update` will not end the effect on its own.
        if (null == formula.avatar || null == m_avatarCaster)
            return;

        //修改顏色
        if (effectInfo.Color != Effect_Info.eColor.None)
            formula.avatar.shaderColorPropertyEffect.SetColor(effectInfo.effectColor);

        m_gameObjectFxLoop = FxManager.instance.CreateFx(effectInfo.LoopFxName, formula.avatar.transform, Vector3.zero);

        lifeTime = effectInfo.LifeTime;
        // A lifetime under 0.001 (zero or negative) means no time limit: 5 counts down for five
        // seconds, while 0 never expires.
        timeLimit = !(lifeTime < 0.001f);

        if (m_avatarCaster != null)
        {
            m_avatarCaster.MetamorphosisHero(fromHeroIndex, toHeroIndex);
        }
    }

    public override void OnRestartEffect(Formula i_formula, Effect_Info i_effectInfo, int i_iDeadSkillIndex, Avatar i_avatarCaster, bool i_isShowHUD)
    {
        // Restart removes only `m_gameObjectFx`. The loop effect and the current metamorphosis
        // stay in place, so the hero is not swapped a second time.
        Deactivate();

        formula = i_formula;
        effectInfo = i_effectInfo;
        m_iDeadSkillIndex = i_iDeadSkillIndex;
        m_avatarCaster = i_avatarCaster;
        m_isShowHUD = i_isShowHUD;

        m_fValue = m_fGetValue = 0.0f;

        isComplete = false;
        if (null == formula.avatar || null == m_avatarCaster)
            return;

        //修改顏色
        if (effectInfo.Color != Effect_Info.eColor.None)
            formula.avatar.shaderColorPropertyEffect.SetColor(effectInfo.effectColor);

        lifeTime = effectInfo.LifeTime;
        // The remaining time is reset to the full configured lifetime, which extends an effect
        // that is already running.
        timeLimit = !(lifeTime < 0.001f);
    }

    public override void OnEndEffect()
    {
        if (null != m_gameObjectFxLoop)
        {
            GameObject.Destroy(m_gameObjectFxLoop);
            m_gameObjectFxLoop = null;
        }
        if (m_avatarCaster != null)
        {
            // The arguments are reversed from the start call, which turns the caster back into the
            // original hero.
            m_avatarCaster.MetamorphosisHero(toHeroIndex, fromHeroIndex);
        }

        Deactivate();
    }

    public override void Update()
    {
        if (isComplete)
            return;

        if (timeLimit)
        {
            lifeTime -= Time.deltaTime;
            // With `timeLimit` set to 3, frames subtract their delta until the total reaches zero
            // after about three seconds.
            if (lifeTime <= 0.0f)
            {
                isComplete = true;
                return;
            }
        }
    }

    protected override void Activate()
    {
        // 產生持續特效物件
        m_gameObjectFx = FxManager.instance.CreateFx(effectInfo.FxName, formula.avatar.transform, Vector3.zero);
    }

    protected override void Deactivate()
    {
        // 移除特效
        if (null != m_gameObjectFx)
        {
            GameObject.Destroy(m_gameObjectFx);
            m_gameObjectFx = null;
        }
    }

    public override string GetHUDString()
    {
        // An empty or null key returns an empty string instead of performing a locale lookup.
        if (string.IsNullOrEmpty(effectInfo.DescKey))
            return string.Empty;
        return LocaleString.Find(effectInfo.DescKey);
    }

    public override string GetDescString()
    {
        if (string.IsNullOrEmpty(effectInfo.DescKey))
            return string.Empty;
        return LocaleString.Find(effectInfo.DescKey);
    }

    public override Color GetHUDColor()
    {
        return Color.green;
    }

    #endregion
}
