/*
 * Runs a stun on a remotely driven unit. Entering the state looks up a skill record by index,
 * plays its action list through the inherited action coroutine, and starts a separate timer that
 * ends the state after the stun time. The skill-completion hook is empty here, so the timer, not
 * the end of the animations, decides when the stun is over. Animation events from the playing
 * actions come back through the two OnFigureEvent_Animation overloads. These start thrust moves,
 * apply hits, trigger remote effects and toggle rotation and target-search flags on the avatar.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using GameKernel;

/// <summary>
/// 원격 조종형 유닛에서 사용되는 SKILL/DAMAGE 상태입니다. 스턴 전용으로 사용됩니다.
/// </summary>
public class AvatarState_NetMarionette_Stun : AvatarState_NetMarionette_Skill
{
    public AvatarState_NetMarionette_Stun() : base()
    {
    }

    public override string ToString()
    {
        return "stun";
    }

    public override void OnEnterState(params object[] i_listParams)
    {
        this.InitEnterState();

        // Parameters: index 0 is the skill record index (0 when missing), index 1 is the caster
        // avatar, and index 2 is the stun duration in seconds (1 when missing).
        ParamReader paramReader = new ParamReader(i_listParams);
        //StartSkill Process
        int skillIndex = paramReader.GetValue<int>(0, 0);
        m_recordSkillInfo = GameDatabase.FindRecord("Table_Skill_Info", skillIndex) as Record_Skill_Info;
        // An unknown skill index ends the state at once, and neither the actions nor the stun
        // timer are started.
        if (m_recordSkillInfo == null)
        {
            Debug.Log("AvatarState_Unit_Skill - Invalid skill index!! " + i_listParams.GetValue(0).ToString() + " " + this.ToString());
            m_isComplete = true;
            return;
        }

        m_avatarCaster = (Avatar)i_listParams.GetValue(1);

        // Clears coroutines left from an earlier entry, including a previous stun timer. It has to
        // run before the new stun timer starts, or it would cancel that timer too.
        StopAllCoroutines();
        StartCoroutine(Coroutine_Action(m_recordSkillInfo.ActionList));

        // Example: parameters { 12, caster, 2.5f } stun for 2.5 seconds, while { 12, caster }
        // falls back to 1 second.
        float stunTime = paramReader.GetValue<float>(2, 1f);

        StartCoroutine(Coroutine_CheckStunTime(stunTime));
    }

    /// <summary>
    /// The parameterless entry has no skill to play, so it runs the base parameterised entry with
    /// an empty list and marks the state complete immediately.
    /// </summary>
    public override void OnEnterState()
    {
        base.OnEnterState(new object[] { });
        m_isComplete = true;
    }

    /// <summary>
    /// Sets m_isComplete after i_fTime seconds, whether or not the action list has finished.
    /// </summary>
    private IEnumerator Coroutine_CheckStunTime(float i_fTime)
    {
        yield return new WaitForSeconds(i_fTime);
        m_isComplete = true;
    }

    /// <summary>
    /// Left empty so the skill-completion hook does not end the stun; ending is left to
    /// Coroutine_CheckStunTime.
    /// </summary>
    public override void OnComplete_Skill()
    {

    }

    /// <summary>
    /// 마리오네트 전용 스킬 상태의 이동 처리 메서드. 예측 위치 정보를 가져와 대미지 판정에 사용합니다.
    /// </summary>
    public override void ImmediatelyStartMove()
    {
        var action = m_avatar.StartAction("NetThrustToPosition"
            , null
            , new object[] {
                m_skillActionCurrent.MoveDirection
                , m_avatarCaster
                , (float)m_skillActionCurrent.MoveTime
                , (float)m_skillActionCurrent.MoveLength
                , (float)m_skillActionCurrent.MoveFactor
                , m_skillActionCurrent.MovePassUnit});

        // If the move did not finish within the StartAction call, its predicted end position goes
        // to master.UnitKnockback, so knockback works from where the unit will land.
        if (!action.isComplete)
            master.UnitKnockback(m_skillActionCurrent, (action as AvatarAction_NetThrustToPosition).predictedPosition);
    }

    /// <summary>
    /// 마리오네트 전용 스킬 상태의 이벤트 처리 메서드. 예측 위치 정보를 가져와 대미지 판정에 사용합니다.
    /// </summary>
    public override void OnFigureEvent_Animation(string[] i_stringEvents)
    {
        // Only the first token selects the command; later tokens are arguments read by
        // activate_remote, activate_remote_random and shakecamera.
        string strCommand = i_stringEvents[0];
        switch (strCommand)
        {
            case "transition":
                m_isTransition = true;
                break;
            case "startmove":
                // Actions flagged ImmediatelyStartMove get their move from the
                // ImmediatelyStartMove method instead, so this event is skipped to avoid starting
                // the same move twice.
                if (this.m_skillActionCurrent.ImmediatelyStartMove)
                    break;

                var action = m_avatar.StartAction("NetThrustToPosition"
                    , null
                    , new object[] {
                    m_skillActionCurrent.MoveDirection
                    , m_avatarCaster
                    , (float)m_skillActionCurrent.MoveTime
                    , (float)m_skillActionCurrent.MoveLength
                    , (float)m_skillActionCurrent.MoveFactor
                    , m_skillActionCurrent.MovePassUnit});

                if (!action.isComplete)
                    master.UnitKnockback(m_skillActionCurrent, (action as AvatarAction_NetThrustToPosition).predictedPosition);
                break;
            case "stopmove":
                m_avatar.StopAction("NetThrustToPosition");
                break;
            case "targetgoaround":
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
                    if (localSkill)
                        avatarTargetList = FormulaManager.Local_Action_Activate(m_avatar, m_skillActionCurrent);
                    else
                        avatarTargetList = FormulaManager.Action_Activate(m_avatar, m_skillActionCurrent);

                    // A reference check against the last entry of ActionList: earlier actions
                    // still apply their hits, but m_isActivate and OnActivate_Skill fire only on
                    // the final action. Example: with three actions, an activate during action
                    // index 2 triggers OnActivate_Skill, while one during index 0 or 1 does not.
                    if (m_skillActionCurrent == m_recordSkillInfo.ActionList[m_recordSkillInfo.ActionList.Length - 1])
                    {
                        m_isActivate = true;

                        OnActivate_Skill(avatarTargetList);
                    }
                }

                break;
            case "activate_remote":
                int skillRemoteIndex = (int)GameKernel.TextConverter.Convert(i_stringEvents[1], typeof(int));
                if (m_skillActionCurrent.RemoteList != null && m_skillActionCurrent.RemoteList.Length > skillRemoteIndex)
                    FormulaManager.Remote_Activate(m_avatar, m_skillActionCurrent, m_skillActionCurrent.RemoteList[skillRemoteIndex]);
                break;
            case "activate_remote_random":
                // Needs a minimum and a maximum token after the command, so fewer than three
                // tokens do nothing.
                if (i_stringEvents.Length <= 2)
                    break;
                int skillRemoteIndexMin = (int)GameKernel.TextConverter.Convert(i_stringEvents[1], typeof(int));
                // The +1 makes the maximum inclusive, since the int form of Random.Range excludes
                // its upper bound. Example: tokens 1 and 3 give Range(1, 4), which picks 1, 2 or
                // 3; a pick at or past RemoteList.Length is skipped.
                int skillRemoteIndexMax = (int)GameKernel.TextConverter.Convert(i_stringEvents[2], typeof(int)) + 1;
                int skillRemoteIndexRandom = UnityEngine.Random.Range(skillRemoteIndexMin, skillRemoteIndexMax);
                if (m_skillActionCurrent.RemoteList != null && m_skillActionCurrent.RemoteList.Length > skillRemoteIndexRandom)
                    FormulaManager.Remote_Activate(m_avatar, m_skillActionCurrent, m_skillActionCurrent.RemoteList[skillRemoteIndexRandom]);
                break;
            case "shakecamera":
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
                // Locks rotation and parks the last target point 10 units along world negative Z
                // from the unit; for example, a unit at (2, 0, 5) gets (2, 0, -5).
                m_avatar.lastTargetPosition = m_avatar.transform.position + (-Vector3.forward * 10);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// 마리오네트 전용 스킬 상태의 이벤트 처리 메서드. 예측 위치 정보를 가져와 대미지 판정에 사용합니다.
    /// </summary>
    public override void OnFigureEvent_Animation(string i_stringEvent)
    {
        // Handles the same commands as the array form except targetgoaround, targetgoaroundstop,
        // activate_remote, activate_remote_random and shakecamera. Those fall to default and do
        // nothing.
        string strCommand = i_stringEvent;

        switch (strCommand)
        {
            case "transition":
                m_isTransition = true;
                break;
            case "startmove":
                if (this.m_skillActionCurrent.ImmediatelyStartMove)
                    break;

                var action = m_avatar.StartAction("NetThrustToPosition"
                    , null
                    , new object[] {
                    m_skillActionCurrent.MoveDirection
                    , m_avatarCaster
                    , (float)m_skillActionCurrent.MoveTime
                    , (float)m_skillActionCurrent.MoveLength
                    , (float)m_skillActionCurrent.MoveFactor
                    , m_skillActionCurrent.MovePassUnit});

                if (!action.isComplete)
                    master.UnitKnockback(m_skillActionCurrent, (action as AvatarAction_NetThrustToPosition).predictedPosition);
                break;
            case "stopmove":
                m_avatar.StopAction("NetThrustToPosition");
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
