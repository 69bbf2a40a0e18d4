/*
 * Variant of Remote_Move that moves forward by moveLength over arriveTime and then calls
 * OnComplete_Move. Its InitializeRemote runs the base version first, which already orients the
 * remote and starts the move through this override, and only then applies its own pitch and yaw
 * steps.
 */
using UnityEngine;
using System.Collections;

public class Remote_ChainMove : Remote_Move
{
    [SerializeField] bool duplicationTarget = false;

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
    }

    protected override IEnumerator Coroutine_Remote_Move()
    {
        if (duplicationTarget == true)
        {
           
        }

        // Start and end are captured once, so the path does not follow later turns.
        Vector3 vStartPosition = remoteTransform.position;
        Vector3 vEndPosition = remoteTransform.position + remoteTransform.forward.normalized * this.moveLength;

        foreach (float factor in FixedLoops.LinearFactor(this.arriveTime, 1.0f))
        {
            remoteTransform.position = Vector3.Lerp(vStartPosition, vEndPosition, factor);

            yield return new WaitForFixedUpdate();
        }

        m_avatarRemote.OnComplete_Move();

    }
}
