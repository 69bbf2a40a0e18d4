using GameKernel;

/// <summary>
/// 최초 보상 태이블 상세 설명
/// </summary>
public class First_Reward
{
    /// <summary>
    /// type says how value is read; prob is this entry's weight within its group.
    /// </summary>
    public readonly SecureInt type = 0;
    public readonly SecureInt value = 0;
    public readonly SecureInt prob = 0;
}
