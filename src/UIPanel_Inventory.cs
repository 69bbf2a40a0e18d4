/*
 * Drives the hero inventory panel. It builds a filtered, sorted copy of the player's heroes into a
 * recycling drag list, and it switches between a normal view and three selection modes: sell, soul
 * extraction and crush. Each rebuild runs Coroutine_ReFreshHeroList, which copies
 * Player_Info.instance.HeroList, filters it, drops used heroes while a mode is on, sorts, pads the
 * normal unfiltered view with placeholders, and then rebuilds the drag panel. The UpdateItem
 * callback binds list entries to item widgets. The mode flags and three dictionaries keyed by
 * char_no hold the current selection, and Update redraws the counters from them every frame.
 * Confirm handlers ask through message panels, then run a coroutine that removes the chosen heroes
 * and rebuilds.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using GameKernel;

[UIPanelPrefab("Prefabs/UI/TeamSetting/Panel_Inventory", "Anchor_Center")]
public class UIPanel_Inventory : MonoBehaviour
{
	public class HeroListFilter
	{
		/// <summary>
		/// Predicate for List.FindAll under eLessThanLevel3: accepts a hero whose record ClassMax
		/// is at most 3, so a ClassMax of 3 passes and 4 does not.
		/// </summary>
		public static bool LessThan3ClassMax(HeroInfo heroinfo)
		{
			if((int)heroinfo.recordHeroInfo.ClassMax <= 3)
			{
				return true;
			}
			else
			{
				return false;
			}
		}
	}
	
	// 1 단계 3성 이하

	public enum eFilterType
	{
		eNone,
		/// <summary>
		/// Selected through CurrentFilterType; Coroutine_Filter keeps only heroes accepted by
		/// HeroListFilter.LessThan3ClassMax.
		/// </summary>
		eLessThanLevel3,
	}
	
	//! 판매 모드
	public GameObject Buttons;
	public GameObject Sell;
	/// <summary>
	/// At most one of the three mode flags is meant to be on at a time; Update and
	/// UpdateHeroInventory test them in the order sell, extraction, crush, so the first one set
	/// wins.
	/// </summary>
	bool sellMode										= false;

	//! 혼석 추출 모드
	public GameObject SoulExtraction;
	bool extractionMode									= false;
	
	//! 영웅 분해. 
	public GameObject HeroCrush;           // 세부 항목 들
	bool heroCrushMode									= false;
	
	/// <summary>
	/// Working copy rebuilt on every refresh. It holds real heroes, and in the normal unfiltered
	/// view also placeholder entries, and it is the data source for the drag panel's indices.
	/// </summary>
	private List<HeroInfo> m_HeroInfoList				= new List<HeroInfo>();
	/// <summary>
	/// Heroes picked for sale, keyed by char_no so the same hero cannot be added twice; the limit
	/// of 10 is reported by IsSellHeroListFull and shown as "n/10".
	/// </summary>
	private Dictionary<Int64, HeroInfo> m_HeroSellList	= new Dictionary<Int64, HeroInfo>();
	/// <summary>
	/// Heroes picked for soul extraction, keyed by char_no; same 10-entry limit as the sell list.
	/// </summary>
	private Dictionary<Int64, HeroInfo> m_HeroExtractionList = new Dictionary<Int64, HeroInfo>();
	/// <summary>
	/// Heroes picked for crushing, keyed by char_no; each entry needs one crush stamp when
	/// confirmed.
	/// </summary>
	private Dictionary<Int64, HeroInfo> m_HeroCrushList = new Dictionary<Int64, HeroInfo>();
	public GameObject DragPanel = null;
	public UIGrid Grid;

	public UILabel Own_Value			= null;
	public UILabel Label_SellCount		= null;
	public UILabel Label_ExtractionCount = null;
	
	public UILabel Label_CrushStampCount = null;
	
	public UILabel Label_HeroCrushCount = null;
	public UILabel Label_HeroCrushStampCount = null;
	
	public UIPanel_InvenSort panel_InvenSort;
	
	HeroInfo selectedHero			= null;
	                   
	public bool		SellMode
	{
		get{return sellMode;}
	}
	
	public bool		ExtractionMode
	{
		get{return extractionMode;}
	}
	
	public bool		HeroCrushMode
	{
		get{return heroCrushMode;}
	}
	
	public HeroInfo SelectedHero
	{
		get{return selectedHero;}
	}

	/// <summary>
	/// Reports true for a null list as well as an empty one; placeholder entries count as items, so
	/// the normal view is rarely empty.
	/// </summary>
	public bool		IsHeroListEmpty
	{
		get
		{
			if(null == m_HeroInfoList)
				return true;

			return m_HeroInfoList.Count == 0;
		}
	}

	private eFilterType currentFilterType = eFilterType.eNone;
	
	// 1단계 3성 이하 영웅을 찾아내는 필터
	public eFilterType CurrentFilterType
	{
		// Assigning the current value does nothing, while a new value starts a full asynchronous
		// rebuild of the list.
		set
		{
			if(currentFilterType == value)
				return;
			
			currentFilterType = value;
			ReFreshHeroList();
		}
		
		get
		{
			return currentFilterType;
		}
	}
	
	void Awake()
	{
		// Register this object into the PanelRoot.
		PanelRoot.Register<UIPanel_Inventory>(this);

		// Lets the show/hide component call back once the panel has finished showing.
		this.GetComponent<ShowHidePanel>().onShowFinished = startRefreshHeroList;

		// Init Variables.
		sellMode = false;
	}
    
	void Start()
	{
			
	}

	void startRefreshHeroList()
	{
	}

	/// <summary>
	/// Counters are rewritten every frame rather than on change. In a selection mode Own_Value
	/// shows the size of the filtered list; in the normal unfiltered view it shows owned heroes
	/// over slots, e.g. "27/30".
	/// </summary>
	void Update()
	{
		if(sellMode)
		{
			Own_Value.text = m_HeroInfoList.Count.ToString();
			// The "#,0" format groups thousands with the current culture's separator, so a total
			// of 4000 shows as "4,000" under an English culture.
			string price = string.Format("{0:#,0}",GetSellPrice());
			Label_SellCount.text = LocaleString.Find("Common.SellPrice") + " " + price + " (" + m_HeroSellList.Count.ToString() + "/10)";
			
		}
		
		else if(extractionMode) 
		{
			Own_Value.text = m_HeroInfoList.Count.ToString();
			Label_ExtractionCount.text = m_HeroExtractionList.Count.ToString() + "/10";
		}
		
		else if(heroCrushMode) 
		{
			Own_Value.text = m_HeroInfoList.Count.ToString();
			Label_HeroCrushCount.text = m_HeroCrushList.Count.ToString() + "/10";
			Label_HeroCrushStampCount.text = Player_Info.instance.CrushStamp.ToString();
		}
		
		else
		{
			if(currentFilterType == eFilterType.eNone)
			{
				Own_Value.text = Player_Info.instance.HeroList.Count.ToString() + "/" + Player_Info.instance.HeroSlotCount.ToString();
			}
			else
			{
				Own_Value.text = m_HeroInfoList.Count.ToString();
			}
			Label_CrushStampCount.text = Player_Info.instance.CrushStamp.ToString();
		}
	}

	/// <summary>
	/// Blocks touch and shows a loading panel for the whole rebuild, and both are only released at
	/// the end, so every step in between must finish for input to come back.
	/// </summary>
	System.Collections.IEnumerator Coroutine_ReFreshHeroList()
	{
		Player_Info.instance.useTouch(false);
		
		PanelRoot.Show<UIPanel_SyncLoading>();
		
		m_HeroInfoList.Clear();
		
		// Starts from a fresh copy of the player's heroes, so earlier filtering or placeholder
		// entries never carry over.
		m_HeroInfoList = new List<HeroInfo>(Player_Info.instance.HeroList.Values);

		yield return StartCoroutine(Coroutine_Filter());

		// With the component alive, this condition is true whenever any of the three modes is on,
		// so used heroes are hidden from selection.
		if(this == sellMode || extractionMode || heroCrushMode)
		{
			// 출전, 트레이닝, 서브 중인 영웅은 표시하지 않음.
			for ( int i = 0; i < m_HeroInfoList.Count; )
			{
				// The index only advances when nothing was removed, because RemoveAt shifts the
				// next hero into slot i and it must be checked too.
				if ( m_HeroInfoList[i].used == true )
				{
					m_HeroInfoList.RemoveAt(i);
					continue;
				}

				i++;
			}
		}

		yield return StartCoroutine(Coroutine_Sort());

		// Runs after sorting and before placeholders are appended, so placeholder entries are
		// never touched.
		ClearAllTargetedHeroList();


		// Placeholders are only added in the normal, unfiltered view, and after sorting, so they
		// always sit at the end of the list.
		if(extractionMode == false && sellMode == false && heroCrushMode == false && (int)currentFilterType == (int)eFilterType.eNone)
		{
			HeroInfo emptyHero = null;
			// For example, 30 slots and 27 heroes give 3 empty entries; if the heroes exceed the
			// slots the count goes negative and the loop adds nothing.
			int emptyCount = (int)Player_Info.instance.HeroSlotCount - Player_Info.instance.HeroList.Count;
			for ( int i = 0; i < emptyCount; ++i )
			{
				emptyHero = new HeroInfo();
				emptyHero.Clear();
				emptyHero.empty = true;
				m_HeroInfoList.Add(emptyHero);
			}

			// 슬롯 증가
			if(Player_Info.instance.HeroSlotCount != Player_Info.instance.HeroSlotCount_Max)
			{
				// One extra entry acts as the buy-slot button, added only while the slot count is
				// below its maximum.
				emptyHero = new HeroInfo();
				emptyHero.Clear();
				emptyHero.empty = false;
				emptyHero.isBuySlotBtn = true;
				m_HeroInfoList.Add(emptyHero);
			}
		}
		//!Empty 나 슬롯 증가 버튼으로 채워진 리스트.
		UpdateHeroInventory();

		// 아이템 정렬.
		yield return StartCoroutine(Coroutine_DeleteAllHeroList());
		// Rebuilds the drag panel with the new count after all existing items are removed, so
		// UpdateItem binds fresh indices.
		yield return StartCoroutine(Coroutine_AddHeroList());
		
		PanelRoot.Hide<UIPanel_SyncLoading>();
		
		Player_Info.instance.useTouch(true);
		yield break;
	}
	
	/// <summary>
	/// Picks a comparer from the sort panel's type and direction, with eLow using the plain
	/// comparer and the other direction its _Upper variant. An unlisted sort type leaves the order
	/// as it is. List.Sort is not stable, so ties may reorder.
	/// </summary>
	System.Collections.IEnumerator Coroutine_Sort()
	{
		switch(panel_InvenSort.CurrentSortType)
		{
		case UIPanel_InvenSort.eSortType.eDefault :
			if(panel_InvenSort.CurrentSortLowUpper == UIPanel_InvenSort.eSortLowUpperType.eLow)
				m_HeroInfoList.Sort(new HeroInfoComparer_Default());
			else
				m_HeroInfoList.Sort(new HeroInfoComparer_Default_Upper());
			break;
			
		case UIPanel_InvenSort.eSortType.eAttack :
			if(panel_InvenSort.CurrentSortLowUpper == UIPanel_InvenSort.eSortLowUpperType.eLow)
				m_HeroInfoList.Sort(new HeroInfoComparer_Attack());
			else
				m_HeroInfoList.Sort(new HeroInfoComparer_Attack_Upper());
			break;
			
		case UIPanel_InvenSort.eSortType.eDefense :
			if(panel_InvenSort.CurrentSortLowUpper == UIPanel_InvenSort.eSortLowUpperType.eLow)
				m_HeroInfoList.Sort(new HeroInfoComparer_Defense());
			else
				m_HeroInfoList.Sort(new HeroInfoComparer_Defense_Upper());
			break;
			
		case UIPanel_InvenSort.eSortType.eHp :
			if(panel_InvenSort.CurrentSortLowUpper == UIPanel_InvenSort.eSortLowUpperType.eLow)
				m_HeroInfoList.Sort(new HeroInfoComparer_HpMax());
			else
				m_HeroInfoList.Sort(new HeroInfoComparer_HpMax_Upper());
			break;
			
		case UIPanel_InvenSort.eSortType.eMagicAttack :
			if(panel_InvenSort.CurrentSortLowUpper == UIPanel_InvenSort.eSortLowUpperType.eLow)
				m_HeroInfoList.Sort(new HeroInfoComparer_MagicAttack());
			else
				m_HeroInfoList.Sort(new HeroInfoComparer_MagicAttack_Upper());
			break;

		case UIPanel_InvenSort.eSortType.eMagicDefense :
			if(panel_InvenSort.CurrentSortLowUpper == UIPanel_InvenSort.eSortLowUpperType.eLow)
				m_HeroInfoList.Sort(new HeroInfoComparer_MagicDefense());
			else
				m_HeroInfoList.Sort(new HeroInfoComparer_MagicDefense_Upper());
			break;
			
		case UIPanel_InvenSort.eSortType.eClass :
			if(panel_InvenSort.CurrentSortLowUpper == UIPanel_InvenSort.eSortLowUpperType.eLow)
				m_HeroInfoList.Sort(new HeroInfoComparer_Class());
			else
				m_HeroInfoList.Sort(new HeroInfoComparer_Class_Upper());
			break;
			
		case UIPanel_InvenSort.eSortType.eLv :
			if(panel_InvenSort.CurrentSortLowUpper == UIPanel_InvenSort.eSortLowUpperType.eLow)
				m_HeroInfoList.Sort(new HeroInfoComparer_Lv());
			else
				m_HeroInfoList.Sort(new HeroInfoComparer_Lv_Upper());
			break;
			
		case UIPanel_InvenSort.eSortType.eStrengthen :
			if(panel_InvenSort.CurrentSortLowUpper == UIPanel_InvenSort.eSortLowUpperType.eLow)
				m_HeroInfoList.Sort(new HeroInfoComparer_EnchantLv());
			else
				m_HeroInfoList.Sort(new HeroInfoComparer_EnchantLv_Upper());
			break;
		}
		
		yield break;
	}
	
	System.Collections.IEnumerator Coroutine_Filter()
	{
		switch(CurrentFilterType)
		{
		case eFilterType.eNone :
			break;
		case eFilterType.eLessThanLevel3 :
			// FindAll returns a new list, so m_HeroInfoList is replaced, not edited in place.
			m_HeroInfoList = m_HeroInfoList.FindAll(HeroListFilter.LessThan3ClassMax);
			break;
		}
		yield break;
	}
	
	//! Drag Panel의 아이템 갱신
	private void UpdateItem(UIListItem item, int index)
	{
		UIItem itemScript = item.Target.GetComponent<UIItem>();
		
		if(index >= m_HeroInfoList.Count)
		{
			return;
		}
		
		if(null != itemScript)
		{
			// A widget that already holds data is only rebound when it is showing a different
			// hero, the entry is the buy-slot button, or the empty flag differs, which avoids
			// redundant UpdateInfo calls.
			if(null != itemScript.heroInfo)
			{
				// 아이템의 종류가 다르다.
				if (itemScript.heroInfo.char_no != m_HeroInfoList[index].char_no)
				{
					itemScript.heroInfo = m_HeroInfoList[index];
					itemScript.UpdateInfo();
				}
				else if (m_HeroInfoList[index].isBuySlotBtn == true)
				{
					itemScript.heroInfo = m_HeroInfoList[index];
					itemScript.UpdateInfo();
				}
				else if ( itemScript.heroInfo.empty != m_HeroInfoList[index].empty )
				{
					itemScript.heroInfo = m_HeroInfoList[index];
					itemScript.UpdateInfo();
				}
			}
			else
			{
				// A widget with no data yet is always bound.
				itemScript.heroInfo = m_HeroInfoList[index];
				itemScript.UpdateInfo();
			}
		}
	}

	System.Collections.IEnumerator Coroutine_AddHeroList()
	{
		// widgetsAreStatic is switched off during the rebuild so NGUI moves the new widgets, and
		// the saved value is restored at the end.
		UIPanel panel = NGUITools.FindInParents<UIPanel>(DragPanel);
		bool widgetsAreStatic = panel.widgetsAreStatic;
		panel.widgetsAreStatic = false;
		
		yield return StartCoroutine(DragPanel.GetComponent<UIDraggablePanel2>().Coroutine_Init(m_HeroInfoList.Count, new UIDraggablePanel2.ChangeIndexDelegate(UpdateItem), new WaitForEndOfFrame()));
		
		// Coroutine_Init is followed by a per-frame wait until the drag panel reports that it is
		// done, so the grid is only repositioned once every item exists.
		while (!DragPanel.GetComponent<UIDraggablePanel2>().InitComplete)
			yield return new WaitForEndOfFrame();

		Grid.GetComponent<UIGrid>().Reposition();
				
		DragPanel.GetComponent<UIDraggablePanel2>().ResetPosition();
		panel.Refresh();
		panel.widgetsAreStatic = widgetsAreStatic;
	}
	
	System.Collections.IEnumerator Coroutine_DeleteAllHeroList()
	{
		DragPanel.GetComponent<UIDraggablePanel2>().RemoveAll();
		yield break;
	}

	/// <summary>
	/// Rebuilds the whole list rather than removing the one hero.
	/// </summary>
	public void RemovedHero(HeroInfo removedHero)
	{
		StartCoroutine(Coroutine_ReFreshHeroList());
	}

	public void ReFreshHeroList()
	{
		StartCoroutine(Coroutine_ReFreshHeroList());
	}

	/// <summary>
	/// Finds the first active grid item whose hero has the given char_no and refreshes only that
	/// widget; inactive recycled items are skipped.
	/// </summary>
	public void UpdateHeroItem(Int64 i_char_no)
	{
		if(Grid.transform.childCount <= 0)
		{
			return;	
		}
		
		//!Grid 하위의 자식 오브젝트 갯수만큼 반복문 선언
		for(int idx = 0; idx < Grid.transform.childCount; ++idx)
		{
			//!Transform 정보
			Transform childTransform = Grid.transform.GetChild(idx);
			if(childTransform == null)
			{
				continue;	
			}
			
			//!GameObject 정보
			GameObject targetObj = childTransform.gameObject;
			if(targetObj == null)
			{
				continue;
			}
			
			//!비활성화 중인 오브젝트는 건너 뛴다.
			if(false == targetObj.activeSelf)
			{
				continue;	
			}
			
			//!Component 정보
			UIItem itemComp = targetObj.GetComponent<UIItem>();

			if(null != itemComp && itemComp.heroInfo.char_no == i_char_no)
			{
				itemComp.UpdateInfo();
				break;
			}			
		}
	}	
	
	/// <summary>
	/// Clears the choiced flag in the data first, then asks each active grid item to redraw its
	/// check state, so the widgets match the data.
	/// </summary>
	public void ClearAllChoicedHeroList()
	{
		//! 리스트 데이터 정리
		foreach(HeroInfo heroInfo in m_HeroInfoList)
		{
			if(heroInfo.choiced == true)
			{
				heroInfo.choiced = false;
			}
		}
		
		//!그리드 자식 오브젝트 정리
		if(Grid.transform.childCount <= 0)
		{
			return;	
		}
		
		//!Grid 하위의 자식 오브젝트 갯수만큼 반복문 선언
		for(int idx = 0; idx < Grid.transform.childCount; ++idx)
		{
			//!Transform 정보
			Transform childTransform = Grid.transform.GetChild(idx);
			if(childTransform == null)
			{
				continue;	
			}
			
			//!GameObject 정보
			GameObject targetObj = childTransform.gameObject;
			if(targetObj == null)
			{
				continue;
			}
			
			//!비활성화 중인 오브젝트는 건너 뛴다.
			if(false == targetObj.activeSelf)
			{
				continue;	
			}
			
			//!Component 정보
			UIItem itemComp = targetObj.GetComponent<UIItem>();

			if(null != itemComp)
			{
				itemComp.Update_Item_ChoicedCheck();
			}			
		}		
	}
	
	public void ClearAllTargetedHeroList()
	{
		//! 리스트 데이터 정리
		foreach(HeroInfo heroInfo in m_HeroInfoList)
		{
			if(heroInfo.targeted == true)
			{
				heroInfo.targeted = false;
				break;
			}
		}
	}
	
	/// <summary>
	/// Redraws the state display of every active grid item without changing any data.
	/// </summary>
	public void UpdateStateHeroList()
	{
		//!그리드 자식 오브젝트 정리
		if(Grid.transform.childCount <= 0)
		{
			return;	
		}
		
		//!Grid 하위의 자식 오브젝트 갯수만큼 반복문 선언
		for(int idx = 0; idx < Grid.transform.childCount; ++idx)
		{
			//!Transform 정보
			Transform childTransform = Grid.transform.GetChild(idx);
			if(childTransform == null)
			{
				continue;	
			}
			
			//!GameObject 정보
			GameObject targetObj = childTransform.gameObject;
			if(targetObj == null)
			{
				continue;
			}
			
			//!비활성화 중인 오브젝트는 건너 뛴다.
			if(false == targetObj.activeSelf)
			{
				continue;	
			}
			
			//!Component 정보
			UIItem itemComp = targetObj.GetComponent<UIItem>();

			if(null != itemComp)
			{
				itemComp.Update_Item_State();
			}
		}		
	}
	
	/// <summary>
	/// Must run after m_HeroInfoList is rebuilt, because it resets flags on the current entries.
	/// Selection modes clear choiced and owned and show their own panel. The normal view also
	/// clears selected and empties all three selection dictionaries.
	/// </summary>
	public void UpdateHeroInventory()
	{
		if(sellMode)
		{
			foreach(HeroInfo heroInfo in m_HeroInfoList)
			{
				heroInfo.choiced = false;
				heroInfo.owned = false;
			}
			
			Buttons.SetActive(false);
			Sell.SetActive(true);
			SoulExtraction.SetActive(false);
			HeroCrush.SetActive(false);
			
			Own_Value.text				= m_HeroInfoList.Count.ToString();
		}
		
		else if(extractionMode)
		{
			foreach(HeroInfo heroInfo in m_HeroInfoList)
			{
				heroInfo.choiced = false;
				heroInfo.owned = false;
			}
			
			Buttons.SetActive(false);
			Sell.SetActive(false);
			SoulExtraction.SetActive(true);
			HeroCrush.SetActive(false);
			
			Own_Value.text				= m_HeroInfoList.Count.ToString();
		}
		
		else if(heroCrushMode)
		{
			foreach(HeroInfo heroInfo in m_HeroInfoList)
			{
				heroInfo.choiced = false;
				heroInfo.owned = false;
			}
			
			Buttons.SetActive(false);
			Sell.SetActive(false);
			SoulExtraction.SetActive(false);
			HeroCrush.SetActive(true);
			
			Own_Value.text				= m_HeroInfoList.Count.ToString();
		}
		
		else
		{
			foreach(HeroInfo heroInfo in m_HeroInfoList)
			{
				heroInfo.selected = false;
				heroInfo.choiced = false;
				heroInfo.owned = false;
			}
			
			Buttons.SetActive(true);
			Sell.SetActive(false);
			SoulExtraction.SetActive(false);
			HeroCrush.SetActive(false);

			m_HeroSellList.Clear();
			m_HeroExtractionList.Clear();
			m_HeroCrushList.Clear();

			// Example: 27 owned heroes and 30 slots give "27/30".
			Own_Value.text				= Player_Info.instance.HeroList.Count.ToString()+ "/" + Player_Info.instance.HeroSlotCount.ToString();
		}
	}

	void OnClick_Button_Close_Inventory()
	{
		// Each click handler starts with UITouchBlocker.TryLock and does nothing if the lock is
		// refused.
		if(false == UITouchBlocker.TryLock())
		{
			return;			
		}

		// Leaves quietly when the team setting panel reports no monster party leader; a missing
		// player party leader instead shows a message.
		if (PanelRoot.Get<UIPanel_TeamSetting>().HasMonsterPartyLeader() == false)
			return;

		if (Player_Info.instance.HasCurrentPartyLeader() == false)
		{
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString("Lobby.TeamSetting.NeedLeader");
			return;
		}

		// Closes the open hero info popup before the team setting closes, so it is not left
		// behind.
		if(PanelRoot.Contains<UIPanel_HeroInfo_Popup>() == true)
		{
			PanelRoot.Get<UIPanel_HeroInfo_Popup>().OnClick_Button_Close();
		}
		
		SceneState_SelectChar.instance.GetComponent<UIEventReceiver_SelectCharState>().OnCloseTeamSetting();
		
	}
	
	//! Sort로 인한 리스트 갱신
	public void ReFreshHeroList_Sort()
	{
		ClearAllChoicedHeroList();
		StartCoroutine(Coroutine_ReFreshHeroList());
	}
	
	//! 영웅판매창 전개(오른쪽 상단)
	void OnClick_Select_Sell()
	{
		if(false == UITouchBlocker.TryLock())
		{
			return;			
		}
		
		// Mode buttons are ignored while the team setting state is in its select mode.
		UIEventReceiver_SelectCharState.eState state = SceneState_SelectChar.instance.GetComponent<UIEventReceiver_SelectCharState>().CurrentState;

		if(state == UIEventReceiver_SelectCharState.eState.eState_TeamSetting && 
			PanelRoot.Get<UIPanel_TeamSetting>().IsSelectMode == true)
		{
			return;
		}

		Buttons.SetActive(false);
		Sell.SetActive(true);
		
		// The mode flag is set before the rebuild, so the rebuild hides used heroes and leaves out
		// placeholders.
		sellMode = true;
		
		ReFreshHeroList();
	}

	//! 영웅판매창 우측 상단
	void OnClick_Sell_OK()
	{
		if(false == UITouchBlocker.TryLock())
		{
			return;			
		}
		
		if(m_HeroSellList.Count == 0)
		{
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.TeamSetting.SelectSellHero"));
			return;
		}
		
		// Warns about the first selected hero that has runes or a Class above 2, and then stops.
		// Answering Yes leads to HeroSellOK, which still asks a second, priced confirmation.
		foreach(KeyValuePair<Int64, HeroInfo> pair in m_HeroSellList)
		{
			if(pair.Value.RuneCount() > 0)
			{
				PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(LocaleString.Find("Lobby.Sell.RuneMaterialHero"), HeroSellOK, null, LocaleString.Find("Common.Yes"), LocaleString.Find("Common.No"));
				return;
			}
			
			if(pair.Value.Class > 2)
			{
				PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(LocaleString.Find("Lobby.Sell.3StarMaterialHero"), HeroSellOK, null, LocaleString.Find("Common.Yes"), LocaleString.Find("Common.No"));
				return;
			}
		}

		HeroSellOK();
	}

	//! 영웅판매창 좌측 상단
	void OnClick_Sell_Cancel()
	{
		if(false == UITouchBlocker.TryLock())
		{
			return;			
		}

		// Resets the selection flags only on heroes that were picked, then empties all three lists
		// before returning to the normal view.
		foreach(KeyValuePair<Int64, HeroInfo> pair in m_HeroSellList)
		{
			pair.Value.selected = false;
			pair.Value.choiced = false;
			pair.Value.owned = false;
		}
		
		m_HeroSellList.Clear();

		m_HeroExtractionList.Clear();
		m_HeroCrushList.Clear();

		Buttons.SetActive(true);
		Sell.SetActive(false);

		sellMode = false;
		extractionMode = false;

		ReFreshHeroList();
	}
	
	/// <summary>
	/// Sums each selected hero's SellPrice from Table_Hero_Price_Info, found by the hero's
	/// SellPriceIndex; a missing record adds nothing. For example, prices 1500 and 2500 give 4000.
	/// </summary>
	int GetSellPrice()
	{
		int price = 0;
		
		foreach(KeyValuePair<Int64, HeroInfo> pair in m_HeroSellList)
		{
			var descInfo = GameDatabase.FindRecord("Table_Hero_Price_Info", pair.Value.recordHeroInfo.HeroDescInfo.SellPriceIndex) as Record_Hero_Price_Info;
			
			if(descInfo != null)
			{
				price += (int)descInfo.SellPrice;
			}
		}
		
		return price;
	}

	/// <summary>
	/// True once 10 or more heroes are picked; InsertHeroSellList does not check this itself.
	/// </summary>
	public bool IsSellHeroListFull()
	{
		if(m_HeroSellList.Count < 10)
		{
			return false;
		}
		
		return true;
	}
	
	//! 영웅판매리스트에 영웅정보 삽입
	public bool InsertHeroSellList(HeroInfo i_heroInfo)
	{
		if(i_heroInfo == null)
		{
			return false;
		}
		
		if(false == m_HeroSellList.ContainsKey(i_heroInfo.char_no))
		{
			m_HeroSellList.Add(i_heroInfo.char_no, i_heroInfo);
			return true;
		}
		
		return false;
	}
	
	//! 영웅판매리스트에서 영웅정보 제거
	public bool RemoveHeroSellList(HeroInfo i_heroInfo)
	{
		if(i_heroInfo == null)
		{
			return false;
		}
		
		if(m_HeroSellList.ContainsKey(i_heroInfo.char_no))
		{
			m_HeroSellList.Remove(i_heroInfo.char_no);
			return true;
		}
		
		return false;
	}

	/// <summary>
	/// Second confirmation showing the total price; only its confirm path reaches OnSell.
	/// </summary>
	void HeroSellOK()
	{
		int price = GetSellPrice();
		string strPrice = string.Format("{0:#,0}",price);
		string msg = string.Format(LocaleString.Find("Lobby.TeamSetting.SellHero"), strPrice);
		
		PanelRoot.Show<UIPanel_Message_YesNo_Sub>().ShowMessage(msg, OnSell);
	}
	void OnSell()
	{
		StartCoroutine(Coroutine_P_CHARACTER_DELETE());
	}

	/// <summary>
	/// Sends one delete request listing every selected hero, then applies the returned money and
	/// removes the heroes locally before rebuilding and updating quests.
	/// </summary>
	public System.Collections.IEnumerator Coroutine_P_CHARACTER_DELETE()
	{
		WebServiceFacade<Game> webFacade = new WebServiceFacade<Game>();
		// Attaches the shared crypto header from Schema.CryptoFacade to the service before the
		// encrypted call.
		webFacade.Service.EShdValue = Schema.CryptoFacade._header;

		List<del_char_req> list_del_char = new List<del_char_req>();
		foreach (KeyValuePair<Int64, HeroInfo> item in m_HeroSellList)
		{
			list_del_char.Add (new del_char_req()
			{
				char_no    = item.Value.char_no,
				char_index = (int)item.Value.index,
				char_grade = (byte)item.Value.Class,
			});
		}
		
		CoroutineExention.Coroutine<o_character_delete> arEncrypt =
			Schema.CryptoFacade.EncryptCallServiceEx<o_character_delete, i_character_delete, Game>(
				webFacade,
				webFacade.Service.P_CHARACTER_DELETE,
				webFacade.Service.BeginSP_CALL_RAW_GAME,
				webFacade.Service.EndSP_CALL_RAW_GAME,
				new i_character_delete()
				{
					i_user_no = Player_Info.instance.User_no,
					del_char  = list_del_char.ToArray()
				}
			);
		
		yield return arEncrypt.coroutine;
		o_character_delete output = arEncrypt.Value;
		
		// On a nonzero result the error is handled and the coroutine ends, so the selection and
		// sell mode stay as they were.
		if (output.o_result != 0)
		{
			yield return RootScript.HandleLogicErrorWebService<o_character_delete>(output);
			yield break;
		}
		
		// Gold received is the server's new total minus the local total before the update; for
		// example, 5000 returned with 1000 held shows 4000.
		int gold = output.o_current_money - (int)Player_Info.instance.Gold;
		Player_Info.instance.Gold        = (uint)output.o_current_money;
		// The count is taken before the list is cleared, because the quest updates below need it.
		int count = m_HeroSellList.Count;
		
		foreach(KeyValuePair<Int64, HeroInfo> pair in m_HeroSellList)
		{
			Player_Info.instance.RemoveHeroList(pair.Value.char_no);
		}
		
		m_HeroSellList.Clear();
		// Sell mode is turned off before the rebuild so the list returns to the normal view with
		// placeholders.
		sellMode = false;
		
		// 영웅 삭제 처리
		yield return StartCoroutine(Coroutine_ReFreshHeroList());
		
		// Both the quest and the daily quest progress get the number of heroes sold; the flush
		// then runs on the root coroutine runner.
		yield return StartCoroutine(QuestManager.instance.Coroutine_UpdateQuestProgress(Quest_Task.eType.hero_sell, new int[] { count, 0 }));
		yield return StartCoroutine(QuestManager.instance.Coroutine_UpdateDailyQuestProgress(Quest_Task.eType.hero_sell, new int[] { count, 0 }));
		yield return RootScript.StartRootCoroutine(QuestManager.instance.Coroutine_FlushQuestCreateAndUpdate());
		
		string msg = string.Format(LocaleString.Find("Lobby.Format.Received.Gold"), gold);
		PanelRoot.Show<UIPanel_Message_Notice>().ShowMessage(msg, null, false);
		
		yield break;
	}

	//! 혼석추출창 전개(우측 상단)
	void OnClick_Select_SoulExtraction()
	{
		if(false == UITouchBlocker.TryLock())
		{
			return;			
		}
		
		UIEventReceiver_SelectCharState.eState state = SceneState_SelectChar.instance.GetComponent<UIEventReceiver_SelectCharState>().CurrentState;
		
		if(state == UIEventReceiver_SelectCharState.eState.eState_TeamSetting && 
			PanelRoot.Get<UIPanel_TeamSetting>().IsSelectMode == true)
		{
			return;
		}

		Buttons.SetActive(false);
		SoulExtraction.SetActive(true);
		
		extractionMode = true;
		
		ReFreshHeroList();
	}

	//! 혼석추출창 우측 상단
	void OnClick_Extraction_OK()
	{
		if(false == UITouchBlocker.TryLock())
		{
			return;			
		}
		
		if(m_HeroExtractionList.Count == 0)
		{
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.TeamSetting.SelectExtractionHero"));
			return;
		}
		
		// Same rule as selling: the first hero with runes or a Class above 2 triggers one Yes/No
		// warning, whose Yes continues to HeroExtractionOK.
		foreach(KeyValuePair<Int64, HeroInfo> pair in m_HeroExtractionList)
		{
			if(pair.Value.RuneCount() > 0)
			{
				PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(LocaleString.Find("Lobby.Extraction.RuneMaterialHero"), HeroExtractionOK, null, LocaleString.Find("Common.Yes"), LocaleString.Find("Common.No"));
				return;
			}
			
			if(pair.Value.Class > 2)
			{
				PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(LocaleString.Find("Lobby.Extraction.3StarMaterialHero"), HeroExtractionOK, null, LocaleString.Find("Common.Yes"), LocaleString.Find("Common.No"));
				return;
			}
		}
		
		HeroExtractionOK();
		
	}
	
	//! 혼석추출창 좌측 상단
	void OnClick_Extraction_Cancel()
	{
		if(false == UITouchBlocker.TryLock())
		{
			return;			
		}
		
		foreach(KeyValuePair<Int64, HeroInfo> pair in m_HeroExtractionList)
		{
			pair.Value.selected = false;
			pair.Value.choiced = false;
			pair.Value.owned = false;
		}
		
		m_HeroSellList.Clear();
		
		m_HeroExtractionList.Clear();
		m_HeroCrushList.Clear();

		Buttons.SetActive(true);
		SoulExtraction.SetActive(false);
		
		sellMode = false;
		extractionMode = false;
		
		ReFreshHeroList();
	}

	/// <summary>
	/// The confirmation text carries the number of selected heroes; only its confirm path reaches
	/// OnExtraction.
	/// </summary>
	void HeroExtractionOK()
	{
		string msg = string.Format(LocaleString.Find("Lobby.TeamSetting.DoSoulExtractionMani"), m_HeroExtractionList.Count);
		PanelRoot.Show<UIPanel_Message_YesNo_Sub>().ShowMessage(msg, OnExtraction);
	}

	void OnExtraction()
	{
		StartCoroutine(Coroutine_Extraction());
	}
	
	/// <summary>
	/// Builds one element per selected hero and hands the batch to Player_Info. Success is judged
	/// by Player_Info.instance.errorCode after the call.
	/// </summary>
	public System.Collections.IEnumerator Coroutine_Extraction()
	{
		List<extraction_elem> extractionList = new List<extraction_elem>();
		foreach (KeyValuePair<Int64, HeroInfo> item in m_HeroExtractionList)
		{
			extractionList.Add (new extraction_elem()
			{
				char_no    = item.Value.char_no,
				char_index = (int)item.Value.index,
				char_grade = (byte)item.Value.Class
			});
		}
		
		yield return StartCoroutine(Player_Info.instance.Coroutine_P_CHARACTER_SOUL_STONE_E(extractionList));
		// Only on success are the heroes removed locally, the list cleared and the modes left. On
		// failure the selection and mode remain for another try.
		if(Player_Info.instance.errorCode==0)
		{
			foreach(KeyValuePair<Int64, HeroInfo> pair in m_HeroExtractionList)
			{
				Player_Info.instance.RemoveHeroList(pair.Value.char_no);
			}
			
			m_HeroExtractionList.Clear();
			sellMode = false;
			extractionMode = false;
			
			// 영웅 삭제 처리
			yield return StartCoroutine(Coroutine_ReFreshHeroList());
		}
		
		yield break;
	}
	
	/// <summary>
	/// True once 10 or more heroes are picked for extraction.
	/// </summary>
	public bool IsExtractionHeroListFull()
	{
		if(m_HeroExtractionList.Count < 10)
		{
			return false;
		}
		
		return true;
	}

	//! 혼석추출 리스트트에 영웅정보 삽입
	public bool InsertHeroExtractionList(HeroInfo i_heroInfo)
	{
		if(i_heroInfo == null)
		{
			return false;
		}
		
		if(false == m_HeroExtractionList.ContainsKey(i_heroInfo.char_no))
		{
			m_HeroExtractionList.Add(i_heroInfo.char_no, i_heroInfo);
			return true;
		}
		
		return false;
	}
	
	//! 혼석추출 리스트에서 영웅정보 제거
	public bool RemoveHeroExtractionList(HeroInfo i_heroInfo)
	{
		if(i_heroInfo == null)
		{
			return false;
		}
		
		if(m_HeroExtractionList.ContainsKey(i_heroInfo.char_no))
		{
			m_HeroExtractionList.Remove(i_heroInfo.char_no);
			return true;
		}
		
		return false;
	}

	/// <summary>
	/// Disables the team setting radio colliders, when that panel exists, before switching to the
	/// item inventory.
	/// </summary>
	void OnClick_Button_Item()
	{
		if(false == UITouchBlocker.TryLock())
		{
			return;
		}
		
		// 팀편성 라디오 버튼 콜라이더 비활성 셋팅
		if(PanelRoot.Contains<UIPanel_TeamSetting>() == true)
		{
			PanelRoot.Get<UIPanel_TeamSetting>().SetRadioColliderState(false);
		}
		
		SceneState_SelectChar.instance.GetComponent<UIEventReceiver_SelectCharState>().OnOpenItemInventory();
	}
	
	void OnClick_Button_HeroCrush()
	{
		if(false == UITouchBlocker.TryLock())
		{
			return;			
		}
		
		UIEventReceiver_SelectCharState.eState state = SceneState_SelectChar.instance.GetComponent<UIEventReceiver_SelectCharState>().CurrentState;
		
		if(state == UIEventReceiver_SelectCharState.eState.eState_TeamSetting && 
			PanelRoot.Get<UIPanel_TeamSetting>().IsSelectMode == true)
		{
			return;
		}
		

		Buttons.SetActive(false);
		HeroCrush.SetActive(true);
		
		heroCrushMode = true;
		
		ReFreshHeroList();
	}
	
	void OnClick_HeroCrush_OK()
	{
		if(false == UITouchBlocker.TryLock())
		{
			return;			
		}
		
		
		int shortageStemp = 0;
		string msg = string.Empty;
		
		if(m_HeroCrushList.Count == 0)
		{
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.TeamSetting.SelectCrushHero"));
			return;
		}
		
		// One crush stamp is needed per selected hero. For example, 3 heroes with 1 stamp report a
		// shortage of 2, and nothing is sent.
		if(Player_Info.instance.CrushStamp < m_HeroCrushList.Count)
		{
			shortageStemp = m_HeroCrushList.Count - Player_Info.instance.CrushStamp;
			msg = string.Format(LocaleString.Find("Lobby.TeamSetting.ShortageCrushStamp"), shortageStemp);
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(msg);
			return;
		}
		
		// The first hero with runes or a Class above 2 triggers a warning whose crush button
		// continues to HeroCrushOK.
		foreach(KeyValuePair<Int64, HeroInfo> pair in m_HeroCrushList)
		{
			if(pair.Value.RuneCount() > 0)
			{
				PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(LocaleString.Find("Lobby.Crush.RuneMaterialHero"), HeroCrushOK, null, LocaleString.Find("Common.Crush"), LocaleString.Find("Common.No"));
				return;
			}
			
			if(pair.Value.Class > 2)
			{
				PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(LocaleString.Find("Lobby.Crush.3StarMaterialHero"), HeroCrushOK, null, LocaleString.Find("Common.Crush"), LocaleString.Find("Common.No"));
				return;
			}
		}

		HeroCrushOK();
	}

	//! 영웅분해 좌측 상단
	void OnClick_HeroCrush_Cancel()
	{
		if(false == UITouchBlocker.TryLock())
		{
			return;			
		}
		
		
		// Unlike the sell and extraction cancels, this one clears all three mode flags.
		foreach(KeyValuePair<Int64, HeroInfo> pair in m_HeroCrushList)
		{
			pair.Value.selected = false;
			pair.Value.choiced = false;
			pair.Value.owned = false;
		}
		
		m_HeroSellList.Clear();
		m_HeroExtractionList.Clear();
		m_HeroCrushList.Clear();

		Buttons.SetActive(true);
		HeroCrush.SetActive(false);
		
		sellMode = false;
		extractionMode = false;
		heroCrushMode = false;
		
		ReFreshHeroList();
	}
	
	void HeroCrushOK()
	{
		// Final confirmation with the selected count, using the crush label on the accept button.
		string msg = string.Format(LocaleString.Find("Lobby.TeamSetting.DoCrushMani"), m_HeroCrushList.Count);
		PanelRoot.Show<UIPanel_Message_YesNo_Sub>().ShowMessage(msg, OnHeroCrush, null, LocaleString.Find("Common.Crush"), LocaleString.Find("Common.No"));
	}
	
	void OnHeroCrush()
	{
		StartCoroutine(Coroutine_HeroCrush());
	}
	
	/// <summary>
	/// Same flow as extraction but through the crush call; the elements carry no grade.
	/// </summary>
	public System.Collections.IEnumerator Coroutine_HeroCrush()
	{
		List<ultimate_crush_elem> crushList = new List<ultimate_crush_elem>();
		foreach (KeyValuePair<Int64, HeroInfo> item in m_HeroCrushList)
		{
			crushList.Add (new ultimate_crush_elem()
			{
				char_no    = item.Value.char_no,
				char_index = (int)item.Value.index,
			});
		}

		yield return StartCoroutine(Player_Info.instance.Coroutine_P_CHARACTER_ULTIMATE_C(crushList));
		// Heroes are only removed and the modes reset when Player_Info reports errorCode 0.
		if(Player_Info.instance.errorCode==0)
		{
			foreach(KeyValuePair<Int64, HeroInfo> pair in m_HeroCrushList)
			{
				Player_Info.instance.RemoveHeroList(pair.Value.char_no);
			}
			
			m_HeroCrushList.Clear();
			sellMode = false;
			extractionMode = false;
			heroCrushMode = false;
			
			// 영웅 삭제 처리
			yield return StartCoroutine(Coroutine_ReFreshHeroList());
		}
		
		yield break;
	}

	/// <summary>
	/// True once 10 or more heroes are picked for crushing.
	/// </summary>
	public bool IsHeroCrushListFull()
	{
		if(m_HeroCrushList.Count < 10)
		{
			return false;
		}
		
		return true;
	}
	
	//! 영웅분해리스트에 영웅정보 삽입
	public bool InsertHeroCrushList(HeroInfo i_heroInfo)
	{
		if(i_heroInfo == null)
		{
			return false;
		}
		
		if(false == m_HeroCrushList.ContainsKey(i_heroInfo.char_no))
		{
			m_HeroCrushList.Add(i_heroInfo.char_no, i_heroInfo);
			return true;
		}
		
		return false;
	}
	
	//! 영웅분해리스트에서 영웅정보 제거
	public bool RemoveHeroCrushList(HeroInfo i_heroInfo)
	{
		if(i_heroInfo == null)
			return false;
		
		if(m_HeroCrushList.ContainsKey(i_heroInfo.char_no))
		{
			m_HeroCrushList.Remove(i_heroInfo.char_no);
			return true;
		}
		
		return false;
	}

} // End of class
