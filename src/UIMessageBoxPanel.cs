/*
 * Keeps the most recently awakened instance as a static singleton and reports whether any confirm,
 * notice or yes/no message panel is currently in PanelRoot. gameExitPopup shows the exit panel
 * only if it is not already present.
 */
using UnityEngine;

public class UIMessageBoxPanel : MonoBehaviour 
{
	static UIMessageBoxPanel _instance;
	public static UIMessageBoxPanel instance { get{ return _instance; } }
	
	void Awake()
	{
		_instance = this;
	}
	
	// Use this for initialization
	void Start ()
	{
	}
	
	static void gameExitPopup()
	{
		if( PanelRoot.Contains<UIPanel_GameExit>())
			return;
		
		PanelRoot.Show<UIPanel_GameExit>();
	}
	
	public bool IsActivatedMessageBox()
	{
		if(PanelRoot.Contains<UIPanel_Message_Confirm>()) return true;
		if(PanelRoot.Contains<UIPanel_Message_Notice>()) return true;
		if(PanelRoot.Contains<UIPanel_Message_YesNo>()) return true;
		
		return false;
	}
}
