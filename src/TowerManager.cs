/*
 * Registers a single TowerManager in GameKernel.Document at application start. The manager's
 * coroutine asks the server to start a tower round. When the server accepts, it stores the stage
 * and reward, then fills StartLevel_Info with the game number, start time, party, deck heroes and
 * tower-mode flags, and updates the player's currency, buffs and tower play coin. Callers run the
 * coroutine to its end and then read GAME_TOWER_ROUND_START_OK, which is true only when every step
 * succeeded.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using GameKernel;

[AppInitializer]
class TowerAppInitializer : RootScript.IAppInitializer
{
    public void InitializeApplication()
    {
        // Stores one new TowerManager in GameKernel.Document under its own class type when the
        // application initializes.
        GameKernel.Document.SetClass<TowerManager>(new TowerManager());
    }
}

class TowerManager
{
    /// <summary>
    /// Assigned only after a successful round start, so a failed request leaves the previous
    /// round's stage in place.
    /// </summary>
    public Stage_Info StageInfo
    {
        get;
        private set;
    }

    public Record_TowerReward_Info RecordReward
    {
        get;
        private set;
    }

    /// <summary>
    /// Busy flag for the request. A call made while another request is in flight ends at once and
    /// does no work.
    /// </summary>
    bool waiting = false;

    bool m_GAME_TOWER_ROUND_START_OK = false;
    public bool GAME_TOWER_ROUND_START_OK
    {
        get
        {
            return m_GAME_TOWER_ROUND_START_OK;
        }
    }

    /// <summary>
    /// Must be run as a coroutine to completion; success is reported only through
    /// GAME_TOWER_ROUND_START_OK, not through a return value.
    /// </summary>
    public IEnumerator Coroutine_P_GAME_TOWER_ROUND_START(Stage_Info stageInfo, Record_TowerReward_Info recordReward, bool i_useGem)
    {
        // The request carries the gem choice as a byte, 1 for true and 0 for false.
        byte useGem = 0;
        if ( i_useGem == true)
        {
            useGem = 1;
        }

        // Cleared before the busy check, so a call that is turned away also sets the flag to
        // false.
        m_GAME_TOWER_ROUND_START_OK = false;

        if (waiting == true)
        {
            yield break;
        }
        waiting = true;

        // Copies the chosen start skills into a new int array for the request, so the request does
        // not share StartLevel_Info's collection.
        List<int> listStartSkill = new List<int>();
        foreach (int index in StartLevel_Info.startSkillList)
        {
            listStartSkill.Add(index);
        }

        int[] buff_listField = listStartSkill.ToArray();

        var w = new WebServiceFacade<Game>();
        w.Service.EShdValue = CryptoFacade._header;
        var i = CryptoFacade.EncryptCallServiceEx(
            w,
            w.Service.P_GAME_TOWER_ROUND_START,
            w.Service.BeginSP_CALL_RAW_GAME,
            w.Service.EndSP_CALL_RAW_GAME,
            new i_game_tower_round_start()
            {
                i_user_no = Player_Info.instance.User_no,
                i_mission_index = (int)stageInfo.Index,
                i_used_buff_list = buff_listField,
                i_group_no = Record_TowerReward_Info.StageGroup,
                
                use_gemstone = useGem,

                i_used_char_list = Player_Info.instance.MakeUsedCharInfoList(true).ToArray(),
                i_vip_grade = (byte)(int)VIPManager.instance.Vip_grade,
            });

        yield return i.coroutine;
        // Cleared as soon as the response arrives, before the result is checked, so error paths
        // also free the manager for the next call.
        waiting = false;

        o_game_tower_round_start result = i.Value;
        // Any nonzero result code ends the coroutine without touching StageInfo, RecordReward or
        // StartLevel_Info, and the success flag stays false.
        if (result.o_result != 0)
        {
            switch (result.o_result)
            {
                // This result code goes to StageManager instead of the generic error handler;
                // every other code is awaited through RootScript.HandleLogicErrorWebService.
                case 220270010: // 해당 타워 단계를 통과하지 못했습니다.
                    StageManager.instance.Coroutine_SetStageClear();
                    break;

                default:
                    yield return RootScript.HandleLogicErrorWebService(result);
                    break;
            }
            yield break;
        }

        this.StageInfo = stageInfo;

        this.RecordReward = recordReward;

        StartLevel_Info.gameNo = result.o_game_no;
        StartLevel_Info.game_start_time = result.o_game_start_time;

        Player_Info.instance.Gold = (uint)result.o_cur_money;
        Player_Info.instance.Gem = (uint)result.o_cur_gemstone;

        Player_Info.instance.RefreshInGameBuffInfo(result.o_active_buffs, result.o_active_events, result.o_clan_buffs);


        // Slots 0 to 2 take party heroes whose slot key is below 3. Slot 3 is kept for the friend
        // hero. A slot with no hero stays null.
        Play_Hero_Info[] partyList = new Play_Hero_Info[4];
        List<Play_Hero_Info> deckHeroList = new List<Play_Hero_Info>();
        SortedDictionary<int, Play_Hero_Info> sortedDeckHeroList = new SortedDictionary<int, Play_Hero_Info>();
        // The team deck effect list is passed only for the main party heroes; deck heroes and the
        // friend get null here.
        List<GameKernel.SecureInt> teamDeckBuffList = Player_Info.instance.CurrentTeamDeckEffectList_SkillIndex;
        foreach (KeyValuePair<Player_Info.ePartySlot, HeroInfo> item in Player_Info.instance.CurrentPartyList)
        {
            int heroSkill = Player_Info.instance.Buff_InGame_Mgr.GetEventHeroBuffSKill((int)item.Value.index);
            Play_Hero_Info playHeroInfo = Builder_Play_Hero_Info.Build(
                (int)item.Value.index, item.Value.lv, item.Value.enchant_lv, item.Value.transcend_Step, (int)item.Value.exp, item.Value.char_no,
                item.Value.Runes(), new GameKernel.SecureInt(heroSkill), teamDeckBuffList, Player_Info.instance.UserLvExtensionInfo.CurrentStatus,
                item.Value.EssenceStempList
                );

            playHeroInfo.recordHeroInfo = item.Value.recordHeroInfo;
            if ((int)item.Key < 3)
            {
                partyList[(int)item.Key] = playHeroInfo;
            }
        }

        // Second pass over the same party. Slots 3 and up become deck heroes ordered by slot key,
        // and at most five are kept. For example, keys 3, 4 and 7 give a deck of those three
        // heroes in that order.
        foreach (KeyValuePair<Player_Info.ePartySlot, HeroInfo> item in Player_Info.instance.CurrentPartyList)
        {
            if ((int)item.Key >= 3)
            {
                if (sortedDeckHeroList.Count < 5)
                {
                    int heroSkill = Player_Info.instance.Buff_InGame_Mgr.GetEventHeroBuffSKill((int)item.Value.index);
                    Play_Hero_Info playHeroInfo = Builder_Play_Hero_Info.Build(
                        (int)item.Value.index, item.Value.lv, item.Value.enchant_lv, item.Value.transcend_Step, (int)item.Value.exp, item.Value.char_no,
                        item.Value.Runes(), new GameKernel.SecureInt(heroSkill), null, Player_Info.instance.UserLvExtensionInfo.CurrentStatus,
                        item.Value.EssenceStempList
                        );

                    playHeroInfo.recordHeroInfo = item.Value.recordHeroInfo;
                    sortedDeckHeroList.Add((int)item.Key, playHeroInfo);
                }
            }
        }
        if (0 < sortedDeckHeroList.Count)
        {
            deckHeroList = new List<Play_Hero_Info>(sortedDeckHeroList.Values);
        }

        if (Player_Info.instance.PartyFriend != null)
        {
            int heroSkill = Player_Info.instance.Buff_InGame_Mgr.GetEventHeroBuffSKill((int)Player_Info.instance.PartyFriend.index);
            // The friend hero is built with null for both the team deck list and the user level
            // status, so neither applies to it.
            Play_Hero_Info playHeroInfo = Builder_Play_Hero_Info.Build(
                    (int)Player_Info.instance.PartyFriend.index, Player_Info.instance.PartyFriend.lv, Player_Info.instance.PartyFriend.enchant_lv, Player_Info.instance.PartyFriend.transcend_Step, (int)Player_Info.instance.PartyFriend.exp,
                    Player_Info.instance.PartyFriend.char_no,
                    Player_Info.instance.PartyFriend.Runes(), new GameKernel.SecureInt(heroSkill), null, null,
                    Player_Info.instance.PartyFriend.EssenceStempList
                    );
            playHeroInfo.recordHeroInfo = Player_Info.instance.PartyFriend.recordHeroInfo;
            partyList[3] = playHeroInfo;
        }


        StartLevel_Info.partyList = partyList;
        // With no deck heroes this stores an empty array, not null.
        StartLevel_Info.deckHeroList = deckHeroList.ToArray();

        // Syncs the tower play coin with the remaining count and elapsed seconds that the server
        // returned.
        Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.Tower).SetServerSyncInfo(result.o_remain_play_coin, result.o_passed_sec);

        //--------- 시작 레벨을 위한 처리 
        StartLevel_Info.towerMode = true;
        StartLevel_Info.worldmapOpenMode = false;
        // Set last, so a true value means every StartLevel_Info field above has been written.
        m_GAME_TOWER_ROUND_START_OK = true;
    }
    /// <summary>
    /// Member values are set explicitly from 1 to 10, so reordering the members does not change
    /// their numbers.
    /// </summary>
    public enum TowerRewardTableType
    {
        gold = 1,
        heroIndex = 2,
        heroRank = 3,
        runeIndex = 4,
        runeClass = 5,
        gem = 6,
        honorPoint = 7,
        heroPackage = 8,
        runePackage = 9,
        guildPoint = 10,
    }
}
