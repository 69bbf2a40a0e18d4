using GameKernel;

// The dungeon levels' Index, as the attribute dungeon list names it
public static class Level_Info { public enum Type { Attribute = (int)Record_Level_Info.Type.Attribute } }

/// <summary>
/// One level (a stage group such as a difficulty, the tower or a dungeon) and its stages.
/// </summary>
public class Record_Level_Info : Record
{
    /// <summary>
    /// Index of a dungeon's level; the attribute dungeon's is also its i_group_no (115) at round start.
    /// </summary>
    public enum Type { Attribute = 115 }

    public readonly SecureInt Index = 0;
    public readonly string Name = string.Empty;
    public Stage_Info[] StageList;

    /// <summary>
    /// The stage with the given Index, or null.
    /// </summary>
    public Stage_Info FindStageInfo(int i_stageIndex)
    {
        if (StageList == null)
            return null;
        foreach (Stage_Info stageInfo in StageList)
            if (stageInfo.Index == i_stageIndex)
                return stageInfo;
        return null;
    }
}

public class Stage_Info
{
    public enum E_LEVEL_DIFFICULTY { Normal, Hard }

    public readonly SecureInt Index = 0;
    public readonly string NameKey = string.Empty;
    public readonly string DescKey = string.Empty;
    public readonly SecureInt MapIndex = 0;
    public readonly SecureInt UseStamina = 0;
    public readonly SecureInt AutoCost = 0;
    public readonly SecureInt StageAppearInfoIndex = 0;
    // "bundle.scene": the asset bundle and the additive scene of the stage.
    public readonly string PrefabName = string.Empty;
    public readonly string LevelDesignName = string.Empty;
    public readonly SecureInt DropBagIndex = 0;
    public readonly SecureInt PreClearStageIndex = 0;
    public readonly SecureInt Exp = 0;
    public readonly SecureInt MaxHp = 0;
    public readonly string BossName = string.Empty;
    public readonly E_LEVEL_DIFFICULTY LevelDifficulty = E_LEVEL_DIFFICULTY.Normal;
    public Level_WeekDay[] WeekDay;

    public string Name { get { return LocaleString.Find(NameKey); } }
    public string Desc { get { return LocaleString.Find(DescKey); } }
}

/// <summary>
/// A day of the week on which a stage is open.
/// </summary>
public class Level_WeekDay
{
    public readonly SecureInt Day = 0;
}
