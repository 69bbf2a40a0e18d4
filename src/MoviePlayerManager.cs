/*
 * Picks the next scene for the current user: the intro movie once per game version, else character
 * select or the tutorial level.
 */
using UnityEngine;


public class MoviePlayerManager
{
	public static void LoadMoviePlayer()
	{
		string key = string.Format("{0}.IntroMovie", Player_Info.instance.User_no);
		string value = PlayerPrefs.GetString(key, string.Empty);
		PlayerPrefs.SetString(key, SystemValue.version);	// 이전에 기록했던 메모리 무효화
		
		// The key was overwritten just above, so the next call for the same user and version skips
		// the movie.
		if (value == SystemValue.version)
		{
			if (GameKernel.Document.GetClass<EventManager>().HasHistory("BattleTutorial") == true)
			{
				LevelFacade.LoadLevel("Character_select");
			}
			else
			{
				StartLevel_Info.Clear();
				Reward_Info.instance.RewardItemList.Clear();
				
				StartLevel_Info.recordStageInfo = WorldMapManager.instance.FindRecordStageInfo(100000);				
				LevelFacade.LoadLevel("Level");
			}

		}
		else
		{
			LevelFacade.LoadLevel("IntroMovie");
		}
	}
}
