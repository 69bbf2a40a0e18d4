/*
 * Avatar_Unit is the state-driven avatar for units. It registers the animation, thrust and
 * go-around actions and creates its HUD. Each frame it updates its formula and falls back to the
 * Idle state when the current state is missing or complete. Commands such as Move, Damage, Stun
 * and CastSkill become named state changes. Death runs either Coroutine_Dead, which plays DIE001
 * and destroys the avatar after 2 seconds, or Coroutine_DamageDead, which plays a dead skill's
 * actions one by one. The dead skill uses deadCurrentActionInfo so animation events still drive
 * movement while no state is current. Resurrection clears the death locks and returns to Idle.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using GameKernel;


public class Avatar_Unit : Avatar
{
    private Record_Skill_Info deadSkillInfo;
    private Action_Info deadCurrentActionInfo;

	public Avatar_Unit() : base()
	{
		// States, actions and current actions are all keyed through the same comparer type, so
		// name lookups behave alike in the three dictionaries.
		m_dictionaryState					= new Dictionary<string, AvatarState>( new Adaptive.Foundation.CultureAwareComparer( Adaptive.Foundation.CultureAwareComparer.defaultCulture, true ) );
		m_dictionaryAction					= new Dictionary<string, AvatarAction>( new Adaptive.Foundation.CultureAwareComparer( Adaptive.Foundation.CultureAwareComparer.defaultCulture, true ) );
		m_dictionaryCurrentActions			= new Dictionary<string, AvatarAction>( new Adaptive.Foundation.CultureAwareComparer( Adaptive.Foundation.CultureAwareComparer.defaultCulture, true ) );
	}
	
	public override void InitializeAvatar( )
	{

        base.InitializeAvatar();


		AvatarAction		avatarAction	= new AvatarAction_Animation();

		avatarAction.InitializeAvatarAction( this );
		// Actions are keyed by their ToString(). This class later starts and stops them by the
		// names Animation and ThrustToPosition.
		m_dictionaryAction[ avatarAction.ToString() ]		= avatarAction;

		avatarAction		= new AvatarAction_ThrustToPosition();

		avatarAction.InitializeAvatarAction( this );
		m_dictionaryAction[ avatarAction.ToString() ]		= avatarAction;

		avatarAction		= new AvatarAction_TargetGoAround();

		avatarAction.InitializeAvatarAction( this );
		m_dictionaryAction[ avatarAction.ToString() ]		= avatarAction;

		// 유닛 HUD 생성.
		if( null != Level.instance )		
		{
			// The HUD is created only when a Level instance exists.
			avatarHUD					= UI_HUD_Facade.Create_UI_AvatarHUD( "Prefabs/UI/UI_AvatarHUD", this );
		}

		this.TagHero(this.formula.currentStatus.playHeroInfo, false);
	}
	
	
	/// <summary>
	/// 프레임 주기로 실행되는 함수입니다.
	/// </summary>
	public override void Update()
	{
		base.Update();

		if (formula != null)
		{
			formula.Update();
		}

		// 현재 상태가 없을 경우 기본 상태로 돌린다.
		if( null == m_stateCurrent || m_stateCurrent.isComplete )
		{
			// Idle is also re-entered whenever a state reports completion, so finished states
			// never linger.
			SetState( "Idle" );
		}
	}
	
	
	/// <summary>
	/// 상태 변경을 시킵니다.
	/// </summary>
	public override void Stun( int i_iSkillIndex, Avatar i_avatarCaster, float i_fStunTime )
	{
		ChangeState( "Stun", i_iSkillIndex, i_avatarCaster, i_fStunTime );
	}


	public override void Damage( string i_stringDamageType, int i_iSkillIndex, Avatar i_avatarCaster )
	{
		// Skill index 0 means no skill: the hit flash is not shown and the state is not changed.
		if( i_iSkillIndex == 0 )
		{
			return;
		}
		
		
		if( null != shaderColorPropertyHit )
		{
			shaderColorPropertyHit.Activate();
		}
		
		
		ChangeState( i_stringDamageType, i_iSkillIndex, i_avatarCaster );
	}


	public override void Move( Vector3 i_vDestination )
	{
		destination			= i_vDestination;
		ChangeState( "MoveToPosition" );
	}


	public override void Stop()
	{
		if( null != m_stateCurrent && m_stateCurrent.ToString() == "MoveToPosition" )
			SetState( "Idle" );
	}


	public override void CastComboAttack( int i_iComboCount )
	{
		// The combo count wraps over the hero's combo list. With 3 entries and count 4, 4 % 3 = 1
		// selects the second entry.
		ChangeState( "ComboAttack", (int)formula.currentStatus.playHeroInfo.recordHeroInfo.ComboAttackList[ i_iComboCount % formula.currentStatus.playHeroInfo.recordHeroInfo.ComboAttackList.Length ].SkillIndex, null );
	}


	public override void CastSkill( int i_iSkillIndex, Avatar i_avatarCaster )
	{
		if( i_iSkillIndex == 0 )
		{
			return;
		}


		ChangeState( "Skill", i_iSkillIndex, i_avatarCaster );
	}

	public override eSkillCastResult CastSkill( eSkillSlot i_eSkillSlot )
	{
		eSkillCastResult	result		= Check_SkillCast( i_eSkillSlot );


		// Cost and cooldown are applied only when the unit actually entered the Skill state. The
		// method still returns Success after a passed check even if the state did not change.
		if( result != eSkillCastResult.Success )
		{
			return result;
		}


		Formula_Skill				skill		= formula.currentStatus.GetSkill( i_eSkillSlot );

		CastSkill( (int)skill.recordSkillInfo.Index, this );


		// 스킬 캐스팅에 성공했을 경우에만 마나 차감, 스킬 쿨타임 시작.
		if( null != stateCurrent )
		{
			if( stateCurrent.ToString() == "Skill" )
			{
                formula.mp -= (int)skill.recordSkillInfo.RequireMp;
				skill.StartCoolTime();
			}
		}
		

		return Avatar.eSkillCastResult.Success;
	}

	public override void Cheer()
	{
		ChangeState( "Cheer" );
	}

	public override void SpecialIdle()
	{
		ChangeState( "SpecialIdle" );
	}
		
	public override void Animation( string animationName )
	{
		ChangeState( "Animation", animationName );
	}

	
	public override void Dead( int i_iDeadSkillIndex, Avatar i_avatarCaster )
	{
		base.Dead( i_iDeadSkillIndex, i_avatarCaster );


		if( null != avatarHUD )
		{
			avatarHUD.gameObject.SetActive( false );
		}
		
		if( null != figure )
		{
			figure.EnableGridBlocker( false );
		}


		// Drops, experience and souls are given only outside both arena modes, when the killer is
		// not an enemy, this unit is not the player, and its formula reports dead.
		if (!StartLevel_Info.arenaNetMode && !StartLevel_Info.arenaMode)
		{
			if (!AvatarManager.instance.IsEnemy(i_avatarCaster) && !AvatarManager.instance.IsPlayer(this) && formula.isDead)
			{
				DropBagFacade.Drop(formula.avatar.dropBagIndex, formula.avatar.transform);

				AvatarManager.instance.avatarPlayer.formula.AddExp(formula.avatar.takeExp);
				AvatarManager.instance.avatarPlayer.formula.AddKillCount(formula.avatar.takeExp);

				// The int overload of Random.Range excludes 4, so 1 to 3 souls drop.
				DropBagFacade.Drop_MpSoul(UnityEngine.Random.Range(1,4), AvatarManager.instance.avatarPlayer.height, transform);
			}
		}

		// A non-zero dead skill plays out before destruction; otherwise the plain death animation
		// runs.
		if( i_iDeadSkillIndex != 0 )
		{
			// 죽는 시전 스캘이 설정되어 있을경우 죽음 시전 스킬을 발동시킨다.
			StartCoroutine( Coroutine_DamageDead(i_iDeadSkillIndex, i_avatarCaster) );
		}
		else
		{
            // 바로 아바타 파괴.
			StartCoroutine( Coroutine_Dead() );
		}
	}
	
	/// <summary>
	/// Kill does the same teardown as Dead, but its rewards ignore arena mode and the killer, and
	/// it always uses the plain death coroutine.
	/// </summary>
	public override void Kill()
	{
		base.Kill();
		
		if( null != avatarHUD )
		{
			avatarHUD.gameObject.SetActive( false );
		}
		
		if( null != figure )
		{
			figure.EnableGridBlocker( false );
		}


		if (!AvatarManager.instance.IsPlayer(this) && formula.isDead)
		{
			DropBagFacade.Drop(formula.avatar.dropBagIndex, formula.avatar.transform);

			AvatarManager.instance.avatarPlayer.formula.AddExp(formula.avatar.takeExp);
		}

		StartCoroutine( Coroutine_Dead() );
	}



	/// <summary>
	/// This clears the stateLock and controller pause set by the death coroutines and re-enables
	/// the HUD. It enters Idle only after base.Resurrection runs.
	/// </summary>
	public override void Resurrection()
	{       
		stateLock							= false;        
        
		avatarController.Pause				= false;

		formula.isFirstDeadProcess			= false;

		if( null != avatarHUD )
		{
			avatarHUD.gameObject.SetActive( true );
			avatarHUD.RestartHUD();
		}

		SceneState_Level.instance.mainPanel.heroDeckPanel.Refresh();


		base.Resurrection();

		
		SetState("Idle");

        AudioManager.instance.PlayOneShot(2, "resurrection_effect", true);
        ResourceManager.instance.CreateObject<GameObject>("Fx._Prefabs/Fx/Human_Common/Cha_Revival_Fx01", transform, Vector3.zero);
	}


	private IEnumerator Coroutine_Dead()
	{
		// Running actions are stopped and the state is locked before the current state exits.
		// OnExitState runs before the reference is cleared, so the state can clean up.
		StopActionAll();


		stateLock							= true;
		
		if( null != m_avatarController )
		{
			m_avatarController.Pause		= true;
		}

		if( null != m_stateCurrent )
		{
			m_stateCurrent.OnExitState();
			m_stateCurrent					= null;            
		}
		   

		StartAction( "Animation", null, "DIE001", 1.0f, 3.0f, 0f, false );


		// After 2 seconds the object is destroyed only if isDestroyAvatarOnDead is set; otherwise
		// the dead unit stays.
		yield return new WaitForSeconds( 2.0f );


		if( isDestroyAvatarOnDead )
		{
			AvatarManager.instance.DestroyAvatar( this.gameObject );
		}
	}
	
	private IEnumerator Coroutine_DamageDead( int deadSkillIndex, Avatar avatarCaster )
    {
        Record_Skill_Info skillInfo = GameKernel.GameDatabase.FindRecord("Table_Skill_Info", deadSkillIndex) as Record_Skill_Info;
        deadSkillInfo = skillInfo;
        // An unknown dead skill index falls back to the plain death sequence.
        if (skillInfo == null)
        {
            StartCoroutine(Coroutine_Dead());
            yield break;
        }   


		stateLock							= true;


		m_avatarController.Pause			= true;
		
		
		// 상태가 있을경우 강제 종료시킨다.
		if( null != m_stateCurrent )
		{
			m_stateCurrent.OnExitState();
			m_stateCurrent					= null;            
		}            
		

		// For each action, all actions are stopped and the unit faces its target. An action with
		// an animation waits until the animation completes, and its events are handled in
		// OnFigureEvent_Animation. An action without one activates directly and waits one frame.
		for( int i = 0; i < skillInfo.ActionList.Length; ++i )
		{
			StopActionAll();


            deadCurrentActionInfo = skillInfo.ActionList[i];


			// 쳐다보는 방향 조정.
			LookAt( avatarCaster, deadCurrentActionInfo.LookAt, deadCurrentActionInfo.TargetSelectGroup, (float)deadCurrentActionInfo.TargetSelectRadius );

			// 발동하였으니 여기서 애니메이션 재생.
			if( !string.IsNullOrEmpty( deadCurrentActionInfo.AnimationName ) )
			{
				AvatarAction	actionAnimation	= StartAction( "Animation", null, deadCurrentActionInfo.AnimationName, 1.0f, deadCurrentActionInfo.ExitTime.Value, 0f, true );


				while( !actionAnimation.isComplete )
				{
					yield return new WaitForEndOfFrame();
				}
			}
			else 
			{

				if (null != deadCurrentActionInfo)
				{
					// 다시한번 쳐다보는 방향 조정.
					LookAt( avatarCaster, deadCurrentActionInfo.LookAt, deadCurrentActionInfo.TargetSelectGroup, (float)deadCurrentActionInfo.TargetSelectRadius );

					List<Avatar> targetAvatarList = FormulaManager.Action_Activate(this, deadCurrentActionInfo);
					// The vibration and type-skill follow-up run only for the last action in the
					// list, and only in the branch without an animation.
					if (deadCurrentActionInfo == skillInfo.ActionList[skillInfo.ActionList.Length - 1])
					{
						if (AvatarManager.instance.IsPlayer(this))
						{
							if (IsHeroSkill((int)skillInfo.Index) || IsTagSkill((int)skillInfo.Index) || IsLeaderSkill((int)skillInfo.Index))
							{
								VibrateFacade.VibrateBattle(0.1f);
							}
						}

						if (formula.currentStatus.isTypeSkillCast)
						{
							FormulaManager.Action_ActivateForTypeSkill(this, deadCurrentActionInfo, targetAvatarList);
						}
					}
				}

				yield return new WaitForEndOfFrame();
			}
		}



        // Clearing this stops later animation events from being handled as dead-skill events.
        deadCurrentActionInfo = null;

        // 액션이 끝나조 2초뒤에 파괴한다.
		yield return new WaitForSeconds( 2.0f );
		


		// 아바타 파괴.
		if( isDestroyAvatarOnDead )
		{
			AvatarManager.instance.DestroyAvatar( this.gameObject );
		}
	}



	protected void LookAt( Avatar avatarCaster, Action_Info.eLookAt i_eLookAt, Action_Info.eGroup targetSelectGroup, float targetSelectRadius )                   
	{
		Transform		transformForward	= this.transform;
		Avatar			avatarLookAt			= null;


		// The default touch point is 2 units ahead: a unit at the origin facing +z gets (0,0,2). A
		// target found below replaces it with the target's position.
		this.skillTouchPosition				= transformForward.position + transformForward.forward.normalized * 2.0f;


		switch( i_eLookAt )
		{
		case Action_Info.eLookAt.comboattacktarget:
			// The combo attack target is always searched among enemies, whatever group the action
			// names.
			avatarLookAt						= SelectTargetAvatar( targetSelectRadius, Action_Info.eGroup.enemy );
			break;
		case Action_Info.eLookAt.nearest:
			avatarLookAt						= SelectTargetAvatar( targetSelectRadius, targetSelectGroup );
			break;
		case Action_Info.eLookAt.caster:
			LookAt( avatarCaster );
			break;
		case Action_Info.eLookAt.invtouchposition:
			transformForward.forward			= -this.transform.forward;
			break;
		}
		
		if( null != avatarLookAt )
		{
			LookAt( avatarLookAt );
			this.skillTouchPosition				= avatarLookAt.transform.position;
		}
	}


	// 애니메이션 이벤트 처리.
	public override void OnFigureEvent_Animation( string i_stringEvent )
	{
		// The event is lower-cased and split on spaces; the first token is the command and the
		// rest are arguments. A current state gets all events; otherwise events are handled here
		// only during a dead skill action.
		string[] strings = i_stringEvent.ToLower().Split(' ');
		if (m_stateCurrent != null)
		{
            m_stateCurrent.OnFigureEvent_Animation(strings);
		}
        else if (deadCurrentActionInfo != null)
        {
            switch (strings[0])
            {
                case "startmove":
                    StartAction("ThrustToPosition", null, deadCurrentActionInfo.MoveDirection, (float)deadCurrentActionInfo.MoveTime, (float)deadCurrentActionInfo.MoveLength, (float)deadCurrentActionInfo.MoveFactor, deadCurrentActionInfo.MovePassUnit);
                    break;
                case "stopmove":
                    StopAction("ThrustToPosition");
                    break;
                case "activate":
                    break;
                case "shakecamera":
                    {
                        // For shakecamera 0.5 0.3, the power is 0.5 and the time is 0.3.
                        float fPower = (float)GameKernel.TextConverter.Convert(strings[1], typeof(float));
                        float fTime = (float)GameKernel.TextConverter.Convert(strings[2], typeof(float));

                        SceneState_Level.instance.mainCameraController.Shake(fPower, fTime);
                    }
                    break;
                case "targetsearch_on":
                    // These events switch excludingTargetBySearch off or on while the dead action
                    // plays.
                    this.excludingTargetBySearch = false;
                    break;
                case "targetsearch_off":
                    this.excludingTargetBySearch = true;
                    break;
                case "rotation_lock":
                    this.rotationLock = true;
                    break;
                case "rotation_unlock":
                    this.rotationLock = false;
                    break;
                case "rotaoin_zeroLock":
                    this.rotationLock = true;
                    this.lastTargetPosition = this.transform.position + -Vector3.forward * 10.0f;
                    break;
            }
        }
	}
}
