/*
 * Forwards clicks on this cooldown sprite to delegateOnClickEvent, passing itself, when a handler
 * is set.
 */
using UnityEngine;

public class UICoolTimeSprite_SkillEffect : UICoolTimeSprite
{
	public delegate void Event_OnClick(UICoolTimeSprite_SkillEffect i_spriteSkillEffect);
    public Event_OnClick delegateOnClickEvent = null;

	private void OnClick_CoolTimeSprite()
	{
		if(delegateOnClickEvent != null)
			delegateOnClickEvent(this);
	}
}
