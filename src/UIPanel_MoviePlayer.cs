/*
 * Plays the intro movie full screen once PanelRoot is available. When the app resumes from pause,
 * it waits for the service check object to finish. Then it loads character select or the tutorial
 * level, using the same choice as MoviePlayerManager.
 */
using System.Collections;
using UnityEngine;


public class UIPanel_MoviePlayer : MonoBehaviour
{
	private IEnumerator Start()
	{
		while (true)
		{
			if (PanelRoot.Available()) break;
			Debug.LogWarning("PanelRoot.Available not");
			yield return new WaitForEndOfFrame();
		}

		StartLevel_Info.Clear();
		Handheld.PlayFullScreenMovie("file://" + Application.persistentDataPath + LocaleString.Find("Lobby.IntroMovie.Name"), Color.black, FullScreenMovieControlMode.CancelOnInput, FullScreenMovieScalingMode.Fill);
	}

	/// <summary>
	/// Only a resume (false) starts the scene change; a pause does nothing.
	/// </summary>
	void OnApplicationPause(bool i_isPause)
	{
		if (i_isPause == false)
		{
			StartCoroutine(Coroutine_Play());
		}
	}

	public IEnumerator Coroutine_Play()
	{
		GameObject checkServiceStatusObject = GameObject.Find("CheckServiceStatusObject");
		// The object is looked up by name, and the loop yields one frame at a time until isDoing
		// turns false.
		while(checkServiceStatusObject.GetComponent<CheckServiceStatusObject>().isDoing)
		{
			yield return new WaitForEndOfFrame ();
		}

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
}
