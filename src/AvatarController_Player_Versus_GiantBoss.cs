/*
 * Controls the player's avatar by touch in the giant boss versus mode. It follows the same flow as
 * the player controller, but without the arena camera shake, and it matches layer names exactly,
 * so case counts. Initialization replaces the unit states with player states and hooks OnPress
 * into the input manager. OnPress follows one finger, and the handlers ray-cast it through
 * TouchToRay, which stores the hit point and object, then pick targets, issue moves or place a
 * destination marker.
 */
using UnityEngine;
using Boomlagoon.JSON;
using StringKeyHash = System.UInt32;
using WeaponIndex = System.UInt32;

public class AvatarController_Player_Versus_GiantBoss : AvatarController_Unit
{
	///////////////////////////////////////////////////////
	// public
	public AvatarController_Player_Versus_GiantBoss() {}

	public override void InitializeAvatarController(Avatar i_avatar)
	{
		base.InitializeAvatarController(i_avatar);

		// 탭 설정
		this.avatar.gameObject.tag = "Unit";
		
		// 레이
		this.avatar.gameObject.layer = LayerMask.NameToLayer("Player");
		
		// 상태
		m_dictionaryState.Clear();
		
		AvatarControllerState state = null;
		
		state = new ACS_Player_Idle(this, 0, false);
		m_dictionaryState[state.ToString()] = state;
		
		state = new ACS_Player_Move(this, 100, true);
		m_dictionaryState[state.ToString()] = state;
		
		state = new ACS_Player_Tracking_Target(this, 150, false);
		m_dictionaryState[state.ToString()] = state;
		
		state = new ACS_Player_HitLevelObject(this, 200, false);
		m_dictionaryState[state.ToString()] = state;
		
		state = new ACS_Player_Combo(this, 300, false);
		m_dictionaryState[state.ToString()] = state;
		
		state = new ACS_Player_Skill(this, 400, false);
		m_dictionaryState[state.ToString()] = state;

		// Assignment overwrites any earlier handler, so this controller alone receives presses
		// afterwards.
		SceneState_Level.instance.inputManager.delegateOnPress = new InputManager.OnPress(OnPress);		
	}

	public override void CastSkill(	int i_iSkillIndex, Avatar i_avatarCaster)
	{
		// The caster parameter is not used; the controlled avatar always casts, then the skill
		// state gets the index.
		this.avatar.CastSkill(i_iSkillIndex,  this.avatar);
		ChangeState("acs_skill", new System.Object[]{i_iSkillIndex});
	}
	
	public override Avatar.eSkillCastResult CastSpecialSkill()
	{
		// A level that exists but is not InLevel refuses the cast; a missing level skips this
		// check.
		if(Level.instance != null && Level.instance.state != Level.eState.InLevel)
		{
			return Avatar.eSkillCastResult.CantStateChange;
		}
		
		Avatar.eSkillCastResult eResult = this.avatar.Check_SkillCast(Avatar.eSkillSlot.SpecialSkill);
		if(eResult != Avatar.eSkillCastResult.NoError)
		{
			return eResult;
		}
	
		Vector3 vTarget = touchPosition;
		
		// Turns the avatar toward the last point TouchToRay hit.
		this.avatar.LookAt(vTarget);

		// Places the skill point 2 units ahead of the avatar, e.g. (1,0,1) facing +x gives
		// (3,0,1).
		avatar.skillTouchPosition = avatar.transform.position + avatar.transform.forward.normalized * 2.0f;
		
		return CastSkill(Avatar.eSkillSlot.SpecialSkill);
	}

	public override bool TouchToRay(InputManager.Touch i_touch)
	{
		if(i_touch == null)
		{
			return false;
		}
		
		Ray ray = Camera.main.ScreenPointToRay(i_touch.position);
		int iLayerMask = 0;
		// Masking with 31 keeps the shift in range; an unknown layer name (-1) would set bit 31.
		iLayerMask |= (1 << (LayerMask.NameToLayer("Nav") & 31));
		iLayerMask |= (1 << (LayerMask.NameToLayer("Figure") & 31));
		
		RaycastHit[] raycastHits = Physics.RaycastAll(ray, 1000.0f, iLayerMask);
		
		// Above the 1000 maximum ray length, so any first hit is accepted.
		float fCurrentRayDistance = 1001.0f;
		
		this.touchGameObject = null;
		
		for(int i=0; i<raycastHits.Length; i++)
		{
			RaycastHit raycastHit = raycastHits[i];
			
			// Ignores figures of Player-layer avatars, so taps land on what lies behind them.
			if(raycastHit.collider.gameObject.layer == LayerMask.NameToLayer("Figure"))
			{
				Avatar avatar = raycastHit.collider.transform.GetComponentFromParent<Avatar>();
				if(avatar != null && avatar.gameObject.layer == LayerMask.NameToLayer("Player"))
				{
					continue;
				}
			}
			
			// Keeps the nearest hit, since RaycastAll gives no order; ties go to the later hit.
			if(fCurrentRayDistance < raycastHit.distance)
			{
				continue;
			}
			
			fCurrentRayDistance = raycastHit.distance;
			this.touchPosition = raycastHit.point;
			this.touchGameObject = raycastHit.collider.gameObject;
		}
		
		if(this.touchGameObject == null)
		{
			return false;
		}
		
		return true;
	}

	public override void OnPressTouch()
	{
		if(TouchToRay(m_touch) == false)
		{
			return;
		}
		
		// Case-sensitive string switch on the hit layer's name.
		switch(LayerMask.LayerToName(this.touchGameObject.layer))
		{
		case "Nav":
			this.touchState = eTouchState.move;
			
			this.avatar.SetTargetAvatar(null, false);
			
			// Even tap counts trigger the special skill: 2 and 4 do, 1 and 3 do not.
			if(m_touch.tapCount % 2 == 0) // 더블 클릭
			{
				AvatarManager.instance.avatarPlayer.avatarController.CastSpecialSkill();
			}
			break;
		case "Figure":
			Avatar avatar = this.touchGameObject.transform.GetComponentFromParent<Avatar>();
			// Targets only another avatar that AvatarManager treats as an enemy; otherwise a level
			// object turns the touch into a move.
			if(null != avatar &&
				this.avatar != avatar &&
				this.avatar.targetAvatar != this.avatar &&
				AvatarManager.instance.IsEnemy(avatar))
			{
				this.touchState = eTouchState.targetselect;
				this.avatar.SetTargetAvatar(avatar, false);
			}
			else
			{
				LevelObject levelObject = this.touchGameObject.transform.GetComponentFromParent<LevelObject>();
				if(null != levelObject)
				{
					this.touchState = eTouchState.move;
					this.avatar.SetTargetAvatar(null, false);
				}
			}
			break;
		// Unreachable for Nav and Figure hits; any other layer clears the touch mode and the
		// target.
		default:
			this.touchState = eTouchState.none;
			this.avatar.SetTargetAvatar(null, false);
			break;
		}
	}
	public override void OnReleaseTouch()
	{
		if(TouchToRay(m_touch) == false)
		{
			return;
		}

		switch(LayerMask.LayerToName(this.touchGameObject.layer))
		{
		case "Nav":
			// Places a marker only if the press began a move.
			if(this.touchState == eTouchState.move)
			{
				CreateDestinationFx(this.touchPosition);
			}
			break;
		}
	}
	public override void OnUpdateTouch()
	{
		if(TouchToRay(m_touch) == false)
		{
			return;
		}
		
		// Re-issues the move to the current touch point for as long as the finger stays in move
		// mode.
		switch(this.touchState)
		{
		case AvatarController.eTouchState.move:
			Move(this.touchPosition);
			break;
		default:
			break;
		}
	}
	
		
	public override void OnPress(InputManager.Touch i_touch, bool i_isPress)
	{
		if(i_isPress)
		{
			// The first press claims the finger, a press with the same id refreshes it, and other
			// ids are ignored.
			if(m_touch == null)
			{
				m_touch = i_touch;
			}
			else if(m_touch.id == i_touch.id)
			{
				m_touch = i_touch;
			}
			else
			{
				return;
			}
			
			OnPressTouch();
		}
		else
		{
			if(m_touch == null)
			{
				return;
			}
			
			if(m_touch.id != i_touch.id)
			{
				return;
			}
			
			// Called while m_touch is still set, because it ray-casts that touch.
			OnReleaseTouch();

			m_touch = null;
			this.touchState = eTouchState.none;
		}
	}
	
	
	///////////////////////////////////////////////////////
	// private
	InputManager.Touch m_touch = null;
	
	/// <summary>
	/// The single live destination marker, replaced on each new move release.
	/// </summary>
	GameObject m_gameObjectDestinationFx = null;

	void CreateDestinationFx(Vector3 i_vPosition)
	{
		// No nearby A* node means no marker.
		if(AstarPath.active.GetNearest(i_vPosition).node == null)
		{
			return;
		}
		
		if(null != m_gameObjectDestinationFx)
		{
			GameObject.DestroyObject(m_gameObjectDestinationFx);
		}

		m_gameObjectDestinationFx = ResourceManager.instance.CreateObject<GameObject>("Fx._Prefabs/Fx/Target_Fx/Target_Click01", 
							Level.instance.levelObjectRoot.transform, i_vPosition);

		if(null == m_gameObjectDestinationFx)
		{
			// When the marker cannot be created, the avatar's destination is reset to its own
			// position.
			this.avatar.destination = this.avatar.gameObject.transform.position;
			return;
		}

		// Final world position is i_vPosition, regardless of the parent's transform.
		m_gameObjectDestinationFx.transform.localPosition = Vector3.zero;
		m_gameObjectDestinationFx.transform.position = i_vPosition;
	}


	public override void OnDamage(Avatar i_avatarCaster)
	{
		if(null == this.avatar.targetAvatar)
		{
			// An untargeted avatar turns on the avatar behind the caster's formula.
			this.avatar.SetTargetAvatar(i_avatarCaster.formula.avatar, true);
		}
	}	
}
