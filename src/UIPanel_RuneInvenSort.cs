/*
 * Runs the rune inventory's sort and filter bar, which has one dropdown for class order (low or
 * upper) and one for rune color (all, red, green, blue, gold). The click handlers open and close
 * the two dropdowns so that only one is open at a time. Picking an option goes through a property
 * setter: a new value calls UpdateInfo, which closes both dropdowns, relabels both buttons from
 * LocaleString and tells any registered rune inventory panel to re-sort, while picking the current
 * value only closes the dropdowns.
 */
using UnityEngine;
//! 룬 인벤토리 sort
public class UIPanel_RuneInvenSort : MonoBehaviour {
	
	public enum eSortClassLowUpper : int
	{
		eClassLow,
		eClassUpper,
	}
	public static class eClassSortLowUpper { public const eSortClassLowUpper eLower = eSortClassLowUpper.eClassLow; }	// the rune convert inventory's name for it
	
	public enum eSortType : int
	{
		eAll,
		eRed,
		eGreen,
		eBlue,
		eGold,
	}
	
	/// <summary>
	/// Backing field; its default is eClassLow, the first enum member, so Start shows the low-class
	/// label.
	/// </summary>
	private eSortClassLowUpper currentClassSortLowUpper;
	public eSortClassLowUpper CurrentClassSortLowUpper
	{
		get{ return currentClassSortLowUpper;}
		private set
		{
			// Re-selecting the value already active skips the relabel and list rebuild and only
			// closes the dropdowns.
			if(currentClassSortLowUpper != value)
			{
				currentClassSortLowUpper = value;
				UpdateInfo();
			}
			else
			{
				LowUpper_DropDown.SetActive(false);
				Type_DropDown.SetActive(false);
			}
		}
	}
	
	/// <summary>
	/// Defaults to eAll, the first enum member, so the list starts unfiltered.
	/// </summary>
	private eSortType currentSortType;
	public eSortType CurrentSortType
	{
		get{ return currentSortType;}
		private set
		{
			if(currentSortType != value)
			{
				currentSortType = value;
				UpdateInfo();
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
	
	// Use this for initialization
	void Start () {
		// Sets the labels for the default selections and also triggers an initial re-sort of any
		// open inventory panel.
		UpdateInfo();
	}
	
	//! 상태 표시 업데이트
	void UpdateInfo()
	{
		// Both dropdowns close whenever a selection changes, because this runs after every
		// accepted choice.
		LowUpper_DropDown.SetActive(false);
		Type_DropDown.SetActive(false);
		
		switch(currentClassSortLowUpper)
		{
		case eSortClassLowUpper.eClassLow:
			Label_LowUpperSelect.text = LocaleString.Find("Common.Class.Low");
			break;
		case eSortClassLowUpper.eClassUpper:
			Label_LowUpperSelect.text = LocaleString.Find("Common.Class.Upper");
			break;
		}
		
		switch(currentSortType)
		{
		case eSortType.eAll:
			Label_TypeSelect.text = LocaleString.Find("Common.All");
			break;
		case eSortType.eRed:
			Label_TypeSelect.text = LocaleString.Find("Common.RedRune");
			break;
		case eSortType.eGreen:
			Label_TypeSelect.text = LocaleString.Find("Common.GreenRune");
			break;
		case eSortType.eBlue:
			Label_TypeSelect.text = LocaleString.Find("Common.BlueRune");
			break;
		case eSortType.eGold:
			Label_TypeSelect.text = LocaleString.Find("Common.GoldRune");
			break;
		}
		
		// Both inventory panels are checked separately, so if both are registered, both rebuild
		// their lists.
		if(PanelRoot.Contains<UIPanel_RuneInventory>())
			PanelRoot.Get<UIPanel_RuneInventory>().ReFreshRuneList_Sort();
		
		if(PanelRoot.Contains<UIPanel_RuneConvertInventory>())
			PanelRoot.Get<UIPanel_RuneConvertInventory>().ReFreshRuneList_Sort();
	}
	
	private void OnClick_LowUpperSelect()
	{
		// While the rune setting panel is in select mode, the sort controls ignore clicks and keep
		// the current ordering.
		if(PanelRoot.Contains<UIPanel_RuneSetting>() && PanelRoot.Get<UIPanel_RuneSetting>().IsSelectMode)
			return;
		
		// Clicking this button while the other dropdown is open only closes that dropdown, so
		// opening this one takes a second click.
		if(Type_DropDown.activeSelf)											//! 만약 현재 Type 드롭다운이 열렸다면
		{
			Type_DropDown.SetActive(false);										//! 닫는다
			return;
		}
		
		if(LowUpper_DropDown.activeSelf) 										//! 현재 사용중이라면
			LowUpper_DropDown.SetActive(false); 								//! 닫는다
		else																	//! 아니라면?
			LowUpper_DropDown.SetActive(true);									//! 화면을 보여준다
	}
	
	private void OnClick_Low()
	{
		CurrentClassSortLowUpper = eSortClassLowUpper.eClassLow;
	}
	
	private void OnClick_Upper()
	{
		CurrentClassSortLowUpper = eSortClassLowUpper.eClassUpper;
	}

	private void OnClick_TypeSelect()
	{
		if(PanelRoot.Contains<UIPanel_RuneSetting>() && PanelRoot.Get<UIPanel_RuneSetting>().IsSelectMode)
			return;
		
		if(LowUpper_DropDown.activeSelf)										//! 만약 현재 Class 드롭다운이 열렸다면
		{
			LowUpper_DropDown.SetActive(false);									//! 닫는다
			return;
		}
		
		if(Type_DropDown.activeSelf) 											//! 현재 사용중이라면
			Type_DropDown.SetActive(false); 									//! 닫는다
		else																	//! 아니라면?
			Type_DropDown.SetActive(true);										//! 화면을 보여준다
	}

	private void OnClick_All()
	{
		CurrentSortType = eSortType.eAll;
	}
	
	private void OnClick_Red()
	{
		CurrentSortType = eSortType.eRed;
	}	
	
	private void OnClick_Green()
	{
		CurrentSortType = eSortType.eGreen;
	}
	
	private void OnClick_Blue()
	{
		CurrentSortType = eSortType.eBlue;
	}	
	
	private void OnClick_Gold()
	{
		CurrentSortType = eSortType.eGold;
	}	
}
