/*
 * Yields progress factors for fixed-step interpolation loops, advancing time by
 * Time.fixedDeltaTime each step instead of measuring it, then ends on the curve's final value.
 * End-of-frame yields share one cached instruction, while FixedUpdate builds a new one on each
 * access.
 */
using System.Collections.Generic;
using UnityEngine;

public class FixedLoops
{
	private static YieldInstruction endOfFrame = new WaitForEndOfFrame();
	public static YieldInstruction EndOfFrame { get { return endOfFrame;}}

	public static YieldInstruction FixedUpdate { get { return new WaitForFixedUpdate();} }

	public static IEnumerable<float> LinearFactor(float Duration, float multiply = 1f)
	{
		// A zero duration yields nothing, which avoids dividing by zero.
		if (0f == Duration) yield break;

		// With Duration 0.1 and fixedDeltaTime 0.02 this yields about 0, 0.2, 0.4, 0.6, 0.8, then
		// the final 1; float accumulation may add one extra step.
		for (float time = 0f;time < Duration;time += Time.fixedDeltaTime)
		{
			yield return time * multiply / Duration;
		}

		yield return 1f;
	}

	public static IEnumerable<float> PowFactor(float Duration, float power, float multiply = 1f)
	{
		if (0f == Duration) yield break;

		for (float time = 0f;time < Duration;time += Time.fixedDeltaTime)
		{
			yield return Mathf.Pow(time * multiply / Duration,power);
		}

		yield return 1f;
	}

	public static IEnumerable<float> SqrtFactor(float Duration, float multiply = 1f)
	{
		if (0f == Duration) yield break;

		for (float time = 0f;time < Duration;time += Time.fixedDeltaTime)
		{
			yield return Mathf.Sqrt(time * multiply / Duration);
		}

		yield return 1f;
	}

	public static IEnumerable<float> SinFactor(float Duration, float multiply = 1f)
	{
		if (0f == Duration) yield break;

		// Scaling by pi/2 maps progress 0..1 onto 0..pi/2, so the sine rises from 0 toward 1.
		var mul = multiply * Mathf.PI * 0.5f;
		for (float time = 0f;time < Duration;time += Time.fixedDeltaTime)
		{
			yield return Mathf.Sin(time * mul / Duration);
		}

		yield return 1f;
	}

	public static IEnumerable<float> CosFactor(float Duration, float multiply = 1f)
	{
		if (0f == Duration) yield break;

		var mul = multiply * Mathf.PI * 0.5f;
		for (float time = 0f;time < Duration;time += Time.fixedDeltaTime)
		{
			yield return Mathf.Cos(time * mul / Duration);
		}

		yield return 0f;
	}


	public static IEnumerable<float> DoubleCurveFactor(float Duration, float multiply = 1f)
	{
		if (0f == Duration) yield break;

		// A new curve is made for each enumeration and fed the same pi/2-scaled angle as
		// SinFactor.
		DoubleCurveFactor curve = new DoubleCurveFactor();

		var mul = multiply * Mathf.PI * 0.5f;
		for (float time = 0f;time < Duration;time += Time.fixedDeltaTime)
		{
			yield return curve.GetValue(time * mul / Duration);
		}

		yield return 0f;
	}
}
