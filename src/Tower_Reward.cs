using GameKernel;

/// <summary>
/// 타워 + 길드던전 보상 상세
/// </summary>
public class Tower_Reward
{
    /// <summary>
    /// type says how value is read; prob is the weight of this entry.
    /// </summary>
    public readonly SecureInt type = 0;
    public readonly SecureInt value = 0;
    public readonly SecureInt prob = 0;
}
