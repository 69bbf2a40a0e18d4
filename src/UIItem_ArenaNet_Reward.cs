/*
 * Scroll list row for one weekly arena reward tied to a win count. Setting Reward redraws the row
 * from the record and from two Player_Info counts: PvP wins and the win count already claimed. The
 * claim button appears once wins reach the record's WinCount and reads as complete once the
 * claimed count reaches it. Otherwise its enabled state depends on whether the arena panel is
 * ready and on the record at Index + 1. OnClick_Reward rechecks both counts before starting the
 * claim coroutine.
 */
using UnityEngine;
using GameKernel;

public class UIItem_ArenaNet_Reward : cUIScrollListBase
{
	[SerializeField]
	private UILabel m_Lable_WinCount;
	[SerializeField]
	private UISprite m_Sprite_Gem;
	[SerializeField]
	private UISprite m_Sprite_Honor;
	[SerializeField]
	private UISprite m_Sprite_Hero;
	[SerializeField]
	private UILabel m_Label_RewardCount;
	[SerializeField]
	private UIButton m_Button_Reward;
	[SerializeField]
	private UILabel m_Label_RewardButton;

	private Record_ArenaNetWeeklyReward m_Reward;

    public Record_ArenaNetWeeklyReward Reward
    {
		set { m_Reward = value; UpdateInfo(); }
	}

	public void UpdateInfo()
	{
		m_Lable_WinCount.text = string.Format(LocaleString.Find("Arena.Net.WinCount"), m_Reward.WinCount);
		
		m_Sprite_Gem.gameObject.SetActive(m_Reward.RewardType == Record_ArenaNetWeeklyReward.eType.Gem);
		m_Sprite_Honor.gameObject.SetActive(m_Reward.RewardType == Record_ArenaNetWeeklyReward.eType.Honor);
		m_Sprite_Hero.gameObject.SetActive(m_Reward.RewardType == Record_ArenaNetWeeklyReward.eType.Hero);

		if (m_Reward.RewardType == Record_ArenaNetWeeklyReward.eType.Hero)
		{
			m_Label_RewardCount.text = LocaleString.Find("Mail.Gacha.Hero.505");
		}
		else
		{
			m_Label_RewardCount.text = string.Format("x{0}", m_Reward.RewardCount);
		}

		if(Player_Info.instance.Pvp_win_cnt >= m_Reward.WinCount)
		{
			m_Button_Reward.gameObject.SetActive(true);

			if(Player_Info.instance.Pvp_reward_win_cnt >= m_Reward.WinCount)
			{
				m_Button_Reward.isEnabled = false;
				m_Label_RewardButton.text = LocaleString.Find("Arena.Net.Reward.Complete");
			}
			else
			{
				// While the arena panel reports ready, the claim button is disabled without
				// looking at the next record. RewardButtonActive can change it later.
				bool isBattle = PanelRoot.Get<UIPanel_BattleArenaNet>().IsReady;
				if (isBattle)
				{
					m_Button_Reward.isEnabled = false;
				}
				else
				{
					// Looks up the record at Index + 1. The button is enabled when that record
					// does not exist, or when its WinCount is at most the claimed count. For
					// example, a claimed count of 3 and a next record needing 7 gives 7 > 3, so
					// the button stays disabled.
					Record_ArenaNetWeeklyReward nextReward = GameDatabase.FindRecord("Table_Arena_Net_WeeklyReward", m_Reward.Index + 1) as Record_ArenaNetWeeklyReward;
					if(nextReward == null)
					{
						m_Button_Reward.isEnabled = true;
					}
					else
					{
						if (nextReward.WinCount > Player_Info.instance.Pvp_reward_win_cnt)
						{
							m_Button_Reward.isEnabled = false;
						}
						else
						{
							m_Button_Reward.isEnabled = true;
						}
					}
				}
								
				m_Label_RewardButton.text = LocaleString.Find("Arena.Net.Reward.Recv");
			}
		}
		else
		{
			m_Button_Reward.gameObject.SetActive(false);
		}
	}

	public void OnClick_Reward()
	{
		if (!UITouchBlocker.TryLock())
		{
			return;
		}

		// Repeats the display checks, so a button left enabled cannot start a claim that the
		// counts do not allow. The win count is passed as an int.
		if(Player_Info.instance.Pvp_win_cnt < m_Reward.WinCount)
		{
			return;
		}

		if(Player_Info.instance.Pvp_reward_win_cnt >= m_Reward.WinCount)
		{
			return;
		}

		RootScript.StartRootCoroutine(ArenaNetManager.instance.Coroutine_P_ARENA_PVP_REWARD_U((int)m_Reward.WinCount));
	}

	/// <summary>
	/// Changes only the enabled flag, and only on rows that are earned but not yet claimed, so
	/// completed rows and hidden buttons keep their state.
	/// </summary>
	public void RewardButtonActive(bool isActive)
	{
		if(Player_Info.instance.Pvp_win_cnt >= m_Reward.WinCount && Player_Info.instance.Pvp_reward_win_cnt < m_Reward.WinCount)
		{
			m_Button_Reward.isEnabled = isActive;
		}
	}
}
