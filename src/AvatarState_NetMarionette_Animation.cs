/*
 * State that plays one animation on the marionette and reports when it is done. Given at least one
 * parameter, it passes the first to the avatar's "Animation" action, and both completion and
 * cancellation mark the state complete. Given no parameters, or entered through the parameterless
 * overload, it completes at once without playing anything. Exit only does the base cleanup.
 */
using UnityEngine;
using GameKernel;

class AvatarState_NetMarionette_Animation : AvatarState_NetMarionette
{
    public override string ToString()
    {
        return "Animation";
    }

    //-------------------------------------------------------------//
    //-- State Method
    //-------------------------------------------------------------//
    public override void OnEnterState(params object[] i_listParams)
    {
        base.OnEnterState();

        if (i_listParams.Length > 0) {
            m_avatar.StartAction("Animation", OnCompleteAnimation, OnCancelAnimation, i_listParams[0], 1f, 0f, 0.3f, false);
        }
        else {
            m_isComplete = true;
        }
    }

    public override void OnEnterState()
    {
        base.OnEnterState();

        m_isComplete = true;
    }

    public override void OnExitState()
    {
        base.OnExitState();
    }

    //-------------------------------------------------------------//
    //--- Animation.
    //-------------------------------------------------------------//
    private void OnCompleteAnimation(AvatarAction i_avatarAction)
    {
        m_isComplete = true;
    }

    private void OnCancelAnimation()
    {
        m_isComplete = true;
    }
}
