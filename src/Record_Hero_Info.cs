/*
 * Describes a hero's table data: display and class details, and the main record with its prefabs,
 * skills, formula stats, AI settings and preload lists. Name holders for class values and the hero
 * table are also defined. Name and Desc resolve localized text through their keys, and
 * EvolutionIndex checks whether an evolved hero row exists.
 */
using System;
using UnityEngine;
using GameKernel;

public class Hero_Desc_Info
{
    public readonly string SpriteName;
    public readonly SecureInt Class = 1;
    public readonly SecureInt ExpInfoIndex = 0;
    public readonly SecureInt EnchantExpInfoIndex = 1;
    public readonly SecureInt EnchantMaterialExpInfoIndex = 1;
    public readonly SecureInt EvolutionInfoIndex = 1;
    public readonly SecureInt SellPriceIndex = 1;

    /// <summary>
    /// Class by name as the hero popups read it (constants: Class is a SecureInt).
    /// </summary>
    public static class eClass
    {
        /// <summary>
        /// Both lines give names to class values 4 to 6, so several names share each value.
        /// </summary>
        public const int Warrior = 4, Ranger = 5, Mage = 6;
        public const int Archer = 4, Magician = 5, Lancer = 6;
    }
    
    /// <summary>
    /// The class value doubles as the star count.
    /// </summary>
    public int starCount { get{ return Class; } }

    public string SpriteFarmeName
    {
        get
        {
            // Classes 1 to 3 share the plain frame, and any value outside 1 to 6 also falls back
            // to it.
            switch (Class)
            {
                case 1:
                case 2:
                case 3:
                    return "character_frame";
            
                case 4:
                    return "character_frame_c";
            
                case 5:
                    return "character_frame_s";
            
                case 6:
                    return "character_frame_g";
            
                default:
                    return "character_frame";
            }
        }
    }
}

/// <summary>
/// Hero_Desc_Info.Class by name: Legend is the top class (ClassMax, 6 stars).
/// </summary>
public class Hero_Info
{
	public enum eHeroClass { Legend = 6 }
}

/// <summary>
/// Hero_Desc_Info.Class by name as the visited hero's panel reads it (constants: Class is a SecureInt).
/// </summary>
public static class Hero_Class_Info
{
	public static class eClass { public const int Hero = 4, Angel = 5, Devil = 6; }
}

// The hero table's name, as the monster battle names it
public static class Table_Hero_Info { public const string Name = GameDatabase.DefaultTable.Table_Hero_Info; }

public class Record_Hero_Info : Record
{
	public readonly string BasePrefabName;
	public readonly string FigurePrefabName;
	public readonly bool IsNpc;
    public readonly bool IsNew;
    public readonly float ShadowSize;

    public readonly SecureInt Index = 0;
    public readonly string NameKey = string.Empty;
    public readonly string DescKey = string.Empty;
    public readonly string Sex = "male1";
    /// <summary>
    /// Levels above LvMax count as transcendence levels when a Play_Hero_Info is built.
    /// </summary>
    public readonly SecureInt LvMax = 30;
    public readonly SecureInt ClassMax = 6;
    public readonly int SocketIndexForEffect = -1;
    public Hero_Skill_Info[] ComboAttackList;
	public Hero_Skill_Info[] HeroSkillList;
	public Hero_Skill_Info HeroLeaderSkill;
	public Hero_Skill_Info HeroSpecialSkill;
	public Hero_Skill_Info HeroTagSkill;
    public Hero_Skill_Info HeroSpawnSkill;
    public Hero_Skill_Info HeroTypeSKill;
	public Hero_Formula_Info HeroFormulaInfo;
    public Hero_Desc_Info HeroDescInfo;
	public AI_Info AIInfo;
    public AI_Phase_Info[] AIPhaseList;
    public Preload_Fx_Info[] PreloadFxInfoList;
    public Preload_Audio_Info[] PreloadAudioInfoList;

    public string Name
    {
		get
        {
            // A missing key yields "(MISSING)" plus the key rather than null.
            return LocaleString.Find(NameKey);
        }
	}

    public string Desc
    {
		get
        {
            return LocaleString.Find(DescKey);
        }
    }

    public int EvolutionIndex
    {
        get
        {
            // An evolved hero is stored 10000 indices above this one: index 101 returns 10101 if
            // that row exists, and 0 otherwise.
            if (GameDatabase.FindRecord(GameDatabase.DefaultTable.Table_Hero_Info, Index + 10000) == null)
                return 0;
            
            return Index + 10000;
        }
    }
}
