using UnityEngine;


[UIPanelPrefab("Prefabs/UI/Panel_SystemNotice", "Anchor_Center")]
public class UIPanel_SystemNotice : MonoBehaviour
{
    public GameObject bg;
    public GameObject bar_upper;

    private WebViewObject webViewObject;

    private static System.Action<string> jsCallback;
  
    private string pageURL = string.Empty;
    public string PageURL
    {
        get { return pageURL; }
        set { pageURL = value; }
    }

    private string linkURL = string.Empty;
    public string LinkURL
    {
        get { return linkURL; }
        set { linkURL = value; }
    }

    void Awake()
    {
        PanelRoot.Register<UIPanel_SystemNotice>(this);
    }

    void Start()
    {
        webViewObject = (new GameObject("WebViewObject")).AddComponent<WebViewObject>();
        webViewObject.Init(
            cb: (msg) =>
            {
                Debug.Log(string.Format("CallFromJS[{0}]", msg));
            });

        Vector3 worldCoord;

         // Takes the bottom left corner of the upper bar in world space, treating lossyScale as its
         // size.
         worldCoord = new Vector3(bar_upper.transform.position.x-bar_upper.transform.lossyScale.x/2, bar_upper.transform.position.y-bar_upper.transform.lossyScale.y/2, bar_upper.transform.position.z);

        worldCoord = UICamera.mainCamera.WorldToScreenPoint(worldCoord);



        // The distance from the screen top to that corner becomes the top margin, so the web view
        // fills the area below the bar.
        int marginTop = (int)(Screen.height - worldCoord.y);


        // Margins are in screen pixels.
        webViewObject.SetMargins(0, marginTop, 0, 0);

        webViewObject.LoadURL(pageURL);

        webViewObject.SetVisibility(true);

        webViewObject.transform.position = Vector3.zero;
        // Parenting under bg and moving to the NGUI layer keeps the object with this panel's
        // hierarchy.
        webViewObject.transform.parent = bg.transform;
        webViewObject.gameObject.layer = LayerMask.NameToLayer("NGUI");

        webViewObject.transform.localPosition = Vector3.zero ;
    }

    void OnClickClose()
    {
        // 메인 메뉴 버튼 변환
        RootScript.Get<SceneState_SelectChar>().ShowEventAndNotice();

        // 닫기
        if (null != webViewObject)
            Destroy(webViewObject);

        PanelRoot.Hide(this);
    }

    void OnClickLinkURL()
    {
        // An empty link does nothing.
        if(!string.IsNullOrEmpty(linkURL))
        {
            Application.OpenURL(linkURL);
        }
    }
}
