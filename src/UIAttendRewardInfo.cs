/*
 * Draws one day cell of the login attendance reward calendar each time its object is enabled.
 * UpdateInfo resets every sprite and marker to a small default layout, then picks the sprite and
 * text by matching the string ItemInfo.provideType. For rune and hero gacha or package rewards on
 * days 7, 14, 21 and 28, it switches to a large layout through MakeBigSprite. It then compares
 * iDay with AttendRewardManager.attendCount to check off earlier days. For the cell equal to
 * attendCount it starts Coroutine_Today, which waits for the attendance panel's showFinished flag
 * before showing and fading in the today marker.
 */
using System.Collections;
using UnityEngine;

public class UIAttendRewardInfo : MonoBehaviour
{
	/// <summary>
	/// Index compared directly with attendCount, and turned into the shown day number by
	/// IndexToDay.
	/// </summary>
	public int iDay;

	public UILabel Label_Day;

	public UILabel Label;

	public UILabel Label_Amount_Big;

	public GameObject SpriteCoin;

	public GameObject SpriteGem;

	public GameObject SpriteStemina;

	public GameObject SpriteHonor;

	public GameObject SpriteGuildPt;

	public GameObject SpriteLoyaltyPt;

	public GameObject SpriteFriendShip;

	public GameObject SpriteHero;

	public GameObject SpriteRune;

	public GameObject SpriteExpPotion;

	public GameObject SpriteGoldPotion;

	public GameObject SpriteSmallHeroRandom;

	public GameObject SpriteSmallHeroSelect;

	public GameObject SpriteSmallPikunRandom;

	public GameObject SpriteSmallRuneRGBRandom;

	public GameObject SpriteSmallRuneRGBSelect;

	public GameObject SpriteSmallRuneGoldRandom;

	public GameObject SpriteSmallRuneGoldSelect;

	public GameObject SpriteBigHeroSelect;

	public GameObject SpriteBigRuneSelect;

	public GameObject SpriteBigGoldRuneSelect;

	public GameObject SpriteRandomEvolutionTicket;

	public GameObject SpriteSoulStamp;

	public GameObject Check;

	public GameObject CheckBig;

	public GameObject Today;

	public GameObject TodayBig;

	public GameObject Item;

	public GameObject TodayStamp;

	public GameObject TodayStampBig;

	public GameObject SpriteBG_1;

	public GameObject SpriteBG_2;

	/// <summary>
	/// Latest localized name from NameSetting; MakeBigSprite reads it, so it must be set before
	/// that call.
	/// </summary>
	public string gachaName;

	public bool isBigDay;

	public AttachedItemJson ItemInfo = new AttachedItemJson();

	/// <summary>
	/// Enabling is the only trigger for a redraw, so iDay and ItemInfo must be set before the
	/// object is activated.
	/// </summary>
	private void OnEnable()
	{
		UpdateInfo();
	}

	/// <summary>
	/// Swaps background BG_1 for BG_2 and the normal label for Label_Amount_Big, which shows
	/// gachaName; the caller then switches on the matching icon.
	/// </summary>
	private void MakeBigSprite()
	{
		SpriteBG_1.SetActive(false);
		SpriteBG_2.SetActive(true);
		Label.gameObject.SetActive(false);
		Label_Amount_Big.gameObject.SetActive(true);
		Label_Amount_Big.text = gachaName;
	}

	/// <summary>
	/// Name is a key prefix ending in a dot. With prefix "Mail.Gacha.Rune." and index 21, it
	/// returns "Mail.Gacha.Rune.21" if that key exists, else "Mail.Gacha.Rune.0".
	/// </summary>
	private string NameSetting(string Name)
	{
		string text = string.Empty;
		text = ((!LocaleString.Has(Name + ItemInfo.index)) ? LocaleString.Find(Name + "0") : LocaleString.Find(Name + ItemInfo.index));
		return text;
	}

	private void UpdateInfo()
	{
		// Puts everything back to the small default layout so a re-enabled cell drops its previous
		// reward's state.
		SpriteCoin.SetActive(false);
		SpriteGem.SetActive(false);
		SpriteStemina.SetActive(false);
		SpriteHonor.SetActive(false);
		SpriteGuildPt.SetActive(false);
		SpriteLoyaltyPt.SetActive(false);
		SpriteFriendShip.SetActive(false);
		SpriteHero.SetActive(false);
		SpriteRune.SetActive(false);
		SpriteExpPotion.SetActive(false);
		SpriteGoldPotion.SetActive(false);
		SpriteRandomEvolutionTicket.SetActive(false);
		SpriteSmallHeroRandom.SetActive(false);
		SpriteSmallHeroSelect.SetActive(false);
		SpriteSmallPikunRandom.SetActive(false);
		SpriteSmallRuneRGBRandom.SetActive(false);
		SpriteSmallRuneRGBSelect.SetActive(false);
		SpriteSmallRuneGoldRandom.SetActive(false);
		SpriteSmallRuneGoldSelect.SetActive(false);
		Check.SetActive(false);
		CheckBig.SetActive(false);
		TodayStamp.SetActive(false);
		SpriteSoulStamp.SetActive(false);
		SpriteBigHeroSelect.SetActive(false);
		SpriteBigRuneSelect.SetActive(false);
		SpriteBigGoldRuneSelect.SetActive(false);
		Today.SetActive(false);
		TodayBig.SetActive(false);
		TodayStampBig.SetActive(false);
		Label.gameObject.SetActive(true);
		Label_Amount_Big.gameObject.SetActive(false);
		SpriteBG_1.SetActive(true);
		SpriteBG_2.SetActive(false);
		// Days 7, 14, 21 and 28 use the large layout; isBigDay is recomputed on every redraw.
		isBigDay = false;
		int[] bigDays = new int[4] { 7, 14, 21, 28 };
		// The loop has no break and calls IndexToDay once for each of the four entries.
		for (int i = 0; i < bigDays.Length; i++)
		{
			if (AttendRewardManager.instance.IndexToDay(iDay) == bigDays[i])
			{
				isBigDay = true;
			}
		}
		Label_Day.text = AttendRewardManager.instance.IndexToDay(iDay).ToString();
		// Matches are exact and case-sensitive ("honor" is lowercase). An unmatched type leaves
		// every reward sprite hidden and Label text unchanged.
		if (ItemInfo.provideType == "Gold")
		{
			SpriteCoin.SetActive(true);
			Label.text = $"{ItemInfo.amount:#,0}\n{LocaleString.Find("Lobby.AttendReward.Gold")}";
		}
		else if (ItemInfo.provideType == "Gemstone")
		{
			SpriteGem.SetActive(true);
			Label.text = $"{ItemInfo.amount:#,0}\n{LocaleString.Find("Lobby.AttendReward.Gem")}";
		}
		else if (ItemInfo.provideType == "Stamina")
		{
			SpriteStemina.SetActive(true);
			Label.text = $"{ItemInfo.amount:#,0}\n{LocaleString.Find("Lobby.AttendReward.Stamana")}";
		}
		else if (ItemInfo.provideType == "Friendship")
		{
			SpriteFriendShip.SetActive(true);
			Label.text = $"{ItemInfo.amount:#,0}\n{LocaleString.Find("Lobby.AttendReward.FriendShip")}";
		}
		else if (ItemInfo.provideType == "honor")
		{
			SpriteHonor.SetActive(true);
			Label.text = $"{ItemInfo.amount:#,0}\n{LocaleString.Find("Lobby.AttendReward.Honor")}";
		}
		else if (ItemInfo.provideType == "SoulStamp")
		{
			SpriteSoulStamp.SetActive(true);
			Label.text = $"{ItemInfo.amount:#,0}\n{LocaleString.Find("Shop.SoulStamp")}";
		}
		else if (ItemInfo.provideType == "RandEvolutionTicket")
		{
			SpriteRandomEvolutionTicket.SetActive(true);
			Label.text = $"{ItemInfo.amount:#,0}\n{LocaleString.Find("Lobby.AttendReward.RandomEvolutionTicket")}";
		}
		else if (ItemInfo.provideType == "rgbRune33_R" || ItemInfo.provideType == "rgbRune23_R")
		{
			// In the gacha and package branches, a big day calls MakeBigSprite and then turns on
			// an icon, while other days show a small icon with the name in Label. The amount is
			// not shown in either case.
			gachaName = NameSetting("Mail.Gacha.Rune.");
			if (isBigDay)
			{
				MakeBigSprite();
				SpriteRune.SetActive(true);
			}
			else
			{
				SpriteSmallRuneRGBRandom.SetActive(true);
				Label.text = gachaName;
			}
		}
		else if (ItemInfo.provideType == "rgbRune33_C")
		{
			gachaName = NameSetting("Mail.Package.Rune.");
			if (isBigDay)
			{
				MakeBigSprite();
				SpriteBigRuneSelect.SetActive(true);
			}
			else
			{
				SpriteSmallRuneRGBSelect.SetActive(true);
				Label.text = gachaName;
			}
		}
		else if (ItemInfo.provideType == "GoldRune33_R")
		{
			gachaName = NameSetting("Mail.Gacha.Rune.");
			if (isBigDay)
			{
				MakeBigSprite();
				// On a big day this branch and the Pikun branch turn on the same small icon as on
				// other days, only with the large background and label.
				SpriteSmallRuneGoldRandom.SetActive(true);
			}
			else
			{
				SpriteSmallRuneGoldRandom.SetActive(true);
				Label.text = gachaName;
			}
		}
		else if (ItemInfo.provideType == "GoldRune33_C")
		{
			gachaName = NameSetting("Mail.Package.Rune.");
			if (isBigDay)
			{
				MakeBigSprite();
				SpriteBigGoldRuneSelect.SetActive(true);
			}
			else
			{
				SpriteSmallRuneGoldSelect.SetActive(true);
				Label.text = gachaName;
			}
		}
		else if (ItemInfo.provideType == "Pikun36_R" || ItemInfo.provideType == "Pikun46_R")
		{
			gachaName = NameSetting("Mail.Gacha.Hero.");
			if (isBigDay)
			{
				MakeBigSprite();
				SpriteSmallPikunRandom.SetActive(true);
			}
			else
			{
				SpriteSmallPikunRandom.SetActive(true);
				Label.text = gachaName;
			}
		}
		else if (ItemInfo.provideType == "Hero44_C")
		{
			gachaName = NameSetting("Mail.Package.Hero.");
			if (isBigDay)
			{
				MakeBigSprite();
				SpriteBigHeroSelect.SetActive(true);
			}
			else
			{
				SpriteSmallHeroSelect.SetActive(true);
				Label.text = gachaName;
			}
		}
		else if (ItemInfo.provideType == "Hero44_R" || ItemInfo.provideType == "Hero36_R" || ItemInfo.provideType == "Hero55_R")
		{
			gachaName = NameSetting("Mail.Gacha.Hero.");
			if (isBigDay)
			{
				MakeBigSprite();
				SpriteHero.SetActive(true);
			}
			else
			{
				SpriteSmallHeroRandom.SetActive(true);
				Label.text = gachaName;
			}
		}
		else if (ItemInfo.provideType == "StaminaPotion")
		{
			SpriteStemina.SetActive(true);
			// Potions here show the grouped amount before the name, with no hour unit.
			Label.text = $"{ItemInfo.amount:#,0}\n{LocaleString.Find("Lobby.AttendReward.StamanaPotion")}";
		}
		else if (ItemInfo.provideType == "ExpPotion")
		{
			SpriteExpPotion.SetActive(true);
			Label.text = $"{ItemInfo.amount:#,0}\n{LocaleString.Find("Lobby.AttendReward.ExpPotion")}";
		}
		else if (ItemInfo.provideType == "GoldPotion")
		{
			SpriteGoldPotion.SetActive(true);
			Label.text = $"{ItemInfo.amount:#,0}\n{LocaleString.Find("Lobby.AttendReward.GoldPotion")}";
		}
		else if (ItemInfo.provideType == "GuildPoint")
		{
			SpriteGuildPt.SetActive(true);
			Label.text = $"{ItemInfo.amount:#,0}\n{LocaleString.Find("Lobby.AttendReward.GuildPt")}";
		}
		else if (ItemInfo.provideType == "LoyaltyPoint")
		{
			SpriteLoyaltyPt.SetActive(true);
			Label.text = $"{ItemInfo.amount:#,0}\n{LocaleString.Find("Lobby.AttendReward.LoyaltyPt")}";
		}
		// With attendCount 5, cells with iDay 0 to 4 are checked, iDay 5 gets the today marker,
		// and later cells stay unmarked.
		int attendCount = AttendRewardManager.instance.attendCount;
		int[] checkBigDays = new int[4] { 7, 14, 21, 28 };
		if (iDay < attendCount)
		{
			Check.SetActive(true);
			for (int j = 0; j < checkBigDays.Length; j++)
			{
				if (AttendRewardManager.instance.IndexToDay(iDay) == checkBigDays[j])
				{
					// Day 7, 14, 21 and 28 cells show CheckBig instead of the normal check.
					CheckBig.SetActive(true);
					Check.SetActive(false);
					break;
				}
			}
		}
		if (iDay == attendCount)
		{
			StartCoroutine(Coroutine_Today());
		}
	}

	private IEnumerator Coroutine_Today()
	{
		// Polls once per frame until the attendance panel reports showFinished, so the today
		// animation starts only after the panel has finished showing.
		while (!PanelRoot.Get<UIPanel_AttendRewardLoginEvent>().showFinished)
		{
			yield return new WaitForEndOfFrame();
		}
		// Only this cell runs the coroutine, where iDay equals attendCount, so this is the same
		// day value the cell displays.
		int toDay = AttendRewardManager.instance.IndexToDay(AttendRewardManager.instance.attendCount);
		int[] specialDays = new int[4] { 7, 14, 21, 28 };
		bool isSpecialDay = false;
		foreach (int specialDay in specialDays)
		{
			if (toDay == specialDay)
			{
				isSpecialDay = true;
				break;
			}
		}
		if (isSpecialDay)
		{
			TodayBig.SetActive(true);
			TodayStampBig.SetActive(true);
			// Play(true) runs the alpha tween forward on the today marker.
			TodayBig.GetComponent<TweenAlpha>().Play(true);
		}
		else
		{
			Today.SetActive(true);
			TodayStamp.SetActive(true);
			Today.GetComponent<TweenAlpha>().Play(true);
		}
	}
}
