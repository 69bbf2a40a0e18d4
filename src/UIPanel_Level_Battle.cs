/*
 * Waits until the level scene reports done and the player avatar exists, checking once per frame.
 * It then hides the auto-skill button when the level does not allow auto skill, and sets isStarted
 * last.
 */
using UnityEngine;
using System.Collections;

public class UIPanel_Level_Battle : MonoBehaviour
{
	public bool isStarted { get; private set; }
	public	UIButton_Level_AutoBattle			autoBattleButton;
	public	UIButton_Level_AutoSkill			autoSkillButton;
	public	UIButton_Level_AIAutoBattle 		aiAutoBattleButton;
	public	UIButton_Level_Muster				musterButton;

	// Use this for initialization
	IEnumerator Start()
	{
		isStarted = false;
		
		while( true )
		{
			if( null != SceneState_Level.instance && SceneState_Level.instance.isDone && null != AvatarManager.instance.avatarPlayer )
			{
				break;
			}	
			yield return new WaitForEndOfFrame();
		}	
		
		// Tutorial levels always lose auto skill; other levels follow
		// StartLevel_Info.enableAutoSkill.
		if( Level.instance is Level_Tutorial )
		{
			DisableAutoSkill();
		}
		else
		{
			if( ! StartLevel_Info.enableAutoSkill )
			{
				DisableAutoSkill();
			}
		}
		
		isStarted = true;
	}
	
	protected void DisableAutoSkill()
	{
		autoSkillButton.gameObject.SetActive(false);
		// Hiding the button alone is not enough; the auto-battle button is also told that auto
		// skill is off.
		autoBattleButton.OnDisableAutoSkillButton();
	}
}
