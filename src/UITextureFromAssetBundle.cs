/*
 * The write-only spriteName loads the texture named assetBundleName, a dot and the value, then
 * displays it; an empty value or a failed load disables the widget instead.
 */
using UnityEngine;

public class UITextureFromAssetBundle : UITexture
{
    /// <summary>
    /// Ex: Prefabs.Package.PackageUI_Background.PackageUI_Background
    /// </summary>
    public string assetBundleName = string.Empty;

    public string spriteName
    {
        set
        {
            if (string.IsNullOrEmpty(value))
            {
                this.enabled = false;
                return;
            }

            // For example, bundle "A" with value "B" requests "A.B".
            Texture tex = ResourceManager.instance.CreateObject<Texture>(assetBundleName + "." + value);
            if (null == tex)
            {
                this.enabled = false;
                return;
            }

            this.enabled = true;
            this.mainTexture = tex;
        }
    }
}
