/*
 * Avatar_Remote is a skill-spawned avatar. It takes its caster's formula and Group, places itself
 * by the parent and position modes, and shows the ground effect after startDelayTime. At the end
 * of InitializeAvatar it initializes the sibling Remote components, which then drive it: they call
 * Activate to apply each action in remoteInfo to the avatars it hits, and call the OnComplete_
 * callbacks when they finish. Those callbacks start Coroutine_Destroy. It sets state to destroy at
 * once, waits destroyDelayTime, spawns relay remotes unless this remote is itself a relay, and
 * asks AvatarManager to destroy the object.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Adaptive.Foundation;


public class Avatar_Remote : Avatar
{
	// 원격 정의 필드입니다.
	public 		float							startDelayTime;								// 생성 시간후 발동 시간을 지연.
	public 		float							destroyDelayTime;							// 아바타 파괴 지연 시간.

	// 이펙트 소환 프리팹.
	public 		GameObject						prefabGroundFx;                             // 원격이 바닥에 깔리는 이펙트.
	public 		GameObject						prefabActivateFx;                           // 원격이 발동할때 캐릭터에 영향을 주는 이펙트.
    public		GameObject						prefabDestroyFx;                            // 원격 파괴시 이펙트.
    public		GameObject						prefabDelayFx;                              // 원격 시작 딜레이 이펙트.

	
	protected	Avatar							m_avatarCaster;								// 현재 원격을 시전한 아바타.
	/// <summary>
	/// Setting a non-null caster also assigns the caster's formula to this remote; Activate later
	/// reads isTypeSkillCast from it. Setting null leaves formula unchanged.
	/// </summary>
	public		Avatar							avatarCaster
	{
		set
		{
			m_avatarCaster = value;

			if (m_avatarCaster != null)
			{
				formula		= m_avatarCaster.formula;
			}
		}
		get { return m_avatarCaster; }
	}



	public enum eParent
	{
		caster,
		ground,
	}
	/// <summary>
	/// With caster, the remote is parented under the caster's attack socket, or under the caster
	/// when there is no socket. With ground, it goes under the level object root.
	/// </summary>
	public		eParent							parent							= eParent.ground;
	public		Vector3							localPosition;

	/// <summary>
	/// For refreshTouch, the caster's current targetAvatar position wins when there is a target;
	/// otherwise the touch point is used, as with touch.
	/// </summary>
	public enum ePosition
	{		
		caster,				                                                                // 시전자의 월드상 위치.
		touch,				                                                                // 터치 지점.
		objectRadius,		                                                                // 오브젝트 주위.
		refreshTouch,		                                                                // 리프레시 터치값.
	}
	public		ePosition						position						= ePosition.touch;
	public		Action_Info						actionInfo;
	public		Remote_Info						remoteInfo;


	public enum eState
	{
		alive,
		destroy,
	}
	public		eState							state							{ get; protected set; }

    /// <summary>
    /// Each flag decides whether the matching OnComplete_ callback starts destruction. When a flag
    /// is false, the remote outlives that event.
    /// </summary>
    public bool isDestroyOnCompleteDestroy = true;
    public bool isDestroyOnCompleteActivate = true;
    public bool isDestroyOnCompleteMove = true;	
	
	protected	Vector3							m_vTargetPosition				= Vector3.zero;
	public		Vector3							targetPosition
	{
		set
		{
			m_vTargetPosition				= value;
		}
		get
		{
			return m_vTargetPosition;
		}
	}

	
	protected	GameObject						fxDelay;
	protected	GameObject						fxGround;

	public		string							objectTag						= string.Empty;
	public		float							objectRadius;

    public bool isRelayRemote = false;

    
    /// <summary>
    /// Requires avatarCaster and remoteInfo to be set first. Parenting runs before positioning, so
    /// the position switch sets the final world position under the new parent.
    /// </summary>
    public override void InitializeAvatar()
	{
		state								= eState.alive;

		// 캐스터 방향과 터치 위치로 방향을 맞춘다.
		transform.localRotation				= m_avatarCaster.transform.rotation;
		m_vTargetPosition					= avatarCaster.skillTouchPosition;
		
		GameObject objectSocket				= null;
		{
			if( null != m_avatarCaster && null != m_avatarCaster.figure )
			{
				objectSocket				= m_avatarCaster.figure.GetAttackSocket((int)remoteInfo.AttackSocketIndex);
			}
		}
		
		
		switch( parent )
		{
			// 캐스터의 손에 달라붙는다.
		case eParent.caster:
			{
				// Assigning transform.parent keeps the world position, so this zeroing only
				// matters if the position mode below leaves the position untouched.
				transform.position			= Vector3.zero;
				
				if( null == objectSocket )
				{
					transform.parent				= m_avatarCaster.transform;
				}
				else
				{
					transform.parent				= objectSocket.transform;
				}
			}
			break;
			
			// 바닥에 깐다.
		case eParent.ground:
			{
				transform.parent				= Level.instance.levelObjectRoot.transform;
			}
			break;
		}
		
		switch( position )
		{
		case ePosition.caster:			// 캐스터의 손의 현재 위치
			{
				if( null == objectSocket )
				{
					transform.position			= m_avatarCaster.transform.position;
				}
				else
				{
					transform.position			= objectSocket.transform.position;
				}
			}
			break;
		case ePosition.touch:           // 터치 지점
			transform.position					= m_vTargetPosition;
			break;
			
			// 갱신된 타겟 위치 적용.
		case ePosition.refreshTouch:
			{
				if( null != m_avatarCaster.targetAvatar )
				{
					transform.position		= m_avatarCaster.targetAvatar.transform.position;
				}
				else
				{
					transform.position		= m_vTargetPosition;
				}
			}
			break;

		case ePosition.objectRadius:
			{
				// Runs only with a non-empty tag and a radius above Epsilon. Otherwise, and when
				// no object has the tag, the remote stays where the parent step left it.
				if( !string.IsNullOrEmpty( objectTag ) && objectRadius > Utils.Epsilon )
				{
					GameObject[]			arrayObject					= GameObject.FindGameObjectsWithTag( objectTag );


					transform.position		= m_vTargetPosition;
					


					if( arrayObject.Length > 0 )
					{
						// The int overload excludes the upper bound, so the index is 0 to
						// Length-1.
						int						iRandomPicker				= UnityEngine.Random.Range( 0, arrayObject.Length );
						GameObject				objectPivot					= arrayObject[ iRandomPicker ];
						Transform				transformPivot				= objectPivot.transform;

						// This random turn about Y is applied to the chosen tagged object itself,
						// and that object keeps the new rotation.
						transformPivot.Rotate( 0, UnityEngine.Random.Range( 0f, 360f ), 0 );
						
						// objectRadius is a float, so the distance is any value from 0 to
						// objectRadius. With radius 3, the remote lands 0 to 3 units from the
						// pivot along its new forward.
						transform.position		= transformPivot.position + transformPivot.forward * UnityEngine.Random.Range( 0, objectRadius );

						// targetPosition is updated to the picked point.
						m_vTargetPosition		= transform.position;
					}
				}
			}
			break;
		}

		// The remote takes the caster's Group.
		this.Group						= this.m_avatarCaster.Group;

		// 원격 시작 딜레이 시간 만큼 기다리는 코루틴 함수입니다.
		StartCoroutine( Coroutine_Start() );


		// Each Remote component on the object starts its own coroutine here, so they must run
		// after placement and Group are set.
		Remote[] remotes = gameObject.GetComponents<Remote>();
		if (remotes != null && remotes.Length > 0)
		{
			foreach(Remote remote in remotes)
				remote.InitializeRemote();
		}
	}

	/// <summary>
	/// This overload skips parenting and the position modes: it places the remote directly and uses
	/// that point as targetPosition. It still needs avatarCaster set beforehand for the Group copy.
	/// </summary>
	public override void InitializeAvatar( Vector3 i_vPosition, Quaternion i_qLocalRotation )
	{
		state								= eState.alive;

		gameObject.transform.position		= i_vPosition;
		gameObject.transform.localRotation	= i_qLocalRotation;

		this.targetPosition					= i_vPosition;
		
		this.Group						= this.m_avatarCaster.Group;

		// 원격 시작 딜레이 시간 만큼 기다리는 코루틴 함수입니다.
		StartCoroutine( Coroutine_Start() );


		Remote[] remotes = gameObject.GetComponents<Remote>();
		if (remotes != null && remotes.Length > 0)
		{
			foreach(Remote remote in remotes)
				remote.InitializeRemote();
		}
	}
	
	
	/// <summary>
	/// 프레임 주기로 실행되는 함수입니다.
	/// </summary>
	public override void Update()
	{
		
	}
	
	public override void FixedUpdate()
	{
		
	}	
	
	
	
	
	// 원격이 발동하고 발견될 경우.
	public override int Activate()
	{
		// 파괴된 상태면 발동하지 않는다.
		if( state == eState.destroy )
		{
			return 0;
		}

		// While formulas are paused, activation does nothing and counts zero hits.
		if (Formula.pauseFormula)
		{
			return 0;
		}
		
		List<Avatar>	listActivatedAvatar		= null;

		// Every action in remoteInfo.ActionList is activated in turn, but only the last action's
		// hit list is returned. With two actions hitting 3 and then 1 avatars, the result is 1.
		for( int i = 0 ; i < this.remoteInfo.ActionList.Length ; ++i )
		{
			Action_Info actionInfo = this.remoteInfo.ActionList[ i ];

			// 현재 원격에서 충돌된 모든 아바타.
			listActivatedAvatar					= FormulaManager.Action_ActivateForRemote(this, m_avatarCaster, actionInfo);

			// 발동된 타겟이 없으면 실행하지 않는다.
			if( listActivatedAvatar.Count != 0 )
			{
				if (formula.currentStatus.isTypeSkillCast)
				{
					FormulaManager.Action_ActivateForTypeSkill(m_avatarCaster, actionInfo, listActivatedAvatar);
				}

				// 발동 이펙트 출력.
				if( null != prefabActivateFx )
				{			
					// One activate effect is spawned per action that hit anything. It is snapped
					// to the caster's attack socket, or to the remote itself when there is none.
					GameObject					objectFx						= Instantiate( prefabActivateFx ) as GameObject;				
					GameObject					objectSocket					= null;
					if( null != m_avatarCaster && null != m_avatarCaster.figure )
					{
						objectSocket				= m_avatarCaster.figure.GetAttackSocket((int)remoteInfo.AttackSocketIndex);
					}
					
					
					// 캐스터의 손에 달라붙는다.
					{
						if( null == objectSocket )
						{
							objectFx.transform.parent	= this.transform;
						}
						else
						{
							objectFx.transform.parent	= objectSocket.transform;
						}
						objectFx.transform.localPosition	= Vector3.zero;
						objectFx.transform.localRotation	= Quaternion.identity;
					}
				}
			}
		}
		
		
		// The list stays null only when ActionList is empty, giving 0.
		return null != listActivatedAvatar ? listActivatedAvatar.Count : 0;
	}

	public virtual void OnComplete_Destroy()
	{
		// Coroutine_Destroy sets state to destroy immediately, so this guard stops a second
		// callback from starting another destruction.
		if (state == eState.destroy)
			return;		
		
		// 파괴되는 타입.
		if( isDestroyOnCompleteDestroy )
		{
            if (null != prefabDestroyFx)
            {
                GameObject objectFx = Instantiate(prefabDestroyFx) as GameObject;
                objectFx.transform.parent = this.transform;
                objectFx.transform.localPosition = Vector3.zero;
                objectFx.transform.localRotation = Quaternion.identity;
            }

			StartCoroutine(Coroutine_Destroy(destroyDelayTime));
		}
	}
	
	
	public virtual void OnComplete_Activate()
	{
		if (state == eState.destroy)
			return;		

		// 유지되는 타입.
		if( isDestroyOnCompleteActivate )
		{
			StartCoroutine(Coroutine_Destroy(destroyDelayTime));
		}
	}
	
	
	public virtual void OnComplete_Move()
	{
		if (state == eState.destroy)
			return;		

		if( isDestroyOnCompleteMove )
		{
			StartCoroutine(Coroutine_Destroy(destroyDelayTime));
		}
	}
	
	
	// 아바타 파괴.
	public IEnumerator Coroutine_Destroy( float i_fDelayTime )
	{
		// The ground effect is removed and state is switched before the delay. During
		// destroyDelayTime, Activate already returns 0 and the callbacks are ignored.
		if( null != fxGround )
		{
			Destroy( fxGround );
			fxGround						= null;
		}

		state								= eState.destroy;

		if (i_fDelayTime > 0)
		{
			yield return new WaitForSeconds( i_fDelayTime );
		}

		// Relay remotes come from the actionInfo that created this remote, at its current position
		// and rotation, skipping entries flagged IgnoreActivateEvent. A relay remote spawns none
		// itself, which stops relay chains.
		if (!isRelayRemote)
		{
			Remote_Info info;
			for (int remoteInfoIndex = 0; remoteInfoIndex < actionInfo.RemoteList.Length; ++remoteInfoIndex)
			{
				info						= actionInfo.RemoteList[remoteInfoIndex];
				if (info.RelayRemote && !info.IgnoreActivateEvent)
				{
					AvatarManager.instance.CreateRelayRemote(avatarCaster, actionInfo, info, gameObject.transform.position, gameObject.transform.localRotation);
				}				
			}
		}
		
		AvatarManager.instance.DestroyAvatar(gameObject);
	}
	
	
	/// <summary>
	/// The delay effect is shown only while startDelayTime runs. The ground effect appears after
	/// it, or at once when there is no delay.
	/// </summary>
	private IEnumerator Coroutine_Start()
    {
	    // 현재 원격의 초기 생성 딜레이 영향여부 체크.
	    if( startDelayTime > Utils.Epsilon )
	    {
		    // 초기 생성시 이펙트 발생.
		    if( null != prefabDelayFx )
		    {
			    fxDelay							= Instantiate( prefabDelayFx ) as GameObject;
			    fxDelay.transform.parent		= this.transform;
			    fxDelay.transform.localPosition = Vector3.zero;
			    fxDelay.transform.localRotation = Quaternion.identity;
		    }
		

		    // 현재 원격의 초기 생성 딜레이 시간 만큼 대기 한다.
		    yield return new WaitForSeconds( startDelayTime );
		
		    // The delay effect may already have been destroyed during the wait, so it is checked
		    // before destroying.
		    if( null != fxDelay && !fxDelay.IsDestroyed() )
		    {
			    Destroy( fxDelay );
			    fxDelay 						= null;
		    }
	    }


	    // 지정된 이펙트 정보가 있을경우 맵 위에 표시한다.
	    if( null != prefabGroundFx )
	    {
		    fxGround						= Instantiate( prefabGroundFx ) as GameObject;
		    fxGround.transform.parent		= this.transform;
		    fxGround.transform.localPosition = Vector3.zero;
		    fxGround.transform.localRotation = Quaternion.identity;
	    }
    }
}
