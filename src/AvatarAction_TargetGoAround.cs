/*
 * Moves the avatar along a pathfinding route toward a nearby enemy for a fixed time. Start reads
 * speed and duration, then TargetGoAround picks a target: it keeps the previous one while it
 * lives, otherwise it searches and tries up to five candidates until a route is found. Update
 * walks the stored waypoints, turning toward each, and asks for a new route when they run out. The
 * action ends when the time is up or when no target or route is found.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

internal class AvatarAction_TargetGoAround : AvatarAction {
	public const float rotateSpeed = 20f;
	public const int MaxTargetOrderCount = 5;
	
	/// <summary>
	/// Waypoints, with the next one on top; ModifyPath_Simple pushes them last to first, so Peek
	/// yields the current destination.
	/// </summary>
	protected System.Collections.Generic.Stack<Vector3>	resultPath = new System.Collections.Generic.Stack<Vector3>(32);
	
	// 나갈 길이, 나갈 시간
	protected float moveLength;
	protected float moveTime;
	protected float accTime;
	
	// 아바타 타겟 탐색
	protected bool initPath;
	/// <summary>
	/// Persists across route refreshes, so the same target is kept while alive; when a new search
	/// runs, it is moved to the back of the candidate list.
	/// </summary>
	protected Avatar prevTarget;
	protected System.Collections.Generic.List<Avatar>	targetOrder = new System.Collections.Generic.List<Avatar>(AvatarAction_TargetGoAround.MaxTargetOrderCount);
	protected System.Collections.Generic.List<Avatar>	collectAvatarList = new System.Collections.Generic.List<Avatar>(64);

	public AvatarAction_TargetGoAround() : base ()
	{	
	}
	
	// to string
	public override string ToString()
	{
		return "TargetGoAround";
	}

	public override void OnStartAction( delegateOnComplete i_delegateOnComplete, params object[] i_listParams )
	{
		base.OnStartAction( i_delegateOnComplete, i_listParams );
		
		if( null == AstarPath.active )
		{
			m_isComplete = true;
			return;
		}

		ParamReader paramReader = new ParamReader( i_listParams );
			
		// Slot 0 is used as movement speed per second in Update and slot 1 as total duration; a
		// duration of 0 ends the action on the first update.
		moveLength = paramReader.GetValue<float>(0, 1.0f);
		moveTime = paramReader.GetValue<float>(1, 0.0f);
		accTime = 0.0f;
		
		if( !TargetGoAround() )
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
		if (isComplete) return;
		
		base.Update();
		
		accTime += Time.deltaTime;
		
		// Time is checked before moving, so the frame that reaches moveTime does not move.
		if( accTime >= moveTime )
		{
			m_isComplete = true;
			return;
		}
		
		if( initPath )
		{
			if (resultPath.Count > 0)
			{
				Vector3 destination = resultPath.Peek();
				
				Vector3 direction = destination - m_avatar.gameObject.transform.position;
				direction.y = 0f;
				direction.Normalize();
				
				// Turns only while the facing differs from the flat direction to the waypoint; y
				// is zeroed above so height differences do not tilt the avatar.
				if ((m_avatar.gameObject.transform.forward - direction).magnitude > float.Epsilon)
				{
					RotateTowards(direction);				
				}
			
				m_avatar.gameObject.transform.position = Vector3.MoveTowards(m_avatar.gameObject.transform.position, destination, this.moveLength * Time.deltaTime);
			
				// MoveTowards lands exactly on the destination when the remaining distance fits in
				// one step, so this equality is what advances to the next waypoint.
				if (m_avatar.gameObject.transform.position == destination)
				{
					resultPath.Pop();
				}
			}
			else
			{
				// Out of waypoints, so search again. A failure leaves initPath false, and later
				// updates then only count time until the duration ends.
				TargetGoAround();
			}
		}
	}
	
	protected bool TargetGoAround()
	{
		initPath = false;
		
		// A living previous target skips the search entirely; otherwise nearby enemies are
		// collected nearest first.
		if( null == prevTarget || prevTarget.formula.isDead )
		{
			TargetSearch();

			targetOrder.Clear();
			if (collectAvatarList.Count == 0)
			{
				return false;
			}
			else if (collectAvatarList.Count == 1)
			{
				targetOrder.Add(collectAvatarList[0]);
			}
			else
			{
				// Takes up to five candidates in nearest order, skipping the previous target; with
				// seven found, the first five others are used. The previous target, if still
				// alive, is appended last when room remains.
				for( int iIndex=0 ; iIndex<collectAvatarList.Count ; ++iIndex )
				{
					// 이전의 타겟과 동일하다면 우선순위 1순위가 될수 없다.
					if( prevTarget != collectAvatarList[iIndex] )
						targetOrder.Add(collectAvatarList[iIndex]);
					
					if (targetOrder.Count >= AvatarAction_TargetGoAround.MaxTargetOrderCount)
						break;
				}
				
				if (targetOrder.Count < AvatarAction_TargetGoAround.MaxTargetOrderCount && prevTarget != null && prevTarget.formula != null && !prevTarget.formula.isDead)
				{
					targetOrder.Add(prevTarget);
				}
			}

			for( int iIndex=0 ; iIndex<targetOrder.Count ; ++iIndex )
			{
				// Each candidate becomes the avatar's target before PathProcess, which reads
				// targetAvatar. The first candidate with a usable route wins and stays set.
				m_avatar.SetTargetAvatar(targetOrder[iIndex], false);

				if( PathProcess() )
				{
					initPath = true;
					return true;
				}
			}

		}
		else
		{
			// 타겟 지정
			m_avatar.SetTargetAvatar(prevTarget, false);
			
			// 길찾기
			if( PathProcess() )
			{
				initPath = true;
				return true;
			}
		}
		
		return false;
	}
	
	protected void TargetSearch()
	{
		// 탐색 구체
		GameObjectFacade.avatarSelectorSphereFromPosition.owner = this.m_avatar;
		GameObjectFacade.avatarSelectorSphereFromPosition.isIncludeOwner = false;
		GameObjectFacade.avatarSelectorSphereFromPosition.selectGroup = AvatarSelector.eSelectGroup.other;
		// The search radius comes from the hero's AI data. The shared selector sphere is
		// reconfigured on each call, so all its fields are set before Collect.
		GameObjectFacade.avatarSelectorSphereFromPosition.radius = (float)this.m_avatar.formula.currentStatus.playHeroInfo.recordHeroInfo.AIInfo.TargetSearchRadius;
		GameObjectFacade.avatarSelectorSphereFromPosition.position = this.m_avatar.transform.position;
		
		collectAvatarList.Clear();
		GameObjectFacade.Collect(collectAvatarList, "Unit", GameObjectFacade.avatarSelectorSphereFromPosition, GameObjectFacade.avatarComparerNearest);
	}
	
	protected bool PathProcess()
	{
		// no collider
		m_avatar.figure.EnableGridBlocker(false);
		
		// Recorded before the search, so even a failed route marks this target as the previous
		// one.
		prevTarget = m_avatar.targetAvatar;
		
		// 3d path
		Pathfinding.Path m_path = m_avatar.seeker.StartPath(this.m_avatar.transform.position, this.m_avatar.targetAvatar.transform.position);
		
		// Blocks until the route is computed; the avatar's grid blocker is off only during this
		// call and is restored right after.
		AstarPath.WaitForPath(m_path);
		
		// has collider
		m_avatar.figure.EnableGridBlocker(true);
		
		// error path
		if( m_path.error )
		{
			return false;
		}
	
		ModifyPath_Simple(m_path.vectorPath);
		
		// no result path
		if( resultPath.Count <= 0 )
		{
			return false;
		}
		return true;
	}
	
	protected virtual void RotateTowards( Vector3 dir )
	{
		// A zero direction is ignored. A Slerp factor of 20 times deltaTime, about 0.33 at 60 fps,
		// turns a third of the remaining angle each frame.
		if( dir.magnitude < Utils.Epsilon )
		{
			return;
		}

		Quaternion from = m_avatar.transform.rotation;
		Quaternion to = Quaternion.LookRotation(dir);
		from = Quaternion.Slerp( from, to, rotateSpeed * Time.deltaTime );
		
		m_avatar.transform.rotation = from;
	}
	
	protected void ModifyPath_Simple(System.Collections.Generic.List<Vector3> pathList)
	{
		resultPath.Clear();
		
		// Routes of up to two points are used as they are.
		if (pathList.Count < 3)
		{
			for (int iIndex = pathList.Count - 1; iIndex >= 0; --iIndex)
			{
				resultPath.Push(pathList[iIndex]);
			}
			return;
		}
						
		Vector3 startPoint = pathList[0];
		
		resultPath.Push(pathList[pathList.Count - 1]);
		
		Vector3 regionPoint = Vector3.zero;
		
		// Works backward from the goal, pushing intermediate points until one is reachable in a
		// straight line from the start; the points between are dropped. For points 0 to 5, if
		// point 3 is straight-reachable, the stack becomes 0, 3, 4, 5.
		for (int iIndex = pathList.Count - 2; iIndex >= 1; --iIndex)
		{
			regionPoint = pathList[iIndex];
			
			resultPath.Push(regionPoint);
			
			if (IsStraightPath(regionPoint, startPoint))
			{
				break;
			}
		}
		
		resultPath.Push(pathList[0]);
	}
	
	/// <summary>
	/// Samples the line every 0.45 units and fails on a missing node, on an unwalkable node without
	/// tag 1, or on a height change of 0.15 or more from the first node.
	/// </summary>
	protected bool IsStraightPath(Vector3 start, Vector3 end)
	{
		Vector3 lastPoint = start;
		
		var lastGridNode = AstarPath.active.FindNode(lastPoint);
		
		if (lastGridNode == null)
			return false;
		
		const float rayOffset = 0.45f;
	
		while ((lastPoint - end).magnitude >= Utils.Epsilon)
		{
			lastPoint = Vector3.MoveTowards(lastPoint, end, rayOffset);
			
			var gridNode = AstarPath.active.FindNode(lastPoint);
			
			if (gridNode == null)
				return false;
			
			if (!gridNode.Walkable && gridNode.Tag != 1u)
				return false;
			
			// Heights are compared with the first node, not the previous sample, so a gradual
			// slope fails once its total rise reaches 0.15.
			if (Mathf.Abs(lastGridNode.position.y - gridNode.position.y) >= 0.15f)
				return false;
		}
		
		return true;
	}
}
