/*
 * Moves a camera transform along a CameraPath instead of using the base offset follow. Each
 * LateUpdate, unless skipUpdate or base mode is on, it finds the path percentage nearest the
 * target and eases lastPercent toward it. It then moves cameraTransform toward that path point,
 * turns it to the target and sets the FOV from the path. UseBaseCameraController switches to the
 * inherited OnFixedUpdate follow, which this class runs from its own FixedUpdate. Assigning a
 * target or leaving base mode snaps the camera onto the path at once, so a path must be set first
 * for that snap to happen.
 */
using UnityEngine;
using System.Collections;


public sealed class PathCameraController : CameraController
{
	/// <summary>
	/// The transform moved in path mode, which can differ from this component's own transform; base
	/// mode moves the component's transform.
	/// </summary>
	public Transform CameraTransform
	{
		get
		{
			return cameraTransform;
		}
		set
		{
			cameraTransform = value;
		}
	}
	
	public override Avatar targetAvatar
	{
		get
		{
			return base.targetAvatar;
		}
		
		set
		{
			// A non-null target caches its transform and snaps onto the path. The snap does
			// nothing until a path is set.
			if( null != value )
			{
				base.targetAvatar = value;
				targetAvatarTrasnform = base.targetAvatar.gameObject.transform;
				PathCameraFirstUpdate();
			}
			else
			{
				base.targetAvatar = null;
				targetAvatarTrasnform = null;
			}
		}
	}
	
	/// <summary>
	/// Each frame closes 30% of the remaining gap. For example, a percent going from 0 toward 1
	/// reads 0.3, then 0.51, then 0.657.
	/// </summary>
	const float lerpFactor = 0.3f;
	
	CameraPath cameraPathData = null;
	Transform targetAvatarTrasnform = null;
	Transform cameraTransform = null;		
	float lastPercent = 0.0f;
	bool useBaseCameraController = false;
	
	private void Start()
	{
	}

	/// <summary>
	/// Raises the late update event.
	/// </summary>
	private void LateUpdate()
	{
		if( true == skipUpdate )
		{
			return;
		}
		
		if( true == useBaseCameraController )
		{
			return;
		}
		
		PathCameraUpdate();
	}
	
	public void SetCameraPath( CameraPath cameraPathData )
	{
		if( null == cameraPathData )
		{
			return;
		}
		
		// Switches back to path mode without snapping; the next LateUpdate eases from the stored
		// lastPercent.
		useBaseCameraController = false;
		this.cameraPathData = cameraPathData;	
	}
	
	/// <summary>
	/// Raises the fixed update event.
	/// </summary>
	void FixedUpdate()
	{
		if( true == skipUpdate )
		{
			return;
		}
		
		// In path mode this does nothing; only base mode runs the inherited smooth follow.
		if( false == useBaseCameraController )
		{
			return;
		}
		
		OnFixedUpdate();
	}
	
	/// <summary>
	/// Uses the base camera controller.
	/// </summary>
	/// <param name='useBaseCameraController'>
	/// Use base camera controller.
	/// </param>
	public void UseBaseCameraController( bool useBaseCameraController )
	{
		this.useBaseCameraController = useBaseCameraController;
		
		if( false == this.useBaseCameraController )
		{
			PathCameraFirstUpdate();
		}
	}
	
	/// <summary>
	/// Runs this class's own coroutine, which moves cameraTransform onto the path instead of toward
	/// the base target.
	/// </summary>
	public override void InterpolationTargetChange()
	{
		StartCoroutine( Coroutine_InterpoationTargetChange() );
	}
	
	IEnumerator Coroutine_InterpoationTargetChange()
	{
		skipUpdate = true;
		
		float accDeltaTime 		= 0.0f;
		float interpolationTime = 1.0f;
		
		float nearestPercent = cameraPathData.GetNearestPoint( targetAvatarTrasnform.position );
		// Storing the nearest percent lets LateUpdate continue from it once skipUpdate is cleared.
		lastPercent = nearestPercent;
		
		Vector3 sourcePoint 	= cameraTransform.position;
		Quaternion sourceRotation = cameraTransform.rotation;
		
		Vector3 destinationPoint = cameraPathData.GetPathPosition( nearestPercent, true ) + cameraPathData.transform.position;
		// The goal rotation is aimed from the camera's starting position, not from the path point
		// it ends at.
		Quaternion destinationRotation = Quaternion.LookRotation( targetAvatarTrasnform.position - cameraTransform.position );
		
		// The FOV jumps to the path value at the start rather than being interpolated.
		Camera.main.fieldOfView	= cameraPathData.GetPathFOV( nearestPercent );
		
		while(true)
		{
			accDeltaTime += Time.deltaTime;
			
			if(accDeltaTime >= interpolationTime)
			{
				break;
			}
			
			float factor = accDeltaTime/interpolationTime;
			
			cameraTransform.position = Vector3.Lerp( sourcePoint, destinationPoint, factor );
			cameraTransform.rotation = Quaternion.Lerp( sourceRotation, destinationRotation, factor );
			yield return new WaitForEndOfFrame();
		}
		
		cameraTransform.position = destinationPoint;
		cameraTransform.rotation = destinationRotation;
		
		skipUpdate = false;
	}
	
	void PathCameraUpdate()
	{
		if( null == targetAvatarTrasnform )
		{
			return;
		}
		
		// Get the nearest point in the path
		float nearestPercent = cameraPathData.GetNearestPoint( targetAvatarTrasnform.position );
		
		// Lerp between the points to avoid a snap
		float percent = Mathf.Lerp( lastPercent, nearestPercent, lerpFactor );
		
		// Store out position for the next time
		lastPercent = percent;
		
        Vector3 targetOnPath = cameraPathData.GetPathPosition( percent, true ) + cameraPathData.transform.position;
		// The position is also lerped by the same factor toward a percent that is itself eased, so
		// movement is smoothed twice.
		cameraTransform.position = Vector3.Lerp( cameraTransform.position, targetOnPath, lerpFactor );
		
		// Aimed from the position just updated, so the camera looks at the target from where it
		// now is.
		Quaternion cameraRotation = Quaternion.LookRotation( targetAvatarTrasnform.position - cameraTransform.position );
		
		cameraTransform.rotation = Quaternion.Slerp( cameraTransform.rotation, cameraRotation, lerpFactor );
		
		Camera.main.fieldOfView = cameraPathData.GetPathFOV( percent );
	}
	
	private void PathCameraFirstUpdate()
	{
		if( null == cameraPathData || null == targetAvatarTrasnform )
		{
			return;
		}
		
		float nearestPercent = cameraPathData.GetNearestPoint( targetAvatarTrasnform.position );
		lastPercent = nearestPercent;
		
		Vector3 targetOnPath = cameraPathData.GetPathPosition( nearestPercent, true ) + cameraPathData.transform.position;
		// The rotation is computed from the position before the move on the next line, so it aims
		// from the old camera position.
		Quaternion cameraRotation = Quaternion.LookRotation( targetAvatarTrasnform.position - cameraTransform.position );
		
		cameraTransform.position = targetOnPath;
		cameraTransform.rotation = cameraRotation;
		
		Camera.main.fieldOfView = cameraPathData.GetPathFOV( nearestPercent );
	}
}
