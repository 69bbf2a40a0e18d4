/*
 * Applies its effect once on start or restart, then again every ActivateTime seconds while its
 * lifetime lasts, reusing the value rolled at start each time. Update drives both the base
 * countdown and the repeat timer, and descriptions prefix the interval.
 */
using UnityEngine;

public class Formula_Effect_Dot : Formula_Effect
{
    /// <summary>
    /// Seconds since the last application; reset to 0 after each one.
    /// </summary>
    private float m_fActivateTime;

    public Formula_Effect_Dot(Formula i_formula, Effect_Info i_effectInfo, int i_iDeadSkillIndex, Avatar i_avatarCaster, bool i_isShowHUD)
        : base(i_formula, i_effectInfo, i_iDeadSkillIndex, i_avatarCaster, i_isShowHUD)
    {

    }

    public override void OnStartEffect()
    {
        base.OnStartEffect();
        Activate();

        // Starting the timer at 0 makes the next application come one ActivateTime after the first.
        m_fActivateTime = 0;
    }

    public override void OnRestartEffect(Formula i_formula, Effect_Info i_effectInfo, int i_iDeadSkillIndex, Avatar i_avatarCaster, bool i_isShowHUD)
    {
        base.OnRestartEffect(i_formula, i_effectInfo, i_iDeadSkillIndex, i_avatarCaster,  i_isShowHUD);
        Activate();

        m_fActivateTime = 0;
    }

    public override void OnEndEffect()
    {
        base.OnEndEffect();
    }

    public override void Update()
    {
        // Returns before the base countdown, so a completed dot stops ticking.
        if (true == isComplete) return;

        // The base countdown may complete the effect on this frame, yet the timer below still runs
        // and can apply once more.
        base.Update();

        // 갱신 시간
        m_fActivateTime += Time.deltaTime;
        if (m_fActivateTime >= effectInfo.ActivateTime)
        {
            m_fActivateTime = 0;
            Activate();
        }
    }

    public override string GetDescString()
    {
        // desc 직접입력된 경우 반환
        string returnString = effectInfo.desc;
        if (false == string.IsNullOrEmpty(returnString))
            return returnString;

        // The interval is shown with at most one decimal: 1.0 prints as 1 and 1.5 as 1.5.
        string strTime = string.Format("{0:0.#}", effectInfo.ActivateTime);
        string dotDesc = string.Format(LocaleString.Find("Level.FormulaStatus.Dot"), strTime);
        return dotDesc + " " + base.GetDescString();
    }
}
