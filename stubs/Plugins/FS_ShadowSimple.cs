// Stands for the Fast Shadows plug-in's FS_ShadowSimple: a blob shadow of width girth, cast onto the layers in layerMask (drawing is the renderer's; nothing here draws).
using UnityEngine;

public class FS_ShadowSimple : MonoBehaviour
{
	public float girth = 1f;
	public LayerMask layerMask;
}
