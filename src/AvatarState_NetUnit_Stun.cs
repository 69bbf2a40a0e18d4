/*
 * Runs a stun reaction on a networked unit by playing a skill record's action list while a
 * separate timer decides when the state ends. OnEnterState looks up the skill, stores the caster,
 * restarts this component's coroutines, and then runs the action coroutine and the stun timer side
 * by side. Animation events drive the rest: they start or stop a thrust away from the caster,
 * activate hits, and toggle targeting and rotation flags. When a thrust starts and the local
 * player is an Avatar_NetPlayer, the player reports the knockback with the predicted landing
 * position.
 */
using System;
using System.Collections.Generic;
using System.Text;

using GameDataDatabase;

public class AvatarState_NetUnit_Stun : AvatarState_NetUnit_Skill
{
    public AvatarState_NetUnit_Stun() : base()
    {

    }

    public override string ToString()
    {
        return "stun";
    }

    /// <summary>
    /// Parameters are read by position: 0 is the Table_Skill_Info index, 1 is the caster Avatar,
    /// and 2 is the stun duration in seconds.
    /// </summary>
    public override void OnEnterState(params object[] i_listParams)
    {
        base.InitEnterState();

        ParamReader paramReader = new ParamReader(i_listParams);
        // A missing or unreadable slot 0 gives index 0, which then goes through the same record
        // lookup as any other index.
        int i_nSkillIdx = paramReader.GetValue<int>(0, 0);
        m_recordSkillInfo = (Record_Skill_Info)GameKernel.GameDatabase.FindRecord("Table_Skill_Info", i_nSkillIdx);
        if (m_recordSkillInfo == null)
        {
            // With no record there is no action list to play, so the state logs, completes at once
            // and starts no coroutine.
            UnityEngine.Debug.Log("AvatarState_Unit_Skill - Invalid skill index!! " + i_listParams.GetValue(0).ToString() + " " + ToString());

            m_isComplete = true;

            return;
        }

        // The caster is kept so that later thrusts can use it as their reference when they start.
        m_avatarCaster = (Avatar)i_listParams.GetValue(1);

        // 먼저 액션 처리부터 시작한다.
        StopAllCoroutines();
        // StopAllCoroutines runs first so that a timer left from an earlier stun on this component
        // cannot complete the new state early.
        StartCoroutine(Coroutine_Action(m_recordSkillInfo.ActionList));

        // i_listParams중 2번의 값이 0이라면 애니메이션이 끝나지 않아도 종료
        float fStunTime = paramReader.GetValue(2, 1.0f);

        // The timer runs alongside the action coroutine and ends the state without waiting for it,
        // so a stun of 0.5 s ends after 0.5 s even if the actions take longer.
        StartCoroutine(Coroutine_CheckStunTime(fStunTime));
    }

    /// <summary>
    /// Entering without parameters gives no skill to play, so the state is marked complete right
    /// after the base entry call.
    /// </summary>
    public override void OnEnterState()
    {
        base.OnEnterState(new object[0]);

        m_isComplete = true;
    }

    /// <summary>
    /// This is the only place where a successful stun entry completes the state.
    /// </summary>
    System.Collections.IEnumerator Coroutine_CheckStunTime(float i_fTime)
    {
        yield return new UnityEngine.WaitForSeconds(i_fTime);

        m_isComplete = true;
    }

    /// <summary>
    /// Left empty so that finishing the action list changes nothing here; completion comes from the
    /// stun timer.
    /// </summary>
    public override void OnComplete_Skill()
    {

    }

    /// <summary>
    /// Starts the same thrust and knockback report as the "startmove" event, with move time,
    /// length, factor and pass-through flag taken from the current action.
    /// </summary>
    public override void ImmediatelyStartMove()
    {
        AvatarAction action = m_avatar.StartAction( "NetThrustToPosition", null, m_skillActionCurrent.MoveDirection, m_avatarCaster, (float)m_skillActionCurrent.MoveTime, (float)m_skillActionCurrent.MoveLength, (float)m_skillActionCurrent.MoveFactor, m_skillActionCurrent.MovePassUnit );
        // The report is sent only while the thrust is still running, since an action that has
        // already completed has no movement left to report.
        if (AvatarManager.instance.avatarPlayer != null && action.isComplete == false)
        {
            Avatar_NetPlayer player = AvatarManager.instance.avatarPlayer as Avatar_NetPlayer;
            if (player != null)
            {
                // The unit's user number is cast to long for the report, and the predicted
                // position comes from the thrust action just started.
                player.UnitKnockback((long)master.user_no, m_skillActionCurrent, (action as AvatarAction_NetThrustToPosition).predictedPosition);
            }
        }
    }

    /// <summary>
    /// Element 0 names the event, and later elements carry its arguments for the remote and
    /// camera-shake events; any name not listed here is ignored.
    /// </summary>
    public override void OnFigureEvent_Animation(string[] i_stringEvents)
    {
        string stringEvent = i_stringEvents[0];

        switch (stringEvent)
        {
            case "transition":
                m_isTransition = true;
                break;

            case "startmove":
                // When the action has the ImmediatelyStartMove flag set, this event starts no
                // move; the same thrust logic is in ImmediatelyStartMove.
                if (m_skillActionCurrent.ImmediatelyStartMove)
                {
                    return;
                }

                AvatarAction action = m_avatar.StartAction( "NetThrustToPosition", null, m_skillActionCurrent.MoveDirection, m_avatarCaster, (float)m_skillActionCurrent.MoveTime, (float)m_skillActionCurrent.MoveLength, (float)m_skillActionCurrent.MoveFactor, m_skillActionCurrent.MovePassUnit );
                if (AvatarManager.instance.avatarPlayer != null && action.isComplete == false)
                {
                    Avatar_NetPlayer player = AvatarManager.instance.avatarPlayer as Avatar_NetPlayer;
                    if (player != null)
                    {
                        player.UnitKnockback((long)master.user_no, m_skillActionCurrent, (action as AvatarAction_NetThrustToPosition).predictedPosition);
                    }
                }
                break;

            case "stopmove":
                m_avatar.StopAction("NetThrustToPosition");
                break;

            case "targetgoaround":
                // Here MoveLength and MoveTime are passed in the reverse order from the thrust
                // call.
                m_avatar.StartAction("TargetGoAround", null, (float)m_skillActionCurrent.MoveLength, (float)m_skillActionCurrent.MoveTime);
                break;

            case "targetgoaroundstop":
                m_avatar.StopAction("TargetGoAround");
                break;

            case "activate":
                if (m_skillActionCurrent != null)
                {
                    // 공격하기 직전에 타격 방향을 맞춘다.
                    LookAt(m_skillActionCurrent.ActivateLookAt);

                    List<Avatar> targetAvatarList = null;

                    // localSkill chooses the local formula path; either path returns the avatars
                    // that were hit.
                    if (localSkill)
                    {
                        targetAvatarList = FormulaManager.Local_Action_Activate(m_avatar, m_skillActionCurrent);
                    }
                    else
                    {
                        targetAvatarList = FormulaManager.Action_Activate(m_avatar, m_skillActionCurrent);
                    }

                    // This compares references, so only the activation of the last Action_Info in
                    // the list applies the skill; with three actions, only the activate during
                    // action 2 sets m_isActivate.
                    if (m_skillActionCurrent == m_recordSkillInfo.ActionList[m_recordSkillInfo.ActionList.Length - 1])
                    {
                        m_isActivate = true;

                        // 마지막 행위를 감지해서 스킬 적용 시킴..
                        OnActivate_Skill(targetAvatarList);
                    }
                }
                break;

            case "activate_remote":
                // Element 1 is the remote index; only the upper bound is checked against
                // RemoteList, so "1" with three remotes uses RemoteList[1].
                int remote_index = (int)GameKernel.TextConverter.Convert(i_stringEvents[1], typeof(int));
                if (m_skillActionCurrent.RemoteList != null &&
                    m_skillActionCurrent.RemoteList.Length > remote_index)
                {
                    FormulaManager.Remote_Activate(m_avatar, m_skillActionCurrent, m_skillActionCurrent.RemoteList[remote_index]);
                }
                break;

            case "activate_remote_random":
                // The event needs a start and an end index after its name, so it needs at least
                // three elements.
                if (i_stringEvents.Length <= 2)
                {
                    return;
                }
                int s_index = (int)GameKernel.TextConverter.Convert(i_stringEvents[1], typeof(int));
                // UnityEngine.Random.Range for ints leaves out the maximum, so 1 is added to make
                // the end inclusive: "2","4" gives Range(2,5), which picks 2, 3 or 4.
                int e_index = (int)GameKernel.TextConverter.Convert(i_stringEvents[2], typeof(int)) + 1;
                int random_index = UnityEngine.Random.Range(s_index, e_index);
                if (m_skillActionCurrent.RemoteList != null &&
                    m_skillActionCurrent.RemoteList.Length > random_index)
                {
                    FormulaManager.Remote_Activate(m_avatar, m_skillActionCurrent, m_skillActionCurrent.RemoteList[random_index]);
                }
                break;

            case "shakecamera":
                // Elements 1 and 2 are the start and end intensities passed to the main camera's
                // Shake.
                float s_intensity = (float)GameKernel.TextConverter.Convert(i_stringEvents[1], typeof(float));
                float e_intensity = (float)GameKernel.TextConverter.Convert(i_stringEvents[2], typeof(float));
                SceneState_Level.instance.mainCameraController.Shake(s_intensity, e_intensity);
                break;

            case "targetsearch_on":
                // The flag is inverted: switching search "on" clears excludingTargetBySearch.
                m_avatar.excludingTargetBySearch = false;
                break;

            case "targetsearch_off":
                m_avatar.excludingTargetBySearch = true;
                break;

            case "rotation_lock":
                m_avatar.rotationLock = true;
                break;

            case "rotation_unlock":
                m_avatar.rotationLock = false;
                break;

            case "rotaoin_zeroLock":
                m_avatar.rotationLock = true;
                // Locks rotation and puts the last target point 10 units along world -Z from the
                // avatar.
                m_avatar.lastTargetPosition = m_avatar.transform.position + -UnityEngine.Vector3.forward * 10;
                break;
        }
    }

    /// <summary>
    /// This single-name overload handles fewer events: it has no targetgoaround, remote or
    /// camera-shake events, because those would need extra arguments or are not listed here.
    /// </summary>
    public override void OnFigureEvent_Animation(string i_stringEvent)
    {
        switch (i_stringEvent)
        {
            case "transition":
                m_isTransition = true;
                break;

            case "startmove":
                if (m_skillActionCurrent.ImmediatelyStartMove)
                {
                    return;
                }

                AvatarAction action = m_avatar.StartAction( "NetThrustToPosition", null, m_skillActionCurrent.MoveDirection, m_avatarCaster, (float)m_skillActionCurrent.MoveTime, (float)m_skillActionCurrent.MoveLength, (float)m_skillActionCurrent.MoveFactor, m_skillActionCurrent.MovePassUnit );
                if (AvatarManager.instance.avatarPlayer != null && action.isComplete == false)
                {
                    Avatar_NetPlayer player = AvatarManager.instance.avatarPlayer as Avatar_NetPlayer;
                    if (player != null)
                    {
                        player.UnitKnockback((long)master.user_no, m_skillActionCurrent, (action as AvatarAction_NetThrustToPosition).predictedPosition);
                    }
                }
                break;

            case "stopmove":
                m_avatar.StopAction("NetThrustToPosition");
                break;

            case "activate":
                if (m_skillActionCurrent != null)
                {
                    // 공격하기 직전에 타격 방향을 맞춘다.
                    LookAt(m_skillActionCurrent.ActivateLookAt);

                    List<Avatar> targetAvatarList = null;

                    if (localSkill)
                    {
                        targetAvatarList = FormulaManager.Local_Action_Activate(m_avatar, m_skillActionCurrent);
                    }
                    else
                    {
                        targetAvatarList = FormulaManager.Action_Activate(m_avatar, m_skillActionCurrent);
                    }

                    if (m_skillActionCurrent == m_recordSkillInfo.ActionList[m_recordSkillInfo.ActionList.Length - 1])
                    {
                        m_isActivate = true;

                        // 마지막 행위를 감지해서 스킬 적용 시킴..
                        OnActivate_Skill(targetAvatarList);
                    }
                }
                break;

            case "targetsearch_on":
                m_avatar.excludingTargetBySearch = false;
                break;

            case "targetsearch_off":
                m_avatar.excludingTargetBySearch = true;
                break;

            case "rotation_lock":
                m_avatar.rotationLock = true;
                break;

            case "rotation_unlock":
                m_avatar.rotationLock = false;
                break;

            case "rotaoin_zeroLock":
                m_avatar.rotationLock = true;
                m_avatar.lastTargetPosition = m_avatar.transform.position + - UnityEngine.Vector3.forward * 10;
                break;
        }
    }

}
