/*
 * Stuns the target for the resist-scaled lifetime computed by `Formula_Effect_Passive` and shows a
 * stun text popup.
 */
using UnityEngine;

public class Formula_Effect_Stun : Formula_Effect_Passive
{
    public Formula_Effect_Stun(Formula i_formula, Effect_Info i_effectInfo, int i_iDeadSkillIndex, Avatar i_avatarCaster, bool i_isShowHUD) :
        base(i_formula, i_effectInfo, i_iDeadSkillIndex, i_avatarCaster, i_isShowHUD)
    {
    }

    #region Implement Formula_Effect_Passive abstract function.

    protected override void Activate()
    {
        // 產生持續特效物件
        m_gameObjectFx = FxManager.instance.CreateFx(effectInfo.FxName, formula.avatar.transform, Vector3.zero);

        // A lifetime of zero or less, for example after full resistance, ends the effect without
        // stunning.
        if(lifeTime <= 0.0f)
        {
            isComplete = true;
            return;
        }

        // The duration is passed to the avatar, which handles the stun itself, so `Deactivate`
        // only removes the visual. The first argument is `SrcValueInt` cast to `int`.
        formula.avatar.Stun((int)effectInfo.SrcValueInt, m_avatarCaster, lifeTime);
        Create_UI_HUD_Text();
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

    public override Color GetHUDColor()
    {
        return Color.yellow;
    }

    public override Formula_Effect.eHUDType GetHUDType()
    {
        return Formula_Effect.eHUDType.text;
    }

    public override string GetHUDString()
    {
        return LocaleString.Find("Level.FormulaStatus.Stun");
    }

    public override string GetDescString()
    {
        return LocaleString.Find("Level.FormulaStatus.Stun");
    }

    #endregion
}
