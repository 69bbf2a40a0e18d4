/*
 * Fills a scrolling list with the stages of one fixed level record each time the panel finishes
 * showing. The refresh coroutine copies the record's StageList into m_EventDungeonList, clears the
 * recycled list, then rebuilds it through UIDraggablePanel2. That list calls
 * UpdateItemEventDungeonList to bind each row by index.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[UIPanelPrefab("Prefabs/UI/EventDungeon/Panel_EventDungeonList", "Anchor_Center")]
public class UIPanel_EventDungeonList : MonoBehaviour
{
	public GameObject DragPanel;
	public GameObject Grid;
	public UILabel Label_Notice;
	List<Stage_Info> m_EventDungeonList = new List<Stage_Info>();

	void Awake()
	{
		PanelRoot.Register<UIPanel_EventDungeonList>(this);
		GetComponent<ShowHidePanel>().onShowFinished = startEventDungeonList;
	}

	void Start()
	{
	}
	
	void startEventDungeonList()
	{
		StartCoroutine( Coroutine_ReFreshEventDungeonList() );
	}

	IEnumerator Coroutine_ReFreshEventDungeonList()
	{
		m_EventDungeonList.Clear();

		Record_Level_Info recordLevelInfo = GameKernel.GameDatabase.FindRecord( "Table_Level_Info", 116 ) as Record_Level_Info;
		// With no record, the clear and rebuild below are skipped, so the visible rows are left as
		// they were.
		if (recordLevelInfo == null)
			yield break;

		foreach (Stage_Info info in recordLevelInfo.StageList)
		{
			m_EventDungeonList.Add( info );
		}

		yield return StartCoroutine( Coroutine_DeleteAllEventDungeonList() );
		yield return StartCoroutine( Coroutine_AddEventDungeonList() );
		
		yield break;
	}

	void UpdateItemEventDungeonList( UIListItem item, int index )
	{
		// Rows past the stage count are left unbound.
		if (index >= m_EventDungeonList.Count)
			return;
		
		UIItem_EventDungeon eventDungeonItem = item.Target.GetComponent< UIItem_EventDungeon >();
		if ( null != eventDungeonItem )
		{
			eventDungeonItem.StageInfo = m_EventDungeonList[index];
			eventDungeonItem.UpdateInfo();
		}
	}
	
	IEnumerator Coroutine_AddEventDungeonList()
	{
		UIPanel Panel = NGUITools.FindInParents< UIPanel >(DragPanel);
		// widgetsAreStatic is switched off during the rebuild so NGUI updates the moved widgets,
		// and it is restored afterward.
		bool widgetsAreStatic = Panel.widgetsAreStatic;
		Panel.widgetsAreStatic = false;

		yield return StartCoroutine( DragPanel.GetComponent< UIDraggablePanel2 >().Coroutine_Init( m_EventDungeonList.Count, UpdateItemEventDungeonList , new WaitForEndOfFrame() ));

		// Waits one frame at a time until UIDraggablePanel2 reports InitComplete, and only then
		// repositions the grid and resets the scroll.
		while ( false == DragPanel.GetComponent< UIDraggablePanel2 >().InitComplete )
		{
			yield return new WaitForEndOfFrame();
		}
		
		Grid.GetComponent< UIGrid >().Reposition();
		DragPanel.GetComponent< UIDraggablePanel2 >().ResetPosition();
		Panel.Refresh();

		Panel.widgetsAreStatic = widgetsAreStatic;
	}

	IEnumerator Coroutine_DeleteAllEventDungeonList()
	{
		DragPanel.GetComponent< UIDraggablePanel2 >().RemoveAll();
		yield break;
	}
}
