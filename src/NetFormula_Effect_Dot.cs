/*
 * Effect that ticks over time: Activate runs once immediately on start or restart, then again
 * whenever the accumulated frame time reaches effectInfo.ActivateTime, until the base lifetime
 * expires. Each tick applies the same source value again and overwrites m_fValue with that tick's
 * result.
 */
using UnityEngine;
using Scm.Common.GameParameter;

public class NetFormula_Effect_Dot : NetFormula_Effect
{
    public NetFormula_Effect_Dot(NetFormula i_formula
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

        // The first tick is applied right away. The timer is then reset to 0, so the next tick
        // fires one ActivateTime interval later.
        Activate();

        m_fActivateTime = 0f;
    }

    public override void OnRestartEffect(Formula i_formula
                                            , Effect_Info i_effectInfo
                                            , int i_iDeadSkillIndex
                                            , Avatar i_avatarCaster
                                            , bool i_isShowHUD)
    {
        base.OnRestartEffect(i_formula, i_effectInfo, i_iDeadSkillIndex, i_avatarCaster, i_isShowHUD);

        Activate();

        // A restart also applies a tick at once and restarts the interval.
        m_fActivateTime = 0f;
    }

    public override void OnEndEffect()
    {
        base.OnEndEffect();
    }

    public override void Update()
    {
        if (isComplete)
            return;

        // base.Update may set isComplete on this frame, but the tick check below still runs, so a
        // tick can land on the final frame.
        base.Update();

        m_fActivateTime += Time.deltaTime;

        // Time past the interval is dropped. With ActivateTime 1 and 0.4 s frames, the timer reads
        // 0.4, 0.8 and 1.2, fires, and restarts from 0 rather than 0.2, so ticks drift slightly
        // later.
        if (m_fActivateTime >= effectInfo.ActivateTime)
        {
            m_fActivateTime = 0f;
            Activate();
        }
    }

    public override string GetDescString()
    {
        string desc = effectInfo.desc;
        if (!string.IsNullOrEmpty(desc))
            return desc;

        // A desc from the data takes priority. Otherwise the localized dot text is given the
        // interval with at most one decimal (2.0 shows as 2, 0.5 as 0.5), and the base description
        // is appended.
        string tempStr = string.Format(LocaleString.Find("Level.FormulaStatus.Dot"), string.Format("{0:0.#}", effectInfo.ActivateTime));

        return tempStr + " " + base.GetDescString();
    }

    #region Member Variable

    /// <summary>
    /// Seconds since the last tick; reset on start, on restart and at each tick.
    /// </summary>
    private float m_fActivateTime;

    #endregion
}
