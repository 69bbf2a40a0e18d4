/*
 * Plays a typewriter-style intro: after durationWaitBegin the background sprite fades in to its
 * editor alpha, and after durationWaitText the label reveals textBody one character every
 * 1/textPerSeconds seconds. Start reads the text from textKey unless SetText ran first, which sets
 * the text itself and marks the key to be skipped.
 */
using UnityEngine;
using System.Collections;
using System.Text;

public class UIControl_SequenceText : MonoBehaviour 
{
	[SerializeField]
	float durationWaitBegin = 1.0f;
	[SerializeField]
	float durationShowBack = 0.3f;
	[SerializeField]
	float durationWaitText = 0.5f;
	[SerializeField]
	float textPerSeconds = 10;

	[SerializeField]
	UISprite spriteBack;
	[SerializeField]
	UILabel labelText;

	[SerializeField]
	string textKey = string.Empty;
	string textBody = string.Empty;
	bool ignoreTextKey = false;

	void Start()
	{
		if (!ignoreTextKey)
		{
			textBody = LocaleString.Find(textKey);
		}
		StartCoroutine(Coroutine_Sequence());
	}

	public void SetText(string textKey)
	{
		textBody = LocaleString.Find(textKey);
		ignoreTextKey = true;
	}

	string generatePartialText(string textOrigin, int showCount)
	{
		// Hidden characters become padding, so the hidden part still takes up room and newlines
		// stay in place: "ab cd" with showCount 2 gives "ab" plus three spaces, and a letter in
		// OtherLetter takes two spaces. '|' is dropped everywhere but still counts toward
		// showCount, so that step adds nothing visible.
		if (showCount <= 0) return string.Empty;
		if (textOrigin.Length <= showCount) return textOrigin.Replace("|", string.Empty);

		StringBuilder sb = new StringBuilder();
		sb.Append(textOrigin.Substring(0, showCount));

		for (int i = showCount; i < textOrigin.Length; ++i)
		{
			char c = textOrigin[i];
			System.Globalization.UnicodeCategory uc = System.Char.GetUnicodeCategory(c);

			if (c == '|') continue;

			if (c == ' ' || c == '\n')
			{
				sb.Append(c);
			}
			else if (uc == System.Globalization.UnicodeCategory.OtherLetter) // CJK?
			{
				sb.Append("  ");
			}
			else
			{
				sb.Append(" ");
			}
		}
		string result = sb.ToString();
		return result.Replace("|", string.Empty);
	}

	IEnumerator Coroutine_Sequence()
	{
		float alphaFrom = 0;
		float alphaTo = spriteBack.alpha;

		NGUITools.SetActive(spriteBack.gameObject, false);
		NGUITools.SetActive(labelText.gameObject, false);

		yield return new WaitForSeconds(durationWaitBegin);
		NGUITools.SetActive(spriteBack.gameObject, true);
		foreach (float factor in Loops.LinearFactor(durationShowBack))
		{
			spriteBack.alpha = Mathf.Lerp(alphaFrom, alphaTo, factor);
			yield return new WaitForEndOfFrame();
		}

		yield return new WaitForSeconds(durationWaitText);
		NGUITools.SetActive(labelText.gameObject, true);

		// At 10 per second each step waits 0.1 s; the loop runs Length + 1 times, from empty text
		// to the full text.
		float textDuration = 1.0f / textPerSeconds;
		for (int i = 0; i <= textBody.Length; ++i)
		{
			labelText.text = generatePartialText(textBody, i);
			yield return new WaitForSeconds(textDuration);
		}
	}
}
