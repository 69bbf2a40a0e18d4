/*
 * Unclamped linear interpolation computed as from*(1-t)+to*t, so a t outside 0..1 extrapolates:
 * from 0, to 10, t 1.5 gives 15.
 */
using UnityEngine;

public static class MathTA
{
	public static Vector3 LerpEx(Vector3 from, Vector3 to, float t)
	{
		return from * (1f - t) + to * t;
	}

	public static Vector2 LerpEx(Vector2 from, Vector2 to, float t)
	{
		return from * (1f - t) + to * t;
	}

	public static float LerpEx(float from, float to, float t)
	{
		return from * (1f - t) + to * t;
	}

	public static Color LerpEx(Color from, Color to, float t)
	{
		return from * (1f - t) + to * t;
	}
}
