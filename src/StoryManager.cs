using System.Collections;
using System.Collections.Generic;
using GameKernel;

/// <summary>
/// Carries what the lobby shows after a stage: the stage's story when it was cleared, and the
/// notice that a hero can now transcend (reserved during the stage, shown once the lobby has run its
/// other notices).
/// </summary>
public class StoryManager
{
	private static StoryManager _instance;

	public static StoryManager instance
	{
		get
		{
			if (_instance == null)
				new StoryManager();
			return _instance;
		}
	}

	public StoryManager()
	{
		_instance = this;
	}

	public int StageIndex = 0;
	public bool StageClear = false;

	private List<HeroInfo> m_reservedTranscendList = new List<HeroInfo>();

	/// <summary>
	/// Called as a new battle starts; the caller sets StageIndex afterwards.
	/// </summary>
	public void Clear()
	{
		StageIndex = 0;
		StageClear = false;
		m_reservedTranscendList.Clear();
	}

	public IEnumerator Coroutine_RunStory()
	{
		if (false == StageClear)
			yield break;

		yield return UIPanel_Story.StartStory("Story_Level_" + StageIndex);
	}

	public void ReserveTranscendPopup(HeroInfo i_heroInfo)
	{
		if (i_heroInfo != null && !m_reservedTranscendList.Contains(i_heroInfo))
			m_reservedTranscendList.Add(i_heroInfo);
	}

	/// <summary>
	/// Shows the notice for the first reserved hero that can transcend, and forgets the rest.
	/// </summary>
	public void ShowTranscendPopup_Reserved()
	{
		foreach (HeroInfo heroInfo in m_reservedTranscendList)
		{
			if (ShowTranscendPopup(heroInfo))
				break;
		}
		m_reservedTranscendList.Clear();
	}

	/// <summary>
	/// Tells the player the hero can transcend now, by the rule of the hero info screen's Transcend
	/// button. Returns whether the notice was shown.
	/// </summary>
	public bool ShowTranscendPopup(HeroInfo i_heroInfo)
	{
		if (i_heroInfo == null)
			return false;
		if (null == GameDatabase.FindRecord("TranscendenceConfiguration", i_heroInfo.recordHeroInfo.HeroDescInfo.ExpInfoIndex))
			return false;
		if (i_heroInfo.Class < HeroInfo.Class_Max || i_heroInfo.enchant_lv.Value < HeroInfo.Enchant_LvMax || i_heroInfo.Total_LvMax > i_heroInfo.lv.Value)
			return false;
		if (0 < i_heroInfo.transcend_Step.Value && (int)ConsoleValue.Find("HeroTranscendEnableLevel") <= i_heroInfo.transcend_Step.Value)
			return false;

		PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(string.Format(LocaleString.Find("Lobby.Transcend.Enable"), i_heroInfo.Name));
		return true;
	}
}
