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
    // Rows opened from code (UIPanel_MaterialInventory); the table's Index must use these numbers.
    public enum eIndex { ABOUT_CHAR_STRENGTHEN = 1, ABOUT_EVOLUTION = 2, ABOUT_CHAR_TRANSCEND = 3 }
    public readonly string NameKey = string.Empty;
    public readonly string DescKey = string.Empty; // 내용	
}
