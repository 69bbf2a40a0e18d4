using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;
using Adaptive.Foundation;

/// <summary>
/// Owns the avatar's states keyed by name and runs the current one each frame.
/// </summary>
public class AvatarController {
	
	public enum eControllerType
	{
		unit = 0,												// normal controller
		tutorialUnit,										// tutorial controller
		friend,												// friendship controller
		arenaUnit,												// arena controller
		giantboss,
	}	

	public enum eTouchState
	{
		none,
		move,
		targetselect,
	}	

	// SelectHeroSkill's cast percent (of 100) for the party's automatic skills
	public enum eSkillTargetType
	{
		randomSkill = 90,
	}

	protected	Avatar					m_avatar;
	public float skillCastTimeAI = 0f;

	// state
	protected	Dictionary<string, AvatarControllerState>	m_dictionaryState	= 	new Dictionary<string, AvatarControllerState>(new CultureAwareComparer(CultureAwareComparer.defaultCulture, true));

	public eTouchState            touchState { get; protected set; }
	public GameObject             touchGameObject { get; protected set; }
	public UnityEngine.Vector3    touchPosition { get; protected set; }

	public AvatarController()
	{
	}
	
	public Avatar avatar {get {return m_avatar;}}
	public AvatarControllerState	stateCurrent {get; protected set;}
	
	/// <summary>
	/// Pausing exits the current state and clears it, so unpausing resumes with no state until one
	/// is set.
	/// </summary>
	public bool	Pause
	{
		get {return pause;}
		set
		{
			pause = value;
			if (value && stateCurrent != null)
			{
				stateCurrent.OnExitState();
				stateCurrent = null;
			}
		}
	}
	
	protected bool pause = false;
	
	// factory
	public static AvatarController	CreateAvatarController( eControllerType i_eControllerType )
	{
		switch( i_eControllerType)
		{
		case eControllerType.unit:						return new AvatarController_Unit();
		case eControllerType.tutorialUnit:				return new AvatarController_TutorialUnit();
		case eControllerType.friend:					return new AvatarController_Friend();
		case eControllerType.arenaUnit:					return new AvatarController_ArenaUnit();
		case eControllerType.giantboss:					return new AvatarController_GiantBoss();
		default: break;
		}
		
		return new AvatarController_Unit();
	}

	// init
	public virtual void InitializeAvatarController( Avatar i_avatar )
	{
		m_avatar = i_avatar;
		m_dictionaryState.Clear();

		m_avatar.useSelectedMark = true;
		
		// Random start between 1 and 5 seconds so avatars do not all act on the same frame.
		skillCastTimeAI = UnityEngine.Random.Range( 1f, 5f );
	}

	// start
	public virtual void	Start()
	{
	}
	
	// update
	public virtual void Update()
	{
		if( pause )
		{
			return;
		}

		OnUpdateTouch();

		// gameobject remove?
		if( null != avatar.targetAvatar )
		{
			if( false == AvatarManager.instance.FindAvatar(avatar.gameObject) )
			{
				avatar.SetTargetAvatar(null, true);
			}
			// target dead
			else if( avatar.targetAvatar.formula.isDead )
			{
				// 타겟을 없앤다.
				avatar.SetTargetAvatar(null, true);
			}
		}

		skillCastTimeAI += Time.deltaTime;
		// action controller update
		if (stateCurrent != null)
			stateCurrent.Update();
	}
	
	// fixed update
	public virtual void FixedUpdate()
	{
		// action controller update
		if (stateCurrent != null)
			stateCurrent.FixedUpdate();
	}
	
	// set state
	public void		SetState( string i_stringState )
	{
		// SetState switches without the priority check; ChangeState applies it.
		AvatarControllerState state = null;
		
		if (!m_dictionaryState.TryGetValue(i_stringState, out state))
		{
			Debug.LogWarning("State not found!! " + i_stringState );
			return;
		}
		
		if (stateCurrent != null)
			stateCurrent.OnExitState();
		
		stateCurrent = state;
		
		stateCurrent.OnEnterState();
	}

	// is change state
	protected bool	isChangeState( string i_stringState )
	{
		AvatarControllerState state = null;
		
		if (!m_dictionaryState.TryGetValue(i_stringState, out state))
		{
			Debug.LogWarning("State not found!! " + i_stringState );
			return false;
		}

		// 현재 상태가 아무 것도 아니거나 트랜지션 값이거나 컴플리트 값이면 지원으로 ON
		if( null == stateCurrent || stateCurrent.isTransition || stateCurrent.isComplete )
		{
			return true;
		}

		// 현재 상태가 있다.
		if (stateCurrent != null)
		{
			// 현재 상태가 같다.
			if (state == stateCurrent)
			{
				// 같은 상태로 전이가 가능하다
				if( stateCurrent.overrideSameState )
				{
					return true;
				}
			}
			// 다른 상태다.
			else
			{
				// 들어가려는 상태쪽 프라이오리티가 높다.
				if( state.priority > stateCurrent.priority )
				{
					return true;
				}
			}
		}
		return false;
	}
	
	// change state
	public void		ChangeState( string i_stringState, params object[] i_listParams )
	{
		if( !isChangeState(i_stringState) )
		{
			return;
		}

		AvatarControllerState state = null;
		if (!m_dictionaryState.TryGetValue(i_stringState, out state))
		{
			return;
		}
				
		if (stateCurrent != null)
			stateCurrent.OnExitState();
		
		stateCurrent = state;
		
		stateCurrent.OnEnterState(i_listParams);
	}

	// event on press touch
	public virtual void OnPressTouch()
	{
	}

	// event on release touch
	public virtual void OnReleaseTouch()
	{
	}

	// event on update touch
	public virtual void OnUpdateTouch()
	{
	}

	// touch to ray hit check
	public virtual bool TouchToRay(InputManager.Touch i_touch)
	{
		return false;
	}

	// start combo attack
	public virtual void	StartComboAttack()
	{
	}
	
	// tracking
	public virtual void	Tracking_Target( Avatar i_avatarTarget )
	{
	}
	
	// tracking
	public virtual void	Tracking_Player()
	{
	}
	
	// move to
	public virtual void	Move( Vector3 i_vDestination )
	{
	}
	
	// cast combo attack
	public virtual void	CastComboAttack( int i_iComboIndex )
	{
	}

	// cast skill
	public virtual void	CastSkill( int i_iSkillIndex, Avatar i_avatarCaster )
	{
	}

	// cast skill
	public virtual Avatar.eSkillCastResult CastSkill( Avatar.eSkillSlot i_eSkillSlot )
	{
		return Avatar.eSkillCastResult.Success;
	}

	// cast skill
	public virtual Avatar.eSkillCastResult CastSpecialSkill()
	{
		return Avatar.eSkillCastResult.Success;
	}

	// avatar active
	public virtual void Activate( GameObject i_gameObjectTarget )
	{
	}

	// avatar dead
	public virtual void	Dead()
	{
	}

	// on damage event
	public virtual void OnDamage( Avatar i_avatarCaster )
	{
	}

	// on press
	public virtual void	OnPress( InputManager.Touch i_touch, bool i_isPress )
	{
	}

	// on drag
	public virtual void OnDrag( InputManager.Touch i_touch, Vector2 i_vDelta )
	{
	}

	// 네트워크에서 온 데이터를 받아옵니다. userobject 의 경우, 상속받지 않기때문에 여기에서 이름만 밀어넣어줍니다.
	// remote object 의 경우, 아래에 이름과 실제 받아들이는 구문을 구현해줍니다.
	public virtual void NetReceive( float time_gap, BinaryReader reader )
	{
		
	}	
	
	protected bool reservationFlag = false;
	protected UnityEngine.Vector3 reservationDestination = UnityEngine.Vector3.zero;
	/// <summary>
	/// Only records the destination and sets a flag; nothing here reads them.
	/// </summary>
	public virtual void	MoveReservation( Vector3 destination )
	{
		reservationFlag = true;
		reservationDestination = destination;
	}
}
