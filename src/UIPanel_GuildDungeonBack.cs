/*
 * Registers the guild dungeon background panel with PanelRoot on Awake.
 */
using UnityEngine;

[UIPanelPrefab("Prefabs/UI/GuildDungeon/Panel_GuildDungeonBack", "Anchor_Center")]
class UIPanel_GuildDungeonBack : MonoBehaviour
{
	void Awake()
	{
		PanelRoot.Register<UIPanel_GuildDungeonBack>(this);
	}
}
