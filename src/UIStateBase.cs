using System;
using UnityEngine;

/// <summary>
/// Every default below allows the transition, so a subclass overrides only what it restricts.
/// </summary>
public abstract class UIStateBase : ScriptableObject
{
    public PanelRoot.UIState UIState { get; set; }

    /// <summary>
    /// Defaults to false, so RetryEnterState is opt-in.
    /// </summary>
    public virtual bool UseRetryEnter
    {
        get { return false; }
    }

    #region Public Functions

    /// <summary>
    /// Defines whether this state can be entered when the switch is called.
    /// </summary>
    public virtual Boolean CanEnter()
    {
        return true;
    }

    /// <summary>
    /// Defines whether this state can transition to <paramref name="nextState"/>.
    /// </summary>
    public virtual bool CanChangeTo(UIStateBase nextState)
    {
        return true;
    }

    /// <summary>
    /// Called after entering the state.
    /// </summary>
    public virtual void AfterEnterState(params object[] param)
    { }

    public virtual void RetryEnterState(params object[] param)
    { }

    /// <summary>
    /// Called before leaving the state.
    /// </summary>
    public virtual void BeforeLeaveState(UIStateBase nextState)
    { }

    public virtual void Update()
    { }
    #endregion
}
