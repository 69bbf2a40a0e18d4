/*
 * Plays a bounce on this object's scale. Coroutine_Grow raises the scale past its resting value to
 * MaxScale over GrowSecond, then starts Coroutine_Shrink, which brings it back to rest over
 * ShrinkSecond. Timing uses Environment.TickCount milliseconds rather than Unity time, so
 * timeScale has no effect. ScaleX and ScaleY choose which axes take part; Z is never scaled.
 */
using UnityEngine;
using System.Collections;
using System;

[UIEffects]
public class UIEffectBounceIn : MonoBehaviour
{
	public bool ScaleX = true;
	public bool ScaleY = true;

	public float FirstScale = 0.7f;
	public float MaxScale = 1.1f;
	
	public float GrowSecond = 0.1f;
	public float ShrinkSecond = 0.05f;
	
	public bool SpringOnStart = true;
	
	int tickbegin;
	
	Vector3 scaleDefault;
	private static float firstScale = 0.7f;
	
	// Use this for initialization
	void Start ()
	{
		Show();
	}
	
	void Show()
	{
		// The resting scale is captured once here and reused by SpringUp, so calling SpringUp
		// before Start scales from a zero vector.
		scaleDefault = transform.localScale;
		if( SpringOnStart == true )
		{
			StartCoroutine( Coroutine_Grow());
		}
	}
	
	public void SpringUp()
	{
		// Stopping running coroutines first keeps an earlier grow or shrink from fighting the
		// restart.
		StopAllCoroutines();
		
		StartCoroutine( Coroutine_Grow());
	}
	
	/// <summary>
	/// When both flags are off, the scale is returned unchanged.
	/// </summary>
	Vector3 scaleFrom(Vector3 scaleFrom,float scaleFactor)
	{
		if( ScaleX == true && ScaleY == true )
		{
			return new Vector3(scaleFrom.x * scaleFactor,scaleFrom.y * scaleFactor,scaleFrom.z);
		}
		else if( ScaleX == true && ScaleY == false )
		{
			return new Vector3(scaleFrom.x * scaleFactor,scaleFrom.y,scaleFrom.z);
		}
		else if( ScaleX == false && ScaleY == true )
		{
			return new Vector3(scaleFrom.x, scaleFrom.y * scaleFactor,scaleFrom.z);
		}

		return scaleFrom;	        
	}
	
	IEnumerator Coroutine_Grow()
	{
		tickbegin = Environment.TickCount;
		transform.localScale = scaleFrom(scaleDefault,firstScale);
		float time = (Environment.TickCount - tickbegin) / 1000.0f;
		while(time < GrowSecond)
		{
			// Interpolates linearly from FirstScale to MaxScale. With the defaults, at 0.05 s
			// (halfway) the factor is 0.9.
			float scaleFactor = (time / GrowSecond) * (MaxScale - FirstScale) + FirstScale;
			
			transform.localScale = scaleFrom(scaleDefault,scaleFactor);

			yield return new WaitForEndOfFrame();
			
			time = (Environment.TickCount - tickbegin) / 1000.0f;
		}
		
		StartCoroutine( Coroutine_Shrink() );
	}
	
	IEnumerator Coroutine_Shrink()
	{
		tickbegin = Environment.TickCount;
		transform.localScale = scaleFrom(scaleDefault,firstScale);
		
		float time = (Environment.TickCount - tickbegin) / 1000.0f;
		while(time < ShrinkSecond)
		{
			// Falls linearly from MaxScale to 1. With the defaults, at 0.025 s the factor is 1.05.
			float scaleFactor = MaxScale - (time / ShrinkSecond ) * (MaxScale - 1.0f);
			transform.localScale = scaleFrom(scaleDefault,scaleFactor);
			
			yield return new WaitForEndOfFrame();
			
			time = (Environment.TickCount - tickbegin) / 1000.0f;
		}
		
		// Sets the exact resting scale, since the last loop step stops short of it.
		transform.localScale = scaleDefault;
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
