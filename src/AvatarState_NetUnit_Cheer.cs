/*
 * Plays the cheer animation once whenever the state is entered, with or without parameters, and
 * marks the state complete when that animation finishes.
 */
using UnityEngine;

internal class AvatarState_NetUnit_Cheer : AvatarState_NetUnit
{
	public string cheerAnimName = "CHEER001";

	public override string ToString()
	{
		return "Cheer";
	}

	public override void OnEnterState(params object[] i_listParams)
	{
		base.OnEnterState();
		this.m_avatar.StartAction("Animation", new AvatarAction.delegateOnComplete(this.OnCompleteCheerAnim), new object[]
		{
			this.cheerAnimName,
			1f,
			0f,
			0.3f,
			false
		});
	}

	public override void OnEnterState()
	{
		base.OnEnterState();
		this.m_avatar.StartAction("Animation", new AvatarAction.delegateOnComplete(this.OnCompleteCheerAnim), new object[]
		{
			this.cheerAnimName,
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

	/// <summary>
	/// Only finishing is hooked; no cancel callback is passed to StartAction.
	/// </summary>
	private void OnCompleteCheerAnim(AvatarAction i_avatarAction)
	{
		this.m_isComplete = true;
	}
}
