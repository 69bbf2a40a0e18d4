/*
 * Drives the two sort dropdowns of a hero list: the order (low or upper) and the sort key. Outside
 * the visit state, Start loads the saved choice from the hero-book save when a UIPanel_HeroBook is
 * registered, otherwise from the hero-inventory save. In the visit state the enum defaults are
 * kept. Each option click sets a property whose setter saves a changed value to the same slot. It
 * then calls UpdateInfo, which closes both dropdowns, relabels both selectors and asks the list
 * panel that matches the current select state to re-sort.
 */
using UnityEngine;

public class UIPanel_InvenSort : MonoBehaviour
{
	public		enum	eSortLowUpper
	{
		eLow,
		eUpper,
		/// <summary>
		/// eLower has the same underlying value as eLow, so a switch cannot list both; the eLow
		/// case also covers eLower.
		/// </summary>
		eLower = eLow,	// eLow as the hero book and material inventory name it
	};
	/// <summary>
	/// Exposes eSortLowUpper.eLow as a constant under a second type name.
	/// </summary>
	public static class eSortLowUpperType { public const eSortLowUpper eLow = eSortLowUpper.eLow; }	// the inventory's name for the same order
	
	public		enum	eSortType
	{
		eDefault,
		eAttack,
		eDefense,
		eHp,
		eMagicAttack,
		eMagicDefense,		
		eClass,
		eLv,		
		eStrengthen,
	}

	eSortLowUpper currentSortLowUpper;
	public eSortLowUpper CurrentSortLowUpper 
	{
		get { return currentSortLowUpper; }
		private set
		{
			// A changed value is saved outside the visit state, to the hero book or the hero
			// inventory slot. Re-picking the current value only closes both dropdowns.
			if(currentSortLowUpper != value)
			{
				currentSortLowUpper = value;

				if(RootScript.Get<UIEventReceiver_SelectCharState>().CurrentState != UIEventReceiver_SelectCharState.eState.eState_Visit)
				{
    				if(PanelRoot.Contains<UIPanel_HeroBook>()) // 영웅도감
					{
						Player_Info.instance.SaveHeroBook.LowUpper = currentSortLowUpper;
					}
					else 
					{
						Player_Info.instance.SaveHeroInven.LowUpper = currentSortLowUpper;
					}
				}
			}
			else
			{
				LowUpper_DropDown.SetActive(false);
				Type_DropDown.SetActive(false);
			}
		}
	}
	eSortType currentSortType;
	public eSortType CurrentSortType 
	{
		get { return currentSortType; }
		private set
		{
			// Same rule as the order setter: save a changed key outside the visit state, otherwise
			// just close both dropdowns.
			if(currentSortType != value)
			{
				currentSortType = value;

				if(RootScript.Get<UIEventReceiver_SelectCharState>().CurrentState != UIEventReceiver_SelectCharState.eState.eState_Visit)
				{
    				if(PanelRoot.Contains<UIPanel_HeroBook>()) // 영웅도감
					{
						Player_Info.instance.SaveHeroBook.Type = currentSortType;
					}
					else 
					{
						Player_Info.instance.SaveHeroInven.Type = currentSortType;
					}
				}
			}
			else
			{
				LowUpper_DropDown.SetActive(false);
				Type_DropDown.SetActive(false);
			}
		}
	}
	
	public UILabel Label_LowUpperSelect;
	public UILabel Label_TypeSelect;
	public GameObject LowUpper_DropDown;
	public GameObject Type_DropDown;
	
	void Start()
	{
		if(RootScript.Get<UIEventReceiver_SelectCharState>().CurrentState != UIEventReceiver_SelectCharState.eState.eState_Visit)
		{
    		if(PanelRoot.Contains<UIPanel_HeroBook>()) // 영웅도감
			{
				// A saved eDefault in the hero book is rewritten as eClass and stored back, so the
				// book opens sorted by class.
				if(Player_Info.instance.SaveHeroBook.Type == UIPanel_InvenSort.eSortType.eDefault)
					Player_Info.instance.SaveHeroBook.Type = UIPanel_InvenSort.eSortType.eClass;

				currentSortLowUpper = Player_Info.instance.SaveHeroBook.LowUpper;
				currentSortType = Player_Info.instance.SaveHeroBook.Type;
			}
			else 
			{
				currentSortLowUpper = Player_Info.instance.SaveHeroInven.LowUpper;
				currentSortType = Player_Info.instance.SaveHeroInven.Type;
			}
		}
		
		UpdateInfo();
	}

	void UpdateInfo()
	{
		LowUpper_DropDown.SetActive(false);
		Type_DropDown.SetActive(false);
		
		switch(currentSortLowUpper)
		{
		case eSortLowUpper.eLow:
			Label_LowUpperSelect.text = LocaleString.Find("Common.Low");
			break;
		case eSortLowUpper.eUpper:
			Label_LowUpperSelect.text = LocaleString.Find("Common.Upper");
			break;
		}
		
		switch(currentSortType)
		{
		case eSortType.eDefault:
			Label_TypeSelect.text = LocaleString.Find("Common.Default");
			break;
		case eSortType.eAttack:
			Label_TypeSelect.text = LocaleString.Find("Common.Strength");
			break;
		case eSortType.eDefense:
			Label_TypeSelect.text = LocaleString.Find("Common.Defense");
			break;
		case eSortType.eHp:
			Label_TypeSelect.text = LocaleString.Find("Common.Hp");
			break;
		case eSortType.eMagicAttack:
			Label_TypeSelect.text = LocaleString.Find("Common.MagicStrength");
			break;
		case eSortType.eMagicDefense:
			Label_TypeSelect.text = LocaleString.Find("Common.MagicDefense");
			break;
		case eSortType.eClass:
			Label_TypeSelect.text = LocaleString.Find("Common.Class");
			break;
		case eSortType.eLv:
			Label_TypeSelect.text = LocaleString.Find("Common.Level");
			break;
		case eSortType.eStrengthen:
			Label_TypeSelect.text = LocaleString.Find("Common.Strengthen");
			break;
		}


		// Only the panel that belongs to the current state is refreshed, and only if it is
		// registered. States not listed here refresh nothing.
		switch(RootScript.Get<UIEventReceiver_SelectCharState>().CurrentState)
		{
		case UIEventReceiver_SelectCharState.eState.eState_ShowWindow:
			if(PanelRoot.Contains<UIPanel_HeroBook>()) // 영웅도감
			{
				PanelRoot.Get<UIPanel_HeroBook>().ReFreshHeroList_Sort();
			}
			break;
		case UIEventReceiver_SelectCharState.eState.eState_TeamSetting:
		case UIEventReceiver_SelectCharState.eState.eState_EssenceStemp:
		case UIEventReceiver_SelectCharState.eState.eState_OpenItemInventory:
			if(PanelRoot.Contains<UIPanel_Inventory>()) // 영웅 리스트
			{
				PanelRoot.Get<UIPanel_Inventory>().ReFreshHeroList_Sort();
			}
			break;
		case UIEventReceiver_SelectCharState.eState.eState_Strengthen:
		case UIEventReceiver_SelectCharState.eState.eState_Evolution:
		case UIEventReceiver_SelectCharState.eState.eState_Transcend:
			if(PanelRoot.Contains<UIPanel_MaterialInventory>()) // 영웅 리스트
			{
				PanelRoot.Get<UIPanel_MaterialInventory>().ReFreshHeroList_Sort();
			}
			break;
		case UIEventReceiver_SelectCharState.eState.eState_Visit:
			if(PanelRoot.Contains<UIPanel_VisitHeroInventory>()) // 영웅 리스트
			{
				PanelRoot.Get<UIPanel_VisitHeroInventory>().ReFreshHeroList_Sort();
			}
			break;
		}
	}
	
	void OnClick_LowUpperSelect()
	{	
		// Clicks are ignored while the team-setting panel is in select mode.
		if( PanelRoot.Contains<UIPanel_TeamSetting>() &&
			PanelRoot.Get<UIPanel_TeamSetting>().IsSelectMode)
		{
			return;
		}
		
		
		// If the other dropdown is open, the first click only closes it, and a second click opens
		// this one.
		if(Type_DropDown.activeSelf == true)
		{
			Type_DropDown.SetActive(false);
			return;
		}
		
		
		if(LowUpper_DropDown.activeSelf) 
		{
			LowUpper_DropDown.SetActive(false);
		}
		else 
		{
			LowUpper_DropDown.SetActive(true);
		}
	}
	
	void OnClick_Low()
	{
		// The setter runs first, so the save is updated before UpdateInfo relabels the selectors
		// and re-sorts the list.
		CurrentSortLowUpper = eSortLowUpper.eLow;
		UpdateInfo();
	}
	
	void OnClick_Upper()
	{
		CurrentSortLowUpper = eSortLowUpper.eUpper;
		UpdateInfo();
	}
	
	
	void OnClick_TypeSelect()
	{
		if( PanelRoot.Contains<UIPanel_TeamSetting>() &&
			PanelRoot.Get<UIPanel_TeamSetting>().IsSelectMode)
		{
			return;
		}
		
		// Mirrors the order selector: an open order dropdown is closed first, and this click goes
		// no further.
		if(LowUpper_DropDown.activeSelf == true)
		{
			LowUpper_DropDown.SetActive(false);
			return;
		}
		
		if(Type_DropDown.activeSelf) 
		{
			Type_DropDown.SetActive(false);
		}
		else 
		{
			Type_DropDown.SetActive(true);
		}		
	}
	
	void OnClick_Default()
	{
		CurrentSortType = eSortType.eDefault;
		UpdateInfo();
	}
	
	void OnClick_Attack()
	{
		CurrentSortType = eSortType.eAttack;
		UpdateInfo();
	}
	
	void OnClick_Defense()
	{
		CurrentSortType = eSortType.eDefense;
		UpdateInfo();
	}
	
	void OnClick_Hp()
	{
		CurrentSortType = eSortType.eHp;
		UpdateInfo();
	}
	
	void OnClick_MagicAttack()
	{
		CurrentSortType = eSortType.eMagicAttack;
		UpdateInfo();
	}
	
	void OnClick_MagicDefense()
	{
		CurrentSortType = eSortType.eMagicDefense;
		UpdateInfo();
	}
	
	void OnClick_Class()
	{
		CurrentSortType = eSortType.eClass;
		UpdateInfo();
	}
	
	void OnClick_Lv()
	{
		CurrentSortType = eSortType.eLv;
		UpdateInfo();
	}
	
	void OnClick_Strengthen()
	{
		CurrentSortType = eSortType.eStrengthen;
		UpdateInfo();
	}
}
