/*
 * Moves a unit to the avatar's destination with A* pathfinding. Entry starts an update coroutine
 * that records the destination and starts the path-following coroutine. Every updatePathTime
 * seconds the update coroutine restarts path-following if the destination has moved far enough.
 * Path-following computes a path synchronously, reduces it to a stack of waypoints and walks them
 * one fixed step at a time, setting m_isComplete when it reaches the last one or when the path
 * fails. Exit stops both coroutines.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Pathfinding;

internal class AvatarState_Unit_MoveToPosition : AvatarState
{
    public float updatePathTime = 0.5f;
    public float updatePathLength = 0.5f;
    public float rotateSpeed = 20f;

    private Vector3 m_vDestination = Vector3.zero;
    /// <summary>
    /// Waypoints in walking order: the start is on top, so enumeration yields the start first and
    /// the goal last.
    /// </summary>
    protected Stack<Vector3> resultPath = new Stack<Vector3>(32);

    Path oldPath = null;

    public AvatarState_Unit_MoveToPosition()
        : base()
    {
    }

    public override string ToString()
    {
        return "MoveToPosition";
    }

    public override void OnEnterState(params System.Object[] i_listParams)
    {
        base.OnEnterState();

        // Without a seeker no path can be computed, so the state finishes at once and the avatar
        // does not move.
        if (null == m_avatar.seeker)
        {
            m_isComplete = true;
            return;
        }

        StartCoroutine(Coroutine_UpdatePath());
    }

    public override void OnEnterState()
    {
        base.OnEnterState();

        if (null == m_avatar.seeker)
        {
            m_isComplete = true;
            return;
        }

        StartCoroutine(Coroutine_UpdatePath());
    }

    public override void OnExitState()
    {
        // Stopped before the base exit so that no coroutine keeps moving the transform after the
        // state is left.
        StopAllCoroutines();
        base.OnExitState();
    }

    private IEnumerator Coroutine_UpdatePath()
    {
        m_vDestination = m_avatar.destination;
        // Started by name because StopCoroutine(string) only stops coroutines that were started
        // with a string.
        StartCoroutine("Coroutine_PathfindMove");

        while (true)
        {
            yield return new WaitForSeconds(updatePathTime);

            Vector3 vDestination = m_avatar.destination;
            // With updatePathLength 0.5, a destination drift of 0.3 keeps the current path, while
            // a drift of 0.6 restarts path-following from the avatar's current position.
            if (Vector3.Distance(m_vDestination, vDestination) >= updatePathLength)
            {
                m_vDestination = vDestination;
                StopCoroutine("Coroutine_PathfindMove");
                StartCoroutine("Coroutine_PathfindMove");
            }
        }
    }

    private IEnumerator Coroutine_PathfindMove()
    {
        // The figure's grid blocker is switched off only for the path query and is switched back
        // on straight after it.
        if (null != m_avatar.figure)
            m_avatar.figure.EnableGridBlocker(false);
        Path p = m_avatar.seeker.StartPath(transform.position, m_vDestination);
        // Blocks until the path is calculated, so the rest of this coroutine continues in the same
        // frame.
        AstarPath.WaitForPath(p);
        if (null != m_avatar.figure)
            m_avatar.figure.EnableGridBlocker(true);

        oldPath = p;
        if (p.error)
        {
            m_avatar.StartAction("Animation", null, "IDLE002", 1.0f, 0.0f, 0.0f, false);
            m_isComplete = true;
            yield break;
        }

        ModifyPath_Simple(p.vectorPath);

        // Playback speed is the current move speed divided by the hero's base record speed; for
        // example, 6 / 4 plays the run clip at 1.5x.
        m_avatar.StartAction("Animation", null, "MOVE001", m_avatar.formula.currentStatus.moveSpeed / (float)m_avatar.formula.currentStatus.playHeroInfo.recordHeroInfo.HeroFormulaInfo.MoveSpeed, 0f, 0f, false);

        Vector3 vPath = Vector3.zero;
        foreach(Vector3 tempPath in resultPath)

        {
            vPath = tempPath;
            Vector3 vDestDir = vPath - gameObject.transform.position;
            vDestDir.y = 0;
            vDestDir.Normalize();

            // Exact equality ends this loop because MoveTowards returns the target itself once it
            // is within one step.
            while (gameObject.transform.position != vPath)

            {
                yield return new WaitForFixedUpdate();

                if (gameObject.transform.forward != vDestDir)
                    RotateTowards(vDestDir);

                // Each fixed update moves moveSpeed * fixedDeltaTime units; for example, 5 * 0.02
                // gives 0.1 units per step.
                gameObject.transform.position = Vector3.MoveTowards(gameObject.transform.position, vPath, m_avatar.formula.currentStatus.moveSpeed * Time.fixedDeltaTime);
            }

            m_avatar.LookAt(vPath);
        }
        m_isComplete = true;
    }

    protected virtual void RotateTowards(Vector3 dir)
    {
        // A near-zero direction has no defined look rotation, so the rotation is left unchanged.
        if (dir.magnitude < Utils.Epsilon)
            return;

        Quaternion savedRotation = transform.rotation;
        Quaternion newRotation = Quaternion.LookRotation(dir);

        // The interpolation factor rotateSpeed * deltaTime is clamped by Slerp at 1. With 20 *
        // 0.02 = 0.4, each call turns 40% of the remaining angle.
        newRotation = Quaternion.Slerp(savedRotation, newRotation, rotateSpeed * Time.deltaTime);

        transform.rotation = newRotation;
    }

    /// <summary>
    /// Refills resultPath so that popping yields the start, the highest-index point reachable in a
    /// straight line from the start, and then every later point. For [A,B,C,D,E]: E is pushed, D
    /// fails the test and is pushed, C passes and is pushed, the loop breaks and A is pushed. The
    /// walk order is A,C,D,E, and B is skipped.
    /// </summary>
    protected void ModifyPath_Simple(List<Vector3> i_listPath)
    {
        resultPath.Clear();

        if (i_listPath.Count < 3)
        {
            // Short paths are pushed in reverse so that pop order matches path order.
            for (int i = i_listPath.Count - 1; i >= 0; --i)
                resultPath.Push(i_listPath[i]);
            return;
        }

        Vector3 vStartPos = i_listPath[0];
        resultPath.Push(i_listPath[i_listPath.Count - 1]);
        Vector3 vPos = Vector3.zero;

        for (int i = i_listPath.Count - 2; i >= 1; --i)
        {
            vPos = i_listPath[i];

            if (IsStraightPath(vPos, vStartPos))
            {
                resultPath.Push(vPos);
                break;
            }

            resultPath.Push(vPos);
        }
        resultPath.Push(i_listPath[0]);
    }

    /// <summary>
    /// Samples the segment every 0.45 units. It fails on any point with no node, on an unwalkable
    /// node whose tag is not 1, or on a node whose height differs from the first node by 0.15 or
    /// more. If the start equals the end, the result depends only on whether a node is found there.
    /// </summary>
    protected bool IsStraightPath(Vector3 i_vStart, Vector3 i_vEnd)
    {
        Vector3 vPos = i_vStart;
        GraphNode startNode = AstarPath.active.FindNode(vPos);

        if (null == startNode)
            return false;

        while (vPos != i_vEnd)
        {
            vPos = Vector3.MoveTowards(vPos, i_vEnd, 0.45f);
            GraphNode gNode = AstarPath.active.FindNode(vPos);

            if (null == gNode)
                return false;

            if (gNode.Walkable == false && gNode.Tag != 1u)
                return false;

            if (Mathf.Abs(startNode.position.y - gNode.position.y) >= 0.15f)
                return false;
        }

        return true;
    }
}
