/*
 * Waits delay seconds, then walks fadeEffectList in order. For each entry it starts an iTween
 * alpha fade and waits that entry's duration, so each fade finishes before the next one begins.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class FadeDelay : MonoBehaviour {

	public float delay;

	[System.Serializable]
	public class FadeEffect
	{
		public float alpha;
		public float duration;
		public iTween.EaseType easeType = iTween.EaseType.easeInOutQuart;
	}

	public List<FadeEffect> fadeEffectList = new List<FadeEffect>();

	void Start ()
	{
		StartCoroutine( Coroutine_Fade() );
	}

	IEnumerator Coroutine_Fade()
	{
		yield return new WaitForSeconds( delay );

		foreach ( FadeEffect fadeEffect in fadeEffectList )
		{
			iTween.FadeTo(this.gameObject, iTween.Hash("time", fadeEffect.duration, "easetype", fadeEffect.easeType, "alpha", fadeEffect.alpha) );
			// Without this wait, every fade in the list would start in the same frame.
			yield return new WaitForSeconds( fadeEffect.duration );
		}
	}
}
