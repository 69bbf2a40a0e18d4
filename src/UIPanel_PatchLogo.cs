/*
 * Registers the patch logo panel with PanelRoot on Awake.
 */
using UnityEngine;

[UIPanelPrefab("Prefabs/UI/Patch/Panel_PatchLogo", "Anchor_Center")]

class UIPanel_PatchLogo : MonoBehaviour {
	private void Awake() {
		PanelRoot.Register(this);
	}
}
