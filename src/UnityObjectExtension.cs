using UnityEngine;

/// <summary>
/// Helpers on engine objects: whether one was destroyed (the reference lives on, but the engine
/// object is gone), and showing or hiding every renderer under an object.
/// </summary>
public static class UnityObjectExtension
{
	public static bool IsDestroyed(this Object i_object)
	{
		return i_object == null;
	}

	public static void InvisibleRecursivly(GameObject i_gameObject)
	{
		SetRenderersEnabled(i_gameObject, false);
	}

	public static void VisibleRecursivly(GameObject i_gameObject)
	{
		SetRenderersEnabled(i_gameObject, true);
	}

	private static void SetRenderersEnabled(GameObject i_gameObject, bool i_enabled)
	{
		if (i_gameObject == null)
			return;
		foreach (Renderer renderer in i_gameObject.GetComponentsInChildren<Renderer>(true))
			renderer.enabled = i_enabled;
	}
}
