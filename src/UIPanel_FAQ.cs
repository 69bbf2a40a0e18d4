/*
 * Shows the page at PageURL in a native web view placed just below the upper bar. PageURL has to
 * be set before Start runs, because the page is loaded only once there. Closing through the undo
 * stack destroys the web view component and hides the panel.
 */
using UnityEngine;

[UIPanelPrefab("Prefabs/UI/Panel_FAQ", "Anchor_Center")]
public class UIPanel_FAQ : MonoBehaviour
{
	private WebViewObject webViewObject;

    public string PageURL
    {
        get
        {
            return pageURL;
        }
        set
        {
            pageURL = value;
        }
    }

    private void Awake()
    {
        PanelRoot.Register<UIPanel_FAQ>(this, null);
        UndoRoot.StackCommand(this, new UndoRoot.UndoCommand(this.OnClickClose), false);
    }

    private void Start()
    {
		// The web view lives on a new GameObject; the Init callback only logs messages sent from
		// the page's JavaScript.
		webViewObject = (new GameObject("WebViewObject")).AddComponent<WebViewObject>();
		webViewObject.Init(
            (msg) =>
            {
				Debug.Log(string.Format("CallFromJS[{0}]", msg));
            });

        // Takes the bottom-left corner of the upper bar from its world position and half its lossy
        // scale.
        Vector3 max = bar_upper.transform.position;
        Vector3 pos = new Vector3(max.x - bar_upper.transform.lossyScale.x / 2, bar_upper.transform.position.y - bar_upper.transform.lossyScale.y / 2, bar_upper.transform.position.z);

        // Screen coordinates start at the bottom left, so subtracting y from the screen height
        // gives the distance from the top; for example a height of 1920 and y = 1760 gives a
        // margin of 160.
        pos = UICamera.mainCamera.WorldToScreenPoint(pos);
        // The distance from the screen top to the bar's bottom edge becomes the web view's top margin.
        int TopMargin = (int)(Screen.height - pos.y);

        webViewObject.SetMargins(0, TopMargin, 0, 0);
        // The URL is read only here, so later changes to PageURL do not reload the page.
        webViewObject.LoadURL(pageURL);
        webViewObject.SetVisibility(true);

        webViewObject.transform.position = Vector3.zero;
        // Parenting under bg on the NGUI layer keeps the web view's object inside the panel's UI
        // hierarchy.
        webViewObject.transform.parent = bg.transform;
        webViewObject.gameObject.layer = LayerMask.NameToLayer("NGUI");
        webViewObject.transform.localPosition = Vector3.zero;
    }

    private void OnClickClose()
    {
        // The null check covers a close before Start has created the web view.
        if (null != webViewObject)
        {
            Destroy(webViewObject);
        }

        PanelRoot.Hide(this);
    }

    public GameObject bg;
    public GameObject bar_upper;

    private string pageURL = string.Empty;
}
