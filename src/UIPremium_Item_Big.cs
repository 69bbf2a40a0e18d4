/*
 * Displays one premium reward. Setting CurrentIcon hides every icon in IconList, shows the one for
 * that reward, and fills Label_Desc with a localized description that usually embeds Quantity.
 * Quantity must be set before CurrentIcon, because only the CurrentIcon setter redraws; changing
 * Quantity alone leaves the label stale.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIPremium_Item_Big : MonoBehaviour 
{
	/// <summary>
	/// Each value indexes IconList directly, except DailyGem and HeroGachaMaxLevel, which reuse the
	/// Gem and HeroGacha icons. MAX has no case in UpdateIcon.
	/// </summary>
	public	enum eIconIndex
	{
		Gold				= 0,
		Gem					= 1,
		HeroGacha			= 2,
		PigGacha			= 3,
		HighRGBRuneGacha	= 4,
		HighGoldRuneGacha	= 5,
		RedRuneGacha_4Grade     = 6,
		BlueRuneGacha_4Grade    = 7,
		GreenRuneGacha_4Grade   = 8,
		GoldRuneGacha_4Grade        = 9,
		Stamina				= 10,
		HonorPoint			= 11,
		StaminaPotion		= 12,
		ExpPotion			= 13,
		GoldPotion			= 14,
		DailyGem			= 15,
		HeroGachaMaxLevel	= 16,
		MAX,
	}

	public	UILabel	Label_Desc;

	int quantity = 0;
	public int Quantity
	{
		get { return quantity; }
		set { quantity = value; }
	}

	eIconIndex currentIcon;
	public eIconIndex CurrentIcon
	{
		get { return currentIcon; }
		set 
		{ 
			currentIcon = value;
			UpdateIcon();
		}
	}
	/// <summary>
	/// Icons must be placed in enum order, with entries at indexes 0 through 14.
	/// </summary>
	public List<GameObject>	IconList = new List<GameObject>();
	private void UpdateIcon()
	{
		foreach(GameObject icon in IconList)
		{
			icon.SetActive(false);
		}

		int index = (int)currentIcon;
		// These reassignments make DailyGem show the Gem icon and HeroGachaMaxLevel show the
		// HeroGacha icon.
		if(currentIcon == eIconIndex.DailyGem)
			index = 1;
		if(currentIcon == eIconIndex.HeroGachaMaxLevel)
			index = 2;

		IconList[index].SetActive(true);

		switch (currentIcon)
		{
		case eIconIndex.Gold:			
		{
			// Gold amounts get group separators, so 1234567 becomes "1,234,567" in the current
			// culture.
			string quantityText = string.Format("{0:#,0}", quantity);
			Label_Desc.text = string.Format(LocaleString.Find("Shop.Premium.Gold"), quantityText);
		}
			break;

		case eIconIndex.Gem:
			Label_Desc.text = string.Format(LocaleString.Find("Shop.Premium.Gem"), quantity);
			break;

		case eIconIndex.HeroGacha:
			Label_Desc.text = string.Format(LocaleString.Find("Shop.Premium.HeroGachaPass"), quantity);
			break;

		case eIconIndex.PigGacha:
			Label_Desc.text = string.Format(LocaleString.Find("Shop.Premium.PigPass"), quantity);
			break;

		case eIconIndex.HighRGBRuneGacha:
			Label_Desc.text = string.Format(LocaleString.Find("Shop.Premium.HighRGBRunePass"), quantity);
			break;
			
		case eIconIndex.HighGoldRuneGacha:
			Label_Desc.text = string.Format(LocaleString.Find("Shop.Premium.HighGoldRunePass"), quantity);
			break;
		case eIconIndex.RedRuneGacha_4Grade:
			Label_Desc.text = string.Format(LocaleString.Find("Shop.Premium.High4RedRunePass"), quantity);
			break;
		case eIconIndex.BlueRuneGacha_4Grade:
			Label_Desc.text = string.Format(LocaleString.Find("Shop.Premium.High4BlueRunePass"), quantity);
			break;
		case eIconIndex.GreenRuneGacha_4Grade:
			Label_Desc.text = string.Format(LocaleString.Find("Shop.Premium.High4GreenRunePass"), quantity);
			break;
		case eIconIndex.GoldRuneGacha_4Grade:
			Label_Desc.text = string.Format(LocaleString.Find("Shop.Premium.High4GoldRunePass"), quantity);
			break;

		case eIconIndex.Stamina:
			Label_Desc.text = string.Format(LocaleString.Find("Shop.Premium.Stamina"), quantity);
			break;
		case eIconIndex.HonorPoint:
			Label_Desc.text = string.Format(LocaleString.Find("Shop.Premium.HonorPoint"), quantity);
			break;

		case eIconIndex.DailyGem:
			// DailyGem uses fixed text and ignores quantity.
			Label_Desc.text =LocaleString.Find("Shop.Premium.DailyGem");
			break;

		case eIconIndex.StaminaPotion:
			Label_Desc.text = string.Format(LocaleString.Find("Shop.Premium.StaminaPotion"), quantity);
			break;

		case eIconIndex.ExpPotion:
			Label_Desc.text = string.Format(LocaleString.Find("Shop.Premium.ExpPotion"), quantity);
			break;

		case eIconIndex.GoldPotion:
			Label_Desc.text = string.Format(LocaleString.Find("Shop.Premium.GoldPotion"), quantity);
			break;

		case eIconIndex.HeroGachaMaxLevel:
			Label_Desc.text = string.Format(LocaleString.Find("Shop.Premium.HeroGachaPassMaxLevel"), quantity);
			break;
			
		}
	}
}
