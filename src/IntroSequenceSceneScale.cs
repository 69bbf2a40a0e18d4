/*
 * Animates this object's local scale and position through a list of steps. The first step is
 * applied at once as the starting pose. Each later step is tweened from the current values to its
 * targets over its duration, using a linear, sine or power curve from FixedLoops. The steps run
 * one after another in one coroutine, sharing nextStepIndex. With autoDestroy set, the object is
 * destroyed after the last tweened step.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 인트로 시퀀스를 스케일의 변화로 처리
/// </summary>
public class IntroSequenceSceneScale : MonoBehaviour
{
    public enum ScaleType
    {
        Linear,
        Sin,
        Pow
    }

    [System.Serializable]
    public class ScaleInfo
    {
        public ScaleType scaleType = ScaleType.Linear;
        public float duration = 10.0f;
        public Vector3 targetPosition = new Vector3(0.0f, 0.0f, 0.0f);
        public Vector3 targetScale = new Vector3(1.0f, 1.0f, 1.0f);
        /// <summary>
        /// Used only by ScaleType.Pow, as the exponent argument to FixedLoops.PowFactor.
        /// </summary>
        public float powFactor = 1.0f;
    }

    [UnityEngine.SerializeField]
    private ScaleInfo[] steps = null;

    [UnityEngine.SerializeField]
    private bool autoDestroy = false;

    private int nextStepIndex = 0;

    #region unity
    void Start()
    {
        // steps must be assigned. An empty array leaves the transform untouched, and a single step
        // is only a static pose with no coroutine.
        if (steps.Length < 1)
            return;

        ScaleInfo firstStep = this.getNextStep();
        this.transform.localScale = firstStep.targetScale;
        this.transform.localPosition = firstStep.targetPosition;

        if (steps.Length < 2)
            return;

        StartCoroutine(Coroutine_Step());
    }
    #endregion

    #region coroutine
    /// <summary>
    /// Advances the shared nextStepIndex and returns null past the end, which is what ends the loop
    /// in Coroutine_Step.
    /// </summary>
    private ScaleInfo getNextStep()
    {
        if (this.nextStepIndex >= this.steps.Length)
            return null;

        return this.steps[this.nextStepIndex++];
    }

    IEnumerator Coroutine_Step()
    {
        ScaleInfo currentStep = this.getNextStep();
        while (currentStep != null)
        {
            // Waiting on the nested coroutine makes the steps run strictly in order, never
            // overlapping.
            yield return StartCoroutine(Coroutine_Zoom(currentStep));

            currentStep = this.getNextStep();
        }
    }

    IEnumerator Coroutine_Zoom(ScaleInfo scaleInfo)
    {
        Vector3 scaleFrom = this.transform.localScale;
        Vector3 scaleTo = scaleInfo.targetScale;
        // Only x and y are tweened; the z scale stays at its current value.
        scaleTo.z = scaleFrom.z;

        IEnumerable<float> loop = null;
        switch (scaleInfo.scaleType)
        {
            case ScaleType.Linear:
                loop = FixedLoops.LinearFactor(scaleInfo.duration, 1.0f);
                break;

            case ScaleType.Sin:
                loop = FixedLoops.SinFactor(scaleInfo.duration, 1.0f);
                break;

            case ScaleType.Pow:
                loop = FixedLoops.PowFactor(scaleInfo.duration, scaleInfo.powFactor, 1.0f);
                break;
        }

        // A null loop is possible only for a scaleType value outside the three enum members.
        if (loop == null)
        {
            Debug.LogError("null loop");
            yield break;
        }

        Vector3 positionFrom = this.transform.localPosition;
        Vector3 positionTo = scaleInfo.targetPosition;

        foreach (float factor in loop)
        {
            // Each factor is applied after a fixed update, so the tween advances once per physics
            // step rather than once per rendered frame.
            yield return new WaitForFixedUpdate();
            this.transform.localScale = Vector3.Lerp(scaleFrom, scaleTo, factor);
            this.transform.localPosition = Vector3.Lerp(positionFrom, positionTo, factor);
        }

        // With autoDestroy the object is destroyed once the last animated step has finished.
        if (this.autoDestroy && this.nextStepIndex >= this.steps.Length)
            UnityEngine.GameObject.Destroy(this.gameObject);

        yield break;
    }
    #endregion
}
