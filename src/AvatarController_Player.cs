/*
 * Controls the player's avatar from touch input. Initialization swaps the unit base states for
 * player states and hooks OnPress into the level input manager. OnPress follows one finger, and
 * the press, update and release handlers each ray-cast it through TouchToRay, which fills the
 * shared touchPosition and touchGameObject fields. From that result they set touchState, pick or
 * clear a target, issue moves or place a destination marker. Double taps on the ground lead into
 * the special skill path, which ends in the skill state, and being hit gives an untargeted avatar
 * its attacker as target.
 */
using UnityEngine;
using Boomlagoon.JSON;
using StringKeyHash = System.UInt32;
using WeaponIndex = System.UInt32;

public class AvatarController_Player : AvatarController_Unit
{
	///////////////////////////////////////////////////////
	// public
	public AvatarController_Player() {}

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

		// Plain delegate assignment replaces any handler already set, so the player controller
		// initialized last is the one that receives presses.
		SceneState_Level.instance.inputManager.delegateOnPress = new InputManager.OnPress(OnPress);		
	}

	public override void CastSkill(	int i_iSkillIndex, Avatar i_avatarCaster)
	{
		// The caster argument is not used: the controlled avatar casts on its own behalf, and the
		// controller then switches to the skill state with the index.
		this.avatar.CastSkill(i_iSkillIndex,  this.avatar);
		
		ChangeState("acs_skill", new System.Object[]{i_iSkillIndex});
	}

	public override Avatar.eSkillCastResult CastSpecialSkill()
	{
		// Outside the InLevel state the cast is refused; with no level instance at all, this check
		// is skipped.
		if(Level.instance != null && Level.instance.state != Level.eState.InLevel)
		{
			return Avatar.eSkillCastResult.CantStateChange;
		}
		
		Avatar.eSkillCastResult eResult = this.avatar.Check_SkillCast(Avatar.eSkillSlot.SpecialSkill);
		if(eResult != Avatar.eSkillCastResult.NoError)
		{
			return eResult;
		}

		if(Level.instance is Level_ArenaNet) SceneState_Level.instance.mainCameraController.CameraFOVShaking(1.0f, 0.25f, iTween.EaseType.easeInOutCirc);
	
		// touchPosition holds the last point TouchToRay hit, so the avatar turns toward where the
		// player last touched.
		Vector3 vTarget = touchPosition;
		
		this.avatar.LookAt(vTarget);

		// The skill point lies 2 units along the facing: at (0,0,0) facing +z, it is (0,0,2).
		avatar.skillTouchPosition = avatar.transform.position + avatar.transform.forward.normalized * 2.0f;
		
		// Resolves to AvatarController_Unit.CastSkill(slot), which enters the skill state only on
		// NoError.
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
		// The & 31 keeps the shift within an int. NameToLayer gives -1 for an unknown name, and -1
		// & 31 sets bit 31.
		iLayerMask |= (1 << (LayerMask.NameToLayer("Nav") & 31));
		iLayerMask |= (1 << (LayerMask.NameToLayer("Figure") & 31));
		
		RaycastHit[] raycastHits = Physics.RaycastAll(ray, 1000.0f, iLayerMask);
		
		// Starts above the 1000 ray length, so the first kept hit always passes the distance
		// check.
		float fCurrentRayDistance = 1001.0f;
		
		this.touchGameObject = null;
		
		for(int i=0; i<raycastHits.Length; i++)
		{
			RaycastHit raycastHit = raycastHits[i];
			
			// Figure hits that belong to a Player-layer avatar are skipped, so the ray passes
			// through player figures.
			if(raycastHit.collider.gameObject.layer == LayerMask.NameToLayer("Figure"))
			{
				Avatar avatar = raycastHit.collider.transform.GetComponentFromParent<Avatar>();
				if(avatar != null && avatar.gameObject.layer == LayerMask.NameToLayer("Player"))
				{
					continue;
				}
			}
			
			// RaycastAll returns hits in no set order, so the nearest is picked here. For hits at
			// 12 and 5, the one at 5 is kept; on equal distance, the later hit replaces the
			// earlier one.
			if(fCurrentRayDistance < raycastHit.distance)
			{
				continue;
			}
			
			fCurrentRayDistance = raycastHit.distance;
			this.touchPosition = raycastHit.point;
			this.touchGameObject = raycastHit.collider.gameObject;
		}
		
		// With no usable hit, touchGameObject is null while touchPosition keeps its previous
		// value.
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
		
		if(LayerMask.LayerToName(this.touchGameObject.layer).Equals("Nav", System.StringComparison.OrdinalIgnoreCase))
		{
			this.touchState = eTouchState.move;
			
			this.avatar.SetTargetAvatar(null, false);
			
			// Any even tap count counts as a double tap: 2 and 4 fire, 3 does not. The cast goes
			// through the player avatar held by AvatarManager.
			if(m_touch.tapCount % 2 == 0) // 더블 클릭
			{
				AvatarManager.instance.avatarPlayer.avatarController.CastSpecialSkill();
			}
		}
		else if(LayerMask.LayerToName(this.touchGameObject.layer).Equals("Figure", System.StringComparison.OrdinalIgnoreCase))
		{
			Avatar avatar = this.touchGameObject.transform.GetComponentFromParent<Avatar>();
			// Only a different avatar that AvatarManager treats as an enemy becomes the target.
			// Other figures fall through to the level object check.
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
				// A figure that is neither an enemy avatar nor a level object leaves touchState as
				// it was.
				LevelObject levelObject = this.touchGameObject.transform.GetComponentFromParent<LevelObject>();
				if(null != levelObject)
				{
					this.touchState = eTouchState.move;
					this.avatar.SetTargetAvatar(null, false);
				}
			}
		}
		else
		{
			this.touchState = eTouchState.none;
			this.avatar.SetTargetAvatar(null, false);	
		}
	}
	
	public override void OnReleaseTouch()
	{
		if(TouchToRay(m_touch) == false)
		{
			return;
		}
		
		if(LayerMask.LayerToName(this.touchGameObject.layer).Equals("Nav", System.StringComparison.OrdinalIgnoreCase) == true)
		{
			// The marker appears only when the press started a move, not when it selected a
			// target.
			if(this.touchState == eTouchState.move)
			{
				CreateDestinationFx(this.touchPosition);
			}
		}
	}
	public override void OnUpdateTouch()
	{
		if(TouchToRay(m_touch) == false)
		{
			return;
		}
		
		// While the finger stays in move mode, each call issues a fresh move to the current touch
		// point.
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
		// Only one finger is followed: the first press claims it, presses with the same id refresh
		// it, and other fingers are ignored.
		if(i_isPress)
		{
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
			
			// Must run before m_touch is cleared, because OnReleaseTouch ray-casts m_touch again.
			OnReleaseTouch();

			m_touch = null;
			this.touchState = eTouchState.none;
		}
	}
	
	
	///////////////////////////////////////////////////////
	// private
	InputManager.Touch m_touch = null;
	
	/// <summary>
	/// At most one destination marker exists; a new move release destroys the old one first.
	/// </summary>
	GameObject m_gameObjectDestinationFx = null;

	void CreateDestinationFx(Vector3 i_vPosition)
	{
		// If A* finds no node near the point, no marker is placed and nothing changes.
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
			// If the marker cannot be created, the avatar's destination is reset to where it
			// stands.
			this.avatar.destination = this.avatar.gameObject.transform.position;
			return;
		}

		// Zeroing the local position and then setting the world position leaves the marker exactly
		// at i_vPosition under its parent.
		m_gameObjectDestinationFx.transform.localPosition = Vector3.zero;
		m_gameObjectDestinationFx.transform.position = i_vPosition;
	}


	public override void OnDamage(Avatar i_avatarCaster)
	{
		if(null == this.avatar.targetAvatar)
		{
			// Only an avatar without a target retaliates. The new target is taken from the
			// caster's formula.
			this.avatar.SetTargetAvatar(i_avatarCaster.formula.avatar, true);
		}
	}	
}
