/*
 * Drives the client side of the arena and monster-arena modes through a shared singleton. It runs
 * each server procedure as a coroutine, copies the results into Player_Info, StartLevel_Info and
 * its own fields, and caches the revenge list built from battle records. A normal round runs in
 * this order: round create stores arena_no, battle-user stores the opponent, round start sends
 * both, and round end sends both again. The keep-win call can pay gems between rounds to keep a
 * win streak. The revenge flow reads a battle record, starts a revenge round, and reports its end
 * with the stored sequence number. Monster rounds follow the same create, battle-user, start and
 * end order with their own fields.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using GameKernel;
using webservice;

public class ArenaManager
{
    /// <summary>
    /// Shared instance. The constructor assigns it, so each new ArenaManager replaces whatever
    /// instance was stored before.
    /// </summary>
    private static ArenaManager _instance;

    /// <summary>
    /// Id of the current normal arena round. Round create sets it, and it is cleared to 0 by
    /// Initialize and at the start of each round-create response. Battle-user, round start, round
    /// end and keep-win send it to the server.
    /// </summary>
    private long arena_no;
    /// <summary>
    /// Time of the last battle-record fetch. MinValue means no fetch has happened yet, which
    /// disables the one-hour throttle in Coroutine_P_ARENA_BATTLE_RECORD_R.
    /// </summary>
    private DateTime RefreshTime = DateTime.MinValue;
    /// <summary>
    /// Rebuilt from battle records that have parseable pub_data. Entries are removed when a revenge
    /// round starts or a reward is claimed.
    /// </summary>
    private List<Revenge_User> m_RevengeList = new List<Revenge_User>();
    /// <summary>
    /// Sequence number of the revenge round in progress. Coroutine_RevengeStart sets it, and
    /// Coroutine_P_ARENA_REVENGE_END_U sends it.
    /// </summary>
    private long revenge_seq_no;
    /// <summary>
    /// Previous accumulated win count taken from the round-create response. The keep-win call
    /// clears it to 0.
    /// </summary>
    private short arena_win_cntacc_prev;

    /// <summary>
    /// Battle-user response for the normal arena. Round start and round end read its target user
    /// fields, so battle-user has to finish successfully before either of them runs.
    /// </summary>
    o_arena_battle_user_r enemyUserInfo;
    o_arena_revenge_start_u revengeUserInfo;

    /// <summary>
    /// Monster-arena counterparts of arena_no and enemyUserInfo. The monster round create,
    /// battle-user, start and end calls use them in the same order.
    /// </summary>
    long monster_arena_no = 0;
    o_minor_arena_battle_user_r monster_enemyUserInfo;

    public ArenaManager()
    {
        _instance = this;
    }

    /// <summary>
    /// Lazily creates the singleton on first access. Running the constructor is enough, because it
    /// stores itself in _instance.
    /// </summary>
    public static ArenaManager instance
    {
        get
        {
            if (_instance == null)
                new ArenaManager();
            return _instance;
        }
    }

    /// <summary>
    /// These two values are taken from the monster battle-user response and sent back unchanged in
    /// the monster round start request.
    /// </summary>
    int monsterMyRmdPoint
    {
        get;
        set;
    }

    int monsterEnemyRmdPoint
    {
        get;
        set;
    }

    public long Monster_Arena_no
    {
        get { return monster_arena_no; }
        set { monster_arena_no = value; }
    }

    /// <summary>
    /// These two values come from the normal battle-user response and are echoed in the normal
    /// round start. Round create resets both to 0 until battle-user fills them.
    /// </summary>
    int myRmdPoint
    {
        get;
        set;
    }

    int enemyRmdPoint
    {
        get;
        set;
    }


    public long Arena_no
    {
        get { return arena_no; }
        set { arena_no = value; }
    }

    public short Arena_WinCntAcc_Prev
    {
        get { return arena_win_cntacc_prev; }
        private set { arena_win_cntacc_prev = value; }
    }

    public o_arena_battle_user_r EnemyUserInfo
    {
        get { return enemyUserInfo; }
        set { enemyUserInfo = value; }
    }

    public o_minor_arena_battle_user_r MonsterEnemyUserInfo
    {
        get { return monster_enemyUserInfo; }
        set { monster_enemyUserInfo = value; }
    }

    /// <summary>
    /// Returns the live list rather than a copy. Callers see every later Clear, Add and Remove done
    /// by this class.
    /// </summary>
    public List<Revenge_User> RevengeList
    {
        get { return m_RevengeList; }
    }

    public o_arena_revenge_start_u RevengeUserInfo
    {
        get { return revengeUserInfo; }
        set { revengeUserInfo = value; }
    }
    
    public bool ClosedRevengePanel = false;

    /// <summary>
    /// Resets the round id, the revenge list and the fetch time so that the next battle-record
    /// request is not throttled. Cached opponent responses and the monster fields keep their
    /// values.
    /// </summary>
    public bool Initialize()
    {
        arena_no = 0;
        m_RevengeList.Clear();
        RefreshTime = DateTime.MinValue;
        return true;
    }
    public void Release()
    {
    }
    /// <summary>
    /// Removes the first entry whose record has the given sequence number. The break is required
    /// because removing from a List while enumerating it with foreach would make the next MoveNext
    /// throw.
    /// </summary>
    public void RemoveRevengeList(long i_Seq)
    {
        foreach (var user in m_RevengeList)
        {
            if (user.battle_record.seq_no == i_Seq)
            {
                m_RevengeList.Remove(user);
                break;
            }
        }
    }
    /// <summary>
    /// 통산 승수에 따라 결정된 젬 값을 반환 합니다.
    /// </summary>
    /// <param name="i_successiveCount"></param>
    /// <returns>통산 승수에 대한 젬 값</returns>
    public int GetArenaKeepWinPrice(int i_successiveCount)
    {
        int price = 0;
        Record_ArenaKeepWinPrice temp = null;
        var table  = GameDatabase.FindTable("Table_Arena_KeepWin_Price");
        // Walks every record in the table's enumeration order. The price of the last record whose
        // Successive threshold is at or below the count wins, and 0 is returned when no record
        // matches. Example: thresholds 3→10 and 5→20 in that order with a count of 4 give 10, and
        // a count of 6 gives 20.
        foreach (var record in table.Values)
        {
            temp = record as Record_ArenaKeepWinPrice;
            if (temp != null)
            {
                if (i_successiveCount >= temp.Successive)
                {
                    price = (int)temp.Price;
                }
            }
        }
        return price;
    }

    #region 실제 로직 서비스
    /// <summary>
    /// Creates a normal arena round, optionally paying with gems. On success it stores the round id
    /// and streak baseline and syncs the arena play coin, the win count and the gem total.
    /// </summary>
    public IEnumerator Coroutine_P_ARENA_ROUND_C(bool i_useGem)
    {

        // The request carries the gem choice as a byte, 1 for true and 0 for false.
        byte useGem = 0;
        if (i_useGem == true)
            useGem = 1;

        WebServiceFacade<Arena> webFacade = new WebServiceFacade<Arena>();

        // The helper returns a wrapper whose coroutine performs the encrypted call. Value is read
        // only after the yield below has waited for that coroutine to finish.
        CoroutineExention.Coroutine<o_arena_round_c> encrypt = CryptoFacade.EncryptCallServiceEx
            <o_arena_round_c, i_arena_round_c, Arena>(webFacade, webFacade.Service.P_ARENA_ROUND_C, webFacade.Service.BeginSP_CALL_RAW, webFacade.Service.EndSP_CALL_RAW
                                  , new i_arena_round_c()
                                  {
                                      i_user_no = Player_Info.instance.User_no,
                                      use_gemstone = useGem
                                  });

        yield return encrypt.coroutine;

        o_arena_round_c output = encrypt.Value;

        // Cleared before the result check, so a failed create leaves arena_no at 0 rather than
        // holding the previous round's id.
        arena_no = 0;

        if (output.o_result != (int)GameServerResult.SUCCESS)
        {
            int result = output.o_result;
            yield return RootScript.HandleLogicErrorWebService(output);
            yield break;
        }

        // The same id goes to StartLevel_Info for the level and to arena_no for the later round
        // calls.
        StartLevel_Info.gameNo = output.o_arena_no;
        arena_no = output.o_arena_no;
        arena_win_cntacc_prev = (short)output.o_win_cnt_accprev;

        // Cleared so that the values from an earlier opponent are not sent with this round.
        // Battle-user sets them again.
        myRmdPoint = 0;
        enemyRmdPoint = 0;
        // Resyncs the arena play coin from the server's remaining count and elapsed seconds.
        Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.Arena).SetServerSyncInfo(output.o_remain_play_coin, output.o_passed_sec);
        Player_Info.instance.Arena_win_cnt_acc = (short)output.o_win_cnt_acc;
        Player_Info.instance.Gem = (uint)output.o_cur_gemstone;
    }


    /// <summary>
    /// Fetches an opponent for the current arena_no. The XignCode update is awaited first so that
    /// the hash computed next uses fresh state. The currency type is passed through to the server
    /// as given.
    /// </summary>
    public IEnumerator Coroutine_P_ARENA_BATTLE_USER_R(byte i_currency_type)
    {
        yield return RootScript.StartRootCoroutine(PlatformService.instance.Coroutine_UpdateXignCode());

        WebServiceFacade<Arena> webFacade = new WebServiceFacade<Arena>();

        string hash = PlatformService.instance.GetXignCodeHash(CryptoFacade.XcSeed);

        CoroutineExention.Coroutine<o_arena_battle_user_r> arEncrypt = CryptoFacade.EncryptCallServiceEx<o_arena_battle_user_r, i_arena_battle_user_r, Arena>(
            webFacade, webFacade.Service.P_ARENA_BATTLE_USER_R, webFacade.Service.BeginSP_CALL_RAW, webFacade.Service.EndSP_CALL_RAW
            , new i_arena_battle_user_r()
            {
                i_user_no = Player_Info.instance.User_no,
                i_arena_no = arena_no,
                currency_type = i_currency_type,
                xhash = hash
            });

        yield return arEncrypt.coroutine;

        o_arena_battle_user_r output = arEncrypt.Value;

        if (output.o_result != (int)GameServerResult.SUCCESS)
        {
            int result = output.o_result;
            yield return RootScript.HandleLogicErrorWebService(output);
            yield return output.o_result;
        }

        // Stored for round start and round end, which read the target user number and level from
        // it.
        enemyUserInfo = output;
        myRmdPoint = output.o_user_rmd;
        enemyRmdPoint = output.o_target_rmd;

        Player_Info.instance.Gem = (uint)output.o_cur_gemstone;
        Player_Info.instance.Gold = (uint)output.o_cur_money;
    }

    /// <summary>
    /// Tells the server the round is starting. It sends the opponent, the used characters, the
    /// stored points and the keep-win flag, and on success records the game start time.
    /// </summary>
    public IEnumerator Coroutine_P_ARENA_ROUND_START_U()
    {
        yield return RootScript.StartRootCoroutine(PlatformService.instance.Coroutine_UpdateXignCode());

        WebServiceFacade<Arena> webFacade = new WebServiceFacade<Arena>();

        // Read before the call. The keep-win coroutine sets it to 1, and it is cleared after a
        // successful start, so one round start carries it.
        sbyte keep_win = Player_Info.instance.Arena_last_keep_win;

        string hash = PlatformService.instance.GetXignCodeHash(CryptoFacade.XcSeed);

        CoroutineExention.Coroutine<o_arena_round_start_u> arEncrypt = CryptoFacade.EncryptCallServiceEx<o_arena_round_start_u, i_arena_round_start_u, Arena>(
            webFacade, webFacade.Service.P_ARENA_ROUND_START_U, webFacade.Service.BeginSP_CALL_RAW, webFacade.Service.EndSP_CALL_RAW
            , new i_arena_round_start_u()
            {
                i_user_no = Player_Info.instance.User_no,
                i_arena_no = arena_no,
                i_cur_win_cnt_acc = Player_Info.instance.Arena_win_cnt_acc,
                i_target_user_no = enemyUserInfo.o_target_user_no,
                i_target_user_level = enemyUserInfo.o_target_user_level,
                i_used_char_list = Player_Info.instance.MakeUsedCharInfoList(false).ToArray(),
                i_keep_win = keep_win,
                i_target_rmd = enemyRmdPoint,
                i_user_rmd = myRmdPoint,
                xhash = hash
            });

        yield return arEncrypt.coroutine;

        o_arena_round_start_u output = arEncrypt.Value;

        if (output.o_result != (int)GameServerResult.SUCCESS)
        {
            int result = output.o_result;
            yield return RootScript.HandleLogicErrorWebService(output);
            yield return output.o_result;
        }

        // Cleared after a successful start so that later rounds do not repeat the flag.
        Player_Info.instance.Arena_last_keep_win = 0;
        StartLevel_Info.game_start_time = output.o_game_start_time;
    }

    /// <summary>
    /// Reports the round result, given as win flag, rank and honor points taken and play seconds,
    /// together with auto-battle and auto-skill flags sent as 1 or 0. On success it copies the
    /// server's updated arena counters and guild values into the player state.
    /// </summary>
    public IEnumerator Coroutine_P_ARENA_ROUND_END_U(bool i_win, int i_takeRankPoint, int i_takeHonorPoint, int i_playTime)
    {
        byte winFlag = 0;
        if (i_win == true)
            winFlag = 1;

        // The ranking option string is built before the XignCode update and sent as i_pub_data.
        string rankOpt = RankingManager.instance.GetRankingOpt(RankingManager.eRankingType.Arena);

        yield return RootScript.StartRootCoroutine(PlatformService.instance.Coroutine_UpdateXignCode());

        WebServiceFacade<Arena> webFacade = new WebServiceFacade<Arena>();

        string hash = PlatformService.instance.GetXignCodeHash(CryptoFacade.XcSeed);

        CoroutineExention.Coroutine<o_arena_round_end_u> arEncrypt = CryptoFacade.EncryptCallServiceEx<o_arena_round_end_u, i_arena_round_end_u, Arena>(
            webFacade, webFacade.Service.P_ARENA_ROUND_END_U, webFacade.Service.BeginSP_CALL_RAW, webFacade.Service.EndSP_CALL_RAW
            , new i_arena_round_end_u()
            {
                i_user_no = Player_Info.instance.User_no,
                i_arena_no = arena_no,
                i_win_flag = winFlag,
                i_rank_point = i_takeRankPoint,
                i_honor_point = i_takeHonorPoint,
                i_cur_win_cnt_acc = Player_Info.instance.Arena_win_cnt_acc,
                i_target_user_no = enemyUserInfo.o_target_user_no,
                i_pub_data = rankOpt,
                xhash = hash,
                i_auto_battle_cnt = (GameOption.autoBattle ? (sbyte)1 : (sbyte)0),
                i_auto_skill_cnt = (GameOption.autoSkill ? (sbyte)1 : (sbyte)0),
                i_play_real_sec = i_playTime,
            });

        yield return arEncrypt.coroutine;

        o_arena_round_end_u output = arEncrypt.Value;

        if (output.o_result != (int)GameServerResult.SUCCESS)
        {
            int result = output.o_result;
            yield return RootScript.HandleLogicErrorWebService(output);

            yield break;
        }

        // The server's values replace the local ones, so the client shows what the server computed
        // rather than what was sent.
        Player_Info.instance.Arena_win_cnt_acc = (short)output.o_win_cnt_acc;
        Player_Info.instance.Arena_rank_point = (SecureInt)output.o_cur_rank_point;
        Player_Info.instance.Honor_point = output.o_cur_honor_point;
        Player_Info.instance.Arena_win_cnt_accmax = output.o_win_cnt_accmax;
        Player_Info.instance.Arena_win_count = (SecureInt)output.o_win_cnt;
        Player_Info.instance.Arena_defeat_count = (SecureInt)output.o_defeat_cnt;

        // Guild values are touched only when the server reports a score change and the player has
        // guild info loaded.
        if (output.o_is_changed_score == 1 && GuildManager.instance.MyGuildInfo != null)
        {
            GuildManager.instance.MyGuildInfo.guild_Point = output.o_after_clan_score;
            GuildUserinfo userInfo = GuildManager.instance.FindGuildUser(Player_Info.instance.User_no);
            if (userInfo != null)
            {
                // The differences are taken before userInfo is overwritten. Example: a clan score
                // going from 1200 to 1250 gives getGuildPoint 50, and loyalty of 40 before with 55
                // now gives getServicePoint 15.
                StartLevel_Info.getGuildPoint = (int)(output.o_after_clan_score - output.o_before_clan_score);
                StartLevel_Info.getServicePoint = (int)(output.o_cur_loyalty - userInfo.loyalty);
                userInfo.score = output.o_cur_score;
                userInfo.loyalty = output.o_cur_loyalty;
            }
        }

    }

    /// <summary>
    /// Pays gems to keep the streak from the given previous win count for the current round. On
    /// success it updates the win count, the streak flag, the gem total and the game start time.
    /// </summary>
    public IEnumerator Coroutine_P_ARENA_ROUND_KEEPWIN_U(int keepwin_gemstone, short i_winCount)
    {
        WebServiceFacade<Arena> webFacade = new WebServiceFacade<Arena>();

        CoroutineExention.Coroutine<o_arena_round_keepwin_u> arEncrypt = CryptoFacade.EncryptCallServiceEx<o_arena_round_keepwin_u, i_arena_round_keepwin_u, Arena>(
            webFacade, webFacade.Service.P_ARENA_ROUND_KEEPWIN_U, webFacade.Service.BeginSP_CALL_RAW, webFacade.Service.EndSP_CALL_RAW
            , new i_arena_round_keepwin_u()
            {
                i_user_no = Player_Info.instance.User_no,
                i_arena_no = arena_no,
                i_use_gemstone = keepwin_gemstone,
                i_prev_win_cnt_acc = i_winCount
            });

        yield return arEncrypt.coroutine;

        o_arena_round_keepwin_u output = arEncrypt.Value;

        if (output.o_result != (int)GameServerResult.SUCCESS)
        {
            int result = output.o_result;
            yield return RootScript.HandleLogicErrorWebService(output);

            yield break;
        }

        Player_Info.instance.Arena_win_cnt_acc = (short)output.o_win_cnt_acc;

        // A nonzero resulting win count marks the streak as kept, so the next round start sends
        // i_keep_win = 1.
        if (output.o_win_cnt_acc != 0)
        {
            Player_Info.instance.Arena_last_keep_win = 1;
        }

        // The baseline is cleared once the streak has been handled.
        arena_win_cntacc_prev = 0;
        Player_Info.instance.Gem = (uint)output.o_cur_gemstone;
        StartLevel_Info.game_start_time = output.o_game_start_time;

    }

    /// <summary>
    /// Loads the battle records and rebuilds the revenge list, at most once an hour. Example: after
    /// a fetch at 10:00, a call at 10:30 returns at once, and a call at 11:01 queries the server
    /// again.
    /// </summary>
    public IEnumerator Coroutine_P_ARENA_BATTLE_RECORD_R()
    {
        if (RefreshTime != DateTime.MinValue &&
            RefreshTime.AddHours(1) > System.DateTime.Now)
            yield break;

        WebServiceFacade<Arena> webFacade = new WebServiceFacade<Arena>();

        CoroutineExention.Coroutine<o_arena_battle_record_r> arencrypt = CryptoFacade.EncryptCallServiceEx<o_arena_battle_record_r, i_arena_battle_record_r, Arena>(webFacade, webFacade.Service.P_ARENA_BATTLE_RECORD_R,
            webFacade.Service.BeginSP_CALL_RAW, webFacade.Service.EndSP_CALL_RAW, new i_arena_battle_record_r()
            {
                i_user_no = Player_Info.instance.User_no
            });

        yield return arencrypt.coroutine;

        o_arena_battle_record_r output = arencrypt.Value;

        // A null response ends the call without updating RefreshTime, so the next call retries.
        if (output == null) yield break;

        if (output.o_result != (int)GameServerResult.SUCCESS)
        {
            int result = output.o_result;
            switch (result)
            {
                // "No records" counts as a completed fetch and starts the throttle. The existing
                // list is neither cleared nor handled as an error.
                case (int)GameServerResult.RESULT_ARENA_BATTLERECORD_NOT_EXISTS:
                    {
                        RefreshTime = System.DateTime.Now;
                    }
                    break;
                default:
                    {
                        yield return RootScript.HandleLogicErrorWebService(output);
                    }
                    break;
            }

            yield break;
        }

        RefreshTime = System.DateTime.Now;
        // Cleared only after a successful response, so failures keep the previous list.
        m_RevengeList.Clear();

        foreach (var battle_Info in output.records)
        {
            if (battle_Info == null)
                continue;

            // pub_data is '|'-separated and field 0 is a version. Only version 1 adds an entry,
            // and other versions are skipped silently. Field 1 is the hero index and field 3, when
            // present, is the user name, while field 2 is not read. Example: "1|25|7|Alpha" gives
            // hero index 25 and the name Alpha.
            if (!string.IsNullOrEmpty(battle_Info.pub_data))
            {
                try
                {
                    string[] data = battle_Info.pub_data.Split('|');

                    int version = 0;
                    int heroIndex = 0;
                    version = int.Parse(data[0]);
                    switch (version)
                    {
                        case 1:   //버전 1만 존재
                            {
                                heroIndex = int.Parse(data[1]);

                                Revenge_User temp = new Revenge_User();
                                temp.battle_record = battle_Info;
                                // Builds the displayed hero from the index alone, using the fixed
                                // numbers shown for the other arguments.
                                temp.Hero = Player_Info.instance.CreateHero_ByIndex(heroIndex, 1, 0, 0, 0, 0, 0);

                                if (data.Length >= 4)
                                    temp.UserName = data[3];

                                m_RevengeList.Add(temp);
                            }
                            break;
                    }
                }
                catch (Exception e)
                {
                    Debug.LogWarning("public_data meta exception : " + e.Message);
                }
            }

        }
    }

    /// <summary>
    /// Set by the revenge-start coroutine and read by Coroutine_RevengeStart after that coroutine
    /// finishes.
    /// </summary>
    bool loadFail;
    /// <summary>
    /// Starts a revenge round against a record's attacker and sends the current honor points. The
    /// response is stored in revengeUserInfo for the level setup.
    /// </summary>
    public IEnumerator Coroutine_P_ARENA_REVENGE_START_U(long i_SeqNo, long target_user_no, short target_user_level)
    {
        loadFail = false;
        WebServiceFacade<Arena> webFacade = new WebServiceFacade<Arena>();

        CoroutineExention.Coroutine<o_arena_revenge_start_u> arEncrypt = CryptoFacade.EncryptCallServiceEx<o_arena_revenge_start_u, i_arena_revenge_start_u, Arena>(
            webFacade, webFacade.Service.P_ARENA_REVENGE_START_U, webFacade.Service.BeginSP_CALL_RAW, webFacade.Service.EndSP_CALL_RAW
            , new i_arena_revenge_start_u()
            {
                i_user_no = Player_Info.instance.User_no,
                i_seq_no = i_SeqNo,
                i_honor_point_s = Player_Info.instance.Honor_point,
                i_target_user_no = target_user_no,
                i_target_user_level = target_user_level,
            });

        yield return arEncrypt.coroutine;

        o_arena_revenge_start_u output = arEncrypt.Value;

        if (output == null)
        {
            // A null response is marked as a failure so that Coroutine_RevengeStart aborts before
            // building the battle.
            loadFail = true;
            yield break;
        }

        if (output.o_result != (int)GameServerResult.SUCCESS)
        {
            loadFail = true;
            int result = output.o_result;
            yield return RootScript.HandleLogicErrorWebService(output);
            yield return output.o_result;
        }
        revengeUserInfo = output;
    }

    /// <summary>
    /// Reports the revenge result using revenge_seq_no, so Coroutine_RevengeStart must have set it
    /// earlier. On success only the honor points are updated.
    /// </summary>
    public IEnumerator Coroutine_P_ARENA_REVENGE_END_U(sbyte i_WinFlag, int i_playTime)
    {
        WebServiceFacade<Arena> webFacade = new WebServiceFacade<Arena>();

        CoroutineExention.Coroutine<o_arena_revenge_end_u> arEncrypt = CryptoFacade.EncryptCallServiceEx<o_arena_revenge_end_u, i_arena_revenge_end_u, Arena>(
            webFacade, webFacade.Service.P_ARENA_REVENGE_END_U, webFacade.Service.BeginSP_CALL_RAW, webFacade.Service.EndSP_CALL_RAW
            , new i_arena_revenge_end_u()
            {
                i_user_no = Player_Info.instance.User_no,
                i_seq_no = revenge_seq_no,
                i_win_flag = i_WinFlag,
                i_honor_point_s = Player_Info.instance.Honor_point,
                i_play_real_sec = i_playTime,
                i_auto_battle_cnt = (GameOption.autoBattle ? (sbyte)1 : (sbyte)0),
                i_auto_skill_cnt = (GameOption.autoSkill ? (sbyte)1 : (sbyte)0),
            });
        yield return arEncrypt.coroutine;

        o_arena_revenge_end_u output = arEncrypt.Value;

        if (output == null)
        {
            yield break;
        }

        if (output.o_result != (int)GameServerResult.SUCCESS)
        {
            int result = output.o_result;
            yield return RootScript.HandleLogicErrorWebService(output);

            yield break;
        }
        Player_Info.instance.Honor_point = output.o_cur_honor_point;
    }

    /// <summary>
    /// Blocks a second reward claim while one is in flight. Each exit of the claim coroutine clears
    /// it again.
    /// </summary>
    bool getRevengeReward = false;
    /// <summary>
    /// Ignores the request while a claim is pending or when the sequence number is 0. Otherwise it
    /// sets the guard and starts the claim on the root coroutine runner.
    /// </summary>
    public void OnRevengeReward(long i_SeqNo)
    {
        if (getRevengeReward)
            return;

        if (i_SeqNo == 0)
            return;

        getRevengeReward = true;

        RootScript.StartRootCoroutine(Coroutine_P_ARENA_BATTLE_RECORD_REWARD_U(i_SeqNo));
    }

    /// <summary>
    /// Claims the honor reward for a battle record. It then updates honor, removes the entry, waits
    /// for the revenge panel to refresh and shows the amount gained.
    /// </summary>
    public IEnumerator Coroutine_P_ARENA_BATTLE_RECORD_REWARD_U(long i_SeqNo)
    {
        WebServiceFacade<Arena> webFacade = new WebServiceFacade<Arena>();

        CoroutineExention.Coroutine<o_arena_battle_record_reward_u> arEncrypt = CryptoFacade.EncryptCallServiceEx<o_arena_battle_record_reward_u, i_arena_battle_record_reward_u, Arena>(
            webFacade, webFacade.Service.P_ARENA_BATTLE_RECORD_REWARD_U, webFacade.Service.BeginSP_CALL_RAW, webFacade.Service.EndSP_CALL_RAW
            , new i_arena_battle_record_reward_u()
            {
                i_user_no = Player_Info.instance.User_no,
                i_seq_no = i_SeqNo,
            });

        yield return arEncrypt.coroutine;

        o_arena_battle_record_reward_u output = arEncrypt.Value;

        if (output == null)
        {
            getRevengeReward = false;
            yield break;
        }

        if (output.o_result != (int)GameServerResult.SUCCESS)
        {
            getRevengeReward = false;
            int result = output.o_result;
            yield return RootScript.HandleLogicErrorWebService(output);
            yield break;
        }

        // Computed before Honor_point is overwritten. Example: 300 before and 450 from the server
        // gives 150 in the message.
        int honorAmount = output.o_cur_honor_point - Player_Info.instance.Honor_point;
        Player_Info.instance.Honor_point = output.o_cur_honor_point;

        RemoveRevengeList(i_SeqNo);
        yield return RootScript.StartRootCoroutine(PanelRoot.Get<UIPanel_Revenge>().Coroutine_ReFreshList());
        string msg = string.Format(LocaleString.Find("Lobby.Mail.TakeHonorPT"), honorAmount);
        PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(msg);

        getRevengeReward = false;
    }

    /// <summary>
    /// Set while a revenge setup is in progress, so that repeated OnRevengeStart calls are ignored.
    /// </summary>
    bool startRevenge = false;
    public void OnRevengeStart(Revenge_User i_revenger)
    {
        if (startRevenge == true)
            return;

        if (i_revenger == null)
        {
            startRevenge = false;
            return;
        }

        RootScript.StartRootCoroutine(Coroutine_RevengeStart(i_revenger));
    }

    /// <summary>
    /// Prepares and launches a revenge battle. It starts the round on the server, fills
    /// StartLevel_Info with the player's party and the rebuilt enemy party, then loads the level.
    /// Each abort path clears startRevenge.
    /// </summary>
    IEnumerator Coroutine_RevengeStart(Revenge_User i_revenger)
    {
        // Zero until setup succeeds. It receives the record's sequence number only near the end of
        // the setup.
        revenge_seq_no = 0;

        startRevenge = true;

        // Level and reward data are cleared before filling so that nothing from a previous battle
        // leaks in.
        StartLevel_Info.Clear();
        Reward_Info.instance.RewardItemList.Clear();

        yield return RootScript.StartRootCoroutine(Coroutine_P_ARENA_REVENGE_START_U(i_revenger.battle_record.seq_no, 
            i_revenger.battle_record.attack_user_no, i_revenger.battle_record.user_level));


        // Set by the revenge-start coroutine when the response is null or reports an error.
        if (loadFail == true)
        {
            startRevenge = false;
            yield break;
        }

        // A missing stage record aborts the revenge before any party data is built.
        Stage_Info recordStageInfo = WorldMapManager.instance.FindRecordStageInfo(9001);
        if (recordStageInfo == null)
        {
            startRevenge = false;
            yield break;
        }
        StartLevel_Info.recordStageInfo = recordStageInfo;

        // 내캐릭터들 셋팅
        Play_Hero_Info[] partyList = new Play_Hero_Info[3];
        // Party slots below ePartySlot.Max are built into the array at the index equal to their
        // slot value, which the 3-element array must be able to hold. Slots not present in
        // CurrentPartyList stay null.
        var teamDeckBuffList = Player_Info.instance.CurrentTeamDeckEffectList_SkillIndex;
        foreach (var item in Player_Info.instance.CurrentPartyList)
        {
            if (item.Key < Player_Info.ePartySlot.Max)
            {
                Play_Hero_Info playHeroInfo = Builder_Play_Hero_Info.Build((int)item.Value.index, item.Value.lv,
                                                                            item.Value.enchant_lv, item.Value.transcend_Step, (int)item.Value.exp, item.Value.char_no
                                                                            , item.Value.Runes(), (SecureInt)0, teamDeckBuffList, Player_Info.instance.UserLvExtensionInfo.CurrentStatus, item.Value.EssenceStempList);

                playHeroInfo.recordHeroInfo = item.Value.recordHeroInfo;

                partyList[(int)item.Key] = playHeroInfo;        // 덱 슬롯 위치로 담기
            }
        }

        StartLevel_Info.partyList = partyList;
        StartLevel_Info.playerNickName = Player_Info.instance.NicName;
        
        if (RevengeUserInfo != null)
        {
            List<SecureInt> enemyTeamDeckBuffList = new List<SecureInt>();

            // The enemy team-deck effect needs the first three heroes. A hero-based match is tried
            // first and then a type-based one, and a result of 0 means no effect is added.
            if (RevengeUserInfo.char_infos.Length >= 3)
            {
                int enemyTeamTeckIndex = Player_Info.instance.FindTeamDeckEffectIndex(Record_TeamDeckEffect_Info.eDeckType.hero,
                    RevengeUserInfo.char_infos[0].char_index, RevengeUserInfo.char_infos[1].char_index, RevengeUserInfo.char_infos[2].char_index);
                if (enemyTeamTeckIndex == 0)
                {
                    enemyTeamTeckIndex = Player_Info.instance.FindTeamDeckEffectIndex(Record_TeamDeckEffect_Info.eDeckType.type,
                    RevengeUserInfo.char_infos[0].char_index, RevengeUserInfo.char_infos[1].char_index, RevengeUserInfo.char_infos[2].char_index);
                }

                if (enemyTeamTeckIndex != 0)
                {
                    enemyTeamDeckBuffList.Add((SecureInt)enemyTeamTeckIndex);
                }
            }


            // Counts built heroes so that at most the first three entries of char_infos are used.
            int index = 0;
            // Keyed by slot_no so that the enemies come out in slot order. Two entries with the
            // same slot_no would make Add throw ArgumentException.
            SortedList<int, Play_Hero_Info> enemyPartyList = new SortedList<int, Play_Hero_Info>();
            foreach (var temp in RevengeUserInfo.char_infos)
            {
                if (index >= 3)
                    break;

                // Rune slots 0 to 11 map to keys 0 to 11, and slots whose value is 0 are left out.
                Dictionary<int, SecureInt> RuneList = new Dictionary<int, SecureInt>();
                if (temp.rune_0 != 0) RuneList.Add(0, (SecureInt)((int)temp.rune_0));
                if (temp.rune_1 != 0) RuneList.Add(1, (SecureInt)((int)temp.rune_1));
                if (temp.rune_2 != 0) RuneList.Add(2, (SecureInt)((int)temp.rune_2));
                if (temp.rune_3 != 0) RuneList.Add(3, (SecureInt)((int)temp.rune_3));
                if (temp.rune_4 != 0) RuneList.Add(4, (SecureInt)((int)temp.rune_4));
                if (temp.rune_5 != 0) RuneList.Add(5, (SecureInt)((int)temp.rune_5));
                if (temp.rune_6 != 0) RuneList.Add(6, (SecureInt)((int)temp.rune_6));
                if (temp.rune_7 != 0) RuneList.Add(7, (SecureInt)((int)temp.rune_7));
                if (temp.rune_8 != 0) RuneList.Add(8, (SecureInt)((int)temp.rune_8));
                if (temp.rune_9 != 0) RuneList.Add(9, (SecureInt)((int)temp.rune_9));
                if (temp.rune_10 != 0) RuneList.Add(10, (SecureInt)((int)temp.rune_10));
                if (temp.rune_11 != 0) RuneList.Add(11, (SecureInt)((int)temp.rune_11));

                // Built from fields of the whole response, so every enemy hero gets the same
                // extension status. Fields equal to 0 are omitted.
                Dictionary<string, SecureInt> enemyExtensionStatus = new Dictionary<string, SecureInt>();

                if (RevengeUserInfo.o_R1 != 0) enemyExtensionStatus.Add("R1", (SecureInt)(RevengeUserInfo.o_R1));
                if (RevengeUserInfo.o_R2 != 0) enemyExtensionStatus.Add("R2", (SecureInt)(RevengeUserInfo.o_R2));
                if (RevengeUserInfo.o_R3 != 0) enemyExtensionStatus.Add("R3", (SecureInt)(RevengeUserInfo.o_R3));
                if (RevengeUserInfo.o_R4 != 0) enemyExtensionStatus.Add("R4", (SecureInt)(RevengeUserInfo.o_R4));

                if (RevengeUserInfo.o_B1 != 0) enemyExtensionStatus.Add("B1", (SecureInt)(RevengeUserInfo.o_B1));
                if (RevengeUserInfo.o_B2 != 0) enemyExtensionStatus.Add("B2", (SecureInt)(RevengeUserInfo.o_B2));
                if (RevengeUserInfo.o_B3 != 0) enemyExtensionStatus.Add("B3", (SecureInt)(RevengeUserInfo.o_B3));
                if (RevengeUserInfo.o_B4 != 0) enemyExtensionStatus.Add("B4", (SecureInt)(RevengeUserInfo.o_B4));

                if (RevengeUserInfo.o_G1 != 0) enemyExtensionStatus.Add("G1", (SecureInt)(RevengeUserInfo.o_G1));
                if (RevengeUserInfo.o_G2 != 0) enemyExtensionStatus.Add("G2", (SecureInt)(RevengeUserInfo.o_G2));
                if (RevengeUserInfo.o_G3 != 0) enemyExtensionStatus.Add("G3", (SecureInt)(RevengeUserInfo.o_G3));
                if (RevengeUserInfo.o_G4 != 0) enemyExtensionStatus.Add("G4", (SecureInt)(RevengeUserInfo.o_G4));

                foreach (var temp2 in enemyExtensionStatus)
                {
                    Debug.Log("=================   " + temp2.Key + " : " + temp2.Value);
                }

                Dictionary<int, HeroEssenceStempInfoDesc> essenceStampList = Player_Info.instance.GetUltimateDataInfo(temp.ultimate_data);

                // Builds the enemy hero from the response values, using 0 for the arguments that
                // the player-side build fills from its own data.
                Play_Hero_Info playHeroInfo = Builder_Play_Hero_Info.Build(temp.char_index, (SecureInt)temp.char_level,
                    (SecureInt)temp.enchant_level, (SecureInt)temp.enchant_level2, 0, 0, RuneList, (SecureInt)0, enemyTeamDeckBuffList,
                    enemyExtensionStatus, essenceStampList);

                playHeroInfo.recordHeroInfo = GameDatabase.FindRecord("Table_Hero_Info", temp.char_index) as Record_Hero_Info;

                // 슬롯 위치로 담기
                enemyPartyList.Add((int)temp.slot_no, playHeroInfo);

                index++;
            }

            // Values come out in ascending slot order. Example: slots 2, 0, 1 become an enemyList
            // ordered 0, 1, 2.
            List<Play_Hero_Info> enemyList = new List<Play_Hero_Info>(enemyPartyList.Values);

            StartLevel_Info.enemyList = enemyList.ToArray();
            StartLevel_Info.enemyNickName = i_revenger.UserName;
            StartLevel_Info.enemyWinMessage = RevengeUserInfo.o_target_victory_msg;

            StartLevel_Info.preQuestCompleteCount = QuestManager.instance.QuestCompleteCount;
            // An empty victory message from the server falls back to the localized default.
            if (string.IsNullOrEmpty(RevengeUserInfo.o_target_victory_msg))
                StartLevel_Info.enemyWinMessage = LocaleString.Find("Arena.DefaultWinMessage");

            // Stored here for Coroutine_P_ARENA_REVENGE_END_U to send after the battle.
            revenge_seq_no = i_revenger.battle_record.seq_no; ;

            StartLevel_Info.revengeMode = true; // 리벤지 결과 처리 처리

            // The record leaves the revenge list, the guard is cleared, and the level is loaded,
            // in that order.
            RemoveRevengeList(i_revenger.battle_record.seq_no);
            startRevenge = false;

            ((Component)SceneState_SelectChar.instance).GetComponent<SceneState_SelectChar>().FadeOutLoadLevel("Level");
        }
    }
    #endregion


    #region Monster 관련
    /// <summary>
    /// Creates a monster-arena round and syncs the monster play coin and the gems. Unlike the
    /// normal create, monster_arena_no is not cleared first, so a failed create leaves the previous
    /// id in place.
    /// </summary>
    public IEnumerator Coroutine_P_MINOR_ARENA_ROUND_C(bool i_useGem)
    {

        byte useGem = 0;
        if (i_useGem == true)
            useGem = 1;

        WebServiceFacade<Arena> webFacade = new WebServiceFacade<Arena>();

        CoroutineExention.Coroutine<o_minor_arena_round_c> arenround = CryptoFacade.EncryptCallServiceEx<o_minor_arena_round_c, i_minor_arena_round_c, Arena>(webFacade, 
            webFacade.Service.P_MINOR_ARENA_ROUND_C,
            webFacade.Service.BeginSP_CALL_RAW, webFacade.Service.EndSP_CALL_RAW, new i_minor_arena_round_c() { i_user_no = Player_Info.instance.User_no, use_gemstone = useGem });

        yield return arenround.coroutine;

        o_minor_arena_round_c output = arenround.Value;

        if (output.o_result != (int)GameServerResult.SUCCESS)
        {
            int result = output.o_result;
            yield return RootScript.HandleLogicErrorWebService(output);
            yield break;
        }

        StartLevel_Info.gameNo = output.o_arena_no;

        monster_arena_no = output.o_arena_no;
        Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.Monster).SetServerSyncInfo(output.o_remain_play_coin, output.o_passed_sec);
        Player_Info.instance.Gem = (uint)output.o_cur_gemstone;
    }


    /// <summary>
    /// Fetches a monster-arena opponent for monster_arena_no. It stores the response and points for
    /// the monster round start and end, and updates the gems and gold.
    /// </summary>
    public IEnumerator Coroutine_P_MINOR_ARENA_BATTLE_USER_R(byte i_currency_type)
    {
        yield return RootScript.StartRootCoroutine(PlatformService.instance.Coroutine_UpdateXignCode());

        WebServiceFacade<Arena> webFacade = new WebServiceFacade<Arena>();
        string hash = PlatformService.instance.GetXignCodeHash(CryptoFacade.XcSeed);

        CoroutineExention.Coroutine<o_minor_arena_battle_user_r> arenbattle =
            CryptoFacade.EncryptCallServiceEx<o_minor_arena_battle_user_r, i_minor_arena_battle_user_r, Arena>(webFacade,
             webFacade.Service.P_MINOR_ARENA_BATTLE_USER_R, webFacade.Service.BeginSP_CALL_RAW, webFacade.Service.EndSP_CALL_RAW, new i_minor_arena_battle_user_r()
            {
                i_user_no = Player_Info.instance.User_no,
                i_arena_no = monster_arena_no,
                currency_type = i_currency_type,
                xhash = hash
            });

        yield return arenbattle.coroutine;

        o_minor_arena_battle_user_r output = arenbattle.Value;

        if (output.o_result != (int)GameServerResult.SUCCESS)
        {
            int result = output.o_result;
            yield return RootScript.HandleLogicErrorWebService(output);
            yield return output.o_result;
        }

        monster_enemyUserInfo = output;
        monsterMyRmdPoint = output.o_user_rmd;
        monsterEnemyRmdPoint = output.o_target_rmd;

        Player_Info.instance.Gem = (uint)output.o_cur_gemstone;
        Player_Info.instance.Gold = (uint)output.o_cur_money;
    }

    /// <summary>
    /// Starts a monster round with the stored opponent and the used monster character list. It
    /// sends the monster keep-win flag and clears it after a successful start.
    /// </summary>
    public IEnumerator Coroutine_P_MINOR_ARENA_ROUND_START_U()
    {
        yield return RootScript.StartRootCoroutine(PlatformService.instance.Coroutine_UpdateXignCode());

        WebServiceFacade<Arena> webFacade = new WebServiceFacade<Arena>();

        sbyte keep_win = Player_Info.instance.Monster_last_keep_win;

        string hash = PlatformService.instance.GetXignCodeHash(CryptoFacade.XcSeed);

        CoroutineExention.Coroutine<o_minor_arena_round_start_u> arenround =
                CryptoFacade.EncryptCallServiceEx<o_minor_arena_round_start_u, i_minor_arena_round_start_u, Arena>(webFacade,
                webFacade.Service.P_MINOR_ARENA_ROUND_START_U, webFacade.Service.BeginSP_CALL_RAW, webFacade.Service.EndSP_CALL_RAW, new i_minor_arena_round_start_u()
                  {
                      i_user_no = Player_Info.instance.User_no,
                      i_arena_no = monster_arena_no,
                      i_target_user_no = monster_enemyUserInfo.o_target_user_no,
                      i_target_user_level = monster_enemyUserInfo.o_target_user_level,
                      i_used_char_list = Player_Info.instance.MakeUsedMonsterCharInfoList().ToArray(),
                      i_keep_win = keep_win,
                      i_target_rmd = monsterEnemyRmdPoint,
                      i_user_rmd = monsterMyRmdPoint,
                      xhash = hash
                  });

        yield return arenround.coroutine;

        o_minor_arena_round_start_u output = arenround.Value;

        if (output.o_result != (int)GameServerResult.SUCCESS)
        {
            int result = output.o_result;
            yield return RootScript.HandleLogicErrorWebService(output);
            yield return output.o_result;
        }

        Player_Info.instance.Monster_last_keep_win = 0;
        StartLevel_Info.game_start_time = output.o_game_start_time;

    }

    /// <summary>
    /// Reports a monster round result. Unlike the normal round end, it sends no accumulated win
    /// count, auto flags or play time. On success it updates only the monster rank point, the honor
    /// points and the win and defeat counts.
    /// </summary>
    public IEnumerator Coroutine_P_MINOR_ARENA_ROUND_END_U(bool i_win, int i_takeRankPoint, int i_takeHonorPoint, int i_playTime)
    {
        byte winFlag = 0;
        if (i_win == true)
            winFlag = 1;

        string rankOpt = RankingManager.instance.GetRankingOpt(RankingManager.eRankingType.Monster);

        yield return RootScript.StartRootCoroutine(PlatformService.instance.Coroutine_UpdateXignCode());

        WebServiceFacade<Arena> webFacade = new WebServiceFacade<Arena>();

        string hash = PlatformService.instance.GetXignCodeHash(CryptoFacade.XcSeed);

        CoroutineExention.Coroutine<o_minor_arena_round_end_u> arenround =
            CryptoFacade.EncryptCallServiceEx<o_minor_arena_round_end_u, i_minor_arena_round_end_u, Arena>(webFacade,
            webFacade.Service.P_MINOR_ARENA_ROUND_END_U, webFacade.Service.BeginSP_CALL_RAW, webFacade.Service.EndSP_CALL_RAW, new i_minor_arena_round_end_u()
                                                                      {
                                                                          i_user_no = Player_Info.instance.User_no,
                                                                          i_arena_no = monster_arena_no,
                                                                          i_win_flag = winFlag,
                                                                          i_rank_point = i_takeRankPoint,
                                                                          i_honor_point = i_takeHonorPoint,
                                                                          i_target_user_no = monster_enemyUserInfo.o_target_user_no,
                                                                          i_pub_data = rankOpt,
                                                                          xhash = hash
                                                                      });

        yield return arenround.coroutine;

        o_minor_arena_round_end_u output = arenround.Value;

        if (output.o_result != (int)GameServerResult.SUCCESS)
        {
            int result = output.o_result;
            yield return RootScript.HandleLogicErrorWebService(output);

            yield break;
        }

        Player_Info.instance.Monster_rank_point = (SecureInt)output.o_cur_rank_point;
        Player_Info.instance.Honor_point = output.o_cur_honor_point;
        Player_Info.instance.Monster_win_count = (SecureInt)output.o_win_cnt;
        Player_Info.instance.Monster_defeat_count = (SecureInt)output.o_defeat_cnt;

       
    }
    #endregion
}
