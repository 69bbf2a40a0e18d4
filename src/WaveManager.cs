/*
 * Client-side driver for wave mode: starting a round, ending it, and updating the live rank. Each
 * coroutine builds a new WebServiceFacade<Game>, attaches CryptoFacade._header, sends its input
 * through CryptoFacade.EncryptCallServiceEx and waits for the output. A non-S_OK result goes to
 * RootScript.HandleLogicErrorWebService, and the coroutine stops. On success, values are copied
 * into Player_Info, StartLevel_Info and this object's fields. Start stores the game number that
 * End sends back, so End depends on an earlier successful Start. The OK flags are reset when a
 * coroutine begins and set true only on success, so callers read them after the coroutine
 * finishes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;
using GameKernel;

public class WaveManager
{
    /// <summary>
    /// 현재 웨이브 모드 게임번호
    /// </summary>
    private long wave_game_no = 0;

    /// <summary>
    /// Fixed values sent as the mission index and the group number of every round start. The group
    /// is cast to byte, and 102 fits in that range.
    /// </summary>
    private int missionIndex = 10000;
    private int missionGroupIndex = 102;
    /// <summary>
    /// Set false on entry to the start coroutine and true only as its last step. It therefore stays
    /// false after a logic error.
    /// </summary>
    private bool m_GAME_WAVE_ROUND_START_OK;
    /// <summary>
    /// Reset at the start of the end coroutine and set true once the server returns S_OK, before
    /// the guild score step.
    /// </summary>
    private bool m_GAME_WAVE_ROUND_END_OK;
    /// <summary>
    /// Cleared before the start request and filled from o_start_honor_point only when the start
    /// succeeds.
    /// </summary>
    private float m_beginHonorPoint = 0;
    /// <summary>
    /// Boss entries from the last successful start response. The start coroutine turns at most
    /// three of them into StartLevel_Info.waveEnemyList1 to waveEnemyList3.
    /// </summary>
    private ranker_player[] m_RankerPlayer = null;
    /// <summary>
    /// Set from o_need_rank_update by the end coroutine: any nonzero value means true.
    /// </summary>
    private bool m_need_Redis_Rank_Update = false;
    /// <summary>
    /// Starts at 1 and is overwritten on each successful start with o_start_stage minus 1. For
    /// example, 36 becomes 35.
    /// </summary>
    int m_QuickStartStage = 1;
    /// <summary>
    /// Sent as a byte in use_quickstart. Left unset, it is stage0, which is value 0.
    /// </summary>
    private E_QuickStart m_QuickStart;

    #region singleton
    private static WaveManager _instance;

    /// <summary>
    /// The constructor itself assigns the static instance, so every `new WaveManager()` replaces
    /// the instance that the property returns.
    /// </summary>
    public WaveManager()
    {
        _instance = this;
    }

    public static WaveManager instance
    {
        get
        {
            // Creates the object lazily on first access. The constructor stores it in _instance,
            // which is why the result of `new` is not assigned here.
            if (_instance == null)
                new WaveManager();
            return _instance;
        }
    }
    #endregion //singleton

    #region member method
    public long Wave_game_no
    {
        get { return wave_game_no; }
        set { wave_game_no = value; }
    }

    public bool GAME_WAVE_ROUND_START_OK
    {
        get { return m_GAME_WAVE_ROUND_START_OK; }
    }

    public bool GAME_WAVE_ROUND_END_OK
    {
        get { return m_GAME_WAVE_ROUND_END_OK; }
    }

    public float BeginHonorPoint
    {
        get { return m_beginHonorPoint; }
        set { m_beginHonorPoint = value; }
    }

    public ranker_player[] RankerPlayer
    {
        get { return m_RankerPlayer; }
    }

    public bool Need_Redis_Rank_Update
    {
        get { return m_need_Redis_Rank_Update; }
    }

    public E_QuickStart QuickStart
    {
        get { return m_QuickStart; }
        set { m_QuickStart = value; }
    }

    public int QuickStartStage
    {
        get { return m_QuickStartStage; }
        set { m_QuickStartStage = value; }
    }

    /// <summary>
    /// Resets only the game number. The flags, honor point, ranker list and quick-start settings
    /// keep their values.
    /// </summary>
    public bool Initialize()
    {
        wave_game_no = 0;
        
        return true;
    }

    public void Release()
    {
    }
    #endregion //member method

    #region Communication with server
    ///////////////////// Communication with server //////////////////////////////
    #region 웨이브 모드 시작
    /// <summary>
    /// 웨이브 모드 시작
    /// </summary>
    public IEnumerator Coroutine_P_GAME_WAVE_ROUND_START(bool i_useGem)      // 비동기 설정
    {
        // The server expects a byte, so the flag becomes 0 or 1.
        byte useGem = 0;
        if (i_useGem)
            useGem = 1;

        // Reset before any await, so a caller polling during the request, or after a failure, sees
        // false.
        m_GAME_WAVE_ROUND_START_OK = false;

        #region 시작 스킬 리스트 정보 구성
        // The start skills are copied into an array before the honor potion skills are appended
        // further down, so those later additions are not part of this request.
        List<int> listStartSkill = new List<int>();
        foreach (int index in StartLevel_Info.startSkillList)
            listStartSkill.Add(index);

        int[] buff_listField = listStartSkill.ToArray();
        #endregion //시작 스킬 리스트 정보 구성

        m_beginHonorPoint = 0;

        // The seed refresh must finish before GetXignCodeHash reads CryptoFacade.XcSeed for this
        // request's hash.
        yield return RootScript.StartRootCoroutine(PlatformService.instance.Coroutine_UpdateXignCode());
        WebServiceFacade<Game> webFacade = new WebServiceFacade<Game>();
        // The header is null until CryptoFacade.InitializeCrypto has run, so the request would go
        // out without it.
        webFacade.Service.EShdValue = CryptoFacade._header;
        string hash = PlatformService.instance.GetXignCodeHash(CryptoFacade.XcSeed);

        // P_GAME_WAVE_ROUND_START only names the remote operation. The actual transport is the raw
        // Begin/End pair, which EncryptCallServiceEx resolves by name.
        CoroutineExention.Coroutine<o_game_wave_round_start_v25> arEncrypt = CryptoFacade.EncryptCallServiceEx<o_game_wave_round_start_v25, i_game_wave_round_start_v25, Game>(
            webFacade,
            webFacade.Service.P_GAME_WAVE_ROUND_START,
            webFacade.Service.BeginSP_CALL_RAW_GAME,
            webFacade.Service.EndSP_CALL_RAW_GAME,
            new i_game_wave_round_start_v25()
            {
                i_user_no = Player_Info.instance.User_no,
                i_mission_index = missionIndex,
                i_group_no = (byte)missionGroupIndex,
                i_used_buff_list = buff_listField,
                use_gemstone = useGem,
                i_used_char_list = Player_Info.instance.MakeUsedCharInfoList(true).ToArray(),
                xhash = hash,
                use_quickstart = (byte)m_QuickStart,
                i_vip_grade = (byte)(int)VIPManager.instance.Vip_grade,
            }
        );
        yield return arEncrypt.coroutine;

        o_game_wave_round_start_v25 output = arEncrypt.Value;
        // 로직 오류시 오류 처리
        if (output.o_result != (int)CommonProto.RESULT.S_OK)
        {
            int result = output.o_result;
            // On a logic error, all state below stays unchanged and the start flag remains false.
            yield return RootScript.HandleLogicErrorWebService<o_game_wave_round_start_v25>(output);
            yield break;
        }

        // The server values are cast to uint. A negative value would wrap around to a large
        // number.
        Player_Info.instance.Gold = (uint)output.o_cur_money;
        Player_Info.instance.Lv = (uint)output.o_user_level;
        Player_Info.instance.Gem = (uint)output.o_cur_gemstone;

        // The buffs are refreshed first because the loop below reads BuffShopList, which this
        // refresh rebuilds.
        Player_Info.instance.RefreshInGameBuffInfo(output.o_active_buffs
            , output.o_active_events
            , output.o_clan_buffs);

        #region 명예 포인트 -> 시작 스킬
        foreach (BuffInfo item in Player_Info.instance.Buff_InGame_Mgr.BuffShopList)
        {
            // Each honor-potion buff adds buff_value_2 to the start skill list for the round now
            // being set up.
            if (item.buff_type == BuffInfo.FunctionType.HonorPotion)
            {
                StartLevel_Info.startSkillList.Add(item.buff_value_2);
            }
        }
        #endregion //명예 포인트 -> 시작 스킬

        // Four slots: indexes 0 to 2 come from party keys below 3, and index 3 takes the friend
        // hero. Slots with no hero stay null.
        Play_Hero_Info[] partyList = new Play_Hero_Info[4];
        List<Play_Hero_Info> deckHeroList = new List<Play_Hero_Info>();
        SortedDictionary<int, Play_Hero_Info> sortedDeckHeroList = new SortedDictionary<int, Play_Hero_Info>();
        // The player's team-deck effects are applied only to party slots 0 to 2. Deck heroes and
        // the friend are built with null here.
        List<SecureInt> teamDeckBuffList = Player_Info.instance.CurrentTeamDeckEffectList_SkillIndex;

        m_beginHonorPoint = output.o_start_honor_point;
        m_QuickStartStage = output.o_start_stage - 1;
        m_RankerPlayer = output.boss_info;
        // Counts only the boss entries that have a character array. The first three fill
        // waveEnemyList1 to waveEnemyList3; later entries are built but not stored.
        int team = 0;
        #region 조각 영웅 적팀 pvp 상대 불러오기
        foreach (ranker_player enemylist in m_RankerPlayer)
        {
            Wave_Boss_Player_Info BossPlayerInfo = new Wave_Boss_Player_Info();
            // Null entries, and entries whose characters are null, are logged and skipped without
            // taking a team slot.
            if (enemylist == null)
            {
                Debug.Log("enemylist null");
            }
            else if (enemylist.characters == null)
            {
                Debug.Log("enemylist.characters");
            }
            else
            {
                List<SecureInt> enemyTeamDeckBuffList = new List<SecureInt>();
                // The do/while(false) lets break skip the team-deck lookup when there are fewer
                // than three characters or one of the first three is null. Each boss player then
                // gets an empty enemy deck buff list.
                do
                {
                    if (3 > enemylist.characters.Length || enemylist.characters[0] == null || enemylist.characters[1] == null || enemylist.characters[2] == null)
                    {
                        break;
                    }

                    // The hero-based deck effect is tried first. Zero means no match and triggers
                    // the type-based lookup, and only a nonzero index is added.
                    int enemyTeamTeckIndex = Player_Info.instance.FindTeamDeckEffectIndex(Record_TeamDeckEffect_Info.eDeckType.hero, enemylist.characters[0].char_index, enemylist.characters[1].char_index, enemylist.characters[2].char_index);
                    if (enemyTeamTeckIndex == 0)
                    {
                        enemyTeamTeckIndex = Player_Info.instance.FindTeamDeckEffectIndex(Record_TeamDeckEffect_Info.eDeckType.type, enemylist.characters[0].char_index, enemylist.characters[1].char_index, enemylist.characters[2].char_index);
                    }

                    if (enemyTeamTeckIndex != 0)
                    {
                        enemyTeamDeckBuffList.Add(enemyTeamTeckIndex);
                    }

                } while (false);

                BossPlayerInfo.score = enemylist.rankScore;
                BossPlayerInfo.userNo = enemylist.user_no;
                BossPlayerInfo.nickName = enemylist.nick_name;
                BossPlayerInfo.rank = enemylist.rank;
                BossPlayerInfo.rankTime = enemylist.rankTime;

                // i counts only the non-null characters, so the heroes are packed into consecutive
                // HeroInfo slots with no gaps.
                int i = 0;
                foreach (arena_character_info item in enemylist.characters)
                {
                    if (item == null)
                    {
                        Debug.Log("Player null");
                        continue;
                    }

                    // Runes are keyed by slot number 0 to 11, and zero means the slot is empty.
                    // For example, rune_0 = 0 and rune_3 = 57 give {3: 57}.
                    Dictionary<int, SecureInt> RuneList = new Dictionary<int, SecureInt>();
                    if (item.rune_0 != 0)
                    {
                        RuneList.Add(0, (int)item.rune_0);
                    }

                    if (item.rune_1 != 0)
                    {
                        RuneList.Add(1, (int)item.rune_1);
                    }

                    if (item.rune_2 != 0)
                    {
                        RuneList.Add(2, (int)item.rune_2);
                    }

                    if (item.rune_3 != 0)
                    {
                        RuneList.Add(3, (int)item.rune_3);
                    }

                    if (item.rune_4 != 0)
                    {
                        RuneList.Add(4, (int)item.rune_4);
                    }

                    if (item.rune_5 != 0)
                    {
                        RuneList.Add(5, (int)item.rune_5);
                    }

                    if (item.rune_6 != 0)
                    {
                        RuneList.Add(6, (int)item.rune_6);
                    }

                    if (item.rune_7 != 0)
                    {
                        RuneList.Add(7, (int)item.rune_7);
                    }

                    if (item.rune_8 != 0)
                    {
                        RuneList.Add(8, (int)item.rune_8);
                    }

                    if (item.rune_9 != 0)
                    {
                        RuneList.Add(9, (int)item.rune_9);
                    }

                    if (item.rune_10 != 0)
                    {
                        RuneList.Add(10, (int)item.rune_10);
                    }

                    if (item.rune_11 != 0)
                    {
                        RuneList.Add(11, (int)item.rune_11);
                    }

                    Dictionary<int, HeroEssenceStempInfoDesc> essenceStampList = Player_Info.instance.GetUltimateDataInfo(item.ultimate_data);
                    // Enemy heroes carry no exp, character number or event skill, so those are
                    // passed as 0. They do receive the team-deck effect found above.
                    Play_Hero_Info playHeroInfo = Builder_Play_Hero_Info.Build(
                            item.char_index
                            , item.char_level
                            , item.enchant_level
                            , (int)item.enchant_level2
                            , 0
                            , 0
                            , RuneList
                            , 0
                            , enemyTeamDeckBuffList
                            , i_essenceStampList:essenceStampList
                        );

                    // The `as` cast leaves recordHeroInfo null if the table returns a record of
                    // another type.
                    playHeroInfo.recordHeroInfo = GameDatabase.FindRecord("Table_Hero_Info", item.char_index) as Record_Hero_Info;
                    BossPlayerInfo.HeroInfo[i] = playHeroInfo;
                    i++;
                }

                if (team == 0)
                {
                    StartLevel_Info.waveEnemyList1 = BossPlayerInfo;
                }
                else if (team == 1)
                {
                    StartLevel_Info.waveEnemyList2 = BossPlayerInfo;
                }
                else if (team == 2)
                {
                    StartLevel_Info.waveEnemyList3 = BossPlayerInfo;
                }

                team++;
            }
        }
        #endregion//조각 영웅 적팀 pvp 상대 불러오기

        #region PartySlot 조각 영웅 생성
        // A hero is built for every party entry, but only keys 0 to 2 are written into partyList,
        // at the index equal to the key.
        foreach (var item in Player_Info.instance.CurrentPartyList)
        {
            int heroSkill = Player_Info.instance.Buff_InGame_Mgr.GetEventHeroBuffSKill((int)item.Value.index);
            Play_Hero_Info playHeroInfo = Builder_Play_Hero_Info.Build(
                (int)item.Value.index
                , item.Value.lv
                , item.Value.enchant_lv
                , item.Value.transcend_Step
                , (int)item.Value.exp
                , item.Value.char_no
                , item.Value.Runes()
                , heroSkill
                , teamDeckBuffList
                , (Player_Info.instance.UserLvExtensionInfo.CurrentStatus)
                , item.Value.EssenceStempList);

            playHeroInfo.recordHeroInfo = item.Value.recordHeroInfo;

            if ((int)item.Key < 3)
            {
                partyList[(int)item.Key] = playHeroInfo;
            }
        }
        #endregion //PartySlot 조각 영웅 생성

        #region DeckSlot을 DeckSlot으로 정렬 리스트에 저장
        // Keys above 2 are deck heroes, and at most five are kept. SortedDictionary orders them by
        // key, so keys 5, 3, 4 end up in the order 3, 4, 5.
        foreach (var item in Player_Info.instance.CurrentPartyList)
        {
            if ((int)item.Key > 2 && sortedDeckHeroList.Count < 5)
            {
                int heroSkill = Player_Info.instance.Buff_InGame_Mgr.GetEventHeroBuffSKill((int)item.Value.index);
                Play_Hero_Info playHeroInfo = Builder_Play_Hero_Info.Build(
                    (int)item.Value.index
                    , item.Value.lv
                    , item.Value.enchant_lv
                    , item.Value.transcend_Step
                    , (int)item.Value.exp
                    , item.Value.char_no
                    , item.Value.Runes()
                    , heroSkill
                    , null
                    , (Player_Info.instance.UserLvExtensionInfo.CurrentStatus)
                    , item.Value.EssenceStempList);

                playHeroInfo.recordHeroInfo = item.Value.recordHeroInfo;

                sortedDeckHeroList.Add((int)item.Key, playHeroInfo);
            }
        }
        #endregion //심플덱 생성시 DeckSlot을 DeckSlot으로 정렬 리스트에 저장

        #region 심플덱 정렬 리스트를 심플덱 리스트로 치환
        // With no deck heroes, deckHeroList stays the empty list created above, so
        // StartLevel_Info.deckHeroList becomes an empty array, not null.
        if (0 < sortedDeckHeroList.Count)
        {
            deckHeroList = new List<Play_Hero_Info>(sortedDeckHeroList.Values);
        }
        #endregion //심플덱 정렬 리스트를 심플덱 리스트로 치환

        // The friend hero always goes into slot 3. It is built without team-deck effects and
        // without the level-extension status.
        if (Player_Info.instance.PartyFriend != null)
        {
            int heroSkill = Player_Info.instance.Buff_InGame_Mgr.GetEventHeroBuffSKill((int)Player_Info.instance.PartyFriend.index);
            Play_Hero_Info playHeroInfo = Builder_Play_Hero_Info.Build(
                (int)Player_Info.instance.PartyFriend.index
                , Player_Info.instance.PartyFriend.lv
                , Player_Info.instance.PartyFriend.enchant_lv
                , Player_Info.instance.PartyFriend.transcend_Step
                , (int)Player_Info.instance.PartyFriend.exp
                , Player_Info.instance.PartyFriend.char_no
                , Player_Info.instance.PartyFriend.Runes()
                , heroSkill
                , null
                , null
                , Player_Info.instance.PartyFriend.EssenceStempList);

            playHeroInfo.recordHeroInfo = Player_Info.instance.PartyFriend.recordHeroInfo;

            partyList[3] = playHeroInfo;
        }

        StartLevel_Info.partyList = partyList;
        StartLevel_Info.deckHeroList = deckHeroList.ToArray();
        // The remaining wave play coins and the elapsed seconds from the server resync the local
        // coin timer.
        Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.Wave).SetServerSyncInfo(output.o_remain_play_coin, output.o_passed_sec);

        StartLevel_Info.gameNo = output.o_game_no;
        // Kept so that Coroutine_P_GAME_WAVE_ROUND_END can send the same game number.
        wave_game_no = output.o_game_no;
        StartLevel_Info.game_start_time = output.o_game_start_time;

        // Set last, so true means every assignment above has completed.
        m_GAME_WAVE_ROUND_START_OK = true;
    }
    #endregion //웨이브 모드 시작

    #region 웨이브 모드 종료 P_GAME_WAVE_ROUND_END
    /// <summary>
    /// 웨이브 모드 종료
    /// 랭킹 갱신은 서버에서 처리하게 변경됨
    /// </summary>
    public IEnumerator Coroutine_P_GAME_WAVE_ROUND_END(int i_clearedStage, int i_takeRankPoint, int i_takeHonorPoint
        , int i_last_stage_no, int i_clearTime, int i_playtime)
    {
        // Reset first, so a failure or a call still running reads false.
        m_GAME_WAVE_ROUND_END_OK = false;
        yield return RootScript.StartRootCoroutine(PlatformService.instance.Coroutine_UpdateXignCode());

        WebServiceFacade<Game> webFacade = new WebServiceFacade<Game>();
        webFacade.Service.EShdValue = CryptoFacade._header;

        // The ranking option is built from the cleared stage and the clear time, and sent as
        // i_pub_data.
        var rankOpt = RankingManager.instance.GetRankingOpt(RankingManager.eRankingType.Wave, i_clearedStage, i_clearTime);
        string hash = PlatformService.instance.GetXignCodeHash(CryptoFacade.XcSeed);

        // This sends wave_game_no from the last successful start. The byte and sbyte casts
        // truncate their values: a cleared stage of 300 is sent as 44, and a count of 128 is sent
        // as -128. The auto flags are sent as 1 or 0.
        CoroutineExention.Coroutine<o_game_wave_round_end_v25> arEncrypt = CryptoFacade.EncryptCallServiceEx<o_game_wave_round_end_v25, i_game_wave_round_end_v20, Game>(
            webFacade,
            webFacade.Service.P_GAME_WAVE_ROUND_END_v20,
            webFacade.Service.BeginSP_CALL_RAW_GAME,
            webFacade.Service.EndSP_CALL_RAW_GAME,
            new i_game_wave_round_end_v20
            {
                i_user_no = Player_Info.instance.User_no,
                i_game_no = wave_game_no,
                i_cleared_stage = (byte)i_clearedStage,
                i_cur_rank_point = (int)Player_Info.instance.Wave_rank_point,
                i_add_honor_point = i_takeHonorPoint,
                i_now_rank_point = i_takeRankPoint,
                // 현재 랭킹 정보 업데이트 내용
                i_pub_data = rankOpt,
                xhash = hash,
                i_last_stage_no = i_last_stage_no,
                i_revival_cnt = (sbyte)StartLevel_Info.resurrectionCount, // 부활
                i_hp_potion_cnt = (sbyte)StartLevel_Info.hpPotionCount, // 물약 사용횟수
                i_auto_battle_cnt = (GameOption.autoBattle == true) ? (sbyte)1 : (sbyte)0,
                i_auto_skill_cnt = (GameOption.autoSkill == true) ? (sbyte)1 : (sbyte)0,
                i_play_real_sec = i_playtime,
            }
        );
        yield return arEncrypt.coroutine;

        o_game_wave_round_end_v25 output = arEncrypt.Value;

        // 로직 오류시 오류 처리
        if (output.o_result != (int)CommonProto.RESULT.S_OK)
        {
            int result = output.o_result;
            // On a logic error, the points, the flags and the guild data stay unchanged.
            yield return RootScript.HandleLogicErrorWebService<o_game_wave_round_end_v25>(output);
            yield break;
        }

        // The server's totals overwrite the local honor points and wave rank points instead of
        // being added to them.
        Player_Info.instance.Honor_point = output.o_honor_point;
        Player_Info.instance.Wave_rank_point = output.o_wave_rank_point;

        #region 랭킹 갱신 필요 여부
        m_GAME_WAVE_ROUND_END_OK = true;
        // Any nonzero value counts as true.
        m_need_Redis_Rank_Update = (output.o_need_rank_update == 0) ? false : true;
        #endregion //랭킹 갱신 필요 여부

        #region 길드 스코어 처리
        // Runs only when the server reports a changed score and the player has guild info loaded.
        if (output.o_is_changed_score == 1 && GuildManager.instance.MyGuildInfo != null)
        {
            GuildManager.instance.MyGuildInfo.guild_Point = output.o_after_clan_score;

            GuildUserinfo tempMyGuildInfo = GuildManager.instance.FindGuildUser(Player_Info.instance.User_no);

            if (tempMyGuildInfo != null)
            {
                // Difference shown for this round: a before score of 1200 and an after score of
                // 1250 give 50.
                StartLevel_Info.getGuildPoint = (int)(output.o_after_clan_score - output.o_before_clan_score);
                // 충성도는 길드 변경으로 인한 UpdateMyInfo가 갱신되기전에 게임이 끝날 수 있으므로 한번더 처리
                StartLevel_Info.getServicePoint = (int)(output.o_cur_loyalty - tempMyGuildInfo.loyalty);

                // These lines must stay after the loyalty difference above, which reads the old
                // loyalty before it is overwritten.
                tempMyGuildInfo.score = output.o_cur_score;
                tempMyGuildInfo.loyalty = output.o_cur_loyalty;
            }
        }
        #endregion //길드 스코어 처리
    }
    #endregion //웨이브 모드 종료

    #region Update Rank Server
    /// <summary>
    /// 웨이브 모드중에 실시간 랭킹 획득/갱신
    /// </summary>
    public IEnumerator Coroutine_P_GET_AND_UPDATE_WAVE_RANK(int i_clearedStage)
    {
        // Unlike start and end, this request neither refreshes the seed nor includes a hash.
        WebServiceFacade<Game> webFacade = new WebServiceFacade<Game>();
        webFacade.Service.EShdValue = CryptoFacade._header;

        List<used_char_info> info = Player_Info.instance.MakeUsedCharInfoList(false);

        // The fixed literal fields are sent exactly as written with every call. Only the nickname,
        // the cleared stage, the user number and the used-character list change.
        CoroutineExention.Coroutine<o_get_and_update_wave_ranking> arEncrypt = CryptoFacade.EncryptCallServiceEx<o_get_and_update_wave_ranking, i_get_and_update_wave_ranking, Game>(
            webFacade,
            webFacade.Service.P_GET_AND_UPDATE_WAVE_RANK,
            webFacade.Service.BeginSP_CALL_RAW_GAME,
            webFacade.Service.EndSP_CALL_RAW_GAME,
            new i_get_and_update_wave_ranking()
            {
                i_ssn = 30,
                i_nick_name = Player_Info.instance.NicName,
                i_cleared_stage = i_clearedStage,
                i_user_idx = Player_Info.instance.User_no,
                i_rankName = "wave_mission_score",
                i_period = 1,
                i_size = 1,
                i_sub_index = 0,
                i_used_char_list = info.ToArray(),
            }
        );
        yield return arEncrypt.coroutine;

        o_get_and_update_wave_ranking output = arEncrypt.Value;

        // 로직 오류시 오류 처리
        if (output.o_result != (int)CommonProto.RESULT.S_OK)
        {
            int result = output.o_result;
            // After a logic error the coroutine stops. On success nothing from the output is
            // stored here.
            yield return RootScript.HandleLogicErrorWebService<o_get_and_update_wave_ranking>(output);
            yield break;
        }
    }
    #endregion //Update Rank Server

    /// <summary>
    /// Cast to byte for use_quickstart, so stage0, stage35 and stage45 are sent as 0, 1 and 2.
    /// </summary>
    public enum E_QuickStart
    {
        stage0,
        stage35,
        stage45,
    }
    ///////////////////// Communication with server //////////////////////////////
    #endregion //Communication with server
}
