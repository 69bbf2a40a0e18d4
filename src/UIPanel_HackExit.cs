/*
 * Blocking exit panel: it freezes game time on start, and both the Yes button and the undo command
 * set isDone and quit the app.
 */
using UnityEngine;

[UIPanelPrefab("Prefabs/UI/Common/HackExitPanel", "Anchor_Center")]
public class UIPanel_HackExit : MonoBehaviour {

	private void Awake()
	{
		PanelRoot.Register<UIPanel_HackExit>(this);
		UndoRoot.StackCommand<UIPanel_HackExit>(this, new UndoRoot.UndoCommand( HackExitApp), true);
		isDone = false;
	}
	
	private void Start()
	{
		Time.timeScale = 0f;
	}


	#region Event Button CallBack
	private void OnClick_Button_Yes()
	{
		HackExitApp();
	}

	private void HackExitApp()
	{
		isDone = true;
		LevelFacade.Quit();
	}

	public bool isDone { get; protected set; }
	#endregion
}
