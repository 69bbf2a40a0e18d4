/*
 * Walks a networked unit along an A* path to m_avatar.destination and repaths when the destination
 * drifts. Coroutine_UpdatePath starts Coroutine_PathfindMove. Every updatePathTime seconds it
 * restarts that coroutine if the destination has moved at least updatePathLength; both share
 * m_vDestination and resultPath. ModifyPath_Simple thins each path into a waypoint stack walked at
 * the formula move speed. The state completes at the last waypoint or on a path error.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Pathfinding;

internal class AvatarState_NetUnit_MoveToPosition : AvatarState_NetUnit
{
	public float updatePathTime = 0.5f;
	public float updatePathLength = 0.5f;

	public float rotateSpeed = 20.0f;

	/// <summary>
	/// Holds the waypoints in walking order: the top of the stack is the first point to reach, and
	/// foreach reads it top to bottom without popping.
	/// </summary>
	protected Stack<Vector3> resultPath = new Stack<Vector3>(32);

	public AvatarState_NetUnit_MoveToPosition() {}
	public override string ToString() { return "MoveToPosition"; }	
	
	//! Function of AvatarState
	public override void OnEnterState( params object[] i_listParams )
	{
		base.OnEnterState();
		// Without a seeker no path can be requested, so the state completes immediately.
		if( null == m_avatar.seeker )
		{
			m_isComplete = true;
			return;
		}

		m_isTransition = true;
		StartCoroutine(Coroutine_UpdatePath());
	}
	public override void OnEnterState() 
	{		
		base.OnEnterState();
		if( null == m_avatar.seeker )
		{
			m_isComplete = true;
			return;
		}
		
		m_isTransition = true;
		StartCoroutine(Coroutine_UpdatePath());
	}

	public override void OnExitState()
	{
		// Stops the repath loop and the walk first. Otherwise they would keep moving the transform
		// after the state has been left.
		StopAllCoroutines();
		base.OnExitState();
	}

	Vector3 m_vDestination = Vector3.zero;
	IEnumerator Coroutine_UpdatePath()
	{
		m_vDestination = m_avatar.destination;
		// Started by name because StopCoroutine(string) only stops coroutines that were started by
		// name.
		StartCoroutine("Coroutine_PathfindMove");
	
		while( true )
		{
			yield return new WaitForSeconds(updatePathTime);
			Vector3 vDestination = m_avatar.destination;
			// The baseline only changes on a repath, so small moves add up. With the defaults, a
			// 0.3 drift followed by another 0.3 drift (0.6 from the baseline) triggers a restart,
			// while a single 0.4 drift does not.
			if( Vector3.Distance(m_vDestination, vDestination) >= updatePathLength )
			{
				m_vDestination = vDestination;
				StopCoroutine("Coroutine_PathfindMove");
				StartCoroutine("Coroutine_PathfindMove");
			}
		}
	}
	
	IEnumerator Coroutine_PathfindMove()
	{
		// The figure's grid blocker is off only while the path below is being computed.
		if( null != m_avatar.figure )
			m_avatar.figure.EnableGridBlocker(false);

		Path p = m_avatar.seeker.StartPath(transform.position, m_vDestination);
		// WaitForPath blocks until the path is finished, so the search completes within this
		// frame.
		AstarPath.WaitForPath( p );

		if( null != m_avatar.figure )
			m_avatar.figure.EnableGridBlocker(true);

		// On a path error, the unit plays IDLE002 and the state completes.
		if( true == p.error )
		{
			m_avatar.StartAction("Animation", (AvatarAction.delegateOnComplete)null, new object[] { "IDLE002", 1.0f, 0.0f, 0.0f, false });
			m_isComplete = true;
			yield break;
		}

		ModifyPath_Simple(p.vectorPath);

		// Playback speed is the current move speed divided by the hero table's base move speed.
		// For example, 6 over 4 plays MOVE001 at 1.5 times normal speed.
		m_avatar.StartAction("Animation", (AvatarAction.delegateOnComplete)null, new object[] { "MOVE001", m_avatar.formula.currentStatus.moveSpeed / (float)m_avatar.formula.currentStatus.playHeroInfo.recordHeroInfo.HeroFormulaInfo.MoveSpeed, 0.0f, 0.1f, false });

		Vector3 vPath = Vector3.zero;
		foreach( var pathdir in resultPath )
		{
			vPath = pathdir;
			Vector3 vDestDir = vPath - gameObject.transform.position;
			vDestDir.y = 0.0f;
			vDestDir.Normalize();

			// Exact equality is reached because MoveTowards returns the target itself once it is
			// within one step.
			while( gameObject.transform.position != vPath )
			{
				yield return new WaitForFixedUpdate();
				
				if( (gameObject.transform.forward) != vDestDir )
				{
					RotateTowards( vDestDir );
				}

				// Each fixed step covers moveSpeed times fixedDeltaTime. For example, 5 times 0.02
				// gives 0.1 units.
				gameObject.transform.position = Vector3.MoveTowards(gameObject.transform.position, vPath, m_avatar.formula.currentStatus.moveSpeed * Time.fixedDeltaTime);
			}

			m_avatar.LookAt(vPath);
		}
		
		m_isComplete = true;
	}
	
	protected virtual void RotateTowards( Vector3 dir )
	{	
		// A zero direction, which results from normalizing a purely vertical or zero offset, is
		// skipped because LookRotation needs a non-zero vector.
		if( dir.magnitude < Utils.Epsilon )
			return;
		
		Quaternion q = transform.rotation;

		Quaternion target = Quaternion.LookRotation(dir);

		// Slerp clamps its factor to 1. With rotateSpeed 20 and a 0.02 delta, the unit turns 0.4
		// of the remaining angle per call; larger deltas snap fully.
		q = Quaternion.Slerp( q, target, rotateSpeed * Time.deltaTime );
		transform.rotation = q;
	}
	
	
	protected void ModifyPath_Simple( List<Vector3> i_listPath )
	{
		resultPath.Clear();

		// Paths with fewer than three points are kept whole, pushed from last to first so that
		// point 0 ends up on top.
		if( i_listPath.Count < 3 )
		{
			for( int addindex = i_listPath.Count - 1; addindex >= 0; --addindex )
				resultPath.Push(i_listPath[addindex]);

			return;
		}

		// i_vEnd holds the first path point. Each later point is tested for a straight line back
		// to it.
		Vector3 i_vEnd = i_listPath[0];
		resultPath.Push(i_listPath[i_listPath.Count - 1]);
		
		Vector3 vStart = Vector3.zero;
		// Scans backward from the second-to-last point and keeps points until one has a straight
		// line to point 0; the points between that one and point 0 are dropped. For p0..p4, if p3
		// sees p0, the walk order is p0, p3, p4; otherwise p2 is tested next.
		for( int i = i_listPath.Count - 2; i >= 1; --i )
		{
			vStart = i_listPath[i];
			
			if( true == IsStraightPath(vStart, i_vEnd) ) { resultPath.Push(vStart); break; }
			
			resultPath.Push(vStart);
		}
		
		resultPath.Push(i_listPath[0]);
	}

	/// <summary>
	/// Samples the segment every 0.45 units. It fails on a position with no node, on an unwalkable
	/// node whose tag is not 1, or on a height difference of 0.15 or more. Each sample is compared
	/// with the start node, not the previous sample.
	/// </summary>
	protected bool IsStraightPath( Vector3 i_vStart, Vector3 i_vEnd )
	{
		Vector3 curPos = i_vStart;
		
		GraphNode prevNode = AstarPath.active.FindNode(curPos);
		if( null == prevNode ) return false;
		
		while( curPos != i_vEnd )
		{
			curPos = Vector3.MoveTowards(curPos, i_vEnd, 0.45f);
			
			GraphNode curNode = AstarPath.active.FindNode(curPos);
			if( null == curNode ) return false;

			if( false == curNode.Walkable &&
			   1u != curNode.Tag )
				return false;
			
			if( Mathf.Abs(prevNode.position.y - curNode.position.y) >= 0.15f ) return false;
		}

		return true;
	}
}
