// Stand-in for the game servers' logic: plain replies of the client's own reply types, from a small per-user state.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading;
using System.Xml;

static partial class Replies
{
    [Serializable]
    partial class Account
    {
        public long user_no;
        public string session, platform_id, nick_name = string.Empty, history_flags = string.Empty;
        public uint user_level = 1, user_exp, money, gem_stone;
        public long last_game_no;
        public int stamina = StaminaMax, round_stage, revivals;     // play coins (the Mission board); the round's stage, its revivals for gems
        public DateTime stamina_time = DateTime.Now;                // the start of the charge under way (now when full)
        public readonly Dictionary<string, long[]> plays = new Dictionary<string, long[]>();   // a mode's board (game_type): plays, the start of the charge (ticks)
        public long reward_game;                                    // the round whose reward was paid
        public readonly List<int> reward_candidates = new List<int>();   // its other cards' gold (candidate_list 1, 2; -1 when taken)
        public readonly List<long[]> heroes = new List<long[]>();   // char_no, char_index, char_level, char_exp
        public readonly List<int[]> party = new List<int[]>();      // position in heroes, group_no, slot_no
        public int party_group;                                     // the current party group (the team setting's, current_group_no)
    }

    static readonly Dictionary<string, Account> bySession = new Dictionary<string, Account>();
    static readonly Dictionary<string, Account> byPlatformId = new Dictionary<string, Account>();
    static long lastUserNo = 100000, lastCharNo = 1000000, lastGameNo;

    static readonly List<int> starterHeroes = new List<int>();
    static readonly Dictionary<int, int> userLevelUpExp = new Dictionary<int, int>();
    static string starterHistory = string.Empty;
    static readonly Dictionary<int, string> eventKeys = new Dictionary<int, string>();   // Table_EventKey: a history bit's key
    static readonly Dictionary<int, XmlElement> stages = new Dictionary<int, XmlElement>();   // Table_Level_Info's StageInfo by Index
    static readonly Dictionary<string, XmlElement> dropBags = new Dictionary<string, XmlElement>();   // Table_DropBag by Index
    static readonly Dictionary<string, string> consoleValues = new Dictionary<string, string>();   // Table_Console_Value by Index
    static readonly Random roundRandom = new Random();

    // Player_Info's Mission play coin (stamina): 20 at most, one back every 10 minutes.
    const int StaminaMax = 20, StaminaCycle = 10 * 60;
    // The stage starts whose client takes the Mission play coin from the reply (UIPanel_StageInfo, UIPanel_BuffShopNFriends).
    static readonly string[] staminaStarts = { "P_GAME_ROUND_START", "P_GAME_EVENT_DUNGEON_ROUND_START", "P_GAME_ATTRIBUTE_ROUND_START" };
    // Player_Info.cs's other boards than the stamina, the arenas' (Replies.Arena.cs) and Pikun's (Replies.Dungeons.cs): plays at most,
    // seconds for one back; and the starts that spend a play of the board (the guild's: Replies.Raids.cs).
    static readonly Dictionary<string, int[]> playBoards = new Dictionary<string, int[]>
    {
        { "W", new[] { 5, 30 * 60 } }, { "T", new[] { 5, 30 * 60 } }, { "C", new[] { 2, 24 * 60 * 60 } }, { "G", new[] { 2, 24 * 60 * 60 } }, { "L", new[] { 10, 30 * 60 } },
    };
    static readonly Dictionary<string, string> playStarts = new Dictionary<string, string>
    {
        { "P_GAME_WAVE_ROUND_START", "W" }, { "P_GAME_TOWER_ROUND_START", "T" }, { "P_ARENA_PVP_LEAGUE_ROUND_START", "L" },
    };

    /// <summary>
    /// A new account's heroes are the grade-1 player heroes of the shipped Table_Hero_Info (IsNpc false), the first three its
    /// party (group 1: leader, party 1, party 2); its history holds "BattleTutorial" (the battle tutorial played) and the keys
    /// that the client's own skip of the lobby's tutorial saves, where Table_EventKey names them.
    /// </summary>
    internal static void LoadStarters(string root)
    {
        string tables = Path.Combine(root, "src", "AssetBundles", "GameDatabase");
        starterHeroes.Clear();
        foreach (XmlElement hero in Records(Path.Combine(tables, "Table_Hero_Info.xml")))
            if (hero.GetAttribute("IsNpc") != "true" && hero["HeroDescInfo"].GetAttribute("Class") == "1") starterHeroes.Add(int.Parse(hero.GetAttribute("Index")));
        foreach (XmlElement level in Records(Path.Combine(tables, "Table_User_Exp_Info.xml")))
            userLevelUpExp[int.Parse(level.GetAttribute("Index"))] = int.Parse(level.GetAttribute("LevelUpExp"));
        LoadHeroTables(tables);
        LoadDungeonTables(tables);
        LoadRaids(tables);
        LoadBattleTables(tables);
        LoadArena(tables);
        foreach (XmlElement level in Records(Path.Combine(tables, "Table_Level_Info.xml")))
            foreach (XmlElement stage in level.GetElementsByTagName("StageInfo"))
                stages[int.Parse(stage.GetAttribute("Index"))] = stage;
        foreach (XmlElement bag in Records(Path.Combine(tables, "Table_DropBag.xml")))
            dropBags[bag.GetAttribute("Index")] = bag;
        foreach (XmlElement value in Records(Path.Combine(tables, "Table_Console_Value.xml")))
            consoleValues[value.GetAttribute("Index")] = value.GetAttribute("Value");
        starterHistory = string.Empty;
        var bytes = new byte[0];
        eventKeys.Clear();
        foreach (XmlElement key in Records(Path.Combine(tables, "Table_EventKey.xml")))
            eventKeys[int.Parse(key.GetAttribute("Index"))] = key.GetAttribute("EventKey");
        // UIPanel_TutorialDialog.exitTutorial: the keys that the step table checks, CloseStrengthenResult and EndTutorial.
        var skipped = new HashSet<string> { "BattleTutorial", "CloseStrengthenResult", "EndTutorial" };
        foreach (XmlElement step in Records(Path.Combine(tables, "Table_TutorialStep.xml")))
            skipped.UnionWith(new[] { step.GetAttribute("CheckTrue"), step.GetAttribute("CheckFalse") });
        foreach (XmlElement key in Records(Path.Combine(tables, "Table_EventKey.xml")))
            if (skipped.Contains(key.GetAttribute("EventKey")))
            {
                // EventManager.LoadFrom: bit i (bit i%8 of byte i/8) is the Table_EventKey record of index i.
                int bit = int.Parse(key.GetAttribute("Index"));
                if (bytes.Length < bit / 8 + 1) Array.Resize(ref bytes, bit / 8 + 1);
                bytes[bit / 8] |= (byte)(1 << (bit % 8));
                starterHistory = Convert.ToBase64String(bytes);
            }
    }

    static IEnumerable<XmlElement> Records(string file)
    {
        if (!File.Exists(file)) return Enumerable.Empty<XmlElement>();
        var document = new XmlDocument();
        document.Load(file);
        return document.DocumentElement.ChildNodes.OfType<XmlElement>();
    }

    /// <summary>
    /// The reply to one call: o_result 0, the request's fields copied where the reply has the same name (i_x to o_x),
    /// the account's values where the call is about them, else empty values (strings "", arrays empty, times now).
    /// </summary>
    public static object Make(string method, Type type, object input, string session)
    {
        if (type == typeof(void)) return null;
        object output = New(type, 0);
        if (input != null && output != null && !(output is string))
            foreach (var member in Members(output.GetType()))
            {
                var source = Member(input.GetType(), member.Name) ?? (member.Name.StartsWith("o_") ? Member(input.GetType(), "i_" + member.Name.Substring(2)) : null);
                if (source != null && member.Type.IsAssignableFrom(source.Type)) member.Set(output, source.Get(input));
            }
        lock (bySession)
        {
            Account account = null;
            if (session != null) bySession.TryGetValue(session, out account);
            bool done = Social(method, ref output, input, account);
            if (!done) Heroes(method, output, input, account, ref done);
            if (!done) Shop(method, ref output, input, account, ref done);
            if (!done) Battle(method, output, input, account, ref done);
            if (!done) Arena(method, output, input, account, ref done);
            if (!done) Dungeons(method, output, input, account, ref done);
            if (!done) Raids(method, output, input, account, ref done);
            if (!done) Fill(method, output, input, account);
            SaveAccounts();
        }
        return output;
    }

    /// <summary>The file that keeps the accounts (every field), their social side (Replies.Social.cs) and the numbers given so far
    /// across runs; none: in memory only.</summary>
    static string accountsFile;

    internal static void LoadAccounts(string file)
    {
        accountsFile = file;
        if (file == null || !File.Exists(file)) return;
        try
        {
            object[] saved;
            using (var stream = File.OpenRead(file)) saved = (object[])new BinaryFormatter().Deserialize(stream);
            lock (bySession)
            {
                foreach (var pair in (Dictionary<string, Account>)saved[0]) byPlatformId[pair.Key] = pair.Value;
                foreach (var pair in (Dictionary<long, Person>)saved[1]) socials[pair.Key] = pair.Value;
                clans.AddRange((List<Guild>)saved[2]);
                foreach (var pair in (Dictionary<string, Dictionary<long, string[]>>)saved[3]) scores[pair.Key] = pair.Value;
                var n = (long[])saved[4];
                lastUserNo = n[0]; lastCharNo = n[1]; lastGameNo = n[2]; lastArenaNo = n[3]; lastRecordSeq = n[4]; lastMailNo = n[5]; lastClanNo = (int)n[6];
            }
            Console.WriteLine("[servers] " + byPlatformId.Count + " accounts from " + file);
        }
        catch (Exception e) { Console.Error.WriteLine("[servers] accounts not read from " + file + ": " + e.Message); }
    }

    static void SaveAccounts()
    {
        if (accountsFile == null) return;
        var bytes = new MemoryStream();
        new BinaryFormatter().Serialize(bytes, new object[] { byPlatformId, socials, clans, scores, new[] { lastUserNo, lastCharNo, lastGameNo, lastArenaNo, lastRecordSeq, lastMailNo, lastClanNo } });
        File.WriteAllBytes(accountsFile, bytes.ToArray());
    }

    // The replies of each part of the game, in Replies.<part>.cs; done is set when the part answered the call.
    static partial void Heroes(string method, object output, object input, Account account, ref bool done);
    static partial void Shop(string method, ref object output, object input, Account account, ref bool done);   // ref: the shop lists are arrays
    static partial void Battle(string method, object output, object input, Account account, ref bool done);
    static partial void Arena(string method, object output, object input, Account account, ref bool done);
    static partial void Dungeons(string method, object output, object input, Account account, ref bool done);
    static partial void Raids(string method, object output, object input, Account account, ref bool done);
    static partial void LoadRaids(string tables);

    const int NickTakenAtSignUp = 210040099, StartStaminaShortage = 220110002, StartGemShortage = 220110003, StartGoldShortage = 220110004;

    /// <summary>
    /// The account's stamina after the coins charged since stamina_time by the client's own rule (PlayCoin.SetServerSyncInfo:
    /// one a cycle up to the most), then add; the reply's count and the seconds since stamina_time.
    /// </summary>
    static void Stamina(Account account, int add, object output, string count, string passed)
    {
        int charged = Math.Min((int)((DateTime.Now - account.stamina_time).TotalSeconds / StaminaCycle), Math.Max(0, StaminaMax - account.stamina));
        account.stamina += charged;
        account.stamina_time = account.stamina >= StaminaMax ? DateTime.Now : account.stamina_time.AddSeconds(charged * StaminaCycle);
        account.stamina += add;
        Set(output, count, account.stamina);
        Set(output, passed, (long)(DateTime.Now - account.stamina_time).TotalSeconds);
    }

    /// <summary>
    /// A mode's plays (playBoards) after those charged since its time by the client's rule, then add; the reply's count and the
    /// seconds since its time, 0 when full (at least 1 else: the daily boards read 0 as full).
    /// </summary>
    static int Plays(Account account, string type, int add, object output, string count, string passed)
    {
        int[] board = playBoards[type];
        long[] plays;
        if (!account.plays.TryGetValue(type, out plays)) account.plays[type] = plays = new[] { board[0], DateTime.Now.Ticks };
        int charged = (int)Math.Min((long)(DateTime.Now - new DateTime(plays[1])).TotalSeconds / board[1], Math.Max(0, board[0] - plays[0]));
        plays[0] += charged;
        plays[1] = plays[0] >= board[0] ? DateTime.Now.Ticks : plays[1] + charged * board[1] * TimeSpan.TicksPerSecond;
        plays[0] += add;
        Set(output, count, plays[0]);
        Set(output, passed, plays[0] >= board[0] ? 0 : Math.Max(1, (long)(DateTime.Now - new DateTime(plays[1])).TotalSeconds));
        return (int)plays[0];
    }

    /// <summary>A drop bag's gold as DropBagFacade.Drop rolls it: its DropPercent, then the first Drop whose DropRange covers a roll below RandomRange; 0 when none or not gold.</summary>
    static int BagGold(XmlElement bag)
    {
        if (roundRandom.Next(1, 101) > int.Parse(bag.GetAttribute("DropPercent"))) return 0;
        int roll = roundRandom.Next(1, int.Parse(bag.GetAttribute("RandomRange")));
        XmlElement drop = bag.GetElementsByTagName("Drop").OfType<XmlElement>().FirstOrDefault(d => int.Parse(d.GetAttribute("DropRange")) >= roll);
        return drop == null || drop.GetAttribute("Name") != "gold" ? 0 : roundRandom.Next(int.Parse(drop.GetAttribute("QuantityMin")), int.Parse(drop.GetAttribute("QuantityMax")));
    }

    static void Fill(string method, object output, object input, Account account)
    {
        switch (method)
        {
            case "GetPushServer":
                Set(output, "address", Chat.Address);
                return;
            case "P_USER_LOGIN":
                string id = Get(input, "i_platform_user_id") as string ?? string.Empty;
                if (!byPlatformId.TryGetValue(id, out account))
                {
                    account = byPlatformId[id] = new Account { user_no = ++lastUserNo, platform_id = id, history_flags = StandInServers.NewAccountTutorial ? string.Empty : starterHistory, user_level = StandInServers.NewAccountLevel };
                    foreach (int hero in starterHeroes)
                    {
                        if (account.heroes.Count < 3) account.party.Add(new[] { account.heroes.Count, 0, account.heroes.Count });
                        account.heroes.Add(new long[] { ++lastCharNo, hero, 1, 0 });
                    }
                    Stock(account);
                }
                if (account.session != null) bySession.Remove(account.session);
                account.session = Guid.NewGuid().ToString("N");
                bySession[account.session] = account;
                Set(output, "o_session_no", account.session);
                Set(output, "o_xc_seed", account.session.Substring(0, 8));
                Set(output, "o_user_login_info.user_no", account.user_no);
                Set(output, "o_user_login_info.nick_name", account.nick_name);
                return;
        }
        if (account == null) return;
        string nick = Get(input, "i_nick_name") as string;
        if (method == "P_USER_UPDATE_NICKNAME" && byPlatformId.Values.Any(a => a != account && a.nick_name == nick))
        {
            // Another user's name: refused as UIPanel_InputNicName reads it (the duplication message).
            Set(output, "o_result", NickTakenAtSignUp);
            return;
        }
        if (!string.IsNullOrEmpty(nick) && (method == "P_USER_UPDATE_NICKNAME" || (method == "P_MEMBER_LOGIN" && account.nick_name.Length == 0)))
            account.nick_name = nick;
        string flags = Get(input, "i_history_flags") as string;
        if (flags != null) account.history_flags = flags;

        switch (method)
        {
            case "P_MEMBER_LOGIN":
                object user = Element(output, "o_user_info");
                foreach (string name in new[] { "user_level", "user_exp", "money", "gem_stone", "nick_name", "history_flags", "honor_point", "character_illust", "attend_count", "attend_reward_date", "soul_stone" })
                    Set(user, name, typeof(Account).GetField(name).GetValue(account));
                Set(user, "max_char_slot", account.max_char_slot);
                LoginExtension(account, output, user);
                Set(user, "current_group_no", account.party_group);
                HeroLogin(user, account);
                break;
            case "P_USER_UNREGISTER":
                // The account is deleted (UIPanel_Setting's Unregister): the device's next sign-in makes a new one.
                byPlatformId.Remove(account.platform_id);
                bySession.Remove(account.session);
                Forget(account.user_no);
                break;
            case "P_CHARACTER_LEVELEXP_U":
                // The heroes' levels and exp after the round, as the client worked them out.
                foreach (object item in (Get(input, "i_char_list") as Array) ?? new object[0])
                    foreach (long[] hero in account.heroes.Where(h => h[0] == Number(item, "char_no")))
                    {
                        hero[2] = Number(item, "char_level_e");
                        hero[3] = Number(item, "char_exp_e");
                    }
                break;
            case "P_GET_PVP_IP":
                Set(output, "ip", "127.0.0.1");
                Set(output, "port", SwiftServer.MatchPort);
                break;
            case "P_CHARACTER_PARTY_R":
                foreach (int[] slot in account.party)
                {
                    object info = Element(output, "char_party");
                    Set(info, "char_no", account.heroes[slot[0]][0]);
                    Set(info, "group_no", slot[1]);
                    Set(info, "slot_no", slot[2]);
                }
                break;
        }

        if (method.StartsWith("P_GAME_PLAY_BOARD_R"))
            // The stamina board and the modes' plays are the account's (the arenas' and Pikun's boards: their parts).
            foreach (char type in "MAWTPCBGVL")
            {
                object board = Element(output, "p_boards");
                Set(board, "game_type", type.ToString());
                if (type == 'M') Stamina(account, 0, board, "p_coin", "passed_sec");
                if (playBoards.ContainsKey(type.ToString())) Plays(account, type.ToString(), 0, board, "p_coin", "passed_sec");
            }
        if (Array.IndexOf(staminaStarts, method) >= 0)
        {
            // The stage's UseStamina (Table_Level_Info), or as many gems when the user chose them (use_gemstone); none under a
            // stamina potion, whose buff the client's own check lets through.
            XmlElement stage;
            int use = stages.TryGetValue((int)Number(input, "i_mission_index"), out stage) ? int.Parse(stage.GetAttribute("UseStamina")) : 0;
            DateTime[] potion;
            if (account.buffs.TryGetValue(0, out potion) && potion[0] > DateTime.Now) use = 0;
            bool gems = Number(input, "use_gemstone") != 0;
            // A normal stage's buffs (the stage panel's checkboxes) for their gold, Table_RoundBuffInfoList's (the dungeons' in Replies.Dungeons.cs).
            int cost = method != "P_GAME_ROUND_START" ? 0 : ((Get(input, "i_used_buff_list") as int[]) ?? new int[0]).Sum(b => roundBuffPrices.ContainsKey(b) ? roundBuffPrices[b] : 0);
            // A round of the repeat battle (use_continuation_mode) for the stage's AutoCost gold too, as the stage panel asked.
            if (method == "P_GAME_ROUND_START" && Number(input, "use_continuation_mode") != 0 && stage != null) cost += int.Parse(stage.GetAttribute("AutoCost"));
            Stamina(account, 0, output, "o_remain_play_coin", "o_passed_sec");
            if ((gems ? account.gem_stone < use : account.stamina < use) || cost > account.money)
            {
                Set(output, "o_result", cost > account.money ? StartGoldShortage : gems ? StartGemShortage : StartStaminaShortage);
                return;
            }
            account.money -= (uint)cost;
            if (gems) account.gem_stone -= (uint)use;
            else Stamina(account, -use, output, "o_remain_play_coin", "o_passed_sec");
            Console.WriteLine("[Battle] " + method + ": stage " + Number(input, "i_mission_index") + ", " + use + (gems ? " gems" : " stamina") + " spent, stamina " + account.stamina + ", gems " + account.gem_stone + ", buffs " + cost + " gold" + (Number(input, "use_continuation_mode") != 0 ? " with the repeat battle's, money " + account.money : ""));
        }
        string mode;
        if (playStarts.TryGetValue(method, out mode))
        {
            // A play of the mode's board, or 5 gems when the user chose them with none left (UIPanel_BuffShopNFriends, the arenas' price).
            int left = Plays(account, mode, 0, output, "o_remain_play_coin", "o_passed_sec");
            bool gems = left <= 0 && Number(input, "use_gemstone") != 0;
            if (left <= 0 && (!gems || account.gem_stone < CoinGems))
            {
                Set(output, "o_result", gems ? StartGemShortage : StartStaminaShortage);
                return;
            }
            if (gems) account.gem_stone -= CoinGems;
            else left = Plays(account, mode, -1, output, "o_remain_play_coin", "o_passed_sec");
            Console.WriteLine("[Battle] " + method + ": " + (gems ? CoinGems + " gems" : "a play") + " spent, plays " + left + ", gems " + account.gem_stone);
        }
        if (method.Contains("ROUND_START"))
        {
            account.last_game_no = Interlocked.Increment(ref lastGameNo);
            account.round_stage = (int)Number(input, "i_mission_index");
            account.revivals = 0;
            Set(output, "o_game_no", account.last_game_no);
            Set(output, "o_cur_money", account.money);
            Set(output, "o_cur_gemstone", account.gem_stone);
            Set(output, "o_gem", account.gem_stone);
        }
        if (method.Contains("ROUND_END"))
        {
            // The round's take and exp as the request counts them; exp is within the level (Table_User_Exp_Info's LevelUpExp).
            if (Number(input, "i_game_no") == account.last_game_no && account.last_game_no != 0)
            {
                account.money += (uint)Number(input, "i_money");
                account.user_exp += (uint)(Number(input, "i_add_user_exp") + Number(input, "i_bonus_exp"));
                int levelUp;
                while (userLevelUpExp.TryGetValue((int)account.user_level, out levelUp) && userLevelUpExp.ContainsKey((int)account.user_level + 1) && account.user_exp >= levelUp)
                {
                    account.user_exp -= (uint)levelUp;
                    account.user_level++;
                }
            }
            Set(output, "o_money", account.money);
            Set(output, "o_user_exp", account.user_exp);
            if (method == "P_GAME_ROUND_END") Stamina(account, 0, output, "o_cur_play_coin", "o_passed_sec");
            ExtensionPoints(account, output, "o_cur_");
            Set(output, "o_user_level", account.user_level);
        }
        var rewards = Get(Get(output, "o_mission_reward"), "rewarded_list") as Array;
        if (rewards != null && rewards.Length == 0)
        {
            // One gold reward a round (the client reads rewarded_list[0]), paid once, to the round just played, and two other
            // cards (candidate_list, one of which a re-roll for gems pays): the drop bag of the request's stage (Table_Level_Info's
            // DropBagIndex in Table_DropBag), rolled as DropBagFacade rolls it; a stage without one pays its mode's (Replies.Battle.cs).
            XmlElement stage, bag = null;
            if (stages.TryGetValue((int)Number(input, "i_mission_index"), out stage)) dropBags.TryGetValue(stage.GetAttribute("DropBagIndex"), out bag);
            int[] gold = bag == null ? new[] { ModeGold(method, input, account) } : new[] { BagGold(bag), BagGold(bag), BagGold(bag) };
            if (Number(input, "i_game_no") == account.last_game_no && account.last_game_no != 0)
            {
                account.money += (uint)gold[0];
                account.reward_candidates.Clear();
                account.reward_candidates.AddRange(gold.Skip(1));
                account.reward_game = account.last_game_no;
                account.last_game_no = 0;
                Console.WriteLine("[Battle] round reward: game " + account.reward_game + ", stage " + Number(input, "i_mission_index") + ", gold " + string.Join(" / ", gold) + " (paid, other cards), money " + account.money);
            }
            for (int i = 0; i < gold.Length; i++)
            {
                object reward = Element(output, i == 0 ? "o_mission_reward.rewarded_list" : "o_mission_reward.candidate_list");
                Set(reward, "index", i);
                Set(reward, "type", 1);
                Set(reward, "value", gold[i]);
            }
            Set(output, "o_db.o_cur_money", account.money);
        }
    }

    // ---- reflection over the wsdl message types: properties (or public fields) by name

    class Field
    {
        public string Name; public Type Type; public Func<object, object> Get; public Action<object, object> Set;
    }

    static IEnumerable<Field> Members(Type type)
    {
        foreach (PropertyInfo p in type.GetProperties(BindingFlags.Public | BindingFlags.Instance))
            if (p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0)
                yield return new Field { Name = p.Name, Type = p.PropertyType, Get = o => p.GetValue(o, null), Set = (o, v) => p.SetValue(o, v, null) };
        foreach (FieldInfo f in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
            yield return new Field { Name = f.Name, Type = f.FieldType, Get = f.GetValue, Set = f.SetValue };
    }

    static Field Member(Type type, string name)
    {
        return Members(type).FirstOrDefault(m => m.Name == name);
    }

    static object New(Type type, int depth)
    {
        if (type == typeof(string)) return string.Empty;
        if (type == typeof(DateTime)) return DateTime.Now;
        if (type.IsArray) return Array.CreateInstance(type.GetElementType(), 0);
        if (type.IsValueType) return Activator.CreateInstance(type);
        if (depth > 4 || type.IsAbstract || type.GetConstructor(Type.EmptyTypes) == null) return null;
        object value = Activator.CreateInstance(type);
        foreach (var member in Members(type))
            if (member.Type == typeof(string) || member.Type == typeof(DateTime) || member.Type.IsArray || (member.Type.IsClass && member.Get(value) == null))
                member.Set(value, New(member.Type, depth + 1));
        return value;
    }

    static object Get(object target, string name)
    {
        var member = target == null ? null : Member(target.GetType(), name);
        return member == null ? null : member.Get(target);
    }

    static long Number(object target, string name)
    {
        object value = Get(target, name);
        return value == null ? 0 : Convert.ToInt64(value);
    }

    /// <summary>Sets a member by dotted path (nested objects are made); a member the type lacks is left out.</summary>
    static void Set(object target, string path, object value)
    {
        string[] names = path.Split('.');
        for (int i = 0; target != null && i < names.Length; i++)
        {
            var member = Member(target.GetType(), names[i]);
            if (member == null) return;
            if (i < names.Length - 1)
            {
                object next = member.Get(target);
                if (next == null) member.Set(target, next = New(member.Type, 0));
                target = next;
            }
            else
                member.Set(target, member.Type.IsEnum ? Enum.ToObject(member.Type, value) : Convert.ChangeType(value, member.Type));
        }
    }

    /// <summary>Appends a new element to the array at path and returns it (null when the reply has no such array).</summary>
    static object Element(object target, string path)
    {
        int dot = path.LastIndexOf('.');
        if (dot > 0) target = Get(target, path.Substring(0, dot)) ?? target;
        var member = target == null ? null : Member(target.GetType(), path.Substring(dot + 1));
        if (member == null || !member.Type.IsArray) return null;
        var old = (Array)member.Get(target) ?? Array.CreateInstance(member.Type.GetElementType(), 0);
        var grown = Array.CreateInstance(member.Type.GetElementType(), old.Length + 1);
        Array.Copy(old, grown, old.Length);
        object element = New(member.Type.GetElementType(), 0);
        grown.SetValue(element, old.Length);
        member.Set(target, grown);
        return element;
    }
}
