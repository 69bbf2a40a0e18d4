// Stand-in for the dungeon modes' server logic: Pikun mountain (the daily "pig" mission, one play a day), the event
// dungeon (event coins), the attribute dungeon (the day of the week, element essences); rounds kept per user in memory.
// The round number, start time and gold of a round start and the round reward are the common replies' (Replies.cs).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml;

static partial class Replies
{
    partial class Account
    {
        public DateTime pig_played = DateTime.MinValue;   // the last Pikun round's start
        public int event_coin;
        public readonly int[] essences = new int[4];       // fire, ice, electric, earth (Hero_Formula_Info.eType's order)
        public int dungeon_stage;                          // the stage of the round in play
    }

    // Player_Info.cs: the pig coin, 1 at most, back after a day.
    const int PigCycle = 24 * 60 * 60;
    // What a cleared round gives: event coins (event dungeon), essence of the stage's element (attribute dungeon).
    const int EventCoinsPerClear = 10, EssencePerClear = 10;
    // The event dungeon's one event (its coins are spent in the coin shop, Replies.Shop.cs).
    const int EventDungeonKey = 1;

    static readonly Dictionary<int, int> roundBuffPrices = new Dictionary<int, int>();
    static readonly Dictionary<int, int> stageElements = new Dictionary<int, int>();   // stage index -> StageType (0 fire .. 3 earth)
    static readonly Dictionary<int, int> stageHeroes = new Dictionary<int, int>();     // stage index -> the hero it gives (its first appear entry's Index that is a hero)

    static partial void LoadDungeonTables(string tables);

    /// <summary>The buffs' gold prices (Table_RoundBuffInfoList) and each stage's element (its Table_Stage_Appear_Info StageType).</summary>
    static partial void LoadDungeonTables(string tables)
    {
        roundBuffPrices.Clear();
        foreach (XmlElement buff in Records(Path.Combine(tables, "Table_RoundBuffInfoList.xml")))
            roundBuffPrices[int.Parse(buff.GetAttribute("Index"))] = int.Parse("0" + buff.GetAttribute("Price"));
        var appearTypes = new Dictionary<string, string>();
        var appearHeroes = new Dictionary<string, int>();
        var heroes = new HashSet<string>(Records(Path.Combine(tables, "Table_Hero_Info.xml")).Select(h => h.GetAttribute("Index")));
        foreach (XmlElement appear in Records(Path.Combine(tables, "Table_Stage_Appear_Info.xml")))
        {
            appearTypes[appear.GetAttribute("Index")] = appear.GetAttribute("StageType");
            // As UIItem_PikunMountain shows it: the first appear entry whose Index is a hero.
            XmlElement hero = appear.GetElementsByTagName("AppearInfo").OfType<XmlElement>().FirstOrDefault(a => heroes.Contains(a.GetAttribute("Index")));
            if (hero != null) appearHeroes[appear.GetAttribute("Index")] = int.Parse(hero.GetAttribute("Index"));
        }
        string[] elements = { "Fire", "Ice", "Electric", "Earth" };
        stageElements.Clear();
        stageHeroes.Clear();
        foreach (XmlElement level in Records(Path.Combine(tables, "Table_Level_Info.xml")))
            foreach (XmlElement stage in level.GetElementsByTagName("StageInfo"))
            {
                string type;
                int hero;
                if (level.GetAttribute("Index") == "106" && appearHeroes.TryGetValue(stage.GetAttribute("StageAppearInfoIndex"), out hero))
                    stageHeroes[int.Parse(stage.GetAttribute("Index"))] = hero;
                if (appearTypes.TryGetValue(stage.GetAttribute("StageAppearInfoIndex"), out type) && Array.IndexOf(elements, type) >= 0)
                    stageElements[int.Parse(stage.GetAttribute("Index"))] = Array.IndexOf(elements, type);
            }
    }

    static partial void Dungeons(string method, object output, object input, Account account, ref bool done)
    {
        if (method == "ReadEventDungeonInfo")
        {
            // A plain call (no session): one event, always on (int.MaxValue: no end).
            Set(output, "is_active", true);
            Set(output, "event_key", EventDungeonKey);
            Set(output, "remain_sec", int.MaxValue);
            done = true;
            return;
        }
        if (account == null) return;
        switch (method)
        {
            case "P_GET_GAME_ATTRIBUTE_DATA":
                // 1 Sunday .. 7 Saturday.
                Set(output, "o_day_of_week", (int)DateTime.Now.DayOfWeek + 1);
                done = true;
                return;
            case "P_MEMBER_LOGIN":
                // The event dungeon's coins that the sign-in gives back (Patcher: "ED", the event's key, its coins).
                object coins = Element(output, "o_rewarded");
                Set(coins, "reward_type", "ED");
                Set(coins, "reward_value", EventDungeonKey);
                Set(coins, "reward_value2", account.event_coin);
                return;
            case "P_GAME_PLAY_BOARD_R_V21":
                Fill(method, output, input, account);
                foreach (object board in (Array)Get(output, "p_boards"))
                    if ((string)Get(board, "game_type") == "P" && PigPassed(account) < PigCycle)
                    {
                        Set(board, "p_coin", 0);
                        Set(board, "passed_sec", Math.Max(1, PigPassed(account)));
                    }
                done = true;
                return;
            case "P_GAME_PIG_ROUND_START":
            case "P_GAME_EVENT_DUNGEON_ROUND_START":
            case "P_GAME_ATTRIBUTE_ROUND_START":
                if (method == "P_GAME_PIG_ROUND_START" && PigPassed(account) < PigCycle)
                {
                    // The day's play is used (Lobby.ShortageStamina).
                    Set(output, "o_result", 220110002);
                    done = true;
                    return;
                }
                int cost = ((Get(input, "i_used_buff_list") as int[]) ?? new int[0]).Sum(b => roundBuffPrices.ContainsKey(b) ? roundBuffPrices[b] : 0);
                if (cost > account.money)
                {
                    Set(output, "o_result", method == "P_GAME_PIG_ROUND_START" ? 220110004 : 1);
                    done = true;
                    return;
                }
                account.money -= (uint)cost;
                if (method == "P_GAME_PIG_ROUND_START") account.pig_played = DateTime.Now;
                account.dungeon_stage = (int)Number(input, "i_mission_index");
                Set(output, "o_game_start_time", DateTime.Now);
                Set(output, "o_gem", account.gem_stone);
                Set(output, "o_cur_honor_point", account.honor_point);
                return;   // the round number and gold: Replies.Fill
            case "P_GAME_PIG_ROUND_END":
                Set(output, "o_remain_coin", 0);
                Set(output, "o_passed_sec", Math.Max(1, PigPassed(account)));
                return;   // Replies.Fill: the user's gold and exp
            case "P_GAME_PIG_ROUND_REWARD":
                // A cleared Pikun round gives the mountain's monster (a hero), once, to the round just played.
                int monster;
                if (Number(input, "i_game_no") != account.last_game_no || account.last_game_no == 0 || !stageHeroes.TryGetValue((int)Number(input, "i_mission_index"), out monster))
                    return;   // Replies.Fill: the round's gold, or the round was paid
                account.last_game_no = 0;
                account.heroes.Add(new long[] { ++lastCharNo, monster, 1, 0 });
                object reward = Element(output, "o_mission_reward.rewarded_list");
                Set(reward, "type", 2);   // Candidate_RewardItem.eRewardType.Hero
                Set(reward, "value", monster);
                Set(output, "o_db.o_char_no", lastCharNo);
                Set(output, "o_db.o_cur_money", account.money);
                done = true;
                return;
            case "P_GAME_EVENT_DUNGEON_ROUND_END":
                // Its i_money is the player's gold, not the round's take: Replies.Fill must not add it.
                if (Number(input, "i_game_no") == account.last_game_no && account.last_game_no != 0 && Number(input, "i_cleared_stage") == 1)
                    account.event_coin += EventCoinsPerClear;
                Set(output, "o_remain_event_coin", account.event_coin);
                done = true;
                return;
            case "P_GAME_ATTRIBUTE_ROUND_END":
                int element;
                for (int i = 0; i < 4; ++i)
                    Set(output, "o_before_elem_" + ElementNames[i] + "_point", account.essences[i]);
                if (Number(input, "i_game_no") == account.last_game_no && account.last_game_no != 0 && Number(input, "i_cleared_stage") == 1
                    && stageElements.TryGetValue(account.dungeon_stage, out element))
                    account.essences[element] += EssencePerClear;
                for (int i = 0; i < 4; ++i)
                    Set(output, "o_after_elem_" + ElementNames[i] + "_point", account.essences[i]);
                return;   // Replies.Fill: the user's gold and exp
        }
    }

    static readonly string[] ElementNames = { "fire", "ice", "electric", "earth" };

    static long PigPassed(Account account)
    {
        return account.pig_played == DateTime.MinValue ? long.MaxValue : (long)(DateTime.Now - account.pig_played).TotalSeconds;
    }
}
