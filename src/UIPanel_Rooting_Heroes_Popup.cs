/*
 * Result popup for a multi-draw of heroes or runes, with one card per result. Cards are filled
 * before Start runs. Start hides cards that have no data, then opens the rest in order: each hero
 * card waits for the single-hero reveal panel to close unless bSkip is set, while rune cards open
 * every 0.3 seconds. For heroes, the OK and buy-again buttons stay hidden until every card is
 * open. Buy-again checks slots and gems, closes without the popup shop and asks the store for
 * another 10-draw. The normal close turns off the gacha camera, unlocks touch and may show the
 * popup shop.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[UIPanelPrefab("Prefabs/UI/Store/Panel_Rooting_Heroes_Popup", "Anchor_Center")]
public class UIPanel_Rooting_Heroes_Popup : MonoBehaviour
{
	public UILabel label_Title;
	public UILabel label_cost;

	public List< UIItem_GachaCard > m_GachaCardList = new List<UIItem_GachaCard>();

	public GameObject UIFx;

	public GameObject Button_ok;
	public GameObject Button_OneMore;

	public bool bSkip;

	int oneMore_Cost;
	public int OneMore_Cost
	{
		set
		{
			oneMore_Cost = value;
			label_cost.text = oneMore_Cost.ToString();
		}
	}
	
	public static List<int> BeforIllustList = new List<int>();
	
	public bool IsRuneMode
	{ 
		get;
		set;
	}
	
	public bool IsShopMode
	{ 
		get;
		set;
	}
	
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
	
	
	public GameObject BackeSprite;
	
	void
	Awake()
	{
		PanelRoot.Register< UIPanel_Rooting_Heroes_Popup >( this );
		
		UndoRoot.StackCommand( this, OnClick_Button_Close );
		
		// The gacha camera goes on as soon as the panel wakes; both close paths turn it off again.
		SceneState_SelectChar.instance.UIGaChaCamera.SetActive( true );
	}
	// Use this for initialization
	void
	Start ()
	{
		//가챠텍스트 삽입.
		if( IsRuneMode )
			label_Title.text = LocaleString.Find("Shop.GetRunes");
		else
			label_Title.text = LocaleString.Find("Shop.GetHerose");
		
		//몬스터 상점.
		if( IsShopMode == false )
		{
			// Outside shop mode buy-again is hidden and OK moves to x = 0 to sit centered.
			Button_OneMore.SetActive( false );
			Button_ok.transform.localPosition = new Vector3( 0, Button_ok.transform.localPosition.y, Button_ok.transform.localPosition.z );
		}
		
		SetCardActive();
		
		UIFx.SetActive( true );
		
		// The first card decides the reveal type; if it has neither hero nor rune, no reveal
		// coroutine runs.
		if( m_GachaCardList[0].heroInfo != null )
		{	
			//중요!
			//뽑은 정보가 날라 오기 전 까지 컨트롤 못하게 막아둔다.
			Button_ok.SetActive( false );
			Button_OneMore.SetActive( false );
			
			RootScript.Get<LobbyBGRoot>().ShowPreviewLights( true );
			
			StartCoroutine( Coroutine_CardOpenEvent() );
		}
		else if( m_GachaCardList[0].runeInfo != null )
		{
			BackeSprite.SetActive( false );
			
			StartCoroutine( Coroutine_RuneCardOpenEvent() );
		}
	}

	/// <summary>
	/// Clears every card's hero and rune data; SetCardActive then hides cards left without data.
	/// </summary>
	public void ClearList()
	{
		for( int i=0; i<m_GachaCardList.Count; i++ )
		{
			m_GachaCardList[i].heroInfo = null;
			m_GachaCardList[i].runeInfo = null;
		}
	}
	
	/// <summary>
	/// Only hides cards that lack data for the current mode; it never re-enables a card, so a
	/// hidden card stays hidden.
	/// </summary>
	public void SetCardActive()
	{
		for( int i=0; i<m_GachaCardList.Count; i++ )
		{
			if( IsRuneMode )
			{
				if( m_GachaCardList[i].runeInfo == null )
					m_GachaCardList[i].gameObject.SetActive( false );
			}
			else
			{
				if( m_GachaCardList[i].heroInfo == null )
					m_GachaCardList[i].gameObject.SetActive( false );
			}
		}
	}
	
	IEnumerator Coroutine_CardOpenEvent()
	{
		UITouchBlocker.TryLock();
		for( int i=0; i<m_GachaCardList.Count; i++ )
		{
			if( m_GachaCardList[i].gameObject.activeSelf )
			{
				// With bSkip set, ShowHeroSimpleInfo is not called and nothing is awaited, so each
				// card opens one frame after the one before.
				if( bSkip == false )
				{
					m_GachaCardList[i].ShowHeroSimpleInfo();

				// The loop resumes only after the single-hero reveal panel has closed.
				yield return StartCoroutine( WaitingShow() );
				}
				
				m_GachaCardList[i].OpenCard(true);
				
				yield return new WaitForEndOfFrame();
			}
		}
		
		// The buttons return only after every visible card is open.
		Button_ok.SetActive( true );
		
		if( IsShopMode == true )
			Button_OneMore.SetActive( true );
		
		BackeSprite.SetActive( false );

		UITouchBlocker.Unlock();
	
	}
	
	IEnumerator Coroutine_RuneCardOpenEvent()
	{
		foreach( UIItem_GachaCard item in m_GachaCardList )
		{
			if( item.gameObject.activeSelf )
			{	
				item.OpenCard(true);
				
				// Visible rune cards open 0.3 seconds apart, e.g. 10 cards take about 3 seconds in
				// all.
				yield return new WaitForSeconds(0.3f);
			}
		}
		UITouchBlocker.Unlock();
		AudioManager.instance.PlayOneShot( 2, "enchant_success_good", true );
		
		CRMManager.instance.ShowPopupShop();
	}
	
	/// <summary>
	/// Polls once per frame until PanelRoot no longer holds the reveal panel, then waits one more
	/// frame.
	/// </summary>
	IEnumerator WaitingShow()
	{
		while( PanelRoot.Contains< UIPanel_Rooting_Hero_Popup_Show >() )
		{
			yield return new WaitForEndOfFrame();
		}
	
		yield return null;
	}
	
	void
	OnClick_Button_Close()
	{	
		RootScript.Get<LobbyBGRoot>().ShowPreviewLights( false );

		SceneState_SelectChar.instance.UIGaChaCamera.SetActive( false );
		
		SceneState_SelectChar.instance.NGUI_Camera.GetComponent<UICamera>().useMouse = true;
		
		UITouchBlocker.Unlock();
		PanelRoot.Hide( this );
	
		// The popup shop is shown on close only if one is not already present.
		if( !PanelRoot.Contains< Panel_PopupShop >() )
			CRMManager.instance.ShowPopupShop();
	}
	
	/// <summary>
	/// Same cleanup as the close button, but it never shows the popup shop; every buy-again outcome
	/// uses it.
	/// </summary>
	void Close_DontShowPopupShop()
	{
		RootScript.Get<LobbyBGRoot>().ShowPreviewLights( false );

		SceneState_SelectChar.instance.UIGaChaCamera.SetActive( false );
		
		SceneState_SelectChar.instance.NGUI_Camera.GetComponent<UICamera>().useMouse = true;
		
		UITouchBlocker.Unlock();
		PanelRoot.Hide( this );
	}
	
	void OnClick_Button_OneMore()
	{
		if ( false == UITouchBlocker.TryLock() )
			return;
		
	    if( shopItemInfo == null )
			return;
		
		// Same slot check as the single popup, e.g. 25 heroes plus a 10-hero item need 35 slots.
		int inventoryCountLimit = Player_Info.instance.HeroList.Count + shopItemInfo.Quantity;
		
		if( Player_Info.instance.HeroSlotCount < inventoryCountLimit )
		{	
			int HeroSlotCount = (int)Player_Info.instance.HeroSlotCount;
			int HeroSlotCount_Max = (int)Player_Info.instance.HeroSlotCount_Max;

			// When slots are already at their maximum, extension cannot help, so only a notice is
			// shown.
			if( HeroSlotCount >= HeroSlotCount_Max)
			{
				PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Shop.NotExtendInven"), null);
				Close_DontShowPopupShop();
				return;
			}
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage( LocaleString.Find("Shop.InvenShortage"), OnOpenExtendHeroInven );
			Close_DontShowPopupShop();
			return;
		}
		else if( Player_Info.instance.Gem < oneMore_Cost )
		{	
			PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage( LocaleString.Find("Shop.GemShortageBuyGem"), OnOpenGemShop,
																 null, LocaleString.Find("Common.Yes"), LocaleString.Find("Common.No")
																 );
			Close_DontShowPopupShop();
			return;
		}
		
		//상점 정보를 다시 보냄.
		Close_DontShowPopupShop();
		Destroy( gameObject );
		
		PanelRoot.Get< UIPanel_Store >().GachaHero_Gem_10_OK();
	}
	
	//인벤 갯수 늘리기!	
	void OnOpenExtendHeroInven()
	{
		//유저 정보 상황 보자 & 젬 갯수 보자..
		ShopManager.instance.OnOpenExtendHeroInven();
		
		PanelRoot.Hide( this );
	}
	
	void OnOpenGemShop()
	{	
		//유저 정보 상황 보자 & 젬 갯수 보자..
		PanelRoot.Get<UIPanel_Store>().OnOpenGemShop();
		
		PanelRoot.Hide( this );
	}
}
