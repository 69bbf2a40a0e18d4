/*
 * Plays the special idle animation once on entry, with or without parameters, and marks the state
 * complete when that animation finishes.
 */
using UnityEngine;

internal class AvatarState_NetPlayer_SpecialIdle : AvatarState_NetPlayer
{
	public string specialIdleAnimName = "IDLE003";

	public override string ToString()
	{
		return "SpecialIdle";
	}

	/// <summary>
	/// Parameters are ignored; both entry paths start the same one-shot animation at speed 1.
	/// </summary>
	public override void OnEnterState(params object[] i_listParams)
	{
        base.OnEnterState();
		AvatarAction action = this.m_avatar.StartAction("Animation",new AvatarAction.delegateOnComplete(this.OnCompleteSpecialIdleAnim), new object[]
		{
			this.specialIdleAnimName,
			1f,
			0f,
			0.3f,
			false
		});
    }

	public override void OnEnterState()
	{
        base.OnEnterState();
        AvatarAction action = this.m_avatar.StartAction("Animation", new AvatarAction.delegateOnComplete(this.OnCompleteSpecialIdleAnim), new object[]
		{
			this.specialIdleAnimName,
			1f,
			0f,
			0.3f,
			false
		});
	}

	public override void OnExitState()
	{
		base.OnExitState();
	}

	private void OnCompleteSpecialIdleAnim(AvatarAction i_avatarAction)
	{
		this.m_isComplete = true;
	}
}
