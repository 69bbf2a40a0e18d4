using UnityEngine;

/// <summary>
/// Log lines meant for the editor only; on a device they are dropped.
/// </summary>
public static class DebugEditor
{
	public static void Log(object message)
	{
		if (Application.isEditor)
			Debug.Log(message);
	}
}
