/*
 * Reveal panel for one drawn hero. On Awake it looks up the gacha render target in the
 * select-character scene and force-locks touch. Setting heroInfo swaps the normal render target
 * for the gacha one and starts GaChaPlay with the cost, gem flag and shop item stored earlier, so
 * those must be set first. Closing ends the gacha, force-unlocks touch, restores the normal render
 * target and destroys the panel object.
 */
using UnityEngine;
using System;

[UIPanelPrefab("Prefabs/UI/Store/Panel_Rooting_Hero_Popup_Show", "Anchor_Center")]
public class UIPanel_Rooting_Hero_Popup_Show : MonoBehaviour
{
	int oneMore_Cost;
	public int OneMore_Cost
	{
		set
		{
			oneMore_Cost = value;
		}
	}
	
	public bool IsUseGem {get; set;}
	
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

	HeroInfo m_heroInfo;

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
	
	GameObject UIGaChaRenderTargetObject;
	UIGaChaRenderTarget GaChaRenderTargetScript;

	void
	Awake()
	{
		PanelRoot.Register< UIPanel_Rooting_Hero_Popup_Show >( this );
		
		UndoRoot.StackCommand( this, OnClick_Button_Close );
		
		UIGaChaRenderTargetObject = SceneState_SelectChar.instance.UIGaChaRenderTarget;
		
		// GaChaRenderTargetScript stays null when the scene has no gacha render target.
		if( UIGaChaRenderTargetObject != null )
			GaChaRenderTargetScript = UIGaChaRenderTargetObject.GetComponent<UIGaChaRenderTarget>();
		
		//터치 통제!
		UITouchBlocker.ForcedtLock();
	}
	void
	Start ()
	{
	}
	
	void UpdateHeroInfo()
	{
		if ( m_heroInfo == null )
			return;
		
		if( SceneState_SelectChar.instance.UIGaChaRenderTarget.activeSelf == false )
			SceneState_SelectChar.instance.UIGaChaRenderTarget.SetActive( true );
		if( SceneState_SelectChar.instance.UIGaChaCamera.activeSelf == false )
			SceneState_SelectChar.instance.UIGaChaCamera.SetActive( true );
		if( SceneState_SelectChar.instance.UIRenderTarget.activeSelf == true )
			SceneState_SelectChar.instance.UIRenderTarget.SetActive( false );
		
		// Passes on the buy-again data; values set after heroInfo would not reach this call.
		GaChaRenderTargetScript.GaChaPlay( m_heroInfo, oneMore_Cost, IsUseGem, shopItemInfo );
	}
	
	public void OnClick_Button_Skip()
	{
		GaChaRenderTargetScript.GaChaSkip();
	}
	
	public void OnClick_Button_Close()
	{
		//마지막 정보를 담으 엣네!
		GaChaRenderTargetScript.LastGaChaEnd();
		//터치 해제.
		UITouchBlocker.ForcedUnlock();
		
		if( SceneState_SelectChar.instance.UIGaChaRenderTarget.activeSelf == true )
			SceneState_SelectChar.instance.UIGaChaRenderTarget.SetActive( false );
		if( SceneState_SelectChar.instance.UIRenderTarget.activeSelf == false )
			SceneState_SelectChar.instance.UIRenderTarget.SetActive( true );
		
		// While a multi-hero popup is still open, the gacha camera and touch stay as they are for
		// its remaining cards.
		if( !PanelRoot.Contains< UIPanel_Rooting_Heroes_Popup >() )
		{
			SceneState_SelectChar.instance.UIGaChaCamera.SetActive( false );
			
			Player_Info.instance.useTouch( true );
		}
		
		PanelRoot.Hide( this );
		
		// The object is destroyed, not just hidden.
		Destroy( gameObject );
	}
}
