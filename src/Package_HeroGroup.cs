using GameKernel;

/// <summary>
/// 팩키지 영옹 그룹
/// </summary>
public class Package_HeroGroup : Record
{
    public readonly SecureInt Index = 0;
    public readonly string Desc = string.Empty;
    public Package_HeroInfo[] PackageInfo;
}


/// <summary>
/// 팩키지 영웅 정보
/// </summary>
public class Package_HeroInfo
{
    /// <summary>
    /// Seq gives the position of the hero inside the package group.
    /// </summary>
    public readonly SecureInt Seq = 0;
    public readonly SecureInt HeroIndex = 0;
}
