/*
 * Reward row for floors, whose Index is converted to a floor number by subtracting 40000.
 */
using GameKernel;

/// <summary>
/// 타워 + 길드던전 보상 정보
/// </summary>
public class Record_GuildDungeonReward_Info : Record
{
    public enum GROUP
    {
        Guild       = 0,
        Conqueror   = 1,
        Weekly      = 2,
    }
    public const int        StageGroup = 92;    // 스테이지 그룹
    public const int        MissionIndexBegin = 40000;  // 미션인덱스 시작
    public const int        MaxFloor = 30;
    public readonly SecureInt Index = 0;                // 인덱스 FloorNo
    public TowerReward_Group[] TowerRewardGroup;       // 그룹들

    public string FloorName
    {
        // FloorName passes Index through FloorNumber, so an Index of 40005 formats as floor 5.
        get { return string.Format(LocaleString.Find("Tower.Floor.Format"), FloorNumber(Index)); }
    }

    /// <summary>
    /// This is the inverse of FloorNumber, so floor 5 gives mission 40005.
    /// </summary>
    public static int MissionIndex(int floorNumber)
    {
        return MissionIndexBegin + floorNumber;
    }

    public static int FloorNumber(int missionIndex)
    {
        return missionIndex - MissionIndexBegin;
    }
}
