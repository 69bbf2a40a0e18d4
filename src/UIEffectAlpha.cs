/*
 * Tags TweenAlpha with the UIEffects attribute and adds no members of its own.
 */
using UnityEngine;

[UIEffects]
public class UIEffectAlpha : TweenAlpha
{
	
}
