/*
 * Shows a message set before Start. Its single button quits the application, first opening LinkURL
 * when IsUpdate is set.
 */
using UnityEngine;


[UIPanelPrefab("Prefabs/UI/Panel_SystemPopUp", "Anchor_Center")]
public class UIPanel_SystemPopUp : MonoBehaviour
{
    public UILabel label_Notice;

    private bool isUpdate = false;
    private string linkURL = string.Empty;
    private string message = string.Empty;

    public string LinkURL
    {
        set { linkURL = value; }
    }

    public string Message
    {
        set { message = value; }
    }

    public bool IsUpdate
    {
        set { isUpdate = value; }
    }

    void Awake()
    {
        PanelRoot.Register<UIPanel_SystemPopUp>(this);
    }

    void Start()
    {
        // Message is read only here, so setting it after Start does not change the label.
        label_Notice.text = message;
    }

    void OnClick_Button()
    {
        // When isUpdate is set and linkURL is empty, the click does nothing and the popup stays
        // open.
        if(isUpdate == true)
        {
            if (!string.IsNullOrEmpty(linkURL))
            {
                Application.OpenURL(linkURL);

                LevelFacade.Quit();
            }
        }
        else
        {
            LevelFacade.Quit();
        }
    }
}
