/*
 * Panel that only registers itself with PanelRoot; event steps and pointer failures show and hide
 * it.
 */
using UnityEngine;

[UIPanelPrefab( "Prefabs/UI/Panel_UIEventBlocker", "Anchor_Center" )]
class UIPanel_UIEventBlocker : MonoBehaviour {

	void Awake() {
		PanelRoot.Register( this, null );
	}

}
