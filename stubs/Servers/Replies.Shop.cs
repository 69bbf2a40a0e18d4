// Stand-in for the game servers' shop and quests: the draws and buys of Table_Shop_Info (its prices, paid in gems, gold, honor or friendship),
// the server's own gold and cash lists, gem-paid packages (their items sent by mail: gold, a name-change ticket), the event dungeon's coin shop (its items by mail too), timed buffs and the quests of Table_Quest_Info and Table_Quest_Daily_Info (progress, rewards), kept per user in memory.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;

static partial class Replies
{
    partial class Account
    {
        public uint max_char_slot = 20, soul_stone;
        public long soulStoneCharNo;                                                             // the soul-stone draw's hero while its re-rolls are open
        public int[] soulStonePicks = new int[0];                                                // that draw's picks, the list a re-roll draws from
        public readonly List<int> soulStoneCandidates = new List<int>();                        // the heroes it drew, in order (the client's choice numbers)
        public byte attend_count;
        public DateTime attend_reward_date = DateTime.MinValue;                                     // the day's attendance reward taken
        public readonly Dictionary<int, DateTime[]> buffs = new Dictionary<int, DateTime[]>();   // buff type -> { end } (value in buffValues)
        public readonly Dictionary<int, int> buffValues = new Dictionary<int, int>();
        public readonly Dictionary<int, int> extensions = new Dictionary<int, int>();           // Table_UserLv_Extension_Info index -> steps taken
        public readonly Dictionary<string, int> purchases = new Dictionary<string, int>();       // "shop_type_shop_no" -> count
        public readonly Dictionary<int, string> quests = new Dictionary<int, string>();          // quest index -> progress (base64 ints)
        public readonly Dictionary<int, DateTime> questStarts = new Dictionary<int, DateTime>(), questsDone = new Dictionary<int, DateTime>();
    }

    /// <summary>A Table_Quest_Info or Table_Quest_Daily_Info quest as the server checks it: its tasks' goals and its rewards (type, value).</summary>
    class QuestEntry
    {
        public int[] goals;
        public string[][] rewards;
    }

    static readonly Dictionary<int, QuestEntry> questEntries = new Dictionary<int, QuestEntry>();
    static readonly Dictionary<int, string> attendRewards = new Dictionary<int, string>();           // day -> mail item
    static string attendTitle;      // the attendance panel's "Day {0} bonus" (Lobby.AttendReward.DailyBonus of the locale table)

    /// <summary>A Table_Shop_Info item as the server prices it.</summary>
    class ShopEntry
    {
        public int tab, index, quantity, price, period, buffValue;
        public string type, cash;
    }

    /// <summary>The server's cash shop (ReadCashShopTable): gems sold for cash ("C"), packages for gems ("G") whose item comes by mail.</summary>
    class CashEntry
    {
        public long shop_no;
        public string shop_type, product_id, cash_type, item_type, item = string.Empty;
        public int price, quantity, bonus, regen_hour, regen_prob;
    }

    /// <summary>A Table_SoulStone_Hero_List step: its price in soul stones, how many heroes the user picks, a re-roll's price in gems, the heroes (index -> draw weight).</summary>
    class SoulStoneStep
    {
        public int selectCount, soulStone, reTryGemStone;
        public Dictionary<int, int> heroes;
    }

    static readonly Dictionary<int, SoulStoneStep> soulStoneSteps = new Dictionary<int, SoulStoneStep>();

    /// <summary>Soul stones a hero gives when extracted, per grade (no table gives it: the stand-in's own rate).</summary>
    const int SoulStonesPerGrade = 10;

    /// <summary>Table_UserLv_Extension_Info: index -> { colour (Red 0, Blue 1, Green 2), cost a step }, and its stat names.</summary>
    static readonly Dictionary<int, int[]> extensionCosts = new Dictionary<int, int[]>();
    static readonly Dictionary<int, string> extensionNames = new Dictionary<int, string>();

    static readonly List<ShopEntry> shopItems = new List<ShopEntry>();
    static readonly Random shopRandom = new Random();

    /// <summary>Gold for gems (ReadShopTable "Gold"): Index, Quantity, BonusQuantity, Price in gems.</summary>
    static readonly int[][] goldPackages = { new[] { 1, 10000, 0, 10 }, new[] { 2, 50000, 5000, 45 } };

    static readonly CashEntry[] cashShop =
    {
        new CashEntry { shop_no = 1, shop_type = "Gem", product_id = "1001", cash_type = "C", item_type = "Gem", price = 299, quantity = 30 },
        new CashEntry { shop_no = 2, shop_type = "Gem", product_id = "1002", cash_type = "C", item_type = "Gem", price = 999, quantity = 100, bonus = 10 },
        new CashEntry { shop_no = 1, shop_type = "Premium", product_id = "2001", cash_type = "G", item_type = "Gold", price = 20, quantity = 30000, item = "{\"type\":1,\"index\":0,\"amount\":30000}" },
        new CashEntry { shop_no = 2, shop_type = "Premium", product_id = "2002", cash_type = "C", item_type = "Gem", price = 1999, quantity = 220, item = "{\"type\":2,\"index\":0,\"amount\":220}" },
        new CashEntry { shop_no = 3, shop_type = "Premium", product_id = "2003", cash_type = "G", item_type = "Nickname", price = 10, quantity = 1, item = "{\"type\":18,\"index\":0,\"amount\":1}" },
        new CashEntry { shop_no = 1, shop_type = "Popup", product_id = "3001", cash_type = "G", item_type = "Gold", price = 10, quantity = 15000, item = "{\"type\":1,\"index\":0,\"amount\":15000}", regen_hour = 24, regen_prob = 100 },
    };

    /// <summary>
    /// The server's period events (GAME_EVENT_R), for the week from yesterday: the event hero, hero 11001 (grade 2), and the special
    /// event hero (ex_option 1), hero 51001 (grade 6), each with its event skill of Table_Skill_Info (its stat rates).
    /// </summary>
    static readonly object[][] periodEvents =
    {
        new object[] { 10, 11001, 80010, 0, (byte)0, "Event hero", "Paladin is this week's event hero." },
        new object[] { 10, 51001, 80020, 0, (byte)1, "Special event hero", "Archon is this week's special event hero." },
    };
    /// <summary>The event dungeon's coin shop (ReadMailShopTable "EventCoin"): Index, title, text, price in event coins, sprite, the item sent by mail.</summary>
    static readonly object[][] eventCoinShop =
    {
        new object[] { 1, "Gold x10,000", "10,000 gold, sent to the mailbox.", 10, "gold_box", "{\"type\":1,\"index\":0,\"amount\":10000}" },
        new object[] { 2, "Paladin", "The hero Paladin, sent to the mailbox.", 30, "lottery_hero_Icon", "{\"type\":4,\"index\":11001,\"amount\":1}" },
    };
    /// <summary>The banners (ReadBannerInfoTable): seq_no, the page's image on the CDN, its link (none). The client shows them at sign-in.</summary>
    static readonly object[][] banners = { new object[] { 1, "banner/1.png", string.Empty } };

    // The procedures' own refusal codes (procedure code + ordinal), as the client reads them.
    const int StaminaGemShortage = 220411001, SlotGemShortage = 220401001, GoldGemShortage = 220421001, BuffGemShortage = 220561001;
    const int ExtensionPointShortage = 221440002;
    const int SoulStoneShortage = 221460002, SoulStoneBadPick = 221460003, ExtractPartyHero = 221450003;
    const int NickIsMine = 221530002, NickTaken = 221530003, AttendedToday = 220810003, HonorShortage = 220440002;
    const int EventKeyWrong = 221430001, EventShopRowWrong = 221430002, EventCoinShortage = 221430003;   // Defines.eInvenErrorCode

    /// <summary>Reads the prices of Table_Shop_Info, the quests of Table_Quest_Info and Table_Quest_Daily_Info and the days of Table_Attend_Reward.</summary>
    internal static void LoadShop(string root)
    {
        string tables = Path.Combine(root, "src", "AssetBundles", "GameDatabase");
        shopItems.Clear();
        foreach (XmlElement tab in Records(Path.Combine(tables, "Table_Shop_Info.xml")))
            foreach (XmlElement item in tab.ChildNodes.OfType<XmlElement>())
                shopItems.Add(new ShopEntry
                {
                    tab = Int(tab, "Index"), index = Int(item, "Index"), type = item.GetAttribute("Type"), cash = item.GetAttribute("CashType"),
                    quantity = Math.Max(1, Int(item, "Quantity")), price = Int(item, "Price"), period = Int(item, "Period"), buffValue = Int(item, "BuffValue"),
                });
        questEntries.Clear();
        foreach (XmlElement quest in new[] { "Table_Quest_Info.xml", "Table_Quest_Daily_Info.xml" }.SelectMany(t => Records(Path.Combine(tables, t))))
            questEntries[Int(quest, "Index")] = new QuestEntry
            {
                goals = quest.ChildNodes.OfType<XmlElement>().Where(e => e.Name == "QuestTask").Select(e => Int(e, "Goal")).ToArray(),
                rewards = quest.ChildNodes.OfType<XmlElement>().Where(e => e.Name == "QuestReward").Select(e => new[] { e.GetAttribute("Type"), e.GetAttribute("Value") }).ToArray(),
            };
        soulStoneSteps.Clear();
        foreach (XmlElement step in Records(Path.Combine(tables, "Table_SoulStone_Hero_List.xml")))
            soulStoneSteps[Int(step, "Step")] = new SoulStoneStep
            {
                selectCount = Int(step, "SelectCount"), soulStone = Int(step, "SoulStone"), reTryGemStone = Int(step, "ReTryGemStone"),
                heroes = step.ChildNodes.OfType<XmlElement>().Where(e => e.Name == "HeroInfo").ToDictionary(e => Int(e, "Index"), e => Int(e, "Prob")),
            };
        extensionCosts.Clear();
        foreach (XmlElement status in Records(Path.Combine(tables, "Table_UserLv_Extension_Info.xml")))
        {
            extensionCosts[Int(status, "Index")] = new[] { Array.IndexOf(new[] { "Red", "Blue", "Green" }, status.GetAttribute("Type")), Int(status, "Cost") };
            extensionNames[Int(status, "Index")] = status.GetAttribute("CulName");
        }
        attendRewards.Clear();
        foreach (XmlElement day in Records(Path.Combine(tables, "Table_Attend_Reward.xml")))
            attendRewards[Int(day, "Index")] = "{\"type\":" + Int(day, "Type") + ",\"index\":" + Int(day, "ItemIndex") + ",\"amount\":" + Int(day, "Amount") + "}";
        attendTitle = Records(Path.Combine(tables, "Table_LocaleString.xml")).Where(r => r.GetAttribute("Index") == "Lobby.AttendReward.DailyBonus").Select(r => r.GetAttribute("Value")).FirstOrDefault() ?? "{0}";
    }

    /// <summary>
    /// The user-level points of each colour: one of each a level above level 1 (a level-up after a stage adds one of each), less the steps
    /// taken, set as prefix + "red_point", "blue_point", "green_point".
    /// </summary>
    static void ExtensionPoints(Account account, object target, string prefix)
    {
        var points = new[] { (int)account.user_level - 1, (int)account.user_level - 1, (int)account.user_level - 1 };
        foreach (var step in account.extensions)
            points[extensionCosts[step.Key][0]] -= step.Value * extensionCosts[step.Key][1];
        Set(target, prefix + "red_point", points[0]);
        Set(target, prefix + "blue_point", points[1]);
        Set(target, prefix + "green_point", points[2]);
    }

    /// <summary>The sign-in's user-level points and the steps taken (o_rewarded: the stat's name, its steps).</summary>
    static void LoginExtension(Account account, object output, object user)
    {
        ExtensionPoints(account, user, string.Empty);
        foreach (var step in account.extensions)
        {
            object rewarded = Element(output, "o_rewarded");
            Set(rewarded, "reward_type", extensionNames[step.Key]);
            Set(rewarded, "reward_value", step.Value);
        }
    }

    static int Int(XmlElement element, string name)
    {
        int value;
        return int.TryParse(element.GetAttribute(name), out value) ? value : 0;
    }

    static ShopEntry ShopItem(int tab, long index)
    {
        return shopItems.FirstOrDefault(i => i.tab == tab && i.index == index);
    }

    /// <summary>One of the heroes, by their weights in the step.</summary>
    static int SoulStoneDraw(SoulStoneStep step, int[] heroes)
    {
        int roll = shopRandom.Next(heroes.Sum(p => Math.Max(1, step.heroes[p])));
        foreach (int hero in heroes)
            if ((roll -= Math.Max(1, step.heroes[hero])) < 0) return hero;
        return heroes[0];
    }

    /// <summary>Spends the price in the item's currency; false (nothing spent) when the user has too little.</summary>
    static bool Pay(Account account, string cash, int price)
    {
        var my = Of(account.user_no);
        switch (cash)
        {
            case "Gold":
                if (account.money < price) return false;
                account.money -= (uint)price;
                return true;
            case "HonorPt":
                if (account.honor_point < price) return false;
                account.honor_point -= price;
                return true;
            case "FriendsPt":
                if (my.friendship < price) return false;
                my.friendship -= price;
                return true;
            default:
                if (account.gem_stone < price) return false;
                account.gem_stone -= (uint)price;
                return true;
        }
    }

    static partial void Shop(string method, ref object output, object input, Account account, ref bool done)
    {
        done = true;
        switch (method)
        {
            case "ReadShopTable":
                if (input as string == "Gold")
                    output = goldPackages.Select(g => new ShopInfo { Index = g[0], Quantity = g[1], BonusQuantity = g[2], Price = g[3], TitleKey = "Shop.Gold." + g[0], DescKey = "Shop.Gold." + g[0] + ".Desc" }).ToArray();
                return;
            case "ReadCashShopTable":
                output = cashShop.Where(c => c.shop_type == input as string).Select(c => new CashShopInfo
                {
                    shop_no = c.shop_no, shop_type = c.shop_type, product_id = c.product_id, price = c.price, cash_type = c.cash_type, item_type = c.item_type,
                    quantity = c.quantity, bonus_quantity = c.bonus, title_key = "Shop." + c.shop_type + "." + c.shop_no, desc_key = "Shop." + c.shop_type + "." + c.shop_no + ".Desc", image_url = string.Empty, regen_hour = c.regen_hour, regen_prob = c.regen_prob,
                }).ToArray();
                return;
            case "ReadMailShopTable":
                if (input as string == "EventCoin")
                    output = eventCoinShop.Select(r => new MailBoxShopInfo { Index = (int)r[0], Title = (string)r[1], Desc = (string)r[2], Price = (int)r[3], SpriteName = (string)r[4] }).ToArray();
                return;
            case "ReadBannerInfoTable":
                output = banners.Select(b => new BannerInfo { seq_no = (int)b[0], image_url = StandInServers.CdnUrl + "/" + b[1], link_url = (string)b[2] }).ToArray();
                return;
            case "GAME_EVENT_R":
                foreach (object[] e in periodEvents)
                {
                    // period_event: event_type (BuffInfo.FunctionType: EventHero 10), values 1-3 (hero index, event skill, free draws), ex_option (tab).
                    object info = Element(output, "events");
                    Set(info, "event_type", e[0]);
                    Set(info, "event_value_1", e[1]);
                    Set(info, "event_value_2", e[2]);
                    Set(info, "event_value_3", e[3]);
                    Set(info, "ex_option", e[4]);
                    Set(info, "title", e[5]);
                    Set(info, "body", e[6]);
                    Set(info, "use_period", (sbyte)1);
                    Set(info, "start_time", DateTime.Today.AddDays(-1));
                    Set(info, "end_time", DateTime.Today.AddDays(7));
                }
                return;
            case "P_ITEM_BILLING_PURCHASE_SUMMARY_R":
                Account buyer = UserNo(Number(input, "i_user_no"));
                if (buyer != null)
                    foreach (var bought in buyer.purchases)
                    {
                        object info = Element(output, "infos");
                        Set(info, "shop_type", bought.Key);
                        Set(info, "purchase_cnt", bought.Value);
                    }
                return;
        }
        if (account == null) { done = false; return; }
        int? fail = null;
        ShopEntry entry;
        switch (method)
        {
            case "P_CHARACTER_CREATE_BUY":
            case "P_CHARACTER_CREATE_BUY_10":
                // A hero draw: the tab 1 item's price, then that many player heroes at random, each a new hero of level 1.
                entry = ShopItem(1, Number(input, "i_shop_info_index"));
                if (entry == null || starterHeroes.Count == 0) { fail = (int)WebErrorCode.BAD_REQUEST; break; }
                if (account.heroes.Count + entry.quantity > account.max_char_slot) { fail = (int)WebErrorCode.INVALID_CHARACTER_REWARD; break; }
                if (!Pay(account, entry.cash, entry.price)) { fail = (int)WebErrorCode.CURRENCY_GEMSTONE_INSUFFICIENT; break; }
                for (int i = 0; i < entry.quantity; i++)
                {
                    int index = starterHeroes[shopRandom.Next(starterHeroes.Count)];
                    account.heroes.Add(new long[] { ++lastCharNo, index, 1, 0 });
                    Set(output, "o_char_no", lastCharNo);
                    Set(output, "o_char_index", index);
                    object hero = Element(output, "o_char_info");
                    Set(hero, "char_no", lastCharNo);
                    Set(hero, "char_index", index);
                }
                Set(output, "o_cur_money", account.money);
                Set(output, "o_cur_gem", account.gem_stone);
                Set(output, "o_cur_friendship_point", Of(account.user_no).friendship);
                break;
            case "P_MEMBER_RUNE_GACHA_CU":
            case "P_MEMBER_RUNE_GACHA_CU_10":
                // A rune draw: the tab 2 item of that group; grade-1 runes of Table_Rune_Info at random (the rune stock's records). -1 is
                // the client's "no such group".
                entry = ShopItem(2, Number(input, "gacha_group"));
                if (entry == null || AnyRune(r => r.cls == 1) == null) { fail = -1; break; }
                if (!Pay(account, entry.cash, entry.price)) { fail = entry.cash == "HonorPt" ? HonorShortage : (int)WebErrorCode.CURRENCY_GEMSTONE_INSUFFICIENT; break; }
                var made = new List<int>();
                for (int i = 0; i < entry.quantity; i++)
                {
                    int rune = AnyRune(r => r.cls == 1).index;
                    AddRunes(account, rune, 1);
                    made.Add(rune);
                    Set(output, "o_rune_index", rune);
                    Set(output, "o_cur_rune_count", RuneCount(account, rune));
                }
                Set(output, "made_runes", made.ToArray());
                Set(output, "o_cur_gemstone", account.gem_stone);
                Set(output, "o_cur_honor_point", account.honor_point);
                break;
            case "P_GAME_RECORD_PLAYCOIN_MAX_U":
                // Stamina to the full (more left as it is).
                entry = ShopItem(3, Number(input, "i_function_index"));
                if (entry == null || entry.type != "Stamina") { fail = (int)WebErrorCode.BAD_REQUEST; break; }
                if (!Pay(account, entry.cash, entry.price)) { fail = StaminaGemShortage; break; }
                Set(output, "o_cur_gem_stone", account.gem_stone);
                Set(output, "o_cur_friendship_point", Of(account.user_no).friendship);
                Stamina(account, 0, output, "o_cur_play_coin", "o_passed_sec");
                Stamina(account, Math.Max(0, StaminaMax - account.stamina), output, "o_cur_play_coin", "o_passed_sec");
                break;
            case "P_GAME_RECORD_MAXCHAR_SLOT_U":
                entry = shopItems.FirstOrDefault(i => i.tab == 3 && i.type == "ExtendInven");
                if (entry == null) { fail = (int)WebErrorCode.BAD_REQUEST; break; }
                if (!Pay(account, entry.cash, entry.price)) { fail = SlotGemShortage; break; }
                account.max_char_slot += (uint)entry.quantity;
                Set(output, "o_cur_gem_stone", account.gem_stone);
                Set(output, "o_cur_max_char_slot", account.max_char_slot);
                break;
            case "P_GAME_RECORD_ADD_MONEY_USE_GEMSTONE":
                // The client names the gems; the gold is that of the package of that price.
                int[] gold = goldPackages.FirstOrDefault(g => g[3] == Number(input, "i_gem_stone_sub"));
                if (gold == null) { fail = (int)WebErrorCode.BAD_REQUEST; break; }
                if (!Pay(account, "Gem", gold[3])) { fail = GoldGemShortage; break; }
                account.money += (uint)(gold[1] + gold[2]);
                Set(output, "o_cur_money", account.money);
                Set(output, "o_cur_gem_stone", account.gem_stone);
                break;
            case "P_MEMBER_BUFF_C":
                // A timed buff (the potions): its period in hours, the buff type the potion's (BuffInfo.FunctionType: Stamina 0, Exp 1, Gold 2).
                entry = ShopItem(3, Number(input, "i_function_index"));
                int type = entry == null ? -1 : Array.IndexOf(new[] { "StaminaPotion", "ExpPotion", "GoldPotion" }, entry.type);
                if (type < 0) { fail = (int)WebErrorCode.BAD_REQUEST; break; }
                if (!Pay(account, entry.cash, entry.price)) { fail = BuffGemShortage; break; }
                DateTime[] end;
                DateTime from = account.buffs.TryGetValue(type, out end) && end[0] > DateTime.Now ? end[0] : DateTime.Now;
                account.buffs[type] = new[] { from.AddHours(entry.period) };
                account.buffValues[type] = entry.buffValue;
                Set(output, "o_cur_gemstone", account.gem_stone);
                break;
            case "P_MEMBER_BUFF_R":
                foreach (var buff in account.buffs.Where(b => b.Value[0] > DateTime.Now))
                {
                    object info = Element(output, "o_member_buff");
                    Set(info, "buff_type", buff.Key);
                    Set(info, "buff_value", account.buffValues[buff.Key]);
                    Set(info, "remain_sec", (int)(buff.Value[0] - DateTime.Now).TotalSeconds);
                }
                break;
            case "P_ITEM_BILLING_PURCHASE_BY_GEM":
                // A gem-paid package: its price spent, its item sent by mail, the purchase counted.
                string product = Get(input, "i_product_id") as string, shop = Get(input, "i_shop_type") as string;
                CashEntry package = cashShop.FirstOrDefault(c => c.product_id == product && c.shop_type == shop && c.cash_type == "G");
                if (package == null) { fail = (int)WebErrorCode.INVALID_PACKAGE; break; }
                if (!Pay(account, "Gem", package.price)) { fail = (int)WebErrorCode.CURRENCY_GEMSTONE_INSUFFICIENT; break; }
                Post(Of(account.user_no), 0, package.item, "Shop." + package.shop_type + "." + package.shop_no);
                string key = package.shop_type + "_" + package.shop_no;
                int times;
                account.purchases.TryGetValue(key, out times);
                account.purchases[key] = times + 1;
                Set(output, "o_cur_gemstone", account.gem_stone);
                break;
            case "P_CHARACTER_SOUL_STONE_E":
                // Heroes extracted into soul stones (the grade's rate each); none in a party, all the user's.
                var extracted = ((Array)Get(input, "extractionList") ?? new object[0]).Cast<object>().Select(e => Hero(account, Number(e, "char_no"))).ToArray();
                if (extracted.Length == 0 || extracted.Any(h => h == null)) { fail = (int)WebErrorCode.BAD_REQUEST; break; }
                if (extracted.Any(h => InParty(account, h[0]))) { fail = ExtractPartyHero; break; }
                foreach (long[] hero in extracted)
                {
                    account.soul_stone += (uint)(SoulStonesPerGrade * heroRecords[(int)hero[1]].cls);
                    RemoveHero(account, hero[0]);
                }
                Set(output, "o_current_soul_stone", (int)account.soul_stone);
                Set(output, "o_success_grade", 0);
                break;
            case "P_CHARACTER_SOUL_STONE_G":
                // The soul-stone draw: the step's count of its heroes picked, its price spent, one of the picks (by their weights) made a new hero.
                SoulStoneStep step;
                int[] picks = ((Array)Get(input, "selectHeroList") ?? new object[0]).Cast<object>().Select(e => (int)Number(e, "char_index")).Distinct().ToArray();
                if (!soulStoneSteps.TryGetValue((int)Number(input, "i_step"), out step) || picks.Length != step.selectCount || picks.Any(p => !step.heroes.ContainsKey(p)))
                { fail = SoulStoneBadPick; break; }
                if (account.heroes.Count + 1 > account.max_char_slot) { fail = (int)WebErrorCode.INVALID_CHARACTER_REWARD; break; }
                if (account.soul_stone < step.soulStone) { fail = SoulStoneShortage; break; }
                account.soul_stone -= (uint)step.soulStone;
                int drawn = SoulStoneDraw(step, picks);
                account.heroes.Add(new long[] { ++lastCharNo, drawn, 1, 0 });
                account.soulStoneCharNo = lastCharNo;
                account.soulStonePicks = picks;
                account.soulStoneCandidates.Clear();
                account.soulStoneCandidates.Add(drawn);
                Set(output, "o_current_soul_stone", account.soul_stone);
                Set(output, "o_char_no", lastCharNo);
                Set(output, "o_char_index", drawn);
                break;
            case "P_CHARACTER_SOUL_STONE_GACHA_RETRY_U":
                // A re-roll of the open draw (up to three candidates, as the result popups offer): its step's ReTryGemStone spent, another of
                // the picks drawn as the next candidate; the drawn hero (its number kept) is that candidate until the choice.
                long[] drawnHero = Hero(account, Number(input, "i_char_no"));
                if (!soulStoneSteps.TryGetValue((int)Number(input, "i_step"), out step) || drawnHero == null || drawnHero[0] != account.soulStoneCharNo || account.soulStoneCandidates.Count >= 3)
                { fail = (int)WebErrorCode.BAD_REQUEST; break; }
                if (!Pay(account, "Gem", step.reTryGemStone)) { fail = (int)WebErrorCode.CURRENCY_GEMSTONE_INSUFFICIENT; break; }
                int[] others = account.soulStonePicks.Where(p => p != drawnHero[1]).ToArray();
                drawnHero[1] = SoulStoneDraw(step, others.Length > 0 ? others : account.soulStonePicks);
                account.soulStoneCandidates.Add((int)drawnHero[1]);
                Set(output, "o_current_gemstone", account.gem_stone);
                Set(output, "o_char_no", drawnHero[0]);
                Set(output, "o_char_index", (int)drawnHero[1]);
                break;
            case "P_CHARACTER_SOUL_STONE_GACHA_CHOICE_U":
                // The candidate chosen (its place in the draw's order) is the hero kept; the others are dropped and the draw closed.
                drawnHero = Hero(account, Number(input, "i_char_no"));
                int choice = (int)Number(input, "i_choice_no");
                if (drawnHero == null || drawnHero[0] != account.soulStoneCharNo || choice >= account.soulStoneCandidates.Count)
                { fail = (int)WebErrorCode.BAD_REQUEST; break; }
                drawnHero[1] = account.soulStoneCandidates[choice];
                account.soulStoneCharNo = 0;
                account.soulStoneCandidates.Clear();
                Set(output, "o_char_no", drawnHero[0]);
                Set(output, "o_char_index", (int)drawnHero[1]);
                break;
            case "P_USER_LEVEL_EXTENTION_RESET":
                // The level points back for the function item's gems (the table's price, not the client's figure): every step undone.
                entry = shopItems.FirstOrDefault(i => i.tab == 3 && i.type == "UserLvExtensionReset");
                if (entry == null) { fail = (int)WebErrorCode.BAD_REQUEST; break; }
                if (!Pay(account, entry.cash, entry.price)) { fail = (int)WebErrorCode.CURRENCY_GEMSTONE_INSUFFICIENT; break; }
                account.extensions.Clear();
                ExtensionPoints(account, output, "o_cur_");
                Set(output, "o_cur_gemstone", account.gem_stone);
                break;
            case "P_USER_LEVEL_EXTENTION_USE":
                // Steps taken for the points of their colour (the table's cost a step); none taken when a colour has too few.
                var steps = ((Array)Get(input, "infos") ?? new object[0]).Cast<object>().Select(e => new[] { (int)Number(e, "extention_index"), (int)Number(e, "count") }).ToArray();
                if (steps.Length == 0 || steps.Any(e => !extensionCosts.ContainsKey(e[0]) || e[1] <= 0)) { fail = (int)WebErrorCode.BAD_REQUEST; break; }
                for (int colour = 0; colour < 3; colour++)
                {
                    int spent = account.extensions.Concat(steps.Select(e => new KeyValuePair<int, int>(e[0], e[1])))
                        .Where(e => extensionCosts[e.Key][0] == colour).Sum(e => e.Value * extensionCosts[e.Key][1]);
                    if (spent > account.user_level - 1) fail = ExtensionPointShortage;
                }
                if (fail != null) break;
                foreach (int[] e in steps)
                {
                    int taken;
                    account.extensions.TryGetValue(e[0], out taken);
                    account.extensions[e[0]] = taken + e[1];
                }
                ExtensionPoints(account, output, "o_cur_");
                break;
            case "P_MAILBOX_EVENT_ATTEND_REWARD_C":
                // The daily attendance: once a day, the next day's Table_Attend_Reward item sent by mail, titled as the attendance
                // panel names the day (UIPanel_AttendRewardLoginEvent: the day of the 28-day page, AttendRewardManager.IndexToDay).
                if (account.attend_reward_date.Date == DateTime.Today) { fail = AttendedToday; break; }
                account.attend_count++;
                account.attend_reward_date = DateTime.Now;
                string attendItem;
                if (attendRewards.TryGetValue(account.attend_count, out attendItem)) Post(Of(account.user_no), 0, attendItem, string.Format(attendTitle, (account.attend_count - 1) % 28 + 1));
                Set(output, "o_attended_cnt", account.attend_count);
                break;
            case "P_MAILBOX_EVENT_COIN_SHOP_C":
                // An event coin buy: the running event's, its row's price taken from the coins won in the event dungeon, its item sent by mail.
                object[] row = eventCoinShop.FirstOrDefault(r => (int)r[0] == Number(input, "i_shop_info_index"));
                if (Number(input, "i_event_key") != EventDungeonKey) { fail = EventKeyWrong; break; }
                if (row == null) { fail = EventShopRowWrong; break; }
                if (account.event_coin < (int)row[3]) { fail = EventCoinShortage; break; }
                account.event_coin -= (int)row[3];
                Post(Of(account.user_no), 0, (string)row[5], (string)row[1]);
                Set(output, "o_remain_event_coin", account.event_coin);
                break;
            case "P_NICK_NAME_CHECK":
                // A new nickname (the name-change ticket's panel): not the user's own, not another user's.
                string wanted = Get(input, "i_nick_name") as string ?? string.Empty;
                if (wanted == account.nick_name) fail = NickIsMine;
                else if (byPlatformId.Values.Any(a => a.nick_name == wanted)) fail = NickTaken;
                break;
            case "P_QUEST_PROGRESS_C_5":
            case "P_QUEST_PROGRESS_U_10":
                // The quests taken and their progress as the client counts it (QuestManager: the tasks' counts as ints, base64).
                foreach (object quest in (Get(input, "i_create_quest_list") ?? Get(input, "i_update_quest_info")) as Array ?? new object[0])
                {
                    int index = (int)Number(quest, "i_quest_index");
                    if (!account.questStarts.ContainsKey(index)) account.questStarts[index] = DateTime.Now;
                    account.quests[index] = Get(quest, "i_quest_info") as string ?? string.Empty;
                }
                break;
            case "P_QUEST_PROGRESS_R":
                foreach (var quest in account.quests)
                {
                    object info = Element(output, "o_quest_info");
                    Set(info, "quest_index", quest.Key);
                    Set(info, "quest_info", quest.Value);
                    Set(info, "ipt_time", account.questStarts[quest.Key]);
                }
                break;
            case "P_QUEST_COMPLETE_R":
                foreach (var quest in account.questsDone)
                {
                    object info = Element(output, "o_quest_cp_info");
                    Set(info, "quest_index", quest.Key);
                    Set(info, "end_time", quest.Value);
                }
                break;
            case "P_QUEST_PROGRESS_D":
                // Given up (reason 0): dropped. Completed (reason 1): each task's count at its goal, then the rewards paid.
                int questIndex = (int)Number(input, "i_quest_index");
                string progress;
                QuestEntry questEntry;
                if (!account.quests.TryGetValue(questIndex, out progress) || !questEntries.TryGetValue(questIndex, out questEntry)) { fail = (int)WebErrorCode.BAD_REQUEST; break; }
                if (Number(input, "i_reason_sort") == 1)
                {
                    byte[] bytes = Convert.FromBase64String(progress);
                    var counts = new int[bytes.Length / 4];
                    Buffer.BlockCopy(bytes, 0, counts, 0, counts.Length * 4);
                    if (questEntry.goals.Where((goal, i) => i >= counts.Length || counts[i] < goal).Any()) { fail = (int)WebErrorCode.BAD_REQUEST; break; }
                    foreach (string[] reward in questEntry.rewards)
                    {
                        if (reward[0] == "gold") account.money += uint.Parse(reward[1]);
                        if (reward[0] == "gem") account.gem_stone += uint.Parse(reward[1]);
                    }
                    account.questsDone[questIndex] = DateTime.Now;
                }
                account.quests.Remove(questIndex);
                Set(output, "o_cur_money", account.money);
                Set(output, "o_cur_gem", account.gem_stone);
                break;
            default:
                done = false;
                return;
        }
        if (fail != null) Set(output, "o_result", fail.Value);
    }
}
