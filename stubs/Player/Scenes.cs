// The host's part: each scene of the game built in code, holding only the objects and scripts that
// the game's code of that scene looks up. Scenes not reached yet build nothing but their name.
using System;
using System.Reflection;
using UnityEngine;

public static class Scenes
{
	public static void Build(string name)
	{
		Console.WriteLine("[Player] scene " + name);
		switch (name)
		{
			case "Splash": Splash(); break;
		}
	}

	static void Splash()
	{
		GameObject panel = new GameObject("UIPanel_Splash");
		panel.AddComponent<UIPanel>();
		panel.AddComponent<AudioSource>();
		UIPanel_Splash splash = panel.AddComponent<UIPanel_Splash>();
		splash.calsaria_Splash = Child(panel, "calsaria_Splash", false);
		splash.dormenia_Splash = Child(panel, "dormenia_Splash", false);
		splash.dormenia_Splash_Dot = Child(panel, "dormenia_Splash_Dot", false);
	}

	/// <summary>A blank child object, as the scene file would hold it.</summary>
	public static GameObject Child(GameObject parent, string name, bool active)
	{
		GameObject child = new GameObject(name);
		child.transform.parent = parent.transform;
		child.SetActive(active);
		return child;
	}

	/// <summary>
	/// Points each serialized field (public or [SerializeField]) of a GameObject or Component type
	/// that is still empty at a blank placeholder object, as the scene would have set it.
	/// </summary>
	public static void Wire(Component component)
	{
		for (Type type = component.GetType(); type != null && type != typeof(MonoBehaviour); type = type.BaseType)
		{
			foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
			{
				if (!field.IsPublic && !field.IsDefined(typeof(SerializeField), true))
					continue;
				if (field.GetValue(component) as UnityEngine.Object != null)
					continue;
				if (field.FieldType == typeof(GameObject))
					field.SetValue(component, Child(component.gameObject, field.Name, true));
				else if (typeof(Component).IsAssignableFrom(field.FieldType) && !field.FieldType.IsAbstract)
					field.SetValue(component, Child(component.gameObject, field.Name, true).AddComponent(field.FieldType));
			}
		}
	}
}
