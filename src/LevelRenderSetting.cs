/*
 * Sets the scene's ambient light from AmbientLightColor when play mode starts, and leaves it
 * unchanged in edit mode.
 */
using UnityEngine;

[ExecuteInEditMode]
public class LevelRenderSetting : MonoBehaviour
{
    public Color AmbientLightColor = new Color(0.2f, 0.2f, 0.2f);

    void Awake()
    {
        if (Application.isPlaying == false)
            return;

        RenderSettings.ambientLight = AmbientLightColor;
    }
}
