/*
 * Plays specialIdleAnimName once when a networked avatar enters this state from either entry
 * overload. It marks the state complete through OnCompleteSpecialIdleAnim when the animation
 * action finishes.
 */
using UnityEngine;

internal class AvatarState_NetMarionette_SpecialIdle : AvatarState_NetMarionette
{
	public string specialIdleAnimName = "IDLE003";

	public AvatarState_NetMarionette_SpecialIdle()
	{
	}

	public override string ToString()
	{
		return "SpecialIdle";
	}

	public override void OnEnterState(params object[] i_listParams)
	{
		base.OnEnterState();
		this.m_avatar.StartAction("Animation", new AvatarAction.delegateOnComplete(this.OnCompleteSpecialIdleAnim), new object[] { this.specialIdleAnimName, 1f, 0f, 0.3f, false });
	}

	public override void OnEnterState()
	{
		base.OnEnterState();
		this.m_avatar.StartAction("Animation", new AvatarAction.delegateOnComplete(this.OnCompleteSpecialIdleAnim), new object[] { this.specialIdleAnimName, 1f, 0f, 0.3f, false });
	}

	public override void OnExitState()
	{
		base.OnExitState();
	}

	private void OnCompleteSpecialIdleAnim(AvatarAction i_avatarAction)
	{
		// Only m_isComplete is set here; this class never calls SetState.
		this.m_isComplete = true;
	}
}
