using UnityEngine;

/// <summary>
/// The rune of a package card in the mailbox's package choice, shown like a visited player's rune.
/// </summary>
[UIPanelPrefab("Prefabs/UI/Mail/Panel_RunePackageInfo_Popup", "Anchor_Center")]
public class UIPanel_RunePackageInfo_Popup : UIPanel_VisitRuneInfo_Popup
{
	void Awake()
	{
		PanelRoot.Register(this);
		UndoRoot.StackPanel(this);
	}
}
