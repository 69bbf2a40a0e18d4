/*
 * Lets the player choose exhibition or ranking competition entry by setting the arena network
 * manager's mode, then hides the competition popup and this panel and opens the arena from the
 * character-select event receiver. The close button hides only this panel.
 */
using UnityEngine;using System.Collections;using System.Collections.Generic;

[UIPanelPrefab("Prefabs/UI/CompetitionMode/Panel_RealTimePVPEnter", "Anchor_Center")]
public class UIPanel_RealTimePVPEnter : MonoBehaviour {
	
	public List<UITextureFromAssetBundle> m_textureList = new List<UITextureFromAssetBundle>();
	
	void Awake() {
		PanelRoot.Register<UIPanel_RealTimePVPEnter>( this );
		
		// OnClose is pushed onto the undo stack for this panel, so a back action hides it.
		UndoRoot.StackCommand( this, OnClose );
		// Expects at least two textures assigned in the inspector; fewer would throw here.
		m_textureList[0].spriteName = "exhibitionmatch"; 
        m_textureList[1].spriteName = "rankingmatch";
	}
	void OnClose()
	{	
		PanelRoot.Hide(this);
	}
	void Start () {
		
	}
	
	void OnClick_Button_Enter_ExhibitionMatch()
	{
		// A failed lock drops the click, so a quick second tap does not repeat the hand-off.
		if ( false == UITouchBlocker.TryLock() )
			return;
		
		// The two entry buttons differ only in this mode value, which is set before the arena
		// opener is called.
		ArenaNetManager.instance.Mode = ArenaNetManager.eMode.ArenaNet;
		
		PanelRoot.Hide<UIPanel_CompetitionMode_Popup>();
		PanelRoot.Hide(this);		
		RootScript.Get<UIEventReceiver_SelectCharState>().OnOpenArenaNet();
	}
	
	void OnClick_Button_Enter_RankingMatch()
	{
		if ( false == UITouchBlocker.TryLock() )
			return;
		
		ArenaNetManager.instance.Mode = ArenaNetManager.eMode.ArenaNetLeague;
		
		PanelRoot.Hide<UIPanel_CompetitionMode_Popup>();
		PanelRoot.Hide(this);
		RootScript.Get<UIEventReceiver_SelectCharState>().OnOpenArenaNet();
	}
	
	
	
	void OnClick_Button_Close()
	{
		if ( false == UITouchBlocker.TryLock() )
			return;
		
		PanelRoot.Hide(this);		
	}
}
