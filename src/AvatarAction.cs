/*
 * Base for avatar actions. An owner sets the avatar once, starts the action with a completion
 * callback (and optionally a cancel callback) plus loosely typed parameters, then drives Update
 * and FixedUpdate. Subclasses set m_isComplete and fire the callbacks.
 */
using UnityEngine;

public class AvatarAction {
	public delegate void delegateOnComplete( AvatarAction i_avatarAction );
	public delegate void delegateOnCancel();

	protected Avatar		m_avatar;
	protected delegateOnComplete m_delegateOnComplete;
	protected delegateOnCancel	 m_delegateOnCancel;
	protected bool			m_isComplete;

	public bool	isComplete	{get {return m_isComplete;}}

	// init
	public virtual void InitializeAvatarAction( Avatar i_avatar )
	{
		m_avatar = i_avatar;
	}

	// release
	public virtual void ReleaseAvatarAction()
	{
	}

	// action start
	public virtual void OnStartAction( delegateOnComplete i_delegateOnComplete, params object[] i_listParams )
	{
		// Clears the done flag so a reused instance can run again; this one-callback start also
		// drops any cancel callback left from an earlier start.
		m_isComplete = false;
		m_delegateOnComplete = i_delegateOnComplete;
		m_delegateOnCancel = null;
	}

	// action start
	public virtual void OnStartAction( delegateOnComplete onComplete, delegateOnCancel onCancel, params object[] parameters )
	{
		m_isComplete = false;
		m_delegateOnComplete = onComplete;
		m_delegateOnCancel = onCancel;
	}

	// action end
	public virtual void OnEndAction()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void FixedUpdate()
	{
	}
}
