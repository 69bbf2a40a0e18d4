using GameKernel;

/// <summary>
/// 타워 + 길드던전 보상 그룹
/// </summary>
public class TowerReward_Group
{
    /// <summary>
    /// index picks the group, for example first-clear or repeat-clear for the tower.
    /// </summary>
    public readonly SecureInt index = 0;
    public Tower_Reward[] TowerReward;
}
