/*
 * Lists event heroes from Player_Info.instance.Buff_UI_Mgr.BuffEventHeroList on two tabs: buffs
 * with ex_option 0 fill the normal tab and buffs with ex_option 1 fill the special tab. Selecting
 * a tab's radio toggles the two list roots. A coroutine then builds that tab's HeroInfo list once,
 * fills the recycled scroll list through UpdateItem or UpdateSpecialItem, and refreshes the notice
 * labels. UpdateEventHeroInfo reads the first matching buff's skill record for the stat text and
 * event time. Touch input is off while a list is being built.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

[UIPanelPrefab("Prefabs/UI/Panel_EventHero", "Anchor_Center")]
public class UIPanel_EventHero : MonoBehaviour
{
	public GameObject EventHeroList;
	public GameObject DragPanel;
	public GameObject Grid;
	
	public GameObject SpecialEventHeroList;
	public GameObject SpecialEventDragPanel;
	public GameObject SpecialEventGrid;
	
	public UICheckbox Radio_Event;																		// 이벤트 체크박스
	public UICheckbox Radio_SpecialEvent;																// 스페셜 이벤트 체크박스
	
	public UILabel label_Notice_1;																		// 텍스트
	public UILabel label_Notice_2;																		// 텍스트
	public UILabel label_Notice_3;																		// 텍스트
	public UILabel label_Time;																			// 텍스트
	
	/// <summary>
	/// Set only by showTab; ClearAllChoicedHeroList and UpdateEventHeroInfo read it to choose
	/// between the two tabs.
	/// </summary>
	eTabState currentTabState;																		//	현재 이벤트탭 상태
	enum eTabState
	{
		Event = 0,																					//	일반 이벤트
		SpecialEvent												//	특별 이벤트
	}
	List<HeroInfo> m_HeroInfoList = new List<HeroInfo>();
	List<HeroInfo> m_SpecialHeroInfoList = new List<HeroInfo>();
	
	void Awake()
	{
		PanelRoot.Register<UIPanel_EventHero>(this);
		GetComponent<ShowHidePanel>().onShowFinished = startRefreshHeroList;
		
		UndoRoot.StackPanel<UIPanel_EventHero>( this );
	}
	
	void startRefreshHeroList()
	{
		// With no event-hero buffs, no tab is selected when the panel shows.
		if(Player_Info.instance.Buff_UI_Mgr.BuffEventHeroList.Count == 0)
			return;

		// Leaves the checkbox alone when the normal tab is already checked.
		if( Radio_Event.isChecked )
			return;

		Radio_Event.isChecked = true;
	}

	void showTab( eTabState tabState )
	{
		EventHeroList.SetActive( tabState == eTabState.Event );
		SpecialEventHeroList.SetActive( tabState == eTabState.SpecialEvent );
		
		currentTabState = tabState;
	}
	
	void OnClick_Radio_Radio_Event( bool isActive )
	{
		// Calls with isActive false are ignored, so only the tab being selected does any work.
		if ( false == isActive )
		{
			return;
		}
		
		showTab( eTabState.Event );
		StartCoroutine( Coroutine_ReFreshHeroList() );
	}
	
	void OnClick_Radio_SpecialEvent( bool isActive )
	{
		if ( false == isActive )
		{
			return;
		}
		
		showTab( eTabState.SpecialEvent );
		StartCoroutine( Coroutine_ReFreshSpecialEventHeroList() );
	}
	
	
	IEnumerator Coroutine_ReFreshHeroList()
	{	
		// The list is built only once per panel instance; later visits refresh just the labels and
		// keep the rows already in the scroll list.
		if( 0 < m_HeroInfoList.Count )
		{
			UpdateEventHeroInfo();
			yield break;
		}
			
		Player_Info.instance.useTouch( false );
		
		HeroInfo event_hero = null;
		foreach( BuffInfo BI in Player_Info.instance.Buff_UI_Mgr.BuffEventHeroList)
		{
			if( BI.ex_option == 0)
			{
				// Each buff becomes a new hero from buff_value_1, and buff_value_2 is stored as
				// its event_skill; buffs whose hero comes back null are skipped.
				event_hero = Player_Info.instance.CreateHero_ByIndex( BI.buff_value_1, 0);
				if( event_hero != null)
				{
					event_hero.event_skill = BI.buff_value_2;
					m_HeroInfoList.Add( event_hero );
				}
			}
		}
		
		// Labels are refreshed before the rows are rebuilt; UpdateEventHeroInfo clears owned on
		// each normal-tab hero, and UpdateItem sets it again as each row is bound.
		UpdateEventHeroInfo();
		
		yield return StartCoroutine( Coroutine_DeleteAllEventHeroList() );
		yield return StartCoroutine( Coroutine_AddEventHeroList() );
		
		// Touch comes back only after both the delete and the add coroutines finish.
		Player_Info.instance.useTouch( true );
			
		yield break;
	}
	
	IEnumerator Coroutine_ReFreshSpecialEventHeroList()
	{	
		// Follows the normal-tab refresh, but collects buffs with ex_option 1 into
		// m_SpecialHeroInfoList.
		if( 0 < m_SpecialHeroInfoList.Count )
		{
			UpdateEventHeroInfo();
			yield break;
		}
			
		Player_Info.instance.useTouch( false );
		
		HeroInfo event_hero = null;
		foreach( BuffInfo BI in Player_Info.instance.Buff_UI_Mgr.BuffEventHeroList)
		{
			if( BI.ex_option == 1)
			{
				event_hero = Player_Info.instance.CreateHero_ByIndex( BI.buff_value_1, 0);
				if( event_hero != null)
				{
					event_hero.event_skill = BI.buff_value_2;
					m_SpecialHeroInfoList.Add( event_hero );
				}
			}
		}
		
		UpdateEventHeroInfo();
		
		yield return StartCoroutine( Coroutine_DeleteAllSpecialEventHeroList() );
		yield return StartCoroutine( Coroutine_AddSpecialEventHeroList() );
		
		Player_Info.instance.useTouch( true );
			
		yield break;
	}
	
	/// <summary>
	/// Binding callback for the normal list: the row index maps into m_HeroInfoList, and owned is
	/// set when the hero's index appears in GetOwnHeroIndexList; it is never set back to false
	/// here.
	/// </summary>
	void UpdateItem( UIListItem item, int index )
	{
		if ( index >= m_HeroInfoList.Count )
			return;
		
		UIItem_Book Item_Book = item.Target.GetComponent< UIItem_Book >();
		
		Item_Book.herobookInfo = m_HeroInfoList[ index ];
		
		List< int > OwnHeroIndexList = Player_Info.instance.GetOwnHeroIndexList();
		foreach(int s in OwnHeroIndexList)
		{
			if( s == Item_Book.herobookInfo.index)
			{
				Item_Book.herobookInfo.owned = true;
				break;
			}
		}
		
		Item_Book.UpdateInfo();
	}
	
	void UpdateSpecialItem( UIListItem item, int index )
	{
		if ( index >= m_SpecialHeroInfoList.Count )
			return;
		
		UIItem_Book Item_Book = item.Target.GetComponent< UIItem_Book >();
		
		Item_Book.herobookInfo = m_SpecialHeroInfoList[ index ];
		
		List< int > OwnHeroIndexList = Player_Info.instance.GetOwnHeroIndexList();
		foreach(int s in OwnHeroIndexList)
		{
			if( s == Item_Book.herobookInfo.index)
			{
				Item_Book.herobookInfo.owned = true;
				break;
			}
		}
		
		Item_Book.UpdateInfo();
	}
	
	IEnumerator Coroutine_AddEventHeroList()
	{
		UIPanel Panel = NGUITools.FindInParents< UIPanel >(DragPanel);
		bool widgetsAreStatic = Panel.widgetsAreStatic;
		Panel.widgetsAreStatic = false;
		
		yield return StartCoroutine( DragPanel.GetComponent< UIDraggablePanel2 >().Coroutine_Init( m_HeroInfoList.Count, UpdateItem , new WaitForEndOfFrame() ));
		
		// Polls once per frame until InitComplete, so the layout and scroll reset run on rows that
		// are already set up.
		while ( false == DragPanel.GetComponent< UIDraggablePanel2 >().InitComplete )
		{
			yield return new WaitForEndOfFrame();
		}
		
		Grid.GetComponent< UIGrid >().Reposition();
		DragPanel.GetComponent< UIDraggablePanel2 >().ResetPosition();
		Panel.Refresh();
		Panel.widgetsAreStatic = widgetsAreStatic;
	}
	
	IEnumerator Coroutine_AddSpecialEventHeroList()
	{
		UIPanel Panel = NGUITools.FindInParents< UIPanel >(SpecialEventDragPanel);
		bool widgetsAreStatic = Panel.widgetsAreStatic;
		Panel.widgetsAreStatic = false;
		
		yield return StartCoroutine( SpecialEventDragPanel.GetComponent< UIDraggablePanel2 >().Coroutine_Init( m_SpecialHeroInfoList.Count, UpdateSpecialItem , new WaitForEndOfFrame() ));
		
		while ( false == SpecialEventDragPanel.GetComponent< UIDraggablePanel2 >().InitComplete )
		{
			yield return new WaitForEndOfFrame();
		}
		
		SpecialEventGrid.GetComponent< UIGrid >().Reposition();
		SpecialEventDragPanel.GetComponent< UIDraggablePanel2 >().ResetPosition();
		Panel.Refresh();
		Panel.widgetsAreStatic = widgetsAreStatic;
	}
	
	IEnumerator Coroutine_DeleteAllEventHeroList()
	{
		DragPanel.GetComponent< UIDraggablePanel2 >().RemoveAll();
		yield break;
	}
	
	IEnumerator Coroutine_DeleteAllSpecialEventHeroList()
	{
		SpecialEventDragPanel.GetComponent< UIDraggablePanel2 >().RemoveAll();
		yield break;
	}
	
	// 선택된 영웅 리스트 전체 해제
	public void ClearAllChoicedHeroList()
	{
		// Dispatches on the tab last shown; any state other than Event goes to the special list.
		if( eTabState.Event == currentTabState )
			ClearAllChoicedEventHeroList();
		else
			ClearAllChoicedSpecialEventHeroList();
	}
	
	// 선택된 영웅 리스트 전체 해제
	public void ClearAllChoicedEventHeroList()
	{
		// Clears choiced on the first chosen hero only and stops there; then each active grid
		// child with a UIItem_Book redraws its selection.
		foreach (HeroInfo item in m_HeroInfoList)
		{
			if (item.choiced)
			{
				item.choiced = false;
				break;
			}
		}
		
		
		int childCount = Grid.transform.childCount;
		if ( childCount <= 0 )
			return;
		
		for ( int i = 0; i < childCount; i++ )
		{
			Transform childTransform = Grid.transform.GetChild(i);
			if ( null == childTransform )
				continue;
			
			GameObject child = childTransform.gameObject;
			if ( null == child )
				continue;
			
			// Only active children are redrawn.
			if ( false == child.activeSelf )
				continue;
			
			UIItem_Book Item = child.GetComponent< UIItem_Book >();
			if ( null != Item )
			{
				Item.Update_Item_Selection();
			}
		}
	}
	
	// 선택된 영웅 리스트 전체 해제
	public void ClearAllChoicedSpecialEventHeroList()
	{
		// Same steps as the normal-tab version, applied to m_SpecialHeroInfoList and
		// SpecialEventGrid.
		foreach (HeroInfo item in m_SpecialHeroInfoList)
		{
			if (item.choiced)
			{
				item.choiced = false;
				break;
			}
		}
		
		
		int childCount = SpecialEventGrid.transform.childCount;
		if ( childCount <= 0 )
			return;
		
		for ( int i = 0; i < childCount; i++ )
		{
			Transform childTransform = SpecialEventGrid.transform.GetChild(i);
			if ( null == childTransform )
				continue;
			
			GameObject child = childTransform.gameObject;
			if ( null == child )
				continue;
			
			if ( false == child.activeSelf )
				continue;
			
			UIItem_Book Item = child.GetComponent< UIItem_Book >();
			if ( null != Item )
			{
				Item.Update_Item_Selection();
			}
		}
	}

	public void UpdateEventHeroInfo()
	{
		// All four labels are switched on first, so each early return below decides what stays
		// visible: notice 3 is hidden and the others are emptied.
		label_Notice_1.gameObject.SetActive(true);
		label_Notice_2.gameObject.SetActive(true);
		label_Notice_3.gameObject.SetActive(true);
		label_Time.gameObject.SetActive(true);
		
		if(Player_Info.instance.Buff_UI_Mgr.BuffEventHeroList.Count == 0)
		{
			label_Notice_1.text = string.Empty;
			label_Notice_2.text = string.Empty;
			label_Notice_3.gameObject.SetActive(false);
			label_Time.text = string.Empty;
			return;
		}
		
		BuffInfo BI = null;
		
		// Uses the first buff whose ex_option matches the current tab; with none, the labels are
		// blanked the same way as when there are no buffs.
		if( eTabState.Event == currentTabState )
		{
			foreach( BuffInfo item in Player_Info.instance.Buff_UI_Mgr.BuffEventHeroList )
			{
				if( item.ex_option == 0)
				{
					BI = item;
					break;
				}
			}
		}
		else
		{
			foreach( BuffInfo item in Player_Info.instance.Buff_UI_Mgr.BuffEventHeroList )
			{
				if( item.ex_option == 1)
				{
					BI = item;
					break;
				}
			}
		}
		
		if( BI == null)
		{
			label_Notice_1.text = string.Empty;
			label_Notice_2.text = string.Empty;
			label_Notice_3.gameObject.SetActive(false);
			label_Time.text = string.Empty;
			return;
		}
		
		int skill_index = BI.buff_value_2;
		
		int Crit 	= 0; 
		int Dodge 	= 0; 
		int Defense = 0; 
		int Aggro 	= 0; 
		int Magic 	= 0;
		
		GameKernel.IRecord Record_Skill_data =	GameKernel.GameDatabase.FindRecord("Table_Skill_Info", skill_index);
		if( Record_Skill_data != null)
		{
			Record_Skill_Info rSkillData = Record_Skill_data as Record_Skill_Info;
			
			// Only the first Action_Info of the skill is read, because the loop breaks after its
			// effects; any rate not found stays 0.
			foreach( Action_Info ai in (rSkillData as Record_Skill_Info).ActionList )
			{
				foreach( Effect_Info effectInfo in ai.EffectList)
				{
					if( effectInfo.SrcValueName == Formula.eValue.maxhp_rate)
					{
						// Each variable takes the effect named in its branch: Crit from
						// maxhp_rate, Dodge from attackpower_rate, Defense from
						// attackdefensivepower_rate, Aggro from magicpower_rate, Magic from
						// magicdefensivepower_rate; the int cast truncates, so 0.157 becomes 15.
						Crit = (int)(effectInfo.SrcValue.Value * 100);
					}
					else if( effectInfo.SrcValueName == Formula.eValue.attackpower_rate)
    				{
        				Dodge = (int)(effectInfo.SrcValue.Value * 100);
					}
    				else if( effectInfo.SrcValueName ==Formula.eValue.attackdefensivepower_rate)
    				{
        				Defense = (int)(effectInfo.SrcValue.Value * 100);
                    }
					else if( effectInfo.SrcValueName == Formula.eValue.magicpower_rate )
					{
                        Aggro = (int)(effectInfo.SrcValue.Value * 100);
                    }
                    else if( effectInfo.SrcValueName == Formula.eValue.magicdefensivepower_rate )
                    {
                        Magic = (int)(effectInfo.SrcValue.Value * 100);
                    }
                }
                break;
            }
		}
		
		// The first notice depends on the chosen buff's ex_option: 0 uses the normal text, any
		// other value the special text.
		if( BI.ex_option == 0)
			label_Notice_1.text = LocaleString.Find("Lobby.EventHero.Notice_1");
		else
			label_Notice_1.text = LocaleString.Find("Lobby.EventHero.Notice_1_Special");
		
		label_Notice_2.text  = string.Format(LocaleString.Find("Lobby.EventHero.Notice_2"), Crit, Dodge, Defense, Aggro, Magic);
		
		
		
		// The event time is the locale prefix, a space, then BI.event_time_MonthDay as given.
		StringBuilder strTime = new StringBuilder();
		strTime.Append(LocaleString.Find("Common.EventTime"));						//이벤트 시간
		strTime.Append(" ");
		strTime.Append(BI.event_time_MonthDay);
		label_Time.text = strTime.ToString();

		// Resets choiced and owned on every hero in m_HeroInfoList whichever tab is current;
		// m_SpecialHeroInfoList is untouched.
		foreach( HeroInfo item in m_HeroInfoList )
		{
			item.choiced = false;
			item.owned = false;
		}
	}
	void OnClose()
	{
		PanelRoot.Hide( this );
	}

}
