/*
 * Runs a data-driven skill. Parameterized entry reads parameter 0 as a Table_Skill_Info index and
 * parameter 1 as the caster, then plays the record's ActionList in order in a coroutine. For each
 * action it clears running actions, turns to face as configured, optionally starts a thrust, and
 * plays the clip until the clip completes. Animation events arriving through
 * OnFigureEvent_Animation drive movement, hit activation, remotes, camera shake and avatar flags.
 * Activating the last action sets m_isActivate and calls OnActivate_Skill. When the list ends,
 * OnComplete_Skill marks the state complete.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AvatarState_Unit_Skill : AvatarState
{
    /// <summary>
    /// The skill record chosen on entry; null if the lookup failed.
    /// </summary>
    protected Record_Skill_Info m_recordSkillInfo = null;
    /// <summary>
    /// The action now playing; events act on this action's move, target and remote data.
    /// </summary>
    protected Action_Info m_skillActionCurrent = null;
    /// <summary>
    /// Avatar passed as parameter 1, used by the "caster" look-at mode.
    /// </summary>
    protected Avatar m_avatarCaster = null;

    /// <summary>
    /// When true, the avatar's attack speed replaces 1 as the clip playback speed.
    /// </summary>
    protected bool useFormulaAttackSpeed = false;

    public AvatarState_Unit_Skill() : base()
    {
    }

    public bool UseFormulaAttackSpeed
    {
        get { return useFormulaAttackSpeed; }
        set { useFormulaAttackSpeed = value; }
    }

    public override string ToString()
    {
        return "Skill";
    }

    public override void OnEnterState(params System.Object[] i_listParams)
    {
        base.OnEnterState(i_listParams);

        ParamReader reader = new ParamReader(i_listParams);
        m_recordSkillInfo = (Record_Skill_Info)GameKernel.GameDatabase.FindRecord("Table_Skill_Info", reader.GetValue<int>(0));

        if (m_recordSkillInfo == null)
        {
            Debug.Log("AvatarState_Unit_Skill - Invalid skill index!! " + i_listParams.GetValue(0).ToString() + " " + this.ToString());
            // An unknown index ends the state without playing anything.
            m_isComplete = true;
            return;
        }

        m_avatarCaster = (Avatar)i_listParams.GetValue(1);

        // Clears any action list still running from an earlier entry, so two lists never drive the
        // avatar at once.
        StopAllCoroutines();
        StartCoroutine(Coroutine_Action(m_recordSkillInfo.ActionList));
    }

    public override void OnEnterState()
    {
        base.OnEnterState();
        // Without parameters there is no skill to run, so the state ends immediately.
        m_isComplete = true;
    }

    public override void OnExitState()
    {
        base.OnExitState();
    }

    protected void LookAt(Action_Info.eLookAt i_eLookAt)
    {
        Avatar avt = null;

        // The default touch point is 2 units ahead of the current facing; a found target replaces
        // it.
        m_avatar.skillTouchPosition = m_avatar.transform.position + m_avatar.transform.forward.normalized * 2.0f;
        switch (i_eLookAt)
        {
            // The combo target is always searched among enemies, while "nearest" uses the action's
            // own target group.
            case Action_Info.eLookAt.comboattacktarget:
                avt = m_avatar.SelectTargetAvatar((float)m_skillActionCurrent.TargetSelectRadius, Action_Info.eGroup.enemy);
                break;
            case Action_Info.eLookAt.nearest:
                avt = m_avatar.SelectTargetAvatar((float)m_skillActionCurrent.TargetSelectRadius, m_skillActionCurrent.TargetSelectGroup);
                break;
            case Action_Info.eLookAt.caster:
                m_avatar.LookAt(m_avatarCaster);
                break;
            case Action_Info.eLookAt.invtouchposition:
                // The touch point was set before the flip, so it now lies behind the new facing.
                m_avatar.transform.forward = -m_avatar.transform.forward;
                break;
            default:
                // "none" passes silently; any other unhandled mode logs a warning.
                if (i_eLookAt != Action_Info.eLookAt.none)
                    Debug.LogWarning("Skill : " + m_recordSkillInfo.Index + " Invalid LookAt : " + i_eLookAt);
                break;
        }

        if (null != avt)
        {
            m_avatar.LookAt(avt);
            m_avatar.skillTouchPosition = avt.transform.position;
        }
    }

    protected virtual float GetAnimationSpeed()
    {
        if (useFormulaAttackSpeed == true)
            return m_avatar.formula.currentStatus.attackSpeed;
        else
            return 1f;
    }

    protected virtual IEnumerator Coroutine_Action(Action_Info[] i_skillActionList)
    {
        for (int actionInfoIndex = 0; actionInfoIndex < i_skillActionList.Length; actionInfoIndex++)
        {
            Action_Info skillAction = i_skillActionList[actionInfoIndex];
            m_skillActionCurrent = skillAction;

            // Stops the previous step's clip and movement so that steps never overlap.
            m_avatar.StopActionAll();

            LookAt(m_skillActionCurrent.LookAt);

            if (skillAction.ImmediatelyStartMove == true)
                ImmediatelyStartMove();

            if (skillAction.AnimationName != null)
            {
                AvatarAction actionAnimation = m_avatar.StartAction("Animation", null, skillAction.AnimationName, GetAnimationSpeed(), (float)skillAction.ExitTime, 0.0f, true);

                if (null == actionAnimation)
                    continue;

                // Completion is polled once per frame at end of frame.
                while (actionAnimation.isComplete == false)
                {
                    yield return new WaitForEndOfFrame();
                }
            }
            else
            {
                // An action without a clip activates straight away and then waits one frame.
                OnFigureEvent_Animation("activate");
                yield return new WaitForEndOfFrame();
            }
        }

        // Subclasses can override this to keep the state running after the list ends.
        OnComplete_Skill();
    }

    public virtual void OnComplete_Skill()
    {
        m_isComplete = true;
    }
    
    protected virtual void OnActivate_Skill(List<Avatar> i_targetAvatarList)
    {
        // A 0.1 vibration fires only for the player's avatar, and only when the skill is one of
        // its hero, tag or leader skills.
        if (AvatarManager.instance.IsPlayer(m_avatar))
        {
            if (m_avatar.IsHeroSkill((int)this.m_recordSkillInfo.Index) == true || m_avatar.IsTagSkill((int)this.m_recordSkillInfo.Index) == true || m_avatar.IsLeaderSkill((int)this.m_recordSkillInfo.Index) == true)
            {
                VibrateFacade.VibrateBattle(0.1f);
            }
        }

        if (m_avatar.formula.currentStatus.isTypeSkillCast)            
            FormulaManager.Action_ActivateForTypeSkill(m_avatar, m_skillActionCurrent, i_targetAvatarList);
    }

    public override void OnFigureEvent_Animation(string[] i_stringEvents)
    {
        // Element 0 names the event; any further elements are its arguments.
        string method = i_stringEvents[0];

        switch (method)
        {
            case "transition":
                m_isTransition = true;
                break;
            case "startmove":
                // The thrust was already started in Coroutine_Action for this action.
                if (m_skillActionCurrent.ImmediatelyStartMove == true)
                    return;
                else
                    m_avatar.StartAction("ThrustToPosition", null, m_skillActionCurrent.MoveDirection, (float)m_skillActionCurrent.MoveTime, (float)m_skillActionCurrent.MoveLength, (float)m_skillActionCurrent.MoveFactor, m_skillActionCurrent.MovePassUnit);
                break;
            case "stopmove":
                m_avatar.StopAction("ThrustToPosition");
                break;
            case "targetgoaround":
                // The argument order is length then time, unlike the thrust action.
                m_avatar.StartAction("TargetGoAround", null, (float)m_skillActionCurrent.MoveLength, (float)m_skillActionCurrent.MoveTime);
                break;
            case "targetgoaroundstop":
                m_avatar.StopAction("TargetGoAround");
                break;
            case "activate":
                if (null != m_skillActionCurrent)
                {
                    LookAt(m_skillActionCurrent.ActivateLookAt);

                    // Every action's activation applies its effect, but only the last one
                    // completes the skill's activation.
                    List<Avatar> targetAvatarList = FormulaManager.Action_Activate(m_avatar, m_skillActionCurrent);

                    // The action is compared by reference with the final entry in the record's
                    // action list.
                    if (m_skillActionCurrent == m_recordSkillInfo.ActionList[m_recordSkillInfo.ActionList.Length - 1])
                    {
                        m_isActivate = true;
                        OnActivate_Skill(targetAvatarList);
                    }
                }
                break;
            case "activate_remote":
                // Element 1 is the remote index; a missing list or an index past the end does
                // nothing.
                int remoteIndex = (int)GameKernel.TextConverter.Convert(i_stringEvents[1], typeof(int));

                if (m_skillActionCurrent.RemoteList != null && m_skillActionCurrent.RemoteList.Length > remoteIndex)
                {
                    FormulaManager.Remote_Activate(m_avatar, m_skillActionCurrent, m_skillActionCurrent.RemoteList[remoteIndex]);
                }
                break;
            case "activate_remote_random":
                // The event needs a minimum and a maximum, so it requires at least three elements.
                if (i_stringEvents.Length <= 2)
                    return;

                int remoteIndexMin = (int)GameKernel.TextConverter.Convert(i_stringEvents[1], typeof(int));
                // One is added because Random.Range with ints excludes the maximum. For example,
                // "0" and "2" give Range(0,3), which picks 0, 1 or 2.
                int remoteIndexMax = (int)GameKernel.TextConverter.Convert(i_stringEvents[2], typeof(int)) + 1;
                int remoteIndexRandom = UnityEngine.Random.Range(remoteIndexMin, remoteIndexMax);

                if (m_skillActionCurrent.RemoteList != null && m_skillActionCurrent.RemoteList.Length > remoteIndexRandom)
                {
                    FormulaManager.Remote_Activate(m_avatar, m_skillActionCurrent, m_skillActionCurrent.RemoteList[remoteIndexRandom]);
                }
                break;
            case "shakecamera":
                // Element 1 is the magnitude and element 2 is the duration.
                float fShakeMagnitude = (float)GameKernel.TextConverter.Convert(i_stringEvents[1], typeof(float));
                float fShakeTime = (float)GameKernel.TextConverter.Convert(i_stringEvents[2], typeof(float));
                SceneState_Level.instance.mainCameraController.Shake(fShakeMagnitude, fShakeTime);
                break;
            case "targetsearch_on":
                // "on" clears the exclusion flag and "off" sets it.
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
            // Locks rotation and sets the last target point 10 units along world -Z from the
            // avatar.
            case "rotaoin_zeroLock":
                m_avatar.rotationLock = true;
                m_avatar.lastTargetPosition = m_avatar.transform.position + (-Vector3.forward * 10.0f);
                break;
        }
    }

    /// <summary>
    /// Starts the current action's thrust; it is shared with the "startmove" event.
    /// </summary>
    public virtual void ImmediatelyStartMove()
    {
        m_avatar.StartAction("ThrustToPosition", null, m_skillActionCurrent.MoveDirection, (float)m_skillActionCurrent.MoveTime, (float)m_skillActionCurrent.MoveLength, (float)m_skillActionCurrent.MoveFactor, m_skillActionCurrent.MovePassUnit);
    }
    
    /// <summary>
    /// Single-name events cover a subset: there are no go-around, remote or camera-shake cases
    /// here, and unmatched names are ignored.
    /// </summary>
    public override void OnFigureEvent_Animation(string i_stringEvent)
    {
        string method = i_stringEvent;

        switch (method)
        {
            case "transition":
                m_isTransition = true;
                break;
            case "startmove":
                if (m_skillActionCurrent.ImmediatelyStartMove == true)
                    return;
                else
                    m_avatar.StartAction("ThrustToPosition", null, m_skillActionCurrent.MoveDirection, (float)m_skillActionCurrent.MoveTime, (float)m_skillActionCurrent.MoveLength, (float)m_skillActionCurrent.MoveFactor, m_skillActionCurrent.MovePassUnit);
                break;
            case "stopmove":
                m_avatar.StopAction("ThrustToPosition");
                break;
            case "activate":
                if (null != m_skillActionCurrent)
                {
                    LookAt(m_skillActionCurrent.ActivateLookAt);

                    List<Avatar> targetAvatarList = FormulaManager.Action_Activate(m_avatar, m_skillActionCurrent);

                    if (m_skillActionCurrent == m_recordSkillInfo.ActionList[m_recordSkillInfo.ActionList.Length - 1])
                    {
                        m_isActivate = true;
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
                m_avatar.lastTargetPosition = m_avatar.transform.position + (-Vector3.forward * 10.0f);
                break;
        }
    }
}
