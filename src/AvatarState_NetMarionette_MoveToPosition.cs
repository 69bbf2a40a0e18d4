/*
 * Walks a networked avatar along an A* path to its destination and replans when the destination
 * moves. Coroutine_UpdatePath snapshots the destination and launches Coroutine_PathfindMove by
 * name. Every updatePathTime seconds it restarts that walker if the destination drifted by
 * updatePathLength or more. The walker computes a path, trims it into resultPath, plays the move
 * animation and steps the transform in fixed-update ticks. It completes at the end of the path or
 * on a path error.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Pathfinding;
using UnityEngine;

internal class AvatarState_NetMarionette_MoveToPosition : AvatarState_NetMarionette
{
	public float updatePathTime = 0.5f;

	public float updatePathLength = 0.5f;

	public float rotateSpeed = 20f;

	private Vector3 m_vDestination = Vector3.zero;

	/// <summary>
	/// Enumerating a Stack yields the last pushed item first, so ModifyPath_Simple pushes the path
	/// end first and the start last, and the walk runs from start to end.
	/// </summary>
	protected Stack<Vector3> resultPath = new Stack<Vector3>(32);

	public AvatarState_NetMarionette_MoveToPosition()
	{
	}

	public override string ToString()
	{
		return "MoveToPosition";
	}

	public override void OnEnterState(params object[] i_listParams)
	{
		base.OnEnterState();
		if (null == this.m_avatar.seeker)
		{
			this.m_isComplete = true;
			return;
		}
		this.m_isTransition = true;
		base.StartCoroutine(this.Coroutine_UpdatePath());
	}

	public override void OnEnterState()
	{
		base.OnEnterState();
		if (null == this.m_avatar.seeker)
		{
			this.m_isComplete = true;
			return;
		}
		this.m_isTransition = true;
		base.StartCoroutine(this.Coroutine_UpdatePath());
	}

	public override void OnExitState()
	{
		base.StopAllCoroutines();
		base.OnExitState();
	}

	private IEnumerator Coroutine_UpdatePath()
	{
		this.m_vDestination = this.m_avatar.destination;
		base.StartCoroutine("Coroutine_PathfindMove");
		while (true)
		{
			yield return new WaitForSeconds(this.updatePathTime);
			Vector3 vDestination = this.m_avatar.destination;
			// With updatePathLength 0.5, a drift of 0.3 keeps the current walk, while a drift of
			// 0.6 restarts it from the avatar's current position.
			if (Vector3.Distance(this.m_vDestination, vDestination) >= this.updatePathLength)
			{
				this.m_vDestination = vDestination;
				base.StopCoroutine("Coroutine_PathfindMove");
				base.StartCoroutine("Coroutine_PathfindMove");
			}
		}
	}

	private IEnumerator Coroutine_PathfindMove()
	{
		if (null != this.m_avatar.figure)
		{
			// The avatar's grid blocker is off only while the blocking path search runs, and it is
			// turned back on before any movement.
			this.m_avatar.figure.EnableGridBlocker(false);
		}
		Seeker seeker = this.m_avatar.seeker;
		Vector3 position = base.transform.position;
		Vector3 vDestination = this.m_vDestination;
		Path path = seeker.StartPath(position, vDestination);
		AstarPath.WaitForPath(path);
		if (null != this.m_avatar.figure)
		{
			this.m_avatar.figure.EnableGridBlocker(true);
		}
		if (path.error)
		{
			this.m_avatar.StartAction("Animation", null, new object[] { "IDLE002", 1f, 0f, 0f, false });
			this.m_isComplete = true;
		}
		else
		{
			this.ModifyPath_Simple(path.vectorPath);
			// The walk animation speed is current move speed over base move speed: 6 over 4 plays
			// the walk at 1.5.
			this.m_avatar.StartAction("Animation", null, new object[]
			{
				"MOVE001",
				this.m_avatar.formula.currentStatus.moveSpeed / (float)this.m_avatar.formula.currentStatus.playHeroInfo.recordHeroInfo.HeroFormulaInfo.MoveSpeed,
				0f,
				0.1f,
				false
			});
			this.master.MoveReservation(this.m_vDestination);
			Vector3 vPath = Vector3.zero;
			Stack<Vector3>.Enumerator enumerator = this.resultPath.GetEnumerator();
			while (enumerator.MoveNext())
			{
				vPath = enumerator.Current;
				Vector3 vDestDir = vPath - base.gameObject.transform.position;
				vDestDir.y = 0f;
				vDestDir.Normalize();
				while (base.gameObject.transform.position != vPath)
				{
					yield return new WaitForFixedUpdate();
					if (base.gameObject.transform.forward != vDestDir)
					{
						this.RotateTowards(vDestDir);
					}
					// MoveTowards lands exactly on vPath once the step exceeds the remaining
					// distance, which ends the loop; speed 5 with a 0.02 tick moves 0.1 per tick.
					base.gameObject.transform.position = Vector3.MoveTowards(base.gameObject.transform.position, vPath, this.m_avatar.formula.currentStatus.moveSpeed * Time.fixedDeltaTime);
				}
				this.m_avatar.LookAt(vPath);
			}
			this.m_isComplete = true;
		}
		yield break;
	}

	protected virtual void RotateTowards(Vector3 dir)
	{
		if (dir.magnitude < Utils.Epsilon)
		{
			return;
		}
		Quaternion rotation = base.transform.rotation;
		Quaternion targetRotation = Quaternion.LookRotation(dir);
		rotation = Quaternion.Slerp(rotation, targetRotation, this.rotateSpeed * Time.deltaTime);
		base.transform.rotation = rotation;
	}

	/// <summary>
	/// Keeps the start, the end and the tail of the path back to the last point, scanning backward,
	/// that has a straight walk to the start; the points before it are dropped. For P0..P4, if P3
	/// passes the check, the walk is P0, P3, P4.
	/// </summary>
	protected void ModifyPath_Simple(List<Vector3> i_listPath)
	{
		this.resultPath.Clear();
		if (i_listPath.Count < 3)
		{
			for (int i = i_listPath.Count - 1; i >= 0; i--)
			{
				this.resultPath.Push(i_listPath[i]);
			}
			return;
		}
		Vector3 vStart = i_listPath[0];
		this.resultPath.Push(i_listPath[i_listPath.Count - 1]);
		Vector3 vPoint = Vector3.zero;
		for (int j = i_listPath.Count - 2; j >= 1; j--)
		{
			vPoint = i_listPath[j];
			if (this.IsStraightPath(vPoint, vStart))
			{
				this.resultPath.Push(vPoint);
				break;
			}
			this.resultPath.Push(vPoint);
		}
		this.resultPath.Push(i_listPath[0]);
	}

	/// <summary>
	/// Samples every 0.45 units from i_vStart to i_vEnd. It fails on a missing node, an unwalkable
	/// node without tag 1, or a position.y gap of 0.15 or more from the start node.
	/// </summary>
	protected bool IsStraightPath(Vector3 i_vStart, Vector3 i_vEnd)
	{
		Vector3 vCurrent = i_vStart;
		GraphNode startNode = AstarPath.active.FindNode(vCurrent);
		if (startNode == null)
		{
			return false;
		}
		while (vCurrent != i_vEnd)
		{
			vCurrent = Vector3.MoveTowards(vCurrent, i_vEnd, 0.45f);
			GraphNode node = AstarPath.active.FindNode(vCurrent);
			if (node == null)
			{
				return false;
			}
			if (!node.Walkable && node.Tag != 1u)
			{
				return false;
			}
			if (Mathf.Abs(startNode.position.y - node.position.y) >= 0.15f)
			{
				return false;
			}
		}
		return true;
	}
}
