/*
 * Slides a world-map part's flag and background sideways together to hide them. HideNow starts a
 * coroutine that moves both roots by hideDistance on x over hideDuration, keeping y and z. The
 * hiding flag is never cleared here, so only the first call animates; every later call ends at
 * once.
 */
using System.Collections;
using UnityEngine;


class UINode_WorldMapPart : MonoBehaviour
{
    [SerializeField]
    GameObject flagRoot;

    [SerializeField]
    GameObject backgroundRoot;

    bool hiding = false;

    [SerializeField]
    float hideDistance = 100f;

    [SerializeField]
    float hideDuration = 0.2f;

    public void HideNow(bool hideToLeft)
    {
        StartCoroutine(coroutine_Hide(hideToLeft));
    }

    IEnumerator coroutine_Hide(bool hideToLeft)
    {
        if (hiding)
            yield break;
        hiding = true;

        // For example, hideToLeft with hideDistance 100 moves a flag at x 40 to x -60.
        float move = hideToLeft ? -hideDistance : hideDistance;
        Vector3 beginFlag = flagRoot.transform.localPosition;
        Vector3 endFlag = new Vector3(beginFlag.x + move, beginFlag.y, beginFlag.z);
        Vector3 beginBack = backgroundRoot.transform.localPosition;
        Vector3 endBack = new Vector3(beginBack.x + move, beginBack.y, beginBack.z);

        // Both positions are interpolated with the same factor each frame, so the flag and
        // background stay in step.
        foreach (float factor in Loops.LinearFactor(hideDuration, 1f))
        {
            flagRoot.transform.localPosition = Vector3.Lerp(beginFlag, endFlag, factor);
            backgroundRoot.transform.localPosition = Vector3.Lerp(beginBack, endBack, factor);
            yield return new WaitForEndOfFrame();
        }
    }
}
