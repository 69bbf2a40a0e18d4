//==============================================================
// 수식.
//==============================================================
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

// 아바타에 대한 데이터 핸들링.
// Player, Enemy 에 따라서 가져와야할 데이터가 다르기 때문에, Avatar 와는 별도로 
// 수식에 대한 데이터를 뽑는다.
public class Formula
{
	/// <summary>
	/// Stat keys that effect data reads and writes. Numbering starts at 1, so the default value 0
	/// matches no member. Many stats come in a base, an _add and a _rate form that share one
	/// display name in GetFormulaValueName. A value that a text builder below has no case for falls
	/// to that builder's fallback string.
	/// </summary>
	public enum eValue : int
	{
		srcvalue = 1,				// caster 이펙트에 설명된 SrcValue.
		hp,							// 체력감소. (즉시발동). (기본값 도트일때는 초당 데미지) (체력가산.)
		maxhp,						// 최대체력 비율.
		maxhp_add,					// 최대체력 가산.
		maxhp_rate,					// 최대체력 비율.
		attackpower,				// 물리공격력. (도트값)
		attackpower_add,			// 물리공격력 가산.
		attackpower_rate,			// 물리공격력 비율.
        allpower_add,               // 전체 물리 가산
        allpower_rate,              // 전체 물리 비율
        magicpower,					// 마법공격력.
		magicpower_add,				// 마법공격력 가산.
		magicpower_rate,			// 마법공격력 비율.
		hp_attackdefensivepower,	// 체력대비 물리공격방어력.
		attackdefensivepower,		// 물리공격방어력. (도트값)
		attackdefensivepower_add,	// 물리공격방어력 가산.
		attackdefensivepower_rate,	// 물리공격방어력 비율.
		hp_magicdefensivepower,		// 체력대비 마법공격방어력.
		magicdefensivepower,		// 마법공격방어력. (도트값)
		magicdefensivepower_add,	// 마법공격방어력 가산.
		magicdefensivepower_rate,	// 마법공격방어력 비율.
		alldefensivepower_add,		// 전체공격방어력 가산.
		alldefensivepower_rate,		// 전체공격방어력 비율.
		movespeed,					// 이동속도. (즉시발동)
		movespeed_add,				// 이동속도 증감.
		movespeed_rate,				// 이동속도 비율.
		attackspeed_rate,			// 공격속도 비율.
		hp_recoveryPerDamage,		// 데미지에 따른 체력흡수. (즉시발동)
		hprecoveryperdamage_rate,	// 데미지에 따른 체력흡수 비율.
		hp_damagereflection,		// 데미지 반사 (수치만큼 되돌린다)
		damagereflection_rate,		// 데미지 반사 (비율)
		reflectiondamagedecrease_rate, // 되돌린 데미지 감소
		critical_add,				// 치명타 확률 증감.
		criticalamprate_add,		// 치명타 데미지 증감.
		skillcooltime_rate,			// 스킬 쿨타임 증감. (즉시발동)
		typeskillcast_add,			// (기본스킬 외에) 스킬 캐스팅 확률.
		fireresistrate_add,			// 불에 대한 저항력.
		iceresistrate_add,			// 얼음에 대한 저항력.
		electricresistrate_add,		// 전기에 대한 저항력.
		earthresistrate_add,		// 자연(대지)에 대한 저항력.
		allresistrate_add,			// 전체 저항력.
		firetypeskillblock_add,		// 불 타입 스킬 금지.
		icetypeskillblock_add,		// 얼음 타입 스킬 금지.
		electrictypeskillblock_add,	// 전기 타입 스킬 금지.
		earthtypeskillblock_add,	// 자연(대지) 타입 스킬 금지.
		alltypeskillblock_add,		// 전체 타입 스킬 금지.
		expbonus,					// 경험치 추가(즉시발동)
		expbonus_rate,				// 경험치 추가 비율.
		/// <summary>
		/// Spelled as it stands. GetFormulaValueName matches it together with goldbonus_rate.
		/// GetSkillEffectHUD, GetSkillEffectDesc and GetFormulaValue have no case for it, so they
		/// return their fallback text.
		/// </summary>
		glodbonus,					// 골드 추가(즉시발동)
		goldbonus_rate,				// 골드 추가 비율.
		friendtime,					// 우정 시간.
		mprecovery_rate,			// 마나 회복 비율.
		honorbonus_rate,			// 명예 획득 비율
        /// <summary>
        /// A new member added after this one needs cases in GetFormulaValueName, GetSkillEffectHUD,
        /// GetSkillEffectDesc and GetFormulaValue. Otherwise each of them returns a fallback string
        /// holding the enum name.
        /// </summary>
        healing_power_rate,			// 치유력 비율
	}

	// 히어로별 상태.
	protected Dictionary<Play_Hero_Info, Formula_Status> m_dictionaryStatus = new Dictionary<Play_Hero_Info, Formula_Status>();

	// 기본 능력치.
	protected ClampSecureFloat m_gold = new ClampSecureFloat(0.0f, 0.0f, 1000000.0f);
	/// <summary>
	/// Honor is stored like gold, with 0 and 1,000,000 as its limits. The honor setter scales each
	/// change by the current hero's honorBonus before storing it.
	/// </summary>
	protected ClampSecureFloat m_honor = new ClampSecureFloat(0.0f, 0.0f, 1000000.0f);
	/// <summary>
	/// Mana is one pool for the whole Formula, not one per Formula_Status. It starts at 100 with 0
	/// and 100 as its limits. Calcualte_MaxMp may raise the upper limit through maxMp, and the
	/// constructors then refill mp to it.
	/// </summary>
	protected ClampSecureFloat m_mp = new ClampSecureFloat(100.0f, 0.0f, 100.0f);

	// 죽인 후 바로 죽였을 때. (콤보 카운트)
	protected GameKernel.SecureFloat m_noKillTime = new GameKernel.SecureFloat(0.0f);
	/// <summary>
	/// Length of the kill streak window in seconds. UpdateKillCount ends a streak once
	/// m_noKillTime, the time since the last kill, reaches this value.
	/// </summary>
	protected GameKernel.SecureFloat m_clearKillTime = new GameKernel.SecureFloat(2.0f);
	/// <summary>
	/// Experience summed over the kills of the current streak. AddKillCount adds to it, and
	/// UpdateKillCount uses it to size the streak bonus and then resets it to 0.
	/// </summary>
	protected ClampSecureInt m_killExp = new ClampSecureInt(0, 0, 10000000);
	/// <summary>
	/// Highest killCount seen in any streak. It is kept by AddKillCount and is not reset when a
	/// streak ends.
	/// </summary>
	protected ClampSecureInt m_maxKilCount = new ClampSecureInt(0, 0, 1000);
	/// <summary>
	/// Kills in the current streak. AddKillCount increments it, and UpdateKillCount resets it after
	/// two seconds without a kill.
	/// </summary>
	protected ClampSecureInt m_killCount = new ClampSecureInt(0, 0, 1000);


	// 경험치 관련.
	protected ClampSecureInt m_totalTakeExp = new ClampSecureInt(0, 0, 10000000);
	/// <summary>
	/// Running sum of streak bonus experience, with the current hero's expBonus included. It is
	/// added to in UpdateKillCount and never reset in this class.
	/// </summary>
	protected ClampSecureInt m_totalBounsExpByKill = new ClampSecureInt(0, 0, 100000);

	// 이펙트 저장소.
	protected List<Formula_Effect> m_listFormulaEffect = new List<Formula_Effect>();

	// 침묵 상태 카운트.
	public ClampSecureInt cc_silence = new ClampSecureInt(0, 0, 10000);

	protected List<Formula_Status> statusDatas = new List<Formula_Status>(8);

	/// <summary>
	/// Static value of 20 built through the SecureFloat explicit cast, shared by every Formula
	/// instance.
	/// </summary>
	public static GameKernel.SecureFloat TagMp = (GameKernel.SecureFloat)20f;

	// 기본 데미지 처리 스킬 인덱스.
	public static int DefaultDamageDeadSkillIndex = 400000001;

	//----------[Static]----------
	public static bool pauseFormula
	{
		// True only while a Level instance exists and the level has ended or is paused, or while
		// AvatarManager reports a pause. With no Level instance it returns false without reading
		// AvatarManager. Update returns at once while this is true, so effects, kill streak timers
		// and statuses are all frozen.
		get
		{
			if (null == Level.instance)
			{
				return false;
			}
			else if (Level.instance.state == Level.eState.EndLevel || Level.instance.state == Level.eState.PauseLevel || AvatarManager.instance.pause)
			{
				return true;
			}
			
			return false;
		}
	}

	/// <summary>
	/// Rolls a float in 0 to 100 and succeeds when percent is at least the roll. For example, 30
	/// passes on about 30 percent of calls, 100 or more always passes, and a negative percent never
	/// does.
	/// </summary>
	public static bool CheckDice100(float percent)
	{
		return percent >= Random.Range(0.00f, 100.00f);
	}
	//----------[Static]----------

	// 주인.
	public Avatar avatar { get; protected set; }
	// 현재 조작하고 있는 상태.
	public Formula_Status currentStatus { get; protected set; }

	/// <summary>
	/// Builds one Formula_Status per hero and makes the first hero in the array the current one. On
	/// a null avatar or a null array it returns at once, leaving avatar, currentStatus and
	/// formulaValue unset. An empty array throws at the index-0 lookup, and a duplicate
	/// Play_Hero_Info throws from Dictionary.Add.
	/// </summary>
	public Formula(Avatar i_avatar, Play_Hero_Info[] i_playHeroInfos)
	{
		if (null == i_avatar)
		{
			return;
		}
		else if (null == i_playHeroInfos)
		{
			return;
		}

		// Clears the once-only death guard, so OnDead and the death branch in Update can run for
		// this new Formula.
		isFirstDeadProcess = false;

		m_dictionaryStatus.Clear();
		m_listFormulaEffect.Clear();

		// formulaValue is created before the avatar is assigned and before any Formula_Status is
		// constructed with this Formula.
		formulaValue = new Formula_Value(this, true);

		avatar = i_avatar;

		for (int i = 0; i < i_playHeroInfos.Length; i++)
		{
			m_dictionaryStatus.Add(i_playHeroInfos[i], new Formula_Status(this, i_playHeroInfos[i]));
		}

		// The first entry of the array, not the first in dictionary order, becomes the hero being
		// controlled.
		currentStatus = m_dictionaryStatus[i_playHeroInfos[0]];

		// Each status is initialized only after all heroes are in the dictionary and currentStatus
		// is set, so initialization runs with the full set of statuses and the current hero
		// already known.
		var iter = m_dictionaryStatus.GetEnumerator();
		while (iter.MoveNext())
		{
			iter.Current.Value.InitializeFormulaStatus();
		}

		// Sets the upper mana limit only for a player avatar. Other avatars keep the limit of 100
		// from m_mp.
		Calcualte_MaxMp();

		// Starts with full mana at whatever maxMp the previous step left.
		mp = maxMp;
	}

	/// <summary>
	/// Single-hero form of the constructor. It follows the same steps, returns early on null, and
	/// never assigns avatar, so avatar stays null here.
	/// </summary>
	public Formula(Play_Hero_Info i_playHeroInfo)
	{
		if (null == i_playHeroInfo)
		{
			return;
		}

		isFirstDeadProcess = false;

		m_dictionaryStatus.Clear();
		m_listFormulaEffect.Clear();

		formulaValue = new Formula_Value(this, true);

		m_dictionaryStatus.Add(i_playHeroInfo, new Formula_Status(this, i_playHeroInfo));

		currentStatus = m_dictionaryStatus[i_playHeroInfo];

		var iter = m_dictionaryStatus.GetEnumerator();
		while (iter.MoveNext())
		{
			iter.Current.Value.InitializeFormulaStatus();
		}

		Calcualte_MaxMp();

		mp = maxMp;
	}

	/// <summary>
	/// Appends every hero status to the caller's list in dictionary enumeration order. The list is
	/// not cleared first, so repeated calls on the same list add duplicates.
	/// </summary>
	public void GetFormulaStatuses(List<Formula_Status> statusList)
	{
		var iter = m_dictionaryStatus.GetEnumerator();
		while (iter.MoveNext())
		{
			statusList.Add(iter.Current.Value);
		}
	}

	/// <summary>
	/// Returns a fresh struct enumerator on each get. Changing the status dictionary while it is in
	/// use makes MoveNext throw InvalidOperationException.
	/// </summary>
	public Dictionary<Play_Hero_Info, Formula_Status>.Enumerator statusEnumerator
	{
		get
		{
			return m_dictionaryStatus.GetEnumerator();
		}
	}

	/// <summary>
	/// Lazy iterator over the statuses. It walks the live dictionary, so adding or removing heroes
	/// during a foreach throws InvalidOperationException.
	/// </summary>
	public IEnumerable<Formula_Status> statuses
	{
		get
		{
			var enumerator = m_dictionaryStatus.GetEnumerator();
			while (enumerator.MoveNext())
			{
				yield return enumerator.Current.Value;
			}
		}
	}

	/// <summary>
	/// Allocates and fills a new list on every access. It is a snapshot, so later changes to the
	/// dictionary do not reach it.
	/// </summary>
	public List<Formula_Status> statusList
	{
		get
		{
			List<Formula_Status> result = new List<Formula_Status>();

			var iter = m_dictionaryStatus.GetEnumerator();
			while (iter.MoveNext())
			{
				result.Add(iter.Current.Value);
			}

			return result;
		}
	}

	public Formula_Value formulaValue { get; protected set; }

	// 골드.
	public float gold
	{
		get
		{
			return this.m_gold.value;
		}
		set
		{
			// The bonus applies to the change, not the total. For example, with gold at 100, a set
			// to 150 and goldBonus 0.2, _add is 50 and 160 is stored. A decrease is scaled too: a
			// set to 50 stores 40.
			float _add = value - this.m_gold.value;
			if (null != currentStatus)
			{
				// Without a current hero, as after an early return from a constructor, the value
				// is stored with no bonus.
				value += _add * currentStatus.goldBonus;
			}

			this.m_gold.value = value;
		}
	}

	// 명예.
	public float honor
	{
		get
		{
			return this.m_honor.value;
		}
		set
		{
			// Works like the gold setter. With honor at 10, a set to 30 and honorBonus 0.5, 40 is
			// stored.
			float _add = value - this.m_honor.value;
			if(null != currentStatus)
			{
				value += _add * currentStatus.honorBonus;
			}
			
			this.m_honor.value = value;
		}
	}

	// 마나.
	public float mp
	{
		get
		{
			return this.m_mp.value;
		}
		set
		{
			// Stores the value with no bonus. Callers such as OnDamage and OnHitAvatar add
			// recovery through mp +=.
			this.m_mp.value = value;
		}
	}

	// 최대마나.
	public float maxMp
	{
		get
		{
			// The maximum is the upper limit held inside m_mp, not a separate field, so changing
			// it changes the bound the mp value is kept within.
			return this.m_mp.max;
		}
		set
		{
			// Written by Calcualte_MaxMp. HealMpMax and the constructors copy this value into mp.
			this.m_mp.max = value;
		}
	}

	// 킬경험치.
	public int killExp
	{
		get
		{
			return this.m_killExp.value;
		}
		// The setter is protected, so only this class and its subclasses change the streak,
		// through AddKillCount and UpdateKillCount.
		protected set
		{
			this.m_killExp.value = value;
		}
	}

	// 최대킬횟수.
	public int maxKillCount
	{
		get
		{
			return this.m_maxKilCount.value;
		}
		protected set
		{
			this.m_maxKilCount.value = value;
		}
	}

	// 킬횟수 카운트.
	public int killCount
	{
		get
		{
			return this.m_killCount.value;
		}
		protected set
		{
			this.m_killCount.value = value;
		}
	}

	// 팀이 가져간 총 경험치.
	public int totalTakeExp
	{
		get
		{
			return this.m_totalTakeExp.value;
		}
		protected set
		{
			this.m_totalTakeExp.value = value;
		}
	}

	// 킬수에 따른 보너스 경험치 합.
	public int totalBonusExpByKill
	{
		get
		{
			return this.m_totalBounsExpByKill.value;
		}
		protected set
		{
			this.m_totalBounsExpByKill.value = value;
		}
	}

	// 이펙트를 수집합니다.
	public virtual void GetUIFormulaEffectDatas(List<Formula_Effect> datas)
	{
		// Appends only the effects that Formula_Effect.IsUIFormulaEffect accepts, in list order.
		// The caller's list is not cleared first.
		if (null == m_listFormulaEffect)
		{
			return;
		}

		List<Formula_Effect>.Enumerator iter = m_listFormulaEffect.GetEnumerator();
		Formula_Effect fe = null;

		while (iter.MoveNext())
		{
			fe = iter.Current;

			if (Formula_Effect.IsUIFormulaEffect(fe))
			{
				datas.Add(fe);
			}
		}
	}

	// 활성화값.
	public virtual bool isDead
	{
		get
		{
			// Only the current hero counts. Other heroes may still be alive while this returns
			// true. currentStatus must be set, so a Formula whose constructor returned early
			// throws here.
			if (currentStatus.isAlive == false)
			{
				return true;
			}

			return false;
		}
	}

    /// <summary>
    /// Once-only death guard. OnDead sets it and returns early while it is set, and Update skips
    /// its OnDead call while it is set. The constructors reset it to false.
    /// </summary>
    public bool isFirstDeadProcess { get; set;  }

	//---------------------------------[Global Function]---------------------------------
	// 수식의 이름.
	public static string GetFormulaValueName(Formula.eValue i_eValue)
    {
        // Maps each stat family to one localized name, so hp_attackdefensivepower,
        // attackdefensivepower, attackdefensivepower_add and attackdefensivepower_rate all read
        // the same. srcvalue has no case and reaches the fallback.
        switch (i_eValue)
        {
            case Formula.eValue.hp:
                return LocaleString.Find("Level.FormulaStatus.Hp");
            case Formula.eValue.maxhp:
            case Formula.eValue.maxhp_add:
            case Formula.eValue.maxhp_rate:
                return LocaleString.Find("Level.FormulaStatus.MaxHp");
            case Formula.eValue.attackpower:
            case Formula.eValue.attackpower_add:
            case Formula.eValue.attackpower_rate:
                return LocaleString.Find("Level.FormulaStatus.AttackPower");
            case Formula.eValue.allpower_add:
            case Formula.eValue.allpower_rate:
                return LocaleString.Find("Level.FormulaStatus.AllPower");
            case Formula.eValue.magicpower:
            case Formula.eValue.magicpower_add:
            case Formula.eValue.magicpower_rate:
                return LocaleString.Find("Level.FormulaStatus.MagicPower");
            case Formula.eValue.hp_attackdefensivepower:
            case Formula.eValue.attackdefensivepower:
            case Formula.eValue.attackdefensivepower_add:
            case Formula.eValue.attackdefensivepower_rate:
                return LocaleString.Find("Level.FormulaStatus.AttackDefensivePower");
            case Formula.eValue.hp_magicdefensivepower:
            case Formula.eValue.magicdefensivepower:
            case Formula.eValue.magicdefensivepower_add:
            case Formula.eValue.magicdefensivepower_rate:
                return LocaleString.Find("Level.FormulaStatus.MagicDefensivePower");
            case Formula.eValue.alldefensivepower_add:
            case Formula.eValue.alldefensivepower_rate:
                return LocaleString.Find("Level.FormulaStatus.AllDefensivePower");
            case Formula.eValue.movespeed:
            case Formula.eValue.movespeed_add:
            case Formula.eValue.movespeed_rate:
                return LocaleString.Find("Level.FormulaStatus.MoveSpeed");
            case Formula.eValue.attackspeed_rate:
                return LocaleString.Find("Level.FormulaStatus.AttackSpeed");
            case Formula.eValue.hp_recoveryPerDamage:
            case Formula.eValue.hprecoveryperdamage_rate:
                return LocaleString.Find("Level.FormulaStatus.HpRecoveryPerdDmage");
            case Formula.eValue.hp_damagereflection:
			case Formula.eValue.damagereflection_rate:
				return LocaleString.Find("Level.FormulaStatus.DamageReflection");
			case Formula.eValue.reflectiondamagedecrease_rate:
				return LocaleString.Find("Level.FormulaStatus.ReflectionDamageDecrease");
            case Formula.eValue.critical_add:
                return LocaleString.Find("Level.FormulaStatus.Critical");
            case Formula.eValue.criticalamprate_add:
                return LocaleString.Find("Level.FormulaStatus.CriticalAmp");
            case Formula.eValue.skillcooltime_rate:
                return LocaleString.Find("Level.FormulaStatus.SkillCoolTime");
            case Formula.eValue.typeskillcast_add:
                return LocaleString.Find("Level.FormulaStatus.TypeSkillCast");
            case Formula.eValue.fireresistrate_add:
                return LocaleString.Find("Level.FormulaStatus.FireResist");
            case Formula.eValue.iceresistrate_add:
                return LocaleString.Find("Level.FormulaStatus.IceResist");
            case Formula.eValue.electricresistrate_add:
                return LocaleString.Find("Level.FormulaStatus.ElectricResist");
            case Formula.eValue.earthresistrate_add:
                return LocaleString.Find("Level.FormulaStatus.EatrhResist");
            case Formula.eValue.allresistrate_add:
                return LocaleString.Find("Level.FormulaStatus.AllResist");
            case Formula.eValue.friendtime:
                return LocaleString.Find("Level.FormulaStatus.FriendTime");
            case Formula.eValue.firetypeskillblock_add:
                return LocaleString.Find("Level.FormulaStatus.FireTypeSkillBlock");
            case Formula.eValue.icetypeskillblock_add:
                return LocaleString.Find("Level.FormulaStatus.IceTypeSkillBlock");
            case Formula.eValue.electrictypeskillblock_add:
                return LocaleString.Find("Level.FormulaStatus.ElectricTypeSkillBlock");
            case Formula.eValue.earthtypeskillblock_add:
                return LocaleString.Find("Level.FormulaStatus.EarthTypeSkillBlock");
            case Formula.eValue.alltypeskillblock_add:
                return LocaleString.Find("Level.FormulaStatus.AllTypeSkillBlock");
            case Formula.eValue.expbonus:
            case Formula.eValue.expbonus_rate:
                return LocaleString.Find("Level.FormulaStatus.ExpBonus");
            case Formula.eValue.glodbonus:
            case Formula.eValue.goldbonus_rate:
                return LocaleString.Find("Level.FormulaStatus.GoldBonus");
            case Formula.eValue.mprecovery_rate:
                return LocaleString.Find("Level.FormulaStatus.ManaRecovery");
            case Formula.eValue.honorbonus_rate:
                return LocaleString.Find("Level.FormulaStatus.HonorBonus");
            case Formula.eValue.healing_power_rate:
                return LocaleString.Find("Level.FormulaStatus.HealingPower");
        }
        // Fallback for unmatched values. It returns the method name and the enum name rather than
        // a localized string.
        return "GetFormulaValueName - " + ((Formula.eValue)i_eValue).ToString();
	}

	// 수식에 대한 인게임 텍스트.
	public static string GetSkillEffectHUD(Formula.eValue i_eValue, float i_fValue)
	{
		// Short text for the in-game floating HUD. A value with no case here, such as srcvalue,
		// maxhp, the base attack, magic and defence powers, movespeed, expbonus or glodbonus,
		// returns the fallback string.
		string _hudText = string.Empty;
		switch (i_eValue)
		{
			case Formula.eValue.hp:
            case Formula.eValue.hp_attackdefensivepower:
            case Formula.eValue.hp_magicdefensivepower:
            case Formula.eValue.hp_recoveryPerDamage:
            case Formula.eValue.hp_damagereflection:
                // Truncates toward zero before taking the magnitude, so any value between -1 and 1
                // shows nothing. For example, -0.8 gives 0 and an empty string, while -12.7 gives
                // 12.
                if (Mathf.Abs((int)i_fValue) == 0)
                {
                    return string.Empty;
                }

                // Only the magnitude is shown, so the HUD text does not tell damage from healing.
                _hudText = Mathf.Abs((int)i_fValue).ToString();
            
                break;
            case Formula.eValue.maxhp_add:
            case Formula.eValue.maxhp_rate:
            case Formula.eValue.attackpower_add:
            case Formula.eValue.attackpower_rate:
            case Formula.eValue.allpower_add:
            case Formula.eValue.allpower_rate:
			case Formula.eValue.magicpower_add:
			case Formula.eValue.magicpower_rate:
			case Formula.eValue.attackdefensivepower_add:
			case Formula.eValue.attackdefensivepower_rate:
			case Formula.eValue.magicdefensivepower_add:
			case Formula.eValue.magicdefensivepower_rate:
			case Formula.eValue.alldefensivepower_add:
			case Formula.eValue.alldefensivepower_rate:
			case Formula.eValue.movespeed_add:
			case Formula.eValue.movespeed_rate:
			case Formula.eValue.attackspeed_rate:
            case Formula.eValue.hprecoveryperdamage_rate:
            case Formula.eValue.damagereflection_rate:
            case Formula.eValue.reflectiondamagedecrease_rate:
            case Formula.eValue.critical_add:
            case Formula.eValue.criticalamprate_add:
			case Formula.eValue.skillcooltime_rate:
			case Formula.eValue.typeskillcast_add:
			case Formula.eValue.fireresistrate_add:
			case Formula.eValue.iceresistrate_add:
			case Formula.eValue.electricresistrate_add:
			case Formula.eValue.earthresistrate_add:
			case Formula.eValue.allresistrate_add:
			case Formula.eValue.firetypeskillblock_add:
			case Formula.eValue.icetypeskillblock_add:
			case Formula.eValue.electrictypeskillblock_add:
			case Formula.eValue.earthtypeskillblock_add:
			case Formula.eValue.alltypeskillblock_add:
			case Formula.eValue.friendtime:
				// Only the direction is shown, not the amount. Zero counts as an increase.
				if (i_fValue >= 0.0f)
				{
					_hudText = GetFormulaValueName(i_eValue) + " " + LocaleString.Find("Level.FormulaStatus.Inc");
				}
				else
				{
					_hudText = GetFormulaValueName(i_eValue) + " " + LocaleString.Find("Level.FormulaStatus.Dec");
				}
				break;
			case Formula.eValue.expbonus_rate:
			case Formula.eValue.goldbonus_rate:
			case Formula.eValue.honorbonus_rate:
				{
					// Converts a fraction to a whole percent by truncation. For example, 0.25
					// gives 25 and 0.259 also gives 25, shown as the stat name followed by 25%.
					int rate = (int) (i_fValue * 100);
                    _hudText = GetFormulaValueName(i_eValue) + " " + rate.ToString() + "%";
				}
				break;
			case Formula.eValue.mprecovery_rate:
				{
					// Shows the resulting multiplier rather than the change. A value of 0.2
					// becomes 1.2 and is printed as about 120%, not 20%.
					float rate = (1.0f + i_fValue);
                    _hudText = GetFormulaValueName(i_eValue) + " " + (rate * 100.0f).ToString() + "%";
				}
				break;
            case Formula.eValue.healing_power_rate:
                {
                    float rate = (1.0f + i_fValue);
                    // Shows the magnitude rounded to one decimal. For example, -0.123 gives 12.3.
                    // rate is at least 1 exactly when the value is at least 0, which picks Inc
                    // over Dec.
                    float _convert = (float)System.Math.Round(System.Math.Abs(i_fValue) * 100.0f, 1);
					if (rate >= 1.0f)
					{
						_hudText = GetFormulaValueName(i_eValue) + " " + string.Format(LocaleString.Find("Level.FormulaStatus.ValuePercent"), _convert) + " " + LocaleString.Find("Level.FormulaStatus.Inc");
					}
					else
					{
						_hudText = GetFormulaValueName(i_eValue) + " " + string.Format(LocaleString.Find("Level.FormulaStatus.ValuePercent"), _convert) + " " + LocaleString.Find("Level.FormulaStatus.Dec");
					}
                }
                break;
           
            default:
			    // Unlisted stats return a fallback string that names this method and the enum
			    // value.
			    return "GetSkillEffectHUD - " + ((Formula.eValue)i_eValue).ToString();
		}

		return _hudText;
	}

	// 수식에 대한 스킬툴팁 설명 텍스트.
	public static string GetSkillEffectDesc(Formula.eValue i_eValue, float i_fValue)
	{
		// Longer tooltip text for skill effects. The sign picks increase or decrease wording, and
		// the magnitude is formatted by stat family. Values with no case, including srcvalue,
		// maxhp, the base attack, magic and defence powers, movespeed, hp_damagereflection,
		// expbonus, glodbonus and mprecovery_rate, return the fallback.
		float _value = 0.0f;
		string _skillToolTipDesc = string.Empty;
		switch (i_eValue)
		{
            case Formula.eValue.hp:
                _value = Mathf.Abs(i_fValue);

                // A value of zero or more reads as a heal and a negative value as true damage. In
                // both cases the magnitude is truncated, so -35.6 shows 35.
                if(i_fValue >= 0f)
                    _skillToolTipDesc = GetFormulaValueName(i_eValue) + LocaleString.Find("Level.FormulaStatus.Heal") + " " + string.Format(LocaleString.Find("Level.FormulaStatus.Value"), (int)_value); 
                else
		            _skillToolTipDesc = LocaleString.Find("Level.FormulaStatus.TrueDamage") + " " + string.Format(LocaleString.Find("Level.FormulaStatus.Value"), (int)_value);

                break;

            // Always labelled as damage whatever the sign, since only the magnitude is formatted.
            case Formula.eValue.hp_attackdefensivepower:
                _value = Mathf.Abs(i_fValue);
                _skillToolTipDesc = LocaleString.Find("Level.FormulaStatus.Damage") + " " + string.Format(LocaleString.Find("Level.FormulaStatus.Value"), (int)_value);
                break;

            case Formula.eValue.hp_magicdefensivepower:
                _value = Mathf.Abs(i_fValue);
                _skillToolTipDesc = LocaleString.Find("Level.FormulaStatus.MagicDamage") + " " + string.Format(LocaleString.Find("Level.FormulaStatus.Value"), (int)_value);
                break;

            case Formula.eValue.maxhp_add:
            case Formula.eValue.attackpower_add:
            case Formula.eValue.allpower_add:
			case Formula.eValue.magicpower_add:
			case Formula.eValue.attackdefensivepower_add:
			case Formula.eValue.magicdefensivepower_add:
			case Formula.eValue.alldefensivepower_add:
			case Formula.eValue.movespeed_add:
				// Flat additions show a truncated whole number. For example, -7.9 reads as a
				// decrease of 7.
				_value = Mathf.Abs(i_fValue);
				if (i_fValue >= 0.0f)
				{
					_skillToolTipDesc = GetFormulaValueName(i_eValue) + LocaleString.Find("Level.FormulaStatus.Inc") + string.Format(LocaleString.Find("Level.FormulaStatus.Value"), (int)_value);
				}
				else
				{
					_skillToolTipDesc = GetFormulaValueName(i_eValue) + LocaleString.Find("Level.FormulaStatus.Dec") + string.Format(LocaleString.Find("Level.FormulaStatus.Value"), (int)_value);
				}
				break;

            case Formula.eValue.maxhp_rate:
            case Formula.eValue.attackpower_rate:
            case Formula.eValue.allpower_rate:
            case Formula.eValue.magicpower_rate:
			case Formula.eValue.attackdefensivepower_rate:
			case Formula.eValue.magicdefensivepower_rate:
			case Formula.eValue.alldefensivepower_rate:
			case Formula.eValue.movespeed_rate:
			case Formula.eValue.attackspeed_rate:
            case Formula.eValue.hp_recoveryPerDamage:
            case Formula.eValue.hprecoveryperdamage_rate:
            case Formula.eValue.damagereflection_rate:
            case Formula.eValue.reflectiondamagedecrease_rate:
            case Formula.eValue.criticalamprate_add:
			case Formula.eValue.skillcooltime_rate:
			case Formula.eValue.fireresistrate_add:
			case Formula.eValue.iceresistrate_add:
			case Formula.eValue.electricresistrate_add:
			case Formula.eValue.earthresistrate_add:
			case Formula.eValue.allresistrate_add:
			case Formula.eValue.expbonus_rate:
			case Formula.eValue.goldbonus_rate:
			case Formula.eValue.honorbonus_rate:
				// Fractions are shown as percentages without truncation, so 0.3 reads as 30
				// percent. hp_recoveryPerDamage is formatted here as a fraction, while the HUD
				// text shows it as a whole number.
				_value = Mathf.Abs(i_fValue * 100.0f);
				if (i_fValue >= 0.0f)
				{
					_skillToolTipDesc = GetFormulaValueName(i_eValue) + LocaleString.Find("Level.FormulaStatus.Inc") + string.Format(LocaleString.Find("Level.FormulaStatus.ValuePercent"), _value);
				}
				else
				{
					_skillToolTipDesc = GetFormulaValueName(i_eValue) + LocaleString.Find("Level.FormulaStatus.Dec") + string.Format(LocaleString.Find("Level.FormulaStatus.ValuePercent"), _value);
				}
				break;
			case Formula.eValue.critical_add:
			case Formula.eValue.typeskillcast_add:
			case Formula.eValue.firetypeskillblock_add:
			case Formula.eValue.icetypeskillblock_add:
			case Formula.eValue.electrictypeskillblock_add:
			case Formula.eValue.earthtypeskillblock_add:
			case Formula.eValue.alltypeskillblock_add:
				// These stats already hold percentages, so 15 reads as 15 percent. The rate group
				// above multiplies by 100 instead.
				_value = Mathf.Abs(i_fValue);
				if (i_fValue >= 0.0f)
				{
					_skillToolTipDesc = GetFormulaValueName(i_eValue) + LocaleString.Find("Level.FormulaStatus.Inc") + string.Format(LocaleString.Find("Level.FormulaStatus.ValuePercent"), _value);
				}
				else
				{
					_skillToolTipDesc = GetFormulaValueName(i_eValue) + LocaleString.Find("Level.FormulaStatus.Dec") + string.Format(LocaleString.Find("Level.FormulaStatus.ValuePercent"), _value);
				}
				break;
			case Formula.eValue.friendtime:
				// Shown in whole seconds through the ValueSec format. For example, 4.7 reads as 4.
				_value = Mathf.Abs(i_fValue);
				if (i_fValue >= 0.0f)
				{
					_skillToolTipDesc = GetFormulaValueName(i_eValue) + " " + LocaleString.Find("Level.FormulaStatus.Inc") + " " + string.Format(LocaleString.Find("Level.FormulaStatus.ValueSec"), (int)_value);
				}
				else
				{
					_skillToolTipDesc = GetFormulaValueName(i_eValue) + " " + LocaleString.Find("Level.FormulaStatus.Dec") + " " + string.Format(LocaleString.Find("Level.FormulaStatus.ValueSec"), (int)_value);
				}
				break;
            case Formula.eValue.healing_power_rate:
				{
					// A negative value reads as a decrease, and zero or more as an increase. The
					// magnitude is rounded to one decimal place after scaling by 100.
					float _convert = (float)System.Math.Round(System.Math.Abs(i_fValue) * 100.0f, 1);
					if (i_fValue < 0.0f)
					{
						_skillToolTipDesc = GetFormulaValueName(i_eValue) + " " + string.Format(LocaleString.Find("Level.FormulaStatus.ValuePercent"), _convert) + " " + LocaleString.Find("Level.FormulaStatus.Dec");
					}
					else
					{
						_skillToolTipDesc = GetFormulaValueName(i_eValue) + " " + string.Format(LocaleString.Find("Level.FormulaStatus.ValuePercent"), _convert) + " " + LocaleString.Find("Level.FormulaStatus.Inc");
					}
				}
				break;
		default:
			// Stats with no tooltip case return a fallback naming this method and the enum value.
			return "GetSkillEffectDesc - " + ((Formula.eValue)i_eValue).ToString();
		}

		return _skillToolTipDesc;
	}

	/// <summary>
	/// Formats only the number of a stat, with no name or direction, choosing whole, raw, or
	/// scaled-percent format by stat family. Unlisted values such as srcvalue, maxhp,
	/// hp_recoveryPerDamage, hp_damagereflection, the skill block stats, expbonus, glodbonus and
	/// friendtime return the fallback.
	/// </summary>
	public static string GetFormulaValue(Formula.eValue i_eValue, float i_fValue)
	{
		float _convert = 0.0f;
		string _formulaValue = string.Empty;
		switch (i_eValue)
		{
			case Formula.eValue.hp:
            case Formula.eValue.maxhp_add:
            case Formula.eValue.attackpower:
            case Formula.eValue.attackpower_add:
            case Formula.eValue.allpower_add:
            case Formula.eValue.magicpower:
			case Formula.eValue.magicpower_add:
			case Formula.eValue.hp_attackdefensivepower:
			case Formula.eValue.attackdefensivepower:
			case Formula.eValue.attackdefensivepower_add:
			case Formula.eValue.hp_magicdefensivepower:
			case Formula.eValue.magicdefensivepower:
			case Formula.eValue.magicdefensivepower_add:
            case Formula.eValue.alldefensivepower_add:
                // Flat stats are truncated toward zero. For example, 12.9 shows as 12 and -3.5 as
                // -3.
                _formulaValue = string.Format(LocaleString.Find("Level.FormulaStatus.Value"), (int)i_fValue);
                break;
			case Formula.eValue.movespeed:
			case Formula.eValue.movespeed_add:
                // Move speed keeps its fractional part and its sign.
                _formulaValue = string.Format(LocaleString.Find("Level.FormulaStatus.Value"), i_fValue);
                break;
            case Formula.eValue.critical_add:
			case Formula.eValue.typeskillcast_add:
                // Already a percentage, passed to the percent format unscaled.
                _formulaValue = string.Format(LocaleString.Find("Level.FormulaStatus.ValuePercent"), i_fValue);
                break;
			case Formula.eValue.maxhp_rate:
			case Formula.eValue.attackpower_rate:
			case Formula.eValue.allpower_rate:
			case Formula.eValue.magicpower_rate:
			case Formula.eValue.attackdefensivepower_rate:
			case Formula.eValue.magicdefensivepower_rate:
			case Formula.eValue.alldefensivepower_rate:
			case Formula.eValue.movespeed_rate:
			case Formula.eValue.attackspeed_rate:
            case Formula.eValue.hprecoveryperdamage_rate:
            case Formula.eValue.damagereflection_rate:
            case Formula.eValue.reflectiondamagedecrease_rate:
            case Formula.eValue.criticalamprate_add:
			case Formula.eValue.fireresistrate_add:
			case Formula.eValue.iceresistrate_add:
			case Formula.eValue.electricresistrate_add:
			case Formula.eValue.earthresistrate_add:
			case Formula.eValue.allresistrate_add:
			case Formula.eValue.expbonus_rate:
			case Formula.eValue.goldbonus_rate:
			case Formula.eValue.mprecovery_rate:
			case Formula.eValue.honorbonus_rate:
                // Scaled by 100 with the sign kept. For example, -0.1 shows as -10 and 0.25 as 25.
                _formulaValue = string.Format(LocaleString.Find("Level.FormulaStatus.ValuePercent"), i_fValue * 100.0f);
                break;

			case Formula.eValue.skillcooltime_rate:
                // Cooldown rate shows its magnitude only, so -0.2 and 0.2 both show as 20.
                _formulaValue = string.Format(LocaleString.Find("Level.FormulaStatus.ValuePercent"), Mathf.Abs(i_fValue * 100.0f));
                break;
            case Formula.eValue.healing_power_rate:
                        // Rounded to one decimal after scaling. Both branches produce the same
                        // text, so the sign is dropped.
                        _convert = (float)System.Math.Round(System.Math.Abs(i_fValue) * 100.0f, 1);
						if (i_fValue < 0.0f)
						{
							_formulaValue = string.Format(LocaleString.Find("Level.FormulaStatus.ValuePercent"), _convert);
						}
						else
						{
							_formulaValue = string.Format(LocaleString.Find("Level.FormulaStatus.ValuePercent"), _convert);
						}
                break;
			default:
			    // Fallback naming this method and the enum value.
			    return "GetFormulaValue - " + ((Formula.eValue)i_eValue).ToString();
		}

		return _formulaValue;
	}
	//---------------------------------[Global Function]---------------------------------
	
	public void CreateSpawnSkillEffect(List<int> i_spawnSkillList)
	{
		if (null != i_spawnSkillList)
		{
			for (int i = 0; i < i_spawnSkillList.Count; i++)
			{
				Hero_Skill_Info _heroSkillInfo = new Hero_Skill_Info(i_spawnSkillList[i]);
				// Skill ids with no record are skipped, and the rest of the list is still
				// processed.
				if (null == _heroSkillInfo.recordSkillInfo)
				{
					continue;
				}

				for (int j = 0; j < _heroSkillInfo.recordSkillInfo.ActionList.Length; j++)
				{
					Action_Info _actionInfo = _heroSkillInfo.recordSkillInfo.ActionList[j];
					for (int k = 0; k < _actionInfo.EffectList.Length; k++)
					{
						Effect_Info _effectsdf = _actionInfo.EffectList[k];
						CreateFormula_Effect(_effectsdf, 0, avatar);
					}
				}
			}
		}

		// Only the current hero's spawn skill is applied, and only when its record has formula
		// info and a spawn skill record. Spawn skills of other heroes in the dictionary are not
		// run here.
		if(null != currentStatus.playHeroInfo.recordHeroInfo.HeroFormulaInfo 
			&& null != currentStatus.playHeroInfo.recordHeroInfo.HeroSpawnSkill.recordSkillInfo)
		{
			for (int j = 0; j < currentStatus.playHeroInfo.recordHeroInfo.HeroSpawnSkill.recordSkillInfo.ActionList.Length; j++)
			{
				Action_Info _actionInfo = currentStatus.playHeroInfo.recordHeroInfo.HeroSpawnSkill.recordSkillInfo.ActionList[j];
				for (int k = 0; k < _actionInfo.EffectList.Length; k++)
				{
                    Effect_Info _effectsdf = _actionInfo.EffectList[k];
					CreateFormula_Effect(_effectsdf, 0, avatar);
				}
			}
		}

		// Every status is refreshed once, after all spawn effects are in place, rather than after
		// each effect.
		var iter = m_dictionaryStatus.GetEnumerator();
		while (iter.MoveNext())
		{
			iter.Current.Value.Refresh();
		}
	}

	/// <summary>
	/// Returns null for a hero this Formula does not hold. A null key throws from ContainsKey.
	/// </summary>
	public Formula_Status GetHeroStatus(Play_Hero_Info i_playHeroInfo)
	{
		if(false == m_dictionaryStatus.ContainsKey(i_playHeroInfo))
		{
			return null;
		}

		return m_dictionaryStatus[i_playHeroInfo];
	}

	/// <summary>
	/// Returns the first living status in dictionary enumeration order, or null when every hero is
	/// dead.
	/// </summary>
	public Formula_Status GetAliveHero()
	{
		var iter = m_dictionaryStatus.GetEnumerator();
		while (iter.MoveNext())
		{
			KeyValuePair<Play_Hero_Info, Formula_Status> item = iter.Current;
			if (item.Value.isAlive)
			{
				return iter.Current.Value;
			}
		}

		return null;
	}

	// 상태 변경.
	public void ChangeStatus(Play_Hero_Info i_playHeroInfo)
	{
		// An unknown hero is ignored, and the current hero stays as it was.
		if (false == m_dictionaryStatus.ContainsKey(i_playHeroInfo))
		{
			return;
		}

		currentStatus = m_dictionaryStatus[i_playHeroInfo];
		// The new current status is refreshed at once. Later reads such as gold and honor bonuses,
		// isDead, and the mana recovery rates in OnDamage and OnHitAvatar then use this hero.
		currentStatus.Refresh();
	}

	// 대상 상태의 히어로를 변신시킵니다. (체력 비율 유지)
	public void OnMetamorphosisHero(Formula_Status targetFormulaStatus, Record_Hero_Info info)
	{
		// The health ratio is read before the hero record is swapped. hp is set last, after both
		// refresh calls, from maxHp at that point. For example, a ratio of 0.5 and a new maxHp of
		// 1200 give 600, and a ratio of 0.333 with 1000 truncates to 333.
		var _hpRate = targetFormulaStatus.hpRate;
		targetFormulaStatus.playHeroInfo.recordHeroInfo = info;
		targetFormulaStatus.Refresh();
		targetFormulaStatus.Refresh_Skill_N_Maintain_SkillCoolTime();
		targetFormulaStatus.hp = (int)(targetFormulaStatus.maxHp * _hpRate);
	}

	/// <summary>
	/// Empty virtual hook that subclasses may override.
	/// </summary>
	public virtual void ReleaseFormula()
	{

	}

	// 킬수 카운트.
	public void AddKillCount(int i_iTakeExp)
	{
		// Each kill extends the streak and restarts the two-second window. For example, three
		// kills worth 50 experience each leave killCount at 3 and killExp at 150.
		killCount++;
		killExp += i_iTakeExp;
		m_noKillTime.Value = 0.0f;

		// Keeps the best streak. A current streak of 4 after a best of 6 leaves 6.
		maxKillCount = Mathf.Max(maxKillCount, killCount);
	}

	// 킬수 카운트 업데이트.
	private void UpdateKillCount()
	{
		// Returns at once with no streak, so the window timer does not run between streaks.
		if (killCount == 0)
		{
			return;
		}

		// Both values are SecureFloat. The streak ends on the first frame the idle time reaches
		// the two-second window.
		if (m_noKillTime >= m_clearKillTime)
		{
			// Only player avatars earn a streak bonus. Enemies still have their streak reset
			// below.
			if (AvatarManager.instance.IsPlayer(this.avatar))
			{
				if (killCount >= 5)
				{
					// The bonus is 10 to 12 percent of the streak's experience, truncated. For
					// example, killExp 1000 gives 100 to 120, and a killExp under 8 can give 0,
					// which skips the bonus.
					int _iBonusExp = (int)(killExp * Random.Range(0.1f, 0.12f));
					if (_iBonusExp > 0)
					{
						// Includes the current hero's expBonus for the running total and the
						// notice. For example, a bonus of 110 with expBonus 0.5 gives 165.
						int _addExp = _iBonusExp + (int)(_iBonusExp * currentStatus.expBonus);
						totalBonusExpByKill += _addExp;

						// Passes the unscaled bonus, because AddExp applies expBonus to
						// totalTakeExp itself. In the example, totalTakeExp rises by 165 and each
						// hero's exp by 110.
						AddExp(_iBonusExp);
						// Note: killExp 누적이 일어나므로 AddExp 후 킬카운트 UI 갱신을 처리합니다.
						SceneState_Level.instance.mainPanel.levelNoticePanel.noticeMassacre.NoticeMassacre(this.killCount, _addExp);
					}
				}
			}

			// The streak resets whether or not a bonus was granted.
			this.killCount = 0;
			this.killExp = 0;
			m_noKillTime.Value = 0.0f;
		}
		else
		{
			// Time.deltaTime accumulates only while a streak is running and Update is not paused
			// or returning early on death.
			m_noKillTime.Value += Time.deltaTime;
		}
	}

	/// <summary>
	/// Per-frame step. It stops while paused and runs the death handling once. Otherwise it updates
	/// every effect, removes finished ones, advances the kill streak, and updates every hero
	/// status, in that order.
	/// </summary>
	public virtual void Update()
	{
		if (pauseFormula)
		{
			return;
		}

		// Once the current hero is dead, effects, kill streak and statuses stop updating.
		if (isDead)
		{
			if (!this.isFirstDeadProcess)
			{
				OnDead(DefaultDamageDeadSkillIndex, this.avatar);
			}
			return;
		}

		// Count is read on each pass, so an effect added during an Update call in this loop is
		// also updated in the same frame.
		for (int i = 0; i < m_listFormulaEffect.Count; i++)
		{
			m_listFormulaEffect[i].Update();
		}

		// 한프레임에 (시스템 + 실제)에서 즉발성 기능이 여러개 들어 올수 있으니 역순 처리가 오히려 편할 듯.
		// 끝난 이펙트는 제거.
		for (int i = m_listFormulaEffect.Count - 1; i >= 0; i--)
		{
			// DestroyFormula_Effect removes the entry from the list. Walking from the end keeps
			// the indices not yet visited valid.
			if (m_listFormulaEffect[i].isComplete)
			{
				DestroyFormula_Effect(m_listFormulaEffect[i]);
			}
		}

		// 킬 카운트.
		UpdateKillCount();

		// Statuses update after effects have been updated and pruned for this frame.
		var iter = m_dictionaryStatus.GetEnumerator();
		while (iter.MoveNext())
		{
			iter.Current.Value.Update();
		}
	}

	// 이펙트 찾기.
	public virtual Formula_Effect FindFormula_Effect(int i_iIndex)
	{
		// Linear search that returns the first effect whose effect info Index matches.
		Formula_Effect _formulaEffect = null;

		for(int i = 0; i < m_listFormulaEffect.Count; i++)
		{
			_formulaEffect = m_listFormulaEffect[i];

			// Effects with Index 0 are never matched, so a request for index 0 always returns
			// null.
			if (0 == _formulaEffect.effectInfo.Index)
			{
				continue;
			}

			if (i_iIndex == _formulaEffect.effectInfo.Index)
			{
				return _formulaEffect;
			}
		}

		return null;
	}

	// 이펙트 걸리는데 체크해야하는 것.
	public virtual bool IsIgnoreGroupIndex(int i_iGroupIndex)
	{
		// Group index 0 is never blocked. Otherwise it returns true on the first
		// Formula_Effect_IgnoreByGroupIndex in the list whose ignoreGroupIndex matches.
		if (i_iGroupIndex == 0)
		{
			return false;
		}

		for (int i = 0; i < m_listFormulaEffect.Count; i++)
		{
			if (m_listFormulaEffect[i] is Formula_Effect_IgnoreByGroupIndex)
			{
				if(i_iGroupIndex == ((Formula_Effect_IgnoreByGroupIndex)m_listFormulaEffect[i]).ignoreGroupIndex)
				{
                    // The check also shows that effect's HUD text, so every call that returns true
                    // produces visible feedback.
                    m_listFormulaEffect[i].Create_UI_HUD_Text();
					return true;
				}
			}
		}

		return false;
	}

	/// <summary>
	/// Buffs are never blocked. A debuff is blocked when any Formula_Effect_Immune in the list
	/// reports immunity to its DestValueName, and that immune effect then shows its HUD text.
	/// </summary>
	public virtual bool IsImmune(Effect_Info i_effectInfo)
	{
		// Buff status comes from the incoming effect info, not from its stat.
		if(i_effectInfo.IsBuff)
		{
			return false;
		}

		for (int i = 0; i < m_listFormulaEffect.Count; i++)
		{
			if (m_listFormulaEffect[i] is Formula_Effect_Immune)
			{
				// The first matching immunity wins, and later immune effects are not checked.
				if (((Formula_Effect_Immune)m_listFormulaEffect[i]).IsImmune(i_effectInfo.DestValueName))
				{
                    ((Formula_Effect_Immune)m_listFormulaEffect[i]).Create_UI_HUD_Text();
					return true;
				}
			}
		}

		return false;
	}

	// 수식 이펙트 생성 및 관리. (즉발성은 한번에 처리됨으로 생성하지 않습니다.)
	public virtual bool CreateFormula_Effect(
		Effect_Info i_effectinfo,
		int i_iDeadSkillIndex, 
		Avatar i_avatarCaster)
	{
		// Applies one effect to this avatar and returns whether it was applied or merged into a
		// running effect. It rejects input when the current hero is dead, when the info is null,
		// or when the group is blocked. It then picks the class by Type, restarting a running
		// effect with the same nonzero Index where the type allows that.
		if (isDead)
		{
			return false;
		}

		if(null == i_effectinfo)
		{
			return false;
		}

		// A blocked group returns false, and the blocking effect shows its HUD text as part of the
		// check.
		if (IsIgnoreGroupIndex(i_effectinfo.GroupIndex))
		{
			return false;
		}

		// The camera force is added for any player caster before the type checks, so it also
		// happens for effects that are rejected or merged below. When the player is the caster on
		// itself, the direction is a zero vector.
		if (AvatarManager.instance.IsPlayer(i_avatarCaster))
		{
            SceneState_Level.instance.mainCameraController.AddActionForce(this.avatar.gameObject.transform.position - i_avatarCaster.transform.position);
        }

		Formula_Effect _formulaEffect = null;

		// Passed to restarts and new effects. Passive and silence restarts pass false, and
		// metamorphosis always passes false.
		bool isFirstEffect = true;

		switch (i_effectinfo.Type)
		{
			case Effect_Info.eType.active:
				// An active effect with the same nonzero Index already running is neither
				// restarted nor stacked, yet the call still returns true.
				if (0 != i_effectinfo.Index)
				{
					Formula_Effect _foundFormulaEffect = FindFormula_Effect(i_effectinfo.Index);
					if (null != _foundFormulaEffect)
					{
                        //And don't cumulate..
                        return true;
					}
				}
				_formulaEffect = new Formula_Effect_Active(this, i_effectinfo, i_iDeadSkillIndex, i_avatarCaster, isFirstEffect);
				break;
			case Effect_Info.eType.dot:
				// FailPercentage is the chance to fail. For example, 30 rejects the effect when
				// the roll in 0.1 to 100 is below 30. A value of zero or less skips the roll.
				if (i_effectinfo.FailPercentage > float.Epsilon && Random.Range(0.1f, 100f) < i_effectinfo.FailPercentage)
				{
					return false;
				}

				if (0 != i_effectinfo.Index)
				{
					Formula_Effect _foundFormulaEffect = FindFormula_Effect(i_effectinfo.Index);
					if (null != _foundFormulaEffect)
					{
						// A running dot with the same Index is restarted with the new info and
						// caster instead of adding a second copy.
						_foundFormulaEffect.OnRestartEffect(this, i_effectinfo, i_iDeadSkillIndex, i_avatarCaster, isFirstEffect);
						return true;
					}
				}

				_formulaEffect = new Formula_Effect_Dot(this, i_effectinfo, i_iDeadSkillIndex, i_avatarCaster, isFirstEffect);
				break;
			case Effect_Info.eType.passive:
				if (i_effectinfo.FailPercentage > float.Epsilon && Random.Range(0.1f, 100f) < i_effectinfo.FailPercentage)
				{
					return false;
				}

				if (0 != i_effectinfo.Index)
				{
					Formula_Effect _foundFormulaEffect = FindFormula_Effect(i_effectinfo.Index);
					if (null != _foundFormulaEffect)
					{
						// A repeated passive is restarted with isFirstEffect set to false.
						isFirstEffect = false;
						
						_foundFormulaEffect.OnRestartEffect(this, i_effectinfo, i_iDeadSkillIndex, i_avatarCaster, isFirstEffect);
						return true;
					}
				}

				_formulaEffect = new Formula_Effect_Passive(this, i_effectinfo, i_iDeadSkillIndex, i_avatarCaster, isFirstEffect);
				break;

			case Effect_Info.eType.stun:
				{
					// Same failure roll as dot and passive. A stun with the same Index restarts
					// the running one.
					if (i_effectinfo.FailPercentage > float.Epsilon && Random.Range(0.1f, 100f) < i_effectinfo.FailPercentage)
					{
						return false;
					}

					if (0 != i_effectinfo.Index)
					{
						Formula_Effect _foundFormulaEffect = FindFormula_Effect(i_effectinfo.Index);
						if (null != _foundFormulaEffect)
						{
							_foundFormulaEffect.OnRestartEffect(this, i_effectinfo, i_iDeadSkillIndex, i_avatarCaster, isFirstEffect);
							return true;
						}
					}

					_formulaEffect = new Formula_Effect_Stun(this, i_effectinfo, i_iDeadSkillIndex, i_avatarCaster, isFirstEffect);
				}
				break;

			// No Index check here, so every call adds a new effect.
			case Effect_Info.eType.removebygroupindex:
				_formulaEffect = new Formula_Effect_RemoveByGroupIndex(this, i_effectinfo, i_iDeadSkillIndex, i_avatarCaster, isFirstEffect);
				break;
			case Effect_Info.eType.ignorebygroupindex:
				// A running ignore effect with the same Index is restarted rather than duplicated.
				if (0 != i_effectinfo.Index)
				{
					Formula_Effect _foundFormulaEffect = FindFormula_Effect(i_effectinfo.Index);
					if (null != _foundFormulaEffect)
					{
						_foundFormulaEffect.OnRestartEffect(this, i_effectinfo, i_iDeadSkillIndex, i_avatarCaster, isFirstEffect);
						return true;
					}
				}

				_formulaEffect = new Formula_Effect_IgnoreByGroupIndex(this, i_effectinfo, i_iDeadSkillIndex, i_avatarCaster, isFirstEffect);
				break;

			// No Index check, so each call adds another cooldown effect.
			case Effect_Info.eType.skillcooltimeadd:
				_formulaEffect = new Formula_Effect_SkillCoolTimeAdd(this, i_effectinfo, i_iDeadSkillIndex, i_avatarCaster, isFirstEffect);
				break;
			// All four immunity kinds share one class and differ only by the Type passed in. They
			// are not matched by Index, so repeats stack.
			case Effect_Info.eType.allimmune:
			case Effect_Info.eType.physicalimmune:
			case Effect_Info.eType.magicalimmune:
			case Effect_Info.eType.physicalmagicalimmune:
				_formulaEffect = new Formula_Effect_Immune(this, i_effectinfo, i_iDeadSkillIndex, i_avatarCaster, isFirstEffect, i_effectinfo.Type);
				break;
            case Effect_Info.eType.silence:
                {
                    // Unlike dot, passive and stun, the effect is rejected when the roll is at or
                    // above FailPercentage. A value of 30 lets it through only on rolls below 30,
                    // and a value of zero or less skips the roll.
                    if (i_effectinfo.FailPercentage > float.Epsilon && Random.Range(0.1f, 100f) >= i_effectinfo.FailPercentage)
                    {
                        return false;
                    }

                    if (0 != i_effectinfo.Index)
                    {
                        Formula_Effect _foundFormulaEffect = FindFormula_Effect(i_effectinfo.Index);
                        if (null != _foundFormulaEffect)
                        {
                            //And don't cumulate..
                            isFirstEffect = false;
                            _foundFormulaEffect.OnRestartEffect(this, i_effectinfo, i_iDeadSkillIndex, i_avatarCaster, isFirstEffect);
                            return true;
                        }
                    }

                    _formulaEffect = new Formula_Effect_Silence(this, i_effectinfo, i_iDeadSkillIndex, i_avatarCaster, isFirstEffect);
                }
                break;

            case Effect_Info.eType.metamorphosis:
                {
                    // Uses Utils.Epsilon and the same at-or-above rejection as silence.
                    if(i_effectinfo.FailPercentage > Utils.Epsilon && Random.Range(0.1f, 100f) >= i_effectinfo.FailPercentage)
                    {
                        return false;
                    }

                    if (0 != i_effectinfo.Index)
                    {
                        Formula_Effect _foundFormulaEffect = FindFormula_Effect(i_effectinfo.Index);
                        if (null != _foundFormulaEffect)
                        {
                            Formula_Effect_Metamorphosis metamorphosisEff = _foundFormulaEffect as Formula_Effect_Metamorphosis;

                            // SrcValue_Min_Rate, rounded, is compared with the target hero index
                            // of the running effect. For example, 1052.4 rounds to 1052. The same
                            // target restarts the running effect, and a different target replaces
                            // it.
                            if(Mathf.RoundToInt((float)i_effectinfo.SrcValue_Min_Rate) == metamorphosisEff.toHeroIndex)
                            {
                                _foundFormulaEffect.OnRestartEffect(this, i_effectinfo, i_iDeadSkillIndex, i_avatarCaster, false);
                                return true;
                            }
                            else
                            {
                                // The old effect is removed without its OnEndEffect before the new
                                // one is created.
                                DestroyFormula_Effect(_foundFormulaEffect, true);
                            }
                        }
                    }

                    // New metamorphosis effects are created with isFirstEffect false.
                    _formulaEffect = new Formula_Effect_Metamorphosis(this, i_effectinfo, i_iDeadSkillIndex, i_avatarCaster, false);
                }
                break;

           default:
				// Types with no case are rejected.
				return false;
		}

		if(null == _formulaEffect)
		{
			return false;
		}

		// OnStartEffect runs before the effect joins the list, so FindFormula_Effect and Update do
		// not see it during its own start.
		_formulaEffect.OnStartEffect();

		// 이펙트 리스트에 추가.
		m_listFormulaEffect.Add(_formulaEffect);

		return true;
	}

	// 수식이 만료됩니다.
	public void DestroyFormula_Effect(Formula_Effect i_formulaEffect, bool dontCallEndEffect = false)
	{
		// Ends an effect, removes it from the list, and fixes the avatar tint when that effect set
		// the tint on display.
		if (i_formulaEffect == null)
		{
			return;
		}

		// With dontCallEndEffect set, the effect is removed without running its end logic, as
		// metamorphosis replacement does.
		if(!dontCallEndEffect)
			i_formulaEffect.OnEndEffect();

        // 이펙트 리스트에서 제거.
        // 주의 : dontCallEndEffect 에 넘어온 이펙트는 여기서 제거됩니다.
		m_listFormulaEffect.Remove(i_formulaEffect);

		// The tint is restored only when the removed effect had a color and the avatar still shows
		// that exact color.
		if(i_formulaEffect.effectInfo.Color != Effect_Info.eColor.none && avatar.shaderColorPropertyEffect.color == i_formulaEffect.effectInfo.effectColor)
		{
			bool _colorRestored = false;
			// SetColor runs for every remaining colored effect, so the last colored one in list
			// order decides the final tint.
			for(int i = 0; i < m_listFormulaEffect.Count; ++i)
			{
				Formula_Effect _formulaEffect = m_listFormulaEffect[i];
				if(_formulaEffect.effectInfo.Color != Effect_Info.eColor.none)
				{
					avatar.shaderColorPropertyEffect.SetColor(_formulaEffect.effectInfo.effectColor);
					_colorRestored = true;
				}
			}            

			if (!_colorRestored)
			{
				// With no colored effect left, the tint is set to black.
				avatar.shaderColorPropertyEffect.SetColor(Color.black);
			}
        }
	}

	// 그룹인덱스로 수식 이펙트 제거.
	public void DestroyFormula_EffectByGroupIndex(int i_iGroupIndex)
	{
		// Group 0 is treated as no group, and nothing is removed.
		if (i_iGroupIndex == 0)
		{
			return;
		}

		// Walks backward because each DestroyFormula_Effect call removes the entry at i.
		for (int i = m_listFormulaEffect.Count - 1; i >= 0; i--)
		{
			if (i_iGroupIndex == m_listFormulaEffect[i].effectInfo.GroupIndex)
			{
				DestroyFormula_Effect(m_listFormulaEffect[i]);
			}
		}
	}

	// 수식 이펙트 전체 제거.
	public void DestroyFormula_EffectAll()
	{
		// Every effect runs its end logic and tint handling through DestroyFormula_Effect.
		for (int i = m_listFormulaEffect.Count - 1; i >= 0; i--)
		{
			DestroyFormula_Effect(m_listFormulaEffect[i]);
		}

		// The list is already empty after the loop, and Clear leaves it empty as well.
		m_listFormulaEffect.Clear();
	}

	// 최대 마나 계산.
	protected virtual void Calcualte_MaxMp()
	{
		// Players get 100 plus 2 per player level, so level 10 gives 120. Other avatars keep their
		// current maximum.
		if (AvatarManager.instance.IsPlayer(avatar))
		{
			this.maxMp = 100 + (Player_Info.instance.Lv * 2);
		}
	}

	// 추가 경험치.
	public void AddExp(int i_iAddExp)
	{
		// Only the team total gets the current hero's bonus. Each hero receives the base amount,
		// so 100 with expBonus 0.2 adds 120 to the total and 100 to every hero.
		totalTakeExp += i_iAddExp + (int)(i_iAddExp * currentStatus.expBonus);

		var iter = m_dictionaryStatus.GetEnumerator();
		while (iter.MoveNext())
		{
			// Every hero gets the experience, including ones that are not current.
			iter.Current.Value.exp += i_iAddExp;
		}
	}

	//--------------------------------------------------------------[이벤트 스타트]--------------------------------------------------------------
	public virtual void OnComboAttack()
	{

	}

	/// <summary>
	/// Heals every hero, not only the current one, by the same truncated amount. For example, 25.9
	/// gives 25 hp and the text +25 for each hero.
	/// </summary>
	public virtual void OnHeal(Avatar i_avatarCaster, float i_fHeal)
	{
		var iter = m_dictionaryStatus.GetEnumerator();
		while (iter.MoveNext())
		{
            KeyValuePair<Play_Hero_Info, Formula_Status> item = iter.Current;
            // The fractional part is dropped, so heals below 1 change nothing.
            item.Value.hp += (int) i_fHeal;
			// 힐 연출.
			SceneState_Level.instance.mainPanel.playerPanel.OnSkillEffectText(iter.Current.Value, "+" + ((int)i_fHeal).ToString());
		}
	}

	/// <summary>
	/// For player avatars and buff effects only, it notifies the player panel once per hero status.
	/// </summary>
	public virtual void OnSkillEffect(Avatar i_avatarCaster, Formula_Effect i_formulaEffect)
	{
		// Note: 현재는 플레이어일때만 HeroCardPanel 에 스킬이펙트 추가합니다.
		if (false == AvatarManager.instance.IsPlayer(avatar))
		{
			return;
		}

		if (!i_formulaEffect.effectInfo.IsBuff)
		{
			return;
		}

		var iter = m_dictionaryStatus.GetEnumerator();
		while (iter.MoveNext())
		{
			// HP Flow 연출.
			SceneState_Level.instance.mainPanel.playerPanel.OnSkillEffect(iter.Current.Value);
		}

	}

    /// <summary>
    /// Same as the overload above, but reads IsBuff from the raw effect info, so it can run before
    /// any Formula_Effect exists.
    /// </summary>
    public virtual void OnSkillEffect(Avatar caster, Effect_Info effectInfo)
    {
        // Note: 현재는 플레이어일때만 HeroCardPanel 에 스킬이펙트 추가합니다.
        if (false == AvatarManager.instance.IsPlayer(avatar))
        {
            return;
        }

        if (!effectInfo.IsBuff)
        {
            return;
        }

        var iter = m_dictionaryStatus.GetEnumerator();
        while (iter.MoveNext())
        {
            // HP Flow 연출.
            SceneState_Level.instance.mainPanel.playerPanel.OnSkillEffect(iter.Current.Value);
        }

    }

    /// <summary>
    /// Ends and removes every non-buff effect, walking backward so removal keeps the indices not
    /// yet visited valid.
    /// </summary>
    public virtual void RemoveAllDebuff()
	{
		if (null == m_listFormulaEffect || m_listFormulaEffect.Count == 0)
		{
			return;
		}

		for (int i = m_listFormulaEffect.Count - 1; i >= 0; i--)
		{
			if (!m_listFormulaEffect[i].effectInfo.IsBuff)
			{
				// Removal here bypasses DestroyFormula_Effect, so its tint-restoring step does not
				// run for these effects.
				m_listFormulaEffect[i].OnEndEffect();
				m_listFormulaEffect.RemoveAt(i);
			}
		}

		// The tint is reset to black unconditionally, even when a colored buff remains in the
		// list.
		this.avatar.shaderColorPropertyEffect.SetColor(Color.black);
    }

	/// <summary>
	/// Handles damage taken. It runs death, player reaction, mana gain and damage reflection in
	/// that order, and expects damage as a negative number. Damage the avatar deals to itself is
	/// ignored completely.
	/// </summary>
	public virtual void OnDamage(Avatar i_avatarCaster, float i_fDamage)
	{
		// Self-inflicted damage returns before death checks, mana gain and reflection.
		if (this.avatar == i_avatarCaster)
		{
			return;
		}

		// Death is triggered through OnDead, which runs only once, and the method then continues
		// to the mana and reflection steps.
		if (avatar.formula.currentStatus.hp <= 0)
		{
			OnDead(Formula.DefaultDamageDeadSkillIndex, i_avatarCaster);
		}

		// Only player avatars get the controller reaction and the automatic hero tag check.
		if (AvatarManager.instance.IsPlayer(this.avatar))
		{
            avatar.avatarController.OnDamage(i_avatarCaster);

            SceneState_Level.instance.mainPanel.playerPanel.CheckAndTryTagHero(); 
            // 체력, 분노 상태 체크 후 자동 태그 처리.
		}

		// Mp 회복.
		float _mpRecoveryDamage = i_fDamage * (float)currentStatus.playHeroInfo.recordHeroInfo.HeroFormulaInfo.MpRecoveryRateFromDamage * -1.0f * currentStatus.mpRecovery;
		// Damage is negative, so -1 turns it into a gain. For example, -200 with a rate of 0.1 and
		// mpRecovery 1 gives 20, capped at MaxMpRecoveryPerOnce. Min caps only gains, so a
		// positive damage lowers mana.
		mp += Mathf.Min(_mpRecoveryDamage, (float)currentStatus.playHeroInfo.recordHeroInfo.HeroFormulaInfo.MaxMpRecoveryPerOnce);

		// 데미지에 따른 데미지 반사.
		float _damage = i_fDamage * currentStatus.damageReflection;
		// Reflection needs at least one point. For example, -200 with damageReflection 0.1 gives
		// -20 and reflects, while -5 gives -0.5 and stops here.
		if (_damage > -1.0f)
		{
			return;
		}

		// 반사 데미지.
		Effect_Info _effectInfo = new Effect_Info();
		// The reflected hit is an active effect whose source value is the scaled damage, at a
		// fixed rate of 1.
		_effectInfo.Type = Effect_Info.eType.active;
		_effectInfo.SrcFormula = Effect_Info.eFormula.caster;
		_effectInfo.SrcValueName = Formula.eValue.srcvalue;
		_effectInfo.SrcValue = _damage;
		_effectInfo.SrcValue_Max_Rate = 1.0f;
		_effectInfo.SrcValue_Min_Rate = 1.0f;
		_effectInfo.DestFormula = Effect_Info.eFormula.target;
		// The effect is applied to the attacker's Formula with this avatar as caster, so every
		// rejection rule in CreateFormula_Effect, such as the attacker being dead, applies to it.
		_effectInfo.DestValueName = Formula.eValue.hp_damagereflection;
        // Note: 반사 데미지는 i_avatarCaster 에게 적용합니다.
        i_avatarCaster.formula.CreateFormula_Effect(_effectInfo, 0, this.avatar);
    }

    // 데미지를 줬을때 마나와 체력 회복.
    public virtual void OnHitAvatar(Avatar i_avatarHit, float i_fDamage)
    {
        // 대상이 나 자신일때는 무시.
        if (this.avatar == i_avatarHit)
        {
            // Hitting itself gives neither mana nor health.
            return;
        }

        // Mp 회복.
        float _mpRecoveryDamage = i_fDamage * (float)currentStatus.playHeroInfo.recordHeroInfo.HeroFormulaInfo.MpRecoveryRatePerDamage * -1.0f * currentStatus.mpRecovery;
		// Uses MpRecoveryRatePerDamage, not the MpRecoveryRateFromDamage that OnDamage uses, with
		// the same negative-damage convention and per-hit cap.
		mp += Mathf.Min(_mpRecoveryDamage, (float)currentStatus.playHeroInfo.recordHeroInfo.HeroFormulaInfo.MaxMpRecoveryPerOnce);

        // 데미지에 따른 체력회복.
        float _hpRecoveryDamage = i_fDamage * currentStatus.hpRecoveryPerDamage * -1.0f;
        // Life steal needs at least one point. For example, -300 damage with hpRecoveryPerDamage
        // 0.05 gives 15, while -10 gives 0.5 and stops here.
        if (_hpRecoveryDamage < 1.0f)
        {
            return;
        }

        // 데미지 체력회복.
        Effect_Info _effectInfo = new Effect_Info();
        _effectInfo.Type = Effect_Info.eType.active;
        _effectInfo.SrcFormula = Effect_Info.eFormula.caster;
        _effectInfo.SrcValueName = Formula.eValue.srcvalue;
        _effectInfo.SrcValue = _hpRecoveryDamage;
        _effectInfo.SrcValue_Max_Rate = 1.0f;
        _effectInfo.SrcValue_Min_Rate = 1.0f;
        _effectInfo.DestFormula = Effect_Info.eFormula.target;
        _effectInfo.DestValueName = Formula.eValue.hp_recoveryPerDamage;
        // The heal is applied to this avatar's own Formula with the hit avatar recorded as caster.
        CreateFormula_Effect(_effectInfo, 0, i_avatarHit);
    }


    /// <summary>
    /// Vibrates for 0.5 on every level-up. The current hero gets a world effect on the avatar, and
    /// any other hero gets a player panel animation.
    /// </summary>
    public virtual void OnLevelUp(Formula_Status i_formulaStatus)
	{
		VibrateFacade.VibrateNotify(0.5f);

		// 레벨업.
		if (i_formulaStatus == this.currentStatus)
		{
			// The effect object is created under the avatar's transform at zero local offset.
			ResourceManager.instance.CreateObject<GameObject>(
					"Fx._Prefabs/Fx/Human_Common/LevelUp_Fx01",
					this.avatar.transform, Vector3.zero);
		}
		else
		{
			// Note: enter LevelUp Action
			SceneState_Level.instance.mainPanel.playerPanel.OnLevelUp(i_formulaStatus);
		}
	}

	/// <summary>
	/// Revives every hero, then removes debuffs, then refills the shared mana pool.
	/// isFirstDeadProcess is not changed here.
	/// </summary>
	public virtual void Resurrection()
	{
		var iter = m_dictionaryStatus.GetEnumerator();
		while (iter.MoveNext())
		{
			iter.Current.Value.Resurrection();
		}

		// Runs after the heroes are revived, so debuffs end on living heroes.
		RemoveAllDebuff();

		HealMpMax();
    }

	// 체력 회복.
	public virtual void HealHpMax()
	{
		// Sets every hero's hp to its own maxHp, not only the current hero's.
		var iter = m_dictionaryStatus.GetEnumerator();
		while(iter.MoveNext())
		{
			KeyValuePair<Play_Hero_Info, Formula_Status> item = iter.Current;
			item.Value.hp = iter.Current.Value.maxHp;
		}
	}

	// 마나는 Formula_Status 가 아닌 공유 용도로 처리.
	public virtual void HealMpMax()
	{
		// Fills the one mana pool shared by all heroes to its current maximum.
		this.mp = this.maxMp;
    }

	// 사망.
	public virtual void OnDead(int i_iDeadSkillIndex, Avatar i_avatarCaster)
	{
		// 사망처리된 적 있다면 무시.
		if (isFirstDeadProcess)
		{
			// Makes death handling run once. Update and OnDamage may both reach here in the same
			// frame.
			return;
		}

		// The avatar's death runs before the effects are cleared, so the effects are still present
		// while it runs.
		avatar.Dead(i_iDeadSkillIndex, i_avatarCaster);

		// 적은 죽을때 이펙트를 모두 제거합니다.
		if (AvatarManager.instance.IsEnemy(avatar))
		{
			// Only enemies lose their effects on death. Player effects stay in the list.
			DestroyFormula_EffectAll();
		}

		// Set last, after the avatar death and effect cleanup have run.
		isFirstDeadProcess = true;
	}
	//--------------------------------------------------------------[이벤트 엔드]--------------------------------------------------------------
}
