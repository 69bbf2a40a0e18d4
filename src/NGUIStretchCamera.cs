/*
 * Resizes one or two orthographic GUI cameras on each screen resize so that a Width by Height
 * design layout stays fully in view.
 */
using UnityEngine;

public class NGUIStretchCamera : MonoBehaviour {
    public Camera GUICamera;
    public Camera GUIGachaCamera;
    private float lastWidth;
    private float lastHeight;

    public float Width = 1280;
    public float Height = 720;
    private float Ratio = 1280f / 720f;

    void Start() {

    }

    // Update is called once per frame
    void Update() {
        // Resizing runs only when the screen size differs from the cached size. Ratio is also
        // recomputed here, so edits to Width or Height apply only at the next resize.
        if (lastWidth != Screen.width || lastHeight != Screen.height) {
            Ratio = Width / Height;
            lastWidth = Screen.width;
            lastHeight = Screen.height;
        } else { return; }

        float width = Screen.width;	
        float height = Screen.height;
        float aspect = width / height;
        if (aspect <= Ratio) {
            // A screen as narrow as the design or narrower gets a larger size. For example, a
            // 1280x720 design on a 1024x768 screen gives (1280*768/1024)/720, about 1.33.
            GUICamera.orthographicSize = ((Width * height) / width) / Height;
            if (GUIGachaCamera != null) {
                GUIGachaCamera.orthographicSize = ((Width * height) / width) / Height;
            }
        } else {
            // A wider screen gets Width/(Height*aspect), which is below 1. For example, 2560x1080
            // gives 1280/(720*2.37), about 0.75.
            GUICamera.orthographicSize = 1f / ((Height * (width / height)) / Width);
            if (GUIGachaCamera != null) {
                GUIGachaCamera.orthographicSize = 1f / ((Height * (width / height)) / Width);
            }
        }
    }
}
