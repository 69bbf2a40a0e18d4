using GameKernel;
using UnityEngine;

/// <summary>
/// Rune 타입 의 효과값에 대한 정보
/// </summary>
public class Rune_Effect_Info
{
    public readonly Formula.eValue ValueName = Formula.eValue.attackpower_rate;
    public readonly SecureFloat Value = 0f;

    public string desc
    {
        get
        {
            // Text comes from Formula using the value type and amount.
            return Formula.GetSkillEffectDesc(ValueName, Value);
        }
    }
}
