/*
 * Opening popup for a single drawn hero. Setting heroInfo renders the hero avatar, fills the class
 * icon and level label, then passes the cost, gem flag, shop item and hero to the reveal panel and
 * closes itself. Start plays the success sound, turns on the preview lights and spawns an effect
 * under FxTrans; without gem use the buy-again button is hidden. Buy-again checks hero slots and
 * gems before asking the store for another gem draw. Cost, gem flag and shop item must be set
 * before heroInfo, because the setter copies them to the reveal panel at once.
 */
using UnityEngine;

[UIPanelPrefab("Prefabs/UI/Store/Panel_Rooting_Hero_Popup", "Anchor_Center")]
public class UIPanel_Rooting_Hero_Popup : MonoBehaviour
{
	public UILabel label_LvnName;
	public UILabel label_cost;
	
	public UIClassIcon classIcon;
	public GameObject FxTrans;
	public GameObject FxPrefab;
	public GameObject UIFx;
	
	public GameObject Button_ok;
	public GameObject Button_OneMore;

	public GameObject targetTexture;

	// m_heroInfo이넣는 곳.
	HeroInfo m_heroInfo;

	/// <summary>
	/// Assigning a hero drives the whole display and hand-off; a null hero is stored but changes
	/// nothing.
	/// </summary>
	public HeroInfo heroInfo
	{
		set
		{
			m_heroInfo = value;
			
			UpdateHeroInfo();
		}
		get
		{
			return m_heroInfo;
		}

	}

	int oneMore_Cost;
	/// <summary>
	/// Write-only; it also writes the cost into label_cost, so that label must be assigned.
	/// </summary>
	public int OneMore_Cost
	{
		set
		{
			oneMore_Cost = value;
			label_cost.text = oneMore_Cost.ToString();
		}
	}
	
	public bool IsUseGem{ get; set; }
	
	ShopItemInfo shopItemInfo;
	public ShopItemInfo ShopItemInfo
	{
		get
		{
			return shopItemInfo;
		}
		set
		{
			shopItemInfo = value;
		}
	}
	
	void
	Awake()
	{
		PanelRoot.Register< UIPanel_Rooting_Hero_Popup >( this );
		
		UndoRoot.StackCommand( this, OnClick_Button_Close );
	}
	// Use this for initialization
	void
	Start ()
	{
		AudioManager.instance.PlayOneShot( 2, "enchant_success_good", true );
		
		RootScript.Get<LobbyBGRoot>().ShowPreviewLights( true );
		
		UIFx.SetActive( true );
		
		GameObject obj = Instantiate( FxPrefab, FxTrans.transform.position, Quaternion.identity ) as GameObject;
		obj.transform.parent = FxTrans.transform;
		
		// With buy-again hidden, the OK button moves to x = 0 to sit centered, keeping its y and
		// z.
		if ( IsUseGem == false )
		{
			Button_OneMore.SetActive( false );
			Button_ok.transform.localPosition = new Vector3( 0, Button_ok.transform.localPosition.y, Button_ok.transform.localPosition.z );
		}
		
	}
	
	void UpdateHeroInfo()
	{
		if ( m_heroInfo == null )
			return;
		
		SceneState_SelectChar.instance.ChangeRenderTargetAvatar( m_heroInfo );

		targetTexture.SetActive(true);
	
		classIcon.SetHeroClass( m_heroInfo.recordHeroInfo, 0 );


		// NGUI color markup: the level part is yellow and the name uses the default color, e.g.
		// level 7 gives "[ffff00]Lv.7[-] " followed by the name.
		label_LvnName.text = "[ffff00]Lv." + m_heroInfo.lv.ToString() + "[-] " + m_heroInfo.Name;
		
	


		// Show returns the same registered instance each time, so these calls configure one
		// panel; the buy-again data goes in before the hero, which starts the reveal.
		PanelRoot.Show< UIPanel_Rooting_Hero_Popup_Show >();
		PanelRoot.Show< UIPanel_Rooting_Hero_Popup_Show >().IsUseGem = IsUseGem;
		PanelRoot.Show< UIPanel_Rooting_Hero_Popup_Show >().OneMore_Cost = oneMore_Cost;
		PanelRoot.Show< UIPanel_Rooting_Hero_Popup_Show >().ShopItemInfo = shopItemInfo;
		PanelRoot.Show< UIPanel_Rooting_Hero_Popup_Show >().heroInfo = m_heroInfo;
		PanelRoot.Show< UIPanel_Rooting_Hero_Popup_Show >().transform.localPosition = new Vector3( 0, 0, -100 );	
		
		
		// Once the reveal panel is configured, this popup clears the avatar, lights and texture
		// and hides itself.
		OnClick_Button_Close();
	}
	
	void
	OnClick_Button_Close()
	{	
		RootScript.Get<LobbyBGRoot>().ShowPreviewLights( false );
		
		SceneState_SelectChar.instance.DestroyRenderTargetAvatar();

		targetTexture.SetActive(false);

		PanelRoot.Hide( this );
	}
	
	void OnClick_Button_OneMore()
	{
		if ( false == UITouchBlocker.TryLock() )
			return;
		
	    if( shopItemInfo == null )
			return;
		
		// Slots needed after the purchase, e.g. 28 heroes plus a 1-hero item need 29 slots; with
		// 28 slots the inventory shortage message appears instead.
		int inventoryCountLimit = Player_Info.instance.HeroList.Count + shopItemInfo.Quantity;
		
		if( Player_Info.instance.HeroSlotCount < inventoryCountLimit )
		{	
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage( LocaleString.Find("Shop.InvenShortage"), OnOpenExtendHeroInven );
			return;
		}
		
		else if( Player_Info.instance.Gem < oneMore_Cost )
		{	
			// Only reached with enough slots; if gems are below oneMore_Cost, a yes/no prompt
			// offers the gem shop.
			PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage( LocaleString.Find("Shop.GemShortageBuyGem"), OnOpenGemShop,
																 null, LocaleString.Find("Common.Yes"), LocaleString.Find("Common.No")
																 );
			return;
		}
		
		// The preview is cleaned up before the store starts the next draw.
		RootScript.Get<LobbyBGRoot>().ShowPreviewLights( false );
		
		SceneState_SelectChar.instance.DestroyRenderTargetAvatar();

		targetTexture.SetActive(false);

		PanelRoot.Get< UIPanel_Store >().GachaHero_Gem_OK();
		
		PanelRoot.Hide( this );
	}
	
	/// <summary>
	/// Confirm callback of the inventory shortage message: opens hero slot extension and hides this
	/// popup.
	/// </summary>
	void OnOpenExtendHeroInven()
	{
		//유저 정보 상황 보자 & 젬 갯수 보자..
		ShopManager.instance.OnOpenExtendHeroInven();

		PanelRoot.Hide( this );	
	}
	
	/// <summary>
	/// Yes callback of the gem shortage prompt: does the same preview cleanup as the close path,
	/// then opens the store's gem shop.
	/// </summary>
	void OnOpenGemShop()
	{	
		RootScript.Get<LobbyBGRoot>().ShowPreviewLights( false );
		
		SceneState_SelectChar.instance.DestroyRenderTargetAvatar();

		targetTexture.SetActive(false);

		PanelRoot.Get< UIPanel_Store >().OnOpenGemShop();
		
		PanelRoot.Hide( this );	
	}

}
