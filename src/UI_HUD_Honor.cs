/*
 * A pooled honor pickup that flies to its destination, adds its honor to the player's formula on
 * arrival, then fades alpha through Loops.SinFactor and deactivates for reuse.
 */
using UnityEngine;
using System.Collections;

public class UI_HUD_Honor : UI_HUD_MoveToPosition 
{
	public tk2dSpriteAnimator 	honorSpriteAnimator;
	public int 		honor = 1;
	
	public override void Go ()
	{
		// Resets alpha to 1 so a slot faded by an earlier use is visible again.
		Color color = honorSpriteAnimator.Sprite.color;
		color.a = 1f;
		honorSpriteAnimator.Sprite.color = color;
		
		base.Go ();
	}
	private void Update()
	{
		OnUpdate();
	}
	protected override void OnArriveDestination ()
	{
		if (null == AvatarManager.instance.avatarPlayer || AvatarManager.instance.avatarPlayer.formula == null)
		{
			gameObject.SetActive(false);
			return;
		}
		
		AvatarManager.instance.avatarPlayer.formula.honor += honor;
		StartCoroutine(Coroutine_Destroy());
	}
	
	private IEnumerator Coroutine_Destroy()
	{
		foreach (float factor in Loops.SinFactor(0.5f, 1.0f))
		{
			Color color = honorSpriteAnimator.Sprite.color;
			color.a = 1.0f - factor;
			honorSpriteAnimator.Sprite.color = color;
			yield return new WaitForEndOfFrame();
		}

		moveToPositionFlag = false;
		gameObject.SetActive(false);
	}
}
