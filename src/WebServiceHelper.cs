/*
 * Declares overridable hooks for showing waiting, timeout and failure popups and for handling
 * logic errors, plus delay and retry settings readable through getters; DefaultWebServiceHelper
 * fills every hook with an empty body.
 */
using UnityEngine;

public abstract class WebServiceHelper
{
    /// <summary>
    /// Defaults are exposed read-only; only subclasses can change them through these protected
    /// fields.
    /// </summary>
    protected float delayWaiting = 0.5f;
    protected float delayTimeout = 10f;
    protected float delayRetry = 5f;
    protected int retryCountOnDelay = 4;

    public float DelayWaiting { get { return delayWaiting; } }
    public float DelayTimeout { get { return delayTimeout; } }
    public float DelayRetry { get { return delayRetry; } }
    public int RetryCountOnDelay { get { return retryCountOnDelay; } }

    public abstract void ShowWaiting();
    public abstract void ShowTimeout();
    public abstract void ShowRequestFailed(int code);
    public abstract bool IsWaitingPopup();
    public abstract void ClearPopup();
    public abstract void HandleLogicError<TOutput>( TOutput output ) where TOutput : class, new();
}

public class DefaultWebServiceHelper : WebServiceHelper
{
    public DefaultWebServiceHelper()
    {
    }

    public override void ShowWaiting()
    {
    }

    public override void ShowTimeout()
    {
    }

    public override void ShowRequestFailed(int code)
    {
    }

    /// <summary>
    /// Always false, since this helper never shows a waiting popup.
    /// </summary>
    public override bool IsWaitingPopup()
    {
        return false;
    }

    public override void ClearPopup()
    {
    }

    public override void HandleLogicError<TOutput>(TOutput output)
    {
    }
}
