/*
 * Guild level-up confirmation panel. Start reads the guild's level, finds the current and next
 * Clan_Grade rows in the clan configuration table, and shows the member-limit gain, the next max
 * score, the owned points and the price stored on the current grade. Yes pays with guild points
 * when enough are held; otherwise it offers payment in gems and, when gems are also short, the gem
 * shop. The request coroutine reports the new level and closes the panel on success.
 */
using UnityEngine;
using System.Collections;

// 길드 성장
[UIPanelPrefab("Prefabs/UI/Guild/Panel_GuildLvUp", "Anchor_Center")]
public class UIPanel_GuildLvUp : MonoBehaviour 
{
	// 길드 성장 메시지
	public UILabel Label_LVmsg;
	// 길드 성장 설명
	public UILabel Label_explain;
	// 보유 포인트
	public UILabel Label_ownPoint_val;
	// 필요 포인트
	public UILabel Label_needPoint_Val;

	// 현재 정보
	private Clan_Grade currentGrade;
	// 다음 정보
	Clan_Grade nextGrade;

	/// <summary>
	/// Set while the level-up request runs, so a repeated Yes is ignored.
	/// </summary>
	bool serverWaiting = false;

	void Awake()
	{
		PanelRoot.Register<UIPanel_GuildLvUp>(this);
		UndoRoot.StackCommand(this, onExit, false);
	}

	void onExit()
	{
		PanelRoot.Hide(this);
	}

	void Start()
	{
		UpdateInfo();
	}

	void UpdateInfo()
	{
		if (GuildManager.instance.MyGuildInfo == null)
		{
			return;
		}

		int currentLv = GuildManager.instance.MyGuildInfo.Lv;
		int nextLv = currentLv + 1;

		Label_LVmsg.text = string.Format(LocaleString.Find("Lobby.Guild.GuildLvUp.msg"), nextLv);

		// Record 1 of the configuration table holds the Grade list.
		Record_ClanConfiguration clanConfRecord = GameKernel.GameDatabase.FindRecord("Table_ClanConfiguration", 1) as Record_ClanConfiguration;
		
		if (clanConfRecord != null)
		{
			// currentGrade is picked up only if it comes before the next level's grade in the
			// list, because the loop breaks on the next grade.
			foreach (Clan_Grade grade in clanConfRecord.Grade)
			{
				if ((int)grade.Index == currentLv)
				{
					currentGrade = grade;
				}
				else if ((int)grade.Index == nextLv)
				{
					nextGrade = grade;
					break;
				}
			}
		}

		if (nextGrade != null)
		{
			// For example, member limits of 30 at the current grade and 35 at the next show 5
			// extra members.
			int plusMemberCount = nextGrade.MemberLimit.Value - currentGrade.MemberLimit.Value;
			string bossDamageStr = string.Format("{0:#,0}", nextGrade.MaxScore.Value);

			Label_explain.text = string.Format(LocaleString.Find("Lobby.Guild.GuildLvUp.explain"), nextLv, plusMemberCount, bossDamageStr);

			Label_ownPoint_val.text = GuildManager.instance.MyGuildInfo.guild_Point.ToString("#,0");
			// The price to reach the next level is read from the current grade, not the next one.
			Label_needPoint_Val.text = currentGrade.GradeUpPrice.Value.ToString("#,0");
		}
	}

	void OnClick_Yes()
	{
		if (!UITouchBlocker.TryLock(string.Empty))
		{
			return;
		}

		// A missing next grade is treated as the top level, and the max-level message is shown.
		if (nextGrade == null)
		{
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.Guild.GuildLvUp.Max"), null);
			return;
		}

		if (serverWaiting)
		{
			return;
		}

		// Guild points are compared as ulong; when they are short, the gem price is offered
		// instead and no request is sent until the player accepts.
		if ((ulong)currentGrade.GradeUpPrice.Value > GuildManager.instance.MyGuildInfo.guild_Point)
		{
			string GemStr = string.Format(LocaleString.Find("Lobby.GuildPointShortageUseGem"), currentGrade.GradeUpGemPrice.Value);
			PanelRoot.Show<UIPanel_Message_YesNo_UseGem>().ShowMessage(GemStr, currentGrade.GradeUpGemPrice.Value, OnUseGem_InstedGuildPoint);
			return;
		}

		StartCoroutine(Coroutine_GuildLvUp(false));
	}

	private void OnUseGem_InstedGuildPoint()
	{
		// The gem path checks the player's gems before sending; when they are short, the gem shop
		// is offered and no request is made.
		if ((long)Player_Info.instance.Gem < currentGrade.GradeUpGemPrice.Value)
		{
			PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(LocaleString.Find("Shop.GemShortageBuyGem"), OnOpenGemShop, null, LocaleString.Find("Common.Yes"), LocaleString.Find("Common.No"));
			return;
		}

		StartCoroutine(Coroutine_GuildLvUp(true));
	}

	void OnOpenGemShop()
	{
		PanelRoot.Show<UIPanel_GemShop>();
	}

	IEnumerator Coroutine_GuildLvUp(bool i_useGem)
	{
		serverWaiting = true;

        // The server receives 1 for payment in gems and 0 for payment in guild points.
        int gem = 0;
		if(i_useGem)
		{
			gem = 1;
		}

		yield return StartCoroutine(GuildManager.instance.Coroutine_GuildLvUp(gem));

		if (GuildManager.instance.ServerReadOK)
		{
			// On success the level shown comes from nextGrade and the panel closes; on failure the
			// panel stays open.
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(string.Format(LocaleString.Find("Lobby.Guild.GuildLvUp.OK"), nextGrade.Index.Value));
			PanelRoot.Hide(this);
		}

		serverWaiting = false;
	}

	void OnClick_No()
	{
		if (!UITouchBlocker.TryLock(string.Empty))
		{
			return;
		}

		PanelRoot.Hide(this);
	}
}
