/*
 * Supplies IComparer implementations that order heroes, runes and guild members by a single field,
 * or, in HeroInfoComparer_Strong, by the sum of three stats. Multiplying CompareTo by -1 reverses
 * the order, so those comparers sort from high to low, while the _Upper and _ASC variants sort
 * from low to high. Each comparer returns 0 for equal keys and adds no tie-breaker, so
 * List<T>.Sort, which is not stable, may place ties in any order. SaveSort_HeroInven and
 * SaveSort_RuneInven store a chosen sort direction and kind, and their Clear methods set the
 * starting choice.
 */
using System;
using System.Collections.Generic;


public class HeroInfoComparer_Default : IComparer<HeroInfo>
{
	public int Compare(HeroInfo lhs, HeroInfo rhs)
	{
		// Sorts by used in descending order. HeroInfoComparer_Default_Upper is the same comparison
		// in ascending order, since its * 1 changes nothing.
		return lhs.used.CompareTo ( rhs.used )* -1;
	}
}

public class HeroInfoComparer_Default_Upper : IComparer<HeroInfo>
{
	public int Compare(HeroInfo lhs, HeroInfo rhs)
	{
		return lhs.used.CompareTo ( rhs.used )* 1;
	}
}

	public class HeroInfoComparer_Attack : IComparer<HeroInfo>
	{
		public int Compare(HeroInfo lhs, HeroInfo rhs)
		{
			return lhs.AttackPower.CompareTo ( rhs.AttackPower )* -1;
		}
	}

	public class HeroInfoComparer_Attack_Upper : IComparer<HeroInfo>
	{
		public int Compare(HeroInfo lhs, HeroInfo rhs)
		{
			return lhs.AttackPower.CompareTo ( rhs.AttackPower );
		}
	}

	public class HeroInfoComparer_Defense : IComparer<HeroInfo>
	{
		public int Compare(HeroInfo lhs, HeroInfo rhs)
		{
			return lhs.DefensivePower.CompareTo ( rhs.DefensivePower )* -1;
		}
	}

	public class HeroInfoComparer_Defense_Upper : IComparer<HeroInfo>
	{
		public int Compare(HeroInfo lhs, HeroInfo rhs)
		{
			return lhs.DefensivePower.CompareTo ( rhs.DefensivePower );
		}
	}

	public class HeroInfoComparer_HpMax : IComparer<HeroInfo>
	{
		public int Compare(HeroInfo lhs, HeroInfo rhs)
		{
			return lhs.HpMax.CompareTo ( rhs.HpMax )* -1;
		}
	}

public class HeroInfoComparer_HpMax_Upper : IComparer<HeroInfo>
{
	public int Compare(HeroInfo lhs, HeroInfo rhs)
	{
		return lhs.HpMax.CompareTo ( rhs.HpMax );
	}
}

	public class HeroInfoComparer_MagicAttack : IComparer<HeroInfo>
	{
		public int Compare(HeroInfo lhs, HeroInfo rhs)
		{
			return lhs.MagicPower.CompareTo ( rhs.MagicPower )* -1;
		}
	}

	public class HeroInfoComparer_MagicAttack_Upper : IComparer<HeroInfo>
	{
		public int Compare(HeroInfo lhs, HeroInfo rhs)
		{
			return lhs.MagicPower.CompareTo ( rhs.MagicPower );
		}
	}


	public class HeroInfoComparer_Strong : IComparer<HeroInfo>
	{
		public int Compare(HeroInfo lhs, HeroInfo rhs)
		{
			// Strength is AttackPower + DefensivePower + HpMax, sorted largest first. A hero with
			// 100, 50 and 1000 (1150) sorts ahead of one with 120, 40 and 900 (1060).
			int l_strong = lhs.AttackPower + lhs.DefensivePower + lhs.HpMax;
			int r_strong = rhs.AttackPower + rhs.DefensivePower + rhs.HpMax;
		
			return l_strong.CompareTo ( r_strong )* -1;
		}
	}

	public class HeroInfoComparer_MagicDefense : IComparer<HeroInfo>
	{
		public int Compare(HeroInfo lhs, HeroInfo rhs)
		{
			return lhs.MagicDefensivePower.CompareTo ( rhs.MagicDefensivePower )* -1;
		}
	}

	public class HeroInfoComparer_MagicDefense_Upper : IComparer<HeroInfo>
	{
		public int Compare(HeroInfo lhs, HeroInfo rhs)
		{
			return lhs.MagicDefensivePower.CompareTo ( rhs.MagicDefensivePower );
		}
	}

	public class HeroInfoComparer_EnchantLv : IComparer<HeroInfo>
	{
		public int Compare(HeroInfo lhs, HeroInfo rhs)
		{
			// enchant_lv sorts highest first here, and its _Upper twin sorts lowest first; the lv
			// pair below works the same way.
			return lhs.enchant_lv.CompareTo ( rhs.enchant_lv )* -1;
		}
	}

	public class HeroInfoComparer_EnchantLv_Upper : IComparer<HeroInfo>
	{
		public int Compare(HeroInfo lhs, HeroInfo rhs)
		{
			return lhs.enchant_lv.CompareTo ( rhs.enchant_lv );
		}
	}

	public class HeroInfoComparer_Lv : IComparer<HeroInfo>
	{
		public int Compare(HeroInfo lhs, HeroInfo rhs)
		{
			return lhs.lv.CompareTo ( rhs.lv )* -1;
		}
	}

	public class HeroInfoComparer_Lv_Upper : IComparer<HeroInfo>
	{
		public int Compare(HeroInfo lhs, HeroInfo rhs)
		{
			return lhs.lv.CompareTo ( rhs.lv );
		}
	}
	
	public class HeroInfoComparer_Class : IComparer<HeroInfo>
	{
		public int Compare(HeroInfo lhs, HeroInfo rhs)
		{
			return lhs.Class.CompareTo ( rhs.Class )* -1;
		}
	}

	public class HeroInfoComparer_Class_Upper : IComparer<HeroInfo>
	{
		public int Compare(HeroInfo lhs, HeroInfo rhs)
		{
			return lhs.Class.CompareTo ( rhs.Class );
		}
	}

	public class HeroInfoComparer_Type : IComparer<HeroInfo>
	{
		public int Compare(HeroInfo lhs, HeroInfo rhs)
		{
			// The enum values are compared as ints in ascending order; unlike most hero fields
			// here, this one has no descending twin.
			int l_lhs = (int)lhs.Type ;
			int l_rhs = (int)rhs.Type;
			return l_lhs.CompareTo ( l_rhs );
		}
	}
//룬

	public class RuneInfoComparer_Class : IComparer<RuneInfo>
	{
		public int Compare(RuneInfo lhs, RuneInfo rhs)
		{
			// Class is cast to int before comparing, so the order follows the enum's numeric
			// values: highest first here, and lowest first in RuneInfoComparer_Class_Upper.
			return ((int)lhs.recordRuneInfo.Class).CompareTo ( ((int)rhs.recordRuneInfo.Class) )* -1;
		}
	}
	
	public class RuneInfoComparer_Class_Upper : IComparer<RuneInfo>
	{
		public int Compare(RuneInfo lhs, RuneInfo rhs)
		{
			return ((int)lhs.recordRuneInfo.Class).CompareTo ( ((int)rhs.recordRuneInfo.Class) );
		}
	}
	
	public class RuneInfoComparer_Type : IComparer<RuneInfo>
	{
		public int Compare(RuneInfo lhs, RuneInfo rhs)
		{
			int l_lhs = (int)lhs.recordRuneInfo.Type ;
			int l_rhs = (int)rhs.recordRuneInfo.Type;
			return l_lhs.CompareTo ( l_rhs );
		}
	}

public class GuildInfoComparer_Lv : IComparer<GuildUserinfo>
{
	public int Compare(GuildUserinfo lhs, GuildUserinfo rhs)
	{
		return lhs.user_level.CompareTo(rhs.user_level) * -1;
	}
}

public class GuildInfoComparer_Time : IComparer<GuildUserinfo>
{
	public int Compare(GuildUserinfo lhs, GuildUserinfo rhs)
	{
		// Puts the larger last_login_time first; GuildInfoComparer_Time_ASC gives the reverse
		// order.
		return lhs.last_login_time.CompareTo(rhs.last_login_time) * -1;
	}
}

public class GuildInfoComparer_Time_ASC : IComparer<GuildUserinfo>
{
	public int Compare(GuildUserinfo lhs, GuildUserinfo rhs)
	{
		return lhs.last_login_time.CompareTo(rhs.last_login_time);
	}
}

public class GuildInfoComparer_Attendance : IComparer<GuildUserinfo>
{
	public int Compare(GuildUserinfo lhs, GuildUserinfo rhs)
	{

        return lhs.attend_date.CompareTo(rhs.attend_date)* -1;
	}
}

public class GuildInfoComparer_Contribution : IComparer<GuildUserinfo>
{
	public int Compare(GuildUserinfo lhs, GuildUserinfo rhs)
	{
		return lhs.score.CompareTo(rhs.score) *-1 ;
	}
}

public class GuildUserComparer_GiantBossRanking : IComparer<GuildUserinfo>
{
	public int Compare(GuildUserinfo lhs, GuildUserinfo rhs)
	{
		// Apart from the _ASC time comparer, this is the only guild comparer sorted ascending, so
		// the smallest Ranking comes first. Both giant boss comparers read
		// guildGiantBossClannerInfo from each member.
		return lhs.guildGiantBossClannerInfo.Ranking.CompareTo(rhs.guildGiantBossClannerInfo.Ranking);
	}
}

public class GuildUserComparer_GiantBossDamage : IComparer<GuildUserinfo>
{
	public int Compare(GuildUserinfo lhs, GuildUserinfo rhs)
	{
		// Puts the largest DamageAmount first.
		return lhs.guildGiantBossClannerInfo.DamageAmount.CompareTo(rhs.guildGiantBossClannerInfo.DamageAmount) * -1;
	}
}

/// <summary>
/// 영웅 인벤토리 정렬을 위한 클래스
/// </summary>
public class SaveSort_HeroInven
{
	/// <summary>
	/// Until Clear runs, both fields hold their enum's zero value; Clear sets eLow and eDefault
	/// explicitly.
	/// </summary>
	public UIPanel_InvenSort.eSortLowUpper LowUpper;
	public UIPanel_InvenSort.eSortType Type;
	
	public SaveSort_HeroInven()
	{
		
	}		
	
	public void Clear()
	{		
		LowUpper = UIPanel_InvenSort.eSortLowUpper.eLow;
		Type = UIPanel_InvenSort.eSortType.eDefault;

	}
}
	

/// <summary>
/// 룬 인벤토리 정렬을 위한 클래스
/// </summary>
public class SaveSort_RuneInven
{
	/// <summary>
	/// Clear sets eClassLow and eAll as the starting rune sort choice.
	/// </summary>
	public UIPanel_RuneInvenSort.eSortClassLowUpper LowUpper;
	public UIPanel_RuneInvenSort.eSortType Type;

	public SaveSort_RuneInven()
	{
		
	}		
	
	public void Clear()
	{		
		LowUpper = UIPanel_RuneInvenSort.eSortClassLowUpper.eClassLow;
		Type = UIPanel_RuneInvenSort.eSortType.eAll;
	}
}
