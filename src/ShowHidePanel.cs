using System.Collections;
using UnityEngine;

/// <summary>
/// How a panel appears and goes away. PanelRoot calls Show and Hide; the panel scripts hook the
/// begin/finished events. This base shows and hides without animation: the finished events come
/// one frame after the begin ones, and a hidden panel is destroyed. A Show during a pending hide
/// cancels the hide. Subclasses animate.
/// </summary>
public class ShowHidePanel : MonoBehaviour
{
	public delegate void onEventHandler();
	public delegate IEnumerator onCoroutineEventHandler();

	public onEventHandler onShowBegin;
	public onEventHandler onShowFinished;
	public onEventHandler onHideBegin;
	public onEventHandler onHideFinished;
	public onCoroutineEventHandler onCoroutineShowBegin;
	public onCoroutineEventHandler onCoroutineShowFinished;

	public virtual void Show()
	{
		gameObject.SetActive(true);
		StopAllCoroutines();
		StartCoroutine(Coroutine_Show());
	}

	public virtual void Hide()
	{
		StopAllCoroutines();
		if (gameObject.activeInHierarchy)
		{
			StartCoroutine(Coroutine_Hide());
			return;
		}
		if (onHideBegin != null)
			onHideBegin();
		if (onHideFinished != null)
			onHideFinished();
		Destroy(gameObject);
	}

	IEnumerator Coroutine_Show()
	{
		if (onCoroutineShowBegin != null)
			yield return StartCoroutine(onCoroutineShowBegin());
		if (onShowBegin != null)
			onShowBegin();

		yield return null;

		if (onShowFinished != null)
			onShowFinished();
		if (onCoroutineShowFinished != null)
			yield return StartCoroutine(onCoroutineShowFinished());
	}

	IEnumerator Coroutine_Hide()
	{
		if (onHideBegin != null)
			onHideBegin();

		yield return null;

		if (onHideFinished != null)
			onHideFinished();
		Destroy(gameObject);
	}
}
