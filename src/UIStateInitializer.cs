using System;

/// <summary>
/// Attribute, defines the state switches to the decorated Method.
/// </summary>
public class UIStateInitializer : Attribute
{
    /// <summary>
    /// Holds the state named by the attribute; it cannot be changed after construction.
    /// </summary>
    public readonly PanelRoot.UIState State;

    public UIStateInitializer(PanelRoot.UIState state)
    {
        State = state;
    }
}
