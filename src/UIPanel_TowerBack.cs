/*
 * Registers the tower background panel with PanelRoot on Awake.
 */
using UnityEngine;

[UIPanelPrefab("Prefabs/UI/Tower/Panel_TowerBack", "Anchor_Center")]
class UIPanel_TowerBack : MonoBehaviour {

    void Awake()
    {
        PanelRoot.Register<UIPanel_TowerBack>(this);
    }
}
