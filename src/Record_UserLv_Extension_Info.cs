/*
 * User level extension row: a color type, a formula value name with a flat Value and a ValueRate,
 * and a Cost. Desc returns the name that Formula gives for ValueName, not the numbers.
 */
using GameKernel;

/// <summary>
/// Table of Record
/// </summary>
public class Record_UserLv_Extension_Info : Record
{
    /// <summary>
    /// Implicit numbering gives Red 0, Blue 1, Green 2.
    /// </summary>
    public enum eType { Red = 0, Blue, Green, }

    public readonly SecureInt Index					= 0;
    public readonly eType Type;
    public readonly string CulName					= string.Empty;
    public readonly Formula.eValue ValueName		= Formula.eValue.srcvalue;
    public readonly SecureInt Value					= 0;
    public readonly SecureFloat ValueRate			= 0.0f;
    public readonly SecureInt Cost					= 0;
    // 상승값
    public string Desc { get { return Formula.GetFormulaValueName(this.ValueName); } }
}
