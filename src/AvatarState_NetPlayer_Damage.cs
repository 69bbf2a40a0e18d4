/*
 * Plays a damage reaction on a networked player. Entry looks up the skill record given as
 * parameter 0, stores the caster from parameter 1 and runs the record's action list through the
 * inherited action coroutine. Animation events from those actions are handled here, with startmove
 * and stopmove left empty so this state never moves the unit itself. Other events apply hits,
 * trigger remote effects, shake the camera and toggle rotation and target-search flags. Leaving
 * the state stops every coroutine and action.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using GameKernel;

/// <summary>
/// 원격 조종형 유닛에서 사용되는 SKILL/DAMAGE 상태입니다.
/// </summary>
public class AvatarState_NetPlayer_Damage : AvatarState_NetPlayer_Skill
{
    public AvatarState_NetPlayer_Damage() : base()
    {
    }

    public override string ToString()
    {
        return "damage";
    }

    public override void OnEnterState(params object[] i_listParams)
    {
        this.InitEnterState();

        ParamReader paramReader = new ParamReader(i_listParams);
        //StartSkill Process
        int skillIndex = paramReader.GetValue<int>(0, 0);
        m_recordSkillInfo = GameDatabase.FindRecord("Table_Skill_Info", skillIndex) as Record_Skill_Info;
        // An unknown skill index completes the state immediately, and nothing is played.
        if (m_recordSkillInfo == null)
        {
            Debug.Log("AvatarState_Unit_Skill - Invalid skill index!! " + i_listParams.GetValue(0).ToString() + " " + this.ToString());
            m_isComplete = true;
            return;
        }

        m_avatarCaster = (Avatar)i_listParams.GetValue(1);
        // Stops any coroutine from a previous entry so two action lists never run at once.
        StopAllCoroutines();
        StartCoroutine(Coroutine_Action(m_recordSkillInfo.ActionList));
    }

    //상태 나갈 때 강제 종료처리할 것
    public override void OnExitState()
    {
        // Coroutines are stopped before actions, so no further action in the list is started once
        // the running ones are cleared.
        StopAllCoroutines();
        m_avatar.StopActionAll();
    }

    //네트워크 객체에서 나오는 이벤트 (동기화용 처리) - 이동 이벤트는 무시하자
    public override void OnFigureEvent_Animation(string[] i_stringEvents)
    {
        // The first token picks the command; later tokens carry arguments for the remote and
        // camera-shake commands.
        string strCommand = i_stringEvents[0];

        switch (strCommand)
        {
            case "transition":
                m_isTransition = true;
                break;
            // Move commands are accepted but do nothing, unlike the marionette stun state, which
            // starts a NetThrustToPosition here.
            case "startmove":
                break;
            case "stopmove":
                break;
            case "targetgoaround":
                // Circling takes the current action's MoveLength, then MoveTime, as its two
                // parameters.
                m_avatar.StartAction("TargetGoAround"
                    , null
                    , new object[] {
                    (float)m_skillActionCurrent.MoveLength,
                    (float)m_skillActionCurrent.MoveTime
                });
                break;
            case "targetgoaroundstop":
                m_avatar.StopAction("TargetGoAround");
                break;
            case "activate":
                if (m_skillActionCurrent != null)
                {
                    LookAt(m_skillActionCurrent.ActivateLookAt);
                    var avatarTargetList = new List<Avatar>();
                    // localSkill picks Local_Action_Activate or Action_Activate; either one
                    // returns the avatars hit.
                    if (localSkill)
                        avatarTargetList = FormulaManager.Local_Action_Activate(m_avatar, m_skillActionCurrent);
                    else
                        avatarTargetList = FormulaManager.Action_Activate(m_avatar, m_skillActionCurrent);

                    // Only the record's final action sets m_isActivate and calls OnActivate_Skill,
                    // while earlier activates still apply their hits. Example: with an ActionList
                    // of two, an activate during the first action applies hits only, and one
                    // during the second also fires OnActivate_Skill.
                    if (m_skillActionCurrent == m_recordSkillInfo.ActionList[m_recordSkillInfo.ActionList.Length - 1])
                    {
                        m_isActivate = true;

                        OnActivate_Skill(avatarTargetList);
                    }
                }

                break;
            case "activate_remote":
                int skillRemoteIndex = (int)GameKernel.TextConverter.Convert(i_stringEvents[1], typeof(int));
                // The index from the second token must be below RemoteList.Length, or the event is
                // ignored.
                if (m_skillActionCurrent.RemoteList != null && m_skillActionCurrent.RemoteList.Length > skillRemoteIndex)
                    FormulaManager.Remote_Activate(m_avatar, m_skillActionCurrent, m_skillActionCurrent.RemoteList[skillRemoteIndex]);
                break;
            case "activate_remote_random":
                // Fewer than three tokens means no range was given, so nothing happens.
                if (i_stringEvents.Length <= 2)
                    break;
                int skillRemoteIndexMin = (int)GameKernel.TextConverter.Convert(i_stringEvents[1], typeof(int));
                // Adding 1 makes the upper bound inclusive for the int Random.Range. Example:
                // tokens 0 and 2 give Range(0, 3), which picks 0, 1 or 2.
                int skillRemoteIndexMax = (int)GameKernel.TextConverter.Convert(i_stringEvents[2], typeof(int)) + 1;
                int skillRemoteIndexRandom = UnityEngine.Random.Range(skillRemoteIndexMin, skillRemoteIndexMax);
                if (m_skillActionCurrent.RemoteList != null && m_skillActionCurrent.RemoteList.Length > skillRemoteIndexRandom)
                    FormulaManager.Remote_Activate(m_avatar, m_skillActionCurrent, m_skillActionCurrent.RemoteList[skillRemoteIndexRandom]);
                break;
            case "shakecamera":
                // The minimum and maximum shake values come from the second and third tokens.
                float fShackMin = (float)GameKernel.TextConverter.Convert(i_stringEvents[1], typeof(float));
                float fShackMax = (float)GameKernel.TextConverter.Convert(i_stringEvents[2], typeof(float));
                SceneState_Level.instance.mainCameraController.Shake(fShackMin, fShackMax);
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
            //기믹용
            case "rotaoin_zeroLock":
                m_avatar.rotationLock = true;
                // Locks rotation and sets the last target 10 units toward world negative Z; for
                // example, a unit at (0, 0, 0) gets (0, 0, -10).
                m_avatar.lastTargetPosition = m_avatar.transform.position + (-Vector3.forward * 10);
                break;
            default:
                break;
        }
    }

    //네트워크 객체에서 나오는 이벤트 (동기화용 처리) - 서버동기화를 위해서 이동 이벤트는 무시하자
    public override void OnFigureEvent_Animation(string i_stringEvent)
    {
        // Handles the same commands as the array form, minus the circling, remote and camera-shake
        // commands, which reach default and are ignored.
        string strCommand = i_stringEvent;

        switch (strCommand)
        {
            case "transition":
                m_isTransition = true;
                break;
            case "startmove":
                break;
            case "stopmove":
                break;
            case "activate":
                if (m_skillActionCurrent != null)
                {
                    LookAt(m_skillActionCurrent.ActivateLookAt);
                    var avatarTargetList = new List<Avatar>();
                    if (localSkill)
                        avatarTargetList = FormulaManager.Local_Action_Activate(m_avatar, m_skillActionCurrent);
                    else
                        avatarTargetList = FormulaManager.Action_Activate(m_avatar, m_skillActionCurrent);

                    // Same last-action check as the array form.
                    if (m_skillActionCurrent == m_recordSkillInfo.ActionList[m_recordSkillInfo.ActionList.Length - 1])
                    {
                        m_isActivate = true;

                        OnActivate_Skill(avatarTargetList);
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
            //기믹용
            case "rotaoin_zeroLock":
                m_avatar.rotationLock = true;
                m_avatar.lastTargetPosition = m_avatar.transform.position + (-Vector3.forward * 10);
                break;
            default:
                break;
        }
    }
}
