/*
 * Asks the player to confirm quitting. Enabling the object shows PopupBg and tweens the popup from
 * 0.1 scale to full size over 0.3 s. "Yes" calls LevelFacade.Quit. "No" hides the background and
 * shrinks the popup over 0.2 s, and the tween's finish callback then deactivates the object.
 */
using UnityEngine;

public class UIPanel_Close : MonoBehaviour
{
    public GameObject PopupBg;

    private void OnClick_Button_Yes()
    {
        LevelFacade.Quit();
    }

    private void OnClick_Button_No()
    {
        this.PopupBg.SetActive(false);

        PopupTweenScale(false);
    }

    void OnEnable()
    {
        PopupBg.SetActive(true);

        PopupTweenScale(true);
    }

    private void PopupTweenScale(bool i_bActive)
    {
        // This requires a TweenScale on the same object; its method and start scale are set before
        // TweenScale.Begin runs.
        TweenScale xTween = this.gameObject.GetComponent<TweenScale>();

        if (i_bActive == true)
        {
            xTween.method = UITweener.Method.EaseInOut;

            xTween.scale = new Vector3(0.1f, 0.1f, 0.1f);

            TweenScale.Begin(this.gameObject, 0.3f, new Vector3(1f, 1f, 1f));
        }
        else
        {
            xTween.method = UITweener.Method.EaseInOut;

            xTween.scale = new Vector3(1f, 1f, 1f);

            TweenScale.Begin(this.gameObject, 0.2f, new Vector3(0.1f, 0.1f, 0.1f));

            // The finish callback is attached only on the hide path, and it deactivates the whole
            // popup.
            xTween.onFinished = new UITweener.OnFinished(this.OnFinished);
        }
    }

    void OnFinished(UITweener tween)
    {
        this.gameObject.SetActive(false);
    }
}
