/*
 * Shows the event dungeon reward list, built from Player_Info.instance.EventDungeonInfo.shopInfo
 * once the panel finishes showing. Each refresh hides Panel_Frame, destroys the existing grid
 * children, adds one EventItem_Prefab child per shop entry, and shows the frame again. The undo
 * stack and the close button both just hide the panel.
 */
using System.Collections;
using UnityEngine;

[UIPanelPrefab("Prefabs/UI/EventDungeon/Panel_EventDungeonReward", "Anchor_Center")]
public class UIPanel_EventDungeonReward : MonoBehaviour
{
	public GameObject DragPanel;
	public GameObject Grid;
	public GameObject Panel_Frame;

	public GameObject EventItem_Prefab;

	void Awake()
	{
		PanelRoot.Register<UIPanel_EventDungeonReward>(this);
		
		GetComponent<ShowHidePanel>().onShowFinished = onStart;
		UndoRoot.StackCommand(this, new UndoRoot.UndoCommand(onExit));
	}
	
	void Start()
	{
	}
	
	void onStart()
	{
		StartCoroutine( Coroutine_RefreshEventDungeonShopList() );
	}

	void onExit()
	{
		PanelRoot.Hide( this );
	}

	IEnumerator Coroutine_RefreshEventDungeonShopList()
	{
		Panel_Frame.SetActive( false );

		// An empty shop list leaves Panel_Frame hidden and the old rows in place.
		if ( 0 == Player_Info.instance.EventDungeonInfo.shopInfo.Length )
		{
			yield break;
		}

		yield return StartCoroutine( Coroutine_DeleteAllEventDungeonShopList() );
		yield return StartCoroutine( Coroutine_AddEventDungeonShopList() );

		Panel_Frame.SetActive( true );

		yield break;
	}
	
	IEnumerator Coroutine_AddEventDungeonShopList()
	{
		UIPanel Panel = NGUITools.FindInParents< UIPanel >(DragPanel);
		bool widgetsAreStatic = Panel.widgetsAreStatic;
		Panel.widgetsAreStatic = false;

		GameObject itemInfo = null;
		foreach (MailBoxShopInfo info in Player_Info.instance.EventDungeonInfo.shopInfo)
		{
			itemInfo = NGUITools.AddChild( Grid, EventItem_Prefab );
			itemInfo.GetComponent< UIItem_EventDoungeonReward >().EventDungeon_RewardInfo = info;
			itemInfo.GetComponent< UIItem_EventDoungeonReward >().UpdateInfo();
		}

		// Reposition lays out the rows once, after all of them have been added.
		Grid.GetComponent< UIGrid >().Reposition();

		Panel.Refresh();
		
		Panel.widgetsAreStatic = widgetsAreStatic;
		
		yield break;
	}
	
	IEnumerator Coroutine_DeleteAllEventDungeonShopList()
	{
		int childCount = Grid.transform.childCount;
		if ( childCount <= 0 )
		{
			yield break;
		}
		
		UIPanel Panel = NGUITools.FindInParents< UIPanel >(Grid);
		bool widgetsAreStatic = Panel.widgetsAreStatic;
		Panel.widgetsAreStatic = false;
		
		// Children are destroyed from the last index down, so the indices still to visit stay
		// valid as each one is removed.
		for ( int i = childCount - 1; i >= 0; i-- )
		{
			Transform childTransform = Grid.transform.GetChild( i );
			if ( null == childTransform )
				continue;
			
			GameObject child = childTransform.gameObject;
			if ( null == child )
				continue;
			
			NGUITools.DestroyImmediate( child );
		}
		
		// Unparents whatever remains under the grid, so new rows start from an empty transform.
		Grid.transform.DetachChildren();
		
		Panel.widgetsAreStatic = widgetsAreStatic;
		
		yield break;
	}


	void OnClick_Button_Close()
	{
		PanelRoot.Hide( this );
	}
}
