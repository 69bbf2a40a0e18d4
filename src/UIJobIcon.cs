/*
 * Shows the sprite for a hero's job: attack, skill and support each have their own sprite, and
 * None hides the icon. Setting JobType redraws it at once, while Refresh resets the job to None.
 */
using UnityEngine;

public class UIJobIcon : MonoBehaviour
{
	public UISprite JobIcon;
	
	Hero_Formula_Info.eJob jobType;
	
	public Hero_Formula_Info.eJob JobType
	{
		set{ jobType = value; Update_TypeIcon(); }
	}

	void Update_TypeIcon()
	{
		switch(jobType)
		{
			case Hero_Formula_Info.eJob.Attack:
				JobIcon.gameObject.SetActive(true);
				JobIcon.spriteName = "character_frame_jicon_a";
				break;
			case Hero_Formula_Info.eJob.Skill :
				JobIcon.gameObject.SetActive(true);
				JobIcon.spriteName = "character_frame_jicon_m";
				break;
			case Hero_Formula_Info.eJob.Support :
				JobIcon.gameObject.SetActive(true);
				JobIcon.spriteName = "character_frame_jicon_s";
				break;
				
			case Hero_Formula_Info.eJob.None :
				JobIcon.gameObject.SetActive(false);
				break;
		}
	}
	
	public void Refresh()
	{
		jobType = Hero_Formula_Info.eJob.None;
		JobIcon.gameObject.SetActive(false);	
	}
}
