/*
 * After firstDelay, plays a random clip from fxClips at a random volume through the shared
 * IntroSequenceBGM effect source. It repeats at random gaps between minEmission and maxEmission
 * seconds until maxRepeatCount plays.
 */
using UnityEngine;
using System.Collections;

class IntroSequenceFxSoundSource: MonoBehaviour
{
  [SerializeField] int maxRepeatCount = 10; 
  [SerializeField] float volumeMin = 1;
  [SerializeField] float volumeMax = 1;
  [SerializeField] float minEmission = 1;
  [SerializeField] float maxEmission = 1;

  [SerializeField] AudioClip[] fxClips;

  [SerializeField] float firstDelay;

  void Start () 
  {
    StartCoroutine(Coroutine_FxSound());
  }

  IEnumerator Coroutine_FxSound()
  {
    yield return new WaitForSeconds(firstDelay);

    var count = 0;
    while(true)
    {
      count += 1;

      playClip();

      // The count is checked after playing, so maxRepeatCount 10 gives ten clips with nine waits,
      // and a value of zero or less still plays one.
      if(count >= maxRepeatCount)
      {
        break;
      }

      yield return new WaitForSeconds(Random.Range(minEmission, maxEmission));
    }
  }

  void playClip()
  {
    // An empty clip list plays nothing, but the loop still counts and waits.
    if(fxClips.Length <= 0)
    {
      return;
    }

    // The int overload of Random.Range excludes its upper bound, so the index stays inside the
    // array.
    var index = Random.Range(0, fxClips.Length);
    var volume = Random.Range(volumeMin, volumeMax);
    RootScript.Get<IntroSequenceBGM>().PlayOnce(fxClips[index], volume);
  }
}
