/*
 * Exit confirmation panel. Close hides it, exit calls LevelFacade.Quit, and the banner and page
 * buttons open URLs; the page button does so only when pageURL is non-empty.
 */
using UnityEngine;

[UIPanelPrefab(@"Prefabs/UI/Panel_GameExit", "Anchor_Center")]
public class UIPanel_GameExit : MonoBehaviour {

	string pageURL = string.Empty;

	void Awake() {
		PanelRoot.Register<UIPanel_GameExit>( this );
		UndoRoot.StackPanel<UIPanel_GameExit>( this, true );
	}

	void OnEnable() {
		pageURL = string.Empty;
	}
	
	void OnClick_Button_Close() {
		PanelRoot.Hide( this);
	}
	
	void OnClick_Button_Exit() {
		LevelFacade.Quit();
	}

	void OnClick_Button_PageURL() {
		if( !string.IsNullOrEmpty( pageURL) ) {
			Application.OpenURL(pageURL);
		}
	}
	
	void OnClick_Banner() {
        Application.OpenURL(LocaleString.Find("System.Garena.Url.ExitPopup"));
	}
}
