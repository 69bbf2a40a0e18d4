/*
 * Builds the player's material inventory and shows it in a draggable list. The list holds the four
 * essence types, plus crush stamps, karma and random evolution tickets depending on the
 * select-character state. Awake registers the panel, and Start chooses which button to show and
 * starts a refresh. The refresh coroutine blocks touch and shows a loading panel. It then clears
 * the list view, rebuilds m_ItemInfoList and initialises the draggable panel with the item count
 * and UpdateItem as the per-slot callback. AddItem splits large counts into several stacks, so one
 * material can fill more than one slot.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[UIPanelPrefab("Prefabs/UI/TeamSetting/Panel_ItemInventory", "Anchor_Center")]
public class UIPanel_ItemInventory : MonoBehaviour
{
	public	GameObject		DragPanel		;
	public	GameObject		Grid			;
	public	GameObject		Button_Hero		;
	public	GameObject		Button_About	;
	
	private	List<MaterialItemInfo>					m_ItemInfoList	= new List<MaterialItemInfo>();
	private	UIEventReceiver_SelectCharState			m_SelectCharState;
	
	void Awake()
	{
		PanelRoot.Register<UIPanel_ItemInventory>(this);
		
		m_SelectCharState = SceneState_SelectChar.instance.GetComponent<UIEventReceiver_SelectCharState>();
		GetComponent<ShowHidePanel>().onShowFinished = startRefreshItemList;
	}
	void Start()
	{
		// In the essence-stamp state the About button replaces the Hero button; every other state
		// shows Hero.
		if( m_SelectCharState.CurrentState != UIEventReceiver_SelectCharState.eState.eState_EssenceStemp )
		{
			Button_Hero.SetActive(true);
			Button_About.SetActive(false);
		}
		else
		{
			Button_Hero.SetActive(false);
			Button_About.SetActive(true);
		}
		ReFreshItemList();
	}
	
	void startRefreshItemList()
	{
	}
	
	// Update is called once per frame
	private void Update () 
	{
	}
	
	public void ReFreshItemList()
	{		
		StartCoroutine( Coroutine_ReFreshItemList() );
	}

	private IEnumerator Coroutine_ReFreshItemList()
	{	
		// Touch input stays off and the loading panel stays up until both the delete and add steps
		// finish; both are restored only at the end of this coroutine.
		Player_Info.instance.useTouch(false);
		PanelRoot.Show<UIPanel_SyncLoading>();
		
		CreateItemList();
		yield return StartCoroutine( Coroutine_DeleteAllItemList() );
		yield return StartCoroutine( Coroutine_AddItemList() );
		
		PanelRoot.Hide<UIPanel_SyncLoading>();
		Player_Info.instance.useTouch(true);
	}

	public	void	CreateItemList()
	{
		// The list is rebuilt from Player_Info on every call, so repeated calls never duplicate
		// entries.
		m_ItemInfoList.Clear();
		
		for( int i = 0; i < 4; ++i )
		{
			int itemCount = 0;
			switch( (Record_HeroEssenceStampPriceInfo.eMaterialType)i )
			{
			case Record_HeroEssenceStampPriceInfo.eMaterialType.ice:		itemCount = Player_Info.instance.IceEssence;		break;
			case Record_HeroEssenceStampPriceInfo.eMaterialType.electric:	itemCount = Player_Info.instance.ElectricEssence;	break;
			case Record_HeroEssenceStampPriceInfo.eMaterialType.earth:		itemCount = Player_Info.instance.EarthEssence;		break;
			case Record_HeroEssenceStampPriceInfo.eMaterialType.fire:		itemCount = Player_Info.instance.FireEssence;		break;
			default:														itemCount = 0;										break;
			}
			
			// Zero or negative counts get no slot.
			if( 0 >= itemCount ) continue;
			
			
			MaterialItemInfo itemInfo = new MaterialItemInfo();
			// Essence indices are 10001, 11001, 12001 and 13001, one per material type, spaced so
			// split stacks of one type stay apart from the next type and from the 20001, 30001 and
			// 40003 indices used below.
			itemInfo.Index				= 10001+ i * 1000;
			itemInfo.Type 				= MaterialItemInfo.eType.essence;
			itemInfo.ItemCount 			= itemCount;
			itemInfo.MaterialType 		= (Record_HeroEssenceStampPriceInfo.eMaterialType)i;
			
			AddItem(itemInfo);
		}
		
		// Crush stamps and random evolution tickets are listed only when the inventory is opened
		// directly; in other states karma is the only extra item.
		if( m_SelectCharState.CurrentState == UIEventReceiver_SelectCharState.eState.eState_OpenItemInventory )
		{
			if( 0 < Player_Info.instance.CrushStamp )
			{
				MaterialItemInfo itemInfo 	= new MaterialItemInfo();
				itemInfo.Index				= 20001;
				itemInfo.Type 				= MaterialItemInfo.eType.crushStamp;
				itemInfo.MaterialType 		= Record_HeroEssenceStampPriceInfo.eMaterialType.ice;
				itemInfo.ItemCount 			= Player_Info.instance.CrushStamp;
				
				
				AddItem(itemInfo);
			}
			if( 0 < Player_Info.instance.Karma )
			{
				MaterialItemInfo itemInfo 	= new MaterialItemInfo();
				itemInfo.Index				= 30001;
				itemInfo.Type 				= MaterialItemInfo.eType.karma;
				itemInfo.MaterialType 		= Record_HeroEssenceStampPriceInfo.eMaterialType.ice;
				itemInfo.ItemCount 			= Player_Info.instance.Karma;
				
				AddItem(itemInfo);
			}
			if( 0 < Player_Info.instance.RandomEvolutionTicket )
			{
				MaterialItemInfo itemInfo 	= new MaterialItemInfo();
				itemInfo.Index				= 40003;
				itemInfo.Type 				= MaterialItemInfo.eType.randomEvolutionTicket;
				itemInfo.MaterialType 		= Record_HeroEssenceStampPriceInfo.eMaterialType.ice;
				// RandomEvolutionTicket is cast to int before it is stored as the count.
				itemInfo.ItemCount 			= (int)Player_Info.instance.RandomEvolutionTicket;
				
				AddItem(itemInfo);
			}
		}
		else if( 0 < Player_Info.instance.Karma )
		{
			MaterialItemInfo itemInfo 	= new MaterialItemInfo();
			itemInfo.Index				= 30001;
			itemInfo.Type 				= MaterialItemInfo.eType.karma;
			itemInfo.MaterialType 		= Record_HeroEssenceStampPriceInfo.eMaterialType.ice;
			itemInfo.ItemCount 			= Player_Info.instance.Karma;
			
			AddItem(itemInfo);
		}
	}
	/// <summary>
	/// Counts of exactly ItemStack_Max stay in one stack. Larger counts become full stacks with
	/// indices Index+1, Index+2, and so on, and the original object carries the remainder, keeping
	/// its own Index.
	/// </summary>
	private	void AddItem(MaterialItemInfo i_Item)
	{
		// Example: a count of 2×ItemStack_Max+5 gives loopCount 2, so two full stacks get Index+1
		// and Index+2, and the original keeps Index with 5. A count of exactly 2×ItemStack_Max
		// leaves a remainder of 0, so the original object is not added at all.
		int itemCount = i_Item.ItemCount;
		if( i_Item.ItemCount > MaterialItemInfo.ItemStack_Max )
		{
			int loopCount = (int)(itemCount) / MaterialItemInfo.ItemStack_Max;
			for( int i = 0; i < loopCount; ++i )
			{
				MaterialItemInfo divideItem 	= new MaterialItemInfo();
				divideItem.Index				= i_Item.Index+i+1;
				divideItem.Type 				= i_Item.Type;
				divideItem.MaterialType 		= i_Item.MaterialType;
				divideItem.ItemCount 			= MaterialItemInfo.ItemStack_Max;
				m_ItemInfoList.Add( divideItem );
				
				itemCount -= MaterialItemInfo.ItemStack_Max;
			}
			
			if( 0 < itemCount )
			{
				i_Item.ItemCount 				= itemCount;
				m_ItemInfoList.Add( i_Item );
			}
		}
		else
		{
			m_ItemInfoList.Add( i_Item );
		}
	}
	
	public void UpdateItemInventory()
	{

	}
	
	public IEnumerator Coroutine_DeleteAllItemList()
	{	
		// The coroutine removes every entry at once and yields nothing, so the caller resumes in
		// the same frame.
		DragPanel.GetComponent<UIDraggablePanel2>().RemoveAll();
		yield break;
	}
	
	public IEnumerator Coroutine_AddItemList()
	{
		UIPanel panel = NGUITools.FindInParents<UIPanel>(DragPanel);
		// The panel's static-widget flag is saved and turned off so the new list items can update
		// while they are built; it is put back at the end.
		bool widgetsAreStatic = panel.widgetsAreStatic;
		panel.widgetsAreStatic = false;
		
		// The list is rebuilt again here, so the count passed to Coroutine_Init matches the
		// current Player_Info values.
		CreateItemList();
		yield return StartCoroutine( DragPanel.GetComponent<UIDraggablePanel2>().Coroutine_Init( m_ItemInfoList.Count, UpdateItem, new WaitForEndOfFrame() ) );
		
		// Initialisation can finish after Coroutine_Init returns, so the coroutine polls
		// InitComplete each frame before it repositions the grid.
		while( !DragPanel.GetComponent<UIDraggablePanel2>().InitComplete )
		{
			yield return new WaitForEndOfFrame();
		}
		
		Grid.GetComponent<UIGrid>().Reposition();
		DragPanel.GetComponent<UIDraggablePanel2>().ResetPosition();
		
		panel.Refresh();
		panel.widgetsAreStatic = widgetsAreStatic;
	}
	
	/// <summary>
	/// The draggable panel calls this for each visible slot. An index past the list end is ignored,
	/// and a slot is refreshed only when it is empty or shows an item with a different Index, which
	/// avoids redundant UpdateInfo calls.
	/// </summary>
	private void UpdateItem( UIListItem item, int index )
	{
		UIItem_Material item_script = item.Target.GetComponent<UIItem_Material>();
		if( index >= m_ItemInfoList.Count )
		{
			return;
		}
		if( null != item_script )
		{
			if( null != item_script.itemInfo )
			{
				if( item_script.itemInfo.Index != m_ItemInfoList[index].Index )
				{
					item_script.itemInfo = m_ItemInfoList[index];
					item_script.UpdateInfo();
				}
			}
			else
			{
				item_script.itemInfo= m_ItemInfoList[index];
				item_script.UpdateInfo();
			}
		}
	}

	void OnClick_Select_Hero()
	{
		// If another touch already holds the blocker lock, the click is dropped.
		if( false == UITouchBlocker.TryLock( string.Empty ) )		return;
		if( PanelRoot.Contains<UIPanel_TeamSetting>() )	PanelRoot.Get<UIPanel_TeamSetting>().SetRadioColliderState(true);
		
		RootScript.Get<UIEventReceiver_SelectCharState>().OnMoveInventory();
	}

	void OnClick_Button_Close_ItemInventory()
	{
		if( false == UITouchBlocker.TryLock( string.Empty ) )		return;
		
		// Closing needs a leader both on the team-setting panel and in Player_Info. Only the
		// Player_Info check shows a message; the first check returns silently.
		if( ! PanelRoot.Get<UIPanel_TeamSetting>().HasMonsterPartyLeader() )		return;
		
		if( false == Player_Info.instance.HasCurrentPartyLeader() )
		{
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString("Lobby.TeamSetting.NeedLeader");
			return;
		}
		
		// The close goes back to finality strengthen when that panel is open, and otherwise to
		// team setting.
		if( PanelRoot.Contains<UIPanel_FinalityStrengthen>() )	RootScript.Get<UIEventReceiver_SelectCharState>().OnCloseFinalityStrengthen();
		else													RootScript.Get<UIEventReceiver_SelectCharState>().OnCloseTeamSetting();
	}
}
