/*
 * Data holders for quests, arena rounds and ranking rows. QuestInfo groups tasks and rewards and
 * reports whether every task is complete. Arena_Round_Detail_Info decodes an enemy party blob into
 * preview HeroInfo objects through Player_Info.instance. UserRankingInfo_Total formats a clear
 * time given in seconds for display.
 */
using UnityEngine;
using System.Collections.Generic;

public class QuestTask
{
	public Quest_Task.eType Type = Quest_Task.eType.none;
	public int Target = 0;
    public int value1 = 0;
    public int value2 = 0;
	public int Goal = 0;
	public int Progress = 0;
	public string Desc = string.Empty;
	
	public bool IsComplete
	{
		// Complete once Progress reaches Goal; a Goal of 0 counts as complete at once.
		get { return (Goal > Progress) ? false : true;	}
	}
	
	/// <summary>
	/// Progress is not reset here; ResetProgress does that for a whole quest.
	/// </summary>
	public void Clear()
	{
		Type = Quest_Task.eType.none;
		Target = 0;
        value1 = 0;
        value2 = 0;
		Goal = 0;
		Desc = string.Empty;
	}
};


public class QuestReward
{
	public Quest_Reward.eType	Type = Quest_Reward.eType.gold;
	public int Value = 0;
	
	public void Clear()
	{
		Type = Quest_Reward.eType.gold;
		Value = 0;
	}
};

public class QuestInfo
{
	public int Index = 0;
	public Record_Quest_Info.eType Type = Record_Quest_Info.eType.normal;
	public int VisibleTerms = 0;
	public int Time = -1;
	public bool Loop = false;
	public bool AlarmMessage = false;
	public bool Hidden = false;
	public string Desc = string.Empty;
	public bool IsVisible = false;
	public System.DateTime StartTime = System.DateTime.MinValue;

	/// <summary>
	/// Empty arrays rather than null, so the loops below work on a new object.
	/// </summary>
	public QuestTask[]	TaskList = new QuestTask[0];
	public QuestReward[] RewardList = new QuestReward[0];
	
	public void Clear()
	{
		Index = 0;
		Type = Record_Quest_Info.eType.normal;
		VisibleTerms = 0;
		Time = -1;
		Loop = false;
		AlarmMessage = false;
		Hidden = false;
		Desc = string.Empty;
		IsVisible = false;
	}
	
	public void ResetProgress()
	{
		for( int i = 0; i < TaskList.Length; i++ )
		{
			TaskList[ i ].Progress = 0;
		}
	}
	
	/// <summary>
	/// True only when every task is complete; with no tasks it is true.
	/// </summary>
	public bool IsEnableReward
	{
		get
		{
			bool _IsEnable = true;
			for( int i = 0; i < TaskList.Length; i++ )
			{
				if( false == TaskList[ i ].IsComplete )
				{
					_IsEnable = false;
				}
			}
			return _IsEnable;
		}
	}
};


#region Class Arena_Round_Detail_Info
public class Arena_Round_Detail_Info
{

    public byte round_no = 0;
    public long enemy_user_no = 0;
    public string enemy_nick_name = string.Empty;
    public string enemy_party_info = string.Empty;
    public sbyte is_winner = 0;  // 승리자가 누구인지...
    public int victory_money = 0;
    public List<HeroInfo> enemyPartyInfoList = new List<HeroInfo>();

    public void Clear()
    {
        round_no = 0;
        enemy_user_no = 0;
        enemy_nick_name = string.Empty;
        enemy_party_info = string.Empty;
        is_winner = 0;
        victory_money = 0;

        enemyPartyInfoList.Clear();
    }

    /// <summary>
    /// Blob format after base64 decoding: an int32 hero count, then five int32 values per hero,
    /// read little-endian by BinaryReader. Heroes are appended to enemyPartyInfoList without
    /// clearing it, so call Clear first when reusing the object.
    /// </summary>
    public void UpdatePartyList()
    {
        System.IO.MemoryStream partyInfoBuf = new System.IO.MemoryStream();
        System.IO.BinaryReader partyReader = new System.IO.BinaryReader(partyInfoBuf);

        byte[] UserHeroInfoBytes = System.Convert.FromBase64String(enemy_party_info);
        partyInfoBuf.Write(UserHeroInfoBytes, 0, UserHeroInfoBytes.Length);
        // Write leaves the stream positioned at its end, so the position is moved back to 0 before
        // reading.
        partyInfoBuf.Position = 0;

        int heroCount = partyReader.ReadInt32();


        // 영웅 정보를 읽음.
        int hero_index = 0;
        int char_no = 0;
        int Hero_exp = 0;
        int lev = 0;
        int enchant_level = 0;
        for (int i = 0; i < heroCount; i++)
        {
            hero_index = partyReader.ReadInt32();
            char_no = partyReader.ReadInt32();
            Hero_exp = partyReader.ReadInt32();
            lev = partyReader.ReadInt32();
            enchant_level = partyReader.ReadInt32();

            // The five values are passed positionally to the seven-parameter CreateHero_ByIndex
            // overload. Heroes whose table index is unknown come back null and are skipped.
            HeroInfo heroInfo = Player_Info.instance.CreateHero_ByIndex(hero_index, char_no, Hero_exp , lev , enchant_level, 0, 0);
            if (heroInfo != null)
            {
                enemyPartyInfoList.Add(heroInfo);
            }
            
        }
    }
};
#endregion 

#region class UserRankingInfo_Total
public class UserRankingInfo_Total
{
    public bool IsWave = false;
    public bool IsMonster = false;
    public bool IsPvpLeague = false;

    public int version = 0;
	public long user_no = 0;
    public int user_lv = 0;
    public int user_HeroIndex = 0;
	public string user_name = string.Empty;
    public int user_Ranking = 0;
    public int user_RankingPoint = 0;
    public int clearMapIndex = 0;
    public int clearStage = 0;
    public int clearTime = 0;
    public double user_RP = 0;

    public void Reset()
	{
        IsWave = false;
        IsMonster = false;
        version = 0;
        user_no = 0;
        user_lv = 0;
        user_HeroIndex = 0;
        user_name = string.Empty;
        user_Ranking = 0;
        user_RankingPoint = 0;
        clearMapIndex = 0;
        clearStage = 0;
        clearTime = 0;
        user_RP = 0;
    }

    /// <summary>
    /// Splits seconds into minutes and seconds with localized units: 125 shows 2 minutes 5 seconds,
    /// 45 shows seconds only, and 0 gives an empty string.
    /// </summary>
    public string clearTimeToString_Locale
	{
		get
		{
            if (clearTime == 0)
            {
                return string.Empty;
            }

            string returnstr = string.Empty;
            int Min = (int)(clearTime / 60f);
            int Sec = (int)(clearTime % 60f);

            if (Min == 0)
            {
                returnstr = Sec.ToString() + LocaleString.Find("Level.Window.LevelClearResult.Second");
            }
            else
            {
                returnstr = Min.ToString() + LocaleString.Find("Level.Window.LevelClearResult.Minute") + " " + Sec.ToString() + LocaleString.Find("Level.Window.LevelClearResult.Second");
            }
            return returnstr;
		}
	}

    /// <summary>
    /// Two-digit minutes and seconds: 125 gives "02:05" and 0 gives "00:00". Minutes above 99 print
    /// with more digits.
    /// </summary>
    public string clearTimeToString
    {
        get
        {
            if (clearTime == 0)
            {
                return "00:00";
            }

            string returnstr = string.Empty;
            int Min = (int)(clearTime / 60f);
            int Sec = (int)(clearTime % 60f);

            returnstr = string.Format("{0:D2}", Min) + ":" + string.Format("{0:D2}", Sec);
            return returnstr;
        }
    }
};
#endregion
