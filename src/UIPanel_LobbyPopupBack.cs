/*
 * Registers the lobby popup backdrop with PanelRoot on wake and does nothing else.
 */
using UnityEngine;

[UIPanelPrefab("Prefabs/UI/Panel_LobbyPopupBack", "Anchor_Center")]
class UIPanel_LobbyPopupBack : MonoBehaviour
{
	void Awake()
	{
        PanelRoot.Register<UIPanel_LobbyPopupBack>(this, null);	
	}
}
