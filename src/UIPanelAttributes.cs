using System;

/// <summary>
/// Pairs a prefab path with an anchor name; both are set only through the constructor.
/// </summary>
public class UIPanelPrefab : Attribute
{
    public readonly string PrefabPath = string.Empty;
    public readonly string AnchorName = string.Empty;

    public UIPanelPrefab(string prefabPath, string anchorName)
    {
        PrefabPath = prefabPath;
        AnchorName = anchorName;
    }
}

/// <summary>
/// This is a marker with no data.
/// </summary>
public class UIPanelRootAddon : Attribute
{

}
