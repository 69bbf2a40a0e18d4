/*
 * Thrust variant that either uses a target position supplied in the parameters or predicts one
 * locally. It then moves the avatar by interpolating from the start position to that target over
 * the move time. The direction is fixed at start: toward, or away from, a given target avatar,
 * otherwise along the avatar's facing. Update chooses the received or local process by whether
 * coordinates were supplied.
 */
using System;
using UnityEngine;

internal class AvatarAction_NetThrustToPosition : AvatarAction_ThrustToPosition
{
	protected bool	receivedProcess = false;
	
	public Vector3 predictedPosition = Vector3.zero;
	public Vector3 startedPosition = Vector3.zero;
	
	protected Vector3 predictedDirection = Vector3.zero;

	public AvatarAction_NetThrustToPosition() : base()
	{
	}
	
	// to string
	public override string ToString()
	{
		return "NetThrustToPosition";
	}

	public override void OnStartAction( AvatarAction.delegateOnComplete i_delegateOnComplete, params object[] i_listParams )
	{
		m_isComplete = false;
		m_delegateOnComplete = i_delegateOnComplete;
		m_delegateOnCancel = null;
		
		// Slot 1 holds the target avatar and is cast directly. The rest go through ParamReader: 0
		// direction, 2 time, 3 length, 4 curve exponent, 5 pass-unit, 6 to 8 target coordinates.
		Avatar targetAvatar = (Avatar)i_listParams.GetValue(1);

		ParamReader paramReader = new ParamReader( i_listParams );

		m_eDirection = paramReader.GetValue<Action_Info.eDirection>(0, Action_Info.eDirection.forward );
		m_fMoveTime = paramReader.GetValue<float>(2, 0.0f);
		m_fMoveLength = paramReader.GetValue<float>(3, 1.0f);
		m_fMoveFactor = paramReader.GetValue<float>(4, 1.0f);
		m_isPassUnit = paramReader.GetValue<bool>(5, false );
		
		// passunit is false
		m_isPassUnit = false;

		startedPosition = m_avatar.transform.position;
	
		// target setting
		if ( targetAvatar != null && targetAvatar != m_avatar )
		{
			// The direction is computed once here and reused by Thrust, so later movement of the
			// target does not steer the thrust; backward flips it to push away.
			predictedDirection = targetAvatar.transform.position - m_avatar.transform.position;
			predictedDirection.Normalize();		// 방향만 구하자
			if( m_eDirection == Action_Info.eDirection.backward )
			{
				predictedDirection = -predictedDirection;		// 반대방향
			}
		}
		else
		{
			predictedDirection = GetThrustDirection();
		}
		
		// calculate correct thrust position
		if( i_listParams.Length > 6 )
		{
			// More than six parameters means coordinates were sent; for example, 9 entries fill x,
			// y and z from slots 6, 7 and 8, and the local graph walk is skipped.
			predictedPosition.x = paramReader.GetValue<float>(6, 0.0f);
			predictedPosition.y = paramReader.GetValue<float>(7, 0.0f);
			predictedPosition.z = paramReader.GetValue<float>(8, 0.0f);
			receivedProcess = true;
		}
		else
		{
			// Without an active pathfinding graph the target is the start position, and the action
			// is then marked complete below.
			predictedPosition = ( null != AstarPath.active ) ? Thrust(m_fMoveLength) : startedPosition;
			receivedProcess = false;
		}

		m_fLifeTime = 0.0f;
		m_fLastRatio = 0.0f;
		
		// it have not move length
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
	
	public override void Update()
	{
		if (m_isComplete) return;
		
		if (receivedProcess)
		{
			ReceivedThrustProcess();
		}
		else
		{
			LocalThrustProcess();
		}
	}
	
	/// <summary>
	/// Walks from the current position along the predicted direction in 0.25 steps. It returns the
	/// last sample lying on a node that is walkable or tagged 1 and has no avatar there, snapped to
	/// that node's height; a distance of 1 gives up to four samples. Units are always checked
	/// because start clears m_isPassUnit.
	/// </summary>
	protected override Vector3 Thrust(float distance)
	{
		Vector3 curPosition = m_avatar.transform.position;
		Vector3 destPosition = m_avatar.transform.position + predictedDirection * distance;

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

			// 움직이는 좌표가 구멍이라면 리턴
			if (nearest.node.Tag != 1u && !nearest.node.Walkable)
				break;

			// 에바타가 존재하면 리턴
			if (Check_AvatarStand(curPosition))
				break;

			curFinalPosition = curPosition;
			curFinalPosition.y = ((Vector3)nearest.node.position).y;
		}

		return curFinalPosition;
	}
	
	protected void LocalThrustProcess()
	{
		// update gameobject position
		m_fLifeTime += Time.deltaTime;
		
		// Progress is (elapsed / moveTime) raised to the factor, clamped to 0..1; with factor 2
		// and half the time gone, the avatar is a quarter of the way along.
		float moveWeight = Mathf.Pow(m_fLifeTime / m_fMoveTime, m_fMoveFactor);
		moveWeight = Mathf.Clamp01(moveWeight); // 값을 0 ~ 1사이로 만들자.
		
		float lastDist = m_fMoveLength * moveWeight;
		
		float restoreLength = m_fMoveLength * m_fLastRatio;
		
		m_fLastRatio = moveWeight;
		
		float moveDist = lastDist - restoreLength;
		
		m_avatar.gameObject.transform.position = Thrust(moveDist);
		
		m_avatar.gameObject.transform.position = Vector3.Lerp(startedPosition, predictedPosition, moveWeight);
		
		// 시간이 다 지나면 끝내자.
		if( m_fLifeTime >= m_fMoveTime )
		{
			m_isComplete = true;
			return;
		}
	}
	
	protected void ReceivedThrustProcess()
	{
		m_fLifeTime += Time.deltaTime;
		
		float moveWeight = Mathf.Pow(m_fLifeTime / m_fMoveTime, m_fMoveFactor);
		moveWeight = Mathf.Clamp01(moveWeight); // 값을 0 ~ 1사이로 만들자.
		
		// Position is a pure interpolation between the fixed start and the received target, so
		// frame rate changes only the sampling, not the route.
		m_avatar.gameObject.transform.position = Vector3.Lerp(startedPosition, predictedPosition, moveWeight);

		// 시간이 다 지나면 끝내자.
		if( m_fLifeTime >= m_fMoveTime )
		{
			m_isComplete = true;
			return;
		}
	}
}
