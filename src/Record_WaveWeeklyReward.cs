/*
 * Weekly reward row holding a description key and a RewardCount under an Index.
 */
using GameKernel;

public class Record_WaveWeeklyReward : Record
{
    public readonly SecureInt Index = 0;
    public readonly string DescKey = string.Empty;
    public readonly SecureInt RewardCount = 0;
}
