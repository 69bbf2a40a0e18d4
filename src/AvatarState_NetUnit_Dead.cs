/*
 * Plays the DIE001 animation for a networked unit. When isDestroyAvatarOnDead is set, the avatar
 * is removed once the animation completes, once it is cancelled, or when the state is left.
 */
using UnityEngine;

internal class AvatarState_NetUnit_Dead : AvatarState_NetUnit
{
	public AvatarState_NetUnit_Dead()
	{
	}
	
	public override string ToString()
	{
		return "Dead";
	}
	
	public override void OnEnterState(params object[] i_listParams)
	{
		// Both entry overloads ignore parameters and start the same animation after the base
		// no-argument entry.
		base.OnEnterState();
		
		AvatarAction actionAnimation = m_avatar.StartAction("Animation", new AvatarAction.delegateOnComplete(OnCompleteAction), new AvatarAction.delegateOnCancel(OnCancel), 
			"DIE001", 1f, 3f, 0f, false);
	}

	public override void OnEnterState()
	{
		base.OnEnterState();
		
		AvatarAction actionAnimation = m_avatar.StartAction("Animation", new AvatarAction.delegateOnComplete(OnCompleteAction), new AvatarAction.delegateOnCancel(OnCancel), 
			"DIE001", 1f, 3f, 0f, false);
	}
	
	public override void OnExitState()
	{
		if(m_avatar.isDestroyAvatarOnDead == true)
		{
			AvatarManager.instance.DestroyAvatar(gameObject);
		}
	}
	
	protected void OnCompleteAction(AvatarAction i_avatarAction)
	{
		if(m_avatar.isDestroyAvatarOnDead == true)
		{
			AvatarManager.instance.DestroyAvatar(gameObject);
		}
	}
	
	protected void OnCancel()
	{
		if(m_avatar.isDestroyAvatarOnDead == true)
		{
			AvatarManager.instance.DestroyAvatar(gameObject);
		}
	}
}
