using GameKernel;

/// <summary>
/// 타워 + 길드던전 보상 정보
/// </summary>
public class Record_TowerReward_Info : Record
{
    public enum GROUP
    {
        FirstClear = 0,
        RepeatClear = 1,
    }
    /// <summary>
    /// Each floor's mission index is 20000 plus the floor number, so floor 5 is mission 20005.
    /// </summary>
    public const int        StageGroup = 91;     // 스테이지 그룹
    private const int       MissionIndexBegin = 20000;  // 미션인덱스 시작
    public const int        TowerGroupFirst = 0;        // 첫 클리어 그룹
    public const int        TowerGroupRepeat = 1;       // 반복 클리어 그룹
    public readonly SecureInt Index = 0;                // 인덱스 FloorNo
    public readonly string RewardTextKey = string.Empty;// 보상 설명
    public readonly string RewardIcon = string.Empty;  // 보상 설명 아이콘.
    public TowerReward_Group[] TowerRewardGroup;       // 그룹들

    /// <summary>
    /// Applies FloorNumber to Index. The result is only the real floor when Index holds a mission
    /// index; an Index of 20012 displays as floor 12.
    /// </summary>
    public string FloorName
    {
        get { return string.Format(LocaleString.Find("Tower.Floor.Format"), FloorNumber(Index)); }
    }

    public static int MissionIndex(int floorNumber)
    {
        return MissionIndexBegin + floorNumber;
    }

    /// <summary>
    /// Inverse of MissionIndex. A value below 20000 comes out negative.
    /// </summary>
    public static int FloorNumber(int missionIndex)
    {
        return missionIndex - MissionIndexBegin;
    }

}
