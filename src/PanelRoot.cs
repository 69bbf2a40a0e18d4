using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The UI root of a scene and the registry of its panels, one panel a type. A panel registers
/// itself in Awake and leaves the registry when it is destroyed. Get and Show return the registered
/// panel or create it from the [UIPanelPrefab] prefab under the named anchor (a child of the root,
/// made when the scene has none); Contains and Hide only look. A panel without a ShowHidePanel is shown and hidden by
/// (de)activating its object.
/// </summary>
public class PanelRoot : MonoBehaviour
{
	public enum UIState
	{
		None,
	}

	private static PanelRoot instance = null;
	private static Dictionary<Type, MonoBehaviour> panels = new Dictionary<Type, MonoBehaviour>();
	private static UIState state = UIState.None;

	void Awake()
	{
		instance = this;
	}

	void OnDestroy()
	{
		if (instance == this)
			instance = null;
	}

	/// <summary>
	/// True once the scene's UI root is up.
	/// </summary>
	public static bool Available()
	{
		return instance != null;
	}

	/// <summary>
	/// Keys the panel under panelType, or T when none is given.
	/// </summary>
	public static void Register<T>(T panel, Type panelType = null) where T : MonoBehaviour
	{
		if (panelType == null)
			panelType = typeof(T);

		panels[panelType] = panel;
		panel.gameObject.AddComponent<PanelAutoUnRegister>().SetPanelType(panelType);
	}

	/// <summary>
	/// Called as a panel's object is destroyed; an entry already taken by a newer live panel stays.
	/// </summary>
	public static void Unregister(Type panelType)
	{
		MonoBehaviour panel;
		if (panelType != null && panels.TryGetValue(panelType, out panel) && panel == null)
			panels.Remove(panelType);
	}

	public static T Get<T>() where T : MonoBehaviour
	{
		T panel = find<T>();
		return panel != null ? panel : create<T>();
	}

	public static bool Contains<T>() where T : MonoBehaviour
	{
		return find<T>() != null;
	}

	public static T Show<T>(ShowHidePanel.onEventHandler onShowFinished = null) where T : MonoBehaviour
	{
		T panel = Get<T>();
		if (panel == null)
			return null;

		ShowHidePanel showHide = panel.GetComponent<ShowHidePanel>();
		if (showHide == null)
		{
			panel.gameObject.SetActive(true);
			if (onShowFinished != null)
				onShowFinished();
			return panel;
		}

		if (onShowFinished != null)
			showHide.onShowFinished += onShowFinished;
		showHide.Show();
		return panel;
	}

	public static void Hide<T>(ShowHidePanel.onEventHandler onHideBegin = null, ShowHidePanel.onEventHandler onHideFinished = null) where T : MonoBehaviour
	{
		hide(find<T>(), onHideBegin, onHideFinished);
	}

	public static void Hide(MonoBehaviour panel)
	{
		hide(panel, null, null);
	}

	public static void Hide(Type panelType)
	{
		MonoBehaviour panel;
		if (panelType != null && panels.TryGetValue(panelType, out panel))
			hide(panel, null, null);
	}

	public static void SetState(UIState newState)
	{
		state = newState;
	}

	/// <summary>
	/// A panel without a ShowHidePanel (one standing in the scene) is only deactivated.
	/// </summary>
	private static void hide(MonoBehaviour panel, ShowHidePanel.onEventHandler onHideBegin, ShowHidePanel.onEventHandler onHideFinished)
	{
		if (panel == null)
			return;

		ShowHidePanel showHide = panel.GetComponent<ShowHidePanel>();
		if (showHide == null)
		{
			if (onHideBegin != null)
				onHideBegin();
			panel.gameObject.SetActive(false);
			if (onHideFinished != null)
				onHideFinished();
			return;
		}

		if (onHideBegin != null)
			showHide.onHideBegin = onHideBegin;
		if (onHideFinished != null)
			showHide.onHideFinished = onHideFinished;
		showHide.Hide();
	}

	private static T create<T>() where T : MonoBehaviour
	{
		UIPanelPrefab prefab = (UIPanelPrefab)Attribute.GetCustomAttribute(typeof(T), typeof(UIPanelPrefab));
		if (prefab == null)
		{
			Debug.LogError("PanelRoot: no panel and no [UIPanelPrefab] for " + typeof(T).Name);
			return null;
		}

		GameObject panelObject = ResourceManager.instance.CreateObject<GameObject>(prefab.PrefabPath, anchor(prefab.AnchorName), Vector3.zero);
		if (panelObject == null)
		{
			Debug.LogError("PanelRoot: cannot load " + prefab.PrefabPath);
			return null;
		}

		T panel = panelObject.GetComponent<T>();
		if (panel == null)
		{
			Debug.LogError("PanelRoot: " + prefab.PrefabPath + " has no " + typeof(T).Name);
			return null;
		}
		if (find<T>() != panel)
			Register(panel);
		return panel;
	}

	private static T find<T>() where T : MonoBehaviour
	{
		MonoBehaviour panel;
		if (panels.TryGetValue(typeof(T), out panel) && panel != null)
			return (T)panel;
		return null;
	}

	private static Transform anchor(string anchorName)
	{
		GameObject anchorObject = GameObject.Find(anchorName);
		if (anchorObject != null)
			return anchorObject.transform;

		if (instance == null)
			new GameObject("UI Root").AddComponent<PanelRoot>();

		anchorObject = new GameObject(anchorName);
		anchorObject.transform.parent = instance.transform;
		return anchorObject.transform;
	}
}

namespace nGUI
{
	// PanelRoot's Show and Get, as the mail info names them
	public static class PanelRoot
	{
		public static T Show<T>(ShowHidePanel.onEventHandler onShowFinished = null) where T : MonoBehaviour { return global::PanelRoot.Show<T>(onShowFinished); }
		public static T Get<T>() where T : MonoBehaviour { return global::PanelRoot.Get<T>(); }
	}
}
