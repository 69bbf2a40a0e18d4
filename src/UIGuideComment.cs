/*
 * Shows a localized guide text in its framed label by activating its GameObject; Hide deactivates
 * it again.
 */
using UnityEngine;

public class UIGuideComment : MonoBehaviour
{
    public UIFramedLabel framedLabel;

    public void Show(string i_stringComment)
    {
        framedLabel.Label.text = LocaleString.Find(i_stringComment);
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }
}
