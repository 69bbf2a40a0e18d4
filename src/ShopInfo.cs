/*
 * Data types for shop items, buffs, packages, popup offers, guilds and guild sorting. BuffInfo
 * decides activity and expiry: event buffs by their start/end window unless use_period is 0,
 * purchased buffs by expire_time; it also formats remaining time and event windows with localized
 * unit strings. Each ShopItemInfo getter returns its own field unless that field is zero or empty,
 * then falls back to recordShopItem. The guild classes hold attendance and point data, and two
 * comparers sort recommended guilds by level or free joining.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using GameKernel;
using System;
using System.Text;


#region class BuffInfo
public class BuffInfo
{
    /// <summary>
    /// Members without explicit values run 0..11, with Stamina as an alias of 0. EventHeroBuyOpen
    /// is 23, the two top-hero discounts are 31 and 32, and MAX follows at 33. Server integers are
    /// cast straight to this enum, so the numbers must match the server's.
    /// </summary>
    public enum FunctionType
    {
        StaminaPotion,
        ExpPotion,
        GoldPotion,
        DailyGem,
        CharacterBuyDiscount1Peice,
        CharacterBuyDiscount11Peice,
        HonorPotion,
        StaminaChargePotion,
        RepurchaseLimits,
        EventCharacterBuyDiscount1Peice,
        EventHero,
        Strengthen,
        Stamina = StaminaPotion,	// the stage info's name for the stamina potion
        EventHeroBuyOpen = 23,
        TopHeroBuyDiscount1Peice = 31,
        TopHeroBuyDiscount11Peice = 32,
        MAX
    }

    public bool bGuild = false;
    public bool bEvent = false;
    public bool bGuildShop = false;

    public string title = string.Empty;
    public string desc = string.Empty;
    public string sprite = string.Empty;
    /// <summary>
    /// DateTime.Today is midnight of the current day. A new buff is therefore already expired by
    /// expire_time, and its event window is empty.
    /// </summary>
    public DateTime expire_time = DateTime.Today;
	public DateTime start_time = DateTime.Today;
	public DateTime end_time = DateTime.Today;
    public FunctionType buff_type;	
	public int buff_value_1 = 0;
	public int buff_value_2 = 0;
	public int buff_value_3 = 0;
    public sbyte use_period = 0;    // 영구 사용으로 할지 않할지 여부. 1 : 사용 , 0 : 사용 안 함.
    public byte ex_option = 0;

    // 활성상태인지 체크 이벤트일 경우 사용 기한을 체크한다.
    public bool IsActive()
    {
        // Event buffs are active when use_period is 0 or when now lies strictly between start_time
        // and end_time. Other buffs are active until expire_time.
        if (bEvent)
        {
            if (use_period == 0)
            {
                return true;
            }
            if (start_time < DateTime.Now &&
                end_time > DateTime.Now)
            {
                return true;
            }
            return false;
        }
        else
        {
            if (expire_time > DateTime.Now)
            {
                return true;
            }
            return false;
        }
    }

    // 시한이 만료되었는지 확인.
    public bool IsTimeOut()
    {
        // Not simply the opposite of IsActive: only end_time is checked, so an event that has not
        // started yet is inactive but not timed out.
        if (bEvent)
        {
            if (use_period == 0)
            {
                return false;
            }

            if (end_time > DateTime.Now)
            {
                return false;
            }
            return true;
        }
        else
        {
            if (expire_time > DateTime.Now)
            {
                return false;
            }
            return true;
        }
    }

    public string remain_time
    {
        get
        {
            StringBuilder builder = new StringBuilder();
            // Lists the nonzero days, hours and minutes of the remaining span with localized
            // units. Seconds are dropped, so under one minute gives an empty string, and after
            // expiry the components are negative.
            TimeSpan term = expire_time - DateTime.Now;
            if (0 != term.Days)
            {                
                builder.Append(term.Days.ToString());
                builder.Append(LocaleString.Find("Common.Day"));
                builder.Append(" ");
            }
            if (0 != term.Hours)
            {
                builder.Append(term.Hours.ToString());
                builder.Append(LocaleString.Find("Common.Hour"));
                builder.Append(" ");
            }
            if (0 != term.Minutes)
            {
                builder.Append(term.Minutes.ToString());
                builder.Append(LocaleString.Find("Common.Minute"));
            }
            return builder.ToString();
        }
    }

    public string event_time
    {
        get
        {
            // DateTime months and days start at 1, so those parts always print; hour and minute
            // are skipped when 0. A start of March 5 at 00:30 prints the month, the day and 30
            // minutes.
            if (use_period == 0)
            {
                return LocaleString.Find("Common.Limitless");
            }
            StringBuilder builder = new StringBuilder();
            if (0 != start_time.Month)
            {
                builder.Append(start_time.Month.ToString());
                builder.Append(LocaleString.Find("Common.Month"));
                builder.Append(" ");
            }
            if (0 != start_time.Day)
            {
                builder.Append(start_time.Day.ToString());
                builder.Append(LocaleString.Find("Common.Day"));
                builder.Append(" ");
            }
            if (0 != start_time.Hour)
            {
                builder.Append(start_time.Hour.ToString());
                builder.Append(LocaleString.Find("Common.Hour_1"));
                builder.Append(" ");
            }
            if (0 != start_time.Minute)
            {
                builder.Append(start_time.Minute.ToString());
                builder.Append(LocaleString.Find("Common.Minute"));
            }
            builder.Append(" ~ ");
            if (0 != end_time.Month)
            {
                builder.Append(end_time.Month.ToString());
                builder.Append(LocaleString.Find("Common.Month"));
                builder.Append(" ");
            }
            if (0 != end_time.Day)
            {
                builder.Append(end_time.Day.ToString());
                builder.Append(LocaleString.Find("Common.Day"));
                builder.Append(" ");
            }
            if (0 != end_time.Hour)
            {
                builder.Append(end_time.Hour.ToString());
                builder.Append(LocaleString.Find("Common.Hour_1"));
                builder.Append(" ");
            }
            if (0 != end_time.Minute)
            {
                builder.Append(end_time.Minute.ToString());
                builder.Append(LocaleString.Find("Common.Minute"));
            }
            return builder.ToString();
        }
    }

	
	// 이벤트 시간이 겹쳐 정확하게 표기하기가 모호해 월일만 표기
	public string event_time_MonthDay
	{
		// Month and day only, with the same "limitless" text when use_period is 0.
		get
		{
            if (use_period == 0)
            {
                return LocaleString.Find("Common.Limitless");
            }
			StringBuilder builder = new StringBuilder();
			if( 0 != start_time.Month )
			{
				builder.Append( start_time.Month.ToString() );
				builder.Append( LocaleString.Find( "Common.Month" ) );
				builder.Append( " " );
			}
			if( 0 != start_time.Day )
			{
				builder.Append( start_time.Day.ToString() );
				builder.Append( LocaleString.Find( "Common.Day" ) );
			}
			builder.Append( " ~ " );

			if( 0 != end_time.Month )
			{
				builder.Append( end_time.Month.ToString() );
				builder.Append( LocaleString.Find( "Common.Month" ) );
				builder.Append( " " );
			}
			if( 0 != end_time.Day )
			{
				builder.Append( end_time.Day.ToString() );
				builder.Append( LocaleString.Find( "Common.Day" ) );
			}
			return builder.ToString();
		}
	}
}
#endregion

#region class PackageItemInfo
/// <summary>
/// Purchase row from the server; displayPrice is a float kept beside the integer price.
/// </summary>
public class PackageItemInfo
{
	public long shop_no = 0;
	public int quantity = 0;
	public int price = 0;
	public float displayPrice = 0;
	public int package_index = 0;
	public int purchase_cnt = 0;
	public string shop_type = string.Empty;
	public string item_type = string.Empty;
	public string product_id = string.Empty;
	public string cash_type = string.Empty;
	public string title = string.Empty;
	public string desc = string.Empty;
    public string image_url = string.Empty;
};

public class PremiumPurchaseInfo
{
	public long shop_no = 0;
	public int purchase_cnt = 0;
	public string shop_type = string.Empty;
};
#endregion

#region PopUpShop
/// <summary>
/// Serializable lets Unity's serializer include these public fields.
/// </summary>
[System.Serializable]
public class PopupShopItemInfo
{
    /// <summary>
    /// Event names to compare against Trigger. They are mutable static fields.
    /// </summary>
    public static string Event_Show_Improve = "Event_Improve";
    public static string Event_Show_LoginPoint = "Event_LoginPoint";
    public static string Event_Show_MonsterWave = "Event_MonsterWave";
    public static string Event_Show_StageClear = "Event_StageClear";
    public static string Event_Show_LevelUp = "Event_LevelUp";
    public static string Event_Show_SkillLevelUp = "Event_SkillLevelUp";
    public static string Event_Show_AttendenceReward = "Event_AttendenceReward";
    public static string Event_Show_ClearPartyReward = "Event_ClearPartyReward";
    public static string Event_Show_ShopUp = "Event_ShopUp";
    public enum E_Type
    {
        Package,
    }

    public int Index = 0;
    public E_Type Type;
    public string StoreProductId = string.Empty;
    public int Price = 0;
    public float DisplayPrice = 0;
    public int RegenHour = 0;
    public int RegenAfterPurchase = 0;
    public int RegenProb = 0;
    public bool IsPremiumItem;
    public int ShopNo = 0;
    public string shop_type = string.Empty;
    public string[] LimitValue1 = null;
    public int LimitValue2 = 0;
    public int LimitValue3 = 0;
    public int LimitValue4 = 0;
    public int LimitValue5 = 0;
    public int LimitValue6 = 0;
    public int LimitValue7 = 0;
    public int LimitValue8 = 0;
    public string ImgUrl = string.Empty;
    public string Trigger = string.Empty;
}
#endregion 

#region ShopItemInfo
public class ShopItemInfo
{
	public ShopItem recordShopItem;

	/// <summary>
	/// Each backing field below overrides the matching value of recordShopItem. Zero or empty means
	/// "not set", and the getter then falls back to the record when one is present.
	/// </summary>
	int index				= 0;
	ShopItem.eType type		= ShopItem.eType.character;
    ShopItem.eCashType cashType = ShopItem.eCashType.none;
	string storeProductId	= string.Empty;
	int period				= 0;
	int repurchase_period	= 0;
	int quantity			= 0;
	int bonusquantity		= 0;
	int price				= 0;
    float display_price     = 0;		// Display Price = IAP Price
	public string shop_type = string.Empty;
	string titleKey			= string.Empty;
	string descKey			= string.Empty;
	string sprite			= string.Empty;

	public int Index
	{
		get
		{
			// Example: with index 0 and a record of Index 5 the getter returns 5. Assigning 0
			// restores the fallback.
			if( 0 == index )
			{
				if( null != recordShopItem )
				{
					return ( int )recordShopItem.Index;
				}
			}
			return index;
		}
		set { index = value; }
	}
	public ShopItem.eType Type
	{
		get
		{
			// While a record is set, the enum member with underlying value 0 cannot act as an
			// override; the getter reads the record's type instead. CashType behaves the same way.
			if( 0 == ( int )type )
			{
				if( null != recordShopItem )
				{
					return recordShopItem.Type;
				}
			}
			return type;
		}
		set { type = value; }
	}
	public ShopItem.eCashType CashType
	{
		get
		{
			if ( 0 == ( int )cashType )
			{
				if( null != recordShopItem )
				{
					return recordShopItem.CashType;
				}
			}
			return cashType;
		}
		set { cashType = value; }
	}
	public string StoreProductId
	{
		get
		{
			if( string.IsNullOrEmpty( storeProductId ) )
			{
				if( null != recordShopItem )
				{
					return recordShopItem.StoreProductId;
				}
			}
			return storeProductId;
		}
		set { storeProductId = value; }
	}
	public int Period
	{
		get
		{
			if( 0 == period )
			{
				if( null != recordShopItem )
				{
					return ( int )recordShopItem.Period;
				}
			}
			return period;
		}
		set { period = value; }
	}
	public int RePurchasePeriod
	{
		get
		{
			if( 0 == repurchase_period )
			{
				if( null != recordShopItem )
				{
					return ( int )recordShopItem.RePurchasePeriod;
				}
			}
			return repurchase_period;
		}
		set { repurchase_period = value; }
	}
	public int Quantity
	{
		get
		{
			if( 0 == quantity )
			{
				if( null != recordShopItem )
				{
					return ( int )recordShopItem.Quantity;
				}
			}
			return quantity;
		}
		set { quantity = value; }
	}
	public int BonusQuantity
	{
		get
		{
			if( 0 == bonusquantity )
			{
				if( null != recordShopItem )
				{
					return ( int )recordShopItem.BonusQuantity;
				}
			}
			return bonusquantity;
		}
		set { bonusquantity = value; }
	}
	public int Price
	{
		get
		{
			if( 0 == price )
			{
				if( null != recordShopItem )
				{
					return ( int )recordShopItem.Price;
				}
			}
			return price;
		}
		set { price = value; }
	}
	public float DisplayPrice
    {
        get
        {
            // The fallback is the record's Price cast to int; the record exposes no separate
            // display price here.
            if (0 == display_price)
            {
                if (null != recordShopItem)
                {
                    return (int)recordShopItem.Price;
                }
            }
            return display_price;
        }
        set { display_price = value; }
    }
	public string TitleKey
	{
		get
		{
			if( string.IsNullOrEmpty( titleKey ) )
			{
				if( null != recordShopItem )
				{
					return recordShopItem.TitleKey;
				}
			}
			return titleKey;
		}
		set { titleKey = value; }
	}
	public string DescKey
	{
		get
		{
			if( string.IsNullOrEmpty( descKey ) )
			{
				if( null != recordShopItem )
				{
					return recordShopItem.DescKey;
				}
			}
			return descKey;
		}
		set { descKey = value; }
	}
	public string Sprite
	{
		// Sprite has no record fallback.
		get { return sprite; }
		set { sprite = value; }
	}
}
#endregion

#region class GulidShopInfo
/// <summary>
/// Clear resets the other fields to their initial values but leaves free_Join and introduction_msg
/// unchanged.
/// </summary>
public class GulilBaseInfo
{
    public int guild_no = 0;
    public int mark_icon_index = 0;
    public int markBack_icon_index = 0;

    public string guild_name = string.Empty;
    public bool free_Join = true;
    public string introduction_msg = string.Empty;

    public bool joined_Guild = false;
    public bool submmitted_Guild = false;
    public bool isGuild_Master = false;
    public bool isGuild_SubMaster = false;
    public bool delegate_Master = true;

    /// <summary>
    /// DateTime.Now is taken when the object is created and again on Clear.
    /// </summary>
    public DateTime attend_Time = DateTime.Now;
    public DateTime reward_date = DateTime.Now;

    public void Clear()
    {
        guild_no			= 0;
        guild_name = string.Empty;

        mark_icon_index		= 0;
        markBack_icon_index = 0;

        joined_Guild        = false;
        submmitted_Guild    = false;
        isGuild_Master      = false;
        isGuild_SubMaster   = false;
        delegate_Master		= true;

        attend_Time			= DateTime.Now;
        reward_date         = DateTime.Now;
    }
}

public class GuildInfo
{
	public int guild_no					= 0;
	public int mark_icon_index			= 0;
	public int markBack_icon_index		= 0;
	public int Lv						= 1;
    public int member_Count             = 0;
    /// <summary>
    /// Starts at 50, and Clear restores 50.
    /// </summary>
    public int member_CountMax          = 50;

	public bool block_Join				= false;

	public string guild_name			= string.Empty;
	
	public bool free_Join				= true;
    public bool delegate_Master         = false;
	public int Joinlimit_userLv			= 1;
	
	public ulong guild_Point			= 0;
	public ulong guild_Point_Max		= 0;

	public string master_nickName		= string.Empty;
	public string introduction_msg		= string.Empty;
	public string notice_msg			= string.Empty;
	public DateTime foundation_date		= DateTime.Now;
	public DateTime prev_attend_date    = DateTime.Now;
	public DateTime attend_date			= DateTime.Now;

    public int prev_attend_cnt          = 0;
    public int attend_cnt               = 0;

    public List<BuffInfo> guild_BuffList = new List<BuffInfo>();

	public void Clear()
	{
		guild_no			= 0;
		guild_name			= string.Empty;
		Lv					= 1;
		mark_icon_index		= 0;
        markBack_icon_index	= 0;

        member_Count		= 0;
        member_CountMax		= 50;

		block_Join			= false;
		free_Join			= true;
        delegate_Master     = false;
		Joinlimit_userLv	= 1;

		guild_Point			= 0;
		guild_Point_Max		= 0;

		master_nickName		= string.Empty;
		introduction_msg	= string.Empty;
		notice_msg			= string.Empty;
		foundation_date		= DateTime.Now;
        prev_attend_date    = DateTime.Now;
        attend_date			= DateTime.Now;

        prev_attend_cnt     = 0;
        attend_cnt          = 0;

        guild_BuffList.Clear();
	}

    /// <summary>
    /// Checks prev_attend_date first and attend_date second against yesterday's calendar date,
    /// returning 0 when neither matches. With prev_attend_date yesterday and prev_attend_cnt 12, it
    /// returns 12.
    /// </summary>
    public int GetAttend_Yesterday()
    {
        if (prev_attend_date.Date == DateTime.Now.AddDays(-1).Date)
            return prev_attend_cnt;
        else if (attend_date.Date == DateTime.Now.AddDays(-1).Date)
            return attend_cnt;

        return 0;
    }

    /// <summary>
    /// Same pair of checks, against today's date.
    /// </summary>
    public int GetAttend_Today()
    {
        if (prev_attend_date.Date == DateTime.Now.Date)
            return prev_attend_cnt;
        else if (attend_date.Date == DateTime.Now.Date)
            return attend_cnt;

        return 0;
    }

    public bool IsAttendToday()
    {
        // Compares calendar dates only, ignoring the time of day.
        return attend_date.Date == DateTime.Now.Date;
    }

    /// <summary>
    /// True when the current points plus the optional addition reach the maximum. With the default
    /// maximum of 0 it is always true.
    /// </summary>
    public bool IsFullGuildPoint(ulong addGuildPoint = 0)
    {
        if (guild_Point + addGuildPoint >= guild_Point_Max)
            return true;

        return false;
    }
}
#endregion

#region class RecommendGuildInfo
public class RecommendGuildComparer_Level : IComparer<RecommendGuildInfo>
{
    /// <summary>
    /// Ascending by level, so lower-level guilds sort first.
    /// </summary>
    public int Compare(RecommendGuildInfo lhs, RecommendGuildInfo rhs)
    {
        return lhs.Lv.CompareTo(rhs.Lv);
    }
}

public class RecommendGuildComparer_FreeJoin : IComparer<RecommendGuildInfo>
{
    /// <summary>
    /// bool.CompareTo orders false before true, so guilds without free joining sort first.
    /// </summary>
    public int Compare(RecommendGuildInfo lhs, RecommendGuildInfo rhs)
    {
        return lhs.free_Join.CompareTo(rhs.free_Join);
    }
}
#endregion
