/*
 * Orbits this camera around the viewCenter object to preview a character. Update waits until no
 * gesture is running and a touch is over the preview area or over no hovered UI object. It then
 * starts one coroutine: a one-finger slide that spins viewCenter and tilts the pitch, or a
 * two-finger zoom that also scales the distance. Both coroutines keep angleEuler, distanceRatio
 * and offsetHeight and call updateCamera each frame. updateCamera rebuilds the position from the
 * collider height of the shown character. Start captures viewCenter's initial rotation before
 * ResetToDefault restores it.
 */
using UnityEngine;

/// <summary>
/// 보여지는 캐릭터를 회전, 줌인 줌아웃.
/// 조건에 따라 배율로 보여지는 캐릭터의 각도 재정의 및 재보정.
/// </summary>
class HeroPreviewCameraControl : MonoBehaviour
{
    void Awake()
    {
        // Registers this instance with RootScript under its own type, the same registry other code
        // reads through RootScript.Get.
        RootScript.Register<HeroPreviewCameraControl>(this);
    }

    // Use this for initialization
    void Start()
    {
        // This must run before ResetToDefault below, which writes this rotation back onto
        // viewCenter.
        defaultViewCenterEuler = viewCenter.transform.rotation;

        preferDistance = defaultDistance;
        angleEuler = defaultAngleEuler;
        ResetToDefault(true);
    }

    private Vector3 getViewOffset()
    {
        // Without a CapsuleCollider under viewCenter, the offset uses maxHeight and preferDistance
        // keeps its last value. With defaults and a collider 4.5 tall, the height clamps to 3,
        // giving a lift of 3 * 0.7 = 2.1. preferDistance becomes 10 * 4.5 / 3 = 15, so taller
        // characters are viewed from further away.
        float viewOffsetY = maxHeight;
        CapsuleCollider ccDefault = viewCenter.transform.GetComponentInChildren<CapsuleCollider>();
        if (null != ccDefault)
        {
            viewOffsetY = Mathf.Clamp(ccDefault.height, minHeight, maxHeight);
            if (ccDefault.height > maxHeight)
            {
                preferDistance = (defaultDistance * ccDefault.height) / maxHeight;
            }
            else
            {
                preferDistance = defaultDistance;
            }
        }

        float offsetY = viewOffsetY * ratioOffsetY;
        return new Vector3(0.0f, offsetY, 0.0f);
    }

    void updateCamera(float newDistance)
    {
        // getViewOffset runs first because it may change preferDistance, which the distance on the
        // next lines depends on.
        Vector3 viewCenterPosition = viewCenter.transform.position + getViewOffset() + offsetHeight;
        // Every caller's ratio is stored here, so a reset through updateCamera(1) also puts the
        // zoom back to 1.
        distanceRatio = newDistance;
        float dist = preferDistance * newDistance;

        // Vector3.forward is turned by angleEuler and scaled by dist, placing the camera dist
        // units from the lifted view center. The following lines then aim it back at that center.
        Vector3 cameraPosition = Quaternion.Euler(angleEuler) * Vector3.forward * dist + viewCenterPosition;

        transform.position = cameraPosition;
        transform.rotation = Quaternion.LookRotation(viewCenterPosition - cameraPosition);
    }

    /// <summary>
    /// None means no gesture coroutine is running; Update starts a new one only in that state.
    /// </summary>
    InputState inputState;

    [SerializeField]
    private GameObject viewCenter;

    private UICamera uiCamera;

    // Update is called once per frame
    void Update()
    {
        if (InputState.None != inputState)
        {
            return;
        }

        // The UICamera component is looked up lazily, because UICamera.mainCamera may not exist
        // during the first frames.
        if (null == uiCamera && null != UICamera.mainCamera)
        {
            uiCamera = UICamera.mainCamera.GetComponent<UICamera>();
        }

        if (null == uiCamera)
        {
            return;
        }

        if (GameInput.GetTouchCount() <= 0)
        {
            return;
        }

        RaycastHit hit;
        hit = new RaycastHit();
        // When the ray hits UI, the touch is ignored unless the hovered object is the preview
        // control area. When no object is hovered, the gesture still goes ahead.
        if (true == UICamera.Raycast(GameInput.mousePosition, ref hit))
        {
            if (null != UICamera.hoveredObject)
            {
                if ("preview_camera_control" != UICamera.hoveredObject.name)
                {
                    return;
                }
            }
        }

        if (GameInput.GetTouchCount() >= 2)
        {
            // StopAllCoroutines also cancels a pending Coroutine_ResetToDefault, so a touch right
            // after a reset keeps the user's angle.
            StopAllCoroutines();
            StartCoroutine(Coroutine_InputZoom());
        }
        else
        {
            StopAllCoroutines();
            StartCoroutine(Coroutine_InputSlide());
        }
    }

    [SerializeField]
    private float defaultDistance = 10.0f;
    [SerializeField]
    private Vector3 defaultAngleEuler = new Vector3(10f, 180f, 0f);

    private Quaternion defaultViewCenterEuler = Quaternion.identity;

    /// <summary>
    /// Recomputed by getViewOffset on every camera update; 1 is only the value before Start.
    /// </summary>
    private float preferDistance = 1f;

    // Zoom
    private float distanceRatio = 1f;

    // Slide
    [SerializeField]
    private float minHeight = 1.5f;
    [SerializeField]
    private float maxHeight = 3.0f;
    [SerializeField]
    private float ratioOffsetY = 0.7f;
    [SerializeField]
    private float rotationFactor = 1f;          //! 회전율. 높을수록 체감 회전 각도가 높아진다.
    [SerializeField]
    private float rotationUpDownAngle = 15f;    //! 회전각 min/max.

    [SerializeField]
    private float minDistanceRatio = 0.5f;
    [SerializeField]
    private float maxDistanceRatio = 1.2f;

    [SerializeField]
    private Vector3 angleEuler = new Vector3();
    private Vector3 offsetHeight = new Vector3();

    private enum InputState
    {
        None,
        Slide,
        Zoom
    }

    System.Collections.IEnumerator Coroutine_InputSlide()
    {
        inputState = InputState.Slide;

        // Only touch 0 is read here, as a frame-to-frame delta; the first frame's delta is zero
        // because last starts at the current position.
        var last = GameInput.GetCursorPosition();
        var beginTime = Time.realtimeSinceStartup;

        while (GameInput.GetTouchCount() > 0)
        {
            // A second finger hands off to the zoom coroutine, which sets inputState to Zoom
            // itself. This exit therefore skips the tap check and the reset to None.
            if (GameInput.GetTouchCount() > 1)
            {
                StartCoroutine(Coroutine_InputZoom());
                yield break;
            }

            var now = GameInput.GetCursorPosition();
            var dx = now.x - last.x;
            var dy = now.y - last.y;
            last = now;

            viewCenter.transform.Rotate(Vector3.up, dx * rotationFactor * -1f);
            Vector3 newEuler = angleEuler + new Vector3(dy * rotationFactor, 0f, 0f);
            // Pitch stays within defaultAngleEuler.x plus or minus rotationUpDownAngle: with
            // defaults, -5 to 25. From 10, a drag with dy 20 gives 30, which clamps to 25.
            newEuler.x = Mathf.Clamp(newEuler.x, defaultAngleEuler.x - rotationUpDownAngle, defaultAngleEuler.x + rotationUpDownAngle);
            angleEuler = newEuler;
            // Shifts the view center down as the pitch grows: pitch 25 gives -0.125. Only sliding
            // updates this; zoom keeps the last value.
            offsetHeight.y = newEuler.x * -0.005f;

            updateCamera(distanceRatio);

            yield return new WaitForEndOfFrame();
        }

        var endTime = Time.realtimeSinceStartup;

        // A slide that ends within 0.2 seconds counts as a tap and plays SpecialIdle on the Avatar
        // under viewCenter, if one is found.
        if (endTime - beginTime < 0.2f)
        {
            Avatar avatar = viewCenter.GetComponentInChildren<Avatar>();
            if (null != avatar)
            {
                avatar.SpecialIdle();
            }
        }

        inputState = InputState.None;
    }

    private void OnClick_ShowWindowMain()
    {
        if (UICamera.currentTouch == null)
        {
            return;
        }

        // Finds an Avatar by raycasting from the main camera at the current NGUI touch position.
        Avatar avatar = FigureRaycastFacade.RaycastParent<Avatar>(Camera.main, UICamera.currentTouch.pos);

        if (null != avatar)
        {
            avatar.SpecialIdle();
        }
    }

    System.Collections.IEnumerator Coroutine_LingerSlide()
    {
        yield break;
    }

    System.Collections.IEnumerator Coroutine_InputZoom()
    {
        inputState = InputState.Zoom;

        // Pinch ratio is previous distance over current distance. Fingers spreading from 100 to
        // 125 pixels give 0.8, which moves distanceRatio from 1 to 0.8 and brings the camera
        // closer. The result is clamped to 0.5 to 1.2 with defaults.
        var lastLength = GameInput.CalculateTouchesDistance();
        var last = GameInput.GetTouchCenter();

        while (GameInput.GetTouchCount() > 1)
        {
            var length = GameInput.CalculateTouchesDistance();

            var ratio = lastLength / length;
            lastLength = length;

            // The touch center's movement drives the same yaw and clamped pitch as a one-finger
            // slide.
            var now = GameInput.GetTouchCenter();

            var dx = now.x - last.x;
            var dy = now.y - last.y;
            last = now;

            viewCenter.transform.Rotate(Vector3.up, dx * rotationFactor * -1f);
            Vector3 newEuler = angleEuler + new Vector3(dy * rotationFactor, 0f, 0f);
            newEuler.x = Mathf.Clamp(newEuler.x, defaultAngleEuler.x - rotationUpDownAngle, defaultAngleEuler.x + rotationUpDownAngle);
            angleEuler = newEuler;

            distanceRatio = Mathf.Clamp(distanceRatio * ratio, minDistanceRatio, maxDistanceRatio);

            updateCamera(distanceRatio);

            yield return new WaitForEndOfFrame();

        }

        // Once fewer than two touches remain, the gesture ends. A finger still down starts a fresh
        // slide on the next Update.
        inputState = InputState.None;
    }

    System.Collections.IEnumerator Coroutine_RecoverZoom()
    {
        yield break;
    }

    public void ResetToDefault(bool instant = false)
    {
        // With instant set, the default yaw, pitch and zoom ratio 1 are applied now. In every case
        // the coroutine applies them again after the next fixed update.
        if (instant) viewCenter.transform.rotation = defaultViewCenterEuler;

        if (instant)
        {
            angleEuler = defaultAngleEuler;
            updateCamera(1);
        }

        StartCoroutine(Coroutine_ResetToDefault());
    }
    System.Collections.IEnumerator Coroutine_ResetToDefault()
    {
        // Waits for one physics step, so a non-instant reset takes effect only after that step.
        yield return new WaitForFixedUpdate();
        viewCenter.transform.rotation = defaultViewCenterEuler;
        angleEuler = defaultAngleEuler;
        updateCamera(1);
    }
}
