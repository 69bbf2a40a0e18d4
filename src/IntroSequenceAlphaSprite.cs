/*
 * Steps a tk2dSprite's alpha through alphaList over duration while keeping its RGB, and can
 * destroy the object at the end. Start sets the first alpha at once. With two or more entries, the
 * coroutine waits beginWait and then lerps between each consecutive pair of values.
 */
using UnityEngine;
using System.Collections;

public class IntroSequenceAlphaSprite : MonoBehaviour 
{
  [SerializeField] float[] alphaList;
  [SerializeField] float duration = 1;
  [SerializeField] float beginWait;

  [SerializeField] tk2dSprite sprite;
  [SerializeField] bool autoDestroy = true;

  void Start () 
  {
    // An empty list leaves the sprite untouched; a single entry only sets the alpha.
    if(alphaList.Length < 1) return;

    if(sprite == null)  
      sprite = GetComponent<tk2dSprite>();
    
    var color = sprite.color;
    color.a = alphaList[0];
    sprite.color = color;

    if(alphaList.Length >= 2)
      StartCoroutine(Coroutine_Show());
  }

  IEnumerator Coroutine_Show()
  {
    if(beginWait > 0)
    {
      yield return new WaitForSeconds(beginWait);
    }

    var colorOrigin = sprite.color;
    // Example: alphaList {0, 1, 0} with duration 1 gives two steps of 0.5 s each.
    var durationPerStep = duration / (alphaList.Length - 1);

    for(int index = 1; index < alphaList.Length; ++index)
    {
      var colorFrom = colorOrigin;
      colorFrom.a = alphaList[index-1];

      var colorTo = colorOrigin;
      colorTo.a = alphaList[index];

      foreach(var factor in Loops.LinearFactor(durationPerStep, 1f))
      {
        sprite.color = Color.Lerp(colorFrom, colorTo, factor);
        yield return new WaitForEndOfFrame();
      }
    }

    // Destruction happens only after every step has run.
    if(autoDestroy)
    {
      Destroy(gameObject);
    }
  }
}
