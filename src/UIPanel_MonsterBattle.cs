/*
 * Runs the monster battle lobby. Each time the panel starts showing, it fills in the win/loss
 * record, rank, rank points, win message and party slots from Player_Info and RankingManager.
 * Every frame it refreshes the Monster play-coin count and the recharge text. Starting a battle
 * checks the party, then the coins, and offers a 5-gem substitute when the coins run out. It then
 * runs Coroutine_BattleReady, which makes two ArenaManager calls in order before opening the ready
 * panel. An edited win message is length-checked, slang-filtered, stored in Player_Info and sent
 * to the Arena web service.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using System.Text;
using webservice;

[UIPanelPrefab("Prefabs/UI/MonsterBattle/Panel_MonsterBattle", "Anchor_Center")]
public class UIPanel_MonsterBattle : MonoBehaviour
{
    public UILabel Label_MonsterRank_Value;
    public UILabel Label_MonsterRankPoint_Value;
    public UILabel Label_Strikerate_Value;
    public UILabel Label_WinCount_Value;
    public UILabel Label_DefeatCount_Value;
    public UILabel Label_JoinCount_Value;
    public UILabel Label_JoinRecharge_Value;
    public UIInput input_WinMessage;

    /// <summary>
    /// Set to true when a battle start begins, so repeated clicks are ignored. It is cleared on
    /// every failed exit of Coroutine_BattleReady and on close, but it stays true after a
    /// successful start.
    /// </summary>
    private bool start;

    // 팀 슬롯.
    public List<UIHero_Icon> m_MonsterPartySlotInfoList = new List<UIHero_Icon>();
    /// <summary>
    /// Indexed in step with m_MonsterPartySlotInfoList, so it needs at least as many entries.
    /// </summary>
    public List<GameObject> m_MonsterPartySlotEmptyList = new List<GameObject>();
    
    // Handles create.
    // ------------------------------------------------------------
    void Awake()
    {
        PanelRoot.Register<UIPanel_MonsterBattle>(this);
        // The undo/back action runs the same close path as OnCallback_Close.
        UndoRoot.StackCommand(this, new UndoRoot.UndoCommand(this.OnCallback_Close), false);

        // Hooking show-begin refreshes the info every time the panel opens, not only when it is
        // created.
        this.GetComponent<ShowHidePanel>().onShowBegin = this.OnCallback_ShowBegin;

        start = false;
    }

    void Update()
    {
        // Example: Current 3 and Max 5 give "3/5" followed by the Common.Number text.
        PlayCoin playCoin = Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.Monster);
        Label_JoinCount_Value.text = new StringBuilder().Append(playCoin.Current)
            .Append("/").Append(playCoin.Max).Append(LocaleString.Find("Common.Number")).ToString();

        Label_JoinRecharge_Value.text = playCoin.SecondsToChargeText;
    }

	#region UI Event.

	void OnCallback_Close()
    {
		RootScript.Get<UIEventReceiver_SelectCharState>().OnCloseMonsterBattle();
        PanelRoot.Show<UIPanel_CompetitionMode_Popup>();
    }

    void OnCallback_ShowBegin()
    {
        StartCoroutine(Coroutine_UpdateMonsterBattleInfo());
    }


    void UpdateMonsterBattleInfo()
    {
        // Wins plus defeats. A total of zero shows "0%", which avoids dividing by zero.
        int nTotalCount = (int)Player_Info.instance.Monster_win_count + (int)Player_Info.instance.Monster_defeat_count;
        if (nTotalCount == 0)
        {
            Label_Strikerate_Value.text = 0 + "%";
        }
        else
        {
            // Example: 3 wins and 1 defeat give 3/4*100, shown as "75.00%".
            float fPercent = ((float)Player_Info.instance.Monster_win_count / (float)nTotalCount) * 100;

            Label_Strikerate_Value.text = fPercent.ToString("0.00") + "%";
        }

        // The percentage in brackets is added only when it is positive, formatted to two decimals,
        // so 12.5 shows as "(12.50%)".
        if( RankingManager.instance.MonsterRankPercent > 0)
        {
            string strPercent = string.Format("{0:F2}", RankingManager.instance.MonsterRankPercent);
            Label_MonsterRank_Value.text = RankingManager.instance.MonsterRank.ToString() + LocaleString.Find("Monster.rank") + "(" + strPercent + "%)";

        }
        else
        {
            Label_MonsterRank_Value.text = RankingManager.instance.MonsterRank.ToString() + LocaleString.Find("Monster.rank");
        }
        
        Label_MonsterRankPoint_Value.text = Player_Info.instance.Monster_rank_point.ToString() + LocaleString.Find("Monster.point");
        Label_WinCount_Value.text = Player_Info.instance.Monster_win_count.ToString() + LocaleString.Find("Monster.Win");
        Label_DefeatCount_Value.text = Player_Info.instance.Monster_defeat_count.ToString() + LocaleString.Find("Monster.Lose");

        // An empty stored message shows the localized default instead.
        if(String.IsNullOrEmpty(Player_Info.instance.Arena_win_message))
        {
            input_WinMessage.text = LocaleString.Find("Monster.DefaultWinMessage");
        }
        else
        {
            input_WinMessage.text = Player_Info.instance.Arena_win_message;
        }



        // Team Info
        for (int nIndex = 0; nIndex < m_MonsterPartySlotInfoList.Count; ++nIndex)
        {
            // The loop index is cast to a party slot. A filled slot shows its hero icon and hides
            // the empty marker, and an empty slot does the reverse.
            if (Player_Info.instance.FindParty(Player_Info.ePartyGroup.eGroup_Monster, (Player_Info.ePartySlot)nIndex) != null)
            {
                m_MonsterPartySlotInfoList[nIndex].gameObject.SetActive(true);
                m_MonsterPartySlotEmptyList[nIndex].SetActive(false);

                m_MonsterPartySlotInfoList[nIndex].heroInfo = Player_Info.instance.FindParty(Player_Info.ePartyGroup.eGroup_Monster, (Player_Info.ePartySlot)nIndex);
            }
            else
            {
                m_MonsterPartySlotInfoList[nIndex].gameObject.SetActive(false);
                m_MonsterPartySlotEmptyList[nIndex].gameObject.SetActive(true);
            }

        }
    }

    void OnClick_ModifyButton()
    {
        // Gives the win-message input focus so the player can edit it.
        input_WinMessage.selected = true;
    }

    void OnSubmit(string i_inputString)
    {
        // Empty input is ignored, and the shown text is left as it is.
        if (string.IsNullOrEmpty(i_inputString))
        {
            return;
        }
        else
        {
            // More than 26 characters is rejected with a confirm popup. Exactly 26 is accepted.
            if (i_inputString.Length > 26)
            {
                UIPanel_Message_Confirm msg = PanelRoot.Show<UIPanel_Message_Confirm>();
                msg.ShowMessage(LocaleString.Find("Arena.WinMessageMax"), null);
                return;
            }


            // The raw input is compared with the stored message, and an identical message is not
            // sent again.
            if (string.Equals(Player_Info.instance.Arena_win_message, i_inputString))
            {
                return;
            }

            // 비속어 필터.
            string strResultMessgae = SlangFilter.instance.ReplaceFiltered(i_inputString, '*');

            // The filtered text updates both the field and Player_Info before the server call, and
            // it is not rolled back if the call fails.
            input_WinMessage.text = strResultMessgae;
            Player_Info.instance.Arena_win_message = strResultMessgae;

            // 승리 메시지 변경.
            StartCoroutine(Coroutine_UpdateWinMessage(Player_Info.instance.Arena_win_message));
        }
    }

#endregion

    IEnumerator Coroutine_UpdateWinMessage(string i_victoryMessage)
    {
        WebServiceFacade<Arena> webFacade = new WebServiceFacade<Arena>();
        webFacade.Service.EShdValue = CryptoFacade._header;

        CryptoFacade.serviceMethod<o_arena_victory_message_u, i_arena_victory_message_u> d = webFacade.Service.P_ARENA_VICTORY_MESSAGE_U;
        CryptoFacade.encryptServiceMethod e = webFacade.Service.BeginSP_CALL_RAW;
        CryptoFacade.encryptServiceMethodEnd g = webFacade.Service.EndSP_CALL_RAW;

        i_arena_victory_message_u input = new i_arena_victory_message_u();

        input.i_user_no = Player_Info.instance.User_no;
        input.i_victory_message = i_victoryMessage;

        // Sends the user number and message through the encrypted Arena call and waits for it to
        // finish.
        var arEncrypt = CryptoFacade.EncryptCallServiceEx<o_arena_victory_message_u, i_arena_victory_message_u, Arena>(webFacade, d, e, g, input);
        yield return arEncrypt.coroutine;

        o_arena_victory_message_u output = arEncrypt.Value;

        // A non-zero result is passed to the shared web-service error handler.
        if (output.o_result != 0)
        {
            yield return RootScript.HandleLogicErrorWebService(output);
            yield return output.o_result;
            yield break;
        }
    }

    void OnButtonClick_TeamSetting()
    {
        // Clicks are dropped unless UITouchBlocker grants the lock.
        if (UITouchBlocker.TryLock() == false)
        {
            return;
        }
        this.OpenTeamSetting();
    }

    void OpenTeamSetting()
    {
		// The flag is set before this panel is closed and team setting is opened.
		RootScript.Get<UIEventReceiver_SelectCharState>().IsMonsterOpen = true;
		RootScript.Get<UIEventReceiver_SelectCharState>().OnCloseMonsterBattle();
		RootScript.Get<UIEventReceiver_SelectCharState>().OnOpenTeamSetting();
    }

    void OnButtonClick_BattleStart()
    {
        if (UITouchBlocker.TryLock() == false)
        {
            return;
        }

        if (start)
        {
            return;
        }

        // An invalid party gets a confirm popup whose callback opens team setting.
        if (Player_Info.instance.IsValidMonsterParty == false)
        {
            UIPanel_Message_Confirm msg = PanelRoot.Show<UIPanel_Message_Confirm>();
			msg.ShowLocaleString("Lobby.Monster.DoesNotStart", OpenTeamSetting);
            return;
        }

        PlayCoin playCoin = Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.Monster);
        if (playCoin.isEmpty)
        {
            // The cost of 5 gems fills both the formatted text and the dialog's price label.
            // Accepting the dialog calls OnUseGem_InstedStamina_MonsterArena.
            string message = string.Format(LocaleString.Find("Shop.ModeStaminaShortageUseGem"), 5);
            PanelRoot.Show<UIPanel_Message_YesNo_UseGem>().ShowMessage(message, 5, this.OnUseGem_InstedStamina_MonsterArena, null, string.Empty, string.Empty);
            return;
        }

        start = true;
        StartCoroutine(this.Coroutine_BattleReady(false));
    }

    void OnButtonClick_Close()
    {
        if (UITouchBlocker.TryLock() == false)
        {
            return;
        }

        // 잠김 해제.
        start = false;
        

		RootScript.Get<UIEventReceiver_SelectCharState>().OnCloseMonsterBattle();
        PanelRoot.Show<UIPanel_CompetitionMode_Popup>();
    }
    
    void OnUseGem_InstedStamina_MonsterArena()
    {
        // Fewer than 5 gems offers a yes/no prompt that opens the gem shop, and no battle starts.
        if (Player_Info.instance.Gem < 5)
        {
            UIPanel_Message_YesNo msg = PanelRoot.Show<UIPanel_Message_YesNo>();
            msg.ShowMessage(LocaleString.Find("Shop.GemShortageBuyGem"),
                this.OnOpenGemShop, null, LocaleString.Find("Common.Yes"), LocaleString.Find("Common.No"));
            return;
        }

        start = true;
        StartCoroutine(this.Coroutine_BattleReady(true));
    }

    void OnOpenGemShop()
    {
		PanelRoot.Show<UIPanel_GemShop>();
    }

    IEnumerator Coroutine_UpdateMonsterBattleInfo()
    {
        UpdateMonsterBattleInfo();
        yield break;
    }


    IEnumerator Coroutine_BattleReady(bool i_usegem)
    {
        // Clears start-level and reward data left from an earlier battle before the new requests.
        StartLevel_Info.Clear();
        Reward_Info.instance.RewardItemList.Clear();

        // 1 is sent when gems are used, and 2 otherwise.
        byte currencyType = (i_usegem ? (byte)1 : (byte)2);

		// The round call runs first, and a non-zero result stops the start and clears the flag.
		var readMONSTER_ROUND_C = CoroutineExention.MonoBehaviorExt.StartCoroutine<int>(this, ArenaManager.instance.Coroutine_P_MINOR_ARENA_ROUND_C(i_usegem));
		yield return readMONSTER_ROUND_C.coroutine;
		int ret = readMONSTER_ROUND_C.Value;
        if (ret != 0)
        {
            start = false;
            yield break;
        }

        // An arena number of 0 after the round call is also treated as failure.
        if (ArenaManager.instance.Monster_Arena_no == 0)
        {
            start = false;
            yield break;
        }

		// The battle-user read runs only after a valid round, and it uses the currency type chosen
		// above.
		var readUSER = CoroutineExention.MonoBehaviorExt.StartCoroutine<int>(this, ArenaManager.instance.Coroutine_P_MINOR_ARENA_BATTLE_USER_R(currencyType));
		yield return readUSER.coroutine;
		ret = readUSER.Value;
        if (ret != 0)
        {
            start = false;
            yield break;
        }

		// On success, the ready panel is shown and this panel is closed.
		PanelRoot.Show<UIPanel_MonsterBattleReady>();
		RootScript.Get<UIEventReceiver_SelectCharState>().OnCloseMonsterBattle();
        yield break;
    }
}
