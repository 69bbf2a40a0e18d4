/*
 * Holds the hero progression rows and the lookups over them. Each lookup scans its list in order
 * and takes the first entry whose Level or Step equals the argument, so with duplicate levels the
 * earlier entry wins. A miss returns a fallback instead of throwing: experience, material, cost
 * and money lookups give 0, and the enchant experience lookup gives -1. The list arrays are public
 * and not readonly, so a lookup on a record whose list is null throws.
 */
using GameKernel;

// The hero progression tables: experience, enchant, evolution, transcendence and prices.

public class Hero_Exp
{
    public readonly SecureInt Level = 0;
    public readonly SecureInt LevelUpExp = 0;
}

public class Record_Hero_Exp_Info : Record
{
    public readonly SecureInt Index = 0;
    public Hero_Exp[] ExpList;

    /// <summary>
    /// Experience needed to leave level i_level; 0 when the table has no such level.
    /// </summary>
    public int GetLevelUpExp(int i_level)
    {
        // Linear scan, relying on SecureInt comparing and converting to int. With levels 1, 2 and
        // 3 holding 100, 250 and 400, level 2 gives 250 and level 9 gives 0.
        foreach (Hero_Exp exp in ExpList)
            if (exp.Level == i_level)
                return exp.LevelUpExp;
        return 0;
    }
}

public class Record_User_Exp_Info : Record
{
    public readonly SecureInt Index = 0;
    public readonly SecureInt LevelUpExp = 0;
}

public class HeroEnchant_Exp
{
    public readonly SecureInt Level = 0;
    public readonly SecureInt LevelUpExp = 0;
    public readonly SecureInt Cost = 0;
}

public class Record_Hero_EnchantExp_Info : Record
{
    public readonly SecureInt Index = 0;
    public HeroEnchant_Exp[] ExpList;

    /// <summary>
    /// Experience needed to leave enchant level i_level; -1 past the last level.
    /// </summary>
    public int GetEnchantLevelUpExp(int i_level)
    {
        // Because a miss gives -1, a table entry of 0 stays distinct from a missing level;
        // GetEnchantCost turns the same miss into 0.
        HeroEnchant_Exp exp = find(i_level);
        return exp == null ? -1 : (int)exp.LevelUpExp;
    }

    /// <summary>
    /// Cost at enchant level i_level, found through the same find, or 0 when that level is missing.
    /// </summary>
    public int GetEnchantCost(int i_level)
    {
        HeroEnchant_Exp exp = find(i_level);
        return exp == null ? 0 : (int)exp.Cost;
    }

    /// <summary>
    /// Returns the first entry whose Level equals i_level, or null; both public lookups above use
    /// it.
    /// </summary>
    private HeroEnchant_Exp find(int i_level)
    {
        foreach (HeroEnchant_Exp exp in ExpList)
            if (exp.Level == i_level)
                return exp;
        return null;
    }
}

public class Hero_EnchantMaterial_Exp
{
    public readonly SecureInt Level = 0;
    public readonly SecureInt MaterialExp = 0;
}

public class Record_Hero_EnchantMaterial_Exp_Info : Record
{
    public readonly SecureInt Index = 0;
    public Hero_EnchantMaterial_Exp[] MaterialExpList;

    /// <summary>
    /// Experience a hero of enchant level i_level gives when used as material; 0 when not listed.
    /// </summary>
    public int GetEnchantMaterialExp(int i_level)
    {
        // Scans in order, and the first entry with a matching Level wins.
        foreach (Hero_EnchantMaterial_Exp exp in MaterialExpList)
            if (exp.Level == i_level)
                return exp.MaterialExp;
        return 0;
    }
}

public class Hero_Evolution
{
    public readonly SecureInt Class = 0;
    public readonly SecureInt Percent = 0;
}

public class Record_Hero_Evolution_Info : Record
{
    public readonly SecureInt Index = 0;
    public Hero_Evolution[] EvolutionList;
}

public class Hero_TranscendInfo
{
    public readonly SecureInt Step = 0;
    public readonly SecureInt AddLvMax = 0;
    public readonly SecureInt Money = 0;
}

public class Record_Hero_Transcend_Info : Record
{
    public readonly SecureInt Index = 0;
    public Hero_TranscendInfo[] TranscendInfoList;

    /// <summary>
    /// Levels added to the maximum at transcend step i_step; 0 when the step is not listed.
    /// </summary>
    public int GetTranscend_AddLV_Max(int i_step)
    {
        // A step that is not listed adds no levels. With steps 1 and 2 adding 5 and 10, step 3
        // gives 0.
        Hero_TranscendInfo info = find(i_step);
        return info == null ? 0 : (int)info.AddLvMax;
    }

    public int GetTranscendMoney(int i_step)
    {
        Hero_TranscendInfo info = find(i_step);
        return info == null ? 0 : (int)info.Money;
    }

    /// <summary>
    /// Returns the first entry whose Step equals i_step, or null; it serves both the level and
    /// money lookups.
    /// </summary>
    private Hero_TranscendInfo find(int i_step)
    {
        foreach (Hero_TranscendInfo info in TranscendInfoList)
            if (info.Step == i_step)
                return info;
        return null;
    }
}

public class Record_Hero_Price_Info : Record
{
    public readonly SecureInt Index = 0;
    public readonly SecureInt SellPrice = 0;
    public readonly SecureInt EvolutionPrice = 0;
    public readonly SecureInt RandomPrice_Phase_1 = 0;
    public readonly SecureInt RandomPrice_Phase_2 = 0;
    public readonly SecureInt RandomPrice_Phase_3 = 0;
}

public class Hero_Random_LvUp_Price
{
    public readonly SecureInt Level = 0;
    public readonly SecureInt Price = 0;
}

public class Record_Hero_Random_LvUp_Price_Info : Record
{
    public readonly SecureInt Index = 0;
    public Hero_Random_LvUp_Price[] PriceList;
}

public class Hero_Preload_Audio_Info
{
    public readonly string AudioName = string.Empty;
}

public class Hero_Preload_FX_Info
{
    public readonly string FxName = string.Empty;
}

/// <summary>
/// Same fields as Record_Common_Preload_Info; both reuse the Hero_Preload entry types.
/// </summary>
public class Record_Hero_Preload_Info : Record
{
    public readonly SecureInt Index = 0;
    public Hero_Preload_Audio_Info[] audioList;
    public Hero_Preload_FX_Info[] fxList;
}

public class Record_Common_Preload_Info : Record
{
    public readonly SecureInt Index = 0;
    public Hero_Preload_Audio_Info[] audioList;
    public Hero_Preload_FX_Info[] fxList;
}
