// The host's part: the social screens' prefab values that no field name tells.
using UnityEngine;

public static partial class Scenes
{
	static partial void PrefabData(Component component)
	{
		// The guild founding screen's background marks are the cells of Prefab_GuildMarkIconBack.
		UIItem_GuildMark mark = component as UIItem_GuildMark;
		if (mark != null && mark.name.StartsWith("Prefab_GuildMarkIconBack"))
			mark.IsBackIcon = true;
	}
}
