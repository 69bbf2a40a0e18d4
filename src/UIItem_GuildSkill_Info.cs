/*
 * Shows one selected guild buff skill: its description, an icon chosen by buff type, level, clan
 * point cost and duration. Assigning SkillBuffInfo redraws the row. Delete clears IsSelected on
 * the info and hands the info to UIPanel_Guild_Skill_Info for removal.
 */
using MessagePack;
using GameRule_GuildBossRaid;
using System.Text;


public class UIItem_GuildSkill_Info : cUIScrollListBase 
{
	//길드대전때 슬롯번호 파악용.
	public int Index;

	// 설명 글자
	public UILabel Label_Desc;
	// 스킬 빌드 레벨
	public UILabel Label_Lv;
	// 유지 시간
	public UILabel Label_Time;
	// 비용
	public UILabel Label_Cost;
	// 스킬 아이콘
	public UISprite Skill_icon;

	// 스킬 정보
	private GuildSkill_Tree_BuffInfo m_SkillBuffInfo;	

	// 스킬 빌드 정보
	public GuildSkill_Tree_BuffInfo SkillBuffInfo
	{
		get
		{
			return m_SkillBuffInfo;
		}

		set
		{
			m_SkillBuffInfo = value;

			UpdateInfo();
		}
	}

	// 스킬 정보 업데이트
	public void UpdateInfo()
	{
		if(m_SkillBuffInfo == null)
		{
			return;
		}		

		Label_Desc.text = LocaleString.Find(m_SkillBuffInfo.BuffSkill.DescKey);

		// Buff types without a case here keep whatever sprite the icon already had.
		switch (m_SkillBuffInfo.BuffSkill.Type)
		{
			case Clan_Buff.eType.GoldPotion:
				Skill_icon.spriteName = "icon_buff_gold_guild" ;
				break;
			case Clan_Buff.eType.ExpPotion:
				Skill_icon.spriteName = "icon_buff_exp_guild" ;
				break;
			case Clan_Buff.eType.HonorPotion:
				Skill_icon.spriteName = "icon_buff_honor_guild" ;
				break;
			case Clan_Buff.eType.StaminaChargePotion:
				Skill_icon.spriteName = "icon_buff_s_guild" ;
				break;


		}

		Label_Lv.text = "Lv." + m_SkillBuffInfo.SkillLv;
		Label_Cost.text = string.Format(LocaleString.Find("Lobby.Guild.SelectSkill.Cost"), m_SkillBuffInfo.BuffSkill.ClanPointPrice.Value);
		// Period is cast to long and then to int before being split into days and hours.
		string time = ConvertPeriod((int)(System.Int64)m_SkillBuffInfo.BuffSkill.Period);
		Label_Time.text = string.Format(LocaleString.Find("Lobby.Guild.SelectSkill.UsingTime"), time );
		
	}

	#region Function


	/// <summary>
	/// Splits an hour count into whole days and remaining hours using GuildBossRaidRule.HoursOfDay.
	/// With H hours per day, 2H+3 gives "2" plus the day text plus "3" plus the hour text, exactly
	/// 2H drops the hour part, and 0 gives an empty string.
	/// </summary>
	private string ConvertPeriod(int i_period)
	{
		StringBuilder sb = new StringBuilder();

		int day = i_period / GameRule_GuildBossRaid.GuildBossRaidRule.HoursOfDay;
		int hour = i_period % GameRule_GuildBossRaid.GuildBossRaidRule.HoursOfDay;
		if (day > 0)
		{
            sb.Append(day.ToString());
			sb.Append(LocaleString.Find("Common.Day"));
		}

		if (hour > 0)
		{
            sb.Append(hour.ToString());
			sb.Append(LocaleString.Find("Common.Hour"));
		}

		return sb.ToString();		
	}
	#endregion

	private void OnClick_Delete()
    {
		if (!UITouchBlocker.TryLock(string.Empty))
		{
			return;
		}

		AudioManager.instance.PlayOneShot(2, "rune_release", true);

        m_SkillBuffInfo.IsSelected = false;
		PanelRoot.Get<UIPanel_Guild_Skill_Info>().RomoveSkill_Invtory(m_SkillBuffInfo);
    }
}
