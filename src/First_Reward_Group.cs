using GameKernel;

/// <summary>
/// 최초 보상 그룹
/// </summary>
public class First_Reward_Group
{
    public readonly SecureInt index = 0;
    /// <summary>
    /// prob is a weight at group level, and each First_Reward has its own prob as well.
    /// </summary>
    public readonly SecureInt prob = 0;

    public First_Reward[] FirstReward;
}
