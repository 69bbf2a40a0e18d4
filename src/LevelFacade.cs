/*
 * Empties ResourceManager before loading a scene by name; Quit exits the application.
 */
using UnityEngine;

public class LevelFacade
{
	public static void LoadLevel(string i_stringSceneName)
	{
		ResourceManager.instance.Clear();

		Application.LoadLevel(i_stringSceneName);
	}

	public static void Quit()
	{
		Application.Quit();
	}
}
