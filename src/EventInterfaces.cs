using System.Xml;

/// <summary>
/// One step of an event handler, built from its XML element.
/// </summary>
public interface IEventBehaviour
{
    string BehaviourName { get; }
    IEventBehaviour CreateFromNode(XmlNode node);
    void Begin();
}

/// <summary>
/// Picks the event key to call for an event group; empty for none.
/// </summary>
public interface IEventChecker
{
    string Check(string eventGroup);
}

public enum RepeatMode
{
    DoNotRepeat,
    EveryDay,
    EveryLogin,
    Always,
    ForcedOnly,
}
