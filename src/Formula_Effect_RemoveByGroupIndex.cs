/*
 * Instantly clears every effect in a configured group from the target formula and shows a visual
 * effect while it is active.
 */
using UnityEngine;

public class Formula_Effect_RemoveByGroupIndex : Formula_Effect_Active
{
    public Formula_Effect_RemoveByGroupIndex(Formula i_formula, Effect_Info i_effectInfo, int i_iDeadSkillIndex, Avatar i_avatarCaster, bool i_isShowHUD) :
        base(i_formula, i_effectInfo, i_iDeadSkillIndex, i_avatarCaster, i_isShowHUD)
    {
    }

    #region Implement Formula_Effect_Active abstract function.

    /// <summary>
    /// The group index is the effect's `SrcValue` converted to float and then truncated to an
    /// integer, so 3.9 clears group 3.
    /// </summary>
    protected override void Activate()
    {
        // 產生持續特效物件
        m_gameObjectFx = FxManager.instance.CreateFx(effectInfo.FxName, formula.avatar.transform, Vector3.zero);

        // 清除指定群組的效果
        formula.DestroyFormula_EffectByGroupIndex((int)(float)effectInfo.SrcValue);
    }

    /// <summary>
    /// Only the visual is removed; the effects that were cleared are not restored.
    /// </summary>
    protected override void Deactivate()
    {
        // 移除特效
        if (null != m_gameObjectFx)
        {
            GameObject.Destroy(m_gameObjectFx);
            m_gameObjectFx = null;
        }
    }

    #endregion
}
