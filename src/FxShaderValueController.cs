/*
 * Animates shader values and light intensities on the scene's FxShaderValueTarget over duration
 * seconds. Start finds the target through RootScript, starts the coroutine and optionally plays a
 * sound. For each factor yielded by Loops.LinearFactor, the coroutine passes curve's value to
 * updateValues, which lerps every configured float, color and light entry between its begin and
 * end. OnDestroy passes 1 directly to updateValues, not curve.Evaluate(1).
 */
using System;
using UnityEngine;
using System.Collections;

class FxShaderValueController : MonoBehaviour
{
  public enum ValueTarget { BG, Hero };

  [Serializable]
  public class FloatProperty
  {
    /// <summary>
    /// BG entries go to the target's fixed renderers through SetValue; Hero entries go to the lobby
    /// party renderers through SetHeroShaderValue.
    /// </summary>
    public ValueTarget target = ValueTarget.BG;
    public float begin = 0f;
    public string propertyName = string.Empty;
    public float end = 1f;
  }

  [Serializable]
  public class ColorProperty
  {
    public ValueTarget target = ValueTarget.BG;
    public string propertyName = string.Empty;
    public Color begin = new Color(0f, 0f, 0f, 0f);
    public Color end = new Color(1f, 1f, 1f, 1f);
  }

  [Serializable]
  public class LightProperty
  {
    public string lightName = string.Empty;
    public float intensityBegin = 1f;
    public float intensityEnd = 1f;
  }

  [SerializeField]
  FloatProperty[] floatValues;
  [SerializeField]
  ColorProperty[] colorValues;
  [SerializeField]
  LightProperty[] lightValues;

  FxShaderValueTarget valueTarget;
  
  [SerializeField]
  string fxSound = string.Empty;

  [SerializeField]
  float duration = 1f;
  [SerializeField]
  AnimationCurve curve = new AnimationCurve(
    new Keyframe(0f, 0f),
    new Keyframe(1f, 1f));


  void Start()
  {
    valueTarget = RootScript.Get<FxShaderValueTarget>();
    StartCoroutine(coroutine_update());
    if (!string.IsNullOrEmpty(fxSound)) {
      AudioManager.instance.PlayOneShot(1, fxSound, true);
    }
  }

  void OnDestroy()
  {
    // 마무리 짓다.
    updateValues(1f);
  }

  System.Collections.IEnumerator coroutine_update()
  {
    foreach (var factor in Loops.LinearFactor(duration, 1f)) {

      // Stops the animation once the target is gone, or if it was never found.
      if (valueTarget == null) {
        break;
      }

      float curveValue = curve.Evaluate(factor);

      updateValues(curveValue);
      // Waiting for the end of the frame advances the animation one step per frame.
      yield return new WaitForEndOfFrame();
    }
  }

  void updateValues(float curveValue)
  {
    if (valueTarget == null) {
      return;
    }

    //float:
    for (int i = 0, iend = floatValues.Length; i < iend; ++i) {
      FloatProperty prop = floatValues[i];
      // Entries with an empty property name are skipped.
      if (string.IsNullOrEmpty(prop.propertyName)) {
        continue;
      }
      float result = MathTA.LerpEx(prop.begin, prop.end, curveValue);
      if (prop.target == ValueTarget.BG) {
        valueTarget.SetValue(prop.propertyName, result);
      }
      else if (prop.target == ValueTarget.Hero) {
        valueTarget.SetHeroShaderValue(prop.propertyName, result);
      }
    }

    for (int i = 0, iend = colorValues.Length; i < iend; ++i) {
      ColorProperty prop = colorValues[i];
      if (string.IsNullOrEmpty(prop.propertyName)) {
        continue;
      }
      // Color.Lerp clamps the curve value to 0..1. For example, black to white at 0.5 gives (0.5,
      // 0.5, 0.5, 0.5).
      Color result = Color.Lerp(prop.begin, prop.end, curveValue);
      if (prop.target == ValueTarget.BG) {
        valueTarget.SetValue(prop.propertyName, result);
      }
      else if (prop.target == ValueTarget.Hero) {
        valueTarget.SetHeroShaderValue(prop.propertyName, result);
      }
    }

    for (int i = 0, iend = lightValues.Length; i < iend; ++i) {
      LightProperty prop = lightValues[i];
      if (string.IsNullOrEmpty(prop.lightName)) {
        continue;
      }
      float result = MathTA.LerpEx(prop.intensityBegin, prop.intensityEnd, curveValue);
      // Every light token with this name on the target is set.
      valueTarget.SetLightIntensity(prop.lightName, result);
    }

  }
}
