/*
 * Animates an NGUI panel and every UIPanel beneath it in and out, blending their alpha and the
 * target's local position along a curve while touches are blocked. Show and Hide check their
 * guards, release any touch locks this component still holds, stop the running coroutine and start
 * Coroutine_Show or Coroutine_Hide. Each coroutine takes the lock, runs the begin callback, steps
 * the blend once per frame, snaps to the end values and runs the finish callback. Start places the
 * panel at the show or hide end state unless Show or Hide ran first. Hide ends by removing the
 * background cover and applying the afterHide action.
 */
using System.Collections;
using UnityEngine;


/// <summary>
/// Show/Hide시에 X축 이동, 지연,
/// </summary>
internal class UIShowHidePanelAlphaMove : ShowHidePanel
{
	public void SetTargetPanel(UIPanel target)
	{
		// Clearing panels makes initPanelReference collect the child panels of the new target
		// instead of the old one.
		this.targetPanel = target;
		panels = null;
		initPanelReference();
	}

	enum ShowState
	{
		Initial,
		Showing,
		Hiding,
	}

	#region General Properties

	/// <summary>
	/// When true, Show is ignored while an animation is running, but Hide still interrupts a
	/// running show.
	/// </summary>
	[UnityEngine.SerializeField]
	bool doNotCancelShowHide = true;

	[UnityEngine.SerializeField]
	UIPanel targetPanel;

	[UnityEngine.SerializeField]
	UnityEngine.Vector3 defaultScale = new Vector3(1.0f, 1.0f, 1.0f);

	[UnityEngine.SerializeField]
	bool useDefaultScale;

	[UnityEngine.SerializeField]
	int soundChannel = 2;

	/// <summary>
	/// Added to this object's local z when the background cover is placed, so z 0 gives the cover z
	/// 5.
	/// </summary>
	[UnityEngine.SerializeField]
	float relativeBackCoverZ = 5.0f;

	[UnityEngine.SerializeField]
	bool showOnBegin;

	[UnityEngine.SerializeField]
	bool doNotMove;

	[UnityEngine.SerializeField]
	bool ignoreTimeScale = true;

	#endregion

	#region Backgroud Cover Properties

	[UnityEngine.SerializeField]
	UnityEngine.GameObject prefabBackCover;

	#endregion

	#region ShowSetting Properties

	[UnityEngine.SerializeField]
	string soundShow = string.Empty;

	[UnityEngine.SerializeField]
	float durationShow = 0.3f;

	[UnityEngine.SerializeField]
	float alphaShowBegin = 0.0f;

	[UnityEngine.SerializeField]
	float alphaShowEnd = 1.0f;

	[UnityEngine.SerializeField]
	UnityEngine.Vector3 positionShowBegin = new Vector3();

	[UnityEngine.SerializeField]
	UnityEngine.Vector3 positionShowEnd = new Vector3();

	[UnityEngine.SerializeField]
	UnityEngine.AnimationCurve curveShow = new AnimationCurve(new Keyframe(0f, 0f, 0f, 1f), new Keyframe(1, 1, 1, 0));

	#endregion

	#region HideSettingProperties

	[UnityEngine.SerializeField]
	string soundHide = string.Empty;

	[UnityEngine.SerializeField]
	float durationHide = 0.3f;

	[UnityEngine.SerializeField]
	float alphaHideBegin = 1.0f;

	[UnityEngine.SerializeField]
	float alphaHideEnd = 0.0f;

	[UnityEngine.SerializeField]
	UnityEngine.Vector3 positionHideBegin = new Vector3();

	[UnityEngine.SerializeField]
	UnityEngine.Vector3 positionHideEnd = new Vector3();

	[UnityEngine.SerializeField]
	UnityEngine.AnimationCurve curveHide = new AnimationCurve(new Keyframe(1, 1, 1, 0), new Keyframe(0f, 0f, 0f, 1f));

	/// <summary>
	/// Defaults to Destroy, so unless this is changed the target panel's GameObject is destroyed
	/// after every hide.
	/// </summary>
	[UnityEngine.SerializeField]
	HideAction afterHide = HideAction.Destroy;

	public enum HideAction
	{
		Nothing,
		DisableObject,
		Destroy,
	}

	#endregion

	#region MoveProperties

	[UnityEngine.SerializeField]
	bool keepPanelZ = true;	//~ show, hide일 때 항상, Z위치를 유지한다.

	#endregion

	#region MonoBehaviour interface

	void Awake()
	{
		initPanelReference();

		if(useDefaultScale)
			transform.localScale = defaultScale;
	}

	void OnDestroy()
	{
		// Releases every touch lock this component took and has not yet returned, so destroying it
		// mid-animation does not leave touches blocked.
		for(int i=0; i<thisTouchLock; i++)
			UITouchBlocker.ForcedUnlock();
		thisTouchLock = 0;
	}

	#endregion

	#region Local function

	/// <summary>
	/// Falls back to a UIPanel on this object, and returns false with an error log if there is
	/// none. Child panels, inactive ones included, are collected once until panels is cleared.
	/// </summary>
	bool initPanelReference()
	{
		if(targetPanel == null)
		{
			targetPanel = GetComponent<UIPanel>();
			if(targetPanel == null)
			{
				UnityEngine.Debug.LogError("CANNOT FIND TARGET PANEL for " + gameObject.name);
				return false;
			}
		}

        if (panels == null)
        {
            panels = targetPanel.GetComponentsInChildren<UIPanel>(true);
        }
		return true;
	}

	Vector3 getSafePanelPosition(Vector3 position)
	{
		// With keepPanelZ, only x and y come from the configured position: (10, 20, -5) with the
		// panel at z 3 becomes (10, 20, 3).
		if(keepPanelZ == false)
			return position;

		return new Vector3(position.x, position.y, targetPanel.transform.localPosition.z);
	}

	#endregion

	void Start()
	{
		// Show and Hide set this flag, so a call made before Start is not overwritten by the
		// initial placement.
		if(this.skipStart)
			return;
		
		if(showOnBegin)
		{
			targetPanel.transform.localPosition = getSafePanelPosition(this.positionShowEnd);

			foreach (UIPanel panel in panels)
			{
				panel.alpha = this.alphaShowEnd;
			}

			this.showState = ShowState.Showing;
		}
		else
		{
			targetPanel.transform.localPosition = getSafePanelPosition(this.positionHideEnd);

			foreach (UIPanel panel in panels)
			{
				panel.alpha = this.alphaHideEnd;
			}

			this.showState = ShowState.Hiding;
		}
	}

	void Update()
	{
		// Marks that Update has run at least once; Coroutine_Show waits for this before its first
		// step.
		updateBegin = true;
	}

	public void BeginMove(bool beginMove)
	{
		// BeginMove(false) turns Show and Hide into no-ops until BeginMove(true) is called.
		doNotMove = !beginMove;
	}

	public void Show(onEventHandler onShowBegin, onEventHandler onShowFinished)
	{
		this.onShowBegin				= onShowBegin;
		this.onShowFinished				= onShowFinished;
		Show();
	}

	public override void Show()
	{
		if(doNotMove)
			return;

		if (showState == ShowState.Showing)
			return;

		if (doNotCancelShowHide && working)
			return;

		if (initPanelReference() == false)
			return;

		skipStart = true;

		if(targetPanel.gameObject.activeSelf == false)
			targetPanel.gameObject.SetActive(true);

		// A stopped coroutine never reaches its own unlock, so the locks it took are returned here
		// before StopAllCoroutines.
		for(int i=0; i<thisTouchLock; i++)
			UITouchBlocker.ForcedUnlock();
		thisTouchLock = 0;

		StopAllCoroutines();
		StartCoroutine(Coroutine_Show());
	}

	IEnumerator Coroutine_Show()
	{
		UITouchBlocker.ForcedtLock();
		thisTouchLock++;

		if (onShowBegin != null)
			onShowBegin();

		// Any cover left from a previous show is destroyed before a new one is made.
		if (backgroundObject != null)
		{
			NGUITools.Destroy(backgroundObject);
		}

		if (prefabBackCover != null)
		{
			// The cover is added under the target panel's parent, as its sibling.
			backgroundObject = NGUITools.AddChild(targetPanel.transform.parent.gameObject, prefabBackCover);
			var localPosition = transform.localPosition;
			localPosition.z += relativeBackCoverZ;
			backgroundObject.transform.localPosition = localPosition;
		}

		working = true;
		showState = ShowState.Showing;

		var positionFrom = getSafePanelPosition(this.positionShowBegin);
		var positionTo = getSafePanelPosition(this.positionShowEnd);
		if(durationShow > 0)
		{
            foreach (UIPanel panel in panels)
			{
				// The start alpha is held at 0.0015 or above, so a begin alpha of 0 starts the
				// panels at 0.0015.
				panel.alpha = Mathf.Max(0.0015f, this.alphaShowBegin);
			}

			targetPanel.transform.localPosition = positionFrom;

			// wait until CommonUIResource disable
			while(updateBegin == false)
				yield return new WaitForEndOfFrame();
		}

		if (string.IsNullOrEmpty(this.soundShow) == false)
			AudioManager.instance.PlayOneShot(this.soundChannel, this.soundShow, true);

		yield return new WaitForEndOfFrame();

		// In real-time mode the loop only paces the frames, and the blend uses elapsed unscaled
		// time. For example, 0.15 s into a 0.3 s show evaluates the curve at 0.5.
		var beginTime = Time.realtimeSinceStartup;
		foreach(var factor in ignoreTimeScale? RealTimeLoops.LinearFactor(this.durationShow) : Loops.LinearFactor(this.durationShow))
		{
			if(ignoreTimeScale == true)
			{
				var time = Time.realtimeSinceStartup - beginTime;
				var realTimeFactor = time / this.durationShow;
				var curveFactor = this.curveShow.Evaluate(realTimeFactor);

                foreach (UIPanel panel in panels)
					panel.alpha = Mathf.Lerp(this.alphaShowBegin, this.alphaShowEnd, curveFactor);

				targetPanel.transform.localPosition = MathTA.LerpEx(positionFrom, positionTo, curveFactor);
			}
			else
			{
				var curveFactor = this.curveShow.Evaluate(factor);

                foreach (UIPanel panel in panels)
					panel.alpha = Mathf.Lerp(this.alphaShowBegin, this.alphaShowEnd, curveFactor);

				targetPanel.transform.localPosition = MathTA.LerpEx(positionFrom, positionTo, curveFactor);
			}

			yield return new WaitForEndOfFrame();
		}

        // Snaps to the exact end values, since the last step's factor may fall short of or go past
        // 1.
        foreach (UIPanel panel in panels)
			panel.alpha = this.alphaShowEnd;

		targetPanel.transform.localPosition = positionTo;

		if (onShowFinished != null)
			onShowFinished();

		UITouchBlocker.ForcedUnlock();
		thisTouchLock--;

		working = false;
	}


	public void Hide(onEventHandler onHideBegin, onEventHandler onHideFinished)
	{
		this.onHideBegin				= onHideBegin;
		this.onHideFinished				= onHideFinished;
		Hide();
	}

	public override void Hide()
	{
		if(doNotMove)
			return;

		if (showState == ShowState.Hiding)
			return;

		if (doNotCancelShowHide && working && showState == ShowState.Hiding)
			return;

		if (initPanelReference() == false)
			return;

		skipStart = true;

		for(int i=0; i<thisTouchLock; i++)
			UITouchBlocker.ForcedUnlock();
		thisTouchLock = 0;

		StopAllCoroutines();
		StartCoroutine(Coroutine_Hide());
	}

	IEnumerator Coroutine_Hide()
	{
		// Unlike Coroutine_Show, the hide sound plays before onHideBegin, and there is no wait for
		// Update.
		UITouchBlocker.ForcedtLock();
		thisTouchLock++;

		if (string.IsNullOrEmpty(this.soundHide) == false)
			AudioManager.instance.PlayOneShot(this.soundChannel, this.soundHide, true);

		if (onHideBegin != null)
			onHideBegin();

		working = true;
		showState = ShowState.Hiding;

		var positionFrom = getSafePanelPosition(this.positionHideBegin);
		var positionTo = getSafePanelPosition(this.positionHideEnd);
		var beginTime = Time.realtimeSinceStartup;

		foreach(var factor in ignoreTimeScale? RealTimeLoops.LinearFactor(this.durationHide) : Loops.LinearFactor(this.durationHide))
		{
			if(ignoreTimeScale == true)
			{
				var time = Time.realtimeSinceStartup - beginTime;
				var realTimeFactor = time / this.durationHide;
				var curveFactor = this.curveHide.Evaluate(realTimeFactor);

                foreach (UIPanel panel in panels)
					panel.alpha = Mathf.Lerp(this.alphaHideBegin, this.alphaHideEnd, curveFactor);

				targetPanel.transform.localPosition = MathTA.LerpEx(positionFrom, positionTo, curveFactor);
			}
			else
			{
				var curveFactor = this.curveHide.Evaluate(factor);

                foreach (UIPanel panel in panels)
					panel.alpha = Mathf.Lerp(this.alphaHideBegin, this.alphaHideEnd, curveFactor);

				targetPanel.transform.localPosition = MathTA.LerpEx(positionFrom, positionTo, curveFactor);
			}

			yield return new WaitForEndOfFrame();
		}

        foreach (UIPanel panel in panels)
			panel.alpha = this.alphaHideEnd;
		
		targetPanel.transform.localPosition = positionTo;

		if (onHideFinished != null)
			onHideFinished();

		UITouchBlocker.ForcedUnlock();
		thisTouchLock--;

		working = false;

		// The cover is removed after the hide callbacks and before afterHide may destroy the
		// target.
		if (backgroundObject != null)
		{
			NGUITools.Destroy(backgroundObject);
			backgroundObject = null;
		}

		switch(this.afterHide)
		{
		case HideAction.Nothing:
			break;
		case HideAction.DisableObject:
			targetPanel.gameObject.SetActive(false);
			break;
		case HideAction.Destroy:
			NGUITools.Destroy(targetPanel.gameObject);
			break;
		}
	}

	/// <summary>
	/// This stays Initial until Start, Show or Hide sets it. Show and Hide return early when it
	/// already matches their direction.
	/// </summary>
	private ShowState showState = ShowState.Initial;
	private bool working;
    private UIPanel[] panels;
	private bool updateBegin;

	// gui things

	private bool skipStart = false;
	private UnityEngine.GameObject backgroundObject;
	/// <summary>
	/// Counts the touch locks this component has taken and not yet released.
	/// </summary>
	private int thisTouchLock;
}
