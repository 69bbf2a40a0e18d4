/*
 * A collectible bead that flies to the player's MP bar, adds 10 to the player's mp on arrival,
 * then fades out and destroys itself.
 */
using UnityEngine;
using System.Collections;

public class UI_HUD_Bead : UI_HUD_MoveToPosition 
{
	public tk2dSpriteAnimator	beadSpriteAnimator;
	
	protected override void OnArriveDestination ()
	{
		AvatarManager.instance.avatarPlayer.formula.mp += 10.0f;
		StartCoroutine(Coroutine_Destroy());
	}
	private void Update()
	{
		OnUpdate();
	}
	
	private IEnumerator Coroutine_Destroy()
	{
		foreach (float factor in Loops.SinFactor(0.5f, 1.0f))
		{
			Color color = beadSpriteAnimator.Sprite.color;
			color.a = 1.0f - factor;
			beadSpriteAnimator.Sprite.color = color;
			yield return new WaitForEndOfFrame();
		}
		
		Destroy(gameObject);
	}
}
