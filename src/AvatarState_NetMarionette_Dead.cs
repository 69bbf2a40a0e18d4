/*
 * Plays the DIE001 animation on entry and destroys the avatar's game object through AvatarManager
 * when isDestroyAvatarOnDead is set. The destroy check runs when the animation completes, when it
 * is cancelled, and when the state is exited. Both entry overloads ignore any parameters and
 * behave the same.
 */
using UnityEngine;

class AvatarState_NetMarionette_Dead : AvatarState_NetMarionette
{
    public AvatarState_NetMarionette_Dead()
    {
    }

    #region function
    public override string ToString()
    {
        return "Dead";
    }

    public override void OnEnterState(params object[] i_listParams)
    {
        base.OnEnterState();

        // After the two callbacks come the animation name and speed 1.0, then 3.0 in the slot
        // where the skill states pass their action's ExitTime.
        m_avatar.StartAction(
        "Animation",
        OnCompleteAction,
        OnCancel,
        "DIE001",
        1.0f,
        3.0f,
        0.0f,
        false);
    }

    public override void OnEnterState()
    {
        base.OnEnterState();

        m_avatar.StartAction(
        "Animation",
        OnCompleteAction,
        OnCancel,
        "DIE001",
        1.0f,
        3.0f,
        0.0f,
        false);
    }

    public override void OnExitState()
    {
        if (m_avatar.isDestroyAvatarOnDead == true)
        {
            AvatarManager.instance.DestroyAvatar(gameObject);
        }
    }

    protected void OnCompleteAction(AvatarAction i_avatarAction)
    {
        if (m_avatar.isDestroyAvatarOnDead == true)
        {
            AvatarManager.instance.DestroyAvatar(gameObject);
        }
    }

    protected void OnCancel()
    {
        if (m_avatar.isDestroyAvatarOnDead == true)
        {
            AvatarManager.instance.DestroyAvatar(gameObject);
        }
    }
    #endregion
}
