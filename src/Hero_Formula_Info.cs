/*
 * Holds a hero's element type, job and per-level base stats as read from its table record, and
 * derives display data from them. The resist record is fetched once by ResistInfoIndex and cached.
 * The type and job select frame icon sprite names, a localized label looked up by the enum name,
 * and a tint color.
 */
using System;
using GameKernel;
using UnityEngine;

public class Hero_Formula_Info
{
    /// <summary>
    /// Max equals the number of element values before it, which is 4.
    /// </summary>
    public enum eType
    {
        Fire,
        Ice,
        Electric,
        Earth,
        Max,
    }

    public enum eJob
    {
        None,
        Attack,
        Skill,
        Support,
    }

    /// <summary>
    /// With no initializer, Job is None unless the record sets it, and None gives the attack icon
    /// and a "None" locale key.
    /// </summary>
    public readonly eJob Job;

    public readonly eType Type = eType.Ice;
    public readonly SecureInt Level = 1;
    public readonly SecureInt LevelMax = 30;
    public readonly SecureInt Hp = 100;
    public readonly SecureFloat HpPerLevel = 0;
    public readonly SecureInt AttackPower = 1;
    public readonly SecureFloat AttackPowerPerLevel = 0;
    public readonly SecureInt MagicPower = 1;
    public readonly SecureFloat MagicPowerPerLevel = 0;
    public readonly SecureInt AttackDefensivePower = 1;
    public readonly SecureFloat AttackDefensivePowerPerLevel = 0;
    public readonly SecureInt MagicDefensivePower = 1;
    public readonly SecureFloat MagicDefensivePowerPerLevel = 0;
    public readonly SecureFloat AttackSpeed = 1;
    public readonly SecureFloat MoveSpeed = 3;
    public readonly SecureFloat Critical = 10f;
    public readonly SecureFloat CriticalAmpRate = 1.2f;
    public readonly SecureFloat HpRecoveryRatePerDamage = 0f;
    public readonly SecureFloat DamageReflectionRate = 0f;
    public readonly SecureFloat ReflectionDamageDecreaseRate = 0f;
    public readonly SecureFloat MpRecoveryRateFromDamage = 0.01f;
    public readonly SecureFloat MpRecoveryRatePerDamage = 0.005f;
    public readonly SecureFloat MaxMpRecoveryPerOnce = 5f;
    public readonly SecureFloat TypeSkillCast = 10f;
    public readonly SecureFloat TypeSkillCastPerLevel = 0;
    public readonly SecureInt ResistInfoIndex = 1;
    public readonly SecureFloat UpgradeRatePerUpgradeLevel = 0.1f;

    Record_Hero_Resist_Info m_recordHeroResistInfo = null;
    public Record_Hero_Resist_Info recordHeroResistInfo
    {
        get
        {
            // An index of 0 means no resist record and skips the lookup. A failed lookup leaves
            // the cache null, so each later access searches and warns again.
            if (m_recordHeroResistInfo == null && ResistInfoIndex != 0)
            {
                m_recordHeroResistInfo = GameDatabase.FindRecord(GameDatabase.DefaultTable.Table_Hero_Resist_Info, ResistInfoIndex) as Record_Hero_Resist_Info;

                if (m_recordHeroResistInfo == null)
                {
                    Debug.LogWarning("Find fail resist info index : " + ResistInfoIndex);
                }
            }

            return m_recordHeroResistInfo;
        }
    }


    public string SpriteTypeIconName
    {
        get
        {
            // Max and any other value fall through to the Ice icon.
            switch (Type)
            {
                case eType.Ice:
                    return "character_frame_icon_c";

                case eType.Fire:
                    return "character_frame_icon_f";

                case eType.Earth:
                    return "character_frame_icon_e";

                case eType.Electric:
                    return "character_frame_icon_n";
            }

            return "character_frame_icon_c";
        }
    }

    public string SpriteJobIconName
    {
        get
        {
            // None falls through to the attack icon.
            switch (Job)
            {
                case Hero_Formula_Info.eJob.Attack:
                    return "character_frame_jicon_a";

                case Hero_Formula_Info.eJob.Skill:
                    return "character_frame_jicon_m";

                case Hero_Formula_Info.eJob.Support:
                    return "character_frame_jicon_s";

            }

            return "character_frame_jicon_a";
        }
    }

    public string TYPE_ToString
    {
        get
        {
            // The enum name itself is the locale key, so Fire looks up "Fire" and a missing entry
            // returns "(MISSING)Fire".
            return LocaleString.Find((Type).ToString());
        }
    }

    public string JOB_ToString
    {
        get
        {
            return LocaleString.Find((Job).ToString());
        }
    }

    public Color TYPE_COLOR
    {
        get
        {
            // Max and any unlisted type give white.
            switch (Type)
            {
                case eType.Ice:
                    return new Color(26 / 255f, 151 / 255f, 1f);

                case eType.Fire:
                    return new Color(1f, 0.35882f, 26 / 255f);

                case eType.Earth:
                    return new Color(133 / 255f, 96 / 255f, 50 / 255f);

                case eType.Electric:
                    return new Color(250 / 255f, 232 / 255f, 118 / 255f);
            }

            return new Color(1,1,1);
        }
    }

}
