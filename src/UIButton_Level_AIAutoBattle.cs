/*
 * Shows the auto-battle button's foreground once the player avatar exists and the level is in
 * play, and lets callers toggle its effect object.
 */
using UnityEngine;
using System.Collections;

public class UIButton_Level_AIAutoBattle : MonoBehaviour
{
	public UISprite foreground;
	[SerializeField]
	private GameObject autoMarkFx;		//FX : AutoBattleState

	private IEnumerator Start()
	{
		while (AvatarManager.instance.avatarPlayer == null || Level.instance.state != Level.eState.InLevel)
		{
			yield return new WaitForEndOfFrame();
		}
		foreground.gameObject.SetActive(true);
	}

	public void ShowMark(bool flag)
	{
		if (autoMarkFx == null)
			return;
		autoMarkFx.SetActive(flag);
	}
}
