/*
 * Shows a blocking error dialog. It freezes game time while it exists, and the app quits either
 * from the back/undo command or when the user answers yes. The earlier time scale is restored when
 * the panel is destroyed.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[UIPanelPrefab("Prefabs/UI/Common/KakaoErrorExitPanel", "Anchor_Center")]
public class UIPanel_KakaoErrorExit : MonoBehaviour 
{
	public UIWindow_YesNo exitWindow;
	
	float m_fOldTimeScale;
	
	void Awake()
	{
		PanelRoot.Register<UIPanel_KakaoErrorExit>(this);
		// The back/undo stack is bound to ExitApp, so backing out quits the app instead of closing
		// the dialog.
		UndoRoot.StackCommand( this, ExitApp );
		exitWindow.gameObject.SetActive(false);
	}
 
	// Use this for initialization
	void Start () 
	{
		m_fOldTimeScale = Time.timeScale;
		Time.timeScale = 0;
	}
	
	void OnDestroy()
	{
		Time.timeScale = m_fOldTimeScale;
	}
	
	void	ExitApp()
	{
		LevelFacade.Quit();
	}

	public	void	ErrorExit( string i_stringMessage )
	{
		StartCoroutine( Coroutine_KakaoError( i_stringMessage ) );
	}

	public IEnumerator Coroutine_KakaoError( string i_stringMessage )
	{
		exitWindow.messageLabel.text = i_stringMessage;
		yield return StartCoroutine( exitWindow.Show() );
	
		if( exitWindow.state == UIWindow_YesNo.eState.yes )
			ExitApp();
	}
}
