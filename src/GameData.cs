/*
 * Builds runtime hero data from table records and defines small serializable holders for builder
 * settings, formula values and wave boss rankings. Builder_Play_Hero_Info.Build looks up the hero
 * record by index and sets level and transcendence values from that record and the transcendence
 * table. It then picks a status rate from the hero class and attaches the optional runes, team
 * deck skills, extension stats and essence stamps.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using GameKernel;

public class GameData
{
    public GameData()
    {
        
    }

    public class Record_Rune_Info : global::Record_Rune_Info { }	// the rune table's record, as the visit rune popup names it
}

[Serializable]
public class Builder_Play_Hero_Info
{
    public int heroInfoRecordIndex;
    public SecureInt level = 1;
    public SecureInt upgrageLevel = 0;
    public SecureInt transcendStep = 0;
    public SecureInt transcendAddLevel = 0;
    public SecureInt transcendAddLevelMax = 0;

    /// <summary>
    /// The static Build derives the transcendence add level from the level, so only the index,
    /// level, upgrade level and transcend step are passed from the fields.
    /// </summary>
    public Play_Hero_Info Build()
    {
        return Build(heroInfoRecordIndex, level, upgrageLevel, transcendStep);
    }

    // A hero at a level, unenchanted and untranscended (the giant boss)
    public static Play_Hero_Info Build(int i_iAvatarIndex, SecureInt i_iLevel) { return Build(i_iAvatarIndex, i_iLevel, 0, 0); }

    /// <summary>
    /// Returns null and logs an error when the hero index has no record. A level of zero or below
    /// is raised to 1.
    /// </summary>
    public static Play_Hero_Info Build(int i_iAvatarIndex, SecureInt i_iLevel, SecureInt i_iUpgradeLevel, SecureInt i_iTranscendStep, int i_iexp = 0, long i_lChar_no = 0, Dictionary<int, SecureInt> i_dictionaryRune = null, SecureInt i_eventHero = null, List<SecureInt> i_teamDeckBuffList = null ,Dictionary<string, SecureInt> i_extensionStatus = null, Dictionary<int, HeroEssenceStempInfoDesc> i_essenceStampList = null)
    {
        Record_Hero_Info recordHeroInfo = GameDatabase.FindRecord(GameDatabase.DefaultTable.Table_Hero_Info, i_iAvatarIndex) as Record_Hero_Info;

        if (recordHeroInfo == null)
        {
            Debug.LogError("Builder_Play_Hero_Info - Find failed!! Record_Hero_Info :"+ i_iAvatarIndex);
            return null;
        }

        if (i_iLevel <= 0)
        {
            i_iLevel = 1;
        }

        Play_Hero_Info playHeroInfo = new Play_Hero_Info();

        playHeroInfo.recordHeroInfo = recordHeroInfo;
        playHeroInfo.char_no = i_lChar_no;
        playHeroInfo.level = i_iLevel;
        playHeroInfo.transcendStep = i_iTranscendStep;

        // The transcendence table is keyed by the hero's ExpInfoIndex. Without a row,
        // transcendLevelMax keeps its default of 0, so the add level below clamps to 0.
        Record_Hero_Transcend_Info transcendInfo = GameDatabase.FindRecord("TranscendenceConfiguration" , recordHeroInfo.HeroDescInfo.ExpInfoIndex) as Record_Hero_Transcend_Info;
        if( transcendInfo != null)
        {
            playHeroInfo.transcendLevelMax = transcendInfo.GetTranscend_AddLV_Max(i_iTranscendStep);
        }
		
		// Levels above the record's LvMax count as transcendence levels, capped by the step's
		// maximum: level 35 with LvMax 30 and a maximum of 10 gives 5, and level 28 gives 0.
		playHeroInfo.transcendAddLevel = (SecureInt)Mathf.Clamp( (int)playHeroInfo.level - (int)recordHeroInfo.LvMax, 0, (int)playHeroInfo.transcendLevelMax);

        // Classes outside 1 to 6 leave transcendStatusRate at its default of 1.0.
        switch ( recordHeroInfo.HeroDescInfo.Class) 
        {
            case 1:
                playHeroInfo.transcendStatusRate = 1.2f;
                break;
            case 2:
                playHeroInfo.transcendStatusRate = 1.2f;
                break;
            case 3:
                playHeroInfo.transcendStatusRate = 2.2f;
                break;
            case 4:
                playHeroInfo.transcendStatusRate = 2.5f;
                break;
            case 5:
                playHeroInfo.transcendStatusRate = 2.8f;
                break;
            case 6:
                playHeroInfo.transcendStatusRate = 3.0f;
                break;
        }

        // A null event value leaves eventHero at its default, and any value of zero or below is
        // stored as 0.
        if (!SecureNumberBase<int>.IsNull(i_eventHero))
        {
            if (i_eventHero > 0)
            {
                playHeroInfo.eventHero = i_eventHero;
            }
            else 
            {
                playHeroInfo.eventHero = 0;
            }
        }

        if (i_teamDeckBuffList != null)
        {
            playHeroInfo.teamDeckSkills = i_teamDeckBuffList;
        }
        else 
        {
            playHeroInfo.teamDeckSkills = null;
        }

        playHeroInfo.upgradeLevel = i_iUpgradeLevel;
        playHeroInfo.exp = i_iexp;

        // Null optional collections keep the empty ones that Play_Hero_Info creates, whereas a
        // null team deck list is stored as null.
        if (i_dictionaryRune != null)
        {
            playHeroInfo.runes = i_dictionaryRune;
        }

        if (i_extensionStatus != null)
        {
            playHeroInfo.extensionStatus = i_extensionStatus;
        }

        if (i_essenceStampList != null)
        {
            playHeroInfo.essenceStampList = i_essenceStampList;
        }


        return playHeroInfo;
    }
}

[Serializable]
public class Builder_Formula_Value
{
    public Formula.eValue formula_value = Formula.eValue.srcvalue;
    public float add_value = 0.0F;
}

public class Wave_Boss_Player_Info
{
    public int rank;
    public double score;
    public long userNo;
    public DateTime rankTime = DateTime.Now;
    public string nickName = string.Empty;
    public Play_Hero_Info[] HeroInfo = new Play_Hero_Info[3];
}
