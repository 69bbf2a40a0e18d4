// Stand-in for the game server's single-player modes beyond a normal stage: the infinite wave (the user's level on
// start, honor and the wave rank point on end, the rank record), the HP potion, revival and reward re-roll for gems, the
// battle tutorial's round logs, the tower's and the wave's round rewards (their stages have no drop bag). Each round's end
// (cleared, auto battle and auto skill counts) and the history's event keys are logged as the server records them; a round
// ended as cleared keeps its stage for the sign-in's clear info (P_GAME_MISSION_CLEAR_INFO_READ). The rounds' common parts
// (game number, money, exp, reward) are Replies.cs's.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;

static partial class Replies
{
    partial class Account
    {
        public int wave_rank_point, wave_best_stage;
        public readonly HashSet<int> tower_floors = new HashSet<int>();   // the floors whose reward was asked (a clear's)
        public readonly HashSet<int> cleared_stages = new HashSet<int>();   // the stages (tower floors too) of the rounds ended as cleared
    }

    const uint PotionGems = 5, RerollGems = 5;   // UIPanel_Level_Reward: a re-roll asks for 5 gems

    static readonly Dictionary<int, XmlElement> towerRewards = new Dictionary<int, XmlElement>();   // Table_TowerReward's Mission by Index
    static readonly List<XmlElement> waveRewards = new List<XmlElement>();                         // Table_Wave_CompleteReward

    static void LoadBattleTables(string tables)
    {
        towerRewards.Clear();
        foreach (XmlElement floor in Records(Path.Combine(tables, "Table_TowerReward.xml")))
            towerRewards[int.Parse(floor.GetAttribute("Index"))] = floor;
        waveRewards.Clear();
        waveRewards.AddRange(Records(Path.Combine(tables, "Table_Wave_CompleteReward.xml")));
    }

    /// <summary>
    /// The gold of a round reward whose stage has no drop bag: the tower floor's (asked on a clear) first reward group, then its
    /// repeat one (UIPanel_TowerInfo), a Reward picked by its prob; the wave's complete rewards whose Index the waves cleared reach
    /// (none for none); else nothing.
    /// </summary>
    static int ModeGold(string method, object input, Account account)
    {
        int mission = (int)Number(input, "i_mission_index");
        XmlElement floor;
        if (method == "P_GAME_TOWER_ROUND_REWARD" && towerRewards.TryGetValue(mission, out floor))
        {
            var rewards = floor.GetElementsByTagName("RewardGroup").OfType<XmlElement>().ElementAt(account.tower_floors.Add(mission) ? 0 : 1)
                .GetElementsByTagName("Reward").OfType<XmlElement>().ToList();
            int roll = roundRandom.Next(rewards.Sum(r => Int(r, "prob")));
            XmlElement reward = rewards.First(r => (roll -= Int(r, "prob")) < 0);
            return Int(reward, "type") == 1 ? Int(reward, "value") : 0;   // Reward_Info.eType.gold
        }
        if (method == "P_GAME_WAVE_ROUND_REWARD")
            return waveRewards.Where(r => Int(r, "Index") <= Number(input, "i_cleared_stage") && r.HasAttribute("type")
                && (Record_WaveCompleteReward.eRewardType)Enum.Parse(typeof(Record_WaveCompleteReward.eRewardType), r.GetAttribute("type"), true) == Record_WaveCompleteReward.eRewardType.Gold)
                .Sum(r => Int(r, "value"));
        return 0;
    }

    static partial void Battle(string method, object output, object input, Account account, ref bool done)
    {
        if (account == null) return;
        if (method.Contains("ROUND_END") && !method.EndsWith("_U") && !method.EndsWith("_LOG"))
            Console.WriteLine("[Battle] " + method + ": game " + Number(input, "i_game_no") + ", cleared " + (Number(input, "i_cleared_stage") + Number(input, "i_stage_clear"))
                + ", auto battle " + Number(input, "i_auto_battle_cnt") + ", auto skill " + Number(input, "i_auto_skill_cnt")
                + ", hp potions " + Number(input, "i_hp_potion_cnt"));
        // The stage of a single-player round ended as cleared (not the arenas'; the wave's count is of waves, not a clear).
        if (method.StartsWith("P_GAME_") && method.Contains("ROUND_END") && !method.Contains("WAVE") && Number(input, "i_game_no") == account.last_game_no
            && account.last_game_no != 0 && Number(input, "i_cleared_stage") + Number(input, "i_stage_clear") > 0)
            account.cleared_stages.Add(account.round_stage);
        switch (method)
        {
            case "P_GAME_MISSION_CLEAR_INFO_READ":
                // At sign-in (StageManager.Coroutine_SetStageClear): the stages and tower floors the account has cleared.
                ((o_game_mission_clear_info_read_v18)output).o_clear_mission_list = account.cleared_stages.ToArray();
                done = true;
                break;
            case "P_GAME_RECORD_HISTORYFLAGS_U":
                // The events the user has been through (the tutorials' keys), as the history's bits name them.
                byte[] flags = Convert.FromBase64String(Get(input, "i_history_flags") as string ?? string.Empty);
                var keys = new System.Collections.Generic.List<string>();
                for (int bit = 0; bit < flags.Length * 8; bit++)
                    if ((flags[bit / 8] & (1 << (bit % 8))) != 0 && eventKeys.ContainsKey(bit)) keys.Add(eventKeys[bit]);
                Console.WriteLine("[Battle] history of " + account.nick_name + ": " + string.Join(", ", keys));
                break;
            case "P_GAME_WAVE_ROUND_START":
                Set(output, "o_user_level", account.user_level);
                break;
            case "P_GAME_WAVE_ROUND_END_v20":
                // The run's honor is added; the rank point is the week's best run's (the rankings' week turned first, Replies.Arena.cs;
                // a new best asks for the rank record).
                account.honor_point += (int)Number(input, "i_add_honor_point");
                ArenaWeek(account);
                int now = (int)Number(input, "i_now_rank_point");
                bool best = now > account.wave_rank_point;
                if (best) account.wave_rank_point = now;
                Set(output, "o_honor_point", account.honor_point);
                Set(output, "o_wave_rank_point", account.wave_rank_point);
                Set(output, "o_need_rank_update", best ? 1 : 0);
                break;
            case "P_GET_AND_UPDATE_WAVE_RANK":
                account.wave_best_stage = Math.Max(account.wave_best_stage, (int)Number(input, "i_cleared_stage"));
                Console.WriteLine("[Battle] wave rank of " + account.nick_name + ": best stage " + account.wave_best_stage + ", rank point " + account.wave_rank_point);
                done = true;
                break;
            case "P_MEMBER_USE_GEMSTONE_FOR_POTION":
                // A full heal in battle for 5 gems (UIPanel_Level_HpPotion).
                if (account.gem_stone < PotionGems) { Set(output, "o_result", 1); done = true; break; }
                account.gem_stone -= PotionGems;
                Set(output, "o_remain_gemstone", account.gem_stone);
                Console.WriteLine("[Battle] hp potion: game " + Number(input, "i_game_no") + ", gems left " + account.gem_stone);
                done = true;
                break;
            case "P_GAME_ROUND_REVIVAL_BYGEM_v25":
                // UIPanel_Level_Resurrection's price (Table_Console_Value: ResurrectionCost_M a normal stage, _R the attribute
                // and event dungeons, else ResurrectionCost) times the round's revivals so far plus one.
                string level = stages.ContainsKey(account.round_stage) ? ((XmlElement)stages[account.round_stage].ParentNode).GetAttribute("Index") : string.Empty;
                string key = (string)Get(input, "i_game_type") != "M" ? "ResurrectionCost" : level == "115" || level == "116" ? "ResurrectionCost_R" : "ResurrectionCost_M";
                string price;
                uint revival = (uint)(consoleValues.TryGetValue(key, out price) ? float.Parse(price, System.Globalization.CultureInfo.InvariantCulture) : 0) * (uint)(account.revivals + 1);
                if (account.gem_stone < revival) { Set(output, "o_result", (int)WebErrorCode.SP_NOENOUGH_CURRENCY); done = true; break; }
                account.gem_stone -= revival;
                account.revivals++;
                Set(output, "o_cur_gemstone", account.gem_stone);
                Console.WriteLine("[Battle] revival " + account.revivals + ": game " + Number(input, "i_game_no") + ", " + revival + " gems, gems left " + account.gem_stone);
                done = true;
                break;
            case "P_GAME_ROUND_REWARD_BYGEM":
                // Another of the round reward's cards (candidate_list), paid for gems; once each, to the round whose reward was paid.
                var left = account.reward_candidates.Select((gold, i) => new[] { i + 1, gold }).Where(c => c[1] >= 0).ToArray();
                if (Number(input, "i_game_no") != account.reward_game || left.Length == 0) { Set(output, "o_result", (int)WebErrorCode.BAD_REQUEST); done = true; break; }
                if (account.gem_stone < RerollGems) { Set(output, "o_result", (int)WebErrorCode.SP_NOENOUGH_CURRENCY); done = true; break; }
                int[] card = left[roundRandom.Next(left.Length)];
                account.gem_stone -= RerollGems;
                account.money += (uint)card[1];
                account.reward_candidates[card[0] - 1] = -1;
                Set(output, "reward_index", card[0]);
                Set(output, "o_db.o_cur_money", account.money);
                Set(output, "o_db.o_cur_gemstone", account.gem_stone);
                Console.WriteLine("[Battle] reward re-roll: game " + account.reward_game + ", card " + card[0] + ", gold " + card[1] + ", gems left " + account.gem_stone + ", money " + account.money);
                done = true;
                break;
            case "P_TUTORIAL_ROUND_START_LOG":
                account.last_game_no = System.Threading.Interlocked.Increment(ref lastGameNo);
                Set(output, "o_game_no", account.last_game_no);
                done = true;
                break;
            case "P_TUTORIAL_ROUND_END_LOG":
                Console.WriteLine("[Battle] tutorial round end: game " + Number(input, "i_game_no") + ", end type " + Get(input, "i_end_type"));
                done = true;
                break;
        }
    }
}
