/*
 * Plays a dying reaction for a networked player and then removes the avatar. Entry loads the skill
 * record and runs a local action loop. The loop plays each action's animation to the end, or fires
 * activate directly when an action has no animation. When the loop ends, or an animation is
 * cancelled, OnComplete_Skill schedules removal three seconds later, while leaving the state
 * removes the avatar at once. Both removal paths run only when the avatar's isDestroyAvatarOnDead
 * flag is set.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

class AvatarState_NetPlayer_DamageDead : AvatarState_NetPlayer_Skill
{
    public AvatarState_NetPlayer_DamageDead()
        : base()
    {
    }


    public override string ToString()
    {
        return "DemageDead";
    }

    public override void OnEnterState(params object[] i_listParams)
    {
        InitEnterState();

        ParamReader paramReader = new ParamReader(i_listParams);
        //StartSkill Process
        int skillIndex = paramReader.GetValue<int>(0, 0);
        m_recordSkillInfo = GameKernel.GameDatabase.FindRecord("Table_Skill_Info", skillIndex) as Record_Skill_Info;
        if (m_recordSkillInfo == null)
        {
            Debug.Log("AvatarState_Unit_Skill - Invalid skill index!! " + i_listParams.GetValue(0).ToString() + " " + this.ToString());
            m_isComplete = true;
            return;
        }

        m_avatarCaster = (Avatar)i_listParams.GetValue(1);
        StopAllCoroutines();
        StartCoroutine(Coroutine_Action(m_recordSkillInfo.ActionList));
    }

    public override void OnEnterState()
    {
        InitEnterState();
        // Without skill parameters there is nothing to play, so the state completes immediately
        // and no removal is scheduled.
        m_isComplete = true;
    }
    /// <summary>
    /// 스킬 액션 목록을 차례로 재생한 뒤 파괴를 처리하도록 한다.
    /// </summary>
    protected override IEnumerator Coroutine_Action(Action_Info[] i_skillActionList)
    {
        Action_Info skillAction = null;
        for (int skillActionIndex = 0; skillActionIndex < i_skillActionList.Length; skillActionIndex++)
        {
            skillAction = i_skillActionList[skillActionIndex];
            m_skillActionCurrent = skillAction;
            // Clears whatever the previous action left running before the next one starts.
            m_avatar.StopActionAll();

            LookAt(m_skillActionCurrent.LookAt);

            if (skillAction.AnimationName != null)
            {
                AvatarAction actionAnimation = m_avatar.StartAction("Animation"
                    , null
                    , new AvatarAction.delegateOnCancel(OnComplete_Skill)
                    , new object[] { skillAction.AnimationName, GetAnimationSpeed(), (float)skillAction.ExitTime, 0f, true });

                // If no animation action was created, the loop moves straight to the next entry
                // instead of waiting.
                if (actionAnimation == null)
                    continue;

                while (!actionAnimation.isComplete)
                    yield return new WaitForEndOfFrame();
            }
            else
            {
                // Actions with no animation still apply their hits by raising activate themselves,
                // then wait one frame.
                OnFigureEvent_Animation("activate");
                yield return new WaitForEndOfFrame();
            }
        }

        OnComplete_Skill();
    }

    public override void OnExitState()
    {
        if (m_avatar.isDestroyAvatarOnDead)
        {
            AvatarManager.instance.DestroyAvatar(this.gameObject);
        }
    }

    public override void OnComplete_Skill()
    {
        // 3초 정도 지난 뒤 액터 삭제
		StartCoroutine(Coroutine_WaitDestroy());
    }

    /// <summary>
    /// 액션 완료 시 액터 삭제를 예약합니다.
    /// </summary>
    /// <param name="i_avatarAction"></param>
    public virtual void OnComplete_Skill(AvatarAction i_avatarAction)
    {
        // 3초 정도 지난 뒤 액터 삭제
        StartCoroutine(Coroutine_WaitDestroy());
    }

    private IEnumerator Coroutine_WaitDestroy()
    {
        yield return new WaitForSeconds(3f);
        if (m_avatar.isDestroyAvatarOnDead){
            AvatarManager.instance.DestroyAvatar(this.gameObject);
        }
    }
}
