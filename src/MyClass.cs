/*
 * Logs each ratio from FixedLoops.LinearFactor over a five-second play time, pausing one second
 * between entries.
 */
using UnityEngine;
using System.Collections;

class MyClass
{
    IEnumerator	Coroutine_MyCoroutine()
    {
        float playtime = 5.0f;
        foreach(float ratio in FixedLoops.LinearFactor(playtime, 1.0f))
        {
            Debug.Log("ratio " + ratio + " time " + Time.time);
            yield return new WaitForSeconds(1.0f);
        }
    }
}
