/*
 * Animates a cooldown indicator. When enabled, it plays a chain of scale tweens. Once coolTime is
 * set to startFadeEffectCoolTime or less, it pulses the background sprite's alpha, and it stops
 * when a larger value is set.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UICoolTimeSprite : MonoBehaviour
{
	public delegate void OnClickEvent(UICoolTimeSprite_SkillEffect i_spriteSkillEffect);

	public UISprite backgroundSprite;

	public List<ScaleEffect> scaleEffectList = new List<ScaleEffect>();

	public float startFadeEffectCoolTime = 5.0f;
	public float fadeEffectDuration = 0.5f;

	float m_fCoolTime;
	public float coolTime
	{
		set
		{
			m_fCoolTime = value;

			if(m_fCoolTime <= startFadeEffectCoolTime)
			{
				// The flag keeps repeated setter calls from starting a second fade loop. The
				// coroutine sets it, and the else branch and OnEnable clear it.
				if(m_isDoingFadeEffect == false)
				{
					StartCoroutine("Coroutine_FadeEffect");
				}
			}
			else
			{
				// Stopping by name matches the string-based start above, so it ends the running
				// fade.
				StopCoroutine("Coroutine_FadeEffect");
				m_isDoingFadeEffect = false;
				backgroundSprite.alpha = 1.0f;
			}
		}
	}

	bool m_isDoingFadeEffect;

	void OnEnable()
	{
		m_isDoingFadeEffect = false;
		backgroundSprite.alpha = 1.0f;
		transform.localScale = new Vector3(1f, 1f, 1f);

		StartCoroutine(Coroutine_ScaleEffect());
	}

	void OnDisable()
	{
		// This also ends any fade, but m_isDoingFadeEffect stays true until OnEnable resets it.
		StopAllCoroutines();
	}

	IEnumerator Coroutine_ScaleEffect()
	{
		foreach(var scaleEffect in scaleEffectList)
		{
			var tweenScale = TweenScale.Begin(
				gameObject, 
				scaleEffect.duration, 
				scaleEffect.scale);
			tweenScale.method = UITweener.Method.EaseInOut;

			// The wait lets each tween finish before the next one begins, so entries play in list
			// order.
			yield return new WaitForSeconds(scaleEffect.duration);
		}
	}

	IEnumerator Coroutine_FadeEffect()
	{
		m_isDoingFadeEffect = true;

		while(true)
		{
			// Each pass fades out over fadeEffectDuration and then back in, and this repeats until
			// the coroutine is stopped.
			foreach(var factor in Loops.LinearFactor(fadeEffectDuration, 1.0f))
			{
				backgroundSprite.alpha = 1.0f - factor;
				yield return new WaitForEndOfFrame();
			}

			foreach(var factor in Loops.LinearFactor(fadeEffectDuration, 1.0f))
			{
				backgroundSprite.alpha = factor;
				yield return new WaitForEndOfFrame();
			}
		}		
	}

	[System.Serializable]
	public class ScaleEffect
	{
		public float duration;
		public Vector3 scale = Vector3.zero;
	}
}
