/*
 * Moves a remote forward by moveLength over arriveTime, then brings it back toward its caster over
 * returnTime and reports OnComplete_Move to its avatar remote. FixedUpdate refreshes
 * returnBaseObjectLastPosition every physics step, so the return leg ends wherever the caster is
 * at that moment rather than where it stood at launch.
 */
using UnityEngine;
using System.Collections;

public class Remote_BoomerangMove : Remote
{
    public bool usePitchForTarget = false;
    public bool useYAngle = false;
    public float yRotationAngle = 0.0f;


    public bool remoteRotateToward = false;

    public float arriveTime = 1.0f;        // mission.
    public float moveLength = 1.0f;
    public float returnTime = 1.0f;         // 돌아오는 객체가 A => B로 갈때 걸리는 시간;
    public float returnFactor = 1.0f;       // 돌아오는 객체의 감가속 지수
    protected Vector3 returnBaseObjectLastPosition = Vector3.zero;

    // Mission.
    public override void InitializeRemote()
    {
        base.InitializeRemote();

        if (usePitchForTarget == true)
        {
            Vector3 vTargetDirection = m_avatarRemote.targetPosition - remoteTransform.position;
            
            // LookAt a point one unit along the direction to the target, which turns forward,
            // pitch included, toward it.
            vTargetDirection = remoteTransform.position + vTargetDirection.normalized;
            remoteTransform.LookAt(vTargetDirection);
        }

        if (useYAngle == true)
        {
            remoteTransform.Rotate( Vector3.up, yRotationAngle );
        }

        // Seeds the return point with the launch position, which stays the return point when no
        // caster is available.
        returnBaseObjectLastPosition = remoteTransform.position;

        StartCoroutine(Coroutine_Remote_Move());
    }

    private void FixedUpdate()
    {
        // 매 프레임 캐스터가 어디 있는지 찾아가서 갱신 하도록.
        if (m_avatarRemote != null)
        {
            if (m_avatarRemote.avatarCaster != null)
            {
                returnBaseObjectLastPosition = m_avatarRemote.avatarCaster.transform.position;
            }
        }  
    }

    protected virtual IEnumerator Coroutine_Remote_Move()
    {
        Vector3 vStartPosition = remoteTransform.position;
        Vector3 vEndPosition = remoteTransform.position + remoteTransform.forward.normalized * this.moveLength;        

        foreach (float factor in FixedLoops.LinearFactor( this.arriveTime, 1.0f))
        {
            remoteTransform.position = Vector3.Lerp(vStartPosition, vEndPosition, factor);     
			
            yield return new WaitForFixedUpdate();
        }

        StartCoroutine(Coroutine_Remote_ReturnMove());
    }

    protected virtual IEnumerator Coroutine_Remote_ReturnMove()
    {        
        Vector3 startedPosition = remoteTransform.position;
        Vector3 prevPosition = Vector3.one;

        float accDeltaTime = 0.0f;

        while ( accDeltaTime <= returnTime)
        {
            // Time advances before the factor is computed, so the first step already moves the
            // remote.
            accDeltaTime += Time.fixedDeltaTime;

            // factor is (elapsed / returnTime)^returnFactor. A value of 1 is linear, and 2 eases
            // in, so halfway through the time a quarter of the path is covered. Clamp01 holds the
            // overshoot of the last step at 1.
            float factor = Mathf.Clamp01( Mathf.Pow(accDeltaTime / returnTime, returnFactor) );

            if ( remoteTransform != null )
            {
                prevPosition = remoteTransform.position;                
                remoteTransform.position = Vector3.Lerp(startedPosition, returnBaseObjectLastPosition, factor);

                if (remoteRotateToward == true)
                {
                    Vector3 dir = remoteTransform.position - prevPosition;

                    // Skips rotation for moves under about 0.03 units, where the direction is too
                    // short to look along.
                    if (dir.sqrMagnitude > 0.001f)
                    {
                        // 방향에 대한 회전 값을 구한다.
                        Quaternion toTarget = Quaternion.LookRotation(dir);

                        remoteTransform.localRotation = toTarget;
                    }
                }
            }
          
            if (factor >= 1.0f)
                break;

            yield return new WaitForFixedUpdate();
        }

        m_avatarRemote.OnComplete_Move();
    }  
}
