// The host's part: the social screens' prefab values that no field name tells.
using System.Linq;
using System.Reflection;
using UnityEngine;

public static partial class Scenes
{
	static partial void PrefabData(Component component)
	{
		// The guild founding screen's background marks are the cells of Prefab_GuildMarkIconBack.
		UIItem_GuildMark mark = component as UIItem_GuildMark;
		if (mark != null && mark.name.StartsWith("Prefab_GuildMarkIconBack"))
			mark.IsBackIcon = true;

		ToggleArrays(component);
		// The guild screen's tabs (eTAB_INDEX order) each show one part.
		if (component is UIPanel_Guild_Info)
		{
			System.Type[] parts = { typeof(UIGuild_MyGuild_Renewal), typeof(UIGuild_Shop_Renewal), typeof(UIGuild_Search_Renewal), typeof(UIGuild_Member_Renewal), typeof(UIGuild_Manager_Renewal) };
			var funcs = new UIPanel_Guild_Info.GuildTabFunction[parts.Length];
			for (int i = 0; i < parts.Length; ++i)
			{
				funcs[i] = (UIPanel_Guild_Info.GuildTabFunction)Part(component.gameObject, parts[i].Name, parts[i], true, 0);
				ToggleArrays(funcs[i]);
				funcs[i].gameObject.SetActive(false);
			}
			typeof(UIPanel_Guild_Info).GetField("m_tab_funcs", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(component, funcs);
		}
	}

	/// <summary>A script's empty array of checkboxes holds its toggles (Check_X, Tab_X, Radio_X of its OnCheck_/OnTab_/OnRadio_ handlers) in the handlers' order.</summary>
	static void ToggleArrays(Component component)
	{
		BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		UICheckbox[] toggles = component.GetType().GetMethods(flags)
			.Where(m => (m.Name.StartsWith("OnCheck_") || m.Name.StartsWith("OnTab_") || m.Name.StartsWith("OnRadio_")) && m.GetParameters().Length == 1 && m.GetParameters()[0].ParameterType == typeof(bool))
			.Select(m => component.transform.Find(m.Name.Substring(2, m.Name.IndexOf('_') - 2) + "/" + m.Name.Substring(2)))
			.Where(t => t != null).Select(t => t.GetComponent<UICheckbox>()).ToArray();
		if (toggles.Length == 0) return;
		foreach (FieldInfo field in component.GetType().GetFields(flags))
			if (field.FieldType == typeof(UICheckbox[]) && (field.GetValue(component) == null || ((UICheckbox[])field.GetValue(component)).Length == 0))
				field.SetValue(component, toggles);
	}
}
