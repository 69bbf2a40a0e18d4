/*
 * Shows the arena manager's revenge records in a draggable, recycled list. A refresh clears every
 * row, then rebuilds the panel with one entry per record, and UpdateItem fills a row whenever the
 * draggable panel asks for an index.
 */
using UnityEngine;
using System.Collections;

[UIPanelPrefab("Prefabs/UI/Arena/Panel_Revenge", "Anchor_Center")]
public class UIPanel_Revenge : MonoBehaviour {
	public GameObject Grid;
	public GameObject DragPanel;
	void Awake()
	{
		PanelRoot.Register<UIPanel_Revenge>(this);

		UndoRoot.StackPanel<UIPanel_Revenge>(this, false);
	}
	
	/// <summary>
	/// Each step is awaited, so rows are added only after the clear has run.
	/// </summary>
	public IEnumerator Coroutine_ReFreshList()
	{
		yield return StartCoroutine( Coroutine_DeleteAllList() );
		yield return StartCoroutine( Coroutine_AddList() );
	}

	void UpdateItem( UIListItem item, int index )
	{	
		// Indexes past the list are left untouched, e.g. with 5 records (0 to 4) a row asked for
		// index 5 keeps its old content.
		if ( index >= ArenaManager.instance.RevengeList.Count ) 	
			return;

		UIItem_Revenge revengeItem = item.Target.GetComponent<UIItem_Revenge>();

		if ( null != revengeItem )
		{
			revengeItem.Revenger = ArenaManager.instance.RevengeList[index];
			revengeItem.Update_RevengeInfo ();
		}
	}

	
	IEnumerator Coroutine_AddList() 
	{
		UIPanel panel = NGUITools.FindInParents< UIPanel >( DragPanel );
		bool widgetsAreStatic = panel.widgetsAreStatic;
			
		// Static widgets are turned off while rows are built and laid out; the saved flag is put
		// back at the end.
		panel.widgetsAreStatic = false;
		yield return StartCoroutine( DragPanel.GetComponent<UIDraggablePanel2>().Coroutine_Init(  ArenaManager.instance.RevengeList.Count, new UIDraggablePanel2.ChangeIndexDelegate( UpdateItem ), new WaitForEndOfFrame() ) );
		
		// Waits one frame at a time until the draggable panel reports InitComplete, so the grid is
		// laid out only after initialization.
		while( false == DragPanel.GetComponent<UIDraggablePanel2>().InitComplete )
		{
			yield return new WaitForEndOfFrame();
		}
		
		Grid.GetComponent<UIGrid>().Reposition();
		DragPanel.GetComponent<UIDraggablePanel2>().ResetPosition();
		panel.Refresh();
		panel.widgetsAreStatic = widgetsAreStatic;
	}
	
	IEnumerator Coroutine_DeleteAllList()
	{
		DragPanel.GetComponent<UIDraggablePanel2>().RemoveAll();
		yield break;
	}
		
	void OnClick_Exit()
	{
		if ( false == UITouchBlocker.TryLock() )
			return;
		
		PanelRoot.Hide( this );
	}
}
