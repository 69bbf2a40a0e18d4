/*
 * Runs a skill record's action list on this avatar, reporting itself as "damagelow", and handles
 * the animation event strings those actions raise. Entering looks up the Record_Skill_Info by the
 * index in parameter 0, stores parameter 1 as the caster and starts Coroutine_Action over the
 * record's ActionList. The OnFigureEvent_Animation overloads then act on m_skillActionCurrent in
 * several ways: ThrustToPosition and TargetGoAround movement, FormulaManager activations and
 * remote effects, camera shake, and the avatar's target-search and rotation-lock flags. Exiting
 * stops the coroutine and all avatar actions.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class AvatarState_NetMarionette_DamageLow : AvatarState_NetMarionette_Skill
{
    public AvatarState_NetMarionette_DamageLow()
    {
    }

    #region function
    public override string ToString()
    {
        return "damagelow";
    }

    public override void OnEnterState(params object[] i_listParams)
    {
        // InitEnterState runs before the lookup, so it has already run even when entry ends early
        // on a bad index.
        InitEnterState();

        ParamReader reader =
            new ParamReader(i_listParams);

        int skillIndex =
            reader.GetValue<int>(0, 0);

        m_recordSkillInfo =
            (Record_Skill_Info)GameKernel.GameDatabase.FindRecord("Table_Skill_Info", skillIndex);

        // No record for the index: the state logs, marks itself complete and returns, so no caster
        // is stored and no sequence runs.
        if (m_recordSkillInfo == null)
        {
            Debug.Log("AvatarState_Unit_Skill - Invalid skill index!! " + i_listParams.GetValue(0).ToString() + " " + ToString());
            m_isComplete = true;
            return;
        }

        // Parameter 1 is cast straight to Avatar and kept as the caster.
        m_avatarCaster =
            (Avatar)i_listParams.GetValue(1);

        // Existing coroutines are stopped so that re-entering restarts the sequence instead of
        // running two sequences.
        StopAllCoroutines();

        StartCoroutine(Coroutine_Action(m_recordSkillInfo.ActionList));
    }

    public override void OnExitState()
    {
        // The action loop stops first so it cannot start another step after the avatar's actions
        // are stopped below.
        StopAllCoroutines();

        // Clears any thrust, circling or animation the events started, so the avatar does not keep
        // moving after the state ends.
        m_avatar.StopActionAll();
    }

    /// <summary>
    /// 1. transition
    /// 2. startmove
    /// 3. stopmove
    /// 4. targetgoaround
    /// 5. targetgoaroundstop
    /// 6. activate
    /// 7. activate_remote
    /// 8. activate_remote_random
    /// 9. shakecamera
    /// 10. targetsearch_on
    /// 11targetsearch_off
    /// 12rotation_lock
    /// 13rotation_unlock
    /// 14rotationzero_lock
    /// </summary>
    public override void OnFigureEvent_Animation(string[] i_stringEvents)
    {
        // Entry 0 names the event and later entries carry arguments: activate_remote reads entry
        // 1, while activate_remote_random and shakecamera read entries 1 and 2. Names not listed
        // are ignored.
        string eventType =
            i_stringEvents[0];

        switch (eventType)
        {
            case "transition":
                // This class sets m_isTransition but never reads it.
                m_isTransition =
                    true;
                break;

            case "startmove":
                // ThrustToPosition takes the current action's direction, time, length, factor and
                // pass-unit values; m_skillActionCurrent must be set before this event arrives.
                m_avatar.StartAction(
                    "ThrustToPosition",
                    null,
                    m_skillActionCurrent.MoveDirection,
                    m_skillActionCurrent.MoveTime,
                    m_skillActionCurrent.MoveLength,
                    m_skillActionCurrent.MoveFactor,
                    m_skillActionCurrent.MovePassUnit
                    );
                break;

            case "stopmove":
                // The same action name as startmove is needed to stop the running thrust.
                m_avatar.StopAction("ThrustToPosition");
                break;

            case "targetgoaround":
                {
                    // TargetGoAround uses the current action's MoveLength and MoveTime and runs
                    // until targetgoaroundstop stops it by name.
                    m_avatar.StartAction(
                        "TargetGoAround",
                        null,
                        m_skillActionCurrent.MoveLength,
                        m_skillActionCurrent.MoveTime
                        );
                }
                break;

            case "targetgoaroundstop":
                {
                    m_avatar.StopAction("TargetGoAround");
                }
                break;

            case "activate":
                {
                    // Activation is skipped when there is no current action.
                    if (m_skillActionCurrent != null)
                    {
                        LookAt(m_skillActionCurrent.ActivateLookAt);

                        List<Avatar> avatarTargetList = null;

                        // localSkill picks Local_Action_Activate rather than Action_Activate; the
                        // returned avatars matter only for the skill's final action.
                        if (localSkill)
                        {
                            avatarTargetList =
                                FormulaManager.Local_Action_Activate(m_avatar, m_skillActionCurrent);
                        }
                        else
                        {
                            avatarTargetList =
                                FormulaManager.Action_Activate(m_avatar, m_skillActionCurrent);
                        }

                        // A reference comparison with the last ActionList entry. In a two-action
                        // skill, the first activation applies its effect only, and the second also
                        // sets m_isActivate and passes its targets to OnActivate_Skill.
                        if (m_skillActionCurrent == m_recordSkillInfo.ActionList[m_recordSkillInfo.ActionList.Length - 1])
                        {
                            m_isActivate = true;
                            OnActivate_Skill(avatarTargetList);
                        }
                    }
                }

                break;


            case "activate_remote":
                {
                    // The slot index is read from entry 1; it is used only if RemoteList exists
                    // and is longer than the index.
                    int remoteIndex = (int)GameKernel.TextConverter.Convert(i_stringEvents[1], typeof(int));

                    if (m_skillActionCurrent.RemoteList != null && m_skillActionCurrent.RemoteList.Length > remoteIndex)
                    {
                        FormulaManager.Remote_Activate(m_avatar, m_skillActionCurrent, m_skillActionCurrent.RemoteList[remoteIndex]);
                    }
                }
                break;

            case "activate_remote_random":
                {
                    // Both range bounds are required, so an event with fewer than three entries
                    // ends the handler.
                    if (i_stringEvents.Length <= 2)
                    {
                        return;
                    }

                    int remoteIndexMin = (int)GameKernel.TextConverter.Convert(i_stringEvents[1], typeof(int));
                    int remoteIndexMax = (int)GameKernel.TextConverter.Convert(i_stringEvents[2], typeof(int));
                    // Integer Random.Range excludes its maximum, so 1 is added: entries "1" and
                    // "3" give Range(1, 4), which yields 1, 2 or 3.
                    remoteIndexMax += 1;

                    int remoteIndex = UnityEngine.Random.Range(remoteIndexMin, remoteIndexMax);

                    if (m_skillActionCurrent.RemoteList != null && m_skillActionCurrent.RemoteList.Length > remoteIndex)
                    {
                        FormulaManager.Remote_Activate(m_avatar, m_skillActionCurrent, m_skillActionCurrent.RemoteList[remoteIndex]);
                    }
                }

                break;

            case "shakecamera":
                {
                    // Entry 1 is the shake force and entry 2 the shake time, both converted to
                    // float.
                    float camera_shakeForce =
                        (float)GameKernel.TextConverter.Convert(i_stringEvents[1], typeof(float));

                    float camera_shakeTime =
                        (float)GameKernel.TextConverter.Convert(i_stringEvents[2], typeof(float));

                    SceneState_Level.instance.mainCameraController.Shake(camera_shakeForce, camera_shakeTime);
                }
                break;

            case "targetsearch_on":
                // The "on" event clears excludingTargetBySearch and the "off" event sets it.
                m_avatar.excludingTargetBySearch =
                    false;
                break;

            case "targetsearch_off":
                m_avatar.excludingTargetBySearch =
                    true;
                break;

            case "rotation_lock":
                m_avatar.rotationLock =
                    true;
                break;

            case "rotation_unlock":
                m_avatar.rotationLock =
                    false;
                break;

            case "rotaoin_zeroLock":
                m_avatar.rotationLock =
                    true;
                // With rotation locked, lastTargetPosition is placed 10 units along world -Z from
                // the avatar: an avatar at (1, 0, 0) gets (1, 0, -10).
                m_avatar.lastTargetPosition =
                    m_avatar.transform.position + -Vector3.forward * 10.0f;
                break;
        }
    }

    /// <summary>
    /// 1. transition
    /// 2. startmove
    /// 3. stopmove
    /// 4. activate
    /// 5. targetsearch_on
    /// 6targetsearch_off
    /// 7rotation_lock
    /// 8rotation_unlock
    /// 9rotationzero_lock
    /// </summary>
    public override void OnFigureEvent_Animation(string i_stringEvent)
    {
        // This overload handles fewer names than the array overload. Circling, remote activation
        // and camera shake are not matched here, and the shared names behave the same.
        string eventType =
            i_stringEvent;

        switch (eventType)
        {
            case "transition":
                m_isTransition =
                    true;
                break;

            case "startmove":
                // Same ThrustToPosition start as in the array overload, with the same need for
                // m_skillActionCurrent.
                m_avatar.StartAction(
                    "ThrustToPosition",
                    null,
                    m_skillActionCurrent.MoveDirection,
                    m_skillActionCurrent.MoveTime,
                    m_skillActionCurrent.MoveLength,
                    m_skillActionCurrent.MoveFactor,
                    m_skillActionCurrent.MovePassUnit
                    );
                break;

            case "stopmove":
                m_avatar.StopAction("ThrustToPosition");
                break;

            case "activate":
                {
                    if (m_skillActionCurrent != null)
                    {
                        LookAt(m_skillActionCurrent.ActivateLookAt);

                        List<Avatar> avatarTargetList = null;

                        if (localSkill)
                        {
                            avatarTargetList =
                                FormulaManager.Local_Action_Activate(m_avatar, m_skillActionCurrent);
                        }
                        else
                        {
                            avatarTargetList =
                                FormulaManager.Action_Activate(m_avatar, m_skillActionCurrent);
                        }

                        // As in the array overload, only the final action of the skill reports
                        // activation and targets.
                        if (m_skillActionCurrent == m_recordSkillInfo.ActionList[m_recordSkillInfo.ActionList.Length - 1])
                        {
                            m_isActivate = true;
                            OnActivate_Skill(avatarTargetList);
                        }
                    }
                }

                break;

            case "targetsearch_on":
                m_avatar.excludingTargetBySearch =
                    false;
                break;

            case "targetsearch_off":
                m_avatar.excludingTargetBySearch =
                    true;
                break;

            case "rotation_lock":
                m_avatar.rotationLock =
                    true;
                break;

            case "rotation_unlock":
                m_avatar.rotationLock =
                    false;
                break;

            case "rotaoin_zeroLock":
                m_avatar.rotationLock =
                    true;
                // Same zero lock as in the array overload: rotation is locked and the target is
                // set 10 units toward world -Z.
                m_avatar.lastTargetPosition =
                    m_avatar.transform.position + -Vector3.forward * 10.0f;
                break;
        }
    }
    #endregion
}
