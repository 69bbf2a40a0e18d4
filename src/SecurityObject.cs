using UnityEngine;

/// <summary>
/// One persistent "SecurityObject" kept alive across scenes; the scene states call CheckAlive every
/// frame and it is made again when it is gone.
/// </summary>
public class SecurityObject : MonoBehaviour
{
	private static SecurityObject instance = null;

	public static void CheckAlive()
	{
		if (instance != null)
			return;

		GameObject securityObject = new GameObject("SecurityObject");
		DontDestroyOnLoad(securityObject);
		instance = securityObject.AddComponent<SecurityObject>();
	}
}
