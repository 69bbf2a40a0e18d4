using GameKernel;

/// <summary>
/// 최초 보상 테이블
/// </summary>
public class Record_FirstRewrad_Info : Record
{
    public readonly SecureInt Index = 0;
    /// <summary>
    /// Nested reward groups; null until they are populated.
    /// </summary>
    public First_Reward_Group[] RewardGroup;
}
