// The host's part: each scene of the game built in code, holding only the objects and scripts that
// the game's code of that scene looks up. Scenes not reached yet build nothing but their name.
using System;
using System.Collections.Generic;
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
	/// Fills a script as its scene or prefab would have: each serialized field (public or
	/// [SerializeField]) of a GameObject or Component type that is still empty points at a blank
	/// child named after the field; empty strings, arrays and lists are empty rather than null, as
	/// Unity's serializer leaves them; and each OnClick_X handler gets a button child "X" whose
	/// UIButtonMessage calls it, as the prefab's buttons do.
	/// </summary>
	public static void Wire(Component component)
	{
		if (!(component is MonoBehaviour) || component.GetType().Assembly != typeof(UIPanel_Splash).Assembly)
			return;
		GameObject owner = component.gameObject;
		for (Type type = component.GetType(); type != null && type != typeof(MonoBehaviour); type = type.BaseType)
		{
			foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
			{
				if (field.IsInitOnly || (!field.IsPublic && !field.IsDefined(typeof(SerializeField), true)) || field.IsDefined(typeof(NonSerializedAttribute), true))
					continue;
				object value = field.GetValue(component);
				Type fieldType = field.FieldType;
				if (value is UnityEngine.Object ? (UnityEngine.Object)value != null : value != null)
					continue;
				if (fieldType == typeof(GameObject))
					field.SetValue(component, Child(owner, field.Name, true));
				else if (typeof(Component).IsAssignableFrom(fieldType) && !fieldType.IsAbstract)
					field.SetValue(component, Child(owner, field.Name, true).AddComponent(fieldType));
				else if (fieldType == typeof(string))
					field.SetValue(component, string.Empty);
				else if (fieldType.IsArray)
					field.SetValue(component, Array.CreateInstance(fieldType.GetElementType(), 0));
				else if (fieldType.IsGenericType && fieldType.GetGenericTypeDefinition() == typeof(List<>))
					field.SetValue(component, Activator.CreateInstance(fieldType));
			}
			foreach (MethodInfo method in type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
			{
				if (!method.Name.StartsWith("OnClick_") || method.GetParameters().Length > 1)
					continue;
				string name = method.Name.Substring("OnClick_".Length);
				if (owner.transform.Find(name) != null)
					continue;
				GameObject button = Child(owner, name, true);
				button.AddComponent<BoxCollider>();
				UIButtonMessage message = button.AddComponent<UIButtonMessage>();
				message.target = owner;
				message.functionName = method.Name;
			}
		}
	}
}
