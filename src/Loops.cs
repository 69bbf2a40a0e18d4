/*
 * Supplies shared yield instructions and per-frame progress sequences for coroutines. Each factor
 * method yields one value per step of Time.deltaTime until elapsed time reaches Duration, then
 * yields a final end value. Time advances by whatever Time.deltaTime is when the next item is
 * requested, so callers should yield a frame between items.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Loops {
	/// <summary>
	/// One cached WaitForEndOfFrame is handed to every caller, whereas FixedUpdate builds a new
	/// WaitForFixedUpdate on each access.
	/// </summary>
	private static YieldInstruction endOfFrame = new WaitForEndOfFrame();
	public static YieldInstruction EndOfFrame { get { return endOfFrame; } }
	public static YieldInstruction FixedUpdate { get { return new WaitForFixedUpdate(); } }
	
	public static IEnumerable<float> LinearFactor(float Duration,float multiply = 1.0f) {
		// A zero Duration yields nothing, not even the final value, which also avoids dividing by
		// zero.
		if(Duration == 0)
			yield break;
		for(var time = 0f; time < Duration; time+=Time.deltaTime) {
			yield return time * multiply / Duration;
		}
		// The trailing 1 makes the last value exact when the loop stops short. For example,
		// Duration 1 with deltaTime 0.3 yields 0, 0.3, 0.6, 0.9, then 1.
		yield return 1f;
	}
	public static IEnumerable<float> PowFactor(float Duration,float power,float multiply = 1.0f) {
		if(Duration == 0)
			yield break;
		for(var time = 0f; time < Duration; time+=Time.deltaTime) {
			yield return Mathf.Pow(time * multiply / Duration,power);
		}
		yield return 1f;
	}
	public static IEnumerable<float> SqrtFactor(float Duration,float multiply = 1.0f) {
		if(Duration == 0)
			yield break;
		for(var time = 0f; time < Duration; time+=Time.deltaTime) {
			yield return Mathf.Sqrt(time * multiply / Duration);
		}
		yield return 1f;
	}
	public static IEnumerable<float> SinFactor(float Duration,float multiply = 1.0f) {
		if(Duration == 0)
			yield break;
		// The sine argument runs from 0 to multiply times pi/2, so with multiply 1 the value rises
		// from 0 toward 1.
		float mul = multiply * Mathf.PI * 0.5f;
		for(var time = 0f; time < Duration; time+=Time.deltaTime) {
			yield return Mathf.Sin(time * mul / Duration);
		}
		yield return 1f;
	}
	public static IEnumerable<float> CosFactor(float Duration,float multiply = 1.0f) {
		if(Duration == 0)
			yield break;
		float mul = multiply * Mathf.PI * 0.5f;
		for(var time = 0f; time < Duration; time+=Time.deltaTime) {
			yield return Mathf.Cos(time * mul / Duration);
		}
		// Ends on 0 rather than 1 because the cosine falls from 1 toward 0 over the same range.
		yield return 0f;
	}
}
