/*
 * Holds one hero's battle stats during play and derives them from the hero record, level,
 * transcendence and upgrade level, plus five bonus sources: runes, the shared formula value, a
 * hero event skill, user-level extension records and essence stamps. The constructor gathers the
 * bonus sources but computes nothing. InitializeFormulaStatus then places runes, runs Refresh to
 * recompute every stat, builds the skill objects and fills hp to maxHp. Setting level,
 * upgradeLevel or transcendAddLevel reruns Refresh. The exp setter adds boosted experience and
 * loops through level-ups, refilling hp and resetting cooldowns each time. Build_StatusValueDesc
 * turns the current stats into display rows marked by which bonus source touched them.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Each stat lives in a protected secure wrapper and is written only by its virtual Calculate_
/// method, so a derived class can override one formula while Refresh keeps calling all of them.
/// </summary>
public class Formula_Status
{
    #region Defines
    /// <summary>
    /// 外部に公開する値差分参照情報
    /// </summary>
    public class StatusValueDesc
    {
        /// <summary>
        /// One display row holds the stat kind, its current value, an upper bound shown beside it
        /// for some kinds, and an effect code that picks the text color.
        /// </summary>
        public StatusValueDesc(Formula.eValue i_eValue, float i_fValue, float i_fMaxValue, int i_iEffectValue)
        {
            type = i_eValue;
            Value = i_fValue;
            maxValue = i_fMaxValue;
            iEffectValue = i_iEffectValue;
        }

        public Formula.eValue type { get; protected set; }
        public float Value { get; protected set; }
        public float maxValue { get; protected set; }
        /// <summary>
        /// 0はなし。1はプラス、2はマイナス。
        /// </summary>
        public int iEffectValue { get; protected set; }

        /// <summary>
        /// Maps the effect code to a color: 1 gives green, 2 gives red, and 0 or any other number
        /// gives white.
        /// </summary>
        public Color color
        {
            get
            {
                if (iEffectValue == 1) return Color.green;
                if (iEffectValue == 2) return Color.red;
                return Color.white;
            }
        }

        public string desc
        {
            get
            {
                // Joins the localized stat name and the formatted value with a single space
                // between them.
                return this.valueName + " " + this.valueString;
            }
        }
        
        /// <summary>
        /// The display name is looked up from Formula by the stored stat kind.
        /// </summary>
        public string valueName { get { return Formula.GetFormulaValueName(type); } }
        public string valueString
        {
            get
            {
                // There are three display formats. Elemental resistances show value and cap, or a
                // fixed immunity text. A group of rate stats shows value and cap. Every other kind
                // shows only the formatted value.
                switch (type)
                {
                    case Formula.eValue.fireresistrate_add:
                    case Formula.eValue.iceresistrate_add:
                    case Formula.eValue.electricresistrate_add:
                    case Formula.eValue.earthresistrate_add:
                        {
                            // A resistance of 1.0 or more reads as full immunity instead of a
                            // number: 0.45 prints value and cap, while 1.0 prints the immunity
                            // text.
                            if (Value < 1.0f)
                                return Formula.GetFormulaValue(type, Value) + " / " + string.Format(LocaleString.Find("Level.FormulaStatus.ValuePercent"), maxValue);
                            else
                                return LocaleString.Find("Level.FormulaStatus.Immunity");
                        }
                    case Formula.eValue.hprecoveryperdamage_rate:
                    case Formula.eValue.damagereflection_rate:
                    case Formula.eValue.reflectiondamagedecrease_rate:
                    case Formula.eValue.critical_add:
                    case Formula.eValue.skillcooltime_rate:
                    case Formula.eValue.typeskillcast_add:
                        {
                            // maxValue is placed directly into the localized percent pattern, so
                            // callers pass caps already scaled to percent where needed (see
                            // Build_StatusValueDesc).
                            return Formula.GetFormulaValue(type, Value) + " / " + string.Format(LocaleString.Find("Level.FormulaStatus.ValuePercent"), maxValue);
                        }
                    default:
                        return Formula.GetFormulaValue(type, Value);
                }
            }
        }
    }

    /// <summary>
    /// Supplies equality and hashing for skill slot keys in m_dictionarySkill, hashing by the
    /// enum's integer value.
    /// </summary>
    public struct SkillSlotComparer : IEqualityComparer<Avatar.eSkillSlot>
    {
        public bool Equals(Avatar.eSkillSlot left, Avatar.eSkillSlot right)
        {
            return left == right;
        }

        public int GetHashCode(Avatar.eSkillSlot slot)
        {
            return (int)slot;
        }
    }
    #endregion

    #region Variable
    /// <summary>
    /// 起動時のレベル
    /// </summary>
    protected GameKernel.SecureInt m_startLevel = 0;
    /// <summary>
    /// 起動時の経験値
    /// </summary>
    protected GameKernel.SecureInt m_startExp = 0;
    /// <summary>
    /// プレイ中に獲得した経験値
    /// </summary>
    protected GameKernel.SecureInt m_takeExp = 0;

    /// <summary>
    /// Rune slots are keyed 0 to 11 and filled in the constructor; SetRune rejects any other key.
    /// </summary>
    protected Dictionary<int, Rune_Slot> m_dictionaryRuneSlot = new Dictionary<int, Rune_Slot>();

    /// <summary>
    /// Holds the HP value last received through NetSyncHp; it is always written together with hp.
    /// </summary>
    protected GameKernel.SecureInt netSyncHp = new GameKernel.SecureInt();
    /// <summary>
    /// Current HP. Its max field is what maxHp reports; it is recomputed by Calculate_MaxHp, while
    /// the current value changes only through hp.
    /// </summary>
    protected ClampSecureInt m_hp = new ClampSecureInt(100, 0, 100);
    /// <summary>
    /// Each of these stat wrappers is overwritten by its Calculate_ method on Refresh, so the
    /// constructor values apply only until the first Refresh.
    /// </summary>
    protected ClampSecureInt m_attackPower = new ClampSecureInt(1, 1, 100000000);
    protected ClampSecureInt m_magicPower = new ClampSecureInt(1, 1, 100000000);
    protected ClampSecureInt m_attackDefensivePower = new ClampSecureInt(1, 1, 100000000);
    protected ClampSecureInt m_magicDefensivePower = new ClampSecureInt(1, 1, 100000000);
    protected ClampSecureFloat m_attackSpeed = new ClampSecureFloat(0.0f, 0.5f, 5.0f);
    protected ClampSecureFloat m_moveSpeed = new ClampSecureFloat(0.01f, 0.5f, 100.0f);
    protected ClampSecureFloat m_critical = new ClampSecureFloat(0.0f, 0.0f, 100.0f);
    protected ClampSecureFloat m_criticalAmpRate = new ClampSecureFloat(0.0f, 0.0f, 10.0f);
    protected ClampSecureFloat m_hpRecoveryPerDamage = new ClampSecureFloat(0.0f, 0.0f, 0.8f);
    protected ClampSecureFloat m_damageReflection = new ClampSecureFloat(0.0f, 0.0f, 1.0f);
    protected ClampSecureFloat m_reflectionDamageDecrease = new ClampSecureFloat(0.0f, 0.0f, 0.8f);
    /// <summary>
    /// The cooldown rate can go negative. Build_StatusValueDesc displays the absolute value of this
    /// wrapper's min, times 100, as its cap.
    /// </summary>
    protected ClampSecureFloat m_skillCoolTimeRate = new ClampSecureFloat(0.0f, -0.5f, 0.5f);
    protected ClampSecureFloat m_typeSkillCast = new ClampSecureFloat(0.0f, 0.0f, 100.0f);
    /// <summary>
    /// 獲得経験値UP　％。
    /// </summary>
    protected ClampSecureFloat m_expBonusRate = new ClampSecureFloat(0.0f, 0.0f, 100.0f);
    /// <summary>
    /// 獲得ゴールド　％。
    /// </summary>
    protected ClampSecureFloat m_goldBonusRate = new ClampSecureFloat(0.0f, 0.0f, 100.0f);
    /// <summary>
    /// 獲得名声　％。
    /// </summary>
    protected ClampSecureFloat m_honorBonusRate = new ClampSecureFloat(0.0f, 0.0f, 100.0f);
    /// <summary>
    /// MP回復%。
    /// </summary>
    protected ClampSecureFloat m_mpRecoveryRate = new ClampSecureFloat(1.0f, 0.0f, 100.0f);
    /// <summary>
    /// 回復魔法UP量。
    /// </summary>
    protected ClampSecureFloat m_healingPowerRate = new ClampSecureFloat(1.0f, 0.0f, 2.0f);
    /// <summary>
    /// 属性耐性。
    /// </summary>
    protected ClampSecureFloat[] m_arrayResistRate = new ClampSecureFloat[(int)Hero_Formula_Info.eType.Max];
    /// <summary>
    /// 属性封印耐性。
    /// </summary>
    protected ClampSecureFloat[] m_arrayTypeSkillBlock = new ClampSecureFloat[(int)Hero_Formula_Info.eType.Max];
    /// <summary>
    /// 友達召喚時間
    /// </summary>
    protected ClampSecureFloat m_friendTime = new ClampSecureFloat(0.0f, 0.0f, 1000000.0f);
    /// <summary>
    /// デッキヒーローの残時間
    /// </summary>
    protected ClampSecureFloat m_deckHeroTime = new ClampSecureFloat(30.0f, 0.0f, 1000000.0f);

    /// <summary>
    /// スキル
    /// </summary>
    protected Dictionary<Avatar.eSkillSlot, Formula_Skill> m_dictionarySkill = new Dictionary<Avatar.eSkillSlot, Formula_Skill>(new SkillSlotComparer());
    #endregion
    #region Open Interface
    /// <summary>
    /// Creates the rune slots and collects the bonus sources but computes no stats;
    /// InitializeFormulaStatus must run before stats or skills are read.
    /// </summary>
    public Formula_Status(Formula i_formula, Play_Hero_Info i_playHeroInfo)
    { 
        // The twelve slots follow a fixed color pattern in which red, green, blue and gold each
        // appear three times.
        m_dictionaryRuneSlot.Clear();
        m_dictionaryRuneSlot.Add(0 , new Rune_Slot(Record_Rune_Info.eType.red  ));
        m_dictionaryRuneSlot.Add(1 , new Rune_Slot(Record_Rune_Info.eType.green));
        m_dictionaryRuneSlot.Add(2 , new Rune_Slot(Record_Rune_Info.eType.blue ));
        m_dictionaryRuneSlot.Add(3 , new Rune_Slot(Record_Rune_Info.eType.red  ));
        m_dictionaryRuneSlot.Add(4 , new Rune_Slot(Record_Rune_Info.eType.gold ));
        m_dictionaryRuneSlot.Add(5 , new Rune_Slot(Record_Rune_Info.eType.green));
        m_dictionaryRuneSlot.Add(6 , new Rune_Slot(Record_Rune_Info.eType.blue ));
        m_dictionaryRuneSlot.Add(7 , new Rune_Slot(Record_Rune_Info.eType.red  ));
        m_dictionaryRuneSlot.Add(8 , new Rune_Slot(Record_Rune_Info.eType.gold ));
        m_dictionaryRuneSlot.Add(9 , new Rune_Slot(Record_Rune_Info.eType.green));
        m_dictionaryRuneSlot.Add(10, new Rune_Slot(Record_Rune_Info.eType.blue ));
        m_dictionaryRuneSlot.Add(11, new Rune_Slot(Record_Rune_Info.eType.gold ));

        //アバターの情報を記憶しておく。
        formula = i_formula;
        playHeroInfo = i_playHeroInfo;
        // The rune bonus is a separate Formula_Value tied to the shared formula, so the Calculate_
        // methods can add it alongside the formula's own formulaValue.
        formulaValueRune = new Formula_Value(formula, false);

        // 初期化引数（する前）
        this.startExp = (int)playHeroInfo.exp;
        // The level and experience at creation are kept for later comparison; takeExp then counts
        // only experience earned after this point, bonuses included.
        this.startLevel = (int)playHeroInfo.level;
        takeExp = 0;

        // The experience table row comes from the hero description. When it is missing, only a
        // warning is logged; later exp assignments are ignored and expRate returns 0.
        recordHeroExpInfo = (Record_Hero_Exp_Info)GameKernel.GameDatabase.FindRecord("Table_Hero_Exp_Info", playHeroInfo.recordHeroInfo.HeroDescInfo.ExpInfoIndex);
        if (recordHeroExpInfo == null)
        {
            Debug.LogWarning("Find fail exp info - " + playHeroInfo.recordHeroInfo.HeroDescInfo.ExpInfoIndex);
        }

        for (int i = 0; i < (int)Hero_Formula_Info.eType.Max; ++i)
        {
            // Each element type below Max gets a fresh resistance wrapper and skill-block wrapper,
            // both starting at 0.
            m_arrayResistRate[i] = new ClampSecureFloat(0.0f, 0.0f, 1.0f);
            m_arrayTypeSkillBlock[i] = new ClampSecureFloat(0.0f, 0.0f, 100.0f);
        }
        
        // ヒーローイベント補正をセットする。
        formulaEventValue = new Formula_Value(null, true);
        // The event bonus applies only when the hero has an event skill id above zero and the
        // current level is neither an arena nor a friend match; otherwise formulaEventValue stays
        // empty.
        if (0 < i_playHeroInfo.eventHero.Value && !(Level.instance is Level_Arena) && !(Level.instance is Level_FriendMatch))
        {
            // The event value is used as a skill id; if no skill record is found, the event bonus
            // stays empty.
            GameKernel.IRecord recordSkill = GameKernel.GameDatabase.FindRecord("Table_Skill_Info", i_playHeroInfo.eventHero.Value);
            if (recordSkill != null)
            {
                Record_Skill_Info recordSkillInfo = recordSkill as Record_Skill_Info;
                // Every effect of every action in the skill record is folded into
                // formulaEventValue, so a skill with 2 actions of 3 effects each feeds in 6
                // effects.
                for (int i = 0; i < recordSkillInfo.ActionList.Length; ++i)
                {
                    Action_Info actionInfo = recordSkillInfo.ActionList[i];
                    for (int j = 0; j < actionInfo.EffectList.Length; ++j)
                    {
                        formulaEventValue.FillValueByEffectInfo(actionInfo.EffectList[j]);
                    }
                }
            }
        }

        // ユーザーレベル仮想システム補正をセットする。
        formulaExtensionValue = new Formula_Value(null, true);
        // A null extension map leaves the extension bonus at its empty state.
        if (playHeroInfo.extensionStatus != null)
        {
            var extensionEnu = playHeroInfo.extensionStatus.GetEnumerator();
            // For each extension entry, the whole extension table is scanned for the first record
            // whose CulName matches the key, ignoring case; keys with no match add nothing.
            var userLvExtensionTable = GameKernel.GameDatabase.FindTable("Table_UserLv_Extension_Info");
            while (extensionEnu.MoveNext())
            {
                Record_UserLv_Extension_Info reCord = null;
                for (int i = 0; i < userLvExtensionTable.Values.Count; i++)
                {
                    reCord = userLvExtensionTable.Values[i] as Record_UserLv_Extension_Info;
                    if (reCord.CulName.Equals(extensionEnu.Current.Key, StringComparison.OrdinalIgnoreCase))
                    {
                        // break stops at the first matching record, so duplicate names in the
                        // table contribute only once per key.
                        formulaExtensionValue.FillValueByRecordUserLvExtensionInfo(reCord, extensionEnu.Current.Value);
                        break;
                    }
                }
            }            
        }

        // 魂補正をセットする。
        formulaEssenceStampValue = new Formula_Value(null, true);
        // A null stamp list leaves the essence stamp bonus empty.
        if (playHeroInfo.essenceStampList != null)
        {
            var essenceStampEnu = playHeroInfo.essenceStampList.GetEnumerator();
            while(essenceStampEnu.MoveNext())
            {
                // Each essence stamp contributes its record's value name and option value. The
                // Calculate_ methods read only this source's rate fields, and only for max HP and
                // the four power stats.
                formulaEssenceStampValue.FillValueByEssenceStamp(essenceStampEnu.Current.Value.recodeInfo.ValueName, essenceStampEnu.Current.Value.OptionValue);
            }
        }
    }
    public Formula formula { get; protected set; }
    public Play_Hero_Info playHeroInfo { get; protected set; }
    public Record_Hero_Exp_Info recordHeroExpInfo { get; protected set; }

    /// <summary>
    /// ルーン補正
    /// </summary>
    public Formula_Value formulaValueRune { get; protected set; }
    /// <summary>
    /// ヒーローイベント補正
    /// </summary>
    public Formula_Value formulaEventValue { get; protected set; }
    /// <summary>
    /// 仮想システム補正
    /// </summary>
    public Formula_Value formulaExtensionValue { get; protected set; }
    /// <summary>
    /// マジックストーン補正
    /// </summary>
    public Formula_Value formulaEssenceStampValue { get; protected set; }

    public int startLevel
    {
        get { return m_startLevel; }
        protected set { m_startLevel = value; }
    }
    public int startExp
    {
        get { return m_startExp; }
        protected set { m_startExp = value; }
    }
    public int takeExp
    {
        get { return m_takeExp; }
        protected set { m_takeExp = value; }
    }
    /// <summary>
    /// Writing level goes straight to the shared hero info and then recomputes all stats, so maxHp
    /// and the powers follow at once; the exp setter relies on this.
    /// </summary>
    public int level
    {
        get { return playHeroInfo.level; }
        set 
        {
            playHeroInfo.level = value;
            Refresh(); 
        }
    }
    /// <summary>
    /// Upgrade level feeds upgradeRate, which is added to the rate sum of max HP and the four power
    /// stats.
    /// </summary>
    public int upgradeLevel
    {
        get { return playHeroInfo.upgradeLevel; }
        set 
        {
            playHeroInfo.upgradeLevel = value;
            Refresh(); 
        }   
    }
    /// <summary>
    /// 超越補正レベル
    /// </summary>
    public int transcendAddLevel
    {
        get
        {
            return playHeroInfo.transcendAddLevel;
        }
        // The setter writes the shared hero info and reruns Refresh, since the base and
        // transcended growth terms depend on this value.
        set
        {
            playHeroInfo.transcendAddLevel = value;
            Refresh(); 
        }
    }
    public float upgradeRate
    {
        // For example, 0.02 per upgrade at upgrade level 3 gives 0.06, adding 6 percent of the
        // base value to max HP and to each power stat.
        get { return (float)playHeroInfo.recordHeroInfo.HeroFormulaInfo.UpgradeRatePerUpgradeLevel * upgradeLevel; }
    }
    public int exp
    {
        get { return playHeroInfo.exp; }
        set
        {
            // Without an experience table row, the assignment is ignored entirely and neither exp
            // nor takeExp changes.
            if (recordHeroExpInfo == null) return;

            int levelUpExp = 0;
            // レベルマックスのとき、経験値加算をしない
            if (0 < playHeroInfo.transcendStep)
            {
                // Once transcended, the level cap is the record's LvMax plus transcendLevelMax;
                // otherwise it is just LvMax. At the cap, assignments are ignored.
                if (level >= (int)playHeroInfo.recordHeroInfo.LvMax + (int)playHeroInfo.transcendLevelMax) return;
            }
            else
            {
                if (level >= (int)playHeroInfo.recordHeroInfo.LvMax) return;
            }

            // GetLevelUpExp returns -1 on failure; in that case the assignment is dropped before
            // any experience is added.
            levelUpExp = recordHeroExpInfo.GetLevelUpExp(level);
            // 次レベルアップ経験値情報の取得に失敗している場合はエラーにする
            if (levelUpExp == -1) return;

            // いまの経験値補正。
            int valueExp = value - playHeroInfo.exp;
            // The assigned value is a new total, and only the gain over the current exp is
            // boosted, truncated toward zero. For example, exp 80, value 130 and bonus rate 0.2
            // give a gain of 50 and a bonus of 10, so 60 is added. A value below the current exp
            // gives a negative gain.
            int valueExpBonus = (int)((float)valueExp * m_expBonusRate.value);
            takeExp += (valueExp + valueExpBonus);

            playHeroInfo.exp += valueExp + valueExpBonus;
            // Each pass spends one level's requirement. Continuing the example with 100 needed at
            // level 5: exp 140 becomes 40 and the level becomes 6. If level 6 needs 150, the loop
            // stops with 40 carried over.
            while (levelUpExp <= playHeroInfo.exp) 
            {
                playHeroInfo.exp -= levelUpExp;
                // Going through the level setter runs Refresh, so maxHp already holds the new
                // level's value when hp is refilled below.
                level += 1;
                //超越補正レベルを設定
                if (level > (int)playHeroInfo.recordHeroInfo.LvMax)
                {
                    // Levels past LvMax are stored as transcendAddLevel directly on the hero info,
                    // bypassing the property setter, so Refresh is called explicitly. For example,
                    // LvMax 60 and level 62 give 2.
                    playHeroInfo.transcendAddLevel = level - (int)playHeroInfo.recordHeroInfo.LvMax;
                    Refresh(); 
                }
                // Every level-up fully heals, resets the cooldowns of the list-slot skills and
                // notifies the formula with this status.
                hp = maxHp;
                RefreshHeroSkillCoolTime();
                formula.OnLevelUp(this);

                // レベルマックスのとき、経験値をリセット
                if (0 < playHeroInfo.transcendStep)
                {
                    if (level >= (int)playHeroInfo.recordHeroInfo.LvMax + (int)playHeroInfo.transcendLevelMax)
                    {
                        // Reaching the cap discards leftover experience, so exp reads 0 at max
                        // level.
                        playHeroInfo.exp = 0;
                        break;
                    }
                }
                else
                {
                    if (level >= (int)playHeroInfo.recordHeroInfo.LvMax)
                    {
                        playHeroInfo.exp = 0;
                        break;
                    }
                }

                levelUpExp = recordHeroExpInfo.GetLevelUpExp(level);
                // 次レベルアップ経験値情報の取得に失敗している場合はエラーにする
                if (levelUpExp == -1)
                {
                    // A missing requirement for the new level also ends the loop with exp at 0.
                    // Without this break, a requirement of -1 would satisfy the loop test on every
                    // pass.
                    playHeroInfo.exp = 0;
                    break;
                }
            }
        }
    }
    public float expRate
    {
        get
        {
            if (recordHeroExpInfo == null) return 0.0f;
            int levelUpExp = recordHeroExpInfo.GetLevelUpExp(level);
            if (levelUpExp == -1) return 0.0f;

            // Returns progress toward the next level as a fraction: 40 of 150 gives about 0.267.
            // It returns 0 when there is no table row or no requirement.
            return (float)exp / (float)levelUpExp;
        }
    }
    public bool isAlive
    {
        get
        {
            // Alive means hp is strictly above zero.
            if (0 < hp)
                return true;
            return false;
        }
    }
    /// <summary>
    /// ネット同期用の残りHP
    /// </summary>
    public int NetSyncHp
    {
        get { return netSyncHp.Value;}
        set
        {
            // The value is stored in the sync copy and also applied to hp, so the two match after
            // each network write.
            var hp = value;
            netSyncHp.Value = hp;
            this.hp = hp;
        }
    }
    public int hp
    {
        get { return m_hp.value; }
        set { m_hp.value = value; }
    }

    public int maxHp { get { return m_hp.max; } }
    /// <summary>
    /// Fraction of max HP remaining: 825 of 1650 gives 0.5.
    /// </summary>
    public float hpRate { get { return (float)hp / maxHp; } }
    public int attackPower { get { return m_attackPower.value; } }
    public int magicPower { get { return m_magicPower.value; } }
    public int attackDefensivePower { get { return m_attackDefensivePower.value; } }
    public int magicDefensivePower { get { return m_magicDefensivePower.value; } }
    public float attackSpeed { get { return m_attackSpeed.value; } }
    public float moveSpeed { get { return m_moveSpeed.value; } }
    public float critical { get { return m_critical.value; } }
    /// <summary>
    /// The check is evaluated anew on every read; nothing is cached.
    /// </summary>
    public bool isCritical { get { return Formula.CheckDice100(critical); } }
    public float criticalAmpRate { get { return m_criticalAmpRate.value; } }
    public float hpRecoveryPerDamage { get { return m_hpRecoveryPerDamage.value; } }
    public float damageReflection { get { return m_damageReflection.value; } }
    public float reflectionDamageDecrease { get { return m_reflectionDamageDecrease.value; } }
    public float skillCoolTimeRate { get { return m_skillCoolTimeRate.value; } }
    public float typeSkillCast { get { return m_typeSkillCast.value; } }
    /// <summary>
    /// Like isCritical, this is evaluated again on each read.
    /// </summary>
    public bool isTypeSkillCast { get { return Formula.CheckDice100(typeSkillCast); } }
    /// <summary>
    /// 経験値獲得量ボーナス。％
    /// </summary>
    public float expBonus { get { return m_expBonusRate.value; } }
    /// <summary>
    /// ゴールド獲得量ボーナス。％
    /// </summary>
    public float goldBonus { get { return m_goldBonusRate.value; } }
    public float honorBonus { get { return m_honorBonusRate.value; } }
    public float mpRecovery { get { return m_mpRecoveryRate.value; } }
    public float healingPowerRate { get { return m_healingPowerRate.value; } }
    public float GetResistRate(Hero_Formula_Info.eType i_eType)
    {
        // Types at or past Max read as 0 instead of indexing past the array.
        if ((int)Hero_Formula_Info.eType.Max <= (int)i_eType) return 0.0f;
        return m_arrayResistRate[(int)i_eType].value;
    }
    public float GetTypeSkillBlock(Hero_Formula_Info.eType i_eType)
    {
        if ((int)Hero_Formula_Info.eType.Max <= (int)i_eType) return 0.0f;
        return m_arrayTypeSkillBlock[(int)i_eType].value;
    }
    public bool IsTypeSkillBlock(Hero_Formula_Info.eType i_eType)
    {
        if ((int)Hero_Formula_Info.eType.Max <= (int)i_eType) return false;
        // Out-of-range types never block; otherwise the block stat is checked afresh on each call.
        return Formula.CheckDice100(GetTypeSkillBlock(i_eType));
    }
    public float friendTime { get { return m_friendTime.value; } }
    public float deckHeroTime { get { return m_deckHeroTime.value; } }
    /// <summary>
    /// Yields only list skills in slots 0 to 8, in enum order. The leader, special and tag skills
    /// are not among them, because the Add calls in Build_Skill require those three slot values to
    /// differ from 0 to 8.
    /// </summary>
    public IEnumerable<Formula_Skill> heroSkills
    {
        get
        {
            // iterate in order of enum
            for (int slot = 0; slot < 9; ++slot)
            {
                if (m_dictionarySkill.ContainsKey((Avatar.eSkillSlot)slot))
                    yield return m_dictionarySkill[(Avatar.eSkillSlot)slot];
            }
        }
    }
    /// <summary>
    /// Unlike heroSkills, this covers every entry, including leader, special and tag, in the
    /// dictionary's own order.
    /// </summary>
    public Dictionary<Avatar.eSkillSlot, Formula_Skill>.Enumerator heroSkillsEnumerator
    {
        get { return m_dictionarySkill.GetEnumerator(); }
    }
    /// <summary>
    /// リプレイ、リプレイで使用する。
    /// </summary>
    public bool InitializeFormulaStatus()
    {
        // Places every saved rune from the hero info into its slot. Failures are logged and
        // skipped, so initialization always continues and returns true.
        foreach (KeyValuePair<int, GameKernel.SecureInt> i in playHeroInfo.runes)
        {
            Rune_Slot.eResult eResult = SetRune(i.Key, (int)i.Value);
            if (eResult != Rune_Slot.eResult.success)
                Debug.LogError("SetRune failed - " + eResult + " SlotIndex : " + i.Key + " RuneIndex : " + i.Value);
        }

        // For Default Value
        if (Mathf.Abs(playHeroInfo.recordHeroInfo.HeroFormulaInfo.ReflectionDamageDecreaseRate) < float.Epsilon
            && 2 < playHeroInfo.recordHeroInfo.HeroDescInfo.Class.Value)
        {
            // When the hero record has no reflection damage decrease and the class value is above
            // 2, the shared formula gets 0.05 per class step over 2; class 5 gives 0.15. The value
            // is written to the shared formulaValue, not to this hero's record.
            formula.formulaValue.reflectionDamageDecreaseRate = (playHeroInfo.recordHeroInfo.HeroDescInfo.Class.Value - 2) * 0.05f;
        }

        // 計算します。
        Refresh();
        // Refresh must come first so that maxHp is computed before hp is filled, and so that
        // skills are built after the stats exist.
        Build_Skill();

        hp = maxHp;
        // The sync copy starts equal to the full starting HP.
        netSyncHp = hp;

        return true;
    }
    /// <summary>
    /// 情報を再構築する。
    /// </summary>
    public void Refresh()
    {
        // Calls every stat formula once. None of them reads another computed stat, only base
        // records, level values and bonus sources, so their order does not change the results.
        Calculate_MaxHp();                      // 最大HPの計算。
        Calculate_AttackPower();                // 物理攻撃力の計算。
        Calculate_MagicPower();                 // 魔法攻撃力の計算。
        Calculate_AttackDefensivePower();       // 物防御力の計算。
        Calculate_MagicDefensivePower();        // 魔法防御力の計算。
        Calcualte_AttackSpeed();                // 攻撃速度の計算。
        Calculate_MoveSpeed();                  // 移動速度の計算。
        Calculate_Critical();
        Calculate_CriticalAmpRate();
        Calculate_HpRecoveryRatePerDamage();
        Calculate_DamageReflectionRate();
        Calculate_ReflectionDamageDecreaseRate();
        Calculate_TypeSkillCast();
        Calculate_ResistRate();
        Calculate_FriendTime();
        Calculate_TypeSkillBlock();
        Calculate_SkillCoolTimeRate();
        Calculate_ExpBonus();
        Calculate_GoldBonus();
        Calculate_HonorBonus();
        Calculate_MpRecoveryRate();
        Calculate_HealingPowerRate();
    }
    /// <summary>
    /// スキルの構築を行います。
    /// </summary>
    public void Build_Skill()
    {
        // Rebuilds all skills from the hero record and discards any cooldowns;
        // Refresh_Skill_N_Maintain_SkillCoolTime is the variant that keeps them.
        m_dictionarySkill.Clear();
        Formula_Skill addSkill = null;

        addSkill = new Formula_Skill(Avatar.eSkillSlot.LeaderSkill, this, playHeroInfo.recordHeroInfo.HeroLeaderSkill.recordSkillInfo, playHeroInfo.recordHeroInfo.HeroLeaderSkill.AutoCastWeight);
        m_dictionarySkill.Add(Avatar.eSkillSlot.LeaderSkill, addSkill);

        addSkill = new Formula_Skill(Avatar.eSkillSlot.SpecialSkill, this, playHeroInfo.recordHeroInfo.HeroSpecialSkill.recordSkillInfo, playHeroInfo.recordHeroInfo.HeroSpecialSkill.AutoCastWeight);
        m_dictionarySkill.Add(Avatar.eSkillSlot.SpecialSkill, addSkill);

        addSkill = new Formula_Skill(Avatar.eSkillSlot.TagSkill, this, playHeroInfo.recordHeroInfo.HeroTagSkill.recordSkillInfo, playHeroInfo.recordHeroInfo.HeroTagSkill.AutoCastWeight);
        m_dictionarySkill.Add(Avatar.eSkillSlot.TagSkill, addSkill);

        // List skills fill slots 0 to 8 up to the record's skill count. A list of 4 fills slots 0
        // to 3, and any entries past the ninth are ignored.
        for (int j = 0; j < 9; ++j)
        {
            if (j < playHeroInfo.recordHeroInfo.HeroSkillList.Length)
            {
                addSkill = new Formula_Skill((Avatar.eSkillSlot)j, this, playHeroInfo.recordHeroInfo.HeroSkillList[j].recordSkillInfo, playHeroInfo.recordHeroInfo.HeroSkillList[j].AutoCastWeight);
                m_dictionarySkill.Add((Avatar.eSkillSlot)j, addSkill);
            }
        }
    }
    // クールタイム保管するの
    public void Refresh_Skill_N_Maintain_SkillCoolTime()
    {
        // Cooldowns are saved by integer slot value before the dictionary is cleared.
        Dictionary<int, float> cooltimes = new Dictionary<int, float>(10);
        foreach (KeyValuePair<Avatar.eSkillSlot, Formula_Skill> skill in m_dictionarySkill)
        {
            cooltimes.Add((int)skill.Key, skill.Value.coolTime);
        }
        m_dictionarySkill.Clear();
        Formula_Skill addSkill = null;
        
        // Leader, special and tag skills are recreated without their saved cooldowns; only list
        // slots 0 to 8 get theirs back.
        addSkill = new Formula_Skill(Avatar.eSkillSlot.LeaderSkill, this, playHeroInfo.recordHeroInfo.HeroLeaderSkill.recordSkillInfo, playHeroInfo.recordHeroInfo.HeroLeaderSkill.AutoCastWeight);
        m_dictionarySkill.Add(Avatar.eSkillSlot.LeaderSkill, addSkill);

        addSkill = new Formula_Skill(Avatar.eSkillSlot.SpecialSkill, this, playHeroInfo.recordHeroInfo.HeroSpecialSkill.recordSkillInfo, playHeroInfo.recordHeroInfo.HeroSpecialSkill.AutoCastWeight);
        m_dictionarySkill.Add(Avatar.eSkillSlot.SpecialSkill, addSkill);

        addSkill = new Formula_Skill(Avatar.eSkillSlot.TagSkill, this, playHeroInfo.recordHeroInfo.HeroTagSkill.recordSkillInfo, playHeroInfo.recordHeroInfo.HeroTagSkill.AutoCastWeight);
        m_dictionarySkill.Add(Avatar.eSkillSlot.TagSkill, addSkill);

        for (int j = 0; j < 9; ++j)
        {
            if (j < playHeroInfo.recordHeroInfo.HeroSkillList.Length)
            {
                addSkill = new Formula_Skill((Avatar.eSkillSlot)j, this, playHeroInfo.recordHeroInfo.HeroSkillList[j].recordSkillInfo, playHeroInfo.recordHeroInfo.HeroSkillList[j].AutoCastWeight);
                float prevCooltime = 0.0f;
                // A slot that had no skill before keeps the new skill's starting cooldown.
                bool once = cooltimes.TryGetValue(j, out prevCooltime);
                if (once) addSkill.coolTime = prevCooltime;
                m_dictionarySkill.Add((Avatar.eSkillSlot)j, addSkill);
            }
        }
    }
    /// <summary>
    /// スキルを取得します。
    /// </summary>
    public Formula_Skill GetSkill(Avatar.eSkillSlot i_eSkillSlot)
    {
        // Returns null for a slot with no skill, such as slot 7 when the record lists 5 skills.
        if (!m_dictionarySkill.ContainsKey(i_eSkillSlot))
            return null;

        return m_dictionarySkill[i_eSkillSlot];
    }
    /// <summary>
    /// ヒーロースキルのスキルクールタイムをリセットする
    /// </summary>
    public void RefreshHeroSkillCoolTime()
    {
        // Only the slots that heroSkills yields are reset, so leader, special and tag cooldowns
        // are left as they are.
        foreach (Formula_Skill addSkill in heroSkills)
        {
            addSkill.coolTime = 0.0f;
        }
    }
    /// <summary>
    /// 復活する
    /// </summary>
    public void Resurrection()
    {
        // Restores full HP and applies the same cooldown reset used on level-up.
        hp = maxHp;
        RefreshHeroSkillCoolTime();
    }
    /// <summary>
    /// 更新
    /// </summary>
    public void Update()
    {
        // Advances every skill once per call, including leader, special and tag.
        Dictionary<Avatar.eSkillSlot, Formula_Skill>.Enumerator skillEnu = m_dictionarySkill.GetEnumerator();
        while (skillEnu.MoveNext())
        {
            skillEnu.Current.Value.Update();
        }
    }
    public virtual void Calculate_MaxHp()
    {
        // Base HP plus per-level growth over the untranscended levels: level minus
        // transcendAddLevel minus 1, rounded to an int.
        int valueHp = playHeroInfo.recordHeroInfo.HeroFormulaInfo.Hp + Mathf.RoundToInt(playHeroInfo.recordHeroInfo.HeroFormulaInfo.HpPerLevel * (level - transcendAddLevel - 1));
        // 超越の追加ステータス
        valueHp += Mathf.RoundToInt(playHeroInfo.recordHeroInfo.HeroFormulaInfo.HpPerLevel * (float)transcendAddLevel * (float)playHeroInfo.transcendStatusRate);
        // Rate bonuses from all five sources plus upgradeRate are summed and applied once to the
        // base. For example, Hp 1000, 50 per level, level 12, transcendAddLevel 2 and
        // transcendStatusRate 0.5 give 1000 + 450 + 50 = 1500; a rate sum of 0.1 adds 150, and
        // flat adds follow.
        float valueHpRate = formulaValueRune.maxHpRate + formula.formulaValue.maxHpRate + upgradeRate + formulaEventValue.maxHpRate + formulaExtensionValue.maxHpRate + formulaEssenceStampValue.maxHpRate;
        // Flat adds come after the rate, so they are not multiplied; essence stamps add no flat
        // HP.
        m_hp.max = valueHp + Mathf.RoundToInt((valueHp * valueHpRate)) + formulaValueRune.maxHpAdd + formula.formulaValue.maxHpAdd +
                       formulaEventValue.maxHpAdd + formulaExtensionValue.maxHpAdd;

    }
    public virtual void Calculate_AttackPower()
    {
        // Uses the same base scheme as max HP, with attack power and its per-level growth.
        int valueAttackPower = playHeroInfo.recordHeroInfo.HeroFormulaInfo.AttackPower + Mathf.RoundToInt(playHeroInfo.recordHeroInfo.HeroFormulaInfo.AttackPowerPerLevel * (level - transcendAddLevel - 1));
        // 超越の追加ステータス
        valueAttackPower += Mathf.RoundToInt(playHeroInfo.recordHeroInfo.HeroFormulaInfo.AttackPowerPerLevel * (float)transcendAddLevel * (float)playHeroInfo.transcendStatusRate);
        // allPower bonuses count for both attack and magic power. The rate sum multiplies only the
        // base, and flat adds are appended unscaled: base 200 with a rate sum of 0.25 and adds of
        // 30 gives 280.
        m_attackPower.value = valueAttackPower +
            Mathf.RoundToInt((valueAttackPower * (
                                formulaValueRune.allPowerRate + formulaValueRune.attackPowerRate +
                                formula.formulaValue.allPowerRate + formula.formulaValue.attackPowerRate + upgradeRate
                                + formulaEventValue.allPowerRate + formulaEventValue.attackPowerRate
                                + formulaExtensionValue.allPowerRate + formulaExtensionValue.attackPowerRate + formulaEssenceStampValue.attackPowerRate
                            ))) +
                       formulaValueRune.allPowerAdd + formulaValueRune.attackPowerAdd +
                       formula.formulaValue.allPowerAdd + formula.formulaValue.attackPowerAdd +
                        formulaEventValue.allPowerAdd + formulaEventValue.attackPowerAdd +
                        formulaExtensionValue.allPowerAdd + formulaExtensionValue.attackPowerAdd;

    }
    public virtual void Calculate_MagicPower()
    {
        // Mirrors attack power using the magic fields; allPower bonuses apply here too.
        int valueMagicPower = playHeroInfo.recordHeroInfo.HeroFormulaInfo.MagicPower + Mathf.RoundToInt(playHeroInfo.recordHeroInfo.HeroFormulaInfo.MagicPowerPerLevel * (level - transcendAddLevel - 1));
        // 超越の追加ステータス
        valueMagicPower += Mathf.RoundToInt(playHeroInfo.recordHeroInfo.HeroFormulaInfo.MagicPowerPerLevel * (float)transcendAddLevel * (float)playHeroInfo.transcendStatusRate);
        m_magicPower.value = valueMagicPower +
            Mathf.RoundToInt((valueMagicPower * (
                                formulaValueRune.allPowerRate + formulaValueRune.magicPowerRate +
                                formula.formulaValue.allPowerRate + formula.formulaValue.magicPowerRate + upgradeRate
                                + formulaEventValue.allPowerRate + formulaEventValue.magicPowerRate
                                + formulaExtensionValue.allPowerRate + formulaExtensionValue.magicPowerRate + formulaEssenceStampValue.magicPowerRate
                            ))) +
                       formulaValueRune.allPowerAdd + formulaValueRune.magicPowerAdd +
                       formula.formulaValue.allPowerAdd + formula.formulaValue.magicPowerAdd +
                       formulaEventValue.allPowerAdd + formulaEventValue.magicPowerAdd+
                       formulaExtensionValue.allPowerAdd + formulaExtensionValue.magicPowerAdd;

    }
    public virtual void Calculate_AttackDefensivePower()
    {
        // Mirrors attack power using the defensive fields; allDefensivePower bonuses count for
        // both physical and magic defence.
        int valueAttackDefensivePower = playHeroInfo.recordHeroInfo.HeroFormulaInfo.AttackDefensivePower + Mathf.RoundToInt(playHeroInfo.recordHeroInfo.HeroFormulaInfo.AttackDefensivePowerPerLevel * (level - transcendAddLevel - 1));
        // 超越の追加ステータス
        valueAttackDefensivePower += Mathf.RoundToInt(playHeroInfo.recordHeroInfo.HeroFormulaInfo.AttackDefensivePowerPerLevel * (float)transcendAddLevel * (float)playHeroInfo.transcendStatusRate);
        m_attackDefensivePower.value = valueAttackDefensivePower +
            Mathf.RoundToInt((valueAttackDefensivePower * (
                                formulaValueRune.allDefensivePowerRate + formulaValueRune.attackDefensivePowerRate +
                                formula.formulaValue.allDefensivePowerRate + formula.formulaValue.attackDefensivePowerRate + upgradeRate
                                + formulaEventValue.allDefensivePowerRate + formulaEventValue.attackDefensivePowerRate
                                + formulaExtensionValue.allDefensivePowerRate + formulaExtensionValue.attackDefensivePowerRate + formulaEssenceStampValue.attackDefensivePowerRate
                            ))) +
                       formulaValueRune.allDefensivePowerAdd + formulaValueRune.attackDefensivePowerAdd +
                       formula.formulaValue.allDefensivePowerAdd + formula.formulaValue.attackDefensivePowerAdd +
                       formulaEventValue.allDefensivePowerAdd + formulaEventValue.attackDefensivePowerAdd +
                       formulaExtensionValue.allDefensivePowerAdd + formulaExtensionValue.attackDefensivePowerAdd;

    } 
    public virtual void Calculate_MagicDefensivePower()
    {
        // Same as physical defence, using the magic defensive fields.
        int valueMagicDefensivePower = playHeroInfo.recordHeroInfo.HeroFormulaInfo.MagicDefensivePower + Mathf.RoundToInt(playHeroInfo.recordHeroInfo.HeroFormulaInfo.MagicDefensivePowerPerLevel * (level - transcendAddLevel - 1));
        // 超越の追加ステータス
        valueMagicDefensivePower += Mathf.RoundToInt(playHeroInfo.recordHeroInfo.HeroFormulaInfo.MagicDefensivePowerPerLevel * (float)transcendAddLevel * (float)playHeroInfo.transcendStatusRate);
        m_magicDefensivePower.value = valueMagicDefensivePower +
            Mathf.RoundToInt((valueMagicDefensivePower * (
                                formulaValueRune.allDefensivePowerRate + formulaValueRune.magicDefensivePowerRate +
                                formula.formulaValue.allDefensivePowerRate + formula.formulaValue.magicDefensivePowerRate + upgradeRate 
                                + formulaEventValue.allDefensivePowerRate + formulaEventValue.magicDefensivePowerRate
                                + formulaExtensionValue.allDefensivePowerRate + formulaExtensionValue.magicDefensivePowerRate + formulaEssenceStampValue.magicDefensivePowerRate
                            ))) +
                       formulaValueRune.allDefensivePowerAdd + formulaValueRune.magicDefensivePowerAdd +
                       formula.formulaValue.allDefensivePowerAdd + formula.formulaValue.magicDefensivePowerAdd +
                       formulaEventValue.allDefensivePowerAdd + formulaEventValue.magicDefensivePowerAdd +
                       formulaExtensionValue.allDefensivePowerAdd + formulaExtensionValue.magicDefensivePowerAdd;

    }
    public virtual void Calcualte_AttackSpeed()
    {
        // Attack speed has no level growth, no flat add, and no upgrade or essence stamp rate;
        // base 1.0 with a rate sum of 0.2 gives 1.2.
        float valueAttackSpeed = playHeroInfo.recordHeroInfo.HeroFormulaInfo.AttackSpeed;
        m_attackSpeed.value = valueAttackSpeed + (valueAttackSpeed * (
                              formulaValueRune.attackSpeedRate + formula.formulaValue.attackSpeedRate
                              + formulaEventValue.attackSpeedRate + formulaExtensionValue.attackSpeedRate
                          ));
    }
    public virtual void Calculate_MoveSpeed()
    {
        // Move speed takes rate and flat bonuses from runes, formula, event and extension: base 5,
        // rate 0.1 and add 0.5 give 6.0.
        m_moveSpeed.value = playHeroInfo.recordHeroInfo.HeroFormulaInfo.MoveSpeed
                                + (playHeroInfo.recordHeroInfo.HeroFormulaInfo.MoveSpeed * (
                                formulaValueRune.moveSpeedRate + formula.formulaValue.moveSpeedRate
                                + formulaEventValue.moveSpeedRate + formulaExtensionValue.moveSpeedRate
                              ))
                                + formulaValueRune.moveSpeedAdd + formula.formulaValue.moveSpeedAdd +
                                formulaEventValue.moveSpeedAdd + formulaExtensionValue.moveSpeedAdd;

    }
    public virtual void Calculate_Critical()
    {
        // Critical is a plain sum; Build_StatusValueDesc shows it against this wrapper's max.
        m_critical.value = playHeroInfo.recordHeroInfo.HeroFormulaInfo.Critical + formulaValueRune.criticalAdd + formula.formulaValue.criticalAdd +
                           formulaEventValue.criticalAdd + formulaExtensionValue.criticalAdd;
    }
    public virtual void Calculate_CriticalAmpRate()
    {
        m_criticalAmpRate.value = playHeroInfo.recordHeroInfo.HeroFormulaInfo.CriticalAmpRate + formulaValueRune.criticalAmpRateAdd +
                                  formula.formulaValue.criticalAmpRateAdd +
                                  formulaEventValue.criticalAmpRateAdd + formulaExtensionValue.criticalAmpRateAdd;
    }
    public virtual void Calculate_HpRecoveryRatePerDamage()
    {
        m_hpRecoveryPerDamage.value = playHeroInfo.recordHeroInfo.HeroFormulaInfo.HpRecoveryRatePerDamage + formulaValueRune.hpRecoveryPerDamageRate +
                                      formula.formulaValue.hpRecoveryPerDamageRate +
                                      formulaEventValue.hpRecoveryPerDamageRate + formulaExtensionValue.hpRecoveryPerDamageRate;
    }
    public virtual void Calculate_DamageReflectionRate()
    {
        m_damageReflection.value = playHeroInfo.recordHeroInfo.HeroFormulaInfo.DamageReflectionRate + formulaValueRune.damageReflectionRate +
                                   formula.formulaValue.damageReflectionRate +
                                   formulaEventValue.damageReflectionRate + formulaExtensionValue.damageReflectionRate;
    }
    public virtual void Calculate_ReflectionDamageDecreaseRate()
    {
        // The class default written in InitializeFormulaStatus reaches this sum through
        // formula.formulaValue.
        m_reflectionDamageDecrease.value = playHeroInfo.recordHeroInfo.HeroFormulaInfo.ReflectionDamageDecreaseRate + formulaValueRune.reflectionDamageDecreaseRate +
                                   formula.formulaValue.reflectionDamageDecreaseRate +
                                   formulaEventValue.reflectionDamageDecreaseRate + formulaExtensionValue.reflectionDamageDecreaseRate;
    }
    public virtual void Calculate_SkillCoolTimeRate()
    {
        // Only runes and the shared formula affect the cooldown rate, and there is no base from
        // the hero record.
        m_skillCoolTimeRate.value = formulaValueRune.skillCoolTimeRate + formula.formulaValue.skillCoolTimeRate;
    }
    public virtual void Calculate_TypeSkillCast()
    {
        // Unlike the power stats, this grows with every level, transcended ones included: base 5
        // with 0.5 per level at level 11 gives 10.
        float valueTypeSkillCast = playHeroInfo.recordHeroInfo.HeroFormulaInfo.TypeSkillCast + (playHeroInfo.recordHeroInfo.HeroFormulaInfo.TypeSkillCastPerLevel * (level - 1));
        m_typeSkillCast.value = valueTypeSkillCast + formulaValueRune.typeSkillCastAdd + formula.formulaValue.typeSkillCastAdd +
                                   formulaEventValue.typeSkillCastAdd + formulaExtensionValue.typeSkillCastAdd;
    }
    public virtual void Calculate_ResistRate()
    {
        for (int i = 0; i < (int)Hero_Formula_Info.eType.Max; ++i)
        {
            float valueResistRate = playHeroInfo.recordHeroInfo.HeroFormulaInfo.recordHeroResistInfo.ResistInfoList[i].ResistRate;
            // Per-type adds come only from runes and the shared formula; event and extension
            // bonuses count only through the all-type add.
            float valueAddResistRate = valueResistRate
                                          + formulaValueRune.GetResistRateAdd((Hero_Formula_Info.eType)i) + formula.formulaValue.GetResistRateAdd((Hero_Formula_Info.eType)i)
                                          + formulaValueRune.allResistRateAdd + formula.formulaValue.allResistRateAdd
                                          + formulaEventValue.allResistRateAdd + formulaExtensionValue.allResistRateAdd;
            // Each type is capped by the record's MaxResistRate: 0.2 + 0.1 + 0.05 = 0.35 against a
            // cap of 0.3 stores 0.3.
            valueAddResistRate = Mathf.Min(valueAddResistRate, playHeroInfo.recordHeroInfo.HeroFormulaInfo.recordHeroResistInfo.ResistInfoList[i].MaxResistRate);
            m_arrayResistRate[i].value = valueAddResistRate;
        }
    }
    public virtual void Calculate_TypeSkillBlock()
    {
        for (int i = 0; i < (int)Hero_Formula_Info.eType.Max; ++i)
        {
            float valueSkillBlock = playHeroInfo.recordHeroInfo.HeroFormulaInfo.recordHeroResistInfo.ResistInfoList[i].TypeSkillBlock;
            // Follows the same source pattern as resistance, but with no per-type cap in this
            // method.
            m_arrayTypeSkillBlock[i].value = valueSkillBlock + formulaValueRune.allTypeSkillBlockAdd + formula.formulaValue.allTypeSkillBlockAdd
                                + formulaEventValue.allTypeSkillBlockAdd + formulaExtensionValue.allTypeSkillBlockAdd
                                + formulaValueRune.GetTypeSkillBlockAdd((Hero_Formula_Info.eType)i) + formula.formulaValue.GetTypeSkillBlockAdd((Hero_Formula_Info.eType)i);
        }
    }
    /// <summary>
    /// ルーンをセットします。
    /// </summary>
    public Rune_Slot.eResult SetRune(int i_iSlotIndex, int i_iRuneIndex)
    {
        // Keys outside 0 to 11 return invalidSlot before any rune object is created.
        if (!m_dictionaryRuneSlot.ContainsKey(i_iSlotIndex))
            return Rune_Slot.eResult.invalidSlot;

        Formula_Rune pb_FormulaRune = new Formula_Rune(this, i_iRuneIndex);
        // The slot's result is passed back whether it succeeded or not; InitializeFormulaStatus
        // logs any result other than success.
        return m_dictionaryRuneSlot[i_iSlotIndex].SetRune(pb_FormulaRune);
    }
    /// <summary>
    /// 友達召喚時間更新
    /// </summary>
    public virtual void Calculate_FriendTime()
    {
        // Starts from a fixed 30 and adds the rune and formula bonuses.
        m_friendTime.value = 30.0f + formulaValueRune.friendTime + formula.formulaValue.friendTime;
    }
    /// <summary>
    /// EXPボーナス補正
    /// </summary>
    public virtual void Calculate_ExpBonus()
    {
        // The exp setter multiplies gains by this sum directly, so 0.2 here means 20 percent more
        // experience.
        m_expBonusRate.value = formulaValueRune.expBonusRate + formula.formulaValue.expBonusRate +
                               formulaEventValue.expBonusRate + formulaExtensionValue.expBonusRate;
    }
    /// <summary>
    /// ゴールドボーナス補正
    /// </summary>
    public virtual void Calculate_GoldBonus()
    {
        m_goldBonusRate.value = formulaValueRune.goldBonusRate + formula.formulaValue.goldBonusRate +
                                formulaEventValue.goldBonusRate + formulaExtensionValue.goldBonusRate;
    }
    /// <summary>
    /// 名声補正
    /// </summary>
    public virtual void Calculate_HonorBonus()
    {
        m_honorBonusRate.value = formulaValueRune.honorBonusRate + formula.formulaValue.honorBonusRate +
                                 formulaEventValue.honorBonusRate + formulaExtensionValue.honorBonusRate;
    }
    /// <summary>
    /// エナジー回復補正
    /// </summary>
    public virtual void Calculate_MpRecoveryRate()
    {
        // Only the shared formula sets this, replacing the 1.0 constructor value on the first
        // Refresh.
        m_mpRecoveryRate.value = formula.formulaValue.mpRecoveryRate;
    }
    /// <summary>
    /// 回復魔法UP量
    /// </summary>
    public virtual void Calculate_HealingPowerRate()
    {
        // The event bonus is not included; Build_StatusValueDesc shows this value minus 1.0.
        m_healingPowerRate.value = formula.formulaValue.healingPowerRate + formulaExtensionValue.healingPowerRate+formulaValueRune.healingPowerRate;
    }
    /// <summary>
    /// ステータスの差分を構築する。外部参照インターフェイス。
    /// </summary>
    public SortedDictionary<Formula.eValue, Formula_Status.StatusValueDesc> Build_StatusValueDesc()
    {
        // Keys are sorted by enum value, so callers iterating the table get the stats in enum
        // order.
        SortedDictionary<Formula.eValue, Formula_Status.StatusValueDesc> valueDescTable = new SortedDictionary<Formula.eValue, Formula_Status.StatusValueDesc>();
        
        SortedDictionary<Formula.eValue, Formula_Value.ValueDesc> valueDescTableRune = formulaValueRune.Build_ValueDesc();
        SortedDictionary<Formula.eValue, Formula_Value.ValueDesc> valueDescTableEssenceStemp = formulaEssenceStampValue.Build_ValueDesc();
        // For HP and the four powers, an essence stamp rate marks the row with code 2 (red) and
        // takes precedence over any rune bonus, which gives code 1 (green); with neither, the code
        // is 0.
        if (valueDescTableEssenceStemp.ContainsKey(Formula.eValue.maxhp_rate))
            valueDescTable.Add(Formula.eValue.hp, new StatusValueDesc(Formula.eValue.hp, maxHp, 0, 2));
        else if (valueDescTableRune.ContainsKey(Formula.eValue.maxhp_add) || valueDescTableRune.ContainsKey(Formula.eValue.maxhp_rate))
            valueDescTable.Add(Formula.eValue.hp, new StatusValueDesc(Formula.eValue.hp, maxHp, 0, 1));
        else
            valueDescTable.Add(Formula.eValue.hp, new StatusValueDesc(Formula.eValue.hp, maxHp, 0, 0));

        if (valueDescTableEssenceStemp.ContainsKey(Formula.eValue.attackpower_rate))
            valueDescTable.Add(Formula.eValue.attackpower, new StatusValueDesc(Formula.eValue.attackpower, attackPower, 0, 2));
        else if (valueDescTableRune.ContainsKey(Formula.eValue.attackpower_add) || valueDescTableRune.ContainsKey(Formula.eValue.attackpower_rate) ||
            valueDescTableRune.ContainsKey(Formula.eValue.allpower_add) || valueDescTableRune.ContainsKey(Formula.eValue.allpower_rate))
            valueDescTable.Add(Formula.eValue.attackpower, new StatusValueDesc(Formula.eValue.attackpower, attackPower, 0, 1));
        else
            valueDescTable.Add(Formula.eValue.attackpower, new StatusValueDesc(Formula.eValue.attackpower, attackPower, 0, 0));

        if (valueDescTableEssenceStemp.ContainsKey(Formula.eValue.magicpower_rate))
            valueDescTable.Add(Formula.eValue.magicpower, new StatusValueDesc(Formula.eValue.magicpower, magicPower, 0, 2));
        else if (valueDescTableRune.ContainsKey(Formula.eValue.magicpower_add) || valueDescTableRune.ContainsKey(Formula.eValue.magicpower_rate) ||
            valueDescTableRune.ContainsKey(Formula.eValue.allpower_add) || valueDescTableRune.ContainsKey(Formula.eValue.allpower_rate))
            valueDescTable.Add(Formula.eValue.magicpower, new StatusValueDesc(Formula.eValue.magicpower, magicPower, 0, 1));
        else
            valueDescTable.Add(Formula.eValue.magicpower, new StatusValueDesc(Formula.eValue.magicpower, magicPower, 0, 0));

        if (valueDescTableEssenceStemp.ContainsKey(Formula.eValue.attackdefensivepower_rate))
            valueDescTable.Add(Formula.eValue.attackdefensivepower, new StatusValueDesc(Formula.eValue.attackdefensivepower, attackDefensivePower, 0, 2));
        else if (valueDescTableRune.ContainsKey(Formula.eValue.attackdefensivepower_add) || valueDescTableRune.ContainsKey(Formula.eValue.attackdefensivepower_rate) ||
          valueDescTableRune.ContainsKey(Formula.eValue.alldefensivepower_add) || valueDescTableRune.ContainsKey(Formula.eValue.alldefensivepower_rate))
            valueDescTable.Add(Formula.eValue.attackdefensivepower, new StatusValueDesc(Formula.eValue.attackdefensivepower, attackDefensivePower, 0, 1));
        else
            valueDescTable.Add(Formula.eValue.attackdefensivepower, new StatusValueDesc(Formula.eValue.attackdefensivepower, attackDefensivePower, 0, 0));

        if (valueDescTableEssenceStemp.ContainsKey(Formula.eValue.magicdefensivepower_rate))
            valueDescTable.Add(Formula.eValue.magicdefensivepower, new StatusValueDesc(Formula.eValue.magicdefensivepower, magicDefensivePower, 0, 2));
        else if (valueDescTableRune.ContainsKey(Formula.eValue.magicdefensivepower_add) || valueDescTableRune.ContainsKey(Formula.eValue.magicdefensivepower_rate) ||
          valueDescTableRune.ContainsKey(Formula.eValue.alldefensivepower_add) || valueDescTableRune.ContainsKey(Formula.eValue.alldefensivepower_rate))
            valueDescTable.Add(Formula.eValue.magicdefensivepower, new StatusValueDesc(Formula.eValue.magicdefensivepower, magicDefensivePower, 0, 1));
        else
            valueDescTable.Add(Formula.eValue.magicdefensivepower, new StatusValueDesc(Formula.eValue.magicdefensivepower, magicDefensivePower, 0, 0));

        // Attack speed is shown as the gain over the record's base speed: 1.2 against a base of
        // 1.0 shows 0.2.
        if (valueDescTableRune.ContainsKey(Formula.eValue.attackspeed_rate))
            valueDescTable.Add(Formula.eValue.attackspeed_rate, new StatusValueDesc(Formula.eValue.attackspeed_rate, attackSpeed - playHeroInfo.recordHeroInfo.HeroFormulaInfo.AttackSpeed, 0, 1));
        else
            valueDescTable.Add(Formula.eValue.attackspeed_rate, new StatusValueDesc(Formula.eValue.attackspeed_rate, attackSpeed - playHeroInfo.recordHeroInfo.HeroFormulaInfo.AttackSpeed, 0, 0));

        if (valueDescTableRune.ContainsKey(Formula.eValue.movespeed_add) || valueDescTableRune.ContainsKey(Formula.eValue.movespeed_rate))
            valueDescTable.Add(Formula.eValue.movespeed, new StatusValueDesc(Formula.eValue.movespeed, moveSpeed, 0, 1));
        else
            valueDescTable.Add(Formula.eValue.movespeed, new StatusValueDesc(Formula.eValue.movespeed, moveSpeed, 0, 0));

        // Critical and type skill cast pass their wrapper's max unscaled, while the rate stats
        // below multiply the max by 100.
        if (valueDescTableRune.ContainsKey(Formula.eValue.critical_add))
            valueDescTable.Add(Formula.eValue.critical_add, new StatusValueDesc(Formula.eValue.critical_add, critical, m_critical.max, 1));
        else
            valueDescTable.Add(Formula.eValue.critical_add, new StatusValueDesc(Formula.eValue.critical_add, critical, m_critical.max, 0));

        if (valueDescTableRune.ContainsKey(Formula.eValue.criticalamprate_add))
            valueDescTable.Add(Formula.eValue.criticalamprate_add, new StatusValueDesc(Formula.eValue.criticalamprate_add, criticalAmpRate, 0, 1));
        else
            valueDescTable.Add(Formula.eValue.criticalamprate_add, new StatusValueDesc(Formula.eValue.criticalamprate_add, criticalAmpRate, 0, 0));

        // Rate caps are multiplied by 100 so that the percent pattern in StatusValueDesc prints
        // 0.8 as 80.
        if (valueDescTableRune.ContainsKey(Formula.eValue.hprecoveryperdamage_rate))
            valueDescTable.Add(Formula.eValue.hprecoveryperdamage_rate, new StatusValueDesc(Formula.eValue.hprecoveryperdamage_rate, hpRecoveryPerDamage, m_hpRecoveryPerDamage.max * 100.0f, 1));
        else
            valueDescTable.Add(Formula.eValue.hprecoveryperdamage_rate, new StatusValueDesc(Formula.eValue.hprecoveryperdamage_rate, hpRecoveryPerDamage, m_hpRecoveryPerDamage.max * 100.0f, 0));

        if (valueDescTableRune.ContainsKey(Formula.eValue.damagereflection_rate))
            valueDescTable.Add(Formula.eValue.damagereflection_rate, new StatusValueDesc(Formula.eValue.damagereflection_rate, damageReflection, m_damageReflection.max * 100.0f, 1));
        else
            valueDescTable.Add(Formula.eValue.damagereflection_rate, new StatusValueDesc(Formula.eValue.damagereflection_rate, damageReflection, m_damageReflection.max * 100.0f, 0));

        if (valueDescTableRune.ContainsKey(Formula.eValue.reflectiondamagedecrease_rate))
            valueDescTable.Add(Formula.eValue.reflectiondamagedecrease_rate, new StatusValueDesc(Formula.eValue.reflectiondamagedecrease_rate, reflectionDamageDecrease, m_reflectionDamageDecrease.max * 100.0f, 1));
        else
            valueDescTable.Add(Formula.eValue.reflectiondamagedecrease_rate, new StatusValueDesc(Formula.eValue.reflectiondamagedecrease_rate, reflectionDamageDecrease, m_reflectionDamageDecrease.max * 100.0f, 0));
        
        if (valueDescTableRune.ContainsKey(Formula.eValue.typeskillcast_add))
            valueDescTable.Add(Formula.eValue.typeskillcast_add, new StatusValueDesc(Formula.eValue.typeskillcast_add, typeSkillCast, m_typeSkillCast.max, 1));
        else
            valueDescTable.Add(Formula.eValue.typeskillcast_add, new StatusValueDesc(Formula.eValue.typeskillcast_add, typeSkillCast, m_typeSkillCast.max, 0));

        // An all-resistance rune also marks each of the four element rows. The cap comes from the
        // record's per-type MaxResistRate times 100.
        if (valueDescTableRune.ContainsKey(Formula.eValue.fireresistrate_add) || valueDescTableRune.ContainsKey(Formula.eValue.allresistrate_add))
            valueDescTable.Add(Formula.eValue.fireresistrate_add, new StatusValueDesc(Formula.eValue.fireresistrate_add, GetResistRate(Hero_Formula_Info.eType.Fire), playHeroInfo.recordHeroInfo.HeroFormulaInfo.recordHeroResistInfo.ResistInfoList[(int)Hero_Formula_Info.eType.Fire].MaxResistRate * 100.0f, 1));
        else
            valueDescTable.Add(Formula.eValue.fireresistrate_add, new StatusValueDesc(Formula.eValue.fireresistrate_add, GetResistRate(Hero_Formula_Info.eType.Fire), playHeroInfo.recordHeroInfo.HeroFormulaInfo.recordHeroResistInfo.ResistInfoList[(int)Hero_Formula_Info.eType.Fire].MaxResistRate * 100.0f, 0));

        if (valueDescTableRune.ContainsKey(Formula.eValue.iceresistrate_add) || valueDescTableRune.ContainsKey(Formula.eValue.allresistrate_add))
            valueDescTable.Add(Formula.eValue.iceresistrate_add, new StatusValueDesc(Formula.eValue.iceresistrate_add, GetResistRate(Hero_Formula_Info.eType.Ice), playHeroInfo.recordHeroInfo.HeroFormulaInfo.recordHeroResistInfo.ResistInfoList[(int)Hero_Formula_Info.eType.Ice].MaxResistRate * 100.0f, 1));
        else
            valueDescTable.Add(Formula.eValue.iceresistrate_add, new StatusValueDesc(Formula.eValue.iceresistrate_add, GetResistRate(Hero_Formula_Info.eType.Ice), playHeroInfo.recordHeroInfo.HeroFormulaInfo.recordHeroResistInfo.ResistInfoList[(int)Hero_Formula_Info.eType.Ice].MaxResistRate * 100.0f, 0));

        if (valueDescTableRune.ContainsKey(Formula.eValue.electricresistrate_add) || valueDescTableRune.ContainsKey(Formula.eValue.allresistrate_add))
            valueDescTable.Add(Formula.eValue.electricresistrate_add, new StatusValueDesc(Formula.eValue.electricresistrate_add, GetResistRate(Hero_Formula_Info.eType.Electric), playHeroInfo.recordHeroInfo.HeroFormulaInfo.recordHeroResistInfo.ResistInfoList[(int)Hero_Formula_Info.eType.Electric].MaxResistRate * 100.0f, 1));
        else
            valueDescTable.Add(Formula.eValue.electricresistrate_add, new StatusValueDesc(Formula.eValue.electricresistrate_add, GetResistRate(Hero_Formula_Info.eType.Electric), playHeroInfo.recordHeroInfo.HeroFormulaInfo.recordHeroResistInfo.ResistInfoList[(int)Hero_Formula_Info.eType.Electric].MaxResistRate * 100.0f, 0));

        if (valueDescTableRune.ContainsKey(Formula.eValue.earthresistrate_add) || valueDescTableRune.ContainsKey(Formula.eValue.allresistrate_add))
            valueDescTable.Add(Formula.eValue.earthresistrate_add, new StatusValueDesc(Formula.eValue.earthresistrate_add, GetResistRate(Hero_Formula_Info.eType.Earth), playHeroInfo.recordHeroInfo.HeroFormulaInfo.recordHeroResistInfo.ResistInfoList[(int)Hero_Formula_Info.eType.Earth].MaxResistRate * 100.0f, 1));
        else
            valueDescTable.Add(Formula.eValue.earthresistrate_add, new StatusValueDesc(Formula.eValue.earthresistrate_add, GetResistRate(Hero_Formula_Info.eType.Earth), playHeroInfo.recordHeroInfo.HeroFormulaInfo.recordHeroResistInfo.ResistInfoList[(int)Hero_Formula_Info.eType.Earth].MaxResistRate * 100.0f, 0));
        
        // The displayed cap is the magnitude of the wrapper's lower bound times 100.
        if (valueDescTableRune.ContainsKey(Formula.eValue.skillcooltime_rate))
            valueDescTable.Add(Formula.eValue.skillcooltime_rate, new StatusValueDesc(Formula.eValue.skillcooltime_rate, skillCoolTimeRate, Mathf.Abs(m_skillCoolTimeRate.min) * 100.0f, 1));
        else
            valueDescTable.Add(Formula.eValue.skillcooltime_rate, new StatusValueDesc(Formula.eValue.skillcooltime_rate, skillCoolTimeRate, Mathf.Abs(m_skillCoolTimeRate.min) * 100.0f, 0));

        // Healing power is shown as the amount over 1.0: 1.3 shows 0.3.
        if (valueDescTableRune.ContainsKey(Formula.eValue.healing_power_rate))
            valueDescTable.Add(Formula.eValue.healing_power_rate, new StatusValueDesc(Formula.eValue.healing_power_rate, healingPowerRate - 1.0f, m_healingPowerRate.max, 1));
        else
            valueDescTable.Add(Formula.eValue.healing_power_rate, new StatusValueDesc(Formula.eValue.healing_power_rate, healingPowerRate - 1.0f, m_healingPowerRate.max, 0));

        // A new table is built on every call, so changes a caller makes to it do not touch this
        // status.
        return valueDescTable;
    }

    #endregion

}
