/*
 * Shows one tier of a ranking reward table: the rank, its localized description, the gem count and
 * an optional medal. The properties only store values; UpdateInfo must be called afterwards to
 * draw them.
 */
using UnityEngine;

public class UIItem_TotalRanking_Reward : cUIScrollListBase {
	
	public UILabel label_Rank;
	public UILabel label_RankDesc;
	public UILabel label_Gem;
	
	public UILabel label_MedalRank;
	public UISprite sprite_medal;	
	public GameObject medal;
	
	int rank = 0;
	int rewardCount = 0;
	string rankDescKey = string.Empty;
	
	int medalRank = 0;
	/// <summary>
	/// The string "no" marks a tier without a medal.
	/// </summary>
	string medalName = "no";
	
	#region properties
	public int Rank
	{
		get{ return rank; }
		set{ rank = value; }
	}
	
	public int RewardCount
	{
		get { return rewardCount; }
		set{ rewardCount = value;}
	}
	
	public string RankDescKey
	{
		get { return rankDescKey; }
		set { rankDescKey = value; }
	}
	
	public int MedalRank
	{
		get { return medalRank; }
		set { medalRank = value; }
	}
	
	public string MedalName
	{
		get { return medalName; }
		set { medalName = value; }
	}
	#endregion properties
	
	//-----------------------------------------------------
	public void UpdateInfo()
	{
		label_Gem.text = "x" + rewardCount;
		label_Rank.text = "" + rank;
		label_RankDesc.text = LocaleString.Find(rankDescKey);
		
		// A medal rank of 0 means none, so its label is blanked instead of showing "0".
		if(medalRank == 0)
		{
			label_MedalRank.text = string.Empty;
		}
		else
		{
			label_MedalRank.text = "" + medalRank;
		}
		
		// Any name other than "no" is used directly as the medal sprite name.
		if(!medalName.Equals("no"))
		{
			medal.SetActive(true);	
			sprite_medal.spriteName = medalName;
		}
		else
		{
			medal.SetActive(false);	
		}
	}
	

}
