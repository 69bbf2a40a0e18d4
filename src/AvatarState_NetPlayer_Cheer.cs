/*
 * Plays the animation named by cheerAnimName on either entry path and marks the state complete
 * when it finishes; entry parameters are ignored.
 */
using UnityEngine;

class AvatarState_NetPlayer_Cheer : AvatarState_NetPlayer
{
    /// <summary>
    /// Both OnEnterState overloads read this at entry, so changing it affects the next cheer
    /// played.
    /// </summary>
    public string cheerAnimName = "CHEER001";

    public AvatarState_NetPlayer_Cheer() : base()
    {
    }

    public override string ToString()
    {
        return "Cheer";
    }

    public override void OnEnterState(params object[] i_listParams)
    {
        base.OnEnterState();

        m_avatar.StartAction("Animation",
            new AvatarAction.delegateOnComplete(this.OnCompleteCheerAnim),
            new object[] { cheerAnimName, 1f, 0f, 0.3f, false});
    }

    public override void OnEnterState()
    {
        base.OnEnterState();

        m_avatar.StartAction("Animation",
            new AvatarAction.delegateOnComplete(this.OnCompleteCheerAnim),
            new object[] { cheerAnimName, 1f, 0f, 0.3f, false});
    }

    public override void OnExitState()
    {
            base.OnExitState();
    }


    private void OnCompleteCheerAnim(AvatarAction i_avatarAction)
    {
        m_isComplete = true;
    }
}
