using GameKernel;

/// <summary>
/// Table Record of 정보
/// </summary> 
public class Record_AboutInfo : Record
{
    /// <summary>
    /// NameKey and DescKey are locale keys, not display text.
    /// </summary>
    public readonly SecureInt Index = 0;
    public readonly string NameKey = string.Empty;
    public readonly string DescKey = string.Empty; // 내용	
}
