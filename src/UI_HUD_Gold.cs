/*
 * A pooled gold pickup that flies to its destination, adds its gold to the player on arrival and
 * fades out before deactivating so the pool can reuse it. The credited flag lets Eraser add the
 * amount if it is cleared before arrival, without counting it twice.
 */
using UnityEngine;
using System.Collections;

public class UI_HUD_Gold : UI_HUD_MoveToPosition 
{
	public tk2dSpriteAnimator 	goldSpriteAnimator;
	public int 		gold = 1;
	private bool 	credited = false;
	
	public override void Go ()
	{
		// Restores full alpha, since a previous use may have left the sprite faded.
		Color color = goldSpriteAnimator.Sprite.color;
		color.a = 1f;
		goldSpriteAnimator.Sprite.color = color;
		
		credited = false;
		base.Go ();
	}
	private void Update()
	{
		OnUpdate();
	}
	protected override void OnArriveDestination ()
	{
        // Without a player or formula the gold is dropped and the object hidden.
        if (null == AvatarManager.instance.avatarPlayer || AvatarManager.instance.avatarPlayer.formula == null)
        {
            gameObject.SetActive(false);
            return;
        }

		AvatarManager.instance.avatarPlayer.formula.gold += gold;
		credited = true;
		StartCoroutine(Coroutine_Destroy());
	}
	
	private IEnumerator Coroutine_Destroy()
	{
		foreach (float factor in Loops.SinFactor(0.5f, 1.0f))
		{
			Color color = goldSpriteAnimator.Sprite.color;
			color.a = 1.0f - factor;
			goldSpriteAnimator.Sprite.color = color;
			yield return new WaitForEndOfFrame();
		}

		moveToPositionFlag = false;
		gameObject.SetActive(false);

	}

	public void Eraser ()
	{
		if (!credited && null != AvatarManager.instance.avatarPlayer && AvatarManager.instance.avatarPlayer.formula != null)
			AvatarManager.instance.avatarPlayer.formula.gold += gold;
		StopAllCoroutines ();
		moveToPositionFlag = false;
		gameObject.SetActive(false);
	}
}
