/*
 * SequenceTransform describes one step: a position offset and an Euler rotation offset, with move
 * speed in units per second and rotation speed in degrees per second. On activation, a coroutine
 * plays the steps in order, moving and rotating toward each target every frame, snapping to it,
 * and completing after the last step.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

[System.Serializable]
public class SequenceTransform {
	public float			moveSpeed		= 1.0f;
	public Vector3			position		= Vector3.zero;
	public float			rotationSpeed	= 15.0f;
	public Vector3			rotation		= Vector3.zero;
}

public class LevelObject_Transform : LevelObject {
	public List<SequenceTransform> sequenceTransformList = new List<SequenceTransform>();

	public override void Activate()
	{
		base.Activate();
		
		StartCoroutine(Coroutine_SequenceTransform());
	}

	private IEnumerator Coroutine_SequenceTransform()
	{
		for(int i = 0; i < this.sequenceTransformList.Count; ++i)
		{
			// Targets are measured from the pose at the start of each step, so offsets add up.
			// From (0,0,0), steps of (0,2,0) and then (1,0,0) end at (1,2,0).
			Vector3 vTargetPosition = this.transform.position + this.sequenceTransformList[i].position;
			Vector3 vTargetRotation = this.transform.rotation.eulerAngles + this.sequenceTransformList[i].rotation;

			// Keeps its own Euler vector instead of reading the rotation back each frame, so the
			// comparison with vTargetRotation below can reach the target.
			Vector3 vRotation = this.transform.rotation.eulerAngles;
			while(true)
			{
				// 이동
				this.transform.position = Vector3.MoveTowards(this.transform.position, vTargetPosition, this.sequenceTransformList[i].moveSpeed * Time.deltaTime);
				// 회전
				vRotation = Vector3.MoveTowards(vRotation, vTargetRotation, this.sequenceTransformList[i].rotationSpeed * Time.deltaTime);
				this.transform.rotation = Quaternion.Euler(vRotation);

				// Unity's Vector3 equality is approximate, so the loop can end slightly short of
				// the target; the snap below sets the exact pose.
				if(vTargetPosition == this.transform.position &&
					vTargetRotation == vRotation)
				{
					this.transform.position = vTargetPosition;
					this.transform.rotation = Quaternion.Euler(vTargetRotation);
					break;
				}
				
				yield return new WaitForEndOfFrame();
			}
		}
		
		// With an empty list, the object completes right after activation.
		OnComplete();
	}
}
