/*
 * Shop tab rows, each with a tab type and a list of ShopItem entries. Each entry has an item type,
 * a currency type, a price, quantities and periods.
 */
using GameKernel;

public class ShopItem
{
	public enum eType
	{
		None					= 0,
		/// <summary>
		/// character equals None (0), so HighHero is 1 and each later value counts on from there,
		/// up to TopHero at 21.
		/// </summary>
		character				= None,	// None as the shop info's item reads it
		HighHero,
		NormalHero,
		RGBRune,
		GoldRune,
		HighRGBRune,
		HighGoldRune,
		Stamina,
		StaminaPotion,
		ExpPotion,
		GoldPotion,
		ExtendInven,
		Gem,
		Gold,
		FreeGem,
		Package,
		EventHero,
        UserLvExtensionReset,
        NicNameChange,
        SacrificeStamp,
        EventHeroBuyOpen,
        TopHero,
	};

	public enum eCashType
	{
		None			= 0,
		/// <summary>
		/// none equals None (0), so either spelling reads as the same value.
		/// </summary>
		none			= None,	// None as the shop info's item reads it
		Gold			= 1,
		Gem				= 2,
		FriendsPt		= 3,
		HonorPt			= 4,
		Cash			= 5,
		Free			= 6,
	}

	public readonly SecureInt	Index			= 0;
	public readonly eType		Type			= eType.HighHero;
	public readonly eCashType	CashType		= eCashType.Gold;
	public readonly string		StoreProductId	= string.Empty;
	public readonly string		ShopType		= string.Empty;
	public readonly SecureInt	Period			= 0;
	public readonly SecureInt	RePurchasePeriod= 0;
	public readonly SecureInt	Quantity		= 0;
	public readonly SecureInt	BuffValue		= 0;	// Pack - char, Rune Option
	public readonly SecureInt	BonusQuantity	= 0;
	public readonly SecureInt	Price			= 0;
	public readonly string		TitleKey		= string.Empty;
	public readonly string		DescKey			= string.Empty;
}

/// <summary>
/// Table의 Record
/// </summary> 
public class Record_ShopInfo : Record
{
	public enum eTabType
	{
		/// <summary>
		/// The tabs start at 1, so Rune is 2 and EtcCashItem is 5.
		/// </summary>
		Hero			= 1,
		Rune,
		Function,
		FreeGem,
		EtcCashItem,
	}

	/// <summary>
	/// Index defaults to 1 here, unlike the other rows, which default to 0.
	/// </summary>
	public readonly SecureInt	Index		= 1;
	public readonly eTabType	Type		= eTabType.Hero;
	public			ShopItem[]	ShopItemList;
}
