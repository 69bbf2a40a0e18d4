/*
 * Drives the arena lobby panel: it shows the player's arena record, current party and victory
 * message, and starts an arena battle. Each time the panel begins to show, it fills the record
 * labels from Player_Info and RankingManager. Update refreshes the arena entry count and recharge
 * timer every frame. Starting a battle either spends an arena coin or, when none are left, asks to
 * pay 5 gems. It then runs the round-creation and opponent-list requests in order before opening
 * the ready panel. The start flag blocks a second start while that sequence is running and is
 * cleared on each failure or exit.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using webservice;

[UIPanelPrefab("Prefabs/UI/Arena/Panel_BattleArena", "Anchor_Center")]
public class UIPanel_BattleArena : MonoBehaviour
{
	/// <summary>
	/// Placeholders shown in place of party slots 1 and 2 when they hold no hero; slot 0 has no
	/// placeholder.
	/// </summary>
	public GameObject		PartySlotEmpty1 ;
	public GameObject		PartySlotEmpty2 ;
    public UILabel          Label_SuccessiveWin;
    public UILabel          Label_MaxSuccessiveWin_Value;
    public UILabel          Label_MyRank_Value;
    public UILabel          Label_RankPoint_Value;
    public UILabel          Label_Strikerate_Value;
    public UILabel          Label_WinCount_Value;
    public UILabel          Label_DefeatCount_Value;
    public UILabel          Label_JoinCount_Value;
    public UILabel          Label_JoinRecharge_Value;

    public UIInput          input_WinMessage;

	/// <summary>
	/// Icons are indexed by party slot, so list position p must match the ePartySlot value p.
	/// </summary>
	public List<UIHero_Icon> m_PartySlotInfoList = new List<UIHero_Icon>();

    /// <summary>
    /// True from a battle start until the setup sequence fails or the player leaves.
    /// </summary>
    bool                    start;

    void Awake()
    {
        PanelRoot.Register<UIPanel_BattleArena>(this);
        // Pushes BattleExit as the undo action for this panel.
        UndoRoot.StackCommand(this, BattleExit);

        // Hooked to the show event so the record is refreshed on every opening, not only once.
        GetComponent<ShowHidePanel>().onShowBegin = startUpdateBattleArenaInfo;

        start = false;
    }

    void startUpdateBattleArenaInfo()
    {
        StartCoroutine(Coroutine_UpdateBattleArenaInfo());
    }

    void BattleExit()
    {
        start = false;

        RootScript.Get<UIEventReceiver_SelectCharState>().OnCloseArena();

        PanelRoot.Show<UIPanel_CompetitionMode_Popup>();
    }

	void Start()
	{
	}

    void Update()
    {
        // The coin count and recharge text change over time, so they are rebuilt every frame.
        PlayCoin c = Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.Arena);

        Label_JoinCount_Value.text = c.Current + "/" + c.Max + LocaleString.Find("Common.Number");

        Label_JoinRecharge_Value.text = c.SecondsToChargeText;
    }

    void UpdateBattleArenaInfo()
    {
        // 연승 표시
        if (0 < Player_Info.instance.Arena_win_cnt_acc)
        {
            // One win uses its own string; for example, 3 wins formats "Arena.SuccessiveWin" with
            // 3.
            if (1 == Player_Info.instance.Arena_win_cnt_acc)
            {
                Label_SuccessiveWin.text = LocaleString.Find("Arena.SuccessiveWin_1");
            }
            else
            {
                string success = string.Format(LocaleString.Find("Arena.SuccessiveWin"),
                    Player_Info.instance.Arena_win_cnt_acc);
                Label_SuccessiveWin.text = success;
            }
        }
        else
        {
            Label_SuccessiveWin.text = string.Empty;
        }

        // 최대 연승
        Label_MaxSuccessiveWin_Value.text = Player_Info.instance.Arena_win_cnt_accmax.ToString() +
            LocaleString.Find("Arena.Win");
        // 내순위
        if (0 < RankingManager.instance.MyRankPercent)
        {
            // Two decimals, for example 12.345 becomes "12.35"; a percent of zero or below shows
            // the rank alone.
            string percent = string.Format("{0:F2}", RankingManager.instance.MyRankPercent);

            Label_MyRank_Value.text = RankingManager.instance.MyRank.ToString() +
                LocaleString.Find("Arena.rank") + "(" + percent + "%)";
        }
        else
        {
            Label_MyRank_Value.text = RankingManager.instance.MyRank.ToString() +
                LocaleString.Find("Arena.rank");
        }

        // 랭킹 포인트
        Label_RankPoint_Value.text = Player_Info.instance.Arena_rank_point.ToString() +
            LocaleString.Find("Arena.point");
        // 승률
        float total = Player_Info.instance.Arena_win_count + Player_Info.instance.Arena_defeat_count;
        // With no matches played, the rate is set directly to avoid dividing by zero.
        if (0 == total)
        {
            Label_Strikerate_Value.text = "0%";
        }
        else
        {
            // Division is done in float because total is float; for example, 3 wins and 1 defeat
            // gives 3 / 4 * 100 = 75 and "75.00%".
            float winRate = (int)Player_Info.instance.Arena_win_count / total * 100;
            Label_Strikerate_Value.text = winRate.ToString("0.00") + "%";
        }
        // 승리수
        Label_WinCount_Value.text = Player_Info.instance.Arena_win_count.ToString() +
            LocaleString.Find("Arena.Win");
        // 패배수
        Label_DefeatCount_Value.text = Player_Info.instance.Arena_defeat_count.ToString() +
            LocaleString.Find("Arena.Lose");

        // 승리 멘트
        if (string.IsNullOrEmpty(Player_Info.instance.Arena_win_message))
        {
            input_WinMessage.text = LocaleString.Find("Arena.DefaultWinMessage");
        }
        else
        {
            input_WinMessage.text = Player_Info.instance.Arena_win_message;
        }

        // 파티슬롯 표시
        for (int p = 0; p < m_PartySlotInfoList.Count; p++ )
        {
			// A null result from FindParty means that slot of the current party group is empty.
			if (Player_Info.instance.FindParty(Player_Info.instance.CurrentPartyGroup, (Player_Info.ePartySlot)p) != null)
			{
				m_PartySlotInfoList[p].heroInfo = Player_Info.instance.FindParty(Player_Info.instance.CurrentPartyGroup, (Player_Info.ePartySlot)p);
				m_PartySlotInfoList[p].gameObject.SetActive(true);
				// Only slots 1 and 2 have placeholders to toggle.
				if (p == 1)
					PartySlotEmpty1.SetActive (false);
				if (p == 2)
					PartySlotEmpty2.SetActive (false);
			}
			else
			{
				// An empty slot hides its icon; a filled slot shows it again.
				m_PartySlotInfoList[p].gameObject.SetActive(false);
				if (p == 1)
					PartySlotEmpty1.SetActive (true);
				if (p == 2)
					PartySlotEmpty2.SetActive (true);
			}
        }

    }

    IEnumerator Coroutine_UpdateBattleArenaInfo()
    {
        // Runs the refresh at once and ends; nothing is waited on.
        UpdateBattleArenaInfo();
        yield break;
    }

    void OnClick_ModifyButton()
    {
        // Gives the input field focus so the message can be edited.
        input_WinMessage.selected = true;
    }

    /// <summary>
    /// Handles submitted message text: empty text is ignored, text over 26 characters is refused
    /// with a notice, and text equal to the stored message skips the server update.
    /// </summary>
    void OnSubmit(string i_inputString)
    {
        if (string.IsNullOrEmpty(i_inputString))
            return;

        // 길이 제한
        if (i_inputString.Length > 26)
        {
            PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(
                LocaleString.Find("Arena.WinMessageMax"),
                null);

            return;
        }

        if (i_inputString.Equals(Player_Info.instance.Arena_win_message))
        {
            return;
        }

        // 비속어 검사
        string filtered = SlangFilter.instance.ReplaceFiltered(i_inputString, '*');
        input_WinMessage.text = filtered;
        Player_Info.instance.Arena_win_message = filtered;

        StartCoroutine(Coroutine_UpdateWinMessage(Player_Info.instance.Arena_win_message));
    }

    IEnumerator Coroutine_UpdateWinMessage(string i_victoryMessage)
    {
        // 서버 승리 멘트 갱신
        WebServiceFacade<Arena> webFacade = new WebServiceFacade<Arena>();
        // The service header is set before the encrypted call is built.
        webFacade.Service.EShdValue = CryptoFacade._header;

        // Sends the user number and the new message through the encrypted raw call; the coroutine
        // is awaited below.
        var arEncrypt = CryptoFacade.EncryptCallServiceEx<o_arena_victory_message_u, i_arena_victory_message_u, Arena>(webFacade
            , new CryptoFacade.serviceMethod<o_arena_victory_message_u, i_arena_victory_message_u>(webFacade.Service.P_ARENA_VICTORY_MESSAGE_U)
            , new CryptoFacade.encryptServiceMethod(webFacade.Service.BeginSP_CALL_RAW)
            , new CryptoFacade.encryptServiceMethodEnd(webFacade.Service.EndSP_CALL_RAW)
            , new i_arena_victory_message_u()
            {
                i_user_no = Player_Info.instance.User_no,
                i_victory_message = i_victoryMessage
            });

        yield return arEncrypt.coroutine;

        o_arena_victory_message_u output = arEncrypt.Value;

        // A nonzero o_result is an error and is handed to the shared web service error handler.
        if (output.o_result != 0)
        {
            yield return RootScript.HandleLogicErrorWebService(output);

            yield return output.o_result;
        }
    }

	void OnClick_TeamSetting()
	{
		// Returns without action when the touch lock cannot be taken.
		if (!UITouchBlocker.TryLock(string.Empty))
		{
			return;
		}

        // The arena flag is set before the arena closes and team setting opens.
        RootScript.Get<UIEventReceiver_SelectCharState>().IsArenaOpen = true;

        RootScript.Get<UIEventReceiver_SelectCharState>().OnCloseArena();
        RootScript.Get<UIEventReceiver_SelectCharState>().OnOpenTeamSetting();
	}
    
    void OnClick_BattleStart()
    {
        if (!UITouchBlocker.TryLock(string.Empty))
        {
            return;
        }

        // Ignores the click while a previous start is still being set up.
        if (start)
        {
            return;
        }

        // 스태미나가 비었음
        if (Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.Arena).isEmpty)
        {
            string tempString = string.Format(LocaleString.Find("Shop.ModeStaminaShortageUseGem"), 5);
            PanelRoot.Show<UIPanel_Message_YesNo_UseGem>().ShowMessage(tempString, 5,
                OnUseGem_InstedStamina_Arena, null, string.Empty, string.Empty);
            return;
        }

        start = true;

        StartCoroutine(Coroutine_BattleReady(false));
    }

    void OnUseGem_InstedStamina_Arena()
    {
        // Under 5 gems, offers the gem shop instead of starting.
        if (Player_Info.instance.Gem < 5)
        {
            PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(
                LocaleString.Find("Shop.GemShortageBuyGem"),
                OnOpenGemShop, null, LocaleString.Find("Common.Yes"), LocaleString.Find("Common.No"));
            return;
        }

        start = true;

        // true tells the round request to use gems in place of a coin.
        StartCoroutine(Coroutine_BattleReady(true));
    }

    void OnOpenGemShop()
    {
        PanelRoot.Show<UIPanel_GemShop>();
    }

    /// <summary>
    /// Same exit steps as BattleExit, but only once the touch lock is taken.
    /// </summary>
    void OnClick_BattleExit()
    {
        if (!UITouchBlocker.TryLock(string.Empty))
        {
            return;
        }

        start = false;

        RootScript.Get<UIEventReceiver_SelectCharState>().OnCloseArena();

        PanelRoot.Show<UIPanel_CompetitionMode_Popup>();
    }

    /// <summary>
    /// Clears the previous stage and reward data, creates the round, then reads the opponent list;
    /// any failure clears start and stops before the ready panel is shown.
    /// </summary>
    IEnumerator Coroutine_BattleReady(bool i_useGem)
    {
        // 시작 레벨의 기본 정보들을 초기화
        StartLevel_Info.Clear();
        // Rewards from an earlier battle must not carry into this one.
        Reward_Info.instance.RewardItemList.Clear();

        // 라운드 시작
        var readROUND_C = CoroutineExention.MonoBehaviorExt.StartCoroutine<int>(this, ArenaManager.instance.Coroutine_P_ARENA_ROUND_C(i_useGem));
        yield return readROUND_C.coroutine;

        int readROUND_CResult = readROUND_C.Value;

        if (0 != readROUND_CResult)
        {
            start = false;
            yield break;
        }

        // A successful request that leaves Arena_no at 0 is also treated as a failed start.
        if (ArenaManager.instance.Arena_no == 0)
        {
            start = false;
            
            yield break;
        }

        // 배틀유저 리스트 읽음
        var readBattleUser = CoroutineExention.MonoBehaviorExt.StartCoroutine<int>(this, ArenaManager.instance.Coroutine_P_ARENA_BATTLE_USER_R(2));
        yield return readBattleUser.coroutine;

        int readBattleUserResult = readBattleUser.Value;

        if (0 != readBattleUserResult)
        {
            start = false;
            yield break;
        }

        // 스테이지에 입장하기 전에 유저 리스트를 선택하는 팝업을 보여준다
        PanelRoot.Show<UIPanel_BattleArenaReady>();

        RootScript.Get<UIEventReceiver_SelectCharState>().OnCloseArena();
    }
}
