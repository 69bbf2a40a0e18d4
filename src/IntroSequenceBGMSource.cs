/*
 * After an optional delay, asks the shared IntroSequenceBGM to play clipBGM with a fade of
 * durationFadeInOut, or to fade out the current music when no clip is set.
 */
using UnityEngine;
using System.Collections;

class IntroSequenceBGMSource: MonoBehaviour
{
  [SerializeField] AudioClip clipBGM;
  [SerializeField] float delay;
  [SerializeField] bool loop = true;

  [SerializeField] float durationFadeInOut = 0.5f;

  IEnumerator Start()
  {
    if(delay > 0)
    {
      yield return new WaitForSeconds(delay);
    }

    if(clipBGM == null)
    {
      RootScript.Get<IntroSequenceBGM>().Stop(durationFadeInOut);
      yield break;
    }

    RootScript.Get<IntroSequenceBGM>().Play(clipBGM, loop, durationFadeInOut);
  }
}
