/*
 * Pushes the avatar forward or backward over a set time. Progress is eased by a power curve, and
 * the avatar moves only as far as the navigation graph and other units allow. Start reads the
 * parameters. Each Update computes this frame's distance increment, and Thrust walks it in short
 * steps from the current position, stopping at holes, missing nodes or occupied spots.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

internal class AvatarAction_ThrustToPosition : AvatarAction
{
	protected Action_Info.eDirection	m_eDirection = Action_Info.eDirection.forward;
	
	protected float m_fSpeedPerSec;
	protected float m_fMoveLength ;
	protected float m_fMoveTime;
	protected float m_fLifeTime;
	protected float m_fLastRatio;	// 마지막 width 길이
	protected float m_fMoveFactor;
	protected bool	m_isPassUnit;

	/// <summary>
	/// Sample spacing in Thrust: a distance of 0.6 is checked at 0.25, 0.5 and then 0.6, since
	/// MoveTowards clamps the last step to the destination.
	/// </summary>
	protected const float moveStep = 0.25f;
	
	protected System.Collections.Generic.List<Avatar> collectAvatarList = new System.Collections.Generic.List<Avatar>(64);

	public AvatarAction_ThrustToPosition() : base()
	{
	}
	
	// to string
	public override string ToString()
	{
		return "ThrustToPosition";
	}
	
	public override void OnStartAction( delegateOnComplete i_delegateOnComplete, params object[] i_listParams )
	{
		base.OnStartAction( i_delegateOnComplete, i_listParams );

		
		ParamReader cParamReader = new ParamReader( i_listParams );

		// Slot order is 0 direction, 1 time, 2 length, 3 curve exponent, 4 ignore units.
		m_eDirection = cParamReader.GetValue<Action_Info.eDirection>(0, Action_Info.eDirection.forward );
		m_fMoveTime = cParamReader.GetValue<float>(1, 0.0f);
		m_fMoveLength = cParamReader.GetValue<float>(2, 1.0f);
		m_fMoveFactor = cParamReader.GetValue<float>(3, 1.0f);
		m_isPassUnit = cParamReader.GetValue<bool>(4, false );

		m_fLifeTime = 0.0f;
		m_fLastRatio = 0.0f;
		// no move length
		if( m_fMoveLength == 0.0f )
		{
			m_isComplete = true;
			return;
		}

		if( null == AstarPath.active )
		{
			m_isComplete = true;
			return;
		}
	}
	
	public override void OnEndAction()
	{
		base.OnEndAction();
	}
	
	public override void Update()
	{
		if( m_isComplete )
		{
			return;
		}

		// update gameobject position
		m_fLifeTime += Time.deltaTime;
		
		float moveWeight = Mathf.Pow( m_fLifeTime / m_fMoveTime, m_fMoveFactor );
		moveWeight = Mathf.Clamp01(moveWeight); // 값을 0 ~ 1사이로 만들자.

		// Only the gain in eased progress since the last frame is moved, because Thrust starts
		// from the current position. With length 2 and progress going from 0.3 to 0.5, this frame
		// moves 0.4. Distance lost to blocking is not made up later.
		float lastDist = m_fMoveLength * moveWeight;
		
		float restoreLength = m_fMoveLength * m_fLastRatio;
				
		m_fLastRatio = moveWeight;
				
		float moveDist = lastDist - restoreLength;
		
		m_avatar.gameObject.transform.position = Thrust(moveDist);
				
		if ( m_fLifeTime >= m_fMoveTime )
		{
			m_isComplete = true;
			return;
		}
	}

	protected virtual Vector3 Thrust(float distance)
	{
		Vector3 curPosition = m_avatar.transform.position;
		Vector3 destPosition = m_avatar.transform.position + GetThrustDirection() * distance;

		Vector3 curFinalPosition = curPosition;
		
		float totalDist = 0;
		while (distance > totalDist)
		{
			curPosition = Vector3.MoveTowards(curPosition, destPosition, moveStep);
			totalDist += moveStep;
			
			// 가장 가까운 노드를 찾는다
			var nearest = AstarPath.active.GetNearest(curPosition);
			if (nearest.node == null)
				break;

			if (nearest.node.Tag != 1u && !nearest.node.Walkable)
				break;
			
			// 이동 도중에 유닛이 막히면 이동경로 탐색을 멈추게 한다.
			if ( Check_AvatarStand(curPosition) )
				break;

			curFinalPosition = curPosition;
			curFinalPosition.y = ((Vector3)nearest.node.position).y;
		}

		return curFinalPosition;
	}

	protected Vector3 GetThrustDirection()
	{
		Vector3 direction;
		
		switch (m_eDirection)
		{
			// Any direction other than forward or backward yields a zero vector, so Thrust samples
			// the current spot and moves at most to its node height.
			case Action_Info.eDirection.forward:	direction = m_avatar.gameObject.transform.forward; break;
			case Action_Info.eDirection.backward:	direction = -m_avatar.gameObject.transform.forward; break;
			default: direction = Vector3.zero; break;
		}
		
		direction.Normalize();
		
		return direction;
	}
	
	// check avatar standing
	protected bool Check_AvatarStand( Vector3 i_vPosition )
	{
		// not check?
		if( m_isPassUnit )
		{
			return false;
		}

		// 탐색 구체
		GameObjectFacade.avatarSelectorSphereFromPosition.owner = this.m_avatar;
		// Looks for avatars of every group within the figure's radius of the sample point,
		// excluding this avatar; any hit blocks the thrust at that step.
		GameObjectFacade.avatarSelectorSphereFromPosition.isIncludeOwner = false;
		GameObjectFacade.avatarSelectorSphereFromPosition.selectGroup = AvatarSelector.eSelectGroup.all;
		GameObjectFacade.avatarSelectorSphereFromPosition.radius = this.m_avatar.figure.radius;
		GameObjectFacade.avatarSelectorSphereFromPosition.position = i_vPosition;
		
		collectAvatarList.Clear();
		GameObjectFacade.Collect(collectAvatarList, "Unit", GameObjectFacade.avatarSelectorSphereFromPosition, null);
		if( collectAvatarList.Count != 0 )
		{
			return true;
		}
		return false;
	}
}
