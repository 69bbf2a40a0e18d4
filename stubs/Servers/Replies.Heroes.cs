// Stand-in for the game servers' hero and rune side: enchant, evolution, transcendence, random level-up, sale, the party,
// the hero book, and the rune stock (equip, compose, convert, evolution, sale), priced by the shipped tables.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;

static partial class Replies
{
    partial class Account
    {
        public string character_illust = string.Empty;
        public readonly Dictionary<long, int[]> enchants = new Dictionary<long, int[]>();  // char_no -> enchant level, enchant exp, transcend step
        public readonly SortedDictionary<int, int> runes = new SortedDictionary<int, int>(); // rune index -> count
        public readonly List<long[]> equipped = new List<long[]>();                      // char_no, slot, rune index
        public readonly Dictionary<long, string> ultimate = new Dictionary<long, string>(); // char_no -> finality strengthen steps (ultimate_data)
        public int soul_stamp, elem_fire_point, elem_ice_point, elem_electric_point, elem_earth_point, karma, rand_evolution_ticket;
        public readonly Dictionary<long, List<int>> evolutions = new Dictionary<long, List<int>>(); // char_no -> the class evolved from, then the random evolution's candidates
    }

    class HeroRecord { public int index, cls, lvMax, expInfo, enchantExp, materialExp, price; public bool npc; public string type; }
    class RuneRecord { public int index, cls, evolution; public string type; public bool king; }

    static readonly Dictionary<int, HeroRecord> heroRecords = new Dictionary<int, HeroRecord>();
    static readonly Dictionary<int, RuneRecord> runeRecords = new Dictionary<int, RuneRecord>();
    static readonly Dictionary<string, XmlElement[]> heroTables = new Dictionary<string, XmlElement[]>();
    static readonly Random dice = new Random();

    // Gold prices paid in gems: a gem for each 1000 gold started (ShopManager.ClacGoldToGemCost).
    const int GoldPerGem = 1000;
    // A new account's stock: gold, gems and honor to spend, spares of each hero it starts with (with slots of their own,
    // beside the 20 it buys more of), five of each grade-1 rune and one of each grade-2 rune.
    const int StartMoney = 50000, StartGems = 10, StartHonor = 1000, StartSpares = 3, StartRunes = 5;
    // A random level-up adds 1 to this many levels.
    const int RandomLevelsMax = 5;
    // The jobs' heroes: an evolution target at its LvMax with full enchant (Table_Hero_Enchant_Exp_Info's level whose
    // LevelUpExp is 0) and its material of the same grade and enchant; two grade-6 heroes of one record at LvMax with full
    // enchant (transcend, finality strengthen); a crush stamp.
    // A hero's rune slots (Formula_Status's twelve).
    const int RuneSlots = 12;
    const int FullEnchant = 5, StartCrushStamps = 1;
    // A crushed hero gives this much of its element's essence and karma a grade.
    const int EssencePerGrade = 10, KarmaPerGrade = 5;

    // Failure codes: the procedure's band (WebServiceErrorCode.Mysql) plus 1 not found, 2 too little currency, 3 refused.
    static readonly Dictionary<string, int> failBands = new Dictionary<string, int>
    {
        { "P_CHARACTER_DELETE", 220040000 }, { "P_CHARACTER_PARTY_U_V22", 220060000 }, { "P_CHARACTER_PARTY_D", 220080000 },
        { "P_CHARACTER_PARTY_SWAP_U", 220060000 }, { "P_CHARACTER_PARTY_AUTODECK_U", 220060000 },
        { "P_CHARACTER_ENCHANT_UD", 220190000 }, { "P_CHARACTER_EVOLUTION_CD", 220200000 }, { "P_CHARACTER_ILLUST_CHECK_U", 220230000 },
        { "P_CHARACTER_EVOLUTION_RETRY_U", 220310000 }, { "P_CHARACTER_EVOLUTION_CHOICE_U", 220310000 },   // (the choice has no band of its own)
        { "P_CHARACTER_TRANSCENDENCE_UD", 221000000 }, { "P_CHARACTER_RANDOM_LEVELEXP_U", 221010000 },
        { "P_CHARACTER_RUNE_C", 220460000 }, { "P_CHARACTER_RUNE_U", 220470000 }, { "P_CHARACTER_RUNE_D", 220480000 },
        { "P_QUEST_CHAR_ILLUST_PROGRESS_D", 220640000 }, { "P_CHARACTER_ULTIMATE_C", 221470000 }, { "P_CHARACTER_ULTIMATE_U", 221480000 },
        { "P_MEMBER_RUNE_COMPOSE", 220520000 }, { "P_MEMBER_RUNE_EVOLUTION", 220530000 }, { "P_MEMBER_RUNE_CONVERT", 220540000 }, { "P_MEMBER_RUNE_D", 220550000 },
    };
    const int NotFound = 1, TooLittle = 2, Refused = 3;

    static partial void LoadHeroTables(string tables);

    static partial void LoadHeroTables(string tables)
    {
        heroRecords.Clear();
        runeRecords.Clear();
        heroTables.Clear();
        foreach (XmlElement hero in Records(Path.Combine(tables, "Table_Hero_Info.xml")))
        {
            var desc = hero["HeroDescInfo"];
            Func<string, int> number = name => desc == null || desc.GetAttribute(name) == "" ? 0 : int.Parse(desc.GetAttribute(name));
            heroRecords[int.Parse(hero.GetAttribute("Index"))] = new HeroRecord
            {
                index = int.Parse(hero.GetAttribute("Index")), cls = number("Class"), lvMax = int.Parse(hero.GetAttribute("LvMax")),
                expInfo = number("ExpInfoIndex"), enchantExp = number("EnchantExpInfoIndex"), materialExp = number("EnchantMaterialExpInfoIndex"), price = number("SellPriceIndex"),
                npc = hero.GetAttribute("IsNpc") == "true", type = hero["FormulaInfo"] == null ? "" : hero["FormulaInfo"].GetAttribute("Type"),
            };
        }
        foreach (XmlElement rune in Records(Path.Combine(tables, "Table_Rune_Info.xml")))
            runeRecords[int.Parse(rune.GetAttribute("Index"))] = new RuneRecord
            {
                index = int.Parse(rune.GetAttribute("Index")), type = rune.GetAttribute("Type"), cls = int.Parse(rune.GetAttribute("Class")),
                evolution = rune.GetAttribute("EvolutionIndex") == "" ? 0 : int.Parse(rune.GetAttribute("EvolutionIndex")), king = rune.GetAttribute("IsKing") == "true",
            };
        foreach (string table in new[] { "Table_Hero_Enchant_Exp_Info", "Table_Hero_Enchant_Material_Exp_Info", "Table_Hero_Price_Info", "TranscendenceConfiguration",
            "Table_Hero_Random_LvUp_Price_Info", "Table_Hero_Illust", "Table_Rune_Cost_Info", "Table_Rune_ConvertCost_Info",
            "Table_Hero_EssenceStamp_Info", "Table_Hero_EssenceStamp_Price_Info", "Table_Quest_Illust_Info" })
            heroTables[table] = Records(Path.Combine(tables, table + ".xml")).ToArray();
    }

    /// <summary>An attribute of the record (Index = key) of a table, or of its child (matched by the child's attribute), as a number.</summary>
    static int Table(string table, int key, string attribute, string childKey = null, string childValue = null)
    {
        XmlElement record = heroTables[table].FirstOrDefault(r => r.GetAttribute("Index") == key.ToString());
        if (record != null && childKey != null)
            record = record.ChildNodes.OfType<XmlElement>().FirstOrDefault(c => c.GetAttribute(childKey) == childValue);
        return record == null || record.GetAttribute(attribute) == "" ? 0 : int.Parse(record.GetAttribute(attribute));
    }

    static int[] Enchant(Account account, long char_no)
    {
        int[] enchant;
        if (!account.enchants.TryGetValue(char_no, out enchant)) account.enchants[char_no] = enchant = new int[3];
        return enchant;
    }

    static long[] Hero(Account account, long char_no)
    {
        return account.heroes.FirstOrDefault(h => h[0] == char_no);
    }

    /// <summary>Takes a hero out of the account with its party places (places after it move up one) and runes.</summary>
    static void RemoveHero(Account account, long char_no)
    {
        int position = account.heroes.FindIndex(h => h[0] == char_no);
        if (position < 0) return;
        account.heroes.RemoveAt(position);
        account.party.RemoveAll(p => p[0] == position);
        foreach (int[] place in account.party.Where(p => p[0] > position)) place[0]--;
        account.enchants.Remove(char_no);
        account.ultimate.Remove(char_no);
        account.evolutions.Remove(char_no);
        account.equipped.RemoveAll(e => e[0] == char_no);
    }

    static bool InParty(Account account, long char_no)
    {
        int position = account.heroes.FindIndex(h => h[0] == char_no);
        return account.party.Any(p => p[0] == position);
    }

    /// <summary>Pays a gold price in gold (currency 0) or in gems (1); false when the account has too little.</summary>
    static bool Pay(Account account, int gold, long currency)
    {
        if (currency == 1)
        {
            uint gems = (uint)((gold + GoldPerGem - 1) / GoldPerGem);
            if (account.gem_stone < gems) return false;
            account.gem_stone -= gems;
            return true;
        }
        if (account.money < gold) return false;
        account.money -= (uint)gold;
        return true;
    }

    static void AddRunes(Account account, int index, int count)
    {
        int have;
        account.runes.TryGetValue(index, out have);
        if (have + count <= 0) account.runes.Remove(index);
        else account.runes[index] = have + count;
    }

    static int RuneCount(Account account, int index)
    {
        int have;
        return account.runes.TryGetValue(index, out have) ? have : 0;
    }

    /// <summary>A cost of a rune's grade and colour from Table_Rune_Cost_Info (Compose, Evolution, Sell, Release).</summary>
    static int RuneCost(RuneRecord rune, string cost)
    {
        return Table("Table_Rune_Cost_Info", rune.cls, cost, "Type", rune.type);
    }

    static RuneRecord AnyRune(Func<RuneRecord, bool> fits)
    {
        RuneRecord[] all = runeRecords.Values.Where(fits).ToArray();
        return all.Length == 0 ? null : all[dice.Next(all.Length)];
    }

    static partial void Stock(Account account);

    /// <summary>A new account's stock; the spare heroes are material for the hero jobs.</summary>
    static partial void Stock(Account account)
    {
        account.money += StartMoney;
        account.gem_stone += StartGems;
        account.honor_point += StartHonor;
        foreach (long[] hero in account.heroes.ToArray())
            for (int spare = 0; spare < StartSpares; spare++)
            {
                account.heroes.Add(new long[] { ++lastCharNo, hero[1], 1, 0 });
                account.max_char_slot++;
            }
        foreach (RuneRecord rune in runeRecords.Values.Where(r => r.cls == 1 && !r.king))
            AddRunes(account, rune.index, StartRunes);
        // A rune evolution's material (a rune of the next grade).
        foreach (RuneRecord rune in runeRecords.Values.Where(r => r.cls == 2 && !r.king))
            AddRunes(account, rune.index, 1);
        HeroRecord first = heroRecords[(int)account.heroes[0][1]], top = heroRecords.Values.FirstOrDefault(r => r.cls == 6 && !r.npc);
        var jobs = new List<long[]> { new long[] { ++lastCharNo, first.index, first.lvMax, 0 }, new long[] { ++lastCharNo, first.index, 1, 0 } };
        if (top != null)
            for (int i = 0; i < 2; i++) jobs.Add(new long[] { ++lastCharNo, top.index, top.lvMax, 0 });
        foreach (long[] hero in jobs)
        {
            account.heroes.Add(hero);
            account.max_char_slot++;
            Enchant(account, hero[0])[0] = FullEnchant;
        }
        account.soul_stamp += StartCrushStamps;
        InBook(account, account.heroes.Select(h => (int)h[1]).Distinct().ToList());
    }

    /// <summary>The book: bit i (least significant first in each byte) is Table_Hero_Illust's record i; the heroes' records are set.</summary>
    static void InBook(Account account, ICollection<int> indexes)
    {
        var bits = new System.Collections.BitArray(string.IsNullOrEmpty(account.character_illust) ? new byte[0] : Convert.FromBase64String(account.character_illust));
        foreach (XmlElement illust in heroTables["Table_Hero_Illust"].Where(r => indexes.Contains(int.Parse(r.GetAttribute("HeroIndex")))))
        {
            int bit = int.Parse(illust.GetAttribute("Index"));
            if (bits.Length <= bit) bits.Length = (bit / 8 + 1) * 8;
            bits[bit] = true;
        }
        var bytes = new byte[(bits.Length + 7) / 8];
        bits.CopyTo(bytes, 0);
        account.character_illust = Convert.ToBase64String(bytes);
    }

    static partial void HeroLogin(object user, Account account);

    /// <summary>The login's crush stamps, essences, karma and random evolution tickets.</summary>
    static partial void HeroLogin(object user, Account account)
    {
        foreach (string name in new[] { "soul_stamp", "elem_fire_point", "elem_ice_point", "elem_electric_point", "elem_earth_point", "karma", "rand_evolution_ticket" })
            Set(user, name, typeof(Account).GetField(name).GetValue(account));
    }

    /// <summary>The essence field of an element (Hero_Formula_Info.eType's name).</summary>
    static System.Reflection.FieldInfo Essence(string type)
    {
        return typeof(Account).GetField("elem_" + type.ToLowerInvariant() + "_point");
    }

    static void SetEssences(object output, Account account)
    {
        foreach (string type in new[] { "fire", "ice", "electric", "earth" })
            Set(output, "o_current_elem_" + type + "_point", Essence(type).GetValue(account));
        Set(output, "o_current_karma", account.karma);
    }

    static partial void Heroes(string method, object output, object input, Account account, ref bool done)
    {
        if (account == null || !failBands.ContainsKey(method) && !method.StartsWith("P_CHARACTER_") && !method.StartsWith("P_MEMBER_")) return;
        int fail = Reply(method, output, input, account);
        if (fail < 0) return;
        done = true;
        if (fail > 0) Set(output, "o_result", failBands[method] + fail);
    }

    /// <summary>The call's state change and reply: -1 when this part does not answer it, 0 done, else the failure reason.</summary>
    static int Reply(string method, object output, object input, Account account)
    {
        switch (method)
        {
            case "P_CHARACTER_READ":
                foreach (long[] hero in account.heroes)
                {
                    int[] enchant = Enchant(account, hero[0]);
                    object info = Element(output, "character_info_list");
                    Set(info, "char_no", hero[0]);
                    Set(info, "char_index", hero[1]);
                    Set(info, "char_level", hero[2]);
                    Set(info, "char_exp", hero[3]);
                    Set(info, "enchant_level", enchant[0]);
                    Set(info, "enchant_exp", enchant[1]);
                    Set(info, "enchant_level2", enchant[2]);
                    string ultimate;
                    if (account.ultimate.TryGetValue(hero[0], out ultimate)) Set(info, "ultimate_data", ultimate);
                }
                return 0;

            case "P_CHARACTER_ENCHANT_UD":
            {
                // The materials' exp (Table_Hero_Enchant_Material_Exp_Info at their enchant level) raises the target's enchant
                // through Table_Hero_Enchant_Exp_Info; each material costs the target level's Cost.
                long[] target = Hero(account, Number(input, "i_dest_char_no"));
                var sources = ((Array)Get(input, "src_list") ?? new object[0]).Cast<object>().Select(s => Hero(account, Number(s, "i_char_no"))).ToArray();
                if (target == null || sources.Length == 0 || sources.Any(s => s == null || s == target)) return NotFound;
                if (sources.Any(s => InParty(account, s[0]))) return Refused;
                HeroRecord record = heroRecords[(int)target[1]];
                int[] enchant = Enchant(account, target[0]);
                if (!Pay(account, Table("Table_Hero_Enchant_Exp_Info", record.enchantExp, "Cost", "Level", enchant[0].ToString()) * sources.Length, Number(input, "currency_type"))) return TooLittle;
                int exp = enchant[1] + sources.Sum(s => Table("Table_Hero_Enchant_Material_Exp_Info", heroRecords[(int)s[1]].materialExp, "MaterialExp", "Level", Enchant(account, s[0])[0].ToString()));
                int level = enchant[0], levelUp;
                while ((levelUp = Table("Table_Hero_Enchant_Exp_Info", record.enchantExp, "LevelUpExp", "Level", level.ToString())) > 0 && exp >= levelUp
                    && heroTables["Table_Hero_Enchant_Exp_Info"].Any(r => r.GetAttribute("Index") == record.enchantExp.ToString() && r.ChildNodes.OfType<XmlElement>().Any(c => c.GetAttribute("Level") == (level + 1).ToString())))
                {
                    exp -= levelUp;
                    level++;
                }
                foreach (long[] source in sources) RemoveHero(account, source[0]);
                Set(output, "o_success_grade", level > enchant[0] ? 2 : 1);   // eGreatSuccess when a level was gained
                enchant[0] = level;
                enchant[1] = exp;
                Set(output, "o_char_no", target[0]);
                Set(output, "o_enchant_level", level);
                Set(output, "o_enchant_exp", exp);
                Set(output, "o_cur_gemstone", account.gem_stone);
                Set(output, "o_current_money", account.money);
                return 0;
            }

            case "P_CHARACTER_EVOLUTION_CD":
            {
                // Two heroes of one class and enchant level become a hero of the next class (a player hero of Table_Hero_Info,
                // drawn at random), keeping the first one's number; the price is Table_Hero_Price_Info's EvolutionPrice.
                var list = ((Array)Get(input, "i_char_list") ?? new object[0]).Cast<object>().Select(s => Hero(account, Number(s, "char_no"))).ToArray();
                if (list.Length != 2 || list.Any(h => h == null) || list[0] == list[1]) return NotFound;
                HeroRecord record = heroRecords[(int)list[0][1]];
                if (heroRecords[(int)list[1][1]].cls != record.cls || Enchant(account, list[0][0])[0] != Enchant(account, list[1][0])[0] || InParty(account, list[1][0])) return Refused;
                HeroRecord[] next = heroRecords.Values.Where(r => r.cls == record.cls + 1 && !r.npc).ToArray();
                if (next.Length == 0) return Refused;
                if (!Pay(account, Table("Table_Hero_Price_Info", record.cls, "EvolutionPrice"), Number(input, "currency_type"))) return TooLittle;
                RemoveHero(account, list[1][0]);
                list[0][1] = next[dice.Next(next.Length)].index;
                list[0][2] = 1;
                list[0][3] = 0;
                account.evolutions[list[0][0]] = new List<int> { record.cls, (int)list[0][1] };
                Set(output, "o_char_no", list[0][0]);
                Set(output, "o_char_index", list[0][1]);
                Set(output, "o_cur_gemstone", account.gem_stone);
                Set(output, "o_current_money", account.money);
                return 0;
            }

            case "P_CHARACTER_EVOLUTION_RETRY_U":
            {
                // The random evolution's next candidate: another hero of the evolved class, drawn as the evolution draws it (the
                // hero shown as it), at Table_Hero_Price_Info's RandomPrice_Phase_<n> of the class evolved from (n the candidates
                // so far, up to 3) in gems, or for one random evolution ticket (consume type 1).
                long[] hero = Hero(account, Number(input, "i_char_no"));
                List<int> chain;
                if (hero == null || !account.evolutions.TryGetValue(hero[0], out chain)) return NotFound;
                int price = Table("Table_Hero_Price_Info", chain[0], "RandomPrice_Phase_" + (chain.Count - 1));
                bool ticket = Number(input, "i_consume_type") == 1;
                if (price == 0) return Refused;
                if (ticket ? account.rand_evolution_ticket < 1 : account.gem_stone < price) return TooLittle;
                if (ticket) account.rand_evolution_ticket--;
                else account.gem_stone -= (uint)price;
                HeroRecord[] next = heroRecords.Values.Where(r => r.cls == chain[0] + 1 && !r.npc).ToArray();
                hero[1] = next[dice.Next(next.Length)].index;
                chain.Add((int)hero[1]);
                Set(output, "o_cur_gemstone", account.gem_stone);
                Set(output, "o_cur_rand_evolution_ticket", account.rand_evolution_ticket);
                Set(output, "o_char_no", hero[0]);
                Set(output, "o_char_index", hero[1]);
                return 0;
            }

            case "P_CHARACTER_EVOLUTION_CHOICE_U":
            {
                // The candidate chosen (i_choice_no, in the order drawn: the evolution's first) is kept as the evolved hero; the
                // others are dropped.
                long[] hero = Hero(account, Number(input, "i_char_no"));
                List<int> chain;
                if (hero == null || !account.evolutions.TryGetValue(hero[0], out chain)) return NotFound;
                int choice = (int)Number(input, "i_choice_no");
                if (choice < 0 || choice > chain.Count - 2) return Refused;
                hero[1] = chain[choice + 1];
                account.evolutions.Remove(hero[0]);
                Set(output, "o_char_no", hero[0]);
                Set(output, "o_char_index", hero[1]);
                return 0;
            }

            case "P_CHARACTER_TRANSCENDENCE_UD":
            {
                // A second hero of the same record raises the transcend step by one, at TranscendenceConfiguration's Money
                // of the current step (keyed by the hero's ExpInfoIndex, as UIPanel_Transcend prices it).
                long[] target = Hero(account, Number(input, "i_dest_char_no")), source = Hero(account, Number(input, "i_src_char_no"));
                if (target == null || source == null || target == source) return NotFound;
                if (target[1] != source[1] || InParty(account, source[0])) return Refused;
                int[] enchant = Enchant(account, target[0]);
                HeroRecord record = heroRecords[(int)target[1]];
                if (Table("TranscendenceConfiguration", record.expInfo, "Step", "Step", (enchant[2] + 1).ToString()) == 0) return Refused;
                if (!Pay(account, Table("TranscendenceConfiguration", record.expInfo, "Money", "Step", enchant[2].ToString()), Number(input, "currency_type"))) return TooLittle;
                RemoveHero(account, source[0]);
                enchant[2]++;
                Set(output, "o_enchant_level2_e", enchant[2]);
                Set(output, "o_cur_gemstone", account.gem_stone);
                Set(output, "o_current_money", account.money);
                return 0;
            }

            case "P_CHARACTER_RANDOM_LEVELEXP_U":
            {
                // Gems (Table_Hero_Random_LvUp_Price_Info of the hero's class, the first price whose Level is at or above the
                // hero's) buy 1 to RandomLevelsMax levels, up to LvMax plus the transcend step's AddLvMax.
                long[] hero = Hero(account, Number(input, "i_char_no"));
                if (hero == null) return NotFound;
                HeroRecord record = heroRecords[(int)hero[1]];
                int max = record.lvMax + Table("TranscendenceConfiguration", record.expInfo, "AddLvMax", "Step", Enchant(account, hero[0])[2].ToString());
                if (hero[2] >= max) return Refused;
                XmlElement prices = heroTables["Table_Hero_Random_LvUp_Price_Info"].FirstOrDefault(r => r.GetAttribute("Index") == record.cls.ToString());
                XmlElement price = prices == null ? null : prices.ChildNodes.OfType<XmlElement>().FirstOrDefault(p => hero[2] <= int.Parse(p.GetAttribute("Level")));
                if (price == null) return Refused;
                uint gems = uint.Parse(price.GetAttribute("Price"));
                if (account.gem_stone < gems) return TooLittle;
                account.gem_stone -= gems;
                hero[2] = Math.Min(max, hero[2] + dice.Next(1, RandomLevelsMax + 1));
                hero[3] = 0;
                Set(output, "o_char_no", hero[0]);
                Set(output, "o_char_level_e", hero[2]);
                Set(output, "o_char_exp_e", hero[3]);
                Set(output, "o_remain_gemstone", account.gem_stone);
                return 0;
            }

            case "P_CHARACTER_DELETE":
            {
                // Sold heroes pay Table_Hero_Price_Info's SellPrice; a hero in a party is not sold.
                var sold = ((Array)Get(input, "del_char") ?? new object[0]).Cast<object>().Select(s => Hero(account, Number(s, "char_no"))).ToArray();
                if (sold.Length == 0 || sold.Any(h => h == null)) return NotFound;
                if (sold.Any(h => InParty(account, h[0]))) return Refused;
                foreach (long[] hero in sold)
                {
                    account.money += (uint)Table("Table_Hero_Price_Info", heroRecords[(int)hero[1]].price, "SellPrice");
                    RemoveHero(account, hero[0]);
                }
                Set(output, "o_current_money", account.money);
                return 0;
            }

            case "P_CHARACTER_ULTIMATE_C":
            {
                // Crushed heroes (none in a party) give their element's essence and karma by grade, for one crush stamp.
                var crushed = ((Array)Get(input, "crushList") ?? new object[0]).Cast<object>().Select(s => Hero(account, Number(s, "char_no"))).ToArray();
                if (crushed.Length == 0 || crushed.Any(h => h == null)) return NotFound;
                if (crushed.Any(h => InParty(account, h[0]))) return Refused;
                if (account.soul_stamp < 1) return TooLittle;
                account.soul_stamp--;
                foreach (long[] hero in crushed)
                {
                    HeroRecord record = heroRecords[(int)hero[1]];
                    var essence = Essence(record.type);
                    if (essence != null) essence.SetValue(account, (int)essence.GetValue(account) + EssencePerGrade * record.cls);
                    account.karma += KarmaPerGrade * record.cls;
                    RemoveHero(account, hero[0]);
                }
                SetEssences(output, account);
                Set(output, "o_current_soul_stamp", account.soul_stamp);
                return 0;
            }

            case "P_CHARACTER_ULTIMATE_U":
            {
                // A finality strengthen step (the next one, or one already learned, relearned) takes an option of
                // Table_Hero_EssenceStamp_Info at a ratio drawn from 1 to ValueRate_Max / ValueRate_Min, for the step's price in
                // Table_Hero_EssenceStamp_Price_Info: the hero's element's essence and karma. ultimate_data: a count byte, then
                // the option and ratio bytes of each step.
                long[] hero = Hero(account, Number(input, "i_char_no"));
                if (hero == null) return NotFound;
                HeroRecord record = heroRecords[(int)hero[1]];
                int step = (int)Number(input, "i_enchant_level"), option = (int)Number(input, "i_enchant_type");
                string data;
                account.ultimate.TryGetValue(hero[0], out data);
                var steps = new List<byte>(string.IsNullOrEmpty(data) ? new byte[1] : Convert.FromBase64String(data));
                XmlElement stamp = heroTables["Table_Hero_EssenceStamp_Info"].FirstOrDefault(r => r.GetAttribute("Index") == option.ToString());
                if (record.cls < 6 || stamp == null || step < 1 || step > steps[0] + 1) return Refused;
                var essence = Essence(record.type);
                int essenceCost = Table("Table_Hero_EssenceStamp_Price_Info", step, "Essence"), karmaCost = Table("Table_Hero_EssenceStamp_Price_Info", step, "Karma");
                if (essence == null || essenceCost + karmaCost == 0) return Refused;
                if ((int)essence.GetValue(account) < essenceCost || account.karma < karmaCost) return TooLittle;
                essence.SetValue(account, (int)essence.GetValue(account) - essenceCost);
                account.karma -= karmaCost;
                int ratioMax = (int)(double.Parse(stamp.GetAttribute("ValueRate_Max"), System.Globalization.CultureInfo.InvariantCulture) / double.Parse(stamp.GetAttribute("ValueRate_Min"), System.Globalization.CultureInfo.InvariantCulture));
                byte ratio = (byte)dice.Next(1, Math.Max(1, ratioMax) + 1);
                if (step > steps[0])
                {
                    steps[0]++;
                    steps.Add((byte)option);
                    steps.Add(ratio);
                }
                else
                {
                    steps[2 * step - 1] = (byte)option;
                    steps[2 * step] = ratio;
                }
                account.ultimate[hero[0]] = Convert.ToBase64String(steps.ToArray());
                SetEssences(output, account);
                Set(output, "o_ultimate_data", account.ultimate[hero[0]]);
                return 0;
            }

            case "P_CHARACTER_ILLUST_CHECK_U":
            {
                var indexes = ((int[])Get(input, "char_index_list") ?? new int[0]).ToList();
                if (indexes.Any(i => !account.heroes.Any(h => h[1] == i))) return NotFound;
                InBook(account, indexes);
                Set(output, "o_char_illust_new", account.character_illust);
                return 0;
            }

            case "P_QUEST_CHAR_ILLUST_PROGRESS_D":
            {
                // A book quest of Table_Quest_Illust_Info, once: each task's hero (Target) in the account's book, then its
                // gold and gem rewards paid.
                int index = (int)Number(input, "i_quest_index");
                XmlElement quest = heroTables["Table_Quest_Illust_Info"].FirstOrDefault(r => r.GetAttribute("Index") == index.ToString());
                if (quest == null) return NotFound;
                var bits = new System.Collections.BitArray(string.IsNullOrEmpty(account.character_illust) ? new byte[0] : Convert.FromBase64String(account.character_illust));
                Func<string, bool> inBook = hero => heroTables["Table_Hero_Illust"].Any(r => r.GetAttribute("HeroIndex") == hero && int.Parse(r.GetAttribute("Index")) < bits.Length && bits[int.Parse(r.GetAttribute("Index"))]);
                if (account.questsDone.ContainsKey(index) || !quest.GetElementsByTagName("QuestTask").Cast<XmlElement>().All(t => inBook(t.GetAttribute("Target")))) return Refused;
                foreach (XmlElement reward in quest.GetElementsByTagName("QuestReward"))
                {
                    if (reward.GetAttribute("Type") == "gold") account.money += uint.Parse(reward.GetAttribute("Value"));
                    if (reward.GetAttribute("Type") == "gem") account.gem_stone += uint.Parse(reward.GetAttribute("Value"));
                }
                account.questsDone[index] = DateTime.Now;
                Set(output, "o_cur_money", account.money);
                Set(output, "o_cur_gem", account.gem_stone);
                return 0;
            }

            case "P_CHARACTER_PARTY_U_V22":
                return SetPlace(account, (int)Number(input, "i_group_no"), (int)Number(input, "i_slot_no"), Number(input, "i_char_no"));

            case "P_CHARACTER_PARTY_GROUP_U":
                // The group that the team setting closes on; the monster party is no current group (the client goes back to its last group).
                if (Number(input, "i_group_no") < (int)Player_Info.ePartyGroup.eDefault) account.party_group = (int)Number(input, "i_group_no");
                return 0;

            case "P_CHARACTER_PARTY_D":
                account.party.RemoveAll(p => p[1] == Number(input, "i_group_no") && p[2] == Number(input, "i_slot_no"));
                return 0;

            case "P_CHARACTER_PARTY_SWAP_U":
            {
                int group = (int)Number(input, "i_group_no");
                int[] one = account.party.FirstOrDefault(p => p[1] == group && p[2] == Number(input, "i_slot_no_1"));
                int[] two = account.party.FirstOrDefault(p => p[1] == group && p[2] == Number(input, "i_slot_no_2"));
                if (one == null || two == null || account.heroes[one[0]][0] != Number(input, "i_char_no_1") || account.heroes[two[0]][0] != Number(input, "i_char_no_2")) return NotFound;
                int slot = one[2];
                one[2] = two[2];
                two[2] = slot;
                return 0;
            }

            case "P_CHARACTER_PARTY_AUTODECK_U":
            {
                // Up to three places emptied (i_del_*) then up to three filled (i_set_*); slot 255 is an unused entry.
                int group = (int)Number(input, "i_group_no");
                for (int i = 1; i <= 3; i++)
                    if (Number(input, "i_del_slot_no_" + i) != 255)
                        account.party.RemoveAll(p => p[1] == group && p[2] == Number(input, "i_del_slot_no_" + i));
                for (int i = 1; i <= 3; i++)
                    if (Number(input, "i_set_slot_no_" + i) != 255)
                    {
                        int fail = SetPlace(account, group, (int)Number(input, "i_set_slot_no_" + i), Number(input, "i_set_char_no_" + i));
                        if (fail != 0) return fail;
                    }
                return 0;
            }

            case "P_MEMBER_RUNE_R":
                foreach (var rune in account.runes)
                {
                    object info = Element(output, "member_rune_list");
                    Set(info, "rune_index", rune.Key);
                    Set(info, "rune_count", rune.Value);
                }
                return 0;

            case "P_CHARACTER_RUNE_R":
                foreach (long[] rune in account.equipped)
                {
                    object info = Element(output, "char_rune_list");
                    Set(info, "char_no", rune[0]);
                    Set(info, "rune_slot", rune[1]);
                    Set(info, "rune_index", rune[2]);
                }
                return 0;

            case "P_CHARACTER_RUNE_C":
            case "P_CHARACTER_RUNE_U":
            {
                // A rune from the stock into a hero's slot: C into an empty slot, U in place of the slot's rune (which is lost).
                long char_no = Number(input, "i_char_no"), slot = Number(input, "i_rune_slot");
                int index = (int)Number(input, "i_rune_index");
                if (Hero(account, char_no) == null || RuneCount(account, index) == 0) return NotFound;
                long[] old = account.equipped.FirstOrDefault(e => e[0] == char_no && e[1] == slot);
                if ((old != null) != (method == "P_CHARACTER_RUNE_U") || slot < 0 || slot >= RuneSlots) return Refused;
                if (runeRecords[index].king && account.equipped.Any(e => e[0] == char_no && e != old && runeRecords[(int)e[2]].king)) return Refused;
                if (old != null) account.equipped.Remove(old);
                account.equipped.Add(new[] { char_no, slot, index });
                AddRunes(account, index, -1);
                Set(output, method == "P_CHARACTER_RUNE_C" ? "o_cur_rune_count" : "o_input_rune_count", RuneCount(account, index));
                return 0;
            }

            case "P_CHARACTER_RUNE_D":
            {
                // A rune out of a hero's slot, back to the stock (i_extract 1) at its Release cost in gold.
                long char_no = Number(input, "i_char_no"), slot = Number(input, "i_rune_slot");
                long[] old = account.equipped.FirstOrDefault(e => e[0] == char_no && e[1] == slot && e[2] == Number(input, "i_rune_index"));
                if (old == null) return NotFound;
                RuneRecord rune = runeRecords[(int)old[2]];
                if (Number(input, "i_extract") == 1)
                {
                    if (!Pay(account, RuneCost(rune, "Release"), 0)) return TooLittle;
                    AddRunes(account, rune.index, 1);
                }
                account.equipped.Remove(old);
                Set(output, "o_extract_rune_index", rune.index);
                Set(output, "o_extract_rune_count", RuneCount(account, rune.index));
                Set(output, "o_cur_money", account.money);
                return 0;
            }

            case "P_MEMBER_RUNE_COMPOSE":
            case "P_MEMBER_RUNE_EVOLUTION":
            {
                // Compose: two or more runes of one grade (gold runes only with gold runes, as UIRune_Compose takes them) become
                // a rune of the first one's colour and the next grade.
                // Evolution: the dest rune becomes its EvolutionIndex rune with materials of the next grade (gold runes only with
                // a gold dest, as UIRune_Evolution takes them).
                // Honor pays Table_Rune_Cost_Info's Compose or Evolution of the first (dest) rune.
                var used = ((int[])Get(input, "i_src_rune_index") ?? new int[0]).ToList();
                bool evolution = method == "P_MEMBER_RUNE_EVOLUTION";
                if (evolution) used.Insert(0, (int)Number(input, "i_dest_rune_index"));
                if (used.Count < 2 || used.Any(i => !runeRecords.ContainsKey(i)) || used.GroupBy(i => i).Any(g => RuneCount(account, g.Key) < g.Count())) return NotFound;
                RuneRecord first = runeRecords[used[0]];
                if (used.Skip(1).Any(i => runeRecords[i].cls != first.cls + (evolution ? 1 : 0) || (runeRecords[i].type == "gold") != (first.type == "gold"))) return Refused;
                RuneRecord made = evolution ? (runeRecords.ContainsKey(first.evolution) ? runeRecords[first.evolution] : null)
                    : AnyRune(r => r.type == first.type && r.cls == first.cls + 1 && !r.king);
                if (made == null) return Refused;
                int cost = RuneCost(first, evolution ? "Evolution" : "Compose");
                if (cost == 0 || account.honor_point < cost) return TooLittle;
                account.honor_point -= cost;
                foreach (int index in used) AddRunes(account, index, -1);
                AddRunes(account, made.index, 1);
                Set(output, "o_cur_honor_point", account.honor_point);
                Set(output, "o_made_rune_index", made.index);
                Set(output, "o_made_rune_cnt", RuneCount(account, made.index));
                return 0;
            }

            case "P_MEMBER_RUNE_CONVERT":
            {
                // A rune becomes one of the same grade and another colour, at Table_Rune_ConvertCost_Info's price of the
                // phase (phase 1 gold or gems, later phases gems); the client sends what it pays.
                int index = (int)Number(input, "i_src_rune_index"), phase = (int)Number(input, "i_phase");
                if (RuneCount(account, index) == 0) return NotFound;
                RuneRecord rune = runeRecords[index];
                XmlElement price = heroTables["Table_Rune_ConvertCost_Info"].FirstOrDefault(r => r.GetAttribute("Type") == rune.type && r.GetAttribute("Class") == rune.cls.ToString());
                if (price == null || phase < 1 || phase > 4) return Refused;
                long gold = Number(input, "i_use_money"), gems = Number(input, "i_use_gemstone");
                string gemPrice = price.GetAttribute("Phase_" + phase + "_Gem"), goldPrice = phase == 1 ? price.GetAttribute("Phase_1_Gold") : "";
                if (!(gold > 0 && gems == 0 && goldPrice == gold.ToString() || gold == 0 && gemPrice == gems.ToString())) return Refused;
                if (account.money < gold || account.gem_stone < gems) return TooLittle;
                RuneRecord made = AnyRune(r => r.type != rune.type && r.cls == rune.cls && !r.king);
                if (made == null) return Refused;
                account.money -= (uint)gold;
                account.gem_stone -= (uint)gems;
                AddRunes(account, index, -1);
                AddRunes(account, made.index, 1);
                Set(output, "o_cur_money", account.money);
                Set(output, "o_cur_gemstone", account.gem_stone);
                Set(output, "o_made_rune_index", made.index);
                Set(output, "o_made_rune_cnt", RuneCount(account, made.index));
                return 0;
            }

            case "P_MEMBER_RUNE_D":
            {
                // Sold runes pay Table_Rune_Cost_Info's Sell each.
                var sold = ((int[])Get(input, "i_src_rune_index") ?? new int[0]).ToList();
                if (sold.Count == 0 || sold.Any(i => !runeRecords.ContainsKey(i)) || sold.GroupBy(i => i).Any(g => RuneCount(account, g.Key) < g.Count())) return NotFound;
                foreach (int index in sold)
                {
                    account.money += (uint)RuneCost(runeRecords[index], "Sell");
                    AddRunes(account, index, -1);
                }
                Set(output, "o_cur_money", account.money);
                return 0;
            }
        }
        return -1;
    }

    /// <summary>A hero into a party place: it leaves any other place of the group, and the place's hero leaves it.</summary>
    static int SetPlace(Account account, int group, int slot, long char_no)
    {
        int position = account.heroes.FindIndex(h => h[0] == char_no);
        if (position < 0) return NotFound;
        account.party.RemoveAll(p => p[1] == group && (p[2] == slot || p[0] == position));
        account.party.Add(new[] { position, group, slot });
        return 0;
    }
}
