/*
 * Plays a skill's action list as a death reaction and removes the avatar when
 * isDestroyAvatarOnDead is set. Entry looks up the skill record and starts its own action
 * coroutine. That coroutine stops other actions, turns the avatar, and waits on each animation.
 * Removal happens on exit, or 3 seconds after an animation is cancelled.
 */
using System.Collections;

using GameDataDatabase;

class AvatarState_Unit_DemageDead : AvatarState_Unit_Skill
{
    public AvatarState_Unit_DemageDead() : base()
    {

    }

    public override string ToString() { return "DemageDead"; }

    public override void OnEnterState( params object[] i_listParams )
    {
        // The base entry call runs first; the record lookup and coroutine restart below then set
        // up this class's own action playback.
        base.OnEnterState( i_listParams );

        ParamReader paramReader = new ParamReader( i_listParams );
        int i_nSkillIdx = paramReader.GetValue<int>( 0, 0 );
        m_recordSkillInfo = (Record_Skill_Info)GameKernel.GameDatabase.FindRecord( "Table_Skill_Info", i_nSkillIdx );
        if ( m_recordSkillInfo == null )
        {
            // Without a record there are no actions to play, so the state completes at once and no
            // destroy timer starts.
            UnityEngine.Debug.Log( "AvatarState_Unit_Skill - Invalid skill index!! " + i_listParams[ 0 ].ToString() + " " + ToString() );

            m_isComplete = true;

            return;
        }

        m_avatarCaster = (Avatar)i_listParams[ 1 ];

        // 먼저 액션 처리부터 시작한다.
        StopAllCoroutines();
        // StopAllCoroutines clears any coroutine running on this component before this class's
        // action coroutine begins.
        StartCoroutine( Coroutine_Action( m_recordSkillInfo.ActionList ) );
    }

    public override void OnEnterState()
    {
        base.OnEnterState();

        m_isComplete = true;
    }

    /// <summary>
    /// Each action is played in order. All running actions are stopped, the avatar turns, and the
    /// animation plays with the skill's speed and the action's exit time; then the coroutine checks
    /// once per frame until the animation completes.
    /// </summary>
    protected override IEnumerator Coroutine_Action( Action_Info[] i_skillActionList )
    {
        Action_Info skillAction = null;

        for ( int skillActionIndex = 0; skillActionIndex < i_skillActionList.Length; ++skillActionIndex )
        {
            skillAction = i_skillActionList[ skillActionIndex ];
            m_skillActionCurrent = skillAction;

            // 일단 어떤 액션이 되었던 멈춘다.
            m_avatar.StopActionAll();

            // 스킬 발동 방향
            LookAt( m_skillActionCurrent.LookAt );

            // 에니메이션 처리를 한다.
            if ( skillAction.AnimationName != null )
            {
                AvatarAction actionAnimation = m_avatar.StartAction( "Animation", null, OnCancel_Skill, new object[ 5 ] { skillAction.AnimationName, GetAnimationSpeed(), (float)skillAction.ExitTime, 0.0f, true } );

                // When the animation could not be started, the action is skipped instead of
                // waiting on it.
                if ( actionAnimation == null )
                {
                    continue;
                }

                while ( actionAnimation.isComplete == false )
                {
                    yield return new UnityEngine.WaitForEndOfFrame();
                }
            }
            else
            {
                // An action with no animation fires "activate" directly, so its hit still lands,
                // and then one frame is waited.
                OnFigureEvent_Animation( "activate" );
                yield return new UnityEngine.WaitForEndOfFrame();
            }
        }

        // 위의 과정이 끝나면.. 끝난 상태임..

        OnComplete_Skill();
    }

    /// <summary>
    /// Exit does not call the base; it removes the avatar at once when removal on death is set.
    /// </summary>
    public override void OnExitState()
    {
        // GameDemo, Field에서만 삭제, Pvp, Lobby등 다른 씬에서는 Dead State로 변경되면 지워지지 않도록
        if( m_avatar.isDestroyAvatarOnDead )
        {
            AvatarManager.instance.DestroyAvatar( gameObject );
        }
    }

    public virtual void OnCancel_Skill()
    {
        // Used as the cancel callback of each action animation, so a cancelled death animation
        // still leads to removal after the delay.
        StartCoroutine( Coroutine_WaitDestroy() );
    }

    public virtual void OnComplete_Skill( AvatarAction i_avatarAction )
    {
        StartCoroutine( Coroutine_WaitDestroy() );
    }

    /// <summary>
    /// Waits 3 seconds, so the body stays visible that long before the isDestroyAvatarOnDead check.
    /// </summary>
    IEnumerator Coroutine_WaitDestroy()
    {
       yield return new UnityEngine.WaitForSeconds( 3.0f );

        // GameDemo, Field에서만 삭제, Pvp, Lobby등 다른 씬에서는 Dead State로 변경되면 지워지지 않도록
        if( m_avatar.isDestroyAvatarOnDead )
        {
          AvatarManager.instance.DestroyAvatar( gameObject );
        }
    }
}
