/*
 * Fades and scales a target NGUI panel and all of its child panels in or out, blending each frame
 * from a begin value to an end value along a curve. Show and Hide first release any touch locks
 * this component holds, stop running coroutines and then start the matching coroutine.
 * thisTouchLock counts the locks currently taken, so a restart or OnDestroy can release exactly
 * that many. Start applies the resting state from showOnBegin unless Show or Hide ran first. A
 * back cover is created on show and destroyed after hide, and afterHide then disables or destroys
 * the target.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


/// <summary>
/// UI panel 의 Alpha 값과 Scale 값을 조절해 서서히 나타내거나 숨깁니다.
/// </summary>
/// <remarks>
/// 패널의 Show, Hide 상황에 대해 사운드도 지원하며, Hide 완료 시 제거 옵션도 있습니다.
/// </remarks>
class UIShowHidePanelAlphaScale : ShowHidePanel
{
    /// <summary>
    /// Initial lasts only until Start or the first Show or Hide. Showing and Hiding are set when an
    /// animation begins and remain after it ends, so they record the last direction.
    /// </summary>
    public enum ShowState
    {
        Initial,
        Showing,
        Hiding
    }

    /// <summary>
    /// Hide 상태가 완료되었을 때의 후처리 상태
    /// </summary>
    public enum HideAction
    {
        /// <summary>
        /// 아무것도 하지 않습니다.
        /// </summary>
        Nothing,
        /// <summary>
        /// GameObject 를 비활성화 시킵니다.
        /// </summary>
        DisableObject,
        /// <summary>
        /// 파괴합니다.
        /// </summary>
        Destroy
    }

    #region 인스펙터 변수

    [SerializeField]
    private UIPanel targetPanel;

    [SerializeField]
    private bool useDefaultPosition = false;
    [SerializeField]
    private Vector3 defaultPosition = new Vector3();

    /// <summary>
    /// 패널이 집중적으로 사용되고 있을 때 (Show와 Hide도 포함) Show/Hide 명령에 반응하지 않도록 합니다.
    /// </summary>
    [SerializeField]
    private bool doNotCancelShowHide = true;

    [SerializeField]
    private bool showOnBegin = false;

    /// <summary>
    /// While true, Show and Hide return at once; BeginMove(false) sets it.
    /// </summary>
    [SerializeField]
    private bool doNotMove = false;

    [SerializeField]
    private int soundChannel = 2;
    [SerializeField]
    private GameObject prefabBackCover = null;
    /// <summary>
    /// Added to this object's local z to place the back cover.
    /// </summary>
    [SerializeField]
    private float relativeBackCoverZ = 5.0f;

    #region Show 상태

    /// <summary>
    /// Show 상태의 끝나는 시점에 재생할 사운드
    /// </summary>
    [SerializeField]
    private string soundShow = string.Empty;

    [SerializeField]
    private float durationShow = 0.3f;
    [SerializeField]
    private float alphaShowBegin = 0.0f;
    [SerializeField]
    private float alphaShowEnd = 1.0f;
    [SerializeField]
    private Vector3 scaleShowBegin = new Vector3(0.5f, 0.5f, 0.5f);
    [SerializeField]
    private Vector3 scaleShowEnd = new Vector3(1.0f, 1.0f, 1.0f);
    [SerializeField]
    private AnimationCurve curveShow = AnimationCurve.Linear(0.0f, 0.0f, 1.0f, 1.0f);


    #endregion
    #region Hide 상태

    /// <summary>
    /// Hide 상태의 시작되는 시점에 재생할 사운드
    /// </summary>
    [SerializeField]
    private string soundHide = string.Empty;

    [SerializeField]
    private float durationHide = 0.3f;
    [SerializeField]
    private float alphaHideBegin = 1.0f;
    [SerializeField]
    private float alphaHideEnd = 0.0f;
    [SerializeField]
    private Vector3 scaleHideBegin = new Vector3(0.5f, 0.5f, 0.5f);
    [SerializeField]
    private Vector3 scaleHideEnd = new Vector3(1.0f, 1.0f, 1.0f);
    [SerializeField]
    private AnimationCurve curveHide = new AnimationCurve(new Keyframe(1.0f, 1.0f, 1.0f, 0.0f), new Keyframe(0.0f, 0.0f, 0.0f, 1.0f));

    [SerializeField]
    private HideAction afterHide = HideAction.Destroy;

    #endregion

    [SerializeField]
    private bool ignoreTimeScale = true;

    #endregion

    /// <summary>
    /// The target panel and every child UIPanel, inactive ones included, cached once;
    /// SetTargetPanel clears the cache so it is rebuilt.
    /// </summary>
    private UIPanel[] panels;

    /// <summary>
    /// Set by Show and Hide, so a Start that runs later does not overwrite a started animation with
    /// the resting state.
    /// </summary>
    private bool skipStart = false;
    private bool working = false;
    private ShowState showState = ShowState.Initial;

    private GameObject backgroundObject = null;
    public ShowState NowShowState
    {
        get
        {
            return showState;
        }
    }
    void Awake()
    {
        initPanelReference();
    }

    void OnDestroy()
    {
        // Releases every lock still taken by an animation that stopped with this object.
        for (int i = 0; i < thisTouchLock; i++)
        {
            UITouchBlocker.ForcedUnlock();
        }
        thisTouchLock = 0;
    }

    /// <summary>
    /// 타겟 패널에 대한 참조를 얻어 옵니다.
    /// 타겟 패널이 없고 이 스크립트가 붙은 GameObject에도 패널이 없는 경우
    /// 에러를 내고 종료합니다.
    /// </summary>
    private bool initPanelReference()
    {
        // Falls back to a UIPanel on this GameObject; without one, the method returns false and
        // Show and Hide do nothing.
        if (targetPanel == null)
        {
            targetPanel = GetComponent<UIPanel>();
            if (targetPanel == null)
            {
                Debug.LogError("CANNOT FIND TARGET PANEL for " + gameObject.name);
                return false;
            }
        }
        if (panels == null)
        {
            panels = targetPanel.GetComponentsInChildren<UIPanel>(true);
        }
        return true;
    }

    public void SetTargetPanel(UIPanel target)
    {
        targetPanel = target;
        panels = null;
        initPanelReference();
    }

    private int updateCount = 0;
    private void Start()
    {
        if (useDefaultPosition)
        {
            transform.localPosition = defaultPosition;
        }

        if (skipStart)
        {
            return;
        }

        // Start snaps to the end values of show or hide without animating.
        if (showOnBegin)
        {
            transform.localScale = scaleShowEnd;
            foreach (var panel in panels)
            {
                panel.alpha = alphaShowEnd;
            }
            showState = ShowState.Showing;
        }
        else
        {
            transform.localScale = scaleHideEnd;
            foreach (var panel in panels)
            {
                panel.alpha = alphaHideEnd;
            }
            showState = ShowState.Hiding;
        }

    }

    bool updateBegin = false;
    void Update()
    {
        // updateBegin turns true on the fourth Update and never resets. Show waits for it, so a
        // panel shown right after creation holds its begin values for those frames.
        if ( ++updateCount > 3 )
        {
            updateBegin = true;
        }
    }

    public void BeginMove(bool beginMove)
    {
        doNotMove = !beginMove;
    }

    public void Show(onEventHandler onShowBegin, onEventHandler onShowFinished)
    {

        // The handlers are stored in fields and stay in use for later calls to the parameterless
        // Show.
        this.onShowBegin = onShowBegin;
        this.onShowFinished = onShowFinished;
        Show();
    }

    public override void Show()
    {
        if ( doNotMove )
            return;

        // A second Show is ignored even after the first one has finished, until a Hide runs.
        if (showState == ShowState.Showing)
        {
            return;
        }

        if (doNotCancelShowHide && working)
        {
            return;
        }

        if (initPanelReference() == false)
        {
            return;
        }

        skipStart = true;
        // Reactivates the target, since an earlier Hide may have disabled it.
        if (!targetPanel.gameObject.activeSelf)
        {
            targetPanel.gameObject.SetActive(true);
        }

        for (int i = 0; i < thisTouchLock; i++)
        {
            UITouchBlocker.ForcedUnlock();
        }
        thisTouchLock = 0;
        StopAllCoroutines();
        StartCoroutine(Coroutine_Show());
    }
    int thisTouchLock = 0;
    IEnumerator Coroutine_Show()
    {
        UITouchBlocker.ForcedtLock();
        ++thisTouchLock;

        // Any earlier cover is destroyed before a new one is added as a sibling of the target
        // panel.
        if (backgroundObject != null)
        {
            NGUITools.Destroy(backgroundObject);
        }
        if ( prefabBackCover != null )
        {
            backgroundObject = NGUITools.AddChild(targetPanel.transform.parent.gameObject, prefabBackCover);
            Vector3 backgroundCoverPosition = transform.localPosition;
            // z를 뒤로 빼준다.
            backgroundCoverPosition.z += relativeBackCoverZ;
            backgroundObject.transform.localPosition = backgroundCoverPosition;
        }

        working = true;
        showState = ShowState.Showing;

        // 커튼이 아니라 전체의 alpha를 수정해 본다 2014.11.04
        if (durationShow > 0.0f)
        {
            foreach (var panel in panels)
            {
                // The begin alpha is kept at 0.0015 or more while waiting for updateBegin.
                panel.alpha = Mathf.Max(0.0015f, alphaShowBegin);
            }

            targetPanel.transform.localScale = scaleShowBegin;
            while (updateBegin == false)
            {
                yield return new WaitForEndOfFrame();
            }
        }

        if (onCoroutineShowBegin != null)
        {
            // This hook is awaited before the show sound and before onShowBegin.
            yield return StartCoroutine(onCoroutineShowBegin());
        }

        if (string.IsNullOrEmpty(soundShow) == false)
        {
            AudioManager.instance.PlayOneShot(soundChannel, soundShow, true);
        }

        yield return new WaitForEndOfFrame();

        if (onShowBegin != null)
            onShowBegin();

        var beginTime = Time.realtimeSinceStartup;
        // With ignoreTimeScale, progress comes from real elapsed time and the enumerator's factor
        // is not used. With duration 0.3, 0.15 s elapsed gives 0.5; on the default linear curve,
        // alpha 0 to 1 becomes 0.5 and scale 0.5 to 1 becomes 0.75.
        foreach (var factor in ignoreTimeScale ? RealTimeLoops.LinearFactor(durationShow, 1.0f) : Loops.LinearFactor(durationShow, 1.0f))
        {
            // 시간을 구해서 처리...
            if (ignoreTimeScale)
            {
                float nowTime = Time.realtimeSinceStartup - beginTime;
                float rFactor = nowTime / durationShow;
                float curveFactor = curveShow.Evaluate(rFactor);
                foreach (var panel in panels)
                {
                    panel.alpha = Mathf.Lerp(alphaShowBegin, alphaShowEnd, curveFactor);
                }
                targetPanel.transform.localScale = MathTA.LerpEx(scaleShowBegin, scaleShowEnd, curveFactor);
            }
            else
            {
                float curveFactor = curveShow.Evaluate(factor);

                foreach (var panel in panels)
                {
                    panel.alpha = Mathf.Lerp(alphaShowBegin, alphaShowEnd, curveFactor);
                }
                targetPanel.transform.localScale = MathTA.LerpEx(scaleShowBegin, scaleShowEnd, curveFactor);
            };

            yield return new WaitForEndOfFrame();
        }

        // Snaps to the exact end values, since the last sampled frame may fall short of them.
        foreach (var panel in panels)
        {
            panel.alpha = alphaShowEnd;
        }
        targetPanel.transform.localScale = scaleShowEnd;

        // onShowFinished runs before the finished coroutine hook. The lock is released only after
        // both, so touches stay blocked during the hook.
        if (onShowFinished != null)
            onShowFinished();
        if (onCoroutineShowFinished != null)
        {
            yield return StartCoroutine(onCoroutineShowFinished());
        }
        UITouchBlocker.ForcedUnlock();
        --thisTouchLock;

        working = false;
    }

    public void Hide(onEventHandler onHideBegin, onEventHandler onHideFinished)
    {
        this.onHideBegin = onHideBegin;
        this.onHideFinished = onHideFinished;
        Hide();
    }

    public override void Hide()
    {
        if ( doNotMove )
            return;

        // As with Show, a repeat Hide is ignored once the state is Hiding.
        if (showState == ShowState.Hiding)
        {
            return;
        }

        if (doNotCancelShowHide && working && showState == ShowState.Hiding)
        {
            return;
        }

        if (initPanelReference() == false)
        {
            return;
        }

        // Unlike Show, Hide does not reactivate an inactive target.
        skipStart = true;

        for (int i = 0; i < thisTouchLock; i++)
        {
            UITouchBlocker.ForcedUnlock();
        }
        thisTouchLock = 0;
        StopAllCoroutines();
        StartCoroutine(Coroutine_Hide());
    }

    IEnumerator Coroutine_Hide()
    {
        UITouchBlocker.ForcedtLock();
        ++thisTouchLock;
        if (string.IsNullOrEmpty(soundHide) == false)
        {
            AudioManager.instance.PlayOneShot(soundChannel, soundHide, true);
        }

        // onHideBegin runs before any alpha or scale change.
        if (onHideBegin != null)
            onHideBegin();

        working = true;
        showState = ShowState.Hiding;

        var beginTime = Time.realtimeSinceStartup;
        foreach (var factor in ignoreTimeScale ? RealTimeLoops.LinearFactor(durationHide, 1.0f) : Loops.LinearFactor(durationHide, 1.0f))
        {
            if (ignoreTimeScale)
            {
                float nowTime = Time.realtimeSinceStartup - beginTime;
                float rFactor = nowTime / durationHide;
                float curveFactor = curveHide.Evaluate(rFactor);

                foreach (var panel in panels)
                {
                    panel.alpha = Mathf.Lerp(alphaHideBegin, alphaHideEnd, curveFactor);
                }
                targetPanel.transform.localScale = MathTA.LerpEx(scaleHideBegin, scaleHideEnd, curveFactor);
            }
            else
            {
                // curve 에 해당하는 계산
                float curveFactor = curveHide.Evaluate(factor);

                foreach (var panel in panels)
                {
                    panel.alpha = Mathf.Lerp(alphaHideBegin, alphaHideEnd, curveFactor);
                }
                targetPanel.transform.localScale = MathTA.LerpEx(scaleHideBegin, scaleHideEnd, curveFactor);
            }
            yield return new WaitForEndOfFrame();
        }

        foreach (var panel in panels)
        {
            panel.alpha = alphaHideEnd;
        }
        targetPanel.transform.localScale = scaleHideEnd;

        if (onHideFinished != null)
            onHideFinished();

        UITouchBlocker.ForcedUnlock();
        --thisTouchLock;
        working = false;

        // The cover is removed only after the hide animation and onHideFinished finish.
        if (backgroundObject != null)
        {
            NGUITools.Destroy(backgroundObject);
            backgroundObject = null;
        }

        // The default is Destroy. Since the target may be this same GameObject, nothing should run
        // on this component after this point. Nothing leaves the hidden panel active.
        switch (afterHide)
        {
            case HideAction.DisableObject:
                targetPanel.gameObject.SetActive(false);
                break;

            case HideAction.Destroy:
                NGUITools.Destroy(targetPanel.gameObject);
                break;
        }
    }
}
