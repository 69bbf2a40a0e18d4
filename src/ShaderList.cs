/*
 * Holds a list of shaders assigned in the Unity inspector.
 */
using UnityEngine;
using System.Collections.Generic;

public class ShaderList : MonoBehaviour
{
    public List<Shader> shaderList = new List<Shader>();
}
