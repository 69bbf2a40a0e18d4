/*
 * Yields the same progress curves as the fixed-step version but measures elapsed wall-clock time
 * with Time.realtimeSinceStartup. Progress therefore ignores time scale, and the number of steps
 * depends on how often the consumer advances.
 */
using System.Collections.Generic;
using UnityEngine;

public class RealTimeLoops
{
	private static YieldInstruction endOfFrame = new WaitForEndOfFrame();
	public static YieldInstruction EndOfFrame { get { return endOfFrame;}}

	public static YieldInstruction FixedUpdate { get { return new WaitForFixedUpdate();} }

	public static IEnumerable<float> LinearFactor(float Duration, float multiply = 1f)
	{
		if (0f == Duration) yield break;

		// The start time is read on the first MoveNext, not when the method is called, because
		// iterator bodies run lazily.
		var begin = Time.realtimeSinceStartup;
		float time = 0;
		while (time < Duration)
		{
			// The first value is always the zero-time value. Time is refreshed after each yield,
			// so with Duration 2 a consumer resuming 0.5 seconds later gets 0.25.
			yield return time * multiply / Duration;
			time = Time.realtimeSinceStartup - begin;
		}

		// Once elapsed time reaches Duration, one final 1 is yielded even if time overshot.
		yield return 1f;
	}

	public static IEnumerable<float> PowFactor(float Duration, float power, float multiply = 1f)
	{
		if (0f == Duration) yield break;

		var begin = Time.realtimeSinceStartup;
		float time = 0;
		while (time < Duration)
		{
			yield return Mathf.Pow(time * multiply / Duration,power);
			time = Time.realtimeSinceStartup - begin;
		}

		yield return 1f;
	}

	public static IEnumerable<float> SqrtFactor(float Duration, float multiply = 1f)
	{
		if (0f == Duration) yield break;

		var begin = Time.realtimeSinceStartup;
		float time = 0;
		while (time < Duration)
		{
			yield return Mathf.Sqrt(time * multiply / Duration);
			time = Time.realtimeSinceStartup - begin;
		}

		yield return 1f;
	}

	public static IEnumerable<float> SinFactor(float Duration, float multiply = 1f)
	{
		if (0f == Duration) yield break;

		var mul = multiply * Mathf.PI * 0.5f;
		var begin = Time.realtimeSinceStartup;
		float time = 0;
		while (time < Duration)
		{
			yield return Mathf.Sin(time * mul / Duration);
			time = Time.realtimeSinceStartup - begin;
		}

		yield return 1f;
	}

	public static IEnumerable<float> CosFactor(float Duration, float multiply = 1f)
	{
		if (0f == Duration) yield break;

		var mul = multiply * Mathf.PI * 0.5f;
		var begin = Time.realtimeSinceStartup;
		float time = 0;
		while (time < Duration)
		{
			yield return Mathf.Cos(time * mul / Duration);
			time = Time.realtimeSinceStartup - begin;
		}

		// Cosine ends at 0, its value at pi/2.
		yield return 0f;
	}


	public static IEnumerable<float> DoubleCurveFactor(float Duration, float multiply = 1f)
	{
		if (0f == Duration) yield break;

		DoubleCurveFactor curve = new DoubleCurveFactor();

		var mul = multiply * Mathf.PI * 0.5f;
		var begin = Time.realtimeSinceStartup;
		float time = 0;
		while (time < Duration)
		{
			yield return curve.GetValue(time * mul / Duration);
			time = Time.realtimeSinceStartup - begin;
		}

		// Ends on 0, like CosFactor.
		yield return 0f;
	}
}
