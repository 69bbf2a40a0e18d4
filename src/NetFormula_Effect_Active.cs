/*
 * One-shot effect: the change is applied once when the effect starts and once more on each
 * restart. An effect whose lifetime is zero completes right after that single application.
 */
using UnityEngine;
using Scm.Common.GameParameter;

public class NetFormula_Effect_Active : NetFormula_Effect
{
    public NetFormula_Effect_Active(NetFormula i_formula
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

    public override void OnStartEffect()
    {
        base.OnStartEffect();

        Activate();

        // A LifeTime of exactly 0 makes this a one-off hit; a positive one keeps the effect
        // running until Update runs the lifetime out.
        if (lifeTime == 0f)
            isComplete = true;
    }

    // 지속 시간 동안 같은 효과가 다시 들어옴
    public override void OnRestartEffect(Formula i_formula
                                            , Effect_Info i_effectInfo
                                            , int i_iDeadSkillIndex
                                            , Avatar i_avatarCaster
                                            , bool i_isShowHUD)
    {
        base.OnRestartEffect(i_formula, i_effectInfo, i_iDeadSkillIndex, i_avatarCaster, i_isShowHUD);

        Activate();

        // Restart compares with a tolerance instead, so any LifeTime not above float.Epsilon,
        // including zero or a negative value, completes right away.
        if (lifeTime <= float.Epsilon)
            isComplete = true;
    }

    // 액션
    // 1. 지속 시간이 끝남
    public override void OnEndEffect()
    {
        base.OnEndEffect();
    }
}
