/*
 * Fades in a background sprite and a localized text label on two coroutines started together in
 * Start. Both first wait durationWaitAll, then each waits its own delay; the sprite fades linearly
 * to the alpha it had in the editor, while the text fades with Loops.SinFactor and slides from its
 * placed position plus textOffsetFrom back to that position.
 */
using UnityEngine;
using System.Collections;

public class UIControl_SequenceAlphaText : MonoBehaviour 
{
	[SerializeField]
	float durationWaitAll;
	[SerializeField]
	float durationWaitBack = 1.0f;
	[SerializeField]
	float durationShowBack = 0.3f;
	[SerializeField]
	float durationWaitText = 0.5f;
	[SerializeField]
	float durationShowText = 0.3f;

	[SerializeField]
	UISprite spriteBack;
	[SerializeField]
	UILabel labelText;

	[SerializeField]
	string textKey = string.Empty;
	[SerializeField]
	Vector3 textOffsetFrom = new Vector3(0, 0, 0);

	void Start()
	{
		labelText.text = LocaleString.Find(textKey);
		StartCoroutine(Coroutine_ShowBack());
		StartCoroutine(Coroutine_ShowText());
	}

	IEnumerator Coroutine_ShowBack()
	{
		if (spriteBack == null)
			yield break;

		// The target alpha is read before it is zeroed, so the inspector value becomes the end of
		// the fade.
		float alphaTo = spriteBack.alpha;
		float alphaFrom = 0;

		spriteBack.alpha = alphaFrom;

		yield return new WaitForSeconds(durationWaitAll);
		yield return new WaitForSeconds(durationWaitBack);
		foreach (float factor in Loops.LinearFactor(durationShowBack))
		{
			spriteBack.alpha = Mathf.Lerp(alphaFrom, alphaTo, factor);
			yield return new WaitForEndOfFrame();
		}
		// Assigned after the loop so the sprite ends exactly at its target, whatever the last
		// factor was.
		spriteBack.alpha = alphaTo;
	}

	IEnumerator Coroutine_ShowText()
	{
		if (labelText == null)
			yield break;
		
		float alphaTo = labelText.alpha;
		float alphaFrom = 0;
		
		Vector3 positionTo = labelText.transform.localPosition;
		// An offset of (0, -20, 0) starts the label 20 units lower and moves it up into place.
		Vector3 positionFrom = positionTo + textOffsetFrom;
		
		labelText.alpha = alphaFrom;
		
		yield return new WaitForSeconds(durationWaitAll);
		yield return new WaitForSeconds(durationWaitText);
		foreach (float factor in Loops.SinFactor(durationShowText))
		{
			labelText.transform.localPosition = Vector3.Lerp(positionFrom, positionTo, factor);
			labelText.alpha = Mathf.Lerp(alphaFrom, alphaTo, factor);
			yield return new WaitForEndOfFrame();
		}
		labelText.transform.localPosition = positionTo;
		labelText.alpha = alphaTo;
	}
}
