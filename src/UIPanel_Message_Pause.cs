using UnityEngine;

/// <summary>
/// Real-time battle pauses, shown until the connection comes back: LocalPause while this client
/// reconnects, OtherPause while the opponent does. They behave as the waiting notice.
/// </summary>
[UIPanelPrefab("Prefabs/UI/MessageBox/Panel_Message_LocalPause", "Anchor_Center")]
public class UIPanel_Message_LocalPause : UIPanel_Message_Wating
{
	void Awake()
	{
		PanelRoot.Register<UIPanel_Message_LocalPause>(this);
	}
}

[UIPanelPrefab("Prefabs/UI/MessageBox/Panel_Message_OtherPause", "Anchor_Center")]
public class UIPanel_Message_OtherPause : UIPanel_Message_Wating
{
	void Awake()
	{
		PanelRoot.Register<UIPanel_Message_OtherPause>(this);
	}
}
