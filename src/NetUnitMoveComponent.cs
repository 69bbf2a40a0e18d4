/*
 * Moves a networked unit toward a destination sent over the network, using A* pathfinding.
 * MoveProcess stores the destination and waits until isMoveable is set. It then starts a loop that
 * searches a path, walks its simplified waypoints in fixed steps, and starts a new search whenever
 * the unit is at least updatePathLength from the destination at a check. SlightThrust instead
 * slides the unit straight to a point. Movement, thrust, Clear and Immoveable all call
 * StopAllCoroutines, so each of them cancels whatever the others were running.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using UnityEngine;

using GameDataDatabase;

[RequireComponent(typeof(Avatar_NetUnit))]
public class NetUnitMoveComponent : MonoBehaviour
{
    protected Avatar_NetUnit master;

    /// <summary>
    /// Holds the waypoints with the start on top; enumerating a Stack goes from top to bottom, so
    /// the waypoints are walked from start to end.
    /// </summary>
    protected Stack<Vector3> resultPath = new Stack<Vector3>( 32 );

    public bool isMoveable
    {
        get;
        protected set;
    }
    public bool isMoving
    {
        get;
        protected set;
    }

    /// <summary>
    /// The values are in seconds between re-path checks, the distance that triggers a new path, and
    /// the Slerp rate per second.
    /// </summary>
    public float updatePathTime = 0.1f;
    public float updatePathLength = 0.5f;
    public float rotateSpeed = 12.0f;
    /// <summary>
    /// The path coroutines read this each time they run, so a later MoveProcess changes the target
    /// of the next search.
    /// </summary>
    public Vector3 netDestination = Vector3.zero;

    public void Initialize( Avatar_NetUnit avatar )
    {
        master = avatar;
    }

    public void MoveProcess( Vector3 destination )
    {
       netDestination = destination;
       StopAllCoroutines();
       StartCoroutine( Coroutine_Wait() );
    }

    public void SlightThrust( Vector3 destination, Quaternion localRotation, float duration )
    {
        StopAllCoroutines();
        StartCoroutine( Coroutine_NetSlightThrust( destination, localRotation, duration ) );
    }

    System.Collections.IEnumerator Coroutine_Wait()
    {
        while( isMoveable == false )
        {
            yield return new WaitForFixedUpdate();
        }

        StartCoroutine( Coroutine_NetUpdatePath() );
    }

    public void Clear()
    {
        isMoving = false;
        StopAllCoroutines();
    }

    public void Moveable()
    {
        isMoveable = true;
    }

    public void Immoveable()
    {
        isMoveable = false;
        StopAllCoroutines();
    }

    private System.Collections.IEnumerator Coroutine_NetSlightThrust(
            Vector3 destination, Quaternion localRotation, float duration )
    {
        Vector3 startedPosition = this.gameObject.transform.position;

        // A target more than 2 units away is almost snapped to, in 0.05 s, instead of using the
        // given duration.
        if( Vector3.Distance( startedPosition, destination ) > 2.0f )
        {
            duration = 0.05f;
        }

        float factor = 0f;
        while( factor < 1f )
        {
            // factor grows by deltaTime/duration each frame; for 0.5 s at 60 fps that is about
            // 0.033 per frame, about 30 frames. Lerp clamps factor, so the last step lands exactly
            // on the destination.
            factor += (1f / duration) * Time.deltaTime;
            this.gameObject.transform.position = Vector3.Lerp( startedPosition, destination, factor );
            this.gameObject.transform.localRotation = localRotation;
            yield return new WaitForEndOfFrame();
        }
    }

    private System.Collections.IEnumerator Coroutine_NetUpdatePath()
    {
        // Started and stopped by name, because Unity's StopCoroutine(string) only stops coroutines
        // that were started with the string overload.
        StartCoroutine( "Coroutine_NetPathfindMove" );
        while ( true )
        {
            yield return new WaitForSeconds( updatePathTime );

            Vector3 tempDestination = netDestination;
            // With updatePathTime 0.1 and updatePathLength 0.5, the walk restarts with a new
            // search every 0.1 s while the unit is 0.5 or more from the destination.
            if( Vector3.Distance( this.gameObject.transform.position, tempDestination ) >= updatePathLength )
            {
                StopCoroutine( "Coroutine_NetPathfindMove" );
                StartCoroutine( "Coroutine_NetPathfindMove" );
            }
        }
    }

    private System.Collections.IEnumerator Coroutine_NetPathfindMove()
    {
        if( null != master.figure )
        {
            // The unit's grid blocker is off only for the search and is turned back on right
            // after.
            master.figure.EnableGridBlocker( false );
        }

        // 경로 찾기
        Pathfinding.Path p = master.seeker.StartPath( this.transform.position, netDestination );
        // 경로 완성 까지 대기
        AstarPath.WaitForPath( p );

        if( null != master.figure )
        {
            master.figure.EnableGridBlocker( true );
        }

        if( p.error == true )
        {
            // When no path is found the unit plays an idle animation and does not move.
            master.StartAction("Animation", null, "IDLE002", 1.0f, 0.0f, 0.0f, false);
            yield break;
        }

        ModifyPath_Simple( p.vectorPath );
        Vector3 vPath = Vector3.zero;
        var iter = resultPath.GetEnumerator();
        isMoving = true;
        while ( iter.MoveNext() )
        {
            vPath = iter.Current;

            // The facing direction is set once per waypoint and has its height removed, so the
            // unit turns only about the vertical axis.
            Vector3 vDestDir = (vPath - this.gameObject.transform.position);
            vDestDir.y = 0f;
            vDestDir.Normalize();

            // MoveTowards lands exactly on the waypoint once it is within one step, so this
            // equality check does end. For example, a moveSpeed of 5 with fixedDeltaTime 0.02
            // moves 0.1 units per step.
            while ( this.gameObject.transform.position != vPath )
            {
                MoveAnimation();

                yield return new WaitForFixedUpdate();

                if( this.gameObject.transform.forward != vDestDir )
                    RotateTowards( vDestDir );

                this.gameObject.transform.position = Vector3.MoveTowards(
                        master.gameObject.transform.position,
                        vPath,
                        master.formula.currentStatus.moveSpeed * Time.fixedDeltaTime );
            }
            master.LookAt( vPath );
        }

        isMoving = false;
    }

    protected virtual void RotateTowards( Vector3 dir )
    {
        // A direction of almost zero length has no rotation to look at, so it is ignored.
        if ( dir.magnitude < Utils.Epsilon ) return;

        var rot = transform.rotation;
        var toTarget = Quaternion.LookRotation( dir );

        // Each call closes rotateSpeed × deltaTime of the remaining angle, for example 0.24 at 12
        // with a 0.02 s step.
        rot = Quaternion.Slerp( rot, toTarget, rotateSpeed * Time.deltaTime );
        transform.rotation = rot;
    }

    /// <summary>
    /// 비켜 지나갈 유저가 있거나 길이 복잡할 때도 고려
    /// 경유할 경로를 좀 더 쉽게 찾아서 만들어줌
    /// </summary>
    protected void ModifyPath_Simple( List<Vector3> i_listPath )
    {
      // 경유할 경로를 찾기 전에 clear
      resultPath.Clear();

      // 자살 경로이거나 최단 경로인 경우
      if( i_listPath.Count < 3 )
      {
         // Short paths are pushed in reverse, so index 0 ends up on top and is walked first.
         for( int i = i_listPath.Count -1; i >= 0; i-- )
         {
            resultPath.Push( i_listPath[i] );
         }
         return;
      }

      // 출발지, 도착지 설정
      Vector3 vStart = i_listPath[0];
      resultPath.Push( i_listPath[i_listPath.Count - 1] );

      // 중간 진행 경로 경유지 1차 조건 비교
      Vector3 vCurrent = Vector3.zero;
      // Walks back from the node before the end and stops at the first node that has a straight
      // line to the start, which drops the nodes before it. For example, with [A,B,C,D,E] where D
      // sees A, the stack becomes A, D, E.
      for( int i = i_listPath.Count - 2; i >= 1 ; i-- )
      {
         vCurrent = i_listPath[i];
         // The trace runs from the candidate node toward the start.
         if( IsStraightPath( vCurrent, vStart ) == true )
         {
            resultPath.Push( vCurrent );
            break;
         }
         resultPath.Push( vCurrent );
      }

      // 헤쳐 모이자
      resultPath.Push( i_listPath[0] );
      // 끝
   }

    protected bool IsStraightPath( Vector3 i_vStart, Vector3 i_vEnd )
    {
        // The start node is used only for the null check and as the height reference.
        Vector3 vTraceNode = i_vStart;
        // 출발 노드가 Walkable 체크
        Pathfinding.GraphNode stardNode = AstarPath.active.FindNode( vTraceNode );
        if( stardNode == null )
        {
            return false;
        }

        // 출발 노드부터 obstacle 에 걸리는 경우까지 직선 달리기
        while ( vTraceNode != i_vEnd )
        {
            // 1단계 직선 이동
            vTraceNode = Vector3.MoveTowards( vTraceNode, i_vEnd, 0.45f );
            Pathfinding.GraphNode n = AstarPath.active.FindNode( vTraceNode );

            // 해당 노드에 파인드 실패시 값이 없으므로 현재 위치를 return
            if ( n == null )
            {
               return false;
            }

            // cell이 walkable하지 않고.. tag가 obstacle이 많은 곳은.. 막힌 곳으로 적용을 해야하므로..
            if ( n.Walkable == false &&
                 n.Tag != 1 )
            {
               return false;
            }

            // 지형지물이 Avatar보다 낮은 위치도 씹기.. (Grounded 영향 받지 않도록..)
            if ( Mathf.Abs( stardNode.position.y - n.position.y ) >= 0.15f )
            {
               return false;
            }
        }

        return true;
    }

    protected void MoveAnimation()
    {
        // The move animation replaces only the idle animations, so other animations already
        // playing are not cut off.
        if ( master.figure.animation.IsPlaying("IDLE001") ||
             master.figure.animation.IsPlaying("IDLE002") )
        {
            // Playback speed is the current move speed divided by the hero's base MoveSpeed, so 6
            // over a base of 5 plays at 1.2.
            master.StartAction( "Animation", null,
                "MOVE001",
                master.formula.currentStatus.moveSpeed / (float)master.formula.currentStatus.playHeroInfo.recordHeroInfo.HeroFormulaInfo.MoveSpeed,
                0.0f,
                0.03f,
                false );
        }
    }
}
