/*
 * Fades a UI sprite's alpha over a given time with two coroutines. Fade-in runs alpha from 1 down
 * to 0 and raises IsFadeInProcess while it runs; fade-out runs alpha from 0 up to 1.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


[UIPanelPrefab(@"Prefabs/UI/Common/FadePanel", "Anchor_Center")]
public class UIPanel_Fade : MonoBehaviour {

    public UISprite fadeSprite;

    /// <summary>
    /// Set only during Coroutine_FadeIn; Coroutine_FadeOut leaves it unchanged.
    /// </summary>
    protected bool isFadeInProcess = false;
    public bool IsFadeInProcess {
        get { return isFadeInProcess; }
    }

	void Awake() {
		PanelRoot.Register<UIPanel_Fade>( this );
        // The sprite stays hidden until one of the fade coroutines enables it.
        fadeSprite.enabled = false;
	}

    /// <summary>
    /// 알파값이 1에서 0으로 이동
    /// </summary>
    public IEnumerator Coroutine_FadeIn(float i_fTime) {
        isFadeInProcess = true;
        // Alpha is set before the sprite is enabled, so the first visible frame starts at the
        // fade's start value and not at an alpha left over from before.
        fadeSprite.alpha = 1.0f;
        fadeSprite.enabled = true;
        foreach (float factor in RealTimeLoops.LinearFactor(i_fTime)) {
            fadeSprite.alpha = 1.0f - factor;
            yield return new WaitForEndOfFrame();
        }
        isFadeInProcess = false;
    }

    /// <summary>
    /// 알파값이 0 -> 1로 이동
    /// </summary>
    public IEnumerator Coroutine_FadeOut(float i_fTime) {
        fadeSprite.alpha = 0.0f;
        fadeSprite.enabled = true;
        foreach (float factor in RealTimeLoops.LinearFactor(i_fTime)) {
            fadeSprite.alpha = factor;
            yield return new WaitForEndOfFrame();
        }
    }
}
