/*
 * Opens and closes a popup by scaling it vertically. Enabling the object shows the background and
 * grows the popup from 0.01 to full height in 0.3 seconds. The close button hides the background
 * and shrinks the popup in 0.2 seconds, after which OnFinished deactivates the object.
 */
using UnityEngine;

public class UIPanel_WorldMap : MonoBehaviour {

    public GameObject PopupBg = null;

    void Start () {
	}

	void Update () {
	}

    void OnClick_Button_Close()
    {
        PopupBg.SetActive(false);
        PopupTweenScale(false);
    }
	
    void OnEnable()
    {
        PopupBg.SetActive(true);
        PopupTweenScale(true);
    }
    void PopupTweenScale(bool i_bActive)       //! 팝업창 이펙트효과
    {
        TweenScale _tweenScale = gameObject.GetComponent<TweenScale>();

        if (true == i_bActive)
        {
            _tweenScale.method = UITweener.Method.EaseInOut;
            _tweenScale.scale = new Vector3(1, 0.01f, 1);
            TweenScale.Begin(this.gameObject, 0.3f, new Vector3(1, 1, 1));
        }
        else
        {
            _tweenScale.method = UITweener.Method.EaseInOut;
            _tweenScale.scale = new Vector3(1, 1, 1);
            TweenScale.Begin(this.gameObject, 0.2f, new Vector3(1, 0.01f, 1));

            // The deactivating callback is attached only when closing, after Begin has started the
            // tween.
            _tweenScale.onFinished = OnFinished;
        }
    }

    void OnFinished(UITweener tween)
    {
        gameObject.SetActive(false);
    }

}
