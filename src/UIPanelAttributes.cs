using System;

/// <summary>
/// Pairs a prefab path with an anchor name; both are set only through its constructors.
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

    // An anchor given by an enum name (Anchor, UIPanelPrefabAttribute.eAnchor): the child "Anchor_" and the name
    public UIPanelPrefab(string prefabPath, object anchor) : this(prefabPath, "Anchor_" + anchor) { }
}

// The anchors some panels give UIPanelPrefab by name
public enum Anchor { Center }
public static class UIPanelPrefabAttribute { public enum eAnchor { Center, Bottom } }	// Center and Bottom, as other panels name them

/// <summary>
/// This is a marker with no data.
/// </summary>
public class UIPanelRootAddon : Attribute
{

}
