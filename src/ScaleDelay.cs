/*
 * After delay seconds, applies each entry of scaleEffectList in order. Each entry tweens
 * localScale with iTween and waits out its duration before the next entry starts.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ScaleDelay : MonoBehaviour {

	public float delay;

	[System.Serializable]
	public class ScaleEffect
	{
		public Vector3 scale = Vector3.zero;
		public float duration;
		public iTween.EaseType easeType = iTween.EaseType.easeInOutQuart;
	}

	public List<ScaleEffect> scaleEffectList = new List<ScaleEffect>();

	void Start ()
	{
		StartCoroutine( Coroutine_Scale() );
	}

	IEnumerator Coroutine_Scale()
	{
		yield return new WaitForSeconds( delay );

		foreach ( ScaleEffect scaleEffect in scaleEffectList )
		{
			// A zero duration sets the scale at once with no wait, so the next entry starts in the
			// same frame.
			if ( scaleEffect.duration == 0 )
			{
				gameObject.transform.localScale = scaleEffect.scale;
			}
			else
			{
				iTween.ScaleTo(this.gameObject, iTween.Hash("time", scaleEffect.duration, "easetype", scaleEffect.easeType, "scale", scaleEffect.scale) );
				yield return new WaitForSeconds( scaleEffect.duration );
			}
		}
	}
}
