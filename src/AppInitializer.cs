/*
 * Attribute holding an integer Priority; the parameterless constructor leaves it zero.
 */
using System;

public class AppInitializer : Attribute
{
    public readonly int Priority;

    public AppInitializer() { }
    public AppInitializer(int priority)
    {
        Priority = priority;
    }
}
