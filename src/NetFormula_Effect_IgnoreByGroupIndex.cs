/*
 * Passive effect that carries only an ignore group index and visuals. Activate spawns its fx and
 * Deactivate removes it; neither changes a formula value, sends anything or checks for death. The
 * HUD always shows the localized immunity text in yellow as plain text, and the description uses
 * it unless the effect info has its own desc.
 */
using UnityEngine;
using Scm.Common.GameParameter;

public class NetFormula_Effect_IgnoreByGroupIndex : NetFormula_Effect_Passive
{
    public NetFormula_Effect_IgnoreByGroupIndex(NetFormula i_formula
                                                , Effect_Info i_effectInfo
                                                , int i_iDeadSkillIndex
                                                , Avatar i_avatarCaster
                                                , bool i_isShowHUD
                                                , bool decoration = false)
        : base(i_formula
                , i_effectInfo
                , i_iDeadSkillIndex
                , i_avatarCaster
                , i_isShowHUD
                , decoration)
    { }

    /// <summary>
    /// The index is stored in SrcValue and truncated to int, so both 3.0 and 3.9 give 3.
    /// </summary>
    public int ignoreGroupIndex { get { return (int)effectInfo.SrcValue; } }

    /// <summary>
    /// Replaces the base Activate entirely. The fx attaches to the avatar root and is created only
    /// when FxName is set.
    /// </summary>
    protected override void Activate()
    {
        if (!string.IsNullOrEmpty(effectInfo.FxName))
            m_gameObjectFx = FxManager.instance.CreateFx(effectInfo.FxName, formula.avatar.transform, Vector3.zero);
    }

    /// <summary>
    /// Does not call the base Deactivate, so there is no value to revert.
    /// </summary>
    protected override void Deactivate()
    {
        if (null != m_gameObjectFx)
        {
            GameObject.Destroy(m_gameObjectFx);
            m_gameObjectFx = null;
        }
    }

    public override Color GetHUDColor()
    {
        return Color.yellow;
    }

    public override eHUDType GetHUDType()
    {
        return eHUDType.text;
    }

    public override string GetHUDString()
    {
        return LocaleString.Find("Level.FormulaStatus.Immunity");
    }

    public override string GetDescString()
    {
        string desc = effectInfo.desc;
        if (!string.IsNullOrEmpty(desc))
            return desc;

        return LocaleString.Find("Level.FormulaStatus.Immunity");
    }
}
