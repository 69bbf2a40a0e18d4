using UnityEngine;

/// <summary>
/// Tells which screen shape the game runs on, so 4:3 screens can get their own camera distance
/// and chat layout. The nearest of the listed ratios wins: 1024x768 is 4:3, 1280x800 16:10.
/// </summary>
public static class ResolutionChaker
{
	public enum eRatio
	{
		width_16_height_9,
		width_16_height_10,
		width_3_height_2,
		width_4_height_3,
	}

	static readonly float[] s_ratios = { 16f / 9f, 16f / 10f, 3f / 2f, 4f / 3f };

	public static eRatio GetCurrentResolution()
	{
		// Portrait sizes are measured as landscape.
		float ratio = (float)Mathf.Max(Screen.width, Screen.height) / Mathf.Max(1, Mathf.Min(Screen.width, Screen.height));
		int nearest = 0;
		for (int i = 1; i < s_ratios.Length; ++i)
		{
			if (Mathf.Abs(s_ratios[i] - ratio) < Mathf.Abs(s_ratios[nearest] - ratio))
				nearest = i;
		}
		return (eRatio)nearest;
	}
}
