/*
 * Runs a tabbed shop panel: each of seven tabs has a root object, a draggable list and a grid. The
 * grid is filled from a ShopManager list the first time the tab is opened. Purchase entry points
 * called by the row items check the player's balance, show a confirmation dialog and, on yes,
 * start a coroutine that calls ShopManager and then shows a result popup. The chosen item is held
 * in m_ShopItemInfo or m_PremiumItemInfo between the entry call and the dialog callback, so an OK
 * handler acts on whichever item was picked last. Tabs are switched through the radio checkboxes,
 * whose OnClick handlers call showTab and then the tab's refresh coroutine. Real-money purchases
 * go to an external payment request, and its callback starts balance refreshes and tracking
 * events.
 */
using DATA;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;

[UIPanelPrefab("Prefabs/UI/Store/Panel_Store", "Anchor_Center")]
public class UIPanel_Store : MonoBehaviour
{
    /// <summary>
    /// Identifies which shop tab is shown; ePremium is 0 and the rest follow in declaration order,
    /// and each value maps to one radio, one shop root and one refresh coroutine.
    /// </summary>
    public enum eTabState
    {
        ePremium = 0,
        eHero,
        eFunction,
        eGold,
        eGem,
        eRune,
        eFreeGem
    }

	#region Variable
	/// <summary>
	/// Parent of the radio buttons; begineStore and ClosePremiumTab move its local x to -18 when
	/// the premium radio is visible and to -170 when it is hidden, keeping its y and z.
	/// </summary>
	public GameObject													TabRoot;
	public GameObject													decoPremium;
	public GameObject													decoFreeGem;
	public UICheckbox													Radio_Premium;
	public UICheckbox													Radio_Hero;
	public UICheckbox													Radio_Function;
	public UICheckbox													Radio_Gold;
	public UICheckbox													Radio_Gem;
	public UICheckbox													Radio_Rune;
	public UICheckbox													Radio_FreeGem;
	public GameObject													Shop_Premium;
	public GameObject													Shop_Hero;
	public GameObject													Shop_Function;
	public GameObject													Shop_Gold;
	public GameObject													Shop_Gem;
	public GameObject													Shop_Rune;
	public GameObject													Shop_FreeGem;
	/// <summary>
	/// Each tab has the same trio of fields: a draggable panel used to reset scrolling and to find
	/// the owning UIPanel, a grid that receives one prefab instance per shop entry, and the row
	/// prefab to instantiate.
	/// </summary>
	public UIDraggablePanel												Shop_Premium_DragPanel;
	public GameObject													Shop_Premium_Grid;
	public GameObject													Shop_Premium_Prefab;
	public UIDraggablePanel												Shop_Rune_DragPanel;
	public GameObject													Shop_Rune_Grid;
	public GameObject													Shop_Rune_Prefab;
	public UIDraggablePanel												Shop_Hero_DragPanel;
	public GameObject													Shop_Hero_Grid;
	public GameObject													Shop_Hero_Prefab;
	public UIDraggablePanel												Shop_Function_DragPanel;
	public GameObject													Shop_Function_Grid;
	public GameObject													Shop_Function_Prefab;
	public UIDraggablePanel												Shop_Gold_DragPanel;
	public GameObject													Shop_Gold_Grid;
	public GameObject													Shop_Gold_Prefab;
	public UIDraggablePanel												Shop_Gem_DragPanel;
	public GameObject													Shop_Gem_Grid;
	public GameObject													Shop_Gem_Prefab;
	/// <summary>
	/// Assigned in the inspector, but the gem tab refresh below instantiates Shop_Gem_Prefab only.
	/// </summary>
	public GameObject													Shop_Gem_Prefab_Android;
	public UIDraggablePanel												Shop_FreeGem_DragPanel;
	public GameObject													Shop_FreeGem_Grid;
	public GameObject													Shop_FreeGem_Prefab;
	/// <summary>
	/// FxPanel is switched on for the duration of every gacha coroutine; FxTrans is both the spawn
	/// position and the parent for FxPrefab instances made by Coroutine_ShowFX.
	/// </summary>
	public GameObject													FxPanel;
	public GameObject													FxTrans;
	public GameObject													FxPrefab;
	/// <summary>
	/// Item chosen by the last Gacha_Hero, Gacha_Rune, BuyFunction or GemFreeGem call; the dialog
	/// OK handlers and purchase coroutines read it later, so a newer selection replaces the target
	/// of a dialog still on screen.
	/// </summary>
	ShopItemInfo														m_ShopItemInfo;
	PackageItemInfo														m_PremiumItemInfo;
	/// <summary>
	/// Starts on the hero tab; Start applies it through UpdateTabState, and begineStore may switch
	/// it to premium before that.
	/// </summary>
	eTabState															m_CurrentTabState = eTabState.eHero;	
	int m_quantity;
	int m_price;
	/// <summary>
	/// Static, so it is shared by every panel instance; the hero gacha coroutines overwrite it with
	/// the owned hero indices taken just before the purchase request.
	/// </summary>
	public static List<int> BeforIllustList = new List<int>();

    /// <summary>
    /// When true, begineStore shows the premium tab button but returns before switching the current
    /// tab to premium.
    /// </summary>
    public bool hero_Gacha_Tab_stand { get; set; }

    public eTabState CurrentTabState
    {
        get { return m_CurrentTabState; }
        set { m_CurrentTabState = value; }
    }
	#endregion
	
	#region Coroutine
	/// <summary>
	/// Rebuilds the premium list from scratch on every call, unlike the other tabs: existing rows
	/// are destroyed first, and the package list is fetched only when ShopManager has none cached.
	/// </summary>
	IEnumerator Coroutine_Refresh_PremiumTab()
	{
		yield return StartCoroutine(Coroutine_DeleteAllPremiumTabList());
		if(0 == ShopManager.instance.PremiumInfoList.Count)
			yield return StartCoroutine(ShopManager.instance.Coroutine_CreatePremiumInfoList());
		
		UIPanel panel = NGUITools.FindInParents<UIPanel>(Shop_Premium_DragPanel.gameObject);
		// The panel's static-widget flag is saved and cleared while rows are added, then restored
		// at the end so the panel's setting is unchanged afterwards.
		bool      widgetsAreStatic = panel.widgetsAreStatic;
		panel.widgetsAreStatic = false;
		
		GameObject itemInfo = null;
		// One row per package; each row gets its data before UpdateInfo so it draws from that
		// package.
		foreach(PackageItemInfo item in ShopManager.instance.PremiumInfoList)
		{
			itemInfo = NGUITools.AddChild(Shop_Premium_Grid, Shop_Premium_Prefab);
			itemInfo.GetComponent<UIPremium_ShopItem>().packageItemInfo = item;
			itemInfo.GetComponent<UIPremium_ShopItem>().UpdateInfo();
		}
	
		
		// Scroll position is reset and the grid repositioned after all rows exist, so the layout
		// covers every new child.
		Shop_Premium_DragPanel.ResetPosition();
		Shop_Premium_Grid.GetComponent<UIGrid>().Reposition();
		
		panel.Refresh();
		panel.widgetsAreStatic = widgetsAreStatic;
	}
	
	/// <summary>
	/// Destroys every premium row; called before a rebuild so old rows do not stay next to the new
	/// ones.
	/// </summary>
	IEnumerator Coroutine_DeleteAllPremiumTabList()
	{
		int childCount = Shop_Premium_Grid.transform.childCount;
		// With no children there is nothing to destroy, and the static-widget flag is left
		// untouched.
		if(0 >= childCount)
			yield break;
		
		UIPanel panel = NGUITools.FindInParents<UIPanel>(Shop_Premium_DragPanel.gameObject);
		bool      widgetsAreStatic = panel.widgetsAreStatic;
		panel.widgetsAreStatic = false;
		
		Transform	childTransform;
		GameObject	child;
		// Walks from the last child down to index 0 so that destroying a child does not shift the
		// indices still to be visited.
		for(int i = (childCount - 1); 0 <= i; --i)
		{
			childTransform = Shop_Premium_Grid.transform.GetChild(i);
			if(null == childTransform)
				continue;
			
			child = childTransform.gameObject;
			if(null == child)
				continue;
			
			// Immediate destruction removes the rows in this frame, before the rebuild that
			// follows adds new ones.
			NGUITools.DestroyImmediate(child);
		}

		// Detaches any transforms still parented to the grid after the loop.
		Shop_Premium_Grid.transform.DetachChildren();

		panel.widgetsAreStatic = widgetsAreStatic;
	}
	
	/// <summary>
	/// Public entry for other code to rebuild the premium tab; it starts the same coroutine as the
	/// premium radio.
	/// </summary>
	public void Refresh_Premium_Tab()
	{
		StartCoroutine(Coroutine_Refresh_PremiumTab());
	}
	
	IEnumerator Coroutine_Refresh_HeroGachaTab()
	{
		// 리프레쉬용이므로 이미 있다면 리턴..
		if( 0 < Shop_Hero_Grid.transform.childCount )
		{
			// A filled grid means the tab was already built, so only the scroll is reset and the
			// rows are not fetched again.
			Shop_Hero_DragPanel.ResetPosition();
			yield break;
		}
		
		// Unlike the other tabs, the hero gacha list is requested whenever the grid is empty, even
		// if ShopManager already holds entries.
		yield return StartCoroutine(ShopManager.instance.Coroutine_CreateHeroGachaInfoList());
		
		UIPanel panel = NGUITools.FindInParents<UIPanel>(Shop_Hero_DragPanel.gameObject);
		bool      widgetsAreStatic = panel.widgetsAreStatic;
		panel.widgetsAreStatic = false;
		
		GameObject itemInfo = null;
		foreach(ShopItemInfo item in ShopManager.instance.HeroGachaInfoList)
		{
			itemInfo = NGUITools.AddChild(Shop_Hero_Grid, Shop_Hero_Prefab);
			itemInfo.GetComponent<UIGachaHero_ShopItem>().shopItemInfo = item;
			itemInfo.GetComponent<UIGachaHero_ShopItem>().UpdateInfo();
		}
		
		Shop_Hero_DragPanel.ResetPosition();
		Shop_Hero_Grid.GetComponent<UIGrid>().Reposition();

		panel.Refresh();
		panel.widgetsAreStatic = widgetsAreStatic;
	}
	
	IEnumerator Coroutine_Refresh_RuneGachaTab()
	{
		// 리프레쉬용이므로 이미 있다면 리턴..
		if( 0 < Shop_Rune_Grid.transform.childCount )
		{
			// Already built: scroll resets and the existing rune rows are kept.
			Shop_Rune_DragPanel.ResetPosition();
			yield break;
		}
		
		// The rune list is requested from the server only when ShopManager has none cached;
		// otherwise the cached entries are reused.
		if(0 ==  ShopManager.instance.RuneGachaInfoList.Count)
			yield return StartCoroutine(ShopManager.instance.Coroutine_CreateRuneGachaInfoList());

		UIPanel panel = NGUITools.FindInParents<UIPanel>(Shop_Rune_DragPanel.gameObject);
		bool      widgetsAreStatic = panel.widgetsAreStatic;
		panel.widgetsAreStatic = false;
		
		GameObject itemInfo = null;
		foreach(ShopItemInfo item in ShopManager.instance.RuneGachaInfoList)
		{
			itemInfo = NGUITools.AddChild(Shop_Rune_Grid, Shop_Rune_Prefab);
			itemInfo.GetComponent<UIGachaRune_ShopItem>().shopItemInfo = item;
			itemInfo.GetComponent<UIGachaRune_ShopItem>().UpdateInfo();
		}
		
		Shop_Rune_DragPanel.ResetPosition();
		Shop_Rune_Grid.GetComponent<UIGrid>().Reposition();
						
		panel.Refresh();
		panel.widgetsAreStatic = widgetsAreStatic;
	}
	
	IEnumerator Coroutine_Refresh_FunctionItemTab()
	{
		// 리프레쉬용이므로 이미 있다면 리턴..
		if( 0 < Shop_Function_Grid.transform.childCount )
		{
			// Already built: only the scroll is reset.
			Shop_Function_DragPanel.ResetPosition();
			yield break;
		}
		
		// Fetched only when the cached function item list is empty.
		if(0 ==  ShopManager.instance.FunctionItemInfoList.Count)
			yield return StartCoroutine(ShopManager.instance.Coroutine_CreateFunctionItemInfoList());
		
		UIPanel panel = NGUITools.FindInParents<UIPanel>(Shop_Function_DragPanel.gameObject);
		bool      widgetsAreStatic = panel.widgetsAreStatic;
		panel.widgetsAreStatic = false;
		
		GameObject itemInfo = null;
		foreach(ShopItemInfo item in ShopManager.instance.FunctionItemInfoList)
		{
			itemInfo = NGUITools.AddChild(Shop_Function_Grid, Shop_Function_Prefab);
			itemInfo.GetComponent<UIFunction_ShopItem>().shopItemInfo = item;
			itemInfo.GetComponent<UIFunction_ShopItem>().UpdateInfo();
		}
		
		Shop_Function_DragPanel.ResetPosition();
		Shop_Function_Grid.GetComponent<UIGrid>().Reposition();
		
		panel.Refresh();
		panel.widgetsAreStatic = widgetsAreStatic;
	}
	
	IEnumerator Coroutine_Refresh_GoldTab()
	{
		// 리프레쉬용이므로 이미 있다면 리턴..
		if( 0 < Shop_Gold_Grid.transform.childCount )
		{
			// Already built: only the scroll is reset.
			Shop_Gold_DragPanel.ResetPosition();
			yield break;
		}
		
		// Fetched only when the cached gold list is empty.
		if(0 ==  ShopManager.instance.GoldInfoList.Count)
			yield return StartCoroutine(ShopManager.instance.Coroutine_CreateGoldInfoList());
		
		UIPanel panel = NGUITools.FindInParents<UIPanel>(Shop_Gold_DragPanel.gameObject);
		bool      widgetsAreStatic = panel.widgetsAreStatic;
		panel.widgetsAreStatic = false;
		
		GameObject itemInfo = null;
		foreach(ShopItemInfo item in ShopManager.instance.GoldInfoList)
		{
			itemInfo = NGUITools.AddChild(Shop_Gold_Grid, Shop_Gold_Prefab);
			itemInfo.GetComponent<UIGold_ShopItem>().shopItemInfo = item;
			itemInfo.GetComponent<UIGold_ShopItem>().UpdateInfo();
		}
		Shop_Gold_DragPanel.ResetPosition();
		Shop_Gold_Grid.GetComponent<UIGrid>().Reposition();
		
		panel.Refresh();
		panel.widgetsAreStatic = widgetsAreStatic;
	}

	IEnumerator Coroutine_Refresh_GemTab()
	{
		// 리프레쉬용이므로 이미 있다면 리턴..
		if( 0 < Shop_Gem_Grid.transform.childCount )
		{
			// Already built: only the scroll is reset.
			Shop_Gem_DragPanel.ResetPosition();
			yield break;
		}
		
		// Fetched only when the cached gem list is empty.
		if(0 ==  ShopManager.instance.GemInfoList.Count)
			yield return StartCoroutine(ShopManager.instance.Coroutine_CreateGemInfoList());

		UIPanel panel = NGUITools.FindInParents<UIPanel>(Shop_Gem_DragPanel.gameObject);
		bool      widgetsAreStatic = panel.widgetsAreStatic;
		panel.widgetsAreStatic = false;
		
		GameObject itemInfo = null;
		foreach(ShopItemInfo item in ShopManager.instance.GemInfoList)
		{
			itemInfo = NGUITools.AddChild(Shop_Gem_Grid, Shop_Gem_Prefab);
			itemInfo.GetComponent<UIGem_ShopItem>().shopItemInfo = item;
			itemInfo.GetComponent<UIGem_ShopItem>().UpdateInfo();
		}
		Shop_Gem_DragPanel.ResetPosition();
		Shop_Gem_Grid.GetComponent<UIGrid>().Reposition();
		
		panel.Refresh();
		panel.widgetsAreStatic = widgetsAreStatic;
	}

	IEnumerator Coroutine_Refresh_FreeGemTab()
	{
		// 리프레쉬용이므로 이미 있다면 리턴..
		if( 0 < Shop_FreeGem_Grid.transform.childCount )
		{
			// Already built: only the scroll is reset.
			Shop_FreeGem_DragPanel.ResetPosition();
			yield break;
		}
		
		// Fetched only when the cached free gem list is empty.
		if(0 ==  ShopManager.instance.FreeGemInfoList.Count)
			yield return StartCoroutine(ShopManager.instance.Coroutine_CreateFreeGemItemInfoList());

		UIPanel panel = NGUITools.FindInParents<UIPanel>(Shop_FreeGem_DragPanel.gameObject);
		bool      widgetsAreStatic = panel.widgetsAreStatic;
		panel.widgetsAreStatic = false;
		
		GameObject itemInfo = null;
		foreach(ShopItemInfo item in ShopManager.instance.FreeGemInfoList)
		{
			itemInfo = NGUITools.AddChild(Shop_FreeGem_Grid, Shop_FreeGem_Prefab);
			itemInfo.GetComponent<UIFreeGem_ShopItem>().shopItemInfo = item;
			itemInfo.GetComponent<UIFreeGem_ShopItem>().UpdateInfo();
		}
		Shop_FreeGem_DragPanel.ResetPosition();
		Shop_FreeGem_Grid.GetComponent<UIGrid>().Reposition();

		panel.Refresh();
		panel.widgetsAreStatic = widgetsAreStatic;
	}
	#endregion
	
	#region Transition
	/// <summary>
	/// Registers the panel with PanelRoot, pushes OnClose onto the undo stack and hooks begineStore
	/// so it runs each time the panel starts to show.
	/// </summary>
	void Awake()
	{
		// Registration comes first so later PanelRoot.Get or Hide calls for this type can find
		// this instance.
		PanelRoot.Register<UIPanel_Store>( this );
        UndoRoot.StackCommand(this, OnClose);

		GetComponent<ShowHidePanel>().onShowBegin = begineStore;
	}
	
	/// <summary>
	/// Undo callback; it hides the panel through PanelRoot rather than destroying it, so the built
	/// tab lists stay.
	/// </summary>
	void OnClose()
	{
		PanelRoot.Hide<UIPanel_Store>();
	}

	/// <summary>
	/// Runs at the start of each show: warns guest users, always hides the free gem tab, and shows
	/// or hides the premium tab depending on two flags.
	/// </summary>
	private void begineStore()
	{
		// The guest warning is shown with a null callback, and the store keeps opening behind it.
		if (GameOption.isGuestLogin)
		{
			UIPanel_Message_Confirm panel;
			panel = PanelRoot.Show<UIPanel_Message_Confirm>();
			panel.ShowMessage(LocaleString.Find("Shop.GuestLogin.Wanning"), null);
		}

		// The free gem tab and its decoration are hidden on every show, whatever the current tab
		// state.
		decoFreeGem.SetActive(false);
		Radio_FreeGem.gameObject.SetActive(false);

        // The premium tab appears only when both GameOption.enablePremiumShop and ShopManager's
        // IsShowPremiumTab are true; in both other cases it is hidden and the tab row moves to x
        // -170.
        if (GameOption.enablePremiumShop)
        {
            if (ShopManager.instance.IsShowPremiumTab)
            {
                decoPremium.SetActive(true);
                Radio_Premium.gameObject.SetActive(true);

                // With the extra premium radio visible, the tab row sits at x -18 instead of -170.
                TabRoot.transform.localPosition = new Vector3(-18f, TabRoot.transform.localPosition.y, TabRoot.transform.localPosition.z);

                if (hero_Gacha_Tab_stand)
                    return;

                // Only the default hero tab is replaced by premium; a tab already switched to
                // something else is left as it is.
                if (m_CurrentTabState == eTabState.eHero)
                {
                    m_CurrentTabState = eTabState.ePremium;
                    UpdateTabState();
                }
            }
            else
            {
                decoPremium.SetActive(false);
                Radio_Premium.gameObject.SetActive(false);
                TabRoot.transform.localPosition = new Vector3(-170f, TabRoot.transform.localPosition.y, TabRoot.transform.localPosition.z);
            }
        }
        else
        {
            decoPremium.SetActive(false);
            Radio_Premium.gameObject.SetActive(false);
            TabRoot.transform.localPosition = new Vector3(-170f, TabRoot.transform.localPosition.y, TabRoot.transform.localPosition.z);
        }
	}
	
	/// <summary>
	/// Hides the premium tab for the rest of the session by clearing ShopManager's flag, which
	/// begineStore reads on later shows, then falls back to the hero tab.
	/// </summary>
	void ClosePremiumTab()
	{
		ShopManager.instance.IsShowPremiumTab = false;
		decoPremium.SetActive(false);
		Radio_Premium.gameObject.SetActive(false);
		TabRoot.transform.localPosition = new Vector3(-170f, TabRoot.transform.localPosition.y, TabRoot.transform.localPosition.z);
		// Setting the state and then calling UpdateTabState checks the hero radio, whose click
		// handler shows the tab and fills it.
		m_CurrentTabState = eTabState.eHero;
		UpdateTabState();
	}
	
	/// <summary>
	/// Asks the Google Play service for purchases that remain unconsumed; when there is at least
	/// one, a confirm dialog is shown and, once it finishes hiding, OnPurchasedItemConsumeOk
	/// records the purchase.
	/// </summary>
	IEnumerator CheckPurchasedItem()
	{
		GooglePurchaseTemplate[] purchased = MarketService.instance.googlePlay.CheckRemainInAppPurchased();
		if(purchased.Length > 0)
		{
			UIPanel_Message_Confirm panel;
			panel = PanelRoot.Show<UIPanel_Message_Confirm>();
			panel.ShowLocaleString("Shop.PurchasedRemain", null);
			// The handler is attached to the dialog's hide-finished event, so recording starts
			// only after the message closes.
			panel.gameObject.GetComponent<UIShowHidePanelAlphaScale>().onHideFinished = OnPurchasedItemConsumeOk;
		}
		
		yield break;
	}
	
	void OnPurchasedItemConsumeOk()
	{
		// The remaining purchases are queried again rather than reused from the earlier check, and
		// only the first entry is sent to ShopManager for recording.
		GooglePurchaseTemplate[] purchased = MarketService.instance.googlePlay.CheckRemainInAppPurchased();
		if(purchased.Length > 0)
		{
			StartCoroutine(ShopManager.instance.OnPurchasedRecord_Google(purchased[0].SKU, purchased[0].developerPayload, purchased[0].orderId, purchased[0].purchaseData, purchased[0].signature, string.Empty));
		}
	}
	#endregion
	
	#region UI Action Event - Click
	/// <summary>
	/// Enables exactly one shop root, the one matching tabState, disables the other six, and
	/// records the state.
	/// </summary>
	void showTab(eTabState tabState)
	{
		Shop_Premium.SetActive(tabState == eTabState.ePremium);
		Shop_Gem.SetActive(tabState == eTabState.eGem);
		Shop_Rune.SetActive(tabState == eTabState.eRune);
		Shop_Gold.SetActive(tabState == eTabState.eGold);
		Shop_Function.SetActive(tabState == eTabState.eFunction);
		Shop_Hero.SetActive(tabState == eTabState.eHero);
		Shop_FreeGem.SetActive(tabState == eTabState.eFreeGem);
		m_CurrentTabState = tabState;
	}

	/// <summary>
	/// The checkbox handlers also run with isActive false for the radio that gets unchecked; only
	/// the newly checked one proceeds, so each switch shows and fills just one tab.
	/// </summary>
	void OnClick_Radio_Premium( bool isActive )
	{
		if(!isActive)
			return;
		
		showTab(eTabState.ePremium);
		// The premium tab is rebuilt every time its radio is checked.
		StartCoroutine(Coroutine_Refresh_PremiumTab());
	}
	
	void OnClick_Radio_Hero( bool isActive )
	{
		if(!isActive)
			return;
		
		showTab(eTabState.eHero);
		// The hero tab is filled only the first time; later checks just reset its scroll.
		StartCoroutine(Coroutine_Refresh_HeroGachaTab());
	}
	
	void OnClick_Radio_Function( bool isActive )
	{
		if(!isActive)
			return;
		
		showTab(eTabState.eFunction);
		StartCoroutine(Coroutine_Refresh_FunctionItemTab());
	}
	
	void OnClick_Radio_Gold( bool isActive )
	{
		if(!isActive)
			return;
		
		showTab(eTabState.eGold);
		StartCoroutine(Coroutine_Refresh_GoldTab());
	}
	
	void OnClick_Radio_Gem( bool isActive )
	{
		if(!isActive)
			return;
		
		showTab(eTabState.eGem);
		StartCoroutine(Coroutine_Refresh_GemTab());
	}
	
	void OnClick_Radio_Rune( bool isActive )
	{
		if(!isActive)
			return;
		
		showTab(eTabState.eRune);
		StartCoroutine(Coroutine_Refresh_RuneGachaTab());
	}

	void OnClick_Radio_FreeGem( bool isActive )
	{
		if(!isActive)
			return;
		
		showTab(eTabState.eFreeGem);
		StartCoroutine(Coroutine_Refresh_FreeGemTab());
	}

	/// <summary>
	/// Checking the gem radio lets its change handling switch to the gem tab; the shortage dialogs
	/// pass this as their yes callback.
	/// </summary>
	public void OnOpenGemShop()
	{
		Radio_Gem.isChecked = true;
	}

	public void Gacha_Hero_OneMore()
	{
		if (null == m_ShopItemInfo)
		{
			return;
		}
	}
	#endregion
	
	#region Gacha
	/// <summary>
	/// Entry for a hero gacha row: checks hero slots, then the currency for the item's type, and
	/// shows a confirmation whose OK callback runs the purchase coroutine.
	/// </summary>
	public void Gacha_Hero(ShopItemInfo i_itemInfo)
	{
		// When TryLock fails the call is ignored and m_ShopItemInfo is left unchanged.
		if (!UITouchBlocker.TryLock())
			return;

		m_ShopItemInfo = i_itemInfo;
		
		// 인벤토리 개수 체크..
		int totalHeroCount = Player_Info.instance.HeroList.Count + m_ShopItemInfo.Quantity;
		// Slots are counted including the heroes being bought, e.g. 48 owned plus a quantity of 11
		// is 59, which exceeds 55 slots, so the inventory shortage dialog is shown with an offer
		// to extend the hero inventory.
		if(totalHeroCount > Player_Info.instance.HeroSlotCount) // 가차외에 슬롯을 초과하는 것은 구매할수없다.
		{
			UIPanel_Message_Confirm panel;
			panel = PanelRoot.Show<UIPanel_Message_Confirm>();
			panel.ShowMessage(LocaleString.Find("Shop.InvenShortage"), OnOpenExtendHeroInven);
			return;
		}

		switch(m_ShopItemInfo.Type)
		{
		// Normal heroes are paid with gold or friendship points; for any other cash type no dialog
		// is shown.
		case ShopItem.eType.NormalHero:
			if (m_ShopItemInfo.CashType == ShopItem.eCashType.Gold)
			{
				if (Player_Info.instance.Gold < m_ShopItemInfo.Price)
				{
					UIPanel_Message_Confirm panel;
					panel = PanelRoot.Show<UIPanel_Message_Confirm>();
					panel.ShowMessage(LocaleString.Find("Shop.GoldShortageBuyGoldShop"), null);
					return;
				}
				
				// The price is shown with thousands separators, e.g. 12000 becomes "12,000".
				string price = string.Format("{0:#,0}", m_ShopItemInfo.Price);
				string message = string.Format(LocaleString.Find("Shop.HeroGoldSummons"), price, m_ShopItemInfo.Quantity);
				UIPanel_Message_YesNo_UseGoods panel2;
				panel2 = PanelRoot.Show<UIPanel_Message_YesNo_UseGoods>();
				panel2.ShowMessage(message, m_ShopItemInfo.Price, UIPanel_Message_YesNo_UseGoods.Type.eGold, GachaHero_Gold_OK );
			}
			else if (m_ShopItemInfo.CashType == ShopItem.eCashType.FriendsPt)
			{
				if (Player_Info.instance.Friendship_point < m_ShopItemInfo.Price)
				{
					UIPanel_Message_Confirm panel;
					panel = PanelRoot.Show<UIPanel_Message_Confirm>();
					panel.ShowMessage(LocaleString.Find("Shop.FriendShipPTShortage"), null);
					return;
				}
				
				string price = string.Format("{0:#,0}", m_ShopItemInfo.Price);
				string message = string.Format(LocaleString.Find("Shop.HeroFriendsPtSummons"), price, m_ShopItemInfo.Quantity);
				UIPanel_Message_YesNo_UseGoods panel2;
				panel2 = PanelRoot.Show<UIPanel_Message_YesNo_UseGoods>();
				panel2.ShowMessage(message, m_ShopItemInfo.Price, UIPanel_Message_YesNo_UseGoods.Type.eFriendsPT, GachaHero_FriendsPt_OK );
			}
			break;
			
		case ShopItem.eType.HighHero:
			//Random - 젬상점 개별 아이템.
			if(1 < m_ShopItemInfo.Quantity)
			{
                // Multi-piece gem purchase: when a discount buff is active, both the balance check
                // and the shown price use the discounted value, and OK goes to the multi-piece
                // coroutine.
                BuffInfo buffInfoHHero_10 = Player_Info.instance.Buff_UI_Mgr.FindShopBuffInfo(BuffInfo.FunctionType.CharacterBuyDiscount11Peice);

                if (buffInfoHHero_10 != null)
                {
                    // The discount is a percentage of the price, truncated to int, e.g. price 3000
                    // with buff_value_1 10 gives 30.0 * 10 = 300 off, so 2700 is charged; price 99
                    // with 15 gives 14.85, truncated to 14, so 85.
                    int discount_10 = (int)((m_ShopItemInfo.Price / 100.0f) * buffInfoHHero_10.buff_value_1);
                    int discountPrice_10 = m_ShopItemInfo.Price - discount_10;

                    if (Player_Info.instance.Gem < discountPrice_10)
                    {
                        UIPanel_Message_YesNo panel;
                        panel = PanelRoot.Show<UIPanel_Message_YesNo>();
                        panel.ShowMessage(LocaleString.Find("Shop.GemShortageBuyGem"), OnOpenGemShop, null, LocaleString.Find("Common.Yes"), LocaleString.Find("Common.No"));
                        return;
                    }
                }
                else
                {
                    if (Player_Info.instance.Gem < m_ShopItemInfo.Price)
                    {
                        UIPanel_Message_YesNo panel;
                        panel = PanelRoot.Show<UIPanel_Message_YesNo>();
                        panel.ShowMessage(LocaleString.Find("Shop.GemShortageBuyGem"), OnOpenGemShop, null, LocaleString.Find("Common.Yes"), LocaleString.Find("Common.No"));
                        return;
                    }
                }

                // The message is built with the full price first and rebuilt below with the
                // discounted one when a buff applies.
                string price = string.Format("{0:#,0}", m_ShopItemInfo.Price);
                string message_10 = string.Format(LocaleString.Find("Shop.HeroGemSummons"), price, m_ShopItemInfo.Quantity);

                if (buffInfoHHero_10 != null)
                {
                    int discount_10 = (int)((m_ShopItemInfo.Price / 100.0f) * buffInfoHHero_10.buff_value_1);
                    int discountPrice_10 = m_ShopItemInfo.Price - discount_10;

                    string price_10 = string.Format("{0:#,0}", discountPrice_10);
                    message_10 = string.Format(LocaleString.Find("Shop.HeroGemSummons"), price_10, m_ShopItemInfo.Quantity);

                    UIPanel_Message_YesNo_UseGem panel_10;
                    panel_10 = PanelRoot.Show<UIPanel_Message_YesNo_UseGem>();
                    panel_10.ShowMessage(message_10, discountPrice_10, GachaHero_Gem_10_OK, null, string.Empty, string.Empty);
                }
                else
                {
                    UIPanel_Message_YesNo_UseGem panel_10;
                    panel_10 = PanelRoot.Show<UIPanel_Message_YesNo_UseGem>();
                    panel_10.ShowMessage(message_10, m_ShopItemInfo.Price, GachaHero_Gem_10_OK, null, string.Empty, string.Empty);
                }
            }
			else
			{
                // Single gem purchase uses the single-piece discount buff instead and its OK
                // handler is GachaHero_Gem_OK.
                BuffInfo buffInfoHHero_1 = Player_Info.instance.Buff_UI_Mgr.FindShopBuffInfo(BuffInfo.FunctionType.CharacterBuyDiscount1Peice);

                if (buffInfoHHero_1 != null)
                {
                    int discount_1 = (int)((m_ShopItemInfo.Price / 100.0f) * buffInfoHHero_1.buff_value_1);
                    int discountPrice_1 = m_ShopItemInfo.Price - discount_1;

                    if (Player_Info.instance.Gem < discountPrice_1)
                    {
                        UIPanel_Message_YesNo panel;
                        panel = PanelRoot.Show<UIPanel_Message_YesNo>();
                        panel.ShowMessage(LocaleString.Find("Shop.GemShortageBuyGem"), OnOpenGemShop, null, LocaleString.Find("Common.Yes"), LocaleString.Find("Common.No"));
                        // This break leaves the switch, and since nothing follows the switch it
                        // ends the method just as return does.
                        break;
                    }
                }
                else
                {
                    if (Player_Info.instance.Gem < m_ShopItemInfo.Price)
                    {
                        UIPanel_Message_YesNo panel;
                        panel = PanelRoot.Show<UIPanel_Message_YesNo>();
                        panel.ShowMessage(LocaleString.Find("Shop.GemShortageBuyGem"), OnOpenGemShop, null, LocaleString.Find("Common.Yes"), LocaleString.Find("Common.No"));
                        break;
                    }
                }
				
				string price_numeral = string.Format("{0:#,0}", m_ShopItemInfo.Price);
				string message_1 = string.Format(LocaleString.Find("Shop.HeroGemSummons"), price_numeral, m_ShopItemInfo.Quantity);

                if (buffInfoHHero_1 != null)
                {
                    int discount_1 = (int)((m_ShopItemInfo.Price / 100.0f) * buffInfoHHero_1.buff_value_1);
                    int discountPrice_1 = m_ShopItemInfo.Price - discount_1;

                    string price_numeral_discount = string.Format("{0:#,0}", discountPrice_1);
                    message_1 = string.Format(LocaleString.Find("Shop.HeroGemSummons"), price_numeral_discount, m_ShopItemInfo.Quantity);

                    UIPanel_Message_YesNo_UseGem panel_1;
                    panel_1 = PanelRoot.Show<UIPanel_Message_YesNo_UseGem>();
                    panel_1.ShowMessage(message_1, discountPrice_1, GachaHero_Gem_OK, null, string.Empty, string.Empty);

                }
                else
                {
                    UIPanel_Message_YesNo_UseGem panel_1;
                    panel_1 = PanelRoot.Show<UIPanel_Message_YesNo_UseGem>();
                    panel_1.ShowMessage(message_1, m_ShopItemInfo.Price, GachaHero_Gem_OK, null, string.Empty, string.Empty);
                }
			}

			break;
			
		//이벤트 구매
		case ShopItem.eType.EventHero:
		{
            // Event heroes are bought one at a time with the event discount buff and the event
            // summon message.
            BuffInfo buffInfoEHero_1 = Player_Info.instance.Buff_UI_Mgr.FindShopBuffInfo(BuffInfo.FunctionType.EventCharacterBuyDiscount1Peice);

            if (buffInfoEHero_1 != null)
            {
                int discount = (int)((m_ShopItemInfo.Price / 100.0f) * buffInfoEHero_1.buff_value_1);
                int discountPrice = m_ShopItemInfo.Price - discount;

                if (Player_Info.instance.Gem < discountPrice)
                {
                    UIPanel_Message_YesNo panel;
                    panel = PanelRoot.Show<UIPanel_Message_YesNo>();
                    panel.ShowMessage(LocaleString.Find("Shop.GemShortageBuyGem"), OnOpenGemShop, null, LocaleString.Find("Common.Yes"), LocaleString.Find("Common.No"));
                    break;
                }
            }
            else
            {
                if (Player_Info.instance.Gem < m_ShopItemInfo.Price)
                {
                    UIPanel_Message_YesNo panel;
                    panel = PanelRoot.Show<UIPanel_Message_YesNo>();
                    panel.ShowMessage(LocaleString.Find("Shop.GemShortageBuyGem"), OnOpenGemShop, null, LocaleString.Find("Common.Yes"), LocaleString.Find("Common.No"));
                    break;
                }
            }

			string price = string.Format("{0:#,0}", m_ShopItemInfo.Price);
			string message = string.Format(LocaleString.Find("Shop.HeroGemSummonsEvent"), price, m_ShopItemInfo.Quantity);

            if (buffInfoEHero_1 != null)
            {
                int discount = (int)((m_ShopItemInfo.Price / 100.0f) * buffInfoEHero_1.buff_value_1);
                int discountPrice = m_ShopItemInfo.Price - discount;

                string price_numeral_discount = string.Format("{0:#,0}", discountPrice);
                message = string.Format(LocaleString.Find("Shop.HeroGemSummonsEvent"), price_numeral_discount, m_ShopItemInfo.Quantity);

                UIPanel_Message_YesNo_UseGem panel_1;
                panel_1 = PanelRoot.Show<UIPanel_Message_YesNo_UseGem>();
                panel_1.ShowMessage(message, discountPrice, GachaHero_Gem_OK, null, string.Empty, string.Empty);
            }
            else
            {
                UIPanel_Message_YesNo_UseGem panel;
                panel = PanelRoot.Show<UIPanel_Message_YesNo_UseGem>();
                panel.ShowMessage(message, m_ShopItemInfo.Price, GachaHero_Gem_OK, null, string.Empty, string.Empty);
            }
		}
			break;
            
		case ShopItem.eType.EventHeroBuyOpen:
            // Purchase is allowed only while the event buff is present; otherwise the hero tab is
            // refreshed and a not-in-period message is shown.
            BuffInfo buffInfoEHero_1_ = Player_Info.instance.Buff_UI_Mgr.FindBuffEventInfo(BuffInfo.FunctionType.EventHeroBuyOpen);
            if (buffInfoEHero_1_ == null)
            {
                // The grid is already filled at this point, so this call only resets the hero
                // list's scroll.
                StartCoroutine(Coroutine_Refresh_HeroGachaTab());
                UIPanel_Message_Confirm panel_1;
                panel_1 = PanelRoot.Show<UIPanel_Message_Confirm>();
                panel_1.ShowMessage(LocaleString.Find("Shop.NotPriodEventHero"), null);
                break;
            }

			// No discount buff is looked up for this type, and the check and the confirmation use
			// the list price.
			if(Player_Info.instance.Gem < m_ShopItemInfo.Price)
			{
				UIPanel_Message_YesNo panel;
				panel = PanelRoot.Show<UIPanel_Message_YesNo>();
				panel.ShowMessage(LocaleString.Find("Shop.GemShortageBuyGem"), OnOpenGemShop, null, LocaleString.Find("Common.Yes"), LocaleString.Find("Common.No"));
				return;
			}
			
			string priceEventHero = string.Format(LocaleString.Find("Shop.HeroGemSummons"), m_ShopItemInfo.Price, m_ShopItemInfo.Quantity);
			UIPanel_Message_YesNo_UseGem panelEventHero;
			panelEventHero = PanelRoot.Show<UIPanel_Message_YesNo_UseGem>();
			panelEventHero.ShowMessage(priceEventHero, m_ShopItemInfo.Price, GachaHero_Gem_OK, null, string.Empty, string.Empty);
			break;
			
		//젬상점 개별 아이템.
		case ShopItem.eType.TopHero:
            // Top heroes follow the same split as high heroes, with their own multi-piece and
            // single-piece discount buffs.
            if (1 < m_ShopItemInfo.Quantity)
            {
                BuffInfo buffInfoTHero_10 = Player_Info.instance.Buff_UI_Mgr.FindShopBuffInfo(BuffInfo.FunctionType.TopHeroBuyDiscount11Peice);

                if (buffInfoTHero_10 != null)
                {
                    // Same truncated percentage as above, e.g. price 2500 with buff 20 gives 500
                    // off, so 2000 is charged.
                    int discount_10 = (int)((m_ShopItemInfo.Price / 100.0f) * buffInfoTHero_10.buff_value_1);
                    int discountPrice_10 = m_ShopItemInfo.Price - discount_10;

                    if (Player_Info.instance.Gem < discountPrice_10)
                    {
                        UIPanel_Message_YesNo panel;
                        panel = PanelRoot.Show<UIPanel_Message_YesNo>();
                        panel.ShowMessage(LocaleString.Find("Shop.GemShortageBuyGem"), OnOpenGemShop, null, LocaleString.Find("Common.Yes"), LocaleString.Find("Common.No"));
                        return;
                    }
                }
                else
                {
                    if (Player_Info.instance.Gem < m_ShopItemInfo.Price)
                    {
                        UIPanel_Message_YesNo panel;
                        panel = PanelRoot.Show<UIPanel_Message_YesNo>();
                        panel.ShowMessage(LocaleString.Find("Shop.GemShortageBuyGem"), OnOpenGemShop, null, LocaleString.Find("Common.Yes"), LocaleString.Find("Common.No"));
                        return;
                    }
                }

                string price_numeral_round = string.Format("{0:#,0}", m_ShopItemInfo.Price);
                string message_round = string.Format(LocaleString.Find("Shop.HeroGemSummons"), price_numeral_round, m_ShopItemInfo.Quantity);

                if (buffInfoTHero_10 != null)
                {
                    int discount_10 = (int)((m_ShopItemInfo.Price / 100.0f) * buffInfoTHero_10.buff_value_1);
                    int discountPrice_10 = m_ShopItemInfo.Price - discount_10;

                    string price_numeral = string.Format("{0:#,0}", discountPrice_10);
                    message_round = string.Format(LocaleString.Find("Shop.HeroGemSummons"), price_numeral, m_ShopItemInfo.Quantity);

                    UIPanel_Message_YesNo_UseGem panel_10;
                    panel_10 = PanelRoot.Show<UIPanel_Message_YesNo_UseGem>();
                    panel_10.ShowMessage(message_round, discountPrice_10, GachaHero_Gem_10_OK, null, string.Empty, string.Empty);
                }
                else
                {
                    UIPanel_Message_YesNo_UseGem panel_10;
                    panel_10 = PanelRoot.Show<UIPanel_Message_YesNo_UseGem>();
                    panel_10.ShowMessage(message_round, m_ShopItemInfo.Price, GachaHero_Gem_10_OK, null, string.Empty, string.Empty);
                }
            }
            else
            {
                BuffInfo buffInfoTHero_1 = Player_Info.instance.Buff_UI_Mgr.FindShopBuffInfo(BuffInfo.FunctionType.TopHeroBuyDiscount1Peice);

                if (buffInfoTHero_1 != null)
                {
                    int discount_1 = (int)((m_ShopItemInfo.Price / 100.0f) * buffInfoTHero_1.buff_value_1);
                    int discountPrice_1 = m_ShopItemInfo.Price - discount_1;

                    if (Player_Info.instance.Gem < discountPrice_1)
                    {
                        UIPanel_Message_YesNo panel;
                        panel = PanelRoot.Show<UIPanel_Message_YesNo>();
                        panel.ShowMessage(LocaleString.Find("Shop.GemShortageBuyGem"), OnOpenGemShop, null, LocaleString.Find("Common.Yes"), LocaleString.Find("Common.No"));
                        break;
                    }
                }
                else
                {
                    if (Player_Info.instance.Gem < m_ShopItemInfo.Price)
                    {
                        UIPanel_Message_YesNo panel;
                        panel = PanelRoot.Show<UIPanel_Message_YesNo>();
                        panel.ShowMessage(LocaleString.Find("Shop.GemShortageBuyGem"), OnOpenGemShop, null, LocaleString.Find("Common.Yes"), LocaleString.Find("Common.No"));
                        break;
                    }
                }
				
				
                string price_numeral = string.Format("{0:#,0}", m_ShopItemInfo.Price);
                string message = string.Format(LocaleString.Find("Shop.HeroGemSummons"), price_numeral, m_ShopItemInfo.Quantity);

                if (buffInfoTHero_1 != null)
                {
                    int discount_1 = (int)((m_ShopItemInfo.Price / 100.0f) * buffInfoTHero_1.buff_value_1);
                    int discountPrice_1 = m_ShopItemInfo.Price - discount_1;

                    string price_numeral_discount = string.Format("{0:#,0}", discountPrice_1);
                    message = string.Format(LocaleString.Find("Shop.HeroGemSummons"), price_numeral_discount, m_ShopItemInfo.Quantity);

                    UIPanel_Message_YesNo_UseGem panel_1;
                    panel_1 = PanelRoot.Show<UIPanel_Message_YesNo_UseGem>();
                    panel_1.ShowMessage(message, discountPrice_1, GachaHero_Gem_OK, null, string.Empty, string.Empty);
                }
                else
                {
                    UIPanel_Message_YesNo_UseGem panel_1;
                    panel_1 = PanelRoot.Show<UIPanel_Message_YesNo_UseGem>();
                    panel_1.ShowMessage(message, m_ShopItemInfo.Price, GachaHero_Gem_OK, null, string.Empty, string.Empty);
                }
			}
			break;
		}
	}
	
	/// <summary>
	/// Forwards the shortage dialog's yes to ShopManager, which handles the inventory extension.
	/// </summary>
	void OnOpenExtendHeroInven()
	{
		ShopManager.instance.OnOpenExtendHeroInven();
	}
	
	/// <summary>
	/// The three single-purchase OK handlers differ only in the currency flag sent to the
	/// coroutine: gold, gem or friendship points.
	/// </summary>
	void GachaHero_Gold_OK()
	{
		StartCoroutine(Coroutine_HeroGacha_1p(true, false, false));
	}
	
	public void GachaHero_Gem_OK()
	{
		StartCoroutine(Coroutine_HeroGacha_1p(false, true, false));
	}
	
	void GachaHero_FriendsPt_OK()
	{
		StartCoroutine(Coroutine_HeroGacha_1p(false, false, true));
	}

    /// <summary>
    /// Yes callback for the multi-piece gem confirmations.
    /// </summary>
    public void GachaHero_Gem_10_OK()
    {
        StartCoroutine(Coroutine_HeroRooting_Gem_10());
    }
	
	/// <summary>
	/// Performs a single hero purchase: blocks touch, records the owned heroes, asks ShopManager to
	/// buy, then shows the first bought hero in the result popup.
	/// </summary>
	IEnumerator Coroutine_HeroGacha_1p(bool i_gold, bool i_gem, bool i_friendsPt)
	{
		// A null item ends the coroutine before touch is blocked, so there is nothing to unblock.
		if (null == m_ShopItemInfo)
			yield break;
		
		Player_Info.instance.useTouch(false);
		FxPanel.SetActive(true);
		
		// The snapshot is taken before the purchase so the list holds only heroes owned before it.
		BeforIllustList = Player_Info.instance.GetOwnHeroIndexList();
		
		// Only the gem flag is passed to ShopManager; gold and friendship point purchases both
		// send false.
		yield return StartCoroutine( ShopManager.instance.Coroutine_BuyHero_1(m_ShopItemInfo.Index, i_gem) );
		
		if(ShopManager.instance.BuyHeroOK)
		{
			if (i_gem)
			{
				// The popup's cost for another pull is worked out again here with the same
				// single-piece buffs the dialog used, so it matches the price shown, e.g. 3000
				// with a 10 buff gives 2700.
				int salePrice = m_ShopItemInfo.Price;
                
				BuffInfo buffInfo = null;
                // EventHeroBuyOpen keeps the full price; any type other than HighHero and TopHero
                // reaches the event discount buff.
                if (m_ShopItemInfo.Type != ShopItem.eType.EventHeroBuyOpen)
                {
					if(m_ShopItemInfo.Type == ShopItem.eType.HighHero)
						buffInfo = Player_Info.instance.Buff_UI_Mgr.FindShopBuffInfo(BuffInfo.FunctionType.CharacterBuyDiscount1Peice);
					else if(m_ShopItemInfo.Type == ShopItem.eType.TopHero)
						buffInfo = Player_Info.instance.Buff_UI_Mgr.FindShopBuffInfo(BuffInfo.FunctionType.TopHeroBuyDiscount1Peice);
					else
						buffInfo = Player_Info.instance.Buff_UI_Mgr.FindShopBuffInfo(BuffInfo.FunctionType.EventCharacterBuyDiscount1Peice);
                }
                
                if (buffInfo != null)
                {
                    int sale = (int)((m_ShopItemInfo.Price / 100.0f) * buffInfo.buff_value_1);
                    salePrice = m_ShopItemInfo.Price - sale;
                }
                
				// The loop body ends with break, so only the first entry of BuyHeroList is shown
				// even if several heroes came back.
				foreach (KeyValuePair<long, HeroInfo> item in BuyHero_Info.instance.BuyHeroList)
				{
					// The render target is turned on before the popup is shown.
					if (!SceneState_SelectChar.instance.UIRenderTarget.activeSelf)
					{
						SceneState_SelectChar.instance.UIRenderTarget.SetActive(true);
					}
					
					PanelRoot.Show<UIPanel_Rooting_Hero_Popup_Show>().IsUseGem = true;
					PanelRoot.Get<UIPanel_Rooting_Hero_Popup_Show>().OneMore_Cost = salePrice;
					PanelRoot.Get<UIPanel_Rooting_Hero_Popup_Show>().ShopItemInfo = m_ShopItemInfo;
					PanelRoot.Get<UIPanel_Rooting_Hero_Popup_Show>().heroInfo = item.Value;
                    CRMManager.instance.SetCrmHero(CRMManager.E_CRM_TYPE.Buy, item.Value);
					break;
				}
			}
			else
			{
				foreach (KeyValuePair<long, HeroInfo> item in BuyHero_Info.instance.BuyHeroList)
				{
					if (!SceneState_SelectChar.instance.UIRenderTarget.activeSelf)
					{
						SceneState_SelectChar.instance.UIRenderTarget.SetActive(true);
					}
					// Non-gem purchases show the popup without a cost for another pull.
					PanelRoot.Show<UIPanel_Rooting_Hero_Popup_Show>().IsUseGem = false;
					PanelRoot.Get<UIPanel_Rooting_Hero_Popup_Show>().OneMore_Cost = 0;
					PanelRoot.Get<UIPanel_Rooting_Hero_Popup_Show>().ShopItemInfo = m_ShopItemInfo;
					PanelRoot.Get<UIPanel_Rooting_Hero_Popup_Show>().heroInfo = item.Value;
                    CRMManager.instance.SetCrmHero(CRMManager.E_CRM_TYPE.Buy, item.Value);
					break;
				}
			}
			
			// Clears the purchase result so the next buy starts with an empty BuyHeroList.
			BuyHero_Info.instance.Reset();
		}
		
		FxPanel.SetActive(false);
		
		// Only gem purchases refresh the hero rows, and only while the hero tab is visible; gold
		// and friendship purchases leave the rows as they were.
		if(i_gem)
		{
            if( Shop_Hero.activeSelf ) RefreshGachaHeroTab();
		}
		
		// Touch stays blocked for another half second after the popup appears, on success and on
		// failure alike.
		yield return new WaitForSeconds(0.5f);
		Player_Info.instance.useTouch(true);
	}
	
	/// <summary>
	/// Multi-piece hero purchase: fills the multi-card popup with every bought hero and reports the
	/// highest-class one to CRMManager.
	/// </summary>
	IEnumerator Coroutine_HeroRooting_Gem_10()
	{
		if (null == m_ShopItemInfo)
			yield break;
		
		Player_Info.instance.useTouch(false);
		FxPanel.SetActive(true);

		BeforIllustList = Player_Info.instance.GetOwnHeroIndexList();

		// The popup's own static list receives a second fresh snapshot, taken like the one above
		// before the purchase request.
		UIPanel_Rooting_Heroes_Popup.BeforIllustList = Player_Info.instance.GetOwnHeroIndexList();
		
		yield return StartCoroutine( ShopManager.instance.Coroutine_BuyHero_11(m_ShopItemInfo.Index) );
		if(ShopManager.instance.BuyHeroOK)
		{
            int salePrice = m_ShopItemInfo.Price;
            BuffInfo buffInfo = null;
            // Only HighHero and TopHero have a multi-piece buff; any other type keeps the full
            // price for another pull.
            if(m_ShopItemInfo.Type == ShopItem.eType.HighHero)
                buffInfo = Player_Info.instance.Buff_UI_Mgr.FindShopBuffInfo(BuffInfo.FunctionType.CharacterBuyDiscount11Peice);
            else if(m_ShopItemInfo.Type == ShopItem.eType.TopHero)
                buffInfo = Player_Info.instance.Buff_UI_Mgr.FindShopBuffInfo(BuffInfo.FunctionType.TopHeroBuyDiscount11Peice);
            if (buffInfo != null)
            {
                int sale = (int)((m_ShopItemInfo.Price / 100.0f) * buffInfo.buff_value_1);
                salePrice = m_ShopItemInfo.Price - sale;
            }
            
			HeroInfo BuyHero = null;
			PanelRoot.Show<UIPanel_Rooting_Heroes_Popup>().IsShopMode = true;
			UIPanel_Rooting_Heroes_Popup panel = PanelRoot.Get<UIPanel_Rooting_Heroes_Popup>();
			panel.ClearList();
			int i = 0;
			// Heroes are written into the popup's card list by position, so the card list needs at
			// least as many entries as BuyHeroList.
			foreach (KeyValuePair<long, HeroInfo> item in BuyHero_Info.instance.BuyHeroList)
			{
				panel.m_GachaCardList[i].heroInfo = item.Value;
				if (null == BuyHero)
				{
					BuyHero = item.Value;
				}
				// Keeps the hero with the highest Class, e.g. classes 3, 5, 4 leave the class-5
				// hero; on a tie the earlier one stays because the comparison is strict.
				if (BuyHero.Class < item.Value.Class)
				{
					BuyHero = item.Value;
				}
				i++;
			}
			
			// Cards are activated after all hero data is assigned.
			panel.SetCardActive();
			
			PanelRoot.Get<UIPanel_Rooting_Heroes_Popup>().OneMore_Cost = salePrice;
			PanelRoot.Get<UIPanel_Rooting_Heroes_Popup>().ShopItemInfo = m_ShopItemInfo;
            CRMManager.instance.SetCrmHero(CRMManager.E_CRM_TYPE.Buy, BuyHero);
			BuyHero_Info.instance.Reset();
		}
		
		FxPanel.SetActive(false);

		// Unlike the single purchase, the hero rows are refreshed whenever the hero tab is
		// visible, whether the purchase succeeded or not.
		if(Shop_Hero.activeSelf)
        {
            RefreshGachaHeroTab();
        }
		
		yield return new WaitForSeconds(0.5f);
		Player_Info.instance.useTouch(true);
	}
		
	/// <summary>
	/// Entry for a rune gacha row: honor-point runes and gem runes are checked against the matching
	/// balance, and the quantity picks the single or multi OK handler.
	/// </summary>
	public void Gacha_Rune(ShopItemInfo i_itemInfo)
	{
		if (!UITouchBlocker.TryLock())
			return;

		m_ShopItemInfo = i_itemInfo;
		
		// Types not listed here show nothing.
		switch(m_ShopItemInfo.Type)
		{
		case ShopItem.eType.RGBRune:
			// Honor-point shortage only informs the player; no offer to buy more is made, unlike
			// the gem shortage.
			if(Player_Info.instance.Honor_point < m_ShopItemInfo.Price)
			{
				UIPanel_Message_Confirm panel;
				panel = PanelRoot.Show<UIPanel_Message_Confirm>();
				panel.ShowMessage(LocaleString.Find("Shop.HonorPTShortage"), null);
				break;
			}
			
			string price = string.Format("{0:#,0}", m_ShopItemInfo.Price);
			string message = string.Format(LocaleString.Find("Shop.RGBRuneFriendsPtGacha"), price, m_ShopItemInfo.Quantity);
			
			// A quantity above 1 selects the multi-rune coroutine; 1 selects the single one.
			if(1 < m_ShopItemInfo.Quantity)
			{
				UIPanel_Message_YesNo_UseGoods panel;
				panel = PanelRoot.Show<UIPanel_Message_YesNo_UseGoods>();
				panel.ShowMessage(message, m_ShopItemInfo.Price, UIPanel_Message_YesNo_UseGoods.Type.eHonor, Gacha_Rune_10_OK );
			}
			else
			{
				UIPanel_Message_YesNo_UseGoods panel;
				panel = PanelRoot.Show<UIPanel_Message_YesNo_UseGoods>();
				panel.ShowMessage(message, m_ShopItemInfo.Price, UIPanel_Message_YesNo_UseGoods.Type.eHonor, Gacha_Rune_OK );
			}
			break;
			
		case ShopItem.eType.GoldRune:
			if(Player_Info.instance.Honor_point < m_ShopItemInfo.Price)
			{
				UIPanel_Message_Confirm panel;
				panel = PanelRoot.Show<UIPanel_Message_Confirm>();
				panel.ShowMessage(LocaleString.Find("Shop.HonorPTShortage"), null);
				break;
			}
			
			string price2 = string.Format("{0:#,0}", m_ShopItemInfo.Price);
			string message2 = string.Format(LocaleString.Find("Shop.GoldRuneFriendsPtGacha"), price2, m_ShopItemInfo.Quantity);
			
			if(1 < m_ShopItemInfo.Quantity)
			{
				UIPanel_Message_YesNo_UseGoods panel;
				panel = PanelRoot.Show<UIPanel_Message_YesNo_UseGoods>();
				panel.ShowMessage(message2, m_ShopItemInfo.Price, UIPanel_Message_YesNo_UseGoods.Type.eHonor, Gacha_Rune_10_OK );
			}
			else
			{
				UIPanel_Message_YesNo_UseGoods panel;
				panel = PanelRoot.Show<UIPanel_Message_YesNo_UseGoods>();
				panel.ShowMessage(message2, m_ShopItemInfo.Price, UIPanel_Message_YesNo_UseGoods.Type.eHonor, Gacha_Rune_OK );
			}
			break;
			
		case ShopItem.eType.HighRGBRune:
			// Gem runes offer the gem shop on shortage through OnOpenGemShop.
			if(Player_Info.instance.Gem < m_ShopItemInfo.Price)
			{
				UIPanel_Message_YesNo panel;
				panel = PanelRoot.Show<UIPanel_Message_YesNo>();
				panel.ShowMessage(LocaleString.Find("Shop.GemShortageBuyGem"), OnOpenGemShop, null, LocaleString.Find("Common.Yes"), LocaleString.Find("Common.No"));
				return;
			}
			
			string price3 = string.Format("{0:#,0}", m_ShopItemInfo.Price);
			string message3 = string.Format(LocaleString.Find("Shop.RGBRuneHighGemGacha"), price3, m_ShopItemInfo.Quantity);
			if(1 < m_ShopItemInfo.Quantity)
			{
				UIPanel_Message_YesNo_UseGem panel;
				panel = PanelRoot.Show<UIPanel_Message_YesNo_UseGem>();
				panel.ShowMessage(message3, m_ShopItemInfo.Price, Gacha_Rune_10_OK, null, string.Empty, string.Empty);
			}
			else
			{
				UIPanel_Message_YesNo_UseGem panel;
				panel = PanelRoot.Show<UIPanel_Message_YesNo_UseGem>();
				panel.ShowMessage(message3, m_ShopItemInfo.Price, Gacha_Rune_OK, null, string.Empty, string.Empty);
			}
			break;
			
		case ShopItem.eType.HighGoldRune:
			if(Player_Info.instance.Gem < m_ShopItemInfo.Price)
			{
				UIPanel_Message_YesNo panel;
				panel = PanelRoot.Show<UIPanel_Message_YesNo>();
				panel.ShowMessage(LocaleString.Find("Shop.GemShortageBuyGem"), OnOpenGemShop, null, LocaleString.Find("Common.Yes"), LocaleString.Find("Common.No"));
				return;
			}
			
			string price4 = string.Format("{0:#,0}", m_ShopItemInfo.Price);
			string message4 = string.Format(LocaleString.Find("Shop.GoldRunedHighGemGacha"), price4, m_ShopItemInfo.Quantity);
			if(1 < m_ShopItemInfo.Quantity)
			{
				UIPanel_Message_YesNo_UseGem panel;
				panel = PanelRoot.Show<UIPanel_Message_YesNo_UseGem>();
				panel.ShowMessage(message4, m_ShopItemInfo.Price, Gacha_Rune_10_OK, null, string.Empty, string.Empty);
			}
			else
			{
				UIPanel_Message_YesNo_UseGem panel;
				panel = PanelRoot.Show<UIPanel_Message_YesNo_UseGem>();
				panel.ShowMessage(message4, m_ShopItemInfo.Price, Gacha_Rune_OK, null, string.Empty, string.Empty);
			}
			break;
		}
	}
	
	/// <summary>
	/// Both rune OK handlers pass the stored item's Index as the group index for the purchase.
	/// </summary>
	void Gacha_Rune_OK()
	{
		StartCoroutine(Coroutine_Gacha_Rune(m_ShopItemInfo.Index));
	}
	
	void Gacha_Rune_10_OK()
	{
		StartCoroutine(Coroutine_Gacha_Rune_10(m_ShopItemInfo.Index));
	}
		
	/// <summary>
	/// Buys one rune, plays the effect, then shows the rune popup for the rune ShopManager reports
	/// as last bought.
	/// </summary>
	IEnumerator Coroutine_Gacha_Rune(int i_groupIndex)
	{
		Player_Info.instance.useTouch(false);
		FxPanel.SetActive(true);
		
		yield return StartCoroutine( ShopManager.instance.Coroutine_BuyRune(i_groupIndex) );
		if(!ShopManager.instance.BuyRuneOK)
		{
			FxPanel.SetActive(false);
			yield break;
		}
		
		// The rune is looked up in the player's inventory by the returned index; if it is not
		// found, no effect or popup is shown and the coroutine goes on to the wait.
		RuneInfo runeInfo = Player_Info.instance.FindRune(ShopManager.instance.LastBuyRuneIndex);
		if(null != runeInfo)
		{
			// The effect coroutine waits 1.1 seconds, so the popup appears after the animation.
			yield return StartCoroutine(Coroutine_ShowFX());

			UIPanel_Rooting_Item_Popup panel;
			panel = PanelRoot.Show<UIPanel_Rooting_Item_Popup>();
			panel.runeInfo = runeInfo;
		}
		
		FxPanel.SetActive(false);
		
		yield return new WaitForSeconds(0.5f);
		Player_Info.instance.useTouch(true);
	}
	
	/// <summary>
	/// Buys a batch of runes and shows them in the multi-card popup in rune mode.
	/// </summary>
	IEnumerator Coroutine_Gacha_Rune_10(int i_groupIndex)
	{
		Player_Info.instance.useTouch(false);
		FxPanel.SetActive(true);
		
		yield return StartCoroutine( ShopManager.instance.Coroutine_BuyRune10(i_groupIndex) );
        if (!ShopManager.instance.BuyRuneOK)
        {
            FxPanel.SetActive(false);
            yield break;
        }

        // The rune list comes from ShopManager after the request; a null list skips both the
        // effect and the popup.
        RuneInfo[] runeList = ShopManager.instance.LastBuyRuneList;

        if (null != runeList)
        {
            yield return StartCoroutine(Coroutine_ShowFX());

            PanelRoot.Show<UIPanel_Rooting_Heroes_Popup>().IsRuneMode = true;
            UIPanel_Rooting_Heroes_Popup panel = PanelRoot.Get<UIPanel_Rooting_Heroes_Popup>();
            panel.ClearList();
            int i = 0;
            // Runes are assigned to cards by position, so the card list needs at least as many
            // entries as runes returned.
            foreach (RuneInfo item in runeList)
            {
                panel.m_GachaCardList[i].runeInfo = item;
                i++;
            }
        }

        FxPanel.SetActive(false);
		
		yield return new WaitForSeconds(0.5f);
		Player_Info.instance.useTouch(true);
	}
	#endregion
	
	#region Premium Item
	/// <summary>
	/// Premium packages are paid either through the external payment request, when cash_type is
	/// "C", or with gems after a confirmation.
	/// </summary>
	public void BuyPremium(PackageItemInfo packageItemInfo)
	{
		if (!UITouchBlocker.TryLock())
			return;
		
		m_PremiumItemInfo = packageItemInfo;
		
		if(m_PremiumItemInfo.cash_type == "C")
		{
			// product_id is converted with Convert.ToInt32, so a non-numeric id throws before any
			// request is made.
			TALNORELPayment.Instance.PurchaseRequest(System.Convert.ToInt32(m_PremiumItemInfo.product_id), Player_Info.instance.CalsariaServerID, OnBuyPremium);
		}
		// 젬으로 구매..
		else
		{
			// Every cash type other than "C" goes through this gem check and confirmation.
			if(Player_Info.instance.Gem < packageItemInfo.price)
			{
				UIPanel_Message_YesNo panel;
				panel = PanelRoot.Show<UIPanel_Message_YesNo>();
				panel.ShowMessage(LocaleString.Find("Shop.GemShortageBuyGem"), OnOpenGemShop, null, LocaleString.Find("Common.Yes"), LocaleString.Find("Common.No"));
				return;
			}
			
			string message = string.Format(LocaleString.Find("Shop.Premium"), m_PremiumItemInfo.price);
			UIPanel_Message_YesNo_UseGem panel2;
			panel2 = PanelRoot.Show<UIPanel_Message_YesNo_UseGem>();
			panel2.ShowMessage(message, m_PremiumItemInfo.price, Premium_OK, null, string.Empty, string.Empty);
		}
	}
	
	void Premium_OK()
	{
		// Only "G" packages are sent to ShopManager's gem billing call when the dialog is
		// confirmed.
		if(m_PremiumItemInfo.cash_type == "G")
		{
			StartCoroutine(ShopManager.instance.Coroutine_ITEM_BILLING_PURCHASE_BY_GEM(m_PremiumItemInfo.product_id, m_PremiumItemInfo.shop_type));
		}
	}
	
	/// <summary>
	/// Callback of the payment request: logs every field and, only when purchaseRetFlag is 0,
	/// starts the post-purchase update.
	/// </summary>
	public void OnBuyPremium(TORVITRO.IAPPayRequestInfo paymentRet)
	{
		string log = string.Empty; 
		log = "purchaseRetFlag : " + paymentRet.purchaseRetFlag.ToString();
		log += "\ntransaction_id : " + paymentRet.transaction_id;   
		log += "\nproduct_id : " + paymentRet.product_id;  
		log += "\npoint_amount : " + paymentRet.point_amount.ToString(); 
		log += "\nrole_id : " + paymentRet.role_id.ToString();
		log += "\nserver_id : " + paymentRet.server_id.ToString();
		log += "\nquantity : " + paymentRet.quantity.ToString();
		log += "\nvarItem : " + paymentRet.varItem;
		log += "\nmethod : " + paymentRet.method;
		Debug.Log("OnBuyPremium IAPPayRequestInfo = " + log);
		if(paymentRet.purchaseRetFlag == 0)
			StartCoroutine(Coroutine_UpdatePremium());
	}
	
	/// <summary>
	/// Waits while showing a loading panel, then reloads mail, the billing summary and the balance,
	/// one after another.
	/// </summary>
	IEnumerator Coroutine_UpdatePremium()
	{
		//GOP 프리미엄 결제 결과처리가 늦는 경우가 있으므로 5초동안 로딩을 표시..
		PanelRoot.Show<UIPanel_SyncLoading>();
		// Ten waits of 0.5 seconds keep the loading panel up for 5 seconds.
		for(int i = 0; i < 10; ++i)
			yield return new WaitForSeconds(0.5f);
		PanelRoot.Hide<UIPanel_SyncLoading>();
		
		// Each step is awaited, so the billing summary and the balance are read only after the
		// mail check ends.
		yield return StartCoroutine(MailManager.instance.Coroutine_MailCheck(true, false, false));
		yield return StartCoroutine(ShopManager.instance.Coroutine_ITEM_BILLING_PURCHASE_SUMMARY_R());
		yield return StartCoroutine(TALNORELPayment.Instance.Coroutine_GopGetBalance());
	}
	#endregion
	
	#region Buy Function
	/// <summary>
	/// Entry for function items: each type checks its currency and either opens a dedicated panel
	/// or shows a confirmation with a timed or reset message.
	/// </summary>
	public void BuyFunction(ShopItemInfo i_itemInfo)
	{
		if (!UITouchBlocker.TryLock())
			return;

		m_ShopItemInfo = i_itemInfo;
		
		switch(m_ShopItemInfo.Type)
		{
		// Stamina checks gems or friendship points depending on the cash type, then hands the item
		// to the stamina recovery panel; other cash types skip the balance check.
		case ShopItem.eType.Stamina:
		{
			if (m_ShopItemInfo.CashType == ShopItem.eCashType.Gem)
			{
				if (Player_Info.instance.Gem < m_ShopItemInfo.Price)
				{
					UIPanel_Message_YesNo panel;
					panel = PanelRoot.Show<UIPanel_Message_YesNo>();
					panel.ShowMessage(LocaleString.Find("Shop.GemShortageBuyGem"), OnOpenGemShop, null, LocaleString.Find("Common.Yes"), LocaleString.Find("Common.No"));
					return;
				}
			}
			else if (m_ShopItemInfo.CashType == ShopItem.eCashType.FriendsPt)
			{
				if (Player_Info.instance.Friendship_point < m_ShopItemInfo.Price)
				{
					UIPanel_Message_Confirm panel;
					panel = PanelRoot.Show<UIPanel_Message_Confirm>();
					panel.ShowMessage(LocaleString.Find("Shop.FriendShipPTShortage"), null);
					return;
				}
			}
			
			UIPanel_Store_StaminaRecovery panel2;
			panel2 = PanelRoot.Show<UIPanel_Store_StaminaRecovery>();
			panel2.ItemInfo = m_ShopItemInfo;
		}
		break;
        // The three timed potions share BuyFuntion_Period as OK handler; their duration text comes
        // from ConvertPeriod.
        case ShopItem.eType.StaminaPotion:
			if (Player_Info.instance.Gem < m_ShopItemInfo.Price)
			{
				UIPanel_Message_YesNo panel;
				panel = PanelRoot.Show<UIPanel_Message_YesNo>();
				panel.ShowMessage(LocaleString.Find("Shop.GemShortageBuyGem"), OnOpenGemShop, null, LocaleString.Find("Common.Yes"), LocaleString.Find("Common.No"));
				return;
			}
			
			string price = string.Format("{0:#,0}", m_ShopItemInfo.Price);
			string time = ConvertPeriod(m_ShopItemInfo.Period);
			string message = string.Format(LocaleString.Find("Shop.BuyStaminaDay"), price, time);
			UIPanel_Message_YesNo_UseGem panel3;
			panel3 = PanelRoot.Show<UIPanel_Message_YesNo_UseGem>();
			panel3.ShowMessage(message, m_ShopItemInfo.Price, BuyFuntion_Period, null, string.Empty, string.Empty);
			break;
		case ShopItem.eType.ExpPotion:
			if (Player_Info.instance.Gem < m_ShopItemInfo.Price)
			{
				UIPanel_Message_YesNo panel;
				panel = PanelRoot.Show<UIPanel_Message_YesNo>();
				panel.ShowMessage(LocaleString.Find("Shop.GemShortageBuyGem"), OnOpenGemShop, null, LocaleString.Find("Common.Yes"), LocaleString.Find("Common.No"));
				return;
			}
			
			string price2 = string.Format("{0:#,0}", m_ShopItemInfo.Price);
			string time2 = ConvertPeriod(m_ShopItemInfo.Period);
			string message2 = string.Format(LocaleString.Find("Shop.BuyExpPotionDay"), price2, time2);
			UIPanel_Message_YesNo_UseGem panel4;
			panel4 = PanelRoot.Show<UIPanel_Message_YesNo_UseGem>();
			panel4.ShowMessage(message2, m_ShopItemInfo.Price, BuyFuntion_Period, null, string.Empty, string.Empty);
			break;
		case ShopItem.eType.GoldPotion:
			if (Player_Info.instance.Gem < m_ShopItemInfo.Price)
			{
				UIPanel_Message_YesNo panel;
				panel = PanelRoot.Show<UIPanel_Message_YesNo>();
				panel.ShowMessage(LocaleString.Find("Shop.GemShortageBuyGem"), OnOpenGemShop, null, LocaleString.Find("Common.Yes"), LocaleString.Find("Common.No"));
				return;
			}
			
			string price3 = string.Format("{0:#,0}", m_ShopItemInfo.Price);
			string time3 = ConvertPeriod(m_ShopItemInfo.Period);
			string message3 = string.Format(LocaleString.Find("Shop.BuyGoldPotionDay"), price3, time3);
			UIPanel_Message_YesNo_UseGem panel5;
			panel5 = PanelRoot.Show<UIPanel_Message_YesNo_UseGem>();
			panel5.ShowMessage(message3, m_ShopItemInfo.Price, BuyFuntion_Period, null, string.Empty, string.Empty);
			break;
			
        // The gem check runs only for gem-priced inventory extensions; other cash types go
        // straight to the extension panel.
        case ShopItem.eType.ExtendInven:
            {
                if (m_ShopItemInfo.CashType == ShopItem.eCashType.Gem)
                {
                    if (Player_Info.instance.Gem < m_ShopItemInfo.Price)
                    {
                        UIPanel_Message_YesNo panel;
                        panel = PanelRoot.Show<UIPanel_Message_YesNo>();
                        panel.ShowMessage(LocaleString.Find("Shop.GemShortageBuyGem"), OnOpenGemShop, null, LocaleString.Find("Common.Yes"), LocaleString.Find("Common.No"));
                        return;
                    }
                }

                UIPanel_Store_ExtendHeroInven panel2;
                panel2 = PanelRoot.Show<UIPanel_Store_ExtendHeroInven>();
                panel2.ItemInfo = m_ShopItemInfo;
            }
			break;
        // Confirmation leads to BuyFuntion_UserLvExtensionResetOK.
        case ShopItem.eType.UserLvExtensionReset:
            {
                if (Player_Info.instance.Gem < m_ShopItemInfo.Price)
                {
                    UIPanel_Message_YesNo panel;
                    panel = PanelRoot.Show<UIPanel_Message_YesNo>();
                    panel.ShowMessage(LocaleString.Find("Shop.GemShortageBuyGem"), OnOpenGemShop, null, LocaleString.Find("Common.Yes"), LocaleString.Find("Common.No"));
                    return;
                }

                string price4 = string.Format("{0:#,0}", m_ShopItemInfo.Price);
                string message4 = string.Format(LocaleString.Find("Shop.BuyUserLvExtensionReset"), price4);
                UIPanel_Message_YesNo_UseGem panel6;
                panel6 = PanelRoot.Show<UIPanel_Message_YesNo_UseGem>();
                panel6.ShowMessage(message4, m_ShopItemInfo.Price, BuyFuntion_UserLvExtensionResetOK, null, string.Empty, string.Empty);
            }
			break;
		}
	}
	
	/// <summary>
	/// A null item means nothing is bought.
	/// </summary>
	void BuyFuntion_UserLvExtensionResetOK()
	{
		if (null == m_ShopItemInfo)
			return;
		
		StartCoroutine(Coroutine_BuyFunction_UserLvExtensionReset());
	}
	
	/// <summary>
	/// Blocks touch, asks ShopManager to reset, then updates every hero's formula status before the
	/// success message.
	/// </summary>
	public IEnumerator Coroutine_BuyFunction_UserLvExtensionReset()
	{
		Player_Info.instance.useTouch(false);
		yield return new WaitForSeconds(0.2f);
		
		yield return StartCoroutine( ShopManager.instance.Coroutine_BuyUserLvExtensionReset(m_ShopItemInfo) );
		// On failure touch is re-enabled right away and no message is shown here.
		if(!ShopManager.instance.BuyFuntionOK)
		{
			Player_Info.instance.useTouch(true);
			yield break;
		}
		
		// The hero formula update is awaited so the success message appears only after it ends.
		yield return StartCoroutine(Player_Info.instance.Coroutine_Update_HerosFormula_ExtensionStatus());
		UIPanel_Message_Confirm panel2;
		panel2 = PanelRoot.Show<UIPanel_Message_Confirm>();
		panel2.ShowMessage(LocaleString.Find("Shop.BuyUserLvExtensionResetOk"), null);

		yield return new WaitForSeconds(0.2f);
		Player_Info.instance.useTouch(true);
	}
	
	/// <summary>
	/// Turns a period in hours into day and hour text, e.g. 50 gives "2" + day label + "2" + hour
	/// label, 24 gives only "1" + day label, and 5 gives only the hour part; a part that is 0 is
	/// left out, so 0 yields no text.
	/// </summary>
	string ConvertPeriod(int i_period)
	{
		StringBuilder sb = new StringBuilder();
		int e = (int)(i_period / 24);
		int h = i_period % 24;
		if(0 < e)
		{
			sb.Append(e.ToString());
			sb.Append(LocaleString.Find("Common.Day"));
		}
		if(0 < h)
		{
			sb.Append(h.ToString());
			sb.Append(LocaleString.Find("Common.Hour"));
		}
		
		return sb.ToString();
	}

	/// <summary>
	/// A null item means nothing is bought.
	/// </summary>
	void BuyFuntion_Period()
	{
		if (null == m_ShopItemInfo)
			return;
		
		StartCoroutine(Coroutine_ShopBuyFuntion_Period());
	}
	
	/// <summary>
	/// Buys a timed potion and then shows a completion message whose key depends on the item type.
	/// </summary>
	public IEnumerator Coroutine_ShopBuyFuntion_Period()
	{
		Player_Info.instance.useTouch(false);
		yield return new WaitForSeconds(0.2f);
		
		yield return StartCoroutine( ShopManager.instance.Coroutine_BuyFuntion_Period(m_ShopItemInfo.Index) );
		// On failure touch is re-enabled at once and the coroutine stops.
		if(!ShopManager.instance.BuyFuntionOK)
		{
			Player_Info.instance.useTouch(true);
			yield break;
		}
		
		// Types other than the three potions get no message but still wait before touch returns.
		switch ( m_ShopItemInfo.Type )
		{
		case ShopItem.eType.StaminaPotion:
			string time = ConvertPeriod(m_ShopItemInfo.Period);
			string message = string.Format(LocaleString.Find("Shop.BuyStaminaDay_msg"), time);
			UIPanel_Message_Confirm panel2;
			panel2 = PanelRoot.Show<UIPanel_Message_Confirm>();
			panel2.ShowMessage(message, null);
			break;
		case ShopItem.eType.ExpPotion:
			string time2 = ConvertPeriod(m_ShopItemInfo.Period);
			string message2 = string.Format(LocaleString.Find("Shop.BuyExpPotionDay_msg"), time2);
			UIPanel_Message_Confirm panel3;
			panel3 = PanelRoot.Show<UIPanel_Message_Confirm>();
			panel3.ShowMessage(message2, null);
			break;
		case ShopItem.eType.GoldPotion:
			string time3 = ConvertPeriod(m_ShopItemInfo.Period);
			string message3 = string.Format(LocaleString.Find("Shop.BuyGoldPotionDay_msg"), time3);
			UIPanel_Message_Confirm panel4;
			panel4 = PanelRoot.Show<UIPanel_Message_Confirm>();
			panel4.ShowMessage(message3, null);
			break;
		}

		yield return new WaitForSeconds(0.5f);
		Player_Info.instance.useTouch(true);
	}
	#endregion
	
	#region Buy Gold
	/// <summary>
	/// Checks the gem balance and passes the purchase to the UIPanel_Store_BuyGold component on the
	/// same GameObject.
	/// </summary>
	public void BuyGold(int i_price, int i_quantity)
	{
		if (Player_Info.instance.Gem < i_price)
		{
			UIPanel_Message_YesNo panel;
			panel = PanelRoot.Show<UIPanel_Message_YesNo>();
			panel.ShowMessage(LocaleString.Find("Shop.GemShortageBuyGem"), OnOpenGemShop, null, LocaleString.Find("Common.Yes"), LocaleString.Find("Common.No"));
			return;
		}
		
		// GetComponent needs UIPanel_Store_BuyGold on this GameObject; without it this call fails.
		GetComponent<UIPanel_Store_BuyGold>().BuyGold(i_price, i_quantity);
	}
	#endregion
	#region Buy Gem
	/// <summary>
	/// Gem packs go through the external payment request; the reward total is stored first, e.g.
	/// 100 plus a bonus of 10 stores 110.
	/// </summary>
	public void BuyGem(string i_storeProductId, int i_quantity, int i_bonusQuantity, int i_price, string i_shopType)
	{
		if (!UITouchBlocker.TryLock())
			return;

		m_quantity = i_quantity + i_bonusQuantity;
		m_price = i_price;
		TALNORELPayment.Instance.PurchaseRequest(0, Player_Info.instance.CalsariaServerID, payReturn);
	}

	/// <summary>
	/// Callback for gem pack payments; on success it sends first-purchase tracking, refreshes the
	/// balance and sends an amount-based tracking event.
	/// </summary>
	public void payReturn(TORVITRO.IAPPayRequestInfo paymentRet)
	{
		string log = string.Empty;
		log = "purchaseRetFlag : " + paymentRet.purchaseRetFlag.ToString();
		log += "\ntransaction_id : " + paymentRet.transaction_id;
		log += "\nproduct_id : " + paymentRet.product_id;
		log += "\npoint_amount : " + paymentRet.point_amount.ToString();
		log += "\nrole_id : " + paymentRet.role_id.ToString();
		log += "\nserver_id : " + paymentRet.server_id.ToString();
		log += "\nquantity : " + paymentRet.quantity.ToString();
		log += "\nvarItem : " + paymentRet.varItem;
		log += "\nmethod : " + paymentRet.method;
		if(paymentRet.purchaseRetFlag == 0)
		{
			Debug.Log("purchase Success panel_store " + paymentRet.point_amount);

            //첫구매
            if ( VIPManager.instance.CurrentGem == 0) 
            {
                // The first-purchase event fires when VIPManager's CurrentGem is 0 and reports the
                // player level and the last stage index, or stage 0 when no stage is found.
                StageManager.Stage stage = WorldMapManager.instance.FindLastStageInfo();
                
                if ( stage != null)
                    PlatformService.instance.SendTrackingWithEvent("1st purchase stage", "Level" + Player_Info.instance.Lv + " stage" + stage.Index);
                else
                    PlatformService.instance.SendTrackingWithEvent("1st purchase stage", "Level" + Player_Info.instance.Lv + " stage" + 0);
            } 


			// The balance refresh is started without waiting, and the tracking below is sent right
			// away.
			StartCoroutine(TALNORELPayment.Instance.Coroutine_GopGetBalance());
            float price = 0.0f;
                
            // Each listed point_amount has its own value, sent as the event label; amounts not
            // listed send no purchase event.
            switch(paymentRet.point_amount)
            {
            case 30:
                price = 2.99f;
                PlatformService.instance.SendTrackingWithEvent(string.Format("purchase {0} jade", paymentRet.point_amount), price.ToString());
                break;
            case 100:
                price = 9.99f;
                PlatformService.instance.SendTrackingWithEvent(string.Format("purchase {0} jade", paymentRet.point_amount), price.ToString());
                break;
            case 330:
                price = 29.99f;
                PlatformService.instance.SendTrackingWithEvent(string.Format("purchase {0} jade", paymentRet.point_amount), price.ToString());
                break;
            case 560:
                price = 49.99f;
                PlatformService.instance.SendTrackingWithEvent(string.Format("purchase {0} jade", paymentRet.point_amount), price.ToString());
                break;
            case 800:
                price = 69.99f;
                PlatformService.instance.SendTrackingWithEvent(string.Format("purchase {0} jade", paymentRet.point_amount), price.ToString());
                break;
            case 1200:
                price = 99.99f;
                PlatformService.instance.SendTrackingWithEvent(string.Format("purchase {0} jade", paymentRet.point_amount), price.ToString());
                break;
            }
		}
	}
	#endregion
	#region Buy Free Gem
	/// <summary>
	/// Entry for the free gem tab; only the item with Index 1 opens the offerwall, and other
	/// indices still take the lock and store the item.
	/// </summary>
	public void GemFreeGem(ShopItemInfo i_itemInfo)
	{
		if (!UITouchBlocker.TryLock())
			return;

		m_ShopItemInfo = i_itemInfo;
		
		if (1 == m_ShopItemInfo.Index)
		{
			CaulyObject.ShowOfferwall();
		}
	}
	#endregion
	#region Button Click
	/// <summary>
	/// The close button goes through the touch lock and hides the panel like the undo command.
	/// </summary>
	void OnClick_Button_Close()
	{
		if (!UITouchBlocker.TryLock())
			return;

		PanelRoot.Hide<UIPanel_Store>();
	}
	#endregion

	#region Start, Update
	/// <summary>
	/// Checks the radio for the stored state; the checkbox's change handling then calls the
	/// matching OnClick handler, which shows and fills the tab.
	/// </summary>
	void UpdateTabState()
	{
		switch (m_CurrentTabState)
		{
		case eTabState.ePremium:
			Radio_Premium.isChecked = true;
			break;
		case eTabState.eHero:
			Radio_Hero.isChecked = true;
			break;
		case eTabState.eFunction:
			Radio_Function.isChecked = true;
			break;
		case eTabState.eGold:
			Radio_Gold.isChecked = true;
			break;
		case eTabState.eGem:
			Radio_Gem.isChecked = true;
			break;
		case eTabState.eRune:
			Radio_Rune.isChecked = true;
			break;
		case eTabState.eFreeGem:
			Radio_FreeGem.isChecked = true;
			break;
		}
	}
	
	/// <summary>
	/// Applies the starting tab after Awake has registered the panel.
	/// </summary>
	void Start()
	{
		UpdateTabState();
	}

	/// <summary>
	/// Plays the explosion sound, spawns the effect under FxTrans at its position and waits 1.1
	/// seconds so callers show results after the animation.
	/// </summary>
	IEnumerator Coroutine_ShowFX()
	{
		AudioManager.instance.PlayOneShot( AudioManager.Type.eFX,
											"soulstone_explosion",
											true );

		GameObject fx = Instantiate(FxPrefab, FxTrans.transform.position, Quaternion.identity) as GameObject;
		// Setting the parent after Instantiate keeps the effect at FxTrans's world position under
		// that transform.
		fx.transform.parent = FxTrans.transform;
		yield return new WaitForSeconds(1.1f);
	}

    /// <summary>
    /// 가챠 완료후 리프레쉬는 개별로 처리함
    /// </summary>
    void RefreshGachaHeroTab()
    {
        // Updates each active hero row in place instead of rebuilding the grid; with no rows it
        // returns at once.
        int childCount = Shop_Hero_Grid.transform.childCount;
        
        if (childCount <= 0)
            return;
        
        for (int i = 0; i < childCount; ++i)
        {
            Transform childTransform = Shop_Hero_Grid.transform.GetChild(i);
            if (null == childTransform)
                continue;
            
            GameObject child = childTransform.gameObject;
            if (null == child)
                continue;

            // Inactive rows are skipped and keep their previous display.
            if (!child.activeSelf)
                continue;

            UIGachaHero_ShopItem shopItem = child.GetComponent<UIGachaHero_ShopItem>();

            if (null != shopItem)
                shopItem.UpdateInfo();
        }
    }

	#endregion
}
