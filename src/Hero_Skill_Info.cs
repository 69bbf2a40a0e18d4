/*
 * Wraps a skill index from a hero record, caching the skill record on first use and answering heal
 * and effect-removal questions with false when no record exists.
 */
using GameKernel;
using UnityEngine;

public class Hero_Skill_Info
{
    public readonly SecureInt SkillIndex = 0;
    public readonly SecureInt AutoCastWeight = 100;

    public Hero_Skill_Info()
    {
    }

    public Hero_Skill_Info(int i_iSkillIndex)
    {
        SkillIndex = i_iSkillIndex;
    }

    Record_Skill_Info m_recordSKillInfo = null;
    public Record_Skill_Info recordSkillInfo
    {
        get
        {
            // Index 0 means no skill. A failed lookup stays null, so it is retried and warned
            // about on each access.
            if (m_recordSKillInfo == null && SkillIndex != 0)
            {
                m_recordSKillInfo = GameDatabase.FindRecord(GameDatabase.DefaultTable.Table_Skill_Info, SkillIndex) as Record_Skill_Info;

                if (m_recordSKillInfo == null)
                {
                    Debug.LogWarning("Find fail skill index : " + SkillIndex);
                }
            }

            return m_recordSKillInfo;
        }
    }

    public bool isHealSkill
    {
        get
        {
            if (recordSkillInfo == null)
            {
                return false;
            }

            return recordSkillInfo.isHealSkill;
        }
    }

    public bool IsRemoveEffectSKill(int i_iEffectGroupIndex)
    {
        if (recordSkillInfo == null)
        {
            return false;
        }

        return recordSkillInfo.IsRemoveSkillEffect(i_iEffectGroupIndex);
    }
}
