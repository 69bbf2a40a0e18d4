/*
 * Plays a one-shot pulse: over duration, scales the object from scaleBegin to scaleEnd times its
 * original scale and fades the tk2dSprite's alpha from alphaBegin to alphaEnd along
 * Loops.SinFactor, then destroys it.
 */
using UnityEngine;
using System.Collections;

public class IntroSequenceStormCore: MonoBehaviour
{
  [SerializeField] float duration = 0.3f;
  [SerializeField] float alphaBegin = 0.5f;
  [SerializeField] float alphaEnd;
  [SerializeField] float scaleBegin = 1f;
  [SerializeField] float scaleEnd = 1.3f;

  void Start()
  {
    StartCoroutine(Coroutine_Show());
  }

  IEnumerator Coroutine_Show()
  {
    // The scale captured here is the base. Example: an original scale of 2 with the defaults grows
    // from 2 to 2.6.
    var scaleOrigin = transform.localScale; 
    var script = GetComponent<tk2dSprite>();
    var colorOrigin = script.color;


    var colorFrom = colorOrigin;
    colorFrom.a = alphaBegin;

    var colorEnd = colorOrigin;
    colorEnd.a = alphaEnd;

    foreach( var factor in Loops.SinFactor(duration, 1) )
    {

      transform.localScale = scaleOrigin * Mathf.Lerp(scaleBegin, scaleEnd, factor);
      script.color = Color.Lerp(colorFrom, colorEnd, factor);

      yield return new WaitForEndOfFrame();
    }

    Destroy(gameObject);
  }
}
