/*
 * Data holders for hero materials and essence stamp steps. MaterialItemInfo pairs a material type
 * and elemental subtype with a count and maps them to a localized display name; the other two
 * classes describe a stamp step's option, value and required essence and karma. Counts and values
 * use SecureInt and SecureFloat, set through explicit casts, and each class has a Clear that
 * restores its field defaults.
 */
using System;
using UnityEngine;
using GameKernel;

public class MaterialItemInfo
{
    public enum eType
    {
        none = 0,
        essence = 1,
        karma = 2,
        crushStamp = 3,
        randomEvolutionTicket = 4,
    }

    /// <summary>
    /// A static, mutable cap shared by every instance; nothing in this class enforces it.
    /// </summary>
    public static int ItemStack_Max = 100000;

    public int      Index;
    public eType    Type;
    public Record_HeroEssenceStampPriceInfo.eMaterialType MaterialType = Record_HeroEssenceStampPriceInfo.eMaterialType.none;
    public SecureInt ItemCount = (SecureInt)0;

    public void Clear()
    {
        Index           = 0;
        Type            = eType.none;
        MaterialType    = Record_HeroEssenceStampPriceInfo.eMaterialType.none;
        ItemCount       = (SecureInt)0;
    }

    /// <summary>
    /// Essence needs one of the four elemental MaterialTypes to get a name, while karma, crush
    /// stamp and the ticket ignore MaterialType; e.g. essence with fire gives the fire essence
    /// string, and essence with none gives an empty string.
    /// </summary>
    public string Name()
    {
        switch (Type)
        {
            case eType.essence:
                switch (MaterialType)
                {
                    case Record_HeroEssenceStampPriceInfo.eMaterialType.fire:
                        return LocaleString.Find("Common.FireEssence");
                    case Record_HeroEssenceStampPriceInfo.eMaterialType.ice:
                        return LocaleString.Find("Common.IceEssence");
                    case Record_HeroEssenceStampPriceInfo.eMaterialType.electric:
                        return LocaleString.Find("Common.ElectricEssence");
                    case Record_HeroEssenceStampPriceInfo.eMaterialType.earth:
                        return LocaleString.Find("Common.EarthEssence");
                }
                // An essence with an unmatched MaterialType breaks out and falls through to the
                // empty string.
                break;
            case eType.karma:
                return LocaleString.Find("Common.Karma");
            case eType.crushStamp:
                return LocaleString.Find("Common.CrushStamp");
            case eType.randomEvolutionTicket:
                return LocaleString.Find("Common.RandomEvolutionTicket");
        }

        return string.Empty;
    }
}

public class HeroEssenceStempInfoDesc
{
    /// <summary>
    /// A static step limit of 12, not checked anywhere in this class.
    /// </summary>
    public static int STEP_MAX = 12;

    public Record_HeroEssenceStempInfo recodeInfo;
    public SecureInt Step = (SecureInt)0;
    public Record_HeroEssenceStempInfo.eOption OptionType = Record_HeroEssenceStempInfo.eOption.none;
    public SecureFloat OptionValue = (SecureFloat)0f;

    public void Clear()
    {
        // Clear drops the record reference to null, so readers must check recodeInfo before use.
        recodeInfo  = null;
        Step        = (SecureInt)0;
        OptionType  = Record_HeroEssenceStempInfo.eOption.none;
        OptionValue = (SecureFloat)0f;
    }
}

public class EssenceStempOptionInfo
{
    public bool         bLearn;
    public bool         bStempPossible;
    public SecureInt    Step        = (SecureInt)0;
    public SecureInt    NeedEssence = (SecureInt)0;
    public SecureInt    NeedKarma   = (SecureInt)0;
    public Record_HeroEssenceStempInfo.eOption Option = Record_HeroEssenceStempInfo.eOption.none;
    public SecureFloat  OptionValue = (SecureFloat)0f;

    public void Clear()
    {
        Step            = (SecureInt)0;
        NeedEssence     = (SecureInt)0;
        NeedKarma       = (SecureInt)0;
        Option          = Record_HeroEssenceStempInfo.eOption.none;
        OptionValue     = (SecureFloat)0f;
        bLearn          = false;
        bStempPossible  = false;
    }
}
