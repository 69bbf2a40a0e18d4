/*
 * Attribute carrying a scene name and an integer Priority that the one-argument constructor leaves
 * at zero.
 */
using System;

public class SceneInitializer : Attribute
{
    public readonly int Priority;

    public SceneInitializer(string sceneName)
    {
        SceneName = sceneName;
    }
    public SceneInitializer(string sceneName, int priority)
    {
        SceneName = sceneName;
        Priority = priority;
    }

    public string SceneName { get; private set; }
}
