/*
 * Shows ChattingManager's latest message on a label given through SetLabel. Every activeTime
 * seconds, if ShowText(true) is in effect and a label is set, the message appears at full alpha
 * for noticeShowDuration seconds, then fades out over noticeHideDuration.
 */
using System.Collections;
using UnityEngine;

public class UIChatting : MonoBehaviour
{
	private UILabel labelChatNoticeLine;

	private bool showText;

	private float delaTime;

	[SerializeField]
	private float noticeShowDuration = 2f;

	[SerializeField]
	private float noticeHideDuration = 1f;

	private float activeTime = 2f;

	private void Awake()
	{
		// Only the first instance registers with RootScript.
		if (!RootScript.ContainsKey<UIChatting>())
		{
			RootScript.Register(this);
		}
	}

	private void Start()
	{
		if (labelChatNoticeLine != null)
		{
			labelChatNoticeLine.text = string.Empty;
		}
	}

	public void SetLabel(UILabel labelChatNotice)
	{
		// The old label is cleared before it is replaced, so it does not keep stale text.
		if (labelChatNoticeLine != null)
		{
			labelChatNoticeLine.text = string.Empty;
		}
		labelChatNoticeLine = labelChatNotice;
	}

	public void ShowText(bool show)
	{
		showText = show;
	}

	private void Update()
	{
		delaTime += Time.deltaTime;
		// The timer resets every activeTime seconds even while showing is off.
		if (!(delaTime < activeTime))
		{
			delaTime = 0f;
			if (showText && !(labelChatNoticeLine == null))
			{
				// Stopping any earlier fade makes each new message start again at full alpha.
				StopAllCoroutines();
				StartCoroutine(Coroutine_ShowMessage(ChattingManager.instance.LastMessage));
			}
		}
	}

	private IEnumerator Coroutine_ShowMessage(string text)
	{
		labelChatNoticeLine.text = text;
		labelChatNoticeLine.alpha = 1f;
		yield return new WaitForSeconds(noticeShowDuration);
		foreach (float factor in RealTimeLoops.LinearFactor(noticeHideDuration, 1f))
		{
			// The fade ends early if the label has been destroyed; if SetLabel swapped labels, the
			// fade continues on the new one.
			if (null == labelChatNoticeLine)
			{
				break;
			}
			labelChatNoticeLine.alpha = 1f - factor;
			yield return new WaitForEndOfFrame();
		}
	}
}
