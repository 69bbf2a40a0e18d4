/*
 * Idle state for a unit: either entry overload plays the battle idle clip when a Level instance
 * exists, otherwise the plain idle clip, both with a 0.2 blend. Entry parameters are ignored, and
 * the state never sets itself complete.
 */
using UnityEngine;

internal class AvatarState_Unit_Idle : AvatarState
{
    public string idleAnimName = "IDLE001";
    public string battleAnimName = "IDLE002";
    public float battleAnimTime = 3.0f;

    public AvatarState_Unit_Idle() : base()
    {
    }

    public override string ToString()
    {
        return "Idle";
    }

    public override void OnEnterState(params System.Object[] i_listParams)
    {
        base.OnEnterState();

        // A live Level instance is the only test that chooses between the two clips.
        if (null != Level.instance)
        {
            m_avatar.StartAction("Animation", null, battleAnimName, 1.0f, 0.0f, 0.2f, false);
        }
        else
        {
            m_avatar.StartAction("Animation", null, idleAnimName, 1.0f, 0.0f, 0.2f, false);
        }
    }

    public override void OnEnterState()
    {
        base.OnEnterState();

        if (null != Level.instance)
        {
            m_avatar.StartAction("Animation", null, battleAnimName, 1.0f, 0.0f, 0.2f, false);
        }
        else
        {
            m_avatar.StartAction("Animation", null, idleAnimName, 1.0f, 0.0f, 0.2f, false);
        }
    }

    public override void OnExitState()
    {
        base.OnExitState();
    }

    private void OnCompleteBattleAnim(AvatarAction i_avatarAction)
    {
        // Cross-fades to the plain idle clip over 0.5 seconds and stops every other clip playing
        // on the figure.
        m_avatar.figure.animation.CrossFade(idleAnimName, 0.5f, PlayMode.StopAll);
    }
}
