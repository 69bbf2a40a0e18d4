/*
 * Registers the tower background chains panel with PanelRoot on Awake.
 */
using UnityEngine;

[UIPanelPrefab("Prefabs/UI/Tower/Panel_TowerBackChains", "Anchor_Center")]
class UIPanel_TowerBackChains : MonoBehaviour {

    void Awake()
    {
        PanelRoot.Register<UIPanel_TowerBackChains>(this);
    }
}
