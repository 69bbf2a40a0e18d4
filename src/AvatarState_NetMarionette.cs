/*
 * Base for marionette states: caches the Avatar_NetMarionette on this GameObject, and
 * InitEnterState resets the base flags without running any subclass OnEnterState.
 */
using UnityEngine;

public class AvatarState_NetMarionette : AvatarState 
{
    protected Avatar_NetMarionette master;

    //-------------------------------------------------------------//
    //-- Initialize
    //-------------------------------------------------------------//
    public override void InitializeAvatarState()
    {
        base.InitializeAvatarState();

        master = GetComponent<Avatar_NetMarionette>();
    }

    public void InitEnterState()
    {
        base.OnEnterState();
    }
}
