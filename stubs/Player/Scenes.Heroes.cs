// The host's part: the hero screens' prefab parts that no field name tells.
using UnityEngine;

public static partial class Scenes
{
	static partial void HeroPrefabData(Component component, bool buttons, int depth)
	{
		// The crush result's material places: one for each kind it can give (four essences and karma).
		UIPanel_HeroCrush_Result_Popup crush = component as UIPanel_HeroCrush_Result_Popup;
		if (crush != null && crush.materialList.Count == 0)
			for (int i = 0; i < 5; ++i)
				crush.materialList.Add(Part(crush.gameObject, "Material" + i, typeof(UIItem_CrushMaterial_Result), buttons, depth).gameObject);
		// A material row's essence icons, one an element.
		UIItem_Material material = component as UIItem_Material;
		if (material != null)
			for (int i = 0; i < material.sprite_Essence.Length; ++i)
				if (material.sprite_Essence[i] == null)
					material.sprite_Essence[i] = Blank(material.gameObject, "sprite_Essence" + i);
	}
}
