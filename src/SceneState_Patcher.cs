/*
 * SceneState subclass that adds no behaviour and only defers its Update to the base class.
 */
using UnityEngine;

public class SceneState_Patcher : SceneState
{
    public SceneState_Patcher()
    {
    }

    void Start()
    {
    }

    protected override void Update()
    {
        base.Update();
    }
}
