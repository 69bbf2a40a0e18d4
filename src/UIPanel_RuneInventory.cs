/*
 * Shows the player's runes in a scrolling NGUI list, filtered by color and ordered by class
 * according to the linked sort panel. A refresh copies the player's rune dictionary, filters and
 * sorts the copy, clears the per-rune flags and rebuilds the scroll view through
 * UIDraggablePanel2. The scroll view fills its rows through the UpdateItem callback. The refresh
 * blocks touch input and shows a loading panel until the steps are done. The panel registers
 * itself with PanelRoot, which lets the sort panel find it and call ReFreshRuneList_Sort when the
 * user changes a setting.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[UIPanelPrefab("Prefabs/UI/RuneSetting/Panel_RuneInventory", "Anchor_Center")]
public class UIPanel_RuneInventory : MonoBehaviour {
	public GameObject DragPanel;
	public GameObject Grid;
	
	public UILabel Own_Value;
	public UIPanel_RuneInvenSort panel_RuneInvenSort;
	
	List<RuneInfo> m_RuneInfoList = new List<RuneInfo>();
	
	void Awake()
	{
		// Registration is what lets the sort panel's PanelRoot.Contains/Get calls reach this
		// instance.
		PanelRoot.Register<UIPanel_RuneInventory>(this);
		
		GetComponent<ShowHidePanel>().onShowFinished = startRefreshRuneList;
	}
		
	// Use this for initialization
	void Start () 
	{
	}
		
	void startRefreshRuneList()
	{
	}

	// Update is called once per frame
	void Update () 
	{
		// Recomputes the owned total every frame as the sum of the counts of the runes in the
		// current list; for example, counts of 3 and 2 show 5.
		int value = 0;
		foreach(RuneInfo item in m_RuneInfoList)
		{
			value += (int)item.count;
		}
		
		Own_Value.text = value.ToString();
	}
	
	IEnumerator Coroutine_ReFreshRuneList()
	{
		// Touch stays disabled and the loading panel stays visible until the last step below has
		// finished.
		Player_Info.instance.useTouch(false);
		PanelRoot.Show<UIPanel_SyncLoading>();
		
		m_RuneInfoList.Clear();
		
		//! 복사
		m_RuneInfoList = new List<RuneInfo>(Player_Info.instance.RuneList.Values);
		
		//! 정렬
		yield return StartCoroutine(Coroutine_Sort());
		
		ClearAllTargetedRuneList();
		
		//! UI  정보 갱신
		UpdateRuneInventory();
		
		//! 생성되어 있는 리스트를 모두 제거
		yield return StartCoroutine(Coroutine_DeleteAllRuneList());
		
		//! ScrollView 항목 추가
		yield return StartCoroutine(Coroutine_AddRuneList());
	
		PanelRoot.Hide<UIPanel_SyncLoading>();
		Player_Info.instance.useTouch(true);
	}
	
	/// <summary>
	/// Finishes within a single call because it has no yield before the final yield break, so the
	/// list is ready when the caller resumes.
	/// </summary>
	IEnumerator Coroutine_Sort()
	{
		switch(panel_RuneInvenSort.CurrentSortType)
		{
		case UIPanel_RuneInvenSort.eSortType.eRed:
			// The index advances only when a rune is kept, because RemoveAt shifts later items
			// down; with [red, blue, red] and the eRed filter, index 1 is removed and the second
			// red moves into index 1 and is still checked.
			for(int i = 0; i < m_RuneInfoList.Count;)
			{
				if(m_RuneInfoList[i].recordRuneInfo.Type != Record_Rune_Info.eType.red)
				{
					m_RuneInfoList.RemoveAt(i);
					continue;
				}
				i++;
			}
			break;
		case UIPanel_RuneInvenSort.eSortType.eGreen:
			for(int i = 0; i < m_RuneInfoList.Count;)
			{
				if(m_RuneInfoList[i].recordRuneInfo.Type != Record_Rune_Info.eType.green)
				{
					m_RuneInfoList.RemoveAt(i);
					continue;
				}
				i++;
			}
			break;
		case UIPanel_RuneInvenSort.eSortType.eBlue:
			for(int i = 0; i < m_RuneInfoList.Count;)
			{
				if(m_RuneInfoList[i].recordRuneInfo.Type != Record_Rune_Info.eType.blue)
				{
					m_RuneInfoList.RemoveAt(i);
					continue;
				}
				i++;
			}
			break;
		case UIPanel_RuneInvenSort.eSortType.eGold:
			for(int i = 0; i < m_RuneInfoList.Count;)
			{
				if(m_RuneInfoList[i].recordRuneInfo.Type != Record_Rune_Info.eType.gold)
				{
					m_RuneInfoList.RemoveAt(i);
					continue;
				}
				i++;
			}
			break;
		}
		
		// eAll matches no case above, so nothing is removed and the whole list is only sorted.
		if(panel_RuneInvenSort.CurrentClassSortLowUpper == UIPanel_RuneInvenSort.eSortClassLowUpper.eClassLow)
			m_RuneInfoList.Sort(new RuneInfoComparer_Class());
		else
			m_RuneInfoList.Sort(new RuneInfoComparer_Class_Upper());
		yield break;
	}
	
	/// <summary>
	/// The scroll view calls this to fill a row with the rune at the given data index; indices past
	/// the end of the list leave the row unchanged.
	/// </summary>
	void UpdateItem(UIListItem item, int index)
	{
		if(index >= m_RuneInfoList.Count)
			return;
		
		UIItem_Rune itemRune = item.Target.GetComponent<UIItem_Rune>();
		if(null != itemRune)
		{
			if(itemRune.runeInfo != null)
			{
				//！ 여기서 runeInfo가 쓰레기 값으로 접근하는 경우가 생기므로 null 체크를 한다.
				if(itemRune.runeInfo.Index != m_RuneInfoList[index].Index)
				{
					itemRune.runeInfo = m_RuneInfoList[index];
					itemRune.UpdateInfo();
				}
			}
			else
			{
				itemRune.runeInfo = m_RuneInfoList[index];
				itemRune.UpdateInfo();
			}
		}
	}
	
	//! 룬 인벤토리 리스트 생성
	IEnumerator Coroutine_AddRuneList()
	{
		UIPanel panel = NGUITools.FindInParents<UIPanel>(DragPanel);
		bool widgetsAreStatic = panel.widgetsAreStatic;
		// Static widgets are turned off while rows are built and positioned, and the saved setting
		// is restored at the end.
		panel.widgetsAreStatic = false;
		
		yield return StartCoroutine(DragPanel.GetComponent<UIDraggablePanel2>().Coroutine_Init(m_RuneInfoList.Count, UpdateItem, new WaitForEndOfFrame()));

		// Waits frame by frame until the draggable panel reports that its rows are built, then
		// repositions the grid and scrolls back to the start.
		while(false == DragPanel.GetComponent<UIDraggablePanel2>().InitComplete)
			yield return new WaitForEndOfFrame();
		
		Grid.GetComponent<UIGrid>().Reposition();
		DragPanel.GetComponent<UIDraggablePanel2>().ResetPosition();
		panel.Refresh();
		
		panel.widgetsAreStatic = widgetsAreStatic;
	}
	
	//! 룬 인벤토리 리스트 제거
	IEnumerator Coroutine_DeleteAllRuneList()
	{
		DragPanel.GetComponent<UIDraggablePanel2>().RemoveAll();
		yield break;
	}
	
	public void ReFreshRuneList()
	{
		StartCoroutine(Coroutine_ReFreshRuneList());
	}
	
	public void ClearAllChoicedRuneList()
	{
		// Marks are cleared on the data before the visible rows are told to redraw their choice
		// checkmarks.
		foreach(RuneInfo rune in m_RuneInfoList)
		{
			if(rune.choiced == true)
			{
				rune.choiced = false;
				break;
			}
		}
		
		int len = Grid.transform.childCount;
		if(len <= 0)
			return;

		for(int i = 0; i < len; ++i)
		{
			Transform tr = Grid.transform.GetChild(i);
			if(tr == null)
				continue;
			
			GameObject go = tr.gameObject;
			if(go == null)
				continue;
			
			// Only active rows are redrawn; inactive pooled children are skipped.
			if(go.activeSelf == false)
				continue;
			
			UIItem_Rune item = go.GetComponent<UIItem_Rune>();
			if(null != item)
				item.Update_Item_ChoicedCheck();
		}
	}

	public void ClearAllTargetedRuneList()
	{
		foreach(RuneInfo rune in m_RuneInfoList)
		{
			if(rune.targeted == true)
			{
				rune.targeted = false;
				break;
			}
		}
	}
	
	public void UpdateRuneInventory()
	{
		foreach(RuneInfo item in m_RuneInfoList)
		{
			item.choiced = false;
		}
		// Shows the size of the player's whole rune dictionary, not the size of the filtered list.
		Own_Value.text = Player_Info.instance.RuneList.Count.ToString();	//! 갯수
	}
	
	public void OnCloseRuneSetting()
	{
		// The hero info popup is refreshed before both rune panels are hidden.
		if(PanelRoot.Contains<UIPanel_HeroInfo_Popup>())
			PanelRoot.Get<UIPanel_HeroInfo_Popup>().UpdateHeroInfo(true);
		
		PanelRoot.Hide<UIPanel_RuneSetting>();
		PanelRoot.Hide<UIPanel_RuneInventory>();
	}
	
	public void ReFreshRuneList_Sort()
	{
		// Choice marks are cleared on the current list before the refresh replaces it with a newly
		// filtered copy.
		ClearAllChoicedRuneList();
		
		StartCoroutine(Coroutine_ReFreshRuneList());
	}
}
