/*
 * Shows a notice page in a native web view placed under the top bar. It has an optional
 * external-link button and a "today" checkbox that records the notice index in PlayerPrefs. Set
 * Index, PageURL and LinkURL before Start runs, because Start loads pageURL once.
 */
using UnityEngine;

[UIPanelPrefab( "Prefabs/UI/Panel_EventAndNotice", "Anchor_Center" )]
public class UIPanel_EventAndNotice : MonoBehaviour
{
	public UICheckbox checkbox_today;
	public GameObject bg;
	public GameObject bar_upper;
	/// <summary>
	/// Created in Start and destroyed in OnClickClose.
	/// </summary>
	WebViewObject webViewObject;

	int index = 0;
	string pageURL = string.Empty;
	string linkURL = string.Empty;

	public GameObject OpenURL_BTN;

	public int Index
	{		
        get
        {
			return index;
        }
        set
        {
            index = value;
        }
    }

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

	public string LinkURL
	{		
        get
        {
			return linkURL;
        }
        set
        {
            linkURL = value;

			// Setting the link shows the button, and setting an empty link hides it.
			if( string.IsNullOrEmpty(linkURL) == false)
			{
				OpenURL_BTN.SetActive(true);
			}
			else
			{
				OpenURL_BTN.SetActive(false);
			}
        }
    }

	void Awake()
	{
		PanelRoot.Register<UIPanel_EventAndNotice>(this);
	}

	void Start()
	{
		webViewObject = (new GameObject("WebViewObject")).AddComponent<WebViewObject>();
		// Messages sent from the page's JavaScript are only logged.
		webViewObject.Init((msg) => {
			Debug.Log(string.Format("CallFromJS[{0}]", msg));
		});

		// Screen y of the top bar's lower-left corner, counted down from the screen top, is the web view's top margin; with a bar
		// scale height of 40 and the bar centered at world y 300, the corner sits at 280 before
		// projection.
		Vector3 temp = (bar_upper.transform.position + new Vector3(-bar_upper.transform.lossyScale.x/2, -bar_upper.transform.lossyScale.y/2, 0));
		Vector3 pos = UICamera.mainCamera.WorldToScreenPoint(temp);
		// Screen y counts up from the bottom, so it is subtracted from the height. For example,
		// with a height of 1280 and the corner projecting to y 1180, the top margin is 100 pixels.
		int topm = Screen.height - (int)pos.y;

		webViewObject.SetMargins(0, topm, 0, 0);
		webViewObject.LoadURL(pageURL);
		webViewObject.SetVisibility(true);

		webViewObject.transform.position = Vector3.zero;
		webViewObject.transform.parent = bg.transform;

		webViewObject.gameObject.layer = LayerMask.NameToLayer("NGUI");

		webViewObject.transform.localPosition = Vector3.zero;
	}

	void Update()
	{
		// Update only ever turns the button on; it never hides it.
		if( string.IsNullOrEmpty(linkURL) == false)
		{
			if( OpenURL_BTN.activeSelf == false )
			{
				OpenURL_BTN.SetActive(true);
			}
		}
	}
	
	void OnClickClose()
	{
		// ShowEventAndNotice is called on the scene state before this panel is destroyed.
		RootScript.Get<SceneState_SelectChar>().ShowEventAndNotice();

        if (checkbox_today.isChecked)
        {
            string str_temp = PlayerPrefs.GetString("EventAndNotice");
            // Each index is appended with an '&' terminator; for example, "1&" becomes "1&3&".
            // Nothing here clears the key.
            str_temp += string.Format("{0}&", index);
            PlayerPrefs.SetString("EventAndNotice", str_temp);
            PlayerPrefs.Save();
        }

		if (null != webViewObject)
		{
			// The web view is destroyed explicitly before the panel's own GameObject.
			Destroy(webViewObject);
		}
        Destroy(gameObject);
	}

	void OnClickLinkURL()
	{
		// An empty link does nothing.
		if(string.IsNullOrEmpty(linkURL) == false)
		{
			Application.OpenURL(linkURL);
		}
	}
}
