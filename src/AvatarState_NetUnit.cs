/*
 * Caches the Avatar_NetUnit component as master and lets subclasses run the root OnEnterState
 * directly.
 */
using UnityEngine;

public class AvatarState_NetUnit : AvatarState
{
	protected Avatar_NetUnit master;

	public override void InitializeAvatarState()
	{
		base.InitializeAvatarState();
		this.master = base.GetComponent<Avatar_NetUnit>();
	}

	public void InitEnterState()
	{
		base.OnEnterState();
	}
}
