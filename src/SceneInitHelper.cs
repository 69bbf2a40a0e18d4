/*
 * Calls InitializeScene on every listed initializer in order at Start, then destroys its own game
 * object.
 */
using UnityEngine;
using System.Collections.Generic;
using static RootScript;

public class SceneInitHelper : MonoBehaviour
{
    public List<ISceneInitializer> initializers = new List<ISceneInitializer>();

	void Start ()
    {
        foreach (var x in initializers)
        {
            x.InitializeScene();
        }

        Destroy(this.gameObject);
    }
}
