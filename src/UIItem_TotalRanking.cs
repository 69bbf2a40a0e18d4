/*
 * Displays one entry of a ranking list (wave, monster, PvP league or arena) and lets the player
 * visit that user. Assigning UserRankingInfo stores the entry and immediately redraws the row
 * through UpdateUserRankingInfo, which first clears the rank badges so a reused row does not keep
 * the previous entry's medal. OnClick_Visit records on UIEventReceiver_SelectCharState which
 * ranking screen and tab (friends or all) to return to, then asks VisitFriendManager to visit the
 * user by user_no.
 */
using UnityEngine;

using GameKernel;

public class UIItem_TotalRanking : cUIScrollListBase
{
	public UITextureFromAssetBundle Sprite_HeroItem;	
	
	public UILabel	Label_LV;
	public UILabel	Label_Nic;
	public UILabel  Label_Rank;
	public UILabel	Label_RankPoint_value;
	
	public GameObject wave = null;
	public UILabel Label_ClearTime_Value;
	
	public GameObject leagueRank = null;
	public UISprite Sprite_LeagueRank4;
	public UILabel Label_LeagueRank4;
	
	public  GameObject Sprite_Rank1;
	public  GameObject Sprite_Rank2;
	public  GameObject Sprite_Rank3;
	
	UserRankingInfo_Total m_UserRankingInfo = null;
	
	public UserRankingInfo_Total UserRankingInfo
	{
		get{ return m_UserRankingInfo; }
		set
		{
			m_UserRankingInfo = value;
			
			UpdateUserRankingInfo();
		}
	}
	
	void Start()
	{
	}
	
	
	void Update()
	{
	}
	
	void OnEnable()
	{
		
	}

	
	public void UpdateUserRankingInfo()
	{
		// The three badges and the rank text are reset before the null check, so a null entry
		// leaves the row without rank marks.
		Sprite_Rank1.SetActive(false);
		Sprite_Rank2.SetActive(false);
		Sprite_Rank3.SetActive(false);
		Label_Rank.text = string.Empty;

		if(m_UserRankingInfo == null )
			return;

		if(m_UserRankingInfo.IsWave)
		{
			// Wave entries show the cleared stage and time, e.g. stage 12 gives the Wave.Stage
			// text, " 12 ( ", the formatted clear time and " )".
			Label_ClearTime_Value.text = LocaleString.Find("Wave.Stage") + " " + m_UserRankingInfo.clearStage + " ( " + m_UserRankingInfo.clearTimeToString + " )";
			wave.SetActive(true);
		}
		else if(m_UserRankingInfo.IsMonster)
		{
			wave.SetActive(false);
		}
		else
		{
			wave.SetActive(false);
		}
		
		// leagueRank is optional; rows without it skip the league badge entirely.
		if(leagueRank != null)
		{
			if(m_UserRankingInfo.IsPvpLeague)
			{
				leagueRank.SetActive(true);
				
				// The league tier is found from the user's ranking points; when no tier matches,
				// the badge is hidden even for a league entry.
				Record_ArenaNetLeagueRankInfo recordLeagueRankInfo = Record_ArenaNetLeagueRankInfo.FindRankInfo(m_UserRankingInfo.user_RankingPoint);
				if(recordLeagueRankInfo == null)
				{
					leagueRank.SetActive(false);
				}
				else
				{
					Sprite_LeagueRank4.spriteName = recordLeagueRankInfo.SpriteName;
					Label_LeagueRank4.text = recordLeagueRankInfo.SubRank;	
				}
			}
			else
			{
				leagueRank.SetActive(false);
			}
		}
		
		
		// The portrait uses the user's hero index; an unknown hero falls back to sprite "000".
		Record_Hero_Info recordHeroInfo = GameKernel.GameKernel.GameDatabase.FindRecord("Table_Hero_Info", m_UserRankingInfo.user_HeroIndex) as Record_Hero_Info;
		
		if (recordHeroInfo == null) 
		{
			Sprite_HeroItem.spriteName = "000";
		}
		else
		{
			Sprite_HeroItem.spriteName = recordHeroInfo.HeroDescInfo.SpriteName;	
		}

		Label_LV.text = "Lv." +m_UserRankingInfo.user_lv;
		Label_Nic.text = m_UserRankingInfo.user_name;
		Label_RankPoint_value.text = m_UserRankingInfo.user_RankingPoint + LocaleString.Find("Arena.point");
		
		// Ranks 1 to 3 show a medal sprite instead of text; any other rank, e.g. 15, shows "15"
		// followed by the localized Arena.rank suffix.
		if(m_UserRankingInfo.user_Ranking == 1)
		{
			Sprite_Rank1.SetActive(true);
		}
		else if(m_UserRankingInfo.user_Ranking == 2)
		{
			Sprite_Rank2.SetActive(true);
		}
		else if(m_UserRankingInfo.user_Ranking == 3)
		{
			Sprite_Rank3.SetActive(true);
		}
		else
		{
			Label_Rank.text = m_UserRankingInfo.user_Ranking + LocaleString.Find("Arena.rank");
		}
	}
	
	/// <summary>
	/// Proceeds only when UITouchBlocker.TryLock succeeds; the type checks follow the same wave,
	/// monster, league, arena order as the display.
	/// </summary>
	void OnClick_Visit()
	{
		if( !UITouchBlocker.TryLock(string.Empty) )
			return;

		if(m_UserRankingInfo.IsWave)
		{
			// The back state is set only when the matching ranking panel is found; its friend
			// radio button decides between the friends state and the global state.
			if(PanelRoot.Contains<UIPanel_WaveRanking>())
			{
				if( PanelRoot.Get<UIPanel_WaveRanking>().Radio_FriendRankingList.isChecked )
					RootScript.Get<UIEventReceiver_SelectCharState>().CurrentBackState = UIEventReceiver_SelectCharState.eBackState.eState_Wave_Firends;
				else
					RootScript.Get<UIEventReceiver_SelectCharState>().CurrentBackState = UIEventReceiver_SelectCharState.eBackState.eState_Wave;
			}
		}
		else if(m_UserRankingInfo.IsMonster)
		{
			if(!!PanelRoot.Get<UIPanel_MonsterRanking>())
			{
				if(PanelRoot.Get<UIPanel_MonsterRanking>().Radio_FriendRankingList.isChecked)
					RootScript.Get<UIEventReceiver_SelectCharState>().CurrentBackState = UIEventReceiver_SelectCharState.eBackState.eState_MonsterFriend;
				else
					RootScript.Get<UIEventReceiver_SelectCharState>().CurrentBackState = UIEventReceiver_SelectCharState.eBackState.eState_Monster;
			}
		}
		else if(m_UserRankingInfo.IsPvpLeague )
		{
			if( !!PanelRoot.Get<UIPanel_BattleArenaNetReward>() )
			{
				if( PanelRoot.Get<UIPanel_BattleArenaNetReward>().Radio_LeagueFriendRanking.isChecked)
					RootScript.Get<UIEventReceiver_SelectCharState>().CurrentBackState = UIEventReceiver_SelectCharState.eBackState.eState_ArenaNetLeagueFriend;
				else
					RootScript.Get<UIEventReceiver_SelectCharState>().CurrentBackState = UIEventReceiver_SelectCharState.eBackState.eState_ArenaNetLeague;
			}
		}
		else
		{
			if(PanelRoot.Contains<UIPanel_BattleRanking>())
			{
				if( PanelRoot.Get<UIPanel_BattleRanking>().Radio_FriendRankingList.isChecked )
					RootScript.Get<UIEventReceiver_SelectCharState>().CurrentBackState = UIEventReceiver_SelectCharState.eBackState.eState_Arena_Firends;
				else
					RootScript.Get<UIEventReceiver_SelectCharState>().CurrentBackState = UIEventReceiver_SelectCharState.eBackState.eState_Arena;
			}
		}
		
		// Runs for every entry type, even when no ranking panel was found and the back state was
		// left unchanged.
		VisitFriendManager.instance.OnVisit(m_UserRankingInfo.user_no);
	}
}
