/*
 * Registers itself with RootScript in Awake so that effect controllers can find it, then applies
 * named float or color shader values and light intensities. SetValue writes to the fixed renderers
 * array. SetHeroShaderValue writes to every renderer under the lobby leader and the two party
 * avatars taken from LobbyBGRoot, and under additionalHeroObjects; these renderers are gathered
 * again on each call. Shader values are set only on materials that have the property.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

class FxShaderValueTarget : MonoBehaviour
{
  [Serializable]
  public class LightToken
  {
    /// <summary>
    /// Several tokens may share a lightName, and SetLightIntensity sets each one that matches.
    /// </summary>
    public Light light;
    public string lightName = string.Empty;
  }

  [SerializeField]
  Renderer[] renderers;

  [SerializeField]
  LightToken[] lights;

  [SerializeField]
  GameObject[] additionalHeroObjects;


  void Awake()
  {
    RootScript.Register<FxShaderValueTarget>(this);
  }

  public void SetLightIntensity(string lightName, float intensity)
  {
    for (int i = 0, iend = lights.Length; i < iend; ++i) {
      LightToken token = lights[i];
      // There is no early exit, so every token with this name is updated, and null lights are
      // skipped.
      if (token.lightName != lightName) {
        continue;
      }
      if (token.light == null) {
        continue;
      }
      token.light.intensity = intensity;
    }
  }

  public void SetHeroShaderValue(string valueName, float value)
  {
    // collect renderers.
    foreach (var avatar in getAllLobbyAvatar()) {
      // GetComponentsInChildren without includeInactive returns only active renderers, including
      // any on the avatar's own object.
      var rends = avatar.transform.GetComponentsInChildren<Renderer>();
      setValue(rends, valueName, value);
    }

    for (int i=0, iend=additionalHeroObjects.Length; i<iend; ++i) {
      var go = additionalHeroObjects[i];
      if (go == null) {
        continue;
      }
      var rends = go.transform.GetComponentsInChildren<Renderer>();
      setValue(rends, valueName, value);
    }
  }

  public void SetHeroShaderValue(string valueName, Color value)
  {
    // collect renderers.
    foreach (var avatar in getAllLobbyAvatar()) {
      var rends = avatar.transform.GetComponentsInChildren<Renderer>();
      setValue(rends, valueName, value);
    }

    for (int i = 0, iend = additionalHeroObjects.Length; i < iend; ++i) {
      var go = additionalHeroObjects[i];
      if (go == null) {
        continue;
      }
      var rends = go.transform.GetComponentsInChildren<Renderer>();
      setValue(rends, valueName, value);
    }
  }

  public void SetValue(string valueName, float value)
  {
    setValue(renderers, valueName, value);
  }

  public void SetValue(string valueName, Color value)
  {
    setValue(renderers, valueName, value);
  }

  /// <summary>
  /// Lazily yields the avatars of the leader, party 1 and party 2 slots, in that order, skipping
  /// empty slots.
  /// </summary>
  IEnumerable<Avatar> getAllLobbyAvatar()
  {
    var bgRoot = RootScript.Get<LobbyBGRoot>();
    
    //leader
    Avatar avatarLeader = bgRoot.GetNode(Player_Info.ePartySlot.eLeader).Avatar;
    if (avatarLeader != null) {
      yield return avatarLeader;
    }

    Avatar avatar1 = bgRoot.GetNode(Player_Info.ePartySlot.eParty_1).Avatar;
    if (avatar1 != null) {
      yield return avatar1;
    }

    Avatar avatar2 = bgRoot.GetNode(Player_Info.ePartySlot.eParty_2).Avatar;
    if (avatar2 != null) {
      yield return avatar2;
    }
  }

  void setValue(Renderer[] targetRenderers, string valueName, float value)
  {
    for (int i = 0, iend = targetRenderers.Length; i < iend; ++i) {
      Renderer rend = targetRenderers[i];
      if (rend == null) {
        continue;
      }
      // Reading Renderer.material gives this renderer its own material instance, so the change
      // does not reach other renderers that use the original shared material.
      Material mat = rend.material;
      if (mat == null || !mat.HasProperty(valueName)) {
        continue;
      }
      mat.SetFloat(valueName, value);
    }
  }

  void setValue(Renderer[] targetRenderers, string valueName, Color value)
  {
    for (int i = 0, iend = targetRenderers.Length; i < iend; ++i) {
      Renderer rend = targetRenderers[i];
      if (rend == null) {
        continue;
      }
      // Same property check as the float overload; a shader without the property is left
      // unchanged.
      Material mat = rend.material;
      if (mat == null || !mat.HasProperty(valueName)) {
        continue;
      }
      mat.SetColor(valueName, value);
    }
  }

}
