/*
 * Attribute pairing a scene name with an integer Priority, which stays zero unless passed to the
 * constructor.
 */
using System;

public class SceneLateStarter : Attribute
{
    public readonly int Priority;

    public SceneLateStarter(string sceneName)
    {
        SceneName = sceneName;
    }
    public SceneLateStarter(string sceneName, int priority)
    {
        SceneName = sceneName;
        Priority = priority;
    }

    public string SceneName { get; private set; }
}
