/*
 * Fills the guild attendance reward panel from a GuildInfo. It shows the intro message and today's
 * and yesterday's attendance out of the member cap. It also shows the reward rows for the guild's
 * grade, read from the clan configuration record with id 1. Assigning GuildInfo is the only thing
 * that fills the labels. Awake registers the panel with PanelRoot and the undo stack, so back
 * navigation hides it.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;

[UIPanelPrefab("Prefabs/UI/Guild/Panel_Guild_AttendanceReward", "Anchor_Center")]
public class UIPanel_Guild_AttendanceReward : MonoBehaviour
{
	[SerializeField] private UILabel m_Label_GuildIntro;
	
	[SerializeField] private UILabel m_Label_TodayAttend;
	[SerializeField] private UILabel m_Label_YesterdayAttend;
	[SerializeField] private UILabel m_Label_RewardAttend;
	
	public List<UILabel> AttendanceCountList = new List<UILabel>();
	public List<UILabel> AttendanceRewardList = new List<UILabel>();
	
	private GuildInfo m_GuildInfo;
	public GuildInfo GuildInfo
	{
		set
		{
			m_GuildInfo = value;
			UpdateInfo();
		}
	}
	
	
	void Awake()
	{
		PanelRoot.Register<UIPanel_Guild_AttendanceReward>(this, null); UndoRoot.StackCommand(this, onExit, false);
	}
	
	void onExit()
	{
		PanelRoot.Hide(this);
	}
	
	void Start()
	{
	}
	
	void UpdateInfo()
	{
		// Leaves every label untouched when no guild is assigned.
		if(m_GuildInfo == null)
			return;
		
		//길드 소개 message
		if(string.IsNullOrEmpty(m_GuildInfo.introduction_msg))
			m_Label_GuildIntro.text = m_GuildInfo.guild_name + LocaleString.Find("Lobby.Guild.Introduction.Msg.Default");
		else
			m_Label_GuildIntro.text = m_GuildInfo.introduction_msg;
		
		m_Label_TodayAttend.text = string.Format("{0} : {1}/{2}",
			LocaleString.Find("Lobby.Guild.TodayAttend"), m_GuildInfo.GetAttend_Today(), m_GuildInfo.member_CountMax);
		
		m_Label_YesterdayAttend.text = string.Format("{0} : {1}/{2}",
			LocaleString.Find("Lobby.Guild.YesterdayAttend"),m_GuildInfo.GetAttend_Yesterday(), m_GuildInfo.member_CountMax);
		
		m_Label_RewardAttend.text = string.Format(LocaleString.Find("Lobby.Guild.AttendanceGuildReward2"),
				m_GuildInfo.Lv);
		
		Record_ClanConfiguration clan_config = GameKernel.GameDatabase.FindRecord("Table_ClanConfiguration", 1) as Record_ClanConfiguration;
		if(clan_config != null)
		{
			Clan_Grade grade_data = null;
			// Takes the first grade row whose Index equals the guild level.
			foreach(Clan_Grade row in clan_config.Grade)
			{
				if(row.Index == m_GuildInfo.Lv)
				{
					grade_data = row;
					break;
				}
			}
			
			foreach(Clan_RewardGroup row in grade_data.RewardGroup)
			{
				// Tier indexes in the table start at 1, so tier 1 fills slot 0 of both label
				// lists. Each list needs at least as many entries as the highest tier index.
				int lv_index = row.Index.Value - 1;
				
				AttendanceCountList[lv_index].text = 
					string.Format(LocaleString.Find("Lobby.Guild.AttendanceCount.value"),
						row.UserCount.Value);
				AttendanceCountList[lv_index].gameObject.SetActive(true);
				
				System.Text.StringBuilder reward_sb = new System.Text.StringBuilder();
				
				// Rewards are joined with " + ". For example, a type 1 reward of 100 followed by
				// type 5 item 1 of 20 gives the gold text, then " + ", then the stamina text.
				for(int z=0; z<row.Reward.Length; z++)
				{
					if(z>0)
						reward_sb.Append(" + ");
					
					// Type 5 is shown only for item index 1 (stamina text) and 3 (honor text), and
					// type 1 is shown as gold. Other combinations append no text of their own
					// beyond the separator.
					if(row.Reward[z].Type.Value == 5)
					{
						if(row.Reward[z].ItemIndex == 1)
						{
							reward_sb.Append(
								string.Format(LocaleString.Find("Lobby.Guild.AttendanceReward.Stemina"),
									row.Reward[z].Amount.Value));
						}
						else if(row.Reward[z].ItemIndex == 3)
						{
							reward_sb.Append(
								string.Format(LocaleString.Find("Lobby.Guild.AttendanceReward.Honor"),
									row.Reward[z].Amount.Value));
						}
					}
					else if(row.Reward[z].Type.Value == 1)
					{
						reward_sb.Append(
							string.Format(LocaleString.Find("Lobby.Guild.AttendanceReward.Gold"),
								row.Reward[z].Amount.Value));
					}
				}
				AttendanceRewardList[lv_index].text = reward_sb.ToString();
				AttendanceRewardList[lv_index].gameObject.SetActive(true);
			}
		}
	}
	
	void OnClick_Button_Close()
	{
		PanelRoot.Hide(this);
	}
}
