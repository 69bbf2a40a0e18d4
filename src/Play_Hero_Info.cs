/*
 * Holds one hero as used in play and arranges heroes into party and monster slots. Play_Hero_Info
 * pairs a hero record with level, upgrade, transcendence and optional runes, buffs and stamps, and
 * answers skill questions by scanning the record's skill list and tag skill. GameData_Party_Info
 * keeps fixed arrays of Slot_Play_Hero_Info wrappers, so an empty position is a wrapper around
 * null rather than a null entry. Its counts and enumerations read only the party positions.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using GameKernel;

public class Play_Hero_Info
{
    public long char_no = 0;
    public Record_Hero_Info recordHeroInfo = null;
    public SecureInt level = 1;
    public SecureInt upgradeLevel = 0;
    public SecureInt exp = 0;
    public SecureInt transcendStep = 0;
    public SecureInt transcendAddLevel = 0;
    public SecureInt transcendLevelMax = 0;
    public SecureFloat transcendStatusRate = 1.0f;
    public Dictionary<int, SecureInt> runes = new Dictionary<int, SecureInt>();
    public SecureInt eventHero = 0;
    public List<SecureInt> teamDeckSkills = new List<SecureInt>();
    public Dictionary<string, SecureInt> extensionStatus = new Dictionary<string, SecureInt>();
    public Dictionary<int, HeroEssenceStempInfoDesc> essenceStampList = new Dictionary<int, HeroEssenceStempInfoDesc>();

    /// <summary>
    /// Returns true if any listed skill or the tag skill heals, and false when there is no hero
    /// record.
    /// </summary>
    public bool haveHealSkill
    {
        get
        {
            if (recordHeroInfo == null)
            {
                return false;
            }

            foreach (Hero_Skill_Info skill_info in recordHeroInfo.HeroSkillList)
            {
                if (skill_info.isHealSkill)
                {
                    return true;
                }
            }

            return recordHeroInfo.HeroTagSkill.isHealSkill;
        }
    }

    public bool haveRemoveEffectSkill(int i_iEffectGroupIndex)
    {
        foreach (Hero_Skill_Info skill_info in recordHeroInfo.HeroSkillList)
        {
            if (skill_info.IsRemoveEffectSKill(i_iEffectGroupIndex))
            {
                return true;
            }
        }

        return recordHeroInfo.HeroTagSkill.IsRemoveEffectSKill(i_iEffectGroupIndex);
    }
}

public class Slot_Play_Hero_Info
{
    Play_Hero_Info m_playHeroInfo;

    public Slot_Play_Hero_Info(Play_Hero_Info i_playHeroInfo)
    {
        m_playHeroInfo = i_playHeroInfo;
    }

    public Play_Hero_Info playHeroInfo
    {
        get
        {
            return m_playHeroInfo;
        }
    }

    public bool isEmpty
    {
        get
        {
            if (m_playHeroInfo == null)
            {
                return true;   
            }

            return false;
        }
    }
}

public class GameData_Party_Info : GameData
{
    /// <summary>
    /// Leader, Party_1 and Party_2 are indices 0 to 2 and form the party, Friend_1 is index 3 and
    /// Max_Slot is 4. Max_Party is 3, so the friend is left out of party counts.
    /// </summary>
    public enum eSlot
    {
        Leader = 0,
        Party_1,
        Party_2,
        Friend_1,
        Max_Slot,

        Max_Party = 3,
    }

    /// <summary>
    /// Max_Slot is 5 but Max_Party is 4, so Party_5 can be set and read by slot yet is left out of
    /// monsterPartyCount and monsterPartyInfos.
    /// </summary>
    public enum eMonsterSlot
    {
        Party_1 = 0,
        Party_2,
        Party_3,
        Party_4,
        Party_5,
        Max_Slot,

        Max_Party = 4,
    }

    /// <summary>
    /// Both arrays are sized by Max_Slot and filled by Clear with empty wrappers, and setters
    /// always store a new wrapper, so no element is null.
    /// </summary>
    Slot_Play_Hero_Info[] m_arraySlotPlayHeroInfo = new Slot_Play_Hero_Info[(int)eSlot.Max_Slot];
    Slot_Play_Hero_Info[] m_arraySlotMonsterInfo = new Slot_Play_Hero_Info[(int)eMonsterSlot.Max_Slot];

    public GameData_Party_Info()
    {
        Clear();
    }

    /// <summary>
    /// Counts filled slots among the first three, so a leader and a Party_2 with an empty Party_1
    /// gives 2.
    /// </summary>
    public int partyCount
    {
        get
        {
            int iPartyCount = 0;

            for (int i = 0; i < (int)eSlot.Max_Party; ++i)
            {
                if (m_arraySlotPlayHeroInfo[i].isEmpty)
                {
                    continue;
                }

                ++iPartyCount;
            }

            return iPartyCount;
        }
    }

    public int monsterPartyCount
    {
        get
        {
            int iPartyCount = 0;

            for (int i = 0; i < (int)eMonsterSlot.Max_Party; ++i)
            {
                if (m_arraySlotMonsterInfo[i].isEmpty)
                {
                    continue;
                }

                ++iPartyCount;
            }

            return iPartyCount;
        }
    }

    /// <summary>
    /// Yields the filled party heroes in slot order and skips gaps. Evaluation is deferred, so
    /// changes made before enumeration starts are seen.
    /// </summary>
    public IEnumerable<Play_Hero_Info> playHeroInfos
    {
        get
        {
            for (int i = 0; i < (int)eSlot.Max_Party; ++i)
            {
                if (m_arraySlotPlayHeroInfo[i].isEmpty)
                {
                    continue;
                }

                yield return m_arraySlotPlayHeroInfo[i].playHeroInfo;
            }
        }
    }

    public IEnumerable<Play_Hero_Info> monsterPartyInfos
    {
        get
        {
            for (int i = 0; i < (int)eMonsterSlot.Max_Party; ++i)
            {
                if (m_arraySlotMonsterInfo[i].isEmpty)
                {
                    continue;
                }

                yield return m_arraySlotMonsterInfo[i].playHeroInfo;
            }
        }
    }

    public Play_Hero_Info friendHeroInfo
    {
        get
        {
            if (m_arraySlotPlayHeroInfo[(int)eSlot.Friend_1] .isEmpty)
            {
                return null;
            }

            return m_arraySlotPlayHeroInfo[(int)eSlot.Friend_1].playHeroInfo;
        }
    }

    /// <summary>
    /// Replaces every slot with a new empty wrapper, and the constructor relies on this to fill
    /// both arrays.
    /// </summary>
    public void Clear()
    {
        for (int i = 0; i < (int)eSlot.Max_Slot ; ++i)
        {
            m_arraySlotPlayHeroInfo[i] = new Slot_Play_Hero_Info(null);
        }

        for (int i = 0; i < (int)eMonsterSlot.Max_Slot ; ++i)
        {
            m_arraySlotMonsterInfo[i] = new Slot_Play_Hero_Info(null);
        }
    }

    /// <summary>
    /// Passing null empties the slot, and slots at or above Max_Slot are ignored.
    /// </summary>
    public void SetSlot(eSlot i_eSlot, Play_Hero_Info i_playHeroInfo)
    {
        if (i_eSlot >= eSlot.Max_Slot)
        {
            return;
        }

        m_arraySlotPlayHeroInfo[(int)i_eSlot] = new Slot_Play_Hero_Info(i_playHeroInfo);
    }

    public void SetMonsterSlot(eMonsterSlot i_eSlot, Play_Hero_Info i_playHeroInfo)
    {
        if (i_eSlot >= eMonsterSlot.Max_Slot)
        {
            return;
        }

        m_arraySlotMonsterInfo[(int)i_eSlot] = new Slot_Play_Hero_Info(i_playHeroInfo);
    }

    /// <summary>
    /// Returns null only for an out-of-range slot. An empty slot returns a wrapper whose isEmpty is
    /// true.
    /// </summary>
    public Slot_Play_Hero_Info GetSlot(eSlot i_eSlot)
    {
        if (i_eSlot >= eSlot.Max_Slot)
        {
            return null;
        }

        return m_arraySlotPlayHeroInfo[(int)i_eSlot];
    }

    public Slot_Play_Hero_Info GetMonsterSlot(eMonsterSlot i_eSlot)
    {
        if (i_eSlot >= eMonsterSlot.Max_Slot)
        {
            return null;
        }

        return m_arraySlotMonsterInfo[(int)i_eSlot];
    }

    /// <summary>
    /// Returns the first filled monster slot among indices below eSlot.Max_Party, which is 3, or
    /// null if all of those are empty.
    /// </summary>
    public Slot_Play_Hero_Info GetMonsterFirstSlot()
    {
        Slot_Play_Hero_Info slot = null;
        for (int i = 0; i < (int)eSlot.Max_Party ; ++i)
        {
            if (!m_arraySlotMonsterInfo[i].isEmpty)
            {
                slot = m_arraySlotMonsterInfo[i];
                break;
            }
        }

        return slot;
    }
}
