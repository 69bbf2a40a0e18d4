/*
 * Shows the terms page in a native web view placed over the area the Sprite_Terms sprite covers,
 * and goes back to the login selection panel when OK is pressed. Start, OnApplicationPause on
 * resume and OnApplicationFocus on gaining focus each rebuild the web view from scratch. Each
 * rebuild looks up the localized terms URL, releases any existing WebViewObject, projects the
 * sprite's corners to screen pixels and turns them into edge margins. The webViewObject_Terms
 * field is the one shared handle, and every path clears it before replacing it; OnClickOK also
 * clears it before hiding the panel.
 */
using UnityEngine;

[UIPanelPrefab("Prefabs/UI/Patch/Panel_Terms", "Anchor_Center")]
public class UIPanel_Terms : MonoBehaviour
{

    public UISprite Sprite_Terms;
    public UIButton Button_OK;

    /// <summary>
    /// Handle to the web view now shown; null before the first build and after OnClickOK releases
    /// it.
    /// </summary>
    private WebViewObject webViewObject_Terms;

    //공통
    private string termsURL = string.Empty;

    private void Awake()
    {
        // Registers this instance with PanelRoot under its type during Awake, which runs before
        // Start builds the view.
        PanelRoot.Register<UIPanel_Terms>(this);
    }

    void Start()
    {
        // Shows the sync loading panel only when PanelRoot doesn't already hold one; the last line
        // of Start hides it again once the web view is set up.
        if (false == PanelRoot.Contains<UIPanel_SyncLoading>())
        {
            PanelRoot.Show<UIPanel_SyncLoading>();
        }

        termsURL = LocaleString.Find("System.Garena.protocol.Terms");

        // A web view still held at this point is released, and the loading panel is hidden in this
        // branch as well; the final Hide below runs either way.
        if (null != webViewObject_Terms)
        {
            Destroy(webViewObject_Terms);
            webViewObject_Terms = null;

            PanelRoot.Hide<UIPanel_SyncLoading>();
        }

        int widthscreen = Screen.width;
        int heightScreen = Screen.height;


        // Each build makes a new GameObject for the view; the callback only logs messages the page
        // sends from JavaScript.
        webViewObject_Terms = (new GameObject("WebViewObject")).AddComponent<WebViewObject>();
        webViewObject_Terms.Init(
            cb: (msg) =>
            {
                Debug.Log(string.Format("CallFromJS[{0}]", msg));
            }
        );

        // 웹창의 Bounds를 계산해서 세팅해 줌.
        Vector3 leftUp = Sprite_Terms.gameObject.transform.position;
        // Top-left corner in world space: the sprite's centre moved left by half of lossyScale.x
        // and up by half of lossyScale.y, so lossyScale is used as the world width and height.
        leftUp = new Vector3(leftUp.x - (Sprite_Terms.gameObject.transform.lossyScale.x / 2.0f),
                                (Sprite_Terms.gameObject.transform.position.y + (Sprite_Terms.gameObject.transform.lossyScale.y / 2.0f)),
                                Sprite_Terms.gameObject.transform.position.z);

        // WorldToScreenPoint gives pixels with y counted up from the bottom edge of the screen.
        leftUp = UICamera.mainCamera.WorldToScreenPoint(leftUp);

        Vector3 rightUnder = Sprite_Terms.gameObject.transform.position;
        // Bottom-right corner: half the scale to the right of the centre and half below it.
        rightUnder = new Vector3(rightUnder.x + (Sprite_Terms.gameObject.transform.lossyScale.x / 2.0f),
                                (Sprite_Terms.gameObject.transform.position.y - (Sprite_Terms.gameObject.transform.lossyScale.y / 2.0f)),
                                Sprite_Terms.gameObject.transform.position.z);

        rightUnder = UICamera.mainCamera.WorldToScreenPoint(rightUnder);

        // SetMargins wants the distance from each screen edge. Left is the corner's x, top flips y
        // because screen y starts at the bottom, right is width minus the corner's x, and bottom
        // is the corner's y unchanged. Example on a 1280x720 screen with corners at (200, 600) and
        // (1080, 120): margins are 200, 120, 200, 120.
        int left = (int)leftUp.x;
        int top = heightScreen - (int)leftUp.y;
        int right = widthscreen - (int)rightUnder.x;
        int bottom = (int)rightUnder.y;

        webViewObject_Terms.SetMargins(left, top, right, bottom);
        webViewObject_Terms.LoadURL(termsURL);
        webViewObject_Terms.SetVisibility(true);

        // Puts the view's GameObject on the NGUI layer.
        webViewObject_Terms.gameObject.layer = LayerMask.NameToLayer("NGUI");

        PanelRoot.Hide<UIPanel_SyncLoading>();
    }

    /// <summary>
    /// Called on both pause and resume; only the resume call (i_isPause false) rebuilds.
    /// Screen.width and Screen.height are read again here, so the margins follow the screen size at
    /// that moment.
    /// </summary>
    void OnApplicationPause(bool i_isPause)
    {
        if (i_isPause == true)
        {
            return;
        }

        termsURL = LocaleString.Find("System.Garena.protocol.Terms");
        int widthscreen = Screen.width;
        int heightScreen = Screen.height;

        // Unlike Start, this rebuild neither shows nor hides the loading panel.
        if (null != webViewObject_Terms)
        {
            Destroy(webViewObject_Terms);
            webViewObject_Terms = null;
        }

        webViewObject_Terms = (new GameObject("WebViewObject")).AddComponent<WebViewObject>();
        webViewObject_Terms.Init(
            cb: (msg) =>
            {
                Debug.Log(string.Format("CallFromJS[{0}]", msg));
            }
        );

        Vector3 leftUp = Sprite_Terms.gameObject.transform.position;
        leftUp = new Vector3(leftUp.x - (Sprite_Terms.gameObject.transform.lossyScale.x / 2.0f),
                                (Sprite_Terms.gameObject.transform.position.y + (Sprite_Terms.gameObject.transform.lossyScale.y / 2.0f)),
                                Sprite_Terms.gameObject.transform.position.z);

        leftUp = UICamera.mainCamera.WorldToScreenPoint(leftUp);

        Vector3 rightUnder = Sprite_Terms.gameObject.transform.position;
        rightUnder = new Vector3(rightUnder.x + (Sprite_Terms.gameObject.transform.lossyScale.x / 2.0f),
                                (Sprite_Terms.gameObject.transform.position.y - (Sprite_Terms.gameObject.transform.lossyScale.y / 2.0f)),
                                Sprite_Terms.gameObject.transform.position.z);

        rightUnder = UICamera.mainCamera.WorldToScreenPoint(rightUnder);

        int left = (int)leftUp.x;
        int top = heightScreen - (int)leftUp.y;
        int right = widthscreen - (int)rightUnder.x;
        int bottom = (int)rightUnder.y;

        webViewObject_Terms.SetMargins(left, top, right, bottom);
        webViewObject_Terms.LoadURL(termsURL);
        webViewObject_Terms.SetVisibility(true);

        webViewObject_Terms.gameObject.layer = LayerMask.NameToLayer("NGUI");
    }

    /// <summary>
    /// Same rebuild as on resume, run when the app gains focus; losing focus returns at once.
    /// </summary>
    void OnApplicationFocus(bool i_isFocus)
    {
        if (i_isFocus == false)
        {
            return;
        }

        termsURL = LocaleString.Find("System.Garena.protocol.Terms");
        int widthscreen = Screen.width;
        int heightScreen = Screen.height;

        if (null != webViewObject_Terms)
        {
            Destroy(webViewObject_Terms);
            webViewObject_Terms = null;
        }

        webViewObject_Terms = (new GameObject("WebViewObject")).AddComponent<WebViewObject>();
        webViewObject_Terms.Init(
            cb: (msg) =>
            {
                Debug.Log(string.Format("CallFromJS[{0}]", msg));
            }
        );

        Vector3 leftUp = Sprite_Terms.gameObject.transform.position;
        leftUp = new Vector3(leftUp.x - (Sprite_Terms.gameObject.transform.lossyScale.x / 2.0f),
                                (Sprite_Terms.gameObject.transform.position.y + (Sprite_Terms.gameObject.transform.lossyScale.y / 2.0f)),
                                Sprite_Terms.gameObject.transform.position.z);

        leftUp = UICamera.mainCamera.WorldToScreenPoint(leftUp);

        Vector3 rightUnder = Sprite_Terms.gameObject.transform.position;
        rightUnder = new Vector3(rightUnder.x + (Sprite_Terms.gameObject.transform.lossyScale.x / 2.0f),
                                (Sprite_Terms.gameObject.transform.position.y - (Sprite_Terms.gameObject.transform.lossyScale.y / 2.0f)),
                                Sprite_Terms.gameObject.transform.position.z);

        rightUnder = UICamera.mainCamera.WorldToScreenPoint(rightUnder);

        int left = (int)leftUp.x;
        int top = heightScreen - (int)leftUp.y;
        int right = widthscreen - (int)rightUnder.x;
        int bottom = (int)rightUnder.y;

        webViewObject_Terms.SetMargins(left, top, right, bottom);
        webViewObject_Terms.LoadURL(termsURL);
        webViewObject_Terms.SetVisibility(true);

        webViewObject_Terms.gameObject.layer = LayerMask.NameToLayer("NGUI");
    }

    /// <summary>
    /// Releases the web view, then activates the Panel_SelectLogin child of the GameObject named
    /// Anchor_Center and hides this panel through PanelRoot. GameObject.Find returns null when no
    /// object has that name.
    /// </summary>
    void OnClickOK()
    {
        if (null != webViewObject_Terms)
        {
            GameObject.Destroy(webViewObject_Terms);
            webViewObject_Terms = null;
        }

        GameObject.Find("Anchor_Center").transform.FindChild("Panel_SelectLogin").gameObject.SetActive(true);
        PanelRoot.Hide(this);
    }

}
