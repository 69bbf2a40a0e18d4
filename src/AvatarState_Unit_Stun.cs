/*
 * Stun built on the skill state: entry runs the skill in parameters 0 and 1, then ends the state
 * after the time in parameter 2 (1 second by default). OnComplete_Skill is emptied, so finishing
 * the action list does not end the stun early.
 */
using UnityEngine;
using System.Collections;

public class AvatarState_Unit_Stun : AvatarState_Unit_Skill
{
    public AvatarState_Unit_Stun() : base()
    {}

    public override string ToString()
    {
        return "stun";
    }

    public override void OnEnterState(params System.Object[] i_listParams)
    {
        base.OnEnterState(i_listParams);

        ParamReader reader = new ParamReader(i_listParams);

        float fTime = reader.GetValue<float>(2, 1.0f);

        // The timer starts after the base entry's StopAllCoroutines, so both coroutines keep
        // running.
        StartCoroutine(Coroutine_CheckStunTime(fTime));
    }

    public override void OnEnterState()
    {
        base.OnEnterState();
        m_isComplete = true;
    }

    IEnumerator Coroutine_CheckStunTime(float i_fTime)
    {
        yield return new WaitForSeconds(i_fTime);

        m_isComplete = true;
    }

    public override void OnComplete_Skill()
    {
    }
}
