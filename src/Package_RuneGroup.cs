using GameKernel;

/// <summary>
/// 팩키지 룬 그룹
/// </summary>
public class Package_RuneGroup : Record
{
    public readonly SecureInt Index = 0;
    public readonly string Desc = string.Empty;
    public Package_RuneInfo[] PackageInfo;
}


/// <summary>
/// 팩키지 룬 정보
/// </summary>
public class Package_RuneInfo
{
    /// <summary>
    /// Seq gives the position of the rune inside the package group.
    /// </summary>
    public readonly SecureInt Seq = 0;
    public readonly SecureInt RuneIndex = 0;
} 
