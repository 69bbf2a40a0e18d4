/// <summary>
/// Applies its effect once, right when started or restarted, and completes at once when the data
/// gives no lifetime; otherwise it waits until Update runs the lifetime out. OnEndEffect only runs
/// the base cleanup of the loop Fx.
/// </summary>
public class Formula_Effect_Active : Formula_Effect
{
    public Formula_Effect_Active(Formula i_formula, Effect_Info i_effectInfo, int i_iDeadSkillIndex, Avatar i_avatarCaster, bool i_isShowHUD)
        : base(i_formula, i_effectInfo, i_iDeadSkillIndex, i_avatarCaster, i_isShowHUD)
    {

    }

    public override void OnStartEffect()
    {
        base.OnStartEffect();
        Activate();

        // 유지시간 0이면 end
        if (lifeTime == 0.0f)
            isComplete = true;
    }

    public override void OnRestartEffect(Formula i_formula, Effect_Info i_effectInfo, int i_iDeadSkillIndex, Avatar i_avatarCaster, bool i_isShowHUD)
    {
        base.OnRestartEffect(i_formula, i_effectInfo, i_iDeadSkillIndex, i_avatarCaster, i_isShowHUD);
        Activate();

        // 유지시간 0이면 end
        if (lifeTime <= float.Epsilon )
            isComplete = true;
    }

    public override void OnEndEffect()
    {
        base.OnEndEffect();
    }
}
