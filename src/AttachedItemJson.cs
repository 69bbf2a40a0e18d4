using System;

/// <summary>
/// Item granted by mail or rewards; type is an E_Type value and index or amount are read according
/// to it.
/// </summary>
[Serializable]
public class AttachedItemJson
{
    public int type;
    public int index;
    public int amount;
    public string provideType;

    /// <summary>
    /// These enums start at 1, so a value of 0 matches no member.
    /// </summary>
    public enum E_GuildType
    {
        GuildPoint = 1,
        LoyaltyPoint,
    }

    public enum E_LuckyBox
    {
        Gold = 1,
        HonorPoint,
    }

    public enum E_PointType
    {
        Stamina = 1,
        FriendShipPoint,
        HonorPoint,
        RandEvolutionTicket,
        SoulStamp,
        Karma,
        elemIcePoint,
        elemElectricPoint,
        elemEarthPoint,
        elemFirePoint,
    }

    public enum E_Type
    {
        Gold = 1,
        Gemstone = 2,
        HeroGachaGrade = 3,
        HeroGachaIndex = 4,
        Point = 5,
        RuneGacha = 6,
        RuneIndex = 7,
        HeroPackage = 8,
        StaminaPotion = 9,
        ExpPotion = 10,
        GoldPotion = 11,
        DailyGemPotion = 12,
        HeroGachaGradeMaxLevel = 13,
        RunePackage = 14,
        LuckyBox = 15,
        Prophecy = LuckyBox,	// the mail's name for the lucky box
        Clan = 16,
        UserPointReset = 17,
        Nickname = 18,
    }
    
}

/// <summary>
/// AttachedItemJson.type (E_Type) as the gold/gem and friendship mail tabs name it: the types left
/// out of the gold/gem tab are those the hero/rune tab lists; Compose_Item is E_Type.Point.
/// </summary>
public enum AttachedItem
{
    GiveFriend = 3,
    GuildMessage = 4,
    Compose_Item = 5,
    Item_Card = 6,
    Item_NormalMoney = 7,
    Item_EnergyPoint = 8,
    Item_Equip = 13,
    Item_PhysicalPower = 14,
    _SPECIAL = 15,
}

/// <summary>
/// A Compose_Item mail's index (E_PointType) as those tabs name it: eChange is the friendship
/// point (its own tab); the gold/gem tab keeps the rest but the stamina (1).
/// </summary>
public enum eProduceType
{
    eChange = 2,
    eGold = 3,
    eGem = 4,
    eTrainingTechStone = 5,
    eExp = 6,
    eSkill = 7,
    ePVPCoin = 8,
    eGemStone = 9,
    eCardStone = 10,
}
