using GameKernel;

/// <summary>
/// Table of Record
/// </summary>
public class Record_HeroEssenceStempInfo : Record
{

    /// <summary>
    /// The options start at 1 and Max aliases none (6), so the real options are 1 to 5.
    /// </summary>
    public enum eOption
    {
        HpMax = 1,

        AttackPower = 2,

        DefensivePower = 3,

        MagicPower = 4,

        MagicDefensivePower = 5,

        none = 6,

        Max = none,

    }

    public readonly SecureInt Index = 0;
    public readonly eOption Type = eOption.none;
    public readonly Formula.eValue ValueName = Formula.eValue.srcvalue;	// 스탯렙 or 강화레벨
    /// <summary>
    /// The rate is a float between Min and Max and is multiplied by the progression value ValueName
    /// points to.
    /// </summary>
    public readonly SecureFloat ValueRate_Min = 0.0f;					// 정수말고 진행수치 곱해질 녀석
    public readonly SecureFloat ValueRate_Max = 0.0f;					// 정수말고 진행수치 곱해질 녀석
    public readonly SecureInt ValueStep = 0;							// 계산에 사용될 스텝
    public readonly string NameKey = string.Empty;
    public readonly string DescKey = string.Empty;
}
