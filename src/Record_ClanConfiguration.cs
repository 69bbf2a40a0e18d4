/*
 * Clan settings form a tree. One configuration row holds queue size, creation money and score
 * limits, plus an array of Clan_Grade levels. Each grade carries its member limit, upgrade prices
 * and maximum score, a list of buffs, and reward groups. Each reward group lists Clan_Reward
 * items. The types hold data only and contain no lookup logic.
 */
using GameKernel;

/// <summary>
/// 클랜 설정 테이블
/// </summary>
public class Record_ClanConfiguration : Record
{
    public readonly SecureInt ClanApplQueueMaxSize = 0;
    public readonly SecureInt CreateMoney = 0;
    public readonly SecureInt MaxGrade = 0;
    public readonly SecureInt DailyMaxScore = 0;
    /// <summary>
    /// The nested arrays here and below have no initializer, so each stays null until assigned.
    /// </summary>
    public Clan_Grade[] Grade;
}

public class Clan_Grade
{
    public readonly SecureInt Index = 0;
    public readonly SecureInt MemberLimit = 0;
    public readonly SecureInt GradeUpPrice = 0;
    public readonly SecureInt GradeUpGemPrice = 0;
    public readonly SecureInt MaxScore = 0;

    public Clan_Buff[] BuffList;
    public Clan_RewardGroup[] RewardGroup;
}

public class Clan_Buff
{
    /// <summary>
    /// The values are numbered explicitly from 0 to 10. MAX is one past the last real type, so it
    /// equals their count of 11.
    /// </summary>
    public enum eType
    {
        StaminaPotion   = 0,
        ExpPotion       = 1,
        GoldPotion      = 2,
        DailyGem        = 3,
        CharacterBuyDiscount1Peice = 4,
        CharacterBuyDiscount11Peice = 5,
        HonorPotion = 6,
        StaminaChargePotion = 7,
        RepurchaseLimits = 8,
        EventCharacterBuyDiscount1Peice = 9,
        EventHero = 10,
        MAX = 11,
    }
    /// <summary>
    /// Type has no initializer, so it stays StaminaPotion (0) unless it is set.
    /// </summary>
    public readonly eType Type;
    public readonly SecureInt Index = 0;
    public readonly SecureInt Period = 0;
    public readonly SecureInt Quantity = 0;
    public readonly SecureInt BuffValue = 0;
    public readonly SecureInt SkillIndex = 0;
    public readonly SecureInt GemPrice = 0;
    public readonly SecureInt ClanPointPrice = 0;
    public readonly string TitleKey = string.Empty;
    public readonly string DescKey = string.Empty;
}

public class Clan_RewardGroup
{
    public readonly SecureInt Index = 0;
    public readonly SecureInt UserCount = 0;
    public Clan_Reward[] Reward;
}

public class Clan_Reward
{
    public readonly SecureInt ItemIndex = 0;
    public readonly SecureInt Type = 0;
    public readonly SecureInt Amount = 0;
}
