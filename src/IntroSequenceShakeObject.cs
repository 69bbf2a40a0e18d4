/*
 * Jitters an object around its starting local position, and optionally its scale, on every frame
 * for as long as it lives. Offsets are random in [0, shakeDistance] on x and [0, shakeVertical] on
 * y, so the object only shifts right and up from its start.
 */
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// 비행기 🐥🐔🐥🐔🐥🐔🐥🐔
/// </summary>
public class IntroSequenceShakeObject : MonoBehaviour
{
    [UnityEngine.SerializeField]
    private float shakeVertical = 0.0f;

    [UnityEngine.SerializeField]
    private float shakeDistance = 3.0f;

    [UnityEngine.SerializeField]
    private float shakeScale = 1.0f;

    private Vector3 beginPosition = new Vector3();
    private Vector3 beginScale = new Vector3();

    #region unity
    void Awake()
    {
        // Captured in Awake, before Start begins shaking, so every offset is measured from the
        // original pose.
        this.beginPosition = this.transform.localPosition;
        this.beginScale = this.transform.localScale;
    }

    void Start()
    {
        StartCoroutine(Coroutine_Shake());
    }
    #endregion

    #region
    IEnumerator Coroutine_Shake()
    {
        while (true)
        {
            Vector3 newPosition = this.beginPosition;
            newPosition.x += UnityEngine.Random.Range(0.0f, this.shakeDistance);
            newPosition.y += UnityEngine.Random.Range(0.0f, this.shakeVertical);

            // The new position is chosen first and applied after the frame has rendered.
            yield return new UnityEngine.WaitForEndOfFrame();
            this.transform.localPosition = newPosition;

            // A shakeScale of 1 leaves the scale alone, while for example 1.2 gives 1.0 to 1.2
            // times beginScale on each frame.
            if (this.shakeScale != 1.0f)
                this.transform.localScale = this.beginScale * UnityEngine.Random.Range(1.0f, this.shakeScale);
        }
    }
    #endregion
}
