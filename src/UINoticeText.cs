/*
 * Shows a notice by writing the label text, then running a coroutine that makes the label and both
 * sprites opaque, resets the scale, optionally vibrates and plays a sound, runs each scale tween
 * in turn and finally fades all three out. Setting the text restarts this sequence. Start can hide
 * everything until the first notice.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UINoticeText : MonoBehaviour
{
 [Serializable]
 public class ScaleEffect
 {
  public float duration;
  public Vector3 scale = Vector3.zero;
 }

 [Serializable]
 public class FadeEffect
 {
  public float delay;
  public float duration;
 }
 
 public UISprite foregroundSprite;
 public UISprite backgroundSprite;
 public UILabel noticeLabel;
 public PlaySoundOneShot noticeSound;
 public bool isVibrate;
 public bool hideOnStart = true;

 public List<ScaleEffect> scaleEffectList = new List<ScaleEffect>();
 public FadeEffect fadeoutEffect = new FadeEffect();

 public string text
 {
  get
  {
   // Gives null when no label is assigned.
   return (!noticeLabel) ? null : noticeLabel.text;
  }

  set
  {
   SetText(value);
  }
 }

 public Color color
 {
  set
  {
   noticeLabel.color = value;
  }
 }

 void Start()
 {
  if(hideOnStart)
  {
   if( null != noticeLabel )
   {
    noticeLabel.alpha = 0;
   }
  
   if( null != backgroundSprite )
   {
    backgroundSprite.alpha = 0;
   }
   
   if( null != foregroundSprite )
   {
    foregroundSprite.alpha = 0;
   }
  }
 }

 private void SetText(string i_stringMessage)
 {
  if (null == noticeLabel)
  {
   // Without a label the effect is not started.
   return;
  }

  noticeLabel.text = i_stringMessage;
  StartTextEffect();
 }

 public void StartTextEffect()
 {
  // Cancels any running sequence so two never fight over alpha and scale.
  StopAllCoroutines();

  StartCoroutine(Coroutine_TextEffect());
 }

 IEnumerator Coroutine_TextEffect()
 {
  if (null != noticeLabel)
  {
   noticeLabel.alpha = 1;
  }
  if (null != backgroundSprite)
  {
   backgroundSprite.alpha = 1;
  }
  if (null != foregroundSprite)
  {
   foregroundSprite.alpha = 1;
  }
  // Resets scale so a new sequence ignores where a cancelled tween stopped.
  transform.localScale = new Vector3(1, 1, 1);

  if (isVibrate)
  {
   VibrateFacade.VibrateNotify(0.5f);
  }
  if (null != noticeSound)
  {
   noticeSound.Play();
  }

  foreach(ScaleEffect scaleEffect in scaleEffectList)
  {
   TweenScale tween = TweenScale.Begin(gameObject, scaleEffect.duration, scaleEffect.scale);
   tween.method = UITweener.Method.EaseInOut;
   
   // Waiting the tween's duration chains the steps, each starting from the last one's end scale.
   yield return new WaitForSeconds(scaleEffect.duration);
  } //of foreach

  // A zero duration skips the fade, leaving the notice visible.
  if (fadeoutEffect.duration != 0)
  {
   yield return new WaitForSeconds(fadeoutEffect.delay);

   foreach (float factor in Loops.SinFactor(fadeoutEffect.duration, 1f))
   {
    if (null != noticeLabel)
    {
     // Alpha falls as the factor rises; a factor of 0.25 gives alpha 0.75.
     noticeLabel.alpha = 1 - factor;
    }
    if (null != backgroundSprite)
    {
     backgroundSprite.alpha = 1 - factor;
    }
    if (null != foregroundSprite)
    {
     foregroundSprite.alpha = 1 - factor;
    }

    yield return new WaitForEndOfFrame();
   }
  }
 }	
}
