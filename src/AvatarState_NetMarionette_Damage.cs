/*
 * Runs a skill record's list of actions on this avatar and turns the animation event strings
 * raised during those actions into avatar behaviour; the state reports itself as "damage".
 * OnEnterState resolves the Record_Skill_Info from the first parameter, keeps the second as the
 * caster, and starts Coroutine_Action over the record's ActionList. While that runs, the two
 * OnFigureEvent_Animation overloads read m_skillActionCurrent to do several things: start or stop
 * thrust and circling actions, apply activations through FormulaManager, fire remote effects,
 * shake the camera, and switch target search and rotation lock. OnExitState stops the coroutine
 * and every running avatar action, so nothing begun here keeps running after the state ends.
 */
using UnityEngine;
using System;
using System.Collections.Generic;


public class AvatarState_NetMarionette_Damage : AvatarState_NetMarionette_Skill
{
    public AvatarState_NetMarionette_Damage()
    {}

    #region function
    /// <summary>
    /// The returned name is appended to the invalid-index log written by OnEnterState.
    /// </summary>
    public override string ToString()
    {
        return "damage";
    }

    public override void OnEnterState(params object[] i_listParams)
    {
        // InitEnterState runs before anything else, so it has already run even when a bad skill
        // index ends the entry early.
        InitEnterState();

        ParamReader reader = 
            new ParamReader(i_listParams);

        // Parameter 0 holds the skill index that is looked up in Table_Skill_Info below.
        int skillIndex = 
            reader.GetValue<int>(0, 0);

        m_recordSkillInfo = 
            (Record_Skill_Info)GameKernel.GameDatabase.FindRecord("Table_Skill_Info", skillIndex);

        // With no matching record, the state marks itself complete and returns before the caster
        // is read or any coroutine starts, so no action sequence runs.
        if (m_recordSkillInfo == null)
        {
            Debug.Log("AvatarState_Unit_Skill - Invalid skill index!! " + i_listParams.GetValue(0).ToString() + " " + ToString());
            m_isComplete = true;
            return;
        }

        // Parameter 1 is cast straight to Avatar and kept as the caster; it is read only after the
        // record lookup has succeeded.
        m_avatarCaster =
            (Avatar)i_listParams.GetValue(1);

        // Stopping coroutines before starting a new one means re-entering this state restarts the
        // action sequence instead of running two sequences side by side.
        StopAllCoroutines();

        StartCoroutine(Coroutine_Action(m_recordSkillInfo.ActionList));
    }

    public override void OnExitState()
    {
        // The action loop is ended first, so it cannot start another step after the avatar actions
        // below are stopped.
        StopAllCoroutines();

        // Ends any thrust, circling or animation action the events started, so leaving mid-move
        // does not leave the avatar moving.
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
        // Entry 0 is the event name and later entries are its arguments: activate_remote reads
        // entry 1, while activate_remote_random and shakecamera read entries 1 and 2. Names
        // missing from the switch do nothing.
        string eventType = i_stringEvents[0];

        switch (eventType)
        {
            case "transition":
                // This class only sets the flag; it never reads it.
                m_isTransition =
                    true;
                break;

            case "startmove":
                // Starts ThrustToPosition with the current action's direction, time, length,
                // factor and pass-unit values. m_skillActionCurrent must already be set when this
                // event arrives.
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
                // The action name must match the one startmove used, or the running thrust is not
                // stopped.
                m_avatar.StopAction("ThrustToPosition");
                break;

            case "targetgoaround":
                {
                    // Circles using the current action's MoveLength and MoveTime until
                    // targetgoaroundstop stops the action by the same name.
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
                    // An activate event that arrives while no action is current has no effect.
                    if (m_skillActionCurrent != null)
                    {
                        // The avatar turns per ActivateLookAt before FormulaManager is called, so
                        // the activation sees the new facing.
                        LookAt(m_skillActionCurrent.ActivateLookAt);

                        List<Avatar> avatarTargetList = null;

                        // localSkill chooses Local_Action_Activate over Action_Activate; either
                        // call returns the avatars affected, which are used only if this is the
                        // skill's last action.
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

                        // Reference equality with the final ActionList entry. For a skill with
                        // three actions, activating the first two applies their effects through
                        // FormulaManager, and only the third sets m_isActivate and hands its
                        // targets to OnActivate_Skill.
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
                    // The remote index comes from entry 1; a null RemoteList, or an index equal to
                    // or past its length, makes the event do nothing.
                    int remoteIndex = (int)GameKernel.TextConverter.Convert(i_stringEvents[1], typeof(int));

                    if (m_skillActionCurrent.RemoteList != null && m_skillActionCurrent.RemoteList.Length > remoteIndex)
                    {
                        FormulaManager.Remote_Activate(m_avatar, m_skillActionCurrent, m_skillActionCurrent.RemoteList[remoteIndex]);
                    }
                }
                break;

            case "activate_remote_random":
                {
                    // Fewer than three entries ends the handler, because both a lower and an upper
                    // bound are needed.
                    if (i_stringEvents.Length <= 2)
                    {
                        return;
                    }

                    int remoteIndexMin = (int)GameKernel.TextConverter.Convert(i_stringEvents[1], typeof(int));
                    int remoteIndexMax = (int)GameKernel.TextConverter.Convert(i_stringEvents[2], typeof(int));
                    // Integer UnityEngine.Random.Range excludes its upper bound, so adding 1 makes
                    // the given maximum reachable: entries "2" and "4" give Range(2, 5), which
                    // returns 2, 3 or 4.
                    remoteIndexMax += 1;

                    int remoteIndex = UnityEngine.Random.Range(remoteIndexMin, remoteIndexMax);

                    // The drawn index goes through the same null and length check as
                    // activate_remote.
                    if (m_skillActionCurrent.RemoteList != null && m_skillActionCurrent.RemoteList.Length > remoteIndex)
                    {
                        FormulaManager.Remote_Activate(m_avatar, m_skillActionCurrent, m_skillActionCurrent.RemoteList[remoteIndex]);
                    }
                }

                break;

            case "shakecamera":
                {
                    // Entry 1 is converted to the shake force and entry 2 to its duration, then
                    // both go to the level's main camera controller.
                    float camera_shakeForce =
                        (float)GameKernel.TextConverter.Convert(i_stringEvents[1], typeof(float));

                    float camera_shakeTime =
                        (float)GameKernel.TextConverter.Convert(i_stringEvents[2], typeof(float));

                    SceneState_Level.instance.mainCameraController.Shake(camera_shakeForce, camera_shakeTime);
                }
                break;

            case "targetsearch_on":
                // "on" clears excludingTargetBySearch and "off" sets it, so the event name
                // describes search being allowed, which is the opposite of the flag's value.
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

            // Locks rotation as rotation_lock does, then points lastTargetPosition 10 units along
            // world -Z from the avatar: an avatar at (3, 0, 5) gets (3, 0, -5).
            case "rotaoin_zeroLock":
                m_avatar.rotationLock =
                    true;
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
        // This overload handles a subset of the array overload. targetgoaround,
        // targetgoaroundstop, activate_remote, activate_remote_random and shakecamera are not
        // matched here and have no effect, while the shared cases behave the same.
        string eventType =
            i_stringEvent;

        switch (eventType)
        {
            case "transition":
                m_isTransition =
                    true;
                break;

            case "startmove":
                // Same ThrustToPosition start as in the array overload, and it likewise needs
                // m_skillActionCurrent to be set.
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

                        // As in the array overload, only the skill's last action sets m_isActivate
                        // and reports its targets through OnActivate_Skill.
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
                // Same zero lock as in the array overload: rotation is locked and the target point
                // is set 10 units toward world -Z.
                m_avatar.lastTargetPosition =
                    m_avatar.transform.position + -Vector3.forward * 10.0f;
                break;
        }
    }
    #endregion
}
