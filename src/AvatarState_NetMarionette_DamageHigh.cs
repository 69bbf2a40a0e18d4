/*
 * Runs a skill record's action list on this avatar, reporting itself as "damagehigh", and turns
 * the animation event strings raised during those actions into avatar behaviour. Entry resolves
 * the record from parameter 0, keeps parameter 1 as the caster and starts Coroutine_Action over
 * the record's ActionList; exit stops that coroutine and all avatar actions. Movement uses
 * NetThrustToPosition with the caster passed in. When the move is still running right after it
 * starts, master.UnitKnockback receives the current action and the move's predictedPosition. The
 * current action's ImmediatelyStartMove flag decides whether that move starts from the startmove
 * event or from the ImmediatelyStartMove method.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class AvatarState_NetMarionette_DamageHigh : AvatarState_NetMarionette_Skill
{
    public AvatarState_NetMarionette_DamageHigh()
    {
    }

    #region function
    public override string ToString()
    {
        return "damagehigh";
    }

    public override void OnEnterState(params object[] i_listParams)
    {
        // InitEnterState runs first, so it has already run even when the skill index turns out to
        // be invalid.
        InitEnterState();

        ParamReader reader = 
            new ParamReader(i_listParams);

        // Parameter 0 is the skill index looked up in Table_Skill_Info.
        int skillIndex =
            reader.GetValue<int>(0, 0);

        m_recordSkillInfo = 
            (Record_Skill_Info)GameKernel.GameDatabase.FindRecord("Table_Skill_Info", skillIndex);

        // An unknown index logs, marks the state complete and returns; no caster is stored and no
        // action sequence starts.
        if (m_recordSkillInfo == null)
        {
            Debug.Log("AvatarState_Unit_Skill - Invalid skill index!! " + i_listParams.GetValue(0).ToString() + " " + ToString());
            m_isComplete = true;
            return;
        }

        // Parameter 1 must be the caster Avatar. It is passed to every NetThrustToPosition started
        // in this class.
        m_avatarCaster = 
            (Avatar)i_listParams.GetValue(1);

        // Clearing coroutines first keeps a re-entry from running two action sequences at once.
        StopAllCoroutines();

        StartCoroutine(Coroutine_Action(m_recordSkillInfo.ActionList));
    }

    public override void OnExitState()
    {
        // The action loop ends before the avatar's actions are stopped, so it cannot start a new
        // step afterwards.
        StopAllCoroutines();

        m_avatar.StopActionAll();
    }

    public override void ImmediatelyStartMove()
    {
        // Starts the move at once, with the same arguments and knockback as the startmove event.
        // This is the path used for actions whose ImmediatelyStartMove flag is set.
        AvatarAction_NetThrustToPosition avatarAction =
            m_avatar.StartAction(
            "NetThrustToPosition",
            null,
            m_skillActionCurrent.MoveDirection,
            m_avatarCaster,
            m_skillActionCurrent.MoveTime,
            m_skillActionCurrent.MoveLength,
            m_skillActionCurrent.MoveFactor,
            m_skillActionCurrent.MovePassUnit
            ) as AvatarAction_NetThrustToPosition;

        // Knockback is only reported while the started move is still in progress, and it uses the
        // position the move predicts.
        if (avatarAction.isComplete == false)
        {
            master.UnitKnockback(m_skillActionCurrent, avatarAction.predictedPosition);
        }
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
        // Entry 0 is the event name. activate_remote reads entry 1 as its argument, while
        // activate_remote_random and shakecamera read entries 1 and 2. Unlisted names do nothing.
        string eventType = 
            i_stringEvents[0];

        switch (eventType)
        {
            case "transition":
                // This class only sets m_isTransition; it never reads it.
                m_isTransition = 
                    true;
                break;

            case "startmove":
                // Actions flagged ImmediatelyStartMove have their move started by the
                // ImmediatelyStartMove method, so the event returns here instead of starting a
                // second thrust.
                if(m_skillActionCurrent.ImmediatelyStartMove == true)
                {
                    return;
                }

                // The caster is passed along with the current action's direction, time, length,
                // factor and pass-unit values, and the result is cast with "as" to reach
                // isComplete and predictedPosition.
                AvatarAction_NetThrustToPosition avatarAction =
                    m_avatar.StartAction(
                    "NetThrustToPosition",
                    null,
                    m_skillActionCurrent.MoveDirection,
                    m_avatarCaster,
                    m_skillActionCurrent.MoveTime,
                    m_skillActionCurrent.MoveLength,
                    m_skillActionCurrent.MoveFactor,
                    m_skillActionCurrent.MovePassUnit
                    ) as AvatarAction_NetThrustToPosition;

                // The knockback goes to master only while the move is still running, carrying the
                // action and the predicted position.
                if (avatarAction.isComplete == false)
                {
                    master.UnitKnockback(m_skillActionCurrent, avatarAction.predictedPosition);
                }

                break;

            case "stopmove":
                // Stops by the NetThrustToPosition name that startmove used here.
                m_avatar.StopAction("NetThrustToPosition");
                break;

            case "targetgoaround":
                {
                    // Circles using the current action's MoveLength and MoveTime;
                    // targetgoaroundstop ends it by the same action name.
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
                    // Without a current action, activate does nothing.
                    if (m_skillActionCurrent != null)
                    {
                        LookAt(m_skillActionCurrent.ActivateLookAt);

                        List<Avatar> avatarTargetList = null;

                        // localSkill switches between Local_Action_Activate and Action_Activate.
                        // The avatars either call returns are kept for the last-action check
                        // below.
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

                        // Only when the current action is the same object as the last ActionList
                        // entry are m_isActivate set and OnActivate_Skill called. With two
                        // actions, the first applies its effect without these, and the second
                        // triggers them.
                        if (m_skillActionCurrent == m_recordSkillInfo.ActionList[m_recordSkillInfo.ActionList.Length -1])
                        {
                            m_isActivate = true;
                            OnActivate_Skill(avatarTargetList);
                        }
                    }
                }

                break;


            case "activate_remote":
                {
                    // Entry 1 selects a RemoteList slot; a null list or an index at or past its
                    // length leaves the event without effect.
                    int remoteIndex = (int)GameKernel.TextConverter.Convert(i_stringEvents[1], typeof(int));

                    if (m_skillActionCurrent.RemoteList != null && m_skillActionCurrent.RemoteList.Length > remoteIndex)
                    {
                        FormulaManager.Remote_Activate(m_avatar, m_skillActionCurrent, m_skillActionCurrent.RemoteList[remoteIndex]);
                    }
                }
                break;

            case "activate_remote_random":
                {
                    // A range needs entries 1 and 2, so shorter events end the handler here.
                    if(i_stringEvents.Length <= 2)
                    {
                        return;
                    }

                    int remoteIndexMin = (int)GameKernel.TextConverter.Convert(i_stringEvents[1], typeof(int));
                    int remoteIndexMax = (int)GameKernel.TextConverter.Convert(i_stringEvents[2], typeof(int));
                    // Random.Range over ints never returns its upper bound, so the maximum is
                    // raised by 1: entries "0" and "2" draw from 0, 1 and 2.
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
                    // Entry 1 is converted to the shake force and entry 2 to the shake time for
                    // the level's main camera controller.
                    float camera_shakeForce = 
                        (float)GameKernel.TextConverter.Convert(i_stringEvents[1], typeof(float));

                    float camera_shakeTime =
                        (float)GameKernel.TextConverter.Convert(i_stringEvents[2], typeof(float));

                    SceneState_Level.instance.mainCameraController.Shake(camera_shakeForce, camera_shakeTime);
                }
                break;

            case "targetsearch_on":
                // targetsearch_on clears excludingTargetBySearch and targetsearch_off sets it, so
                // the flag is true while search is off.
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
                // The target point is set 10 units along world -Z from the avatar while rotation
                // is locked: an avatar at (0, 0, 8) gets (0, 0, -2).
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
        // The single-name overload covers fewer events than the array overload. The circling,
        // remote and camera-shake names are not matched here, and the shared cases behave the
        // same.
        string eventType =
            i_stringEvent;

        switch (eventType)
        {
            case "transition":
                m_isTransition = 
                    true;
                break;

            case "startmove":
                // Same ImmediatelyStartMove check as in the array overload, so the move is never
                // started twice.
                if (m_skillActionCurrent.ImmediatelyStartMove == true)
                {
                    return;
                }

                // Same NetThrustToPosition start and knockback report as in the array overload.
                AvatarAction_NetThrustToPosition avatarAction =
                    m_avatar.StartAction(
                    "NetThrustToPosition",
                    null,
                    m_skillActionCurrent.MoveDirection,
                    m_avatarCaster,
                    m_skillActionCurrent.MoveTime,
                    m_skillActionCurrent.MoveLength,
                    m_skillActionCurrent.MoveFactor,
                    m_skillActionCurrent.MovePassUnit
                    ) as AvatarAction_NetThrustToPosition;

                if (avatarAction.isComplete == false)
                {
                    master.UnitKnockback(m_skillActionCurrent, avatarAction.predictedPosition);
                }

                break;

            case "stopmove":
                m_avatar.StopAction("NetThrustToPosition");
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

                        // Only the skill's final action reports activation and targets through
                        // OnActivate_Skill.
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
                // lies 10 units toward world -Z.
                m_avatar.lastTargetPosition =
                    m_avatar.transform.position + -Vector3.forward * 10.0f;
                break;
        }
    }
    #endregion
}
