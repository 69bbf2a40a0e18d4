/*
 * Loads the texture assetBundleName, a dot and textureName once at Start and shows it; an empty
 * name or a failed load leaves the widget unchanged.
 */
using UnityEngine;

public class UITextureFromAssetBundleFile : UITexture
{
    /// <summary>
    /// Ex: Prefabs.Package.PackageUI_Background.PackageUI_Background
    /// </summary>
    public string assetBundleName = string.Empty;
    public string textureName = string.Empty;

    void Start()
    {
        if (string.IsNullOrEmpty(textureName))
            return;

        Texture tex = ResourceManager.instance.CreateObject<Texture>(assetBundleName + "." + textureName);
        if (null == tex)
            return;

        // The widget is enabled only after a successful load.
        this.enabled = true;
        this.mainTexture = tex;
    }
}
