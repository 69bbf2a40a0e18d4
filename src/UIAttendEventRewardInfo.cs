/*
 * Draws one day cell of an attendance event reward list. Refresh first calls PreRefresh to hide
 * every reward sprite and stamp marker. It then shows one sprite and sets the label text from
 * ItemInfo.type, and for point and clan rewards also from ItemInfo.index. Last, it asks
 * AttendRewardManager whether this day, for the event code in AttendType, is paid and whether it
 * is the current day, and shows Check or TodayStamp to match. ItemInfo, attendNo and AttendType
 * must all be set before Refresh is called.
 */
using UnityEngine;

public class UIAttendEventRewardInfo : MonoBehaviour
{
	/// <summary>
	/// Day number written into Label_Day, and the day passed to AttendRewardManager for the paid
	/// and current-day checks.
	/// </summary>
	public int attendNo;

	public UILabel Label_Day;

	public UILabel Label;

	public GameObject SpriteCoin;

	public GameObject SpriteGem;

	public GameObject SpriteStemina;

	public GameObject SpriteHonor;

	public GameObject SpriteGuildPt;

	public GameObject SpriteLoyaltyPt;

	public GameObject SpriteFriendShip;

	public GameObject SpriteHero;

	public GameObject SpriteRune;

	public GameObject SpriteGoldRune;

	public GameObject SpriteExpPotion;

	public GameObject SpriteGoldPotion;

	public GameObject SpriteHeroSelect;

	public GameObject SpriteRuneSelect;

	public GameObject SpriteGoldRuneSelect;

	public GameObject SpriteRandomEvolutionTicket;

	public GameObject SpriteSoulStamp;

	public GameObject Check;

	public GameObject Today;

	public GameObject Item;

	public GameObject TodayStamp;

	public GameObject SpriteBG_1;

	/// <summary>
	/// Reward data: type selects the branch in Refresh, index picks a sub-kind or a locale key
	/// suffix, and amount is the count shown.
	/// </summary>
	public AttachedItemJson ItemInfo = new AttachedItemJson();

	/// <summary>
	/// Only "DD", "RA" and "RN" lead to a stamp check; any other value, including the empty
	/// default, leaves Check and TodayStamp hidden.
	/// </summary>
	public string AttendType = string.Empty;

	public void Refresh()
	{
		// Each branch below only switches sprites on, so this reset must run first, or a reused
		// cell would keep the sprite from its previous reward.
		PreRefresh();
		AttachedItemJson.E_Type eType = (AttachedItemJson.E_Type)ItemInfo.type;
		switch (eType)
		{
		case AttachedItemJson.E_Type.Gold:
			SpriteCoin.SetActive(true);
			// The "#,0" format groups thousands and drops decimals, so amount 12345 shows as
			// "12,345" (separator depends on culture), with the localized name on the next line.
			Label.text = $"{ItemInfo.amount:#,0}\n{LocaleString.Find("Lobby.AttendReward.Gold")}";
			break;
		case AttachedItemJson.E_Type.Gemstone:
			SpriteGem.SetActive(true);
			Label.text = $"{ItemInfo.amount:#,0}\n{LocaleString.Find("Lobby.AttendReward.Gem")}";
			break;
		case AttachedItemJson.E_Type.Point:
		{
			// Index is read as a point kind; a point kind not listed here shows no sprite and
			// leaves Label text unchanged.
			switch ((AttachedItemJson.E_PointType)ItemInfo.index)
			{
			case AttachedItemJson.E_PointType.Stamina:
				SpriteStemina.SetActive(true);
				Label.text = $"{ItemInfo.amount:#,0}\n{LocaleString.Find("Lobby.AttendReward.Stamana")}";
				break;
			case AttachedItemJson.E_PointType.FriendShipPoint:
				SpriteFriendShip.SetActive(true);
				Label.text = $"{ItemInfo.amount:#,0}\n{LocaleString.Find("Lobby.AttendReward.FriendShip")}";
				break;
			case AttachedItemJson.E_PointType.HonorPoint:
				SpriteHonor.SetActive(true);
				Label.text = $"{ItemInfo.amount:#,0}\n{LocaleString.Find("Lobby.AttendReward.Honor")}";
				break;
			case AttachedItemJson.E_PointType.RandEvolutionTicket:
				SpriteRandomEvolutionTicket.SetActive(true);
				// Unlike the other point rewards, this text is name, then raw amount, then suffix,
				// on one line with no thousands grouping.
				Label.text = LocaleString.Find("Common.RandomEvolutionTicket") + ItemInfo.amount + LocaleString.Find("Shop.Mail.ForAmount");
				break;
			case AttachedItemJson.E_PointType.SoulStamp:
				SpriteSoulStamp.SetActive(true);
				Label.text = LocaleString.Find("Shop.SoulStamp") + ItemInfo.amount + LocaleString.Find("Shop.Mail.ForAmount");
				break;
			}
			break;
		}
		case AttachedItemJson.E_Type.RuneGacha:
		case AttachedItemJson.E_Type.RuneIndex:
		{
			// Rune rewards switch on the background and the label explicitly, because PreRefresh
			// resets neither.
			SpriteBG_1.SetActive(true);
			Label.gameObject.SetActive(true);
			bool isGoldRune = false;
			// Indexes 20 to 23 get the gold rune sprite; any other index gets the normal rune
			// sprite.
			int[] goldRuneIndexes = new int[4] { 20, 21, 22, 23 };
			foreach (int goldRuneIndex in goldRuneIndexes)
			{
				if (goldRuneIndex == ItemInfo.index)
				{
					isGoldRune = true;
					break;
				}
			}
			if (isGoldRune)
			{
				SpriteGoldRune.SetActive(true);
			}
			else
			{
				SpriteRune.SetActive(true);
			}
			string runeName = string.Empty;
			// The name comes from a locale key built from the index, with fallback key
			// "Mail.Gacha.Rune.0". The amount is added only above 1: index 21 with amount 3 gives
			// "<name> 3<suffix>", and amount 1 gives the name alone. The fallback name never gets
			// an amount.
			if (LocaleString.Has("Mail.Gacha.Rune." + ItemInfo.index))
			{
				runeName = LocaleString.Find("Mail.Gacha.Rune." + ItemInfo.index);
				if (1 < ItemInfo.amount)
				{
					runeName = runeName + " " + ItemInfo.amount + LocaleString.Find("Shop.Mail.ForAmount");
				}
			}
			else
			{
				runeName = LocaleString.Find("Mail.Gacha.Rune.0");
			}
			Label.text = runeName;
			break;
		}
		case AttachedItemJson.E_Type.RunePackage:
		{
			SpriteBG_1.SetActive(true);
			Label.gameObject.SetActive(true);
			bool isGoldRunePackage = false;
			// Package indexes 403 to 406 get the gold rune select sprite; all others get the
			// normal rune select sprite.
			int[] goldRunePackageIndexes = new int[4] { 403, 404, 405, 406 };
			foreach (int packageIndex in goldRunePackageIndexes)
			{
				if (packageIndex == ItemInfo.index)
				{
					isGoldRunePackage = true;
					break;
				}
			}
			if (isGoldRunePackage)
			{
				SpriteGoldRuneSelect.SetActive(true);
			}
			else
			{
				SpriteRuneSelect.SetActive(true);
			}
			string runePackageName = string.Empty;
			// Same lookup with fallback to the ".0" key as for runes, but no amount is ever added.
			runePackageName = ((!LocaleString.Has("Mail.Package.Rune." + ItemInfo.index)) ? LocaleString.Find("Mail.Package.Rune.0") : LocaleString.Find("Mail.Package.Rune." + ItemInfo.index));
			Label.text = runePackageName;
			break;
		}
		// All three hero gacha types share one display: the hero sprite plus a name looked up by
		// index, falling back to "Mail.Gacha.Hero.0".
		case AttachedItemJson.E_Type.HeroGachaGrade:
		case AttachedItemJson.E_Type.HeroGachaIndex:
		case AttachedItemJson.E_Type.HeroGachaGradeMaxLevel:
		{
			SpriteBG_1.SetActive(true);
			Label.gameObject.SetActive(true);
			SpriteHero.SetActive(true);
			string heroGachaName = string.Empty;
			if (LocaleString.Has("Mail.Gacha.Hero." + ItemInfo.index))
			{
				heroGachaName = LocaleString.Find("Mail.Gacha.Hero." + ItemInfo.index);
			}
			else
			{
				heroGachaName = LocaleString.Find("Mail.Gacha.Hero.0");
			}
			Label.text = heroGachaName;
			break;
		}
		case AttachedItemJson.E_Type.HeroPackage:
		{
			SpriteBG_1.SetActive(true);
			Label.gameObject.SetActive(true);
			SpriteHeroSelect.SetActive(true);
			string heroPackageName = string.Empty;
			if (LocaleString.Has("Mail.Package.Hero." + ItemInfo.index))
			{
				heroPackageName = LocaleString.Find("Mail.Package.Hero." + ItemInfo.index);
			}
			else
			{
				heroPackageName = LocaleString.Find("Mail.Package.Hero.0");
			}
			Label.text = heroPackageName;
			break;
		}
		case AttachedItemJson.E_Type.StaminaPotion:
			SpriteStemina.SetActive(true);
			// Potions show the name, then the amount followed by the localized hour unit, so
			// amount 2 gives "<name>\n2<hour>".
			Label.text = $"{LocaleString.Find("Lobby.AttendReward.StamanaPotion")}\n{ItemInfo.amount}{LocaleString.Find("Common.Hour")}";
			break;
		case AttachedItemJson.E_Type.ExpPotion:
			SpriteExpPotion.SetActive(true);
			Label.text = $"{LocaleString.Find("Lobby.AttendReward.ExpPotion")}\n{ItemInfo.amount}{LocaleString.Find("Common.Hour")}";
			break;
		case AttachedItemJson.E_Type.GoldPotion:
			SpriteGoldPotion.SetActive(true);
			Label.text = $"{LocaleString.Find("Lobby.AttendReward.GoldPotion")}\n{ItemInfo.amount}{LocaleString.Find("Common.Hour")}";
			break;
		case AttachedItemJson.E_Type.Clan:
		{
			// Index is read as a guild point kind; any other value shows no sprite and leaves
			// Label text unchanged.
			switch ((AttachedItemJson.E_GuildType)ItemInfo.index)
			{
			case AttachedItemJson.E_GuildType.GuildPoint:
				SpriteGuildPt.SetActive(true);
				Label.text = $"{ItemInfo.amount:#,0}\n{LocaleString.Find("Lobby.AttendReward.GuildPt")}";
				break;
			case AttachedItemJson.E_GuildType.LoyaltyPoint:
				SpriteLoyaltyPt.SetActive(true);
				Label.text = $"{ItemInfo.amount:#,0}\n{LocaleString.Find("Lobby.AttendReward.LoyaltyPt")}";
				break;
			}
			break;
		}
		default:
			// An unknown reward type is logged as JSON and shows no reward sprite; the day label
			// and stamp logic below still run.
			Debug.LogError(LitJson.JsonMapper.ToJson(ItemInfo));
			break;
		}
		// The localized day string is a format pattern whose {0} receives attendNo.
		Label_Day.text = string.Format(LocaleString.Find("Lobby.Event.Days"), attendNo);
		// For each event code, a paid day shows TodayStamp if it is also the current day and Check
		// otherwise; an unpaid day shows neither.
		if ("DD" == AttendType)
		{
			if (AttendRewardManager.instance.IsAttendEventPayment(AttendRewardManager.eAttendEvent.eAttendEvent_DD, attendNo))
			{
				if (AttendRewardManager.instance.IsAttendEventCurrentDay(AttendRewardManager.eAttendEvent.eAttendEvent_DD, attendNo))
				{
					TodayStamp.SetActive(true);
				}
				else
				{
					Check.SetActive(true);
				}
			}
		}
		else if ("RA" == AttendType)
		{
			if (AttendRewardManager.instance.IsAttendEventPayment(AttendRewardManager.eAttendEvent.eAttendEvent_RA, attendNo))
			{
				if (AttendRewardManager.instance.IsAttendEventCurrentDay(AttendRewardManager.eAttendEvent.eAttendEvent_RA, attendNo))
				{
					TodayStamp.SetActive(true);
				}
				else
				{
					Check.SetActive(true);
				}
			}
		}
		else if ("RN" == AttendType && AttendRewardManager.instance.IsAttendEventPayment(AttendRewardManager.eAttendEvent.eAttendEvent_RN, attendNo))
		{
			// Here the payment test sits in the else-if condition, but the outcome matches the DD
			// and RA branches.
			if (AttendRewardManager.instance.IsAttendEventCurrentDay(AttendRewardManager.eAttendEvent.eAttendEvent_RN, attendNo))
			{
				TodayStamp.SetActive(true);
			}
			else
			{
				Check.SetActive(true);
			}
		}
	}

	/// <summary>
	/// Hides every reward sprite plus Check, Today and TodayStamp. SpriteBG_1 and the Label object
	/// are not reset here, so they stay as an earlier Refresh left them.
	/// </summary>
	private void PreRefresh()
	{
		SpriteCoin.SetActive(false);
		SpriteGem.SetActive(false);
		SpriteStemina.SetActive(false);
		SpriteHonor.SetActive(false);
		SpriteGuildPt.SetActive(false);
		SpriteLoyaltyPt.SetActive(false);
		SpriteFriendShip.SetActive(false);
		SpriteHero.SetActive(false);
		SpriteRune.SetActive(false);
		SpriteGoldRune.SetActive(false);
		SpriteExpPotion.SetActive(false);
		SpriteGoldPotion.SetActive(false);
		SpriteHeroSelect.SetActive(false);
		SpriteRuneSelect.SetActive(false);
		SpriteGoldRuneSelect.SetActive(false);
		SpriteRandomEvolutionTicket.SetActive(false);
		SpriteSoulStamp.SetActive(false);
		Check.SetActive(false);
		Today.SetActive(false);
		TodayStamp.SetActive(false);
	}
}
