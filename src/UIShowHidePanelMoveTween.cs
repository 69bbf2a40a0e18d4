/*
 * Slides a panel between a show and a hide local position using its TweenPosition. Start places
 * the panel at whichever position showOnBegin picks. Show and Hide fire the base class callbacks,
 * set the easing, put the panel at the opposite end and tween toward the target over their own
 * duration. With keepSameZ on, both ends keep the current z, and BeginMove(false) makes Show and
 * Hide do nothing.
 */
using UnityEngine;

[RequireComponent(typeof(TweenPosition))]
public class UIShowHidePanelMoveTween : ShowHidePanel
{
	[SerializeField]
	private bool showOnBegin = false;
	[SerializeField]
	private bool doNotMove = false;
	[SerializeField]
	private UITweener.Method tweenMethodShow = UITweener.Method.EaseInOut;
	[SerializeField]
	private float durationShow = 0.3f;
	[SerializeField]
	private UnityEngine.Vector3 positionShow = new Vector3();
	[SerializeField]
	private UITweener.Method tweenMethodHide = UITweener.Method.EaseInOut;
	[SerializeField]
	private float durationHide = 0.3f;
	[SerializeField]
	private UnityEngine.Vector3 positionHide = new Vector3();
	[SerializeField]
	private bool keepSameZ = true;

	private TweenPosition tweenPosition;

	void Awake()
	{
		tweenPosition = gameObject.GetComponent<TweenPosition>();
		// Disabled so the tween does not run before Show or Hide starts it.
		tweenPosition.enabled = false;
	}

	// Use this for initialization
	void Start()
	{
		if (showOnBegin)
		{
			this.transform.localPosition = getShowPosition();
		}
		else
		{
			this.transform.localPosition = getHidePosition();
		}
	}

	public void BeginMove(bool beginMove)
	{
		doNotMove = !beginMove;
	}

	Vector3 getShowPosition()
	{
		// With keepSameZ off, the stored vector is used whole, including its z.
		if (!keepSameZ)
		{
			return positionShow;
		}

		return new Vector3(
			positionShow.x,
			positionShow.y,
			this.transform.localPosition.z);
	}

	Vector3 getHidePosition()
	{
		if (!keepSameZ)
		{
			return positionHide;
		}

		return new Vector3(
			positionHide.x,
			positionHide.y,
			this.transform.localPosition.z);
	}

	public override void Show()
	{
		if (doNotMove)
			return;

		if (null != onShowBegin)
		{
			onShowBegin();
		}

		tweenPosition.method = tweenMethodShow;
		// Setting the start at the hide position makes the slide cover the full distance even if
		// the panel was partway through a move.
		tweenPosition.position = getHidePosition();
		TweenPosition.Begin(gameObject, durationShow, getShowPosition());
	}

	public override void Hide()
	{
		if (doNotMove)
			return;

		if (null != onHideBegin)
		{
			onHideBegin();
		}
		tweenPosition.method = tweenMethodHide;
		// Mirrors Show, starting from the show position before tweening to the hide position.
		tweenPosition.position = getShowPosition();

		TweenPosition.Begin(gameObject, durationHide, getHidePosition());
	}
}
