/*
 * Shows a loading screen's background image from a Record_Loading_Info and activates it; a null
 * record leaves it unchanged and inactive.
 */
using UnityEngine;

public class UILoading_Background : MonoBehaviour
{
    public UITextureFromAssetBundle backgroundTexture;

    void Awake()
    {
    }

    public void Show(Record_Loading_Info i_recordLoadingInfo)
    {
        // Returns before activation, so the object stays in whatever state it had.
        if (i_recordLoadingInfo == null)
            return;

        backgroundTexture.spriteName = i_recordLoadingInfo.BackgroundName;

        gameObject.SetActive(true);
    }
}
