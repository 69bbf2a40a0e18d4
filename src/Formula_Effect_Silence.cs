/*
 * Silences the target while active by raising a shared silence counter on the formula. A boolean
 * flag ties the matching decrement in `Deactivate` to this instance.
 */
using UnityEngine;

public class Formula_Effect_Silence : Formula_Effect_Passive
{
    public Formula_Effect_Silence(Formula i_formula, Effect_Info i_effectInfo, int i_iDeadSkillIndex, Avatar i_avatarCaster, bool i_isShowHUD) :
        base(i_formula, i_effectInfo, i_iDeadSkillIndex, i_avatarCaster, i_isShowHUD)
    {
    }

    #region Implement Formula_Effect_Passive abstract function.

    protected override void Activate()
    {
        // 產生持續特效物件
        m_gameObjectFx = FxManager.instance.CreateFx(effectInfo.FxName, formula.avatar.transform, Vector3.zero);

        // A lifetime of zero or less, for example after full resistance, completes the effect
        // immediately without silencing. The visual effect is still created.
        if(lifeTime <= 0.0f)
        {
            isComplete = true;
            return;
        }

        // Silence is a counter so overlapping silences stack; each Deactivate after a raise lowers it by one.
        formula.cc_silence.value += 1;
        m_isSilenceRaised = true;

        Create_UI_HUD_Text();
    }

    /// <summary>
    /// Set only after a successful raise, so `Deactivate` called after an early return or called
    /// twice lowers the counter no more than once.
    /// </summary>
    private bool m_isSilenceRaised = false;

    protected override void Deactivate()
    {
        // Without this check, deactivating an effect that never silenced would decrement another
        // effect's stack.
        if (m_isSilenceRaised)
        {
            formula.cc_silence.value -= 1;
            m_isSilenceRaised = false;
        }

        // 移除特效
        if (null != m_gameObjectFx)
        {
            GameObject.Destroy(m_gameObjectFx);
            m_gameObjectFx = null;
        }
    }

    public override Color GetHUDColor()
    {
        return Color.gray;
    }

    public override eHUDType GetHUDType()
    {
        return eHUDType.text;
    }

    public override string GetHUDString()
    {
        return LocaleString.Find("Level.FormulaStatus.Silence");
    }

    public override string GetDescString()
    {
        return LocaleString.Find("Level.FormulaStatus.Silence");
    }

    #endregion
}
