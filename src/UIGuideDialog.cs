/*
 * Shows a tutorial guide portrait with a series of localized lines, one at a time, each advancing
 * on a click. Show sets up the portrait, name and name colour, activates the object, and steps
 * through the lines through Coroutine_ShowDialog. When the last line is clicked, it hides itself
 * again. The click flag m_isClick is shared between OnClick and the line coroutine.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

public class UIGuideDialog : MonoBehaviour
{
	public UISprite guideSprite;
	public	UILabel guideLabel;
	public	UILabel guideNameLabel;

    bool m_isClick;

    /// <summary>
    /// Pass an empty line list and nothing is shown or changed.
    /// </summary>
    public IEnumerator Show(string i_stringGuideSprite, params string[] i_dialogList)
    {
        
        if (i_dialogList.Length == 0)
            yield break;

        guideSprite.spriteName = i_stringGuideSprite;

        Rect rect = guideSprite.atlas.GetSprite(i_stringGuideSprite).outer;
        // Scales the sprite to its atlas rectangle's outer width and height, so the portrait keeps
        // the size of its atlas image.
        guideSprite.transform.localScale = new Vector3(rect.width, rect.height, 1);
        guideNameLabel.text = LocaleString.Find("Tutorial.GuideName." + i_stringGuideSprite);

        //====采萌和黑羽的姓名颜色处理==================
        switch (i_stringGuideSprite)
        {
            case "tutorial_level_2":
            case "tutorial_level_3":
                // Colours are given in 0–255 steps divided by 255; for example, 156f/255f is about
                // 0.61.
                guideNameLabel.color = new Color(156f/255f, 221f/255f, 55f/255f);
                break;
            default:
                guideNameLabel.color = new Color(241f/255f,207f/255f,17f/255f);
                break;
        }
        
        // The object must be active before the loop, because each line is run with StartCoroutine
        // on this component.
        gameObject.SetActive(true);

        foreach (string stingDialog in i_dialogList)
        {
            yield return StartCoroutine(Coroutine_ShowDialog(stingDialog));
        }

        gameObject.SetActive(false);
    }

    public IEnumerator Coroutine_ShowDialog(string i_stringDialog)
    {
        guideLabel.text = LocaleString.Find(i_stringDialog);

        // Polls once per frame until a click sets the flag. Resetting it afterwards means each
        // line needs its own click.
        while (!m_isClick)
            yield return new WaitForEndOfFrame();

        m_isClick = false;
    }

    /// <summary>
    /// Sets the flag that ends the wait for the current dialog line; receives the click event on
    /// this object.
    /// </summary>
    void OnClick()
    {
        m_isClick = true;
    }
}
