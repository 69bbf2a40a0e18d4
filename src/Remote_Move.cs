/*
 * Orients a remote, optionally facing its target and turning by yRotationAngle about its up axis,
 * then slides it along its forward axis and reports OnComplete_Move. The move coroutine is
 * virtual, so subclasses replace the motion while InitializeRemote still starts it.
 */
using UnityEngine;
using System.Collections;

public class Remote_Move : Remote
{
    public bool usePitchForTarget = false;
    [SerializeField] protected bool useYAngle = false;
    [SerializeField] protected float yRotationAngle = 0.0f;

    public float arriveTime = 1.0f;        
    public float moveLength = 1.0f;

	// Mission.
	public override void InitializeRemote()
	{
		base.InitializeRemote();

        if (usePitchForTarget == true)
        {
            Vector3 vTargetDirection = m_avatarRemote.targetPosition - remoteTransform.position;
            
            vTargetDirection = remoteTransform.position + vTargetDirection.normalized;
            remoteTransform.LookAt(vTargetDirection);
        }

        if (useYAngle == true)
        {
            remoteTransform.Rotate( Vector3.up, yRotationAngle );
        }
	
		StartCoroutine(Coroutine_Remote_Move());
	}

    protected virtual IEnumerator Coroutine_Remote_Move()
    {
        Vector3 vStartPosition = remoteTransform.position;
        // Fixed end point: with moveLength 3 the remote stops 3 units ahead of where it started,
        // reached in arriveTime seconds.
        Vector3 vEndPosition = remoteTransform.position + remoteTransform.forward.normalized * this.moveLength;

        foreach (float factor in FixedLoops.LinearFactor( this.arriveTime, 1.0f))
        {
            remoteTransform.position = Vector3.Lerp(vStartPosition, vEndPosition, factor);

            yield return new WaitForFixedUpdate();
        }

        m_avatarRemote.OnComplete_Move();
    }    
}
