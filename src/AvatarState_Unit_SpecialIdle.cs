/*
 * Plays the special idle clip with a 0.3 blend on either entry and marks the state complete when
 * the clip finishes, so the state lasts exactly one play of the clip.
 */
using UnityEngine;

internal class AvatarState_Unit_SpecialIdle : AvatarState
{
    public string specialIdleAnimName = "IDLE003";

    public AvatarState_Unit_SpecialIdle() : base()
    {
    }

    public override string ToString()
    {
        return "SpecialIdle";
    }

    public override void OnEnterState(params System.Object[] i_listParams)
    {
        base.OnEnterState();
        m_avatar.StartAction("Animation", OnCompleteSpecialIdleAnim, specialIdleAnimName, 1.0f, 0.0f, 0.3f, false);
    }

    public override void OnEnterState()
    {
        base.OnEnterState();
        m_avatar.StartAction("Animation", OnCompleteSpecialIdleAnim, specialIdleAnimName, 1.0f, 0.0f, 0.3f, false);
    }

    public override void OnExitState()
    {
        base.OnExitState();
    }

    private void OnCompleteSpecialIdleAnim(AvatarAction i_avatarAction)
    {
        // Called back by the Animation action started on entry.
        m_isComplete = true;
    }
}
