/*
 * Declares the record types for the smaller game tables: each Record subclass is one table row,
 * and the plain classes beside them are the nested entries those rows hold in arrays or lists. The
 * fields are readonly and have default initialisers, so once an object is built, code can only
 * read them, and a field that nothing sets keeps the default shown. Numeric fields are SecureInt
 * or SecureFloat, which accept int and float literals directly. Record_Rune_Info.eType is shared
 * by the rune cost rows and the convert-cost rows, and StageAppearInfo rows own lists of
 * AppearInfo.
 */
using GameKernel;

// The smaller game tables: quests, runes, AI phases, world map, drops, lobby and shop lists.

public class Quest_Task
{
    /// <summary>
    /// Task kinds a quest can check. Members take values from 0 in declaration order, so inserting
    /// a member anywhere but the end renumbers every member after it.
    /// </summary>
    public enum eType
    {
        none, level_clear, level_clear_boss, mission_try, mission_success, mission_fail, mission_success_easy, mission_success_nomal, mission_success_hard,
        npc_kill, obj_destroy, hero_level, hero_sell, mix_achieve, mix_achieve_max, lv_achieve_1, lv_achieve_2, lv_achieve_3, lv_achieve_4, lv_achieve_5, lv_achieve_6,
        account_lv_achieve, arena_try, arena_success, arena_fail, arena_victory_count, wave_try, wave_success, friend_count, friend_join, send_stamina,
        illust_element, illust_hero_count, dailyQuestComplete, guild_Attend, guild_boss_try, guild_tower,
    }

    public readonly eType Type = eType.none;
    public readonly SecureInt Target = 0;
    public readonly SecureInt value1 = 0;
    public readonly SecureInt value2 = 0;
    public readonly SecureInt Goal = 0;
    public readonly string Desc = string.Empty;
}

public class Quest_Reward
{
    /// <summary>
    /// Currency a reward pays in; Value is the amount and defaults to 0.
    /// </summary>
    public enum eType { gold, gem, loyalty }

    public readonly eType Type = eType.gold;
    public readonly SecureInt Value = 0;
}

public class Record_Quest_Info : Record
{
    public enum eType { normal, special, daily, illust, guild }

    public readonly SecureInt Index = 0;
    public readonly eType Type = eType.normal;
    public readonly SecureInt VisibleTerms = 0;
    /// <summary>
    /// Time defaults to -1, while every other number in this record defaults to 0; Loop,
    /// AlarmMessage and Hidden default to false.
    /// </summary>
    public readonly SecureInt Time = -1;
    public readonly bool Loop;
    public readonly bool AlarmMessage;
    public readonly bool Hidden;
    public readonly string Desc = string.Empty;
    /// <summary>
    /// TaskList and RewardList are not readonly and start as null, so a record with no list set
    /// holds null rather than an empty array, and a foreach over it would throw.
    /// </summary>
    public Quest_Task[] TaskList;
    public Quest_Reward[] RewardList;
}

public class Record_Rune_Info : Record
{
    public enum eType { red, blue, green, gold }

    /// <summary>
    /// Static and writable, so one value is shared by every rune record and any code may change it;
    /// it starts at 3.
    /// </summary>
    public static int s_rune_max_count = 3;

    public readonly SecureInt Index = 0;
    public readonly string NameKey = string.Empty;
    public readonly string desc = string.Empty;
    public readonly eType Type = eType.red;
    public readonly string SpriteName = string.Empty;
    /// <summary>
    /// Class and ClassMax both start at 1, unlike the other numbers here, which start at 0.
    /// </summary>
    public readonly SecureInt Class = 1;
    public readonly SecureInt ClassMax = 1;
    public readonly bool IsKing;
    public readonly SecureInt EvolutionIndex = 0;
    public Rune_Effect_Info[] RuneEffectList;

    /// <summary>
    /// Calls LocaleString.Find on every read and does not cache the result, so the text is whatever
    /// LocaleString returns at that moment.
    /// </summary>
    public string Name { get { return LocaleString.Find(NameKey); } }
}

public class Rune_Cost_SubInfo
{
    /// <summary>
    /// One entry per rune colour, holding the Compose, Evolution, Sell and Release amounts for that
    /// colour, all 0 by default.
    /// </summary>
    public readonly Record_Rune_Info.eType Type = Record_Rune_Info.eType.red;
    public readonly SecureInt Compose = 0;
    public readonly SecureInt Evolution = 0;
    public readonly SecureInt Sell = 0;
    public readonly SecureInt Release = 0;
}

public class Record_Rune_Cost_Info : Record
{
    /// <summary>
    /// The table name kept as a constant, so code can refer to this table without repeating the
    /// string.
    /// </summary>
    public const string StaticTableName = "Table_Rune_Cost_Info";

    public readonly SecureInt Index = 0;
    public Rune_Cost_SubInfo[] RuneCostSubInfoList;
}

public class Record_Rune_ConvertCost_Info : Record
{
    public readonly SecureInt Index = 0;
    public readonly Record_Rune_Info.eType Type = Record_Rune_Info.eType.red;
    public readonly SecureInt Class = 1;
    /// <summary>
    /// Phase_1 has both a gold amount and a gem amount; Phases 2 to 4 have only gem amounts.
    /// </summary>
    public readonly SecureInt Phase_1_Gold = 0;
    public readonly SecureInt Phase_1_Gem = 0;
    public readonly SecureInt Phase_2_Gem = 0;
    public readonly SecureInt Phase_3_Gem = 0;
    public readonly SecureInt Phase_4_Gem = 0;
}

/// <summary>
/// One phase of a boss AI: the skills it casts in turn and the conditions that move to the next
/// phase (-1 where a condition is unused).
/// </summary>
public class Record_AIPhase_Info : Record
{
    /// <summary>
    /// One entry in a phase's cast list: a skill index, the delay before the next entry, and a
    /// phase index with a percentage for a random jump.
    /// </summary>
    public class SkillCast
    {
        public readonly SecureInt SkillIndex = 0;
        public readonly SecureFloat NextSkillDelay = 0f;
        public readonly SecureInt RandomJumpPhaseIndex = 0;
        public readonly SecureInt RandomJumpPercentage = 0;
    }

    public readonly SecureInt Index = 0;
    public readonly bool UseFormulaAttackSpeed;
    public readonly SecureInt NextPhaseIndexByTimeCondition = -1;
    public readonly SecureFloat TimeConditionValue = 0f;
    public readonly SecureInt NextPhaseIndexByGlobalTimeCondition = -1;
    public readonly SecureFloat GlobalTimeConditionValue = 0f;
    public readonly SecureInt NextPhaseIndexByHpPercentageCondition = -1;
    public readonly SecureFloat HpPercentageCondition = 0f;
    public readonly SecureInt NextPhaseIndexByHpReduceCondition = -1;
    public readonly SecureFloat HpReduceCondition = 0f;
    /// <summary>
    /// The cast list for this phase; it is not readonly and is null until set.
    /// </summary>
    public SkillCast[] SkillCastInfo;
}

public class Record_Audio_Info : Record
{
    public readonly string Index = string.Empty;
    public readonly string AudioClipName = string.Empty;
    public readonly string PermissionLayer = string.Empty;
}

public class Record_Fx_Info : Record
{
    public readonly string Index = string.Empty;
    public readonly string FxName = string.Empty;
}

public class Drop_Info
{
    /// <summary>
    /// What a drop pays out; the members are 0, 1 and 2 in order, and gold is the default.
    /// </summary>
    public enum eType { gold, honor, bead }

    public readonly eType Name = eType.gold;
    public readonly SecureInt DropRange = 0;
    public readonly SecureInt QuantityMin = 0;
    public readonly SecureInt QuantityMax = 0;
}

public class Record_DropBag : Record
{
    public readonly SecureInt Index = 0;
    public readonly SecureInt DropPercent = 0;
    public readonly SecureInt RandomRange = 0;
    public Drop_Info[] DropInfoList;
}

public class StageAppearInfo : Record
{
    /// <summary>
    /// Shared by RecommendType and StageType. None is last, so its value is 4, and it is also the
    /// default for both fields.
    /// </summary>
    public enum eRecommendType { Fire, Ice, Electric, Earth, None }

    public readonly SecureInt Index = 0;
    public readonly eRecommendType RecommendType = eRecommendType.None;
    public readonly eRecommendType StageType = eRecommendType.None;
    public readonly string RewardDescKey = string.Empty;
    public readonly string IconSpriteName = string.Empty;
    /// <summary>
    /// A List, unlike the arrays in the other records, and null until set.
    /// </summary>
    public System.Collections.Generic.List<AppearInfo> AppearList;
}

public class AppearInfo
{
    public enum eAppearHeroType { Normal, Wave_Normal }

    public readonly SecureInt Index = 0;
    public readonly eAppearHeroType AppearType = eAppearHeroType.Normal;
    public readonly SecureInt ID = 0;
    public readonly SecureInt buff_type = 0;
    public readonly SecureInt buff_value_2 = 0;
}

public class Record_IllustInfo : Record
{
    public readonly SecureInt Index = 0;
    public readonly SecureInt HeroIndex = 0;
}

public class Record_NewHeroInfo : Record
{
    public readonly SecureInt Index = 0;
    public readonly SecureInt HeroIndex = 0;
}

public class Record_AttendInfo : Record
{
    public readonly SecureInt Index = 0;
    public readonly SecureInt Type = 0;
    public readonly string ProvideType = string.Empty;
    public readonly SecureInt ItemIndex = 0;
    public readonly SecureInt Amount = 0;
}

public class VipItemInfo
{
    public readonly SecureInt value = 0;
}

public class Record_VipInfo : Record
{
    public readonly SecureInt grade = 0;
    public readonly SecureInt gemstone = 0;
    public VipItemInfo[] VipitemList;
}

public class Record_PopupShopInfo : Record
{
    public readonly SecureInt Index = 0;
    public readonly SecureInt ShopNo = 0;
    public readonly string Trigger = string.Empty;
    /// <summary>
    /// LimitValue1 is a string, while LimitValue2 to LimitValue8 are numbers, so only the first
    /// limit can hold text.
    /// </summary>
    public readonly string LimitValue1 = string.Empty;
    public readonly SecureInt LimitValue2 = 0;
    public readonly SecureInt LimitValue3 = 0;
    public readonly SecureInt LimitValue4 = 0;
    public readonly SecureInt LimitValue5 = 0;
    public readonly SecureInt LimitValue6 = 0;
    public readonly SecureInt LimitValue7 = 0;
    public readonly SecureInt LimitValue8 = 0;
}

public class Record_ChattingOption : Record
{
    public readonly SecureInt Index = 0;
    public readonly string TypeString = string.Empty;
    public readonly SecureInt OptionValue = 0;
}

public class Record_Slang : Record
{
    public readonly string Value = string.Empty;

    /// <summary>
    /// Letter count of the word, read from Value each time.
    /// </summary>
    public int Length { get { return Value.Length; } }
}

public class Cash_Info : Record
{
    public readonly string productID = string.Empty;
}
