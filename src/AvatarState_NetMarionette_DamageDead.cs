/*
 * Plays a skill record's actions one after another, reporting itself as "DemageDead", and then
 * removes the avatar. OnEnterState resolves the record and caster from its parameters and starts
 * the overridden Coroutine_Action, which waits for each action's animation before moving to the
 * next. When the list ends, OnComplete_Skill starts a three-second wait and then destroys the game
 * object through AvatarManager if isDestroyAvatarOnDead is set. OnExitState makes the same check
 * and destroys the object at once.
 */
using UnityEngine;
using System.Collections;

class AvatarState_NetMarionette_DamageDead : AvatarState_NetMarionette_Skill
{
    public AvatarState_NetMarionette_DamageDead()
    {
    }

    #region function
    public override string ToString()
    {
        return "DemageDead";
    }

    public override void OnEnterState(params object[] i_listParams)
    {
        InitEnterState();

        ParamReader reader =
            new ParamReader(i_listParams);

        int skillIndex =
            reader.GetValue<int>(0, 0);

        m_recordSkillInfo =
            (Record_Skill_Info)GameKernel.GameDatabase.FindRecord("Table_Skill_Info", skillIndex);

        if (m_recordSkillInfo == null)
        {
            Debug.Log("AvatarState_Unit_Skill - Invalid skill index!! " + i_listParams.GetValue(0).ToString() + " " + ToString());
            m_isComplete = true;
            return;
        }

        m_avatarCaster =
            (Avatar)i_listParams.GetValue(1);

        StopAllCoroutines();

        StartCoroutine(Coroutine_Action(m_recordSkillInfo.ActionList));
    }

    /// <summary>
    /// The parameterless entry runs the base class's parameterised entry with an empty list, then
    /// marks the state complete straight away.
    /// </summary>
    public override void OnEnterState()
    {
        base.OnEnterState(new object[0]);

        m_isComplete =
            true;
    }

    protected override IEnumerator Coroutine_Action(Action_Info[] i_skillActionList)
    {
        Action_Info skillAction = null;

        for (int skillActionIndex = 0; skillActionIndex < i_skillActionList.Length; ++skillActionIndex)
        {
            skillAction = i_skillActionList[skillActionIndex];
            m_skillActionCurrent = skillAction;

            // Each step stops everything the previous step started before turning the avatar per
            // the action's LookAt.
            m_avatar.StopActionAll();

            LookAt(m_skillActionCurrent.LookAt);

            if (skillAction.AnimationName != null)
            {
                AvatarAction actionAnimation =
                    m_avatar.StartAction(
                        "Animation",
                        null,
                        OnComplete_Skill,
                        skillAction.AnimationName,
                        GetAnimationSpeed(),
                        (float)skillAction.ExitTime,
                        0.0f,
                        true);

                // If the animation action could not be started, the step moves on without waiting.
                if (actionAnimation == null)
                {
                    continue;
                }

                // Checks once per end of frame until the animation action reports isComplete.
                while (actionAnimation.isComplete == false)
                {
                    yield return new WaitForEndOfFrame();
                }
            }
            else
            {
                // An action with no animation fires "activate" at once and still yields one frame,
                // so every step lasts at least one frame.
                OnFigureEvent_Animation("activate");

                yield return new WaitForEndOfFrame();
            }
        }

        OnComplete_Skill();
    }

    public override void OnExitState()
    {
        if (m_avatar.isDestroyAvatarOnDead == true)
        {
            AvatarManager.instance.DestroyAvatar(gameObject);
        }
    }

    public override void OnComplete_Skill()
    {
        // Both OnComplete_Skill overloads lead to the same delayed destruction.
        StartCoroutine(Coroutine_WaitDestroy());
    }

    public virtual void OnComplete_Skill(AvatarAction i_avatarAction)
    {
        StartCoroutine(Coroutine_WaitDestroy());
    }

    IEnumerator Coroutine_WaitDestroy()
    {
        // The flag is checked only after the three-second wait, so its value at that moment
        // decides whether the object is destroyed.
        yield return new WaitForSeconds(3.0f);

        if (m_avatar.isDestroyAvatarOnDead == true)
        {
            AvatarManager.instance.DestroyAvatar(gameObject);
        }
    }
    #endregion
}
