/*
 * Queues incoming guild actions and, when ProcessAction drains the queue, maps each action code to
 * one or more flags in m_flags plus a separate boss-kill flag. A flag stays raised until its
 * ResetAction call reads and clears it, so several raises before a read collapse into a single
 * true. Codes with no case are dequeued and dropped.
 */
using System.Collections.Generic;

/// <summary>
/// Turns the guild actions that arrive over chat (ClanAction) into refresh flags. The lobby runs
/// ProcessAction each update; each screen takes its own flag with ResetAction and reloads only
/// what changed.
/// </summary>
public class GuildActionReceiver
{
	private static GuildActionReceiver _instance;

	public static GuildActionReceiver instance
	{
		get
		{
			// The constructor stores itself in _instance, so creating one is enough; any later new
			// GuildActionReceiver() replaces the instance returned here.
			if (_instance == null)
				new GuildActionReceiver();
			return _instance;
		}
	}

	public GuildActionReceiver()
	{
		_instance = this;
	}

	public enum E_Type
	{
		OnLobbyClanReadRefresh,
		OnLobbyClanBuffRRefresh,
		OnClanUIClanReadRefresh,
		OnClanUIClannerReadAll,
		OnClanApplicationUser,
		OnClanMissionClearReadRefresh,
		OnClanUIClanBossRRefresh,
		OnClanShopUIClanShopArrangeRefresh,
		/// <summary>
		/// Max only counts the members above and sizes m_flags, so new flags must go before it;
		/// passing Max to ResetAction indexes past the array and throws.
		/// </summary>
		Max
	}

	private Queue<ChattingManager.chat_msg.clan_action_body> m_actionQueue = new Queue<ChattingManager.chat_msg.clan_action_body>();
	private bool[] m_flags = new bool[(int)E_Type.Max];
	private bool m_bossKill = false;

	public void AddAction(ChattingManager.chat_msg.clan_action_body i_action)
	{
		if (i_action == null)
			return;
		m_actionQueue.Enqueue(i_action);
	}

	public void ProcessAction()
	{
		while (m_actionQueue.Count > 0)
		{
			var action = m_actionQueue.Dequeue();
			switch ((ChattingManager.chat_msg.clan_action_body.E_Type)action.a)
			{
				case ChattingManager.chat_msg.clan_action_body.E_Type.GdJoin:
					Set(E_Type.OnClanApplicationUser);
					// goto case chains the cases: GdJoin raises OnClanApplicationUser, then jumps
					// to GdLeave for OnClanUIClannerReadAll, then on to the two clan-read refresh
					// flags.
					goto case ChattingManager.chat_msg.clan_action_body.E_Type.GdLeave;
				case ChattingManager.chat_msg.clan_action_body.E_Type.GdLeave:
				case ChattingManager.chat_msg.clan_action_body.E_Type.GdKick:
				case ChattingManager.chat_msg.clan_action_body.E_Type.GdChgM:
				case ChattingManager.chat_msg.clan_action_body.E_Type.GdChgS:
					Set(E_Type.OnClanUIClannerReadAll);
					goto case ChattingManager.chat_msg.clan_action_body.E_Type.GdInfoU;
				case ChattingManager.chat_msg.clan_action_body.E_Type.GdLvUp:
				case ChattingManager.chat_msg.clan_action_body.E_Type.GdInfoU:
				case ChattingManager.chat_msg.clan_action_body.E_Type.GdCInfoU:
				case ChattingManager.chat_msg.clan_action_body.E_Type.GDChgN:
				case ChattingManager.chat_msg.clan_action_body.E_Type.GdAttend:
					Set(E_Type.OnLobbyClanReadRefresh);
					Set(E_Type.OnClanUIClanReadRefresh);
					break;
				case ChattingManager.chat_msg.clan_action_body.E_Type.GdBuffC:
					Set(E_Type.OnLobbyClanBuffRRefresh);
					break;
				case ChattingManager.chat_msg.clan_action_body.E_Type.GdShop:
				case ChattingManager.chat_msg.clan_action_body.E_Type.GdShopC:
					Set(E_Type.OnClanShopUIClanShopArrangeRefresh);
					break;
				case ChattingManager.chat_msg.clan_action_body.E_Type.BossKill:
					m_bossKill = true;
					Set(E_Type.OnClanMissionClearReadRefresh);
					// A kill also counts as damage, so BossKill sets m_bossKill,
					// OnClanMissionClearReadRefresh and OnClanUIClanBossRRefresh.
					goto case ChattingManager.chat_msg.clan_action_body.E_Type.BossDamage;
				case ChattingManager.chat_msg.clan_action_body.E_Type.BossDamage:
					Set(E_Type.OnClanUIClanBossRRefresh);
					break;
			}
		}
	}

	/// <summary>
	/// True once for each time the flag was raised since the last call.
	/// </summary>
	public bool ResetAction(E_Type i_type)
	{
		// Example: two GdBuffC actions in one drain set OnLobbyClanBuffRRefresh once; the first
		// call here returns true, the next false.
		bool flag = m_flags[(int)i_type];
		m_flags[(int)i_type] = false;
		return flag;
	}

	/// <summary>
	/// True once after a guild member killed the giant boss.
	/// </summary>
	public bool ResetBossKill()
	{
		bool flag = m_bossKill;
		m_bossKill = false;
		return flag;
	}

	private void Set(E_Type i_type)
	{
		m_flags[(int)i_type] = true;
	}
}
