/*
 * Plays a one-off animation named by the first entry parameter and ends the state when that
 * animation completes or is cancelled. With no parameters, or through the parameterless entry, the
 * state completes at once.
 */
using UnityEngine;

class AvatarState_NetPlayer_Animation : AvatarState_NetPlayer
{
    public AvatarState_NetPlayer_Animation() : base()
    {
    }

    public override string ToString()
    {
        return "Animation";
    }

    public override void OnEnterState(params object[] i_listParams)
    {
        base.OnEnterState();

        // Both the complete and the cancel callbacks are registered, so the state ends either way.
        if (i_listParams.Length > 0)
            m_avatar.StartAction("Animation",
                new AvatarAction.delegateOnComplete(this.OnCompleteAnimation),
                new AvatarAction.delegateOnCancel(this.OnCancelAnimation),
                new object[] { i_listParams[0], 1f, 0f, 0.3f, false });
        else
            m_isComplete = true;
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


    private void OnCompleteAnimation(AvatarAction i_avatarAction)
    {
        m_isComplete = true;
    }

    private void OnCancelAnimation()
    {
        m_isComplete = true;
    }
}
