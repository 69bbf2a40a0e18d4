/*
 * Runs in edit mode too, holding two object lists and a vertex limit constant.
 */
using System.Collections.Generic;
using UnityEngine;

[ExecuteInEditMode]
public class MeshCombinator : MonoBehaviour {
    private const float MaxVertices = 65000f;
    public List<GameObject> CombinedGameObjects = new List<GameObject>();
    private List<GameObject> objectsUsed = new List<GameObject>();
}
