/*
 * Plays a named clip on the avatar's figure and reports completion when an exit timer runs out,
 * when playback stops, or when a clamped clip reaches its end. The two start overloads do the same
 * work and differ only in whether a cancel callback is stored. Restarting while unfinished fires
 * the previous cancel callback first. Update must run every frame for completion to be detected.
 */
using UnityEngine;

public class AvatarAction_Animation : AvatarAction {

	private bool m_isCheckExitTime;
	private string m_stringAnimationName;
	private float m_fExitTime;
	
	// to string
	public override string ToString()
	{
		return "Animation";
	}

	// action start
	public override void OnStartAction( delegateOnComplete i_delegateOnComplete, params object[] i_listParams )
	{
		// Restarting before completion counts as cancelling the running clip; the callback is
		// cleared so it fires only once.
		if( !m_isComplete && m_delegateOnCancel != null )
		{
			m_delegateOnCancel();
			m_delegateOnCancel = null;
		}

		base.OnStartAction( i_delegateOnComplete, i_listParams );

		m_fExitTime = 0.0f;
		m_isCheckExitTime = false;

		ParamReader cParamReader = new ParamReader( i_listParams );

		// Parameter slots are 0 clip name, 1 speed, 2 exit time in seconds, 3 cross-fade time, and
		// 4 stop everything first; missing slots fall back to the defaults shown.
		m_stringAnimationName = cParamReader.GetValue<string>(0, "IDLE001");
		float fSpeed = cParamReader.GetValue<float>(1, 1.0f );
		m_fExitTime = cParamReader.GetValue<float>(2, 0.0f );
		// A positive exit time makes Update end the action by countdown instead of by clip state;
		// for example, 0.5 ends it about half a second later whatever the clip length.
		if( m_fExitTime > 0.0f )
		{
			m_isCheckExitTime = true;
		}
		float fSpeedBlendTime = cParamReader.GetValue<float>(3, 0.0f );
		bool isStop = cParamReader.GetValue<bool>(4, false );

		// not found figure
		if( null == m_avatar.figure )
		{
			m_isComplete = true;
			return;
		}

		// get clip
		AnimationClip m_animationClip = m_avatar.figure.animation.GetClip(m_stringAnimationName);
		if( m_animationClip )
		{
			if( isStop )
			{
				m_avatar.figure.animation.Stop();
			}
			// Non-looping clips are forced to ClampForever so they hold their last frame and
			// Update can detect the end through normalizedTime. Looping clips keep Loop and then
			// end only by exit time or when playback stops.
			if( m_avatar.figure.animation[m_stringAnimationName].wrapMode != WrapMode.Loop )
			{
				m_avatar.figure.animation[m_stringAnimationName].wrapMode = WrapMode.ClampForever;
			}
			m_avatar.figure.animation[m_stringAnimationName].speed = fSpeed;
			// A blend time of exactly zero plays immediately; any other value cross-fades over
			// that many seconds. Both paths stop all other clips.
			if( fSpeedBlendTime == 0.0f )
			{
				m_avatar.figure.animation.Play(m_stringAnimationName, PlayMode.StopAll);
			}
			else
			{
				m_avatar.figure.animation.CrossFade(m_stringAnimationName, fSpeedBlendTime, PlayMode.StopAll);
			}
		}
		else
		{
			Debug.LogWarning("AvatarAction_Animation OnStartAction - GetClip failed!! : " + m_avatar.figure.name + " " + m_stringAnimationName);
			m_isComplete = true;
			return;
		}
	}

	// action start
	public override void OnStartAction( delegateOnComplete onComplete, delegateOnCancel onCancel, params object[] parameters )
	{
		// Same as the other overload, except the caller's cancel callback is stored, so a later
		// restart can fire it.
		if( !m_isComplete && m_delegateOnCancel != null )
		{
			m_delegateOnCancel();
			m_delegateOnCancel = null;
		}
		
		base.OnStartAction( onComplete, onCancel, parameters );
		
		m_fExitTime = 0.0f;
		m_isCheckExitTime = false;

		ParamReader cParamReader = new ParamReader( parameters );
		
		m_stringAnimationName = cParamReader.GetValue<string>(0, "IDLE001");
		float fSpeed = cParamReader.GetValue<float>(1, 1.0f );
		m_fExitTime = cParamReader.GetValue<float>(2, 0.0f );
		if( m_fExitTime > 0.0f )
		{
			m_isCheckExitTime = true;
		}
		float fSpeedBlendTime = cParamReader.GetValue<float>(3, 0.0f );
		bool isStop = cParamReader.GetValue<bool>(4, false );
		
		// not found figure
		if( null == m_avatar.figure )
		{
			m_isComplete = true;
			return;
		}
		
		// get clip
		AnimationClip m_animationClip = m_avatar.figure.animation.GetClip(m_stringAnimationName);
		if( m_animationClip )
		{
			if( isStop )
			{
				m_avatar.figure.animation.Stop();
			}
			if( m_avatar.figure.animation[m_stringAnimationName].wrapMode != WrapMode.Loop )
			{
				m_avatar.figure.animation[m_stringAnimationName].wrapMode = WrapMode.ClampForever;
			}
			m_avatar.figure.animation[m_stringAnimationName].speed = fSpeed;
			if( fSpeedBlendTime == 0.0f )
			{
				m_avatar.figure.animation.Play(m_stringAnimationName, PlayMode.StopAll);
			}
			else
			{
				m_avatar.figure.animation.CrossFade(m_stringAnimationName, fSpeedBlendTime, PlayMode.StopAll);
			}
		}
		else
		{
			Debug.LogWarning("AvatarAction_Animation OnStartAction - GetClip failed!! : " + m_avatar.figure.name + " " + m_stringAnimationName);
			m_isComplete = true;
			return;
		}
	}

	// action end
	public override void OnEndAction()
	{
		// Ending an unfinished action still reports completion to the stored callback once; the
		// cancel callback is discarded, not fired.
		if( !m_isComplete && m_delegateOnComplete != null )
		{
			m_delegateOnComplete(this);
			m_delegateOnComplete = null;
		}
		m_delegateOnCancel = null;

		base.OnEndAction();
	}

	// action update
	public override void Update()
	{
		// Completion is tested in this order: the exit-time countdown, then playback stopped for
		// clips not set to ClampForever, then normalizedTime reaching 1 for ClampForever clips.
		// The completion callback is not cleared afterwards, but m_isComplete stops further
		// checks.
		if( m_isComplete )
		{
			return;
		}

		// check exit time
		if( m_isCheckExitTime )
		{
			m_fExitTime -= Time.deltaTime;
			if( m_fExitTime <= 0.0f )
			{
				m_isComplete = true;
				if( m_delegateOnComplete != null )
				{
					m_delegateOnComplete(this);
				}
				return;
			}
		}
		// check wrap mode
		else if( m_avatar.figure.animation[m_stringAnimationName].wrapMode != WrapMode.ClampForever )
		{
			if( m_avatar.figure.animation.isPlaying == false )
			{
				m_isComplete = true;
				if( m_delegateOnComplete != null )
				{
					m_delegateOnComplete(this);
				}
				return;
			}
		}
		// clamp forever animation
		else
		{
			// normalizedTime is elapsed time over clip length, so a 2 s clip at speed 1 reaches
			// 1.0 after about 2 s.
			if( m_avatar.figure.animation[m_stringAnimationName].normalizedTime >= 1.0f )
			{
				m_isComplete = true;
				if( m_delegateOnComplete != null )
				{
					m_delegateOnComplete(this);
				}
				return;
			}
		}
	}
}
