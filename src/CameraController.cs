/*
 * Moves a camera that follows a target Avatar. A View describes the camera pose relative to the
 * target as an angle, an offset and a distance. Assigning the private targetView turns a View into
 * targetRotation, m_offset and m_distanceFromTarget, and targetPosition derives the wanted camera
 * position from these each time it is read. SetView snaps straight to that pose. InterpolationView
 * only changes the goal, and OnFixedUpdate's SmoothDamp eases toward it. CustomInterpolationView
 * plays the View's curves in a coroutine instead. skipUpdate is the shared flag that coroutines
 * and the camera-animator switch set so that OnFixedUpdate stops moving the camera. Effects are
 * layered on top: shakeObject's position, an actionMove push, an iTween FOV ping-pong, and an
 * auto-distance coroutine that rewrites m_distanceFromTarget from the nearest avatar in a compare
 * group.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// The preset views at the end of a level by name (constants: InterpolationView takes the preset's number).
/// </summary>
public static class CameraController2
{
	public static class eMode { public const int FinaleFail = 1, FinaleSuccess = 2; }
}

public class CameraController : MonoBehaviour
{
	/// <summary>
	/// Camera pose relative to a target, plus the curves, duration and fov that only
	/// coroutine_interpolation reads.
	/// </summary>
	[Serializable]
	public class View
	{
		public Vector3 offset 			= Vector3.zero;
		public Vector3 angle 			= new Vector3( 30.0f, 30.0f, 0 );
		public float distanceFromTarget = 10.0f;
		
		public AnimationCurve curveSlide 	= new AnimationCurve( new Keyframe( 0.0f, 0.0f ), new Keyframe( 1.0f, 1.0f ) );
		public AnimationCurve curveRotation = new AnimationCurve( new Keyframe( 0.0f, 0.0f ), new Keyframe( 1.0f, 1.0f ) );
		public AnimationCurve curveDistance = new AnimationCurve( new Keyframe( 0.0f, 0.0f ), new Keyframe( 1.0f, 1.0f ) );
		public float curveDuration 		= 1.0f;
		public float fov 				= 10.0f;
		
		/// <summary>
		/// Initializes a new instance of the <see cref="View"/> class.
		/// </summary>
		public View()
		{
		}
		
		/// <summary>
		/// Initializes a new instance of the <see cref="View"/> class.
		/// </summary>
		/// <param name="view">View.</param>
		public View( View view )
		{
			// AnimationCurve is a reference type, so the copy shares its curve objects with the
			// source View instead of cloning them.
			offset 			= view.offset;
			angle 			= view.angle;
			distanceFromTarget = view.distanceFromTarget;
			curveSlide 		= view.curveSlide;			
			curveRotation 	= view.curveRotation;			
			curveDistance 	= view.curveDistance;			
			curveDuration 	= view.curveDuration;			
			fov 	        = view.fov;			
						
		}
		
		/// <summary>
		/// Initializes a new instance of the <see cref="View"/> class.
		/// </summary>
		/// <param name="i_angle">Angle.</param>
		/// <param name="i_fDistanceFromTarget">Distance from target.</param>
		public View( Vector3 i_angle, float i_fDistanceFromTarget )
		{
			// Only angle and distance are set; offset stays zero and the curves, duration and fov
			// keep their defaults.
			angle			   = i_angle;
			distanceFromTarget = i_fDistanceFromTarget;
		}
	}
	
	/// <summary>
	/// A short push added on top of the followed position. OnFixedUpdate scales it by one minus the
	/// curve. With the default curve (1 to 0) the push grows linearly from 0 to distance over
	/// duration, and it stops being added on the step after playing turns false.
	/// </summary>
	[Serializable]
	public class ActionMove
	{
		public float duration = 0.2f;
		public float distance = 1.0f;
		public AnimationCurve curve = new AnimationCurve( new Keyframe( 0.0f, 1.0f ), new Keyframe( 1.0f, 0.0f ) );
		/// <summary>
		/// These are properties, so Unity does not serialize them; they are runtime state set by
		/// AddActionForce and AddActionZoom.
		/// </summary>
		public Vector3 direction {get; set;}
		public float timeElapsed {get; set;}
		public bool playing {get; set;}
	}
	
	private Vector3 m_offset 					  = Vector3.zero;
	/// <summary>
	/// Vector from the camera to the point it looks at, along the view's forward direction and
	/// scaled by the view distance. targetPosition subtracts it.
	/// </summary>
	private Vector3 m_distanceFromTarget 		  = Vector3.zero;
	private Nullable<Quaternion> offsetAngle	  = Quaternion.identity;
	protected Avatar _targetAvatar				  = null;
	
	/// <summary>
	/// Virtual so that a subclass can react when the target is assigned.
	/// </summary>
	public virtual Avatar targetAvatar
	{
		get
		{
			return _targetAvatar;	
		}
		set
		{
			_targetAvatar = value;
		}
	}
	
	/// <summary>
	/// Its position is added to the camera position on every fixed step, so shaking this object
	/// shakes the camera. OnFixedUpdate dereferences it, so it must be set.
	/// </summary>
	public GameObject shakeObject 				  = null;
	
	/// <summary>
	/// When true, OnFixedUpdate leaves the camera alone. The coroutines and the camera-animator
	/// switch set it.
	/// </summary>
	public bool skipUpdate						  = false;
	
	[SerializeField]
	private bool beginTest						  = false;
	
	private bool m_bUsingCameraAnimator			  = false;
	
	/// <summary>
	/// Used as the SmoothDamp smooth time, so a larger value makes the camera follow more slowly.
	/// The same holds for rotationSpeed.
	/// </summary>
	public float moveSpeed 			 			  = 5;
	public float rotationSpeed 			 		  = 5;
		
	/// <summary>
	/// Views chosen by index; Start applies index 0.
	/// </summary>
	public List<View> presetViewList			  = new List<View>();
	
	[SerializeField]
	protected ActionMove actionMove				  = null;
	/// <summary>
	/// Exposes the same ActionMove instance, which CopyCameraControllerInfo shares instead of
	/// copying.
	/// </summary>
	public ActionMove ActionMove1				 {get{return actionMove;}}
	
	[SerializeField]
	protected ActionMove actionMove2			  = null;
	public ActionMove ActionMove2				 {get{return actionMove2;}}
	
	[SerializeField]
	private int beginTestPreset 				  =  1;
	
	[SerializeField]
	private int endTestPreset 					  =  3;
	
	private View m_targetView	  				  = null;
	/// <summary>
	/// FOV captured in Start; the FOV shake and turning off the camera animator restore it.
	/// </summary>
	private float m_fOriginFOV					  = 0.0f;
	private int m_iCompleteCount				  = 0;
	private bool m_bAutoDistanceChange			  = false;
	
	/// <summary>
	/// These four fields and m_compareGroup are set by SetAutoDistanceChange and read by
	/// Coroutine_DistanceCalculating.
	/// </summary>
	[SerializeField]
	private float m_fMinusMaxDistance			  = 0.0f;
	
	[SerializeField]
	private float m_fAddMaxDistance				  = 0.0f;
	
	[SerializeField]
	private float m_fChangeStartDistance		  = 0.0f;
	
	[SerializeField]
	private float m_fChangeEndDistance			  = 0.0f;
	
	private List<Avatar> m_compareGroup			  = null;
	
	public float shakeAmount				= 0.3f;
	public float shakeTime					= 0.4f;
	
	/// <summary>
	/// Euler angles in degrees that the camera turns toward.
	/// </summary>
	private Vector3 targetRotation
	{
		get;
		set;
	}
	/// <summary>
	/// Example: an avatar at the origin with height 2 and a zero offset gives a look point of
	/// (0,1,0). With a view distance of 10, the camera sits 10 units back along its forward
	/// direction from that point. Returns zero when there is no target.
	/// </summary>
	private Vector3 targetPosition
	{
		get
		{
			if (null == _targetAvatar)
				return Vector3.zero;
			
			Vector3 position = _targetAvatar.transform.position + m_offset;
			position.y += _targetAvatar.height * 0.5f;
			position -= m_distanceFromTarget;
			return position;
		}
	}
	
	private View targetView
	{
		get
		{ 
			return m_targetView;	
		}
		// On 4:3 screens the distance is multiplied by 1.4, so a view distance of 10 becomes 14.
		set
		{
			m_targetView = value;
			targetRotation = ( value.angle );
			m_offset = value.offset;
			if( ResolutionChaker.GetCurrentResolution() == ResolutionChaker.eRatio.width_4_height_3 )
			{
				m_distanceFromTarget = Quaternion.Euler( targetRotation ) * Vector3.forward * (value.distanceFromTarget * 1.4f);
			}
			else
			{
				m_distanceFromTarget = Quaternion.Euler( targetRotation ) * Vector3.forward * value.distanceFromTarget;
			}			
		}
	}
	
	/// <summary>
	/// Start is called on the frame when a script is enabled just before
	/// any of the Update methods is called the first time.
	/// </summary>
	void Start()
	{
		// Seeding positionNow makes the first SmoothDamp start from where the camera already is.
		// The FOV is recorded before any effect changes it.
		positionNow = transform.position;
		m_fOriginFOV = Camera.main.fieldOfView;
		SetView( 0 );
		
	}
	
	public virtual void FocusAvatar( Avatar i_avatar, View i_view )
	{
		if( i_view == null )
		{
			return;
		}
		
		View workView = new View( i_view.angle, i_view.distanceFromTarget );
		// Adds the yaw of a rotation that faces against the avatar's forward, so a zero view angle
		// puts the camera in front of the avatar looking back at it. The working View drops
		// i_view's offset, curves and fov.
		workView.angle += Quaternion.LookRotation(-i_avatar.transform.forward).eulerAngles;
		_targetAvatar = i_avatar;
		SetView( workView );
	}
	
	/// <summary>
	/// Sets the view.
	/// </summary>
	/// <param name="i_view">I view.</param>
	public virtual void SetView( View i_view )
	{
		if( i_view == null )
		{
			return;
		}
		
		targetView = i_view;
		transform.rotation = Quaternion.Euler( targetRotation );
		transform.position = targetPosition;
		// positionNow is set too, so the smoothing does not drag the camera back from its old
		// place.
		positionNow = targetPosition;
	}
		
	public virtual void SetView( int i_iPreset )
	{
		// An index past the end of the list is ignored.
		if( presetViewList.Count <= i_iPreset )
		{
			return;
		}

		SetView( presetViewList[i_iPreset] );
	}
	
	/// <summary>
	/// Interpolaations the view.
	/// </summary>
	/// <param name="i_view">I view.</param>
	public virtual void InterpolationView( View i_view )
	{
		if( i_view == null )
		{
			return;
		}
		
		// Only the goal changes; OnFixedUpdate eases the camera toward it.
		targetView = i_view;
	}
	
	public virtual void InterpolationView( int i_iPreset )
	{
		if( presetViewList.Count <= i_iPreset )
		{
			return;
		}
		
		targetView = presetViewList[i_iPreset];
	}
	
	/// <summary>
	/// Customs the interpolation view.
	/// </summary>
	/// <param name="i_iPreset">I preset.</param>
	public virtual void CustomInterpolationView( int i_iPreset )
	{
		if( presetViewList.Count <= i_iPreset )
		{
			return;
		}

		// The coroutine sets skipUpdate and leaves it set when it ends, so the smooth follow stays
		// off until something clears it, such as UsingCameraAnimator(false).
		StartCoroutine( coroutine_interpolation( presetViewList[i_iPreset] ) );
	}
	
	/// <summary>
	/// Shake the specified i_fAmount and i_fTime.
	/// </summary>
	/// <param name='i_fAmount'>
	/// I f amount.
	/// </param>
	/// <param name='i_fTime'>
	/// I f time.
	/// </param>
	public virtual void Shake( float i_fAmount, float i_fTime )
	{		
		// Shakes shakeObject on x and y. The camera only shows the shake while OnFixedUpdate runs,
		// because that is where shakeObject's position is added.
		iTween.ShakePosition( shakeObject, new Vector3( i_fAmount, i_fAmount, 0.0f ), i_fTime );
	}
	
	/// <summary>
	/// Shake this instance.
	/// </summary>
	public virtual void Shake()
	{
		Shake( shakeAmount, shakeTime );
	}
	
	/// <summary>
	/// Sets the view port rect.
	/// </summary>
	/// <param name="i_rect">I rect.</param>
	public virtual void SetViewPortRect( Rect i_rect )
	{
		gameObject.camera.rect = i_rect;
	}
	
	public virtual void AddActionForce( Vector3 direction )
	{
		// The direction is normalized so that distance alone sets the push length. Calling again
		// restarts the push from time zero.
		actionMove.direction = direction.normalized;
		actionMove.timeElapsed = 0.0f;
		actionMove.playing = true;
	}
	
	public virtual void AddActionZoom()
	{
		actionMove2.direction = Camera.main.gameObject.transform.forward;
		actionMove2.timeElapsed = 0.0f;
		actionMove2.playing = true;
	}
		
	private void FixedUpdate()
	{
		OnFixedUpdate();
	}
	
	/// <summary>
	/// The smoothed follow position without shake or push. Those are added on top each step, so
	/// they never build up in this value.
	/// </summary>
	private Vector3 positionNow = new Vector3();
	
	protected virtual void OnFixedUpdate()
	{
		if( true == skipUpdate )
		{
			return;
		}
		positionNow = Vector3.SmoothDamp( positionNow, targetPosition, ref m_velocityPosition, moveSpeed );
		
		Vector3 eulerAngle = transform.rotation.eulerAngles;
		// Each Euler component is damped on its own. SmoothDampAngle takes the short way across
		// 0/360.
		eulerAngle.x = Mathf.SmoothDampAngle( eulerAngle.x, targetRotation.x, ref m_velocityRotation.x, rotationSpeed );
		eulerAngle.y = Mathf.SmoothDampAngle( eulerAngle.y, targetRotation.y, ref m_velocityRotation.y, rotationSpeed );
		eulerAngle.z = Mathf.SmoothDampAngle( eulerAngle.z, targetRotation.z, ref m_velocityRotation.z, rotationSpeed );
		Quaternion rotationNow = Quaternion.Euler( eulerAngle );
		
		Vector3 positionNewNow = positionNow + shakeObject.transform.position;
		
		if( false == actionMove.playing )
		{
			transform.rotation = rotationNow;
			transform.position = positionNewNow;
		}
		else
		{
			// Example: duration 0.2 and elapsed 0.1 give t = 0.5. The default curve returns 0.5,
			// so the push is direction × distance × 0.5.
			float distanceFactor = 1.0f - actionMove.curve.Evaluate( Mathf.Clamp01( actionMove.timeElapsed / actionMove.duration ) );
			Vector3 force = actionMove.direction * actionMove.distance * distanceFactor;
			
			// Time advances after the push is computed, so the first step uses t = 0.
			actionMove.timeElapsed += Time.fixedDeltaTime;
			
			if( actionMove.timeElapsed >= actionMove.duration )
			{
				actionMove.direction = Vector3.zero;
				actionMove.playing   = false;
			}
			
			positionNewNow += force;
				
			transform.rotation = rotationNow;
			transform.position = positionNewNow; 
		}
	}
	
	private Vector3 m_velocityPosition 	 		  = Vector3.zero;
	private Vector3 m_velocityRotation 	 		  = Vector3.zero;
	private IEnumerator coroutine_interpolation( View view )
	{
		skipUpdate = true;
		Vector3 rotationBegin = transform.rotation.eulerAngles;
		// Rewrites each start angle to within 180 degrees of the target angle. For example,
		// current y 350 and target y 10 give DeltaAngle = -20 and a start of -10, so the lerp
		// turns 20 degrees instead of 340.
		rotationBegin = new Vector3( view.angle.x + Mathf.DeltaAngle( view.angle.x, rotationBegin.x ),
		                             view.angle.y + Mathf.DeltaAngle( view.angle.y, rotationBegin.y ),
		                             view.angle.z + Mathf.DeltaAngle( view.angle.z, rotationBegin.z ) );
		// The start distance is the current length of m_distanceFromTarget, which includes any 4:3
		// or auto-distance change.
		float distanceBegin = m_distanceFromTarget.magnitude;
		float beginFov = Camera.main.fieldOfView;
		
		foreach( float factor in RealTimeLoops.LinearFactor( view.curveDuration, 1 ) )
		{
			float factorSlide 	 = view.curveSlide.Evaluate( factor );
			float factorRotation = view.curveRotation.Evaluate( factor );
			float factorDistance = view.curveDistance.Evaluate( factor );
			// The offset slides from zero, not from the current offset.
			Vector3 offset 		 = MathTA.LerpEx( Vector3.zero, view.offset, factorSlide );
			Vector3 angle  		 = MathTA.LerpEx( rotationBegin, view.angle, factorRotation );
			float distance 		 = MathTA.LerpEx( distanceBegin, view.distanceFromTarget, factorDistance );
			
			Quaternion rotation  = Quaternion.Euler( angle );
			// Repeats the targetPosition formula with the interpolated pieces, so _targetAvatar
			// must be set while the coroutine runs.
			Vector3 position 	 = _targetAvatar.transform.position + offset + new Vector3( 0.0f, _targetAvatar.height * 0.5f, 0.0f ) - rotation * Vector3.forward * distance;
			
			transform.rotation 	 = rotation;
			transform.position 	 = position;
			// The FOV follows the distance curve, not a curve of its own.
			float fov			 = MathTA.LerpEx( beginFov, view.fov, factorDistance );
			Camera.main.fieldOfView = fov;
			
			yield return new WaitForFixedUpdate();
		}
	}
	
	/// <summary>
	/// Cameras the fov shaking.
	/// </summary>
	/// <param name='i_fAddValue'>
	/// I f add value.
	/// </param>
	/// <param name='i_fTime'>
	/// I f time.
	/// </param>
	public virtual void CameraFOVShaking( float i_fAddValue, float i_fTime, iTween.EaseType easeType )
	{		
		// Completion calls are counted from zero again; on the second call the tween is stopped
		// and the FOV is restored.
		m_iCompleteCount = 0;
		// The tween runs from the recorded origin FOV, not the current one. The update and
		// complete handlers are given by method name on this gameObject.
		iTween.ValueTo( gameObject, iTween.Hash( "from", m_fOriginFOV, "to", m_fOriginFOV + i_fAddValue, "time", i_fTime, "looptype", iTween.LoopType.pingPong, "easetype", easeType, "onupdate", "OnCameraFOVShakingUpdate", "onComplete", "OnCameraFOVShakingComplete" ) );
	}
	
	private void OnCameraFOVShakingUpdate( float i_fValue )
	{
		Camera.main.fieldOfView = i_fValue;
	}
	
	private void OnCameraFOVShakingComplete()
	{
		++m_iCompleteCount; 
		
		if( m_iCompleteCount > 1 )
		{
			iTween.Stop( gameObject );
			Camera.main.fieldOfView = m_fOriginFOV;
		}
	}
	
	/// <summary>
	/// Sets the auto distance change.
	/// </summary>
	/// <param name='i_bTurnOn'>
	/// I b turn on.
	/// </param>
	/// <param name='i_fMinusMaxDistance'>
	/// I f minus max distance.
	/// </param>
	/// <param name='i_fAddMaxDistance'>
	/// I f add max distance.
	/// </param>
	/// <param name='i_fChangeStartDistance'>
	/// I f change start distance.
	/// </param>
	/// <param name='i_fChangeEndDistance'>
	/// I f change end distance.
	/// </param>
	public virtual void SetAutoDistanceChange( bool i_bTurnOn, float i_fMinusMaxDistance = 0.0f, float i_fAddMaxDistance = 0.0f, float i_fChangeStartDistance = 0.0f, float i_fChangeEndDistance = 0.0f, List<Avatar> i_avatars = null, Nullable<Quaternion> offsetAngle = null )
	{
		// A call with the current state returns early, so changing parameters while this is on
		// needs an off call first.
		if( i_bTurnOn == m_bAutoDistanceChange )
		{
			return;
		}
		
		m_bAutoDistanceChange = i_bTurnOn;
		
		if( true == m_bAutoDistanceChange )
		{
			m_fMinusMaxDistance			= i_fMinusMaxDistance;
			m_fAddMaxDistance			= i_fAddMaxDistance;
			m_fChangeStartDistance		= i_fChangeStartDistance;
			m_fChangeEndDistance		= i_fChangeEndDistance;
			this.offsetAngle			= offsetAngle;
			
			// The caller's list is kept by reference, so later changes the caller makes to it are
			// seen by the coroutine.
			m_compareGroup				= i_avatars;
			
			// Started by name so that StopCoroutine with the same name can stop it.
			StartCoroutine( "Coroutine_DistanceCalculating" );
		}
		else
		{
			StopCoroutine( "Coroutine_DistanceCalculating" );
		}
	}
	
	public virtual void SetAutoDistanceChange( bool i_bTurnOn, float i_fMinusMaxDistance = 0.0f, float i_fAddMaxDistance = 0.0f, float i_fChangeStartDistance = 0.0f, float i_fChangeEndDistance = 0.0f, Avatar i_compareAvatar = null, Nullable<Quaternion> offsetAngle = null  )
	{
		if( i_bTurnOn == m_bAutoDistanceChange )
		{
			return;
		}
		
		m_bAutoDistanceChange = i_bTurnOn;
		
		if( true == m_bAutoDistanceChange )
		{
			m_fMinusMaxDistance			= i_fMinusMaxDistance;
			m_fAddMaxDistance			= i_fAddMaxDistance;
			m_fChangeStartDistance		= i_fChangeStartDistance;
			m_fChangeEndDistance		= i_fChangeEndDistance;
			this.offsetAngle			= offsetAngle;
			
			if( null == m_compareGroup )
			{
				m_compareGroup = new List<Avatar>();
			}
			else 
			{
				// If the list came from the list overload, Clear also empties the caller's list.
				m_compareGroup.Clear();
			}
			
			// A null avatar can be added; the distance loop skips it.
			m_compareGroup.Add( i_compareAvatar );
			
			StartCoroutine( "Coroutine_DistanceCalculating" );
		}
		else
		{
			if( null != m_compareGroup )
			{
				m_compareGroup.Clear();
			}
			
			StopCoroutine( "Coroutine_DistanceCalculating" );
		}
	}
	
	private IEnumerator Coroutine_DistanceCalculating()
	{
		while( true )
		{
			// -1 means that no other avatar was measured. It then falls below any change start
			// distance of 0 or more, so the base distance is used.
			float fClosestDistance = -1.0f;
			float fDistance = 0.0f;
			
			// A missing or dead target skips the search, which leaves the closest distance at -1.
			if( null != _targetAvatar && false == _targetAvatar.formula.isDead )
			{
				for( int index = 0; index < m_compareGroup.Count; ++index )
				{
					if( _targetAvatar == m_compareGroup[index] )
					{
						continue;
					}
	                
					if( null == m_compareGroup[index] || null == m_compareGroup[index].gameObject || true == m_compareGroup[index].gameObject.IsDestroyed() )
					{
						continue;
					}
	                
					fDistance = Vector3.Distance( _targetAvatar.gameObject.transform.position, m_compareGroup[index].gameObject.transform.position );
					
					if( fClosestDistance < 0.0f )
					{
						fClosestDistance = fDistance;
					}
					else
					{
						if( fClosestDistance > fDistance )
						{
							fClosestDistance = fDistance;
						}
					}
				}
			}
			
			float fRatio = ( ResolutionChaker.GetCurrentResolution() == ResolutionChaker.eRatio.width_4_height_3 ) ? 1.4f : 1.0f;
			
			// Piecewise: below the start distance the base distance is used. Between start and
			// end, a value lerped from MinusMax to AddMax is added. At or past the end, AddMax is
			// added. Example: start 2, end 6, MinusMax -1, AddMax 3 and closest 4 give t = 0.5 and
			// 1 added.
			if( m_fChangeStartDistance <= fClosestDistance )
			{
				if( m_fChangeEndDistance <= fClosestDistance )
				{
					m_distanceFromTarget = Quaternion.Euler( targetRotation ) * Vector3.forward * ( targetView.distanceFromTarget * fRatio + m_fAddMaxDistance );
				}
				else
				{
					float fValue = Mathf.Lerp( m_fMinusMaxDistance, m_fAddMaxDistance, ( fClosestDistance - m_fChangeStartDistance ) / ( m_fChangeEndDistance - m_fChangeStartDistance ) );
					m_distanceFromTarget = Quaternion.Euler( targetRotation ) * Vector3.forward * ( targetView.distanceFromTarget * fRatio + fValue );
				}
			}
			else
			{
				// This runs once per frame and overwrites what the targetView setter computed,
				// while still following the current targetRotation and targetView.
				m_distanceFromTarget = Quaternion.Euler( targetRotation ) * Vector3.forward * ( targetView.distanceFromTarget * fRatio );
			}
			
			yield return new WaitForEndOfFrame();
		}
	}
	
	
	/// <summary>
	/// Usings the camera animator.
	/// </summary>
	/// <param name='i_bUsing'>
	/// I b using.
	/// </param>
	public virtual void UsingCameraAnimator( bool i_bUsing )
	{
		m_bUsingCameraAnimator = i_bUsing;
		
		if( true == m_bUsingCameraAnimator )
		{
			skipUpdate = true;
		}
		else
		{
			// Turning the animator off restores the recorded FOV and resumes the smooth follow.
			Camera.main.fieldOfView = m_fOriginFOV;
			skipUpdate = false;
		}
	}
	
	private CameraPathAnimator cameraPathAnimator = null;
	
	public virtual void UsingCameraAnimator( bool i_bUsing, CameraPathAnimator i_cameraPathAnimator )
	{
		m_bUsingCameraAnimator = i_bUsing;
		
		if( true == m_bUsingCameraAnimator )
		{
			skipUpdate = true;
			cameraPathAnimator = i_cameraPathAnimator;
		}
		else
		{
			Camera.main.fieldOfView = m_fOriginFOV;
			skipUpdate = false;
		}
	}
	
	public void CopyCameraControllerInfo( CameraController sourceCameraController )
	{
		if( null == sourceCameraController )
		{
			return;
		}
		
		moveSpeed 				= sourceCameraController.moveSpeed;
		rotationSpeed 			= sourceCameraController.rotationSpeed;
		// The views are copied with the View copy constructor, so their curves are still shared.
		// The ActionMove objects below are shared by reference, so a push on either controller
		// changes the same state.
		presetViewList.Clear();
		
		for( int i = 0; i < sourceCameraController.presetViewList.Count; ++i )
		{
			presetViewList.Add( new View( sourceCameraController.presetViewList[i] ) );
		}
		
		actionMove				= sourceCameraController.ActionMove1;
		actionMove2				= sourceCameraController.ActionMove2;
		
		// The existing shakeObject is kept when the source has none.
		if( null != sourceCameraController.shakeObject )
		{
			shakeObject				= sourceCameraController.shakeObject;
		}
		
		shakeAmount				= sourceCameraController.shakeAmount;
		shakeTime				= sourceCameraController.shakeTime;
	}
	
	public virtual void InterpolationTargetChange()
	{
		StartCoroutine( Coroutine_InterpoationTargetChange() );
	}
	
	IEnumerator Coroutine_InterpoationTargetChange()
	{
		skipUpdate = true;
		
		float accDeltaTime 		= 0.0f;
		float interpolationTime = 1.0f;
		
		// Start and goal are captured once, so changes to the target during the second of the move
		// are ignored.
		Vector3 sourcePoint 	= transform.position;
		Quaternion sourceRotation = transform.rotation;
		
		Vector3 destinationPoint = targetPosition;
		Quaternion destinationRotation = Quaternion.Euler( targetRotation );
		
		while(true)
		{
			// Time.deltaTime is added once per rendered frame, because each step waits for the end
			// of the frame.
			accDeltaTime += Time.deltaTime;
			
			if(accDeltaTime >= interpolationTime)
			{
				break;
			}
			
			float factor = accDeltaTime/interpolationTime;
			
			transform.position = Vector3.Lerp( sourcePoint, destinationPoint, factor );
			transform.rotation = Quaternion.Lerp( sourceRotation, destinationRotation, factor );
			yield return new WaitForEndOfFrame();
		}
		
		// Only the position is snapped. The rotation keeps its last lerped value, and
		// OnFixedUpdate's damping finishes it once skipUpdate is cleared.
		transform.position = destinationPoint;
		skipUpdate = false;
	}
}
