/*
 * Forwards drag deltas from this UI surface to the scene's state object so it can rotate a
 * rendered hero model. It picks the gacha preview rotation while the gacha hero-info popup is
 * open, and the general one otherwise.
 */
using UnityEngine;

public class UIHeroInfoTargetTexture : MonoBehaviour {

    GameObject sceneState;
    // Use this for initialization
    void Awake() {
        // Looked up once by name. If no "SceneState" object exists when this wakes, every drag is
        // ignored.
        sceneState = GameObject.Find("SceneState");
    }

    void OnDrag(Vector2 delta)
    {
        if (null != sceneState)
        {
            if (PanelRoot.Contains<UIPanel_GaChaHeroInfo_Popup>())
            {
                // DontRequireReceiver lets the message go unhandled without raising an error.
                sceneState.SendMessage("RotateGaChaRenderTargetAvatar", delta, SendMessageOptions.DontRequireReceiver);
            }
            else
            {
                sceneState.SendMessage("RotateRenderTargetAvatar", delta, SendMessageOptions.DontRequireReceiver);
            }
        }
    }
}
