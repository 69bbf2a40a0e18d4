// Stand-in for the arena servers' logic: the asynchronous arena (rounds on play coins, the opponent, the result, the
// keep-win offer, the battle records that revenge reads, the rankings' weekly rewards), the monster arena and the real-time
// arena's exhibition and league rounds, kept per user in memory.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;

static partial class Replies
{
    /// <summary>One attack on a user's arena party: who attacked, whether the party lost (1) or held (0).</summary>
    [Serializable]
    class ArenaRecord
    {
        public long seq, attacker;
        public short level;
        public sbyte defeat;
        public string pub = string.Empty;
        public DateTime time = DateTime.Now;
    }

    /// <summary>One arena's standing (the hero arena, the monster arena, the real-time arena).</summary>
    [Serializable]
    class ArenaState
    {
        public long round, target, searched;   // searched: the round of the last opponent search
        public int coins = CoinMax, rank_point, win, defeat;
        public short win_acc, win_acc_max, win_acc_prev;
        public DateTime coin_time = DateTime.Now;
    }

    partial class Account
    {
        public readonly ArenaState arena = new ArenaState(), monster = new ArenaState();
        public int honor_point;   // also spent by the hero jobs (Replies.Heroes.cs)
        public string victory_message = string.Empty;
        public long revenge_seq;
        public readonly List<ArenaRecord> arena_records = new List<ArenaRecord>();
        public readonly ArenaState pvp = new ArenaState();   // its wins and defeats are this week's
        public int pvp_week, pvp_draw, pvp_total_win, pvp_total_lose, pvp_total_draw;
        public int pvp_rewarded;   // the most wins whose weekly reward (Table_Arena_Net_WeeklyReward) was taken this week
        // The league (the real-time ranking match): its rank points, wins, defeats and draws are the rankings' week's (ArenaWeek).
        public readonly ArenaState league = new ArenaState();
        public int league_draw;
        // The rankings' week (ArenaWeek); by ranking (rankingTypes) the week before's points and the week its reward was taken.
        public int arena_week;
        public int[] last_week = new int[4], rewarded_week = new int[4];
    }

    // Player_Info.cs: the arena, monster arena and real-time arena coins, 10 at most, one back every 30 minutes; 5 gems play without one
    // (UIPanel_BattleArenaNet.PRICE_GEM). A real-time win pays the honor of an arena win's base (RankingManager.GetTakeHonorPoint).
    const int CoinMax = 10, CoinCycle = 30 * 60, CoinGems = 5, PvpWinHonor = 30;
    const uint RerollGold = 1000;   // UIPanel_BattleArenaReady / UIPanel_MonsterBattleReady: cost
    static long lastArenaNo, lastRecordSeq;
    // The rankings whose reward the claim pays (RankingManager's i_reward_type: the arena, the wave, the monster arena, the real-time
    // arena's league), their rewards (a rank's Index, its RewardCount of gems) and the tables of these; the claim's refusal (procedure
    // code + ordinal).
    static readonly string[] rankingTypes = { "AR", "WR", "BR", "PL" };
    static readonly string[] rankingNames = { "battle_score", "wave_mission_score", "minor_battle_score", "pvp_lg_score" };   // RankingManager's rankNames
    static readonly string[] rankingTables = { "Table_Arena_WeeklyReward", "Table_Wave_WeeklyReward", "Table_Monster_Arena_WeeklyReward", "Table_ArenaNet_League_MonthReward" };
    static readonly Dictionary<int, int>[] rankingRewards = rankingTables.Select(t => new Dictionary<int, int>()).ToArray();
    // The keep-win price of a streak (Table_Arena_KeepWin_Price: the price of the highest Successive reached).
    static readonly SortedDictionary<int, int> keepWinPrices = new SortedDictionary<int, int>();
    const int RankingRewardNotDue = 220350001;
    // The real-time arena's weekly win rewards by their wins: the mail's item of the row's gems or honor; the claim's refusal
    // (PVP_OVER_MAX_REWARD_COUNT, which the client answers by reading the week's counts again).
    static readonly Dictionary<int, string> pvpRewards = new Dictionary<int, string>();
    const int PvpRewardNotDue = 221630001;

    static void LoadArena(string tables)
    {
        keepWinPrices.Clear();
        foreach (XmlElement price in Records(Path.Combine(tables, "Table_Arena_KeepWin_Price.xml")))
            keepWinPrices[Int(price, "Successive")] = Int(price, "Price");
        for (int i = 0; i < rankingTables.Length; i++)
        {
            rankingRewards[i].Clear();
            foreach (XmlElement reward in Records(Path.Combine(tables, rankingTables[i] + ".xml")))
                rankingRewards[i][Int(reward, "Index")] = Int(reward, "RewardCount");
        }
        pvpRewards.Clear();
        foreach (XmlElement reward in Records(Path.Combine(tables, "Table_Arena_Net_WeeklyReward.xml")))
        {
            // Its RewardType's gems (E_Type.Gemstone, 2) or honor (E_Type.Point 5, E_PointType.HonorPoint 3).
            int type = Int(reward, "RewardType");
            if (type == (int)Candidate_RewardItem.eRewardType.Gem || type == (int)Candidate_RewardItem.eRewardType.HonorPoint)
                pvpRewards[Int(reward, "WinCount")] = "{\"type\":" + (type == (int)Candidate_RewardItem.eRewardType.Gem ? "2,\"index\":0" : "5,\"index\":3") + ",\"amount\":" + Int(reward, "RewardCount") + "}";
        }
    }

    static partial void Arena(string method, object output, object input, Account account, ref bool done)
    {
        if (account == null) return;
        bool minor = method.StartsWith("P_MINOR_ARENA_");
        ArenaState state = minor ? account.monster : method.StartsWith("P_ARENA_PVP_") ? account.pvp : account.arena;
        done = true;
        if (method.StartsWith("P_GAME_PLAY_BOARD_R"))
        {
            // The arenas' coins as kept here (Player_Info.cs: A the arena, B the monster arena, V the real-time arena), over the
            // boards that Replies.Dungeons.cs fills (the others and Pikun's).
            Dungeons(method, output, input, account, ref done);
            foreach (object board in (Array)Get(output, "p_boards"))
            {
                int arena = "ABV".IndexOf(Get(board, "game_type") as string ?? "-");
                if (arena < 0) continue;
                ArenaState coins = new[] { account.arena, account.monster, account.pvp }[arena];
                long since = Charge(coins);
                Set(board, "p_coin", coins.coins);
                Set(board, "passed_sec", coins.coins == CoinMax ? 0 : since);
            }
            return;
        }
        switch (method)
        {
            case "P_MEMBER_LOGIN":
                Fill(method, output, input, account);
                object user = ((Array)Get(output, "o_user_info")).GetValue(0);
                Set(user, "honor_point", account.honor_point);
                Set(user, "arena_win_cnt_acc", account.arena.win_acc);
                Set(user, "arena_win_cnt_accmax", account.arena.win_acc_max);
                Set(user, "arena_win_count", account.arena.win);
                Set(user, "arena_defeat_count", account.arena.defeat);
                Set(user, "arena_victory_msg", account.victory_message);
                Set(user, "minor_arena_win_count", account.monster.win);
                Set(user, "minor_arena_defeat_count", account.monster.defeat);
                PvpCounts(account, user, "pvp_");
                // The week's most wins whose reward was taken ("PR": the week, the wins).
                object pvpRewarded = Element(output, "o_rewarded");
                Set(pvpRewarded, "reward_type", "PR");
                Set(pvpRewarded, "reward_value", account.pvp_week);
                Set(pvpRewarded, "reward_value2", account.pvp_rewarded);
                LeagueCounts(account, user, "pvp_league_");
                Set(user, "friendship_point", Of(account.user_no).friendship);   // the social side's (Replies.Social.cs)
                Dungeons(method, output, input, account, ref done);
                return;
            case "P_GAME_RECORD_RANK_RESET_U":
                // The rank points that the client takes at sign-in: this week's and, of each ranking whose reward is not taken, the
                // week before's.
                ArenaWeek(account);
                Set(output, "o_arena_rank_point", account.arena.rank_point);
                Set(output, "o_minor_arena_rank_point", account.monster.rank_point);
                Set(output, "o_wave_rank_point", account.wave_rank_point);
                Set(output, "o_pvp_league_rank_point", account.league.rank_point);
                Set(output, "o_cur_rank_month", account.arena_week);
                string[] prev = { "o_prev_arena_week", "o_prev_wave_week", "o_prev_minor_arena_week", "o_prev_pvp_league_month" };
                for (int i = 0; i < prev.Length; i++)
                    Set(output, prev[i], account.rewarded_week[i] == account.arena_week ? 0 : account.last_week[i]);
                return;
            case "P_ARENA_ROUND_C":
            case "P_MINOR_ARENA_ROUND_C":
            case "P_ARENA_PVP_ROUND_START":
                // A round takes a coin, or 5 gems when asked and there is none left; a real-time round is a game of its own.
                long passed = Charge(state);
                if (state.coins > 0)
                {
                    if (state.coins-- == CoinMax) state.coin_time = DateTime.Now;
                }
                else if (Number(input, "use_gemstone") == 1 && account.gem_stone >= CoinGems)
                    account.gem_stone -= CoinGems;
                else
                {
                    Set(output, "o_result", (int)GameServerResult.SP_ERROR_NULL);
                    return;
                }
                state.round = NextNo(ref lastArenaNo);
                Set(output, "o_arena_no", state.round);
                Set(output, "o_remain_play_coin", state.coins);
                Set(output, "o_passed_sec", state.coins == CoinMax ? 0 : passed);
                Set(output, "o_win_cnt_acc", state.win_acc);
                Set(output, "o_win_cnt_accprev", state.win_acc_prev);
                Set(output, "o_cur_gemstone", account.gem_stone);
                if (state != account.pvp) return;
                account.last_game_no = NextNo(ref lastGameNo);
                Set(output, "o_game_no", account.last_game_no);
                PvpCounts(account, output, "o_");
                return;
            case "P_ARENA_PVP_LEAGUE_ROUND_START":
                // A play of the league's board (Replies.cs), and the league's counts.
                Fill(method, output, input, account);
                LeagueCounts(account, output, "o_");
                return;
            case "P_ARENA_PVP_ROUND_START_U":
            case "P_ARENA_PVP_LEAGUE_ROUND_START_U":
                return;   // the round keeps the game of its start (the generic answer would give it another)
            case "P_ARENA_PVP_ROUND_END":
                // The started round's result (1 win, 2 defeat, 3 draw: LevelArenaNetReceiver_Swift), counted once; a win pays honor.
                PvpCounts(account, null, null);
                if (Number(input, "i_game_no") == account.last_game_no && account.last_game_no != 0)
                {
                    account.last_game_no = 0;
                    switch (Number(input, "i_win_flag"))
                    {
                        case 1: state.win++; account.pvp_total_win++; account.honor_point += PvpWinHonor; break;
                        case 2: state.defeat++; account.pvp_total_lose++; break;
                        case 3: account.pvp_draw++; account.pvp_total_draw++; break;
                    }
                }
                PvpCounts(account, output, "o_");
                Set(output, "o_cur_honor_point", account.honor_point);
                return;
            case "P_ARENA_PVP_REWARD_U":
                // A weekly win reward, by mail, once a week and from the fewest wins up (UIItem_ArenaNet_Reward: the most wins taken marks
                // the rows up to it taken): refused for another week, wins not reached, a row at or under the last taken, no row.
                PvpCounts(account, null, null);
                int wins = (int)Number(input, "i_reward_win_cnt");
                string pvpReward;
                if (Number(input, "i_pvp_week") != account.pvp_week || wins > state.win || wins <= account.pvp_rewarded || !pvpRewards.TryGetValue(wins, out pvpReward))
                {
                    Set(output, "o_result", PvpRewardNotDue);
                    return;
                }
                account.pvp_rewarded = wins;
                Post(Of(account.user_no), 0, pvpReward, "Real-time arena", "item_value");
                return;
            case "P_ARENA_PVP_LEAGUE_ROUND_END":
                // The started league round's result, counted once: its rank points by the server's rule that RankingManager.GetTakeRankPoint
                // writes down (a win 24 against an opponent of more points at the match, else 20; a defeat -12, else -15; none below 0),
                // and a win's honor as the exhibition round's.
                if (Number(input, "i_game_no") == account.last_game_no && account.last_game_no != 0)
                {
                    account.last_game_no = 0;
                    ArenaWeek(account);
                    bool upper = Number(input, "i_target_user_rank_point") > account.league.rank_point;
                    int add = 0;
                    switch (Number(input, "i_win_flag"))
                    {
                        case 1: account.league.win++; add = upper ? 24 : 20; account.honor_point += PvpWinHonor; break;
                        case 2: account.league.defeat++; add = Math.Max(upper ? -12 : -15, -account.league.rank_point); break;
                        case 3: account.league_draw++; break;
                    }
                    account.league.rank_point += add;
                    Set(output, "o_add_rank_point", add);
                }
                LeagueCounts(account, output, "o_");
                Set(output, "o_cur_honor_point", account.honor_point);
                return;
            case "P_ARENA_PVP_RECORD_RESET_U":
                PvpCounts(account, output, "o_");
                Set(output, "o_pvp_week", account.pvp_week);
                return;
            case "P_ARENA_BATTLE_USER_R":
            case "P_MINOR_ARENA_BATTLE_USER_R":
                Set(output, "o_cur_money", account.money);
                Set(output, "o_cur_gemstone", account.gem_stone);
                if (Number(input, "i_arena_no") != state.round || state.round == 0)
                {
                    Set(output, "o_result", (int)GameServerResult.SP_ERROR_NULL);
                    return;
                }
                if (state.searched == state.round)
                {
                    // Another search in the round is the ready panels' reroll: their cost of 1,000 gold, or currency_type 1 its
                    // gems (ShopManager.ClacGoldToGemCost: one a thousand gold).
                    bool gems = Number(input, "currency_type") == 1;
                    if (gems ? account.gem_stone < RerollGold / 1000 : account.money < RerollGold)
                    {
                        Set(output, "o_result", (int)WebErrorCode.SP_NOENOUGH_CURRENCY);
                        return;
                    }
                    if (gems) account.gem_stone -= RerollGold / 1000;
                    else account.money -= RerollGold;
                    Set(output, "o_cur_money", account.money);
                    Set(output, "o_cur_gemstone", account.gem_stone);
                }
                state.searched = state.round;
                // The opponent: another account that has a party, the next one after the last opponent; none when there is no other.
                var others = byPlatformId.Values.Where(a => a != account && a.party.Count > 0).OrderBy(a => a.user_no).ToList();
                Account target = others.FirstOrDefault(a => a.user_no > state.target) ?? others.FirstOrDefault();
                state.target = target == null ? 0 : target.user_no;
                if (target == null) return;
                ArenaState theirs = minor ? target.monster : target.arena;
                Set(output, "o_target_user_no", target.user_no);
                Set(output, "o_target_user_level", target.user_level);
                Set(output, "o_target_nick_name", target.nick_name);
                Set(output, "o_target_rank_point", theirs.rank_point);
                Set(output, "o_target_win_cnt", theirs.win);
                Set(output, "o_target_defeat_cnt", theirs.defeat);
                Set(output, "o_target_victory_message", target.victory_message);
                // Another search is open until the round starts (the ready panels' reroll takes 2 and above).
                Set(output, "o_arena_start_flag", 2);
                PartyOf(target, output, minor ? "char_info_list" : "character_info_list");
                return;
            case "P_ARENA_ROUND_START_U":
            case "P_MINOR_ARENA_ROUND_START_U":
                if (Number(input, "i_arena_no") != state.round || state.round == 0 || Number(input, "i_target_user_no") != state.target)
                    Set(output, "o_result", (int)GameServerResult.SP_ERROR_NULL);
                Set(output, "o_game_start_time", DateTime.Now);
                return;
            case "P_ARENA_ROUND_END_U":
            case "P_MINOR_ARENA_ROUND_END_U":
                if (Number(input, "i_arena_no") != state.round || state.round == 0)
                {
                    Set(output, "o_result", (int)GameServerResult.SP_ERROR_NULL);
                    return;
                }
                bool win = Number(input, "i_win_flag") == 1;
                state.round = 0;
                ArenaWeek(account);
                state.rank_point = Math.Max(0, state.rank_point + (int)Number(input, "i_rank_point"));
                account.honor_point += (int)Number(input, "i_honor_point");
                if (win)
                {
                    state.win++;
                    state.win_acc++;
                    state.win_acc_max = Math.Max(state.win_acc_max, state.win_acc);
                }
                else
                {
                    state.defeat++;
                    state.win_acc_prev = state.win_acc;
                    state.win_acc = 0;
                }
                // The attacked party's record, which its owner reads for revenge (lost) or a reward (held).
                Account defender = byPlatformId.Values.FirstOrDefault(a => a.user_no == Number(input, "i_target_user_no"));
                if (defender != null && !minor)
                    defender.arena_records.Add(new ArenaRecord { seq = NextNo(ref lastRecordSeq), attacker = account.user_no, level = (short)account.user_level, defeat = (sbyte)(win ? 1 : 0), pub = Get(input, "i_pub_data") as string ?? string.Empty });
                Set(output, "o_cur_rank_point", state.rank_point);
                Set(output, "o_cur_honor_point", account.honor_point);
                Set(output, "o_win_cnt", state.win);
                Set(output, "o_defeat_cnt", state.defeat);
                Set(output, "o_win_cnt_acc", state.win_acc);
                Set(output, "o_win_cnt_accmax", state.win_acc_max);
                return;
            case "P_ARENA_ROUND_KEEPWIN_U":
                // The streak lost in the last round comes back for its price (ArenaManager.GetArenaKeepWinPrice); the decline's 0 gems
                // (UIPanel_Level_Lose, UIPanel_ArenaKeepWin) lets it go.
                int price = (int)Number(input, "i_use_gemstone");
                if (state.win_acc_prev == 0 || Number(input, "i_prev_win_cnt_acc") != state.win_acc_prev || account.gem_stone < price
                    || price != 0 && price != keepWinPrices.Where(p => p.Key <= state.win_acc_prev).Select(p => p.Value).LastOrDefault())
                {
                    Set(output, "o_result", (int)GameServerResult.SP_ERROR_NULL);
                    return;
                }
                account.gem_stone -= (uint)price;
                if (price > 0) state.win_acc = state.win_acc_prev;
                state.win_acc_prev = 0;
                Set(output, "o_win_cnt_acc", state.win_acc);
                Set(output, "o_cur_gemstone", account.gem_stone);
                Set(output, "o_cur_honor_point", account.honor_point);
                Set(output, "o_game_start_time", DateTime.Now);
                return;
            case "P_GAME_RECORD_RANKING_REWARD_C":
                // A ranking's reward, once a week: the gems of its table's row of the user's rank by the week before's points (every
                // account's week turned first), paid here (no mail); nothing due (another ranking, no points, taken, no row) is refused.
                foreach (Account a in byPlatformId.Values) ArenaWeek(a);
                int kind = Array.IndexOf(rankingTypes, Get(input, "i_reward_type") as string), reward;
                if (kind < 0 || account.last_week[kind] <= 0 || account.rewarded_week[kind] == account.arena_week
                    || !rankingRewards[kind].TryGetValue(1 + byPlatformId.Values.Count(a => a.last_week[kind] > account.last_week[kind]), out reward))
                {
                    Set(output, "o_result", RankingRewardNotDue);
                    return;
                }
                account.rewarded_week[kind] = account.arena_week;
                account.gem_stone += (uint)reward;
                Set(output, "o_cur_gemstone", account.gem_stone);
                return;
            case "P_ARENA_VICTORY_MESSAGE_U":
                account.victory_message = Get(input, "i_victory_message") as string ?? string.Empty;
                return;
            case "P_ARENA_BATTLE_RECORD_R":
                if (account.arena_records.Count == 0)
                    Set(output, "o_result", (int)GameServerResult.RESULT_ARENA_BATTLERECORD_NOT_EXISTS);
                foreach (ArenaRecord record in account.arena_records)
                {
                    object item = Element(output, "records");
                    Set(item, "seq_no", record.seq);
                    Set(item, "attack_user_no", record.attacker);
                    Set(item, "defeat_flag", record.defeat);
                    Set(item, "user_level", record.level);
                    Set(item, "pub_data", record.pub);
                    Set(item, "ipt_time", record.time);
                }
                return;
            case "P_ARENA_REVENGE_START_U":
            case "P_ARENA_BATTLE_RECORD_REWARD_U":
                // A lost defence can be fought again once; a held one pays honor once (the record is used up either way).
                ArenaRecord seq = account.arena_records.FirstOrDefault(r => r.seq == Number(input, "i_seq_no") && r.defeat == (method == "P_ARENA_REVENGE_START_U" ? 1 : 0));
                Account attacker = seq == null ? null : byPlatformId.Values.FirstOrDefault(a => a.user_no == seq.attacker);
                if (seq == null || attacker == null)
                {
                    Set(output, "o_result", (int)GameServerResult.SP_ERROR_NULL);
                    return;
                }
                account.arena_records.Remove(seq);
                if (method == "P_ARENA_BATTLE_RECORD_REWARD_U")
                    account.honor_point += RevengeHonor;
                else
                {
                    account.revenge_seq = seq.seq;
                    Set(output, "o_target_victory_msg", attacker.victory_message);
                    PartyOf(attacker, output, "char_infos");
                }
                Set(output, "o_cur_honor_point", account.honor_point);
                return;
            case "P_ARENA_REVENGE_END_U":
                if (account.revenge_seq == 0 || Number(input, "i_seq_no") != account.revenge_seq)
                {
                    Set(output, "o_result", (int)GameServerResult.SP_ERROR_NULL);
                    return;
                }
                account.revenge_seq = 0;
                if (Number(input, "i_win_flag") == 1) account.honor_point += RevengeHonor;
                Set(output, "o_cur_honor_point", account.honor_point);
                return;
        }
        done = false;
    }

    // The honor a won revenge or a held defence pays.
    const int RevengeHonor = 10;

    /// <summary>The coins back since the last charge (one a cycle, up to the most); the seconds into the next one.</summary>
    static long Charge(ArenaState state)
    {
        long passed = (long)(DateTime.Now - state.coin_time).TotalSeconds;
        if (state.coins >= CoinMax) return 0;
        int back = (int)Math.Min(CoinMax - state.coins, passed / CoinCycle);
        state.coins += back;
        state.coin_time = state.coin_time.AddSeconds(back * CoinCycle);
        return (long)(DateTime.Now - state.coin_time).TotalSeconds;
    }

    /// <summary>The account's current party (its current group: leader, party 1, party 2) as the reply's hero list at path; with runes, each hero's
    /// fitted runes (rune_N), as a visit sends them.</summary>
    static void PartyOf(Account target, object output, string path, bool runes = false)
    {
        // The current group's party (the team setting's, not the monster party).
        foreach (int[] slot in target.party.Where(p => p[1] == target.party_group))
        {
            object info = Element(output, path);
            Set(info, "char_no", target.heroes[slot[0]][0]);
            Set(info, "char_index", target.heroes[slot[0]][1]);
            Set(info, "char_level", target.heroes[slot[0]][2]);
            Set(info, "slot_no", slot[2]);
            foreach (long[] rune in target.equipped.Where(e => runes && e[0] == target.heroes[slot[0]][0]))
                Set(info, "rune_" + rune[1], rune[2]);
        }
    }

    /// <summary>The real-time arena's week (its wins, defeats and draws start again each week) and counts, as the reply's names
    /// prefix + "win_cnt" (..., "total_draw_cnt"); a null target only turns the week.</summary>
    static void PvpCounts(Account account, object target, string prefix)
    {
        int week = System.Globalization.CultureInfo.InvariantCulture.Calendar.GetWeekOfYear(DateTime.Now, System.Globalization.CalendarWeekRule.FirstFourDayWeek, DayOfWeek.Monday);
        if (account.pvp_week != week)
        {
            account.pvp_week = week;
            account.pvp.win = account.pvp.defeat = account.pvp_draw = account.pvp_rewarded = 0;
        }
        if (target == null) return;
        Set(target, prefix + "week", week);
        Set(target, prefix + "cur_week", week);
        int[] counts = { account.pvp.win, account.pvp.defeat, account.pvp_draw, account.pvp_total_win, account.pvp_total_lose, account.pvp_total_draw };
        string[] names = { "win", "lose", "draw", "total_win", "total_lose", "total_draw" };
        for (int i = 0; i < names.Length; i++) Set(target, prefix + names[i] + "_cnt", counts[i]);
    }

    /// <summary>The league's season (the rankings' week, its "month") and counts, as the reply's names prefix + "month" ("cur_month"),
    /// "win_cnt", "lose_cnt", "draw_cnt", "cur_rank_point".</summary>
    static void LeagueCounts(Account account, object target, string prefix)
    {
        ArenaWeek(account);
        Set(target, prefix + "month", account.arena_week);
        Set(target, prefix + "cur_month", account.arena_week);
        Set(target, prefix + "win_cnt", account.league.win);
        Set(target, prefix + "lose_cnt", account.league.defeat);
        Set(target, prefix + "draw_cnt", account.league_draw);
        Set(target, prefix + "cur_rank_point", account.league.rank_point);
    }

    /// <summary>The points of each ranking (rankingTypes: the arena's rank points, the wave's best rank point, the monster arena's
    /// rank points, the league's rank points) this week.</summary>
    static int[] RankPoints(Account account)
    {
        return new[] { account.arena.rank_point, account.wave_rank_point, account.monster.rank_point, account.league.rank_point };
    }

    /// <summary>The rankings' week (days from a Monday over 7) turned: the points of each (RankPoints) become the week before's (none
    /// when a week went by unplayed) and the new week's start at 0, the league's counts with them.</summary>
    static void ArenaWeek(Account account)
    {
        int week = (int)((DateTime.Today - new DateTime(2001, 1, 1)).TotalDays / 7);
        if (account.arena_week == week) return;
        int[] points = RankPoints(account);
        for (int i = 0; i < points.Length; i++) account.last_week[i] = account.arena_week == week - 1 ? points[i] : 0;
        account.arena.rank_point = account.wave_rank_point = account.monster.rank_point = account.league.rank_point = 0;
        account.league.win = account.league.defeat = account.league_draw = 0;
        account.arena_week = week;
    }

    static long NextNo(ref long counter)
    {
        return System.Threading.Interlocked.Increment(ref counter);
    }
}
