/*
 * Registers the guild dungeon chains background panel with PanelRoot on Awake.
 */
using UnityEngine;

[UIPanelPrefab("Prefabs/UI/GuildDungeon/Panel_GuildDungeonBackChains", "Anchor_Center")]
class UIPanel_GuildDungeonBackChains : MonoBehaviour
{
	void Awake()
	{
		PanelRoot.Register<UIPanel_GuildDungeonBackChains>(this);
	}

}
