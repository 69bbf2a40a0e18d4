/*
 * State that plays the cheer animation named by cheerAnimName through the avatar's "Animation"
 * action. Being a public MonoBehaviour field, the name can be set per instance in the Unity
 * inspector. Both entry overloads behave the same and ignore any parameters. Only the completion
 * callback sets isComplete; no cancel callback is passed.
 */
using UnityEngine;
using GameKernel;

class AvatarState_NetMarionette_Cheer : AvatarState_NetMarionette
{
    public string cheerAnimName = "CHEER001";

    public override string ToString()
    {
        return "Cheer";
    }

    //-------------------------------------------------------------//
    //-- State Method
    //-------------------------------------------------------------//
    public override void OnEnterState(params object[] i_listParams)
    {
        base.OnEnterState();

        m_avatar.StartAction("Animation", OnCompleteCheerAnim, cheerAnimName, 1f, 0f, 0.3f, false);
    }
    public override void OnEnterState()
    {
        base.OnEnterState();

        m_avatar.StartAction("Animation", OnCompleteCheerAnim, cheerAnimName, 1f, 0f, 0.3f, false);
    }

    public override void OnExitState()
    {
        base.OnExitState();
    }

    //-------------------------------------------------------------//
    //--- Animation.
    //-------------------------------------------------------------//
    private void OnCompleteCheerAnim(AvatarAction i_avatarAction)
    {
        m_isComplete = true;
    }
}
