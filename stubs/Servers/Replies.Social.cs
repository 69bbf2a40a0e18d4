// Stand-in for the game servers' social side: guilds (Clan), friends (Community), mail (Mailbox) and rankings (Ranking), kept per user in memory.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

static partial class Replies
{
    [Serializable]
    class Mail
    {
        public long no, from;
        public string item, title = string.Empty, message = string.Empty;
    }

    [Serializable]
    class Person
    {
        public int clan, grade, friendship, help_count;
        public uint loyalty;   // the guild shop's currency (its members' merit)
        public int invite_rewarded;   // the invite count whose reward was taken last (10, 20, 30, 40)
        public readonly List<string> invited = new List<string>();   // platform user ids invited
        public string pub = string.Empty, clan_pub = string.Empty, message = string.Empty;   // pub: the community's public data; clan_pub: the guild's (clanner_pub_data)
        public DateTime joined, attend = DateTime.MinValue;
        public DateTime tower_reward;   // the guild tower's weekly reward last taken (MinValue: never)
        public readonly List<long> friends = new List<long>();
        public readonly Dictionary<long, DateTime> sent = new Dictionary<long, DateTime>();  // request to user -> when
        public readonly Dictionary<long, DateTime> tags = new Dictionary<long, DateTime>();  // friend*3+tag -> last sent
        public readonly List<Mail> mails = new List<Mail>();
        public readonly HashSet<string> coupons = new HashSet<string>();
    }

    [Serializable]
    partial class Guild
    {
        public int no, grade = 1, icon, back, need_accept, block_all, level_lower, attend_cnt, prev_attend_cnt;
        public string name, comment = string.Empty, notice = string.Empty;
        public ulong score;
        public DateTime ipt = DateTime.Now, attend_date = DateTime.MinValue, prev_attend_date = DateTime.MinValue;   // the last attendance day's, and the one before's
        public readonly List<long> members = new List<long>(), applicants = new List<long>();
        public readonly List<long[]> buffs = new List<long[]>();   // buff type, value, ends (ticks)
        public readonly List<string> log = new List<string>();
        public readonly Dictionary<string, long[]> shop = new Dictionary<string, long[]>();   // "type|index" -> buys left, stocked until (ticks)
        public int Limit { get { return 15 + 5 * grade; } }
    }

    static readonly Dictionary<long, Person> socials = new Dictionary<long, Person>();
    static readonly List<Guild> clans = new List<Guild>();
    static readonly Dictionary<string, Dictionary<long, string[]>> scores = new Dictionary<string, Dictionary<long, string[]>>(); // rank name -> user -> score (the account's, read when ranked), opt
    static readonly List<XmlElement> guildShop = new List<XmlElement>();   // the Item records of Table_Guild_Shop_Info
    static readonly List<XmlElement> clanBuffs = new List<XmlElement>();   // the Buff records of Table_ClanConfiguration's grades
    static readonly List<XmlElement> attendTiers = new List<XmlElement>();   // the RewardGroup records (attendance tiers) of its grades
    static readonly List<XmlElement> inviteRewards = new List<XmlElement>();   // Table_Invite_Reward
    static readonly Dictionary<int, int> towerWeekly = new Dictionary<int, int>();   // a guild tower floor's mission -> its weekly reward (Table_GuildDungeonReward's group 3)
    static int lastClanNo;
    static long lastMailNo;

    const int ClanCreateGold = 10000, GiftFriendship = 10, HelpFriendship = 10, FriendMax = 50, NameCheckDuplicate = 250220002, RecommenderNotExist = 221580002;
    // The guild tower's weekly reward refused: taken this week already, or no floor of the guild's cleared.
    const int TowerRewardTaken = 250310001, TowerRewardNoFloor = 250310002;
    /// <summary>The stand-in's one coupon: 100 gems, once a user.</summary>
    const string Coupon = "COUPON1";

    static Person Of(long user_no)
    {
        Person social;
        if (!socials.TryGetValue(user_no, out social))
        {
            socials[user_no] = social = new Person();
            // A new user's mailbox: one mail of each kind the mail panel takes.
            foreach (string item in new[] { "{\"type\":1,\"index\":0,\"amount\":10000}", "{\"type\":2,\"index\":0,\"amount\":50}",
                "{\"type\":5,\"index\":2,\"amount\":10}", "{\"type\":5,\"index\":1,\"amount\":5}",
                "{\"type\":4,\"index\":" + starterHeroes.FirstOrDefault() + ",\"amount\":1}" })
                Post(social, 0, item, "Welcome");
        }
        return social;
    }

    static void Post(Person to, long from, string item, string title, string message = "")
    {
        to.mails.Add(new Mail { no = ++lastMailNo, from = from, item = item, title = title, message = message });
    }

    static Account UserNo(long no)
    {
        return byPlatformId.Values.FirstOrDefault(a => a.user_no == no);
    }

    static Guild ClanOf(long user_no)
    {
        int no = Of(user_no).clan;
        return clans.FirstOrDefault(c => c.no == no);
    }

    static string Nick(long user_no)
    {
        var account = UserNo(user_no);
        return account == null ? string.Empty : account.nick_name;
    }

    /// <summary>A guild board entry (chat_msg ClanAction, body clan_action_body), kept in the guild's log and pushed to its members.</summary>
    static void Action(Guild clan, int type, string nick, string c = "", string d = "", string e = "")
    {
        string body = "{\"a\":" + type + ",\"b\":" + global::Chat.Quote(nick) + ",\"c\":" + global::Chat.Quote(c) + ",\"d\":" + global::Chat.Quote(d) + ",\"e\":" + global::Chat.Quote(e) + "}";
        clan.log.Add("{\"type\":\"ClanAction\",\"body\":" + global::Chat.Quote(body) + ",\"group_no\":" + clan.no + "}");
        global::Chat.ToClan(clan.no, "ClanAction", body);
    }

    static void Leave(Guild clan, long user_no)
    {
        clan.members.Remove(user_no);
        var social = Of(user_no);
        social.clan = 0;
        social.grade = 0;
        if (clan.members.Count == 0) clans.Remove(clan);
    }

    /// <summary>A deleted account's social side: out of its guild, the others' friends and requests, the rankings.</summary>
    static void Forget(long user_no)
    {
        Guild clan = ClanOf(user_no);
        if (clan != null) Leave(clan, user_no);
        foreach (Guild other in clans) other.applicants.Remove(user_no);
        socials.Remove(user_no);
        foreach (Person person in socials.Values) { person.friends.Remove(user_no); person.sent.Remove(user_no); }
        foreach (var table in scores.Values) table.Remove(user_no);
    }

    /// <summary>The social calls; false for the others (Fill answers those).</summary>
    static bool Social(string method, ref object output, object input, Account account)
    {
        if (method == "GetTopRank" || method == "GetMyRank" || method == "GetMemberScore")
        {
            Rank(method, output, (object[])input);
            return true;
        }
        if (method == "READ_CLAN_ACTION_LOG")
        {
            var clan = clans.FirstOrDefault(c => c.no == Convert.ToInt32(input is object[] ? ((object[])input)[0] : input));
            output = clan == null ? new string[0] : clan.log.ToArray();
            return true;
        }
        if (account == null) return false;
        long me = account.user_no;
        var my = Of(me);
        if (method.Contains("ROUND_END"))
        {
            // The rankings' entries: the arenas', the league's and the wave mission's, with the client's opt (i_pub_data,
            // RankingManager.GetRankingOpt: "version|hero|level|nick"; the wave's of the week's best run, which Replies.Battle.cs keeps
            // after this); the scores are the account's points of the week, read when ranked.
            string rank = method.Contains("MINOR_ARENA") ? "minor_battle_score" : method.Contains("PVP_LEAGUE") ? "pvp_lg_score" : method.Contains("PVP") ? null : method.Contains("ARENA") ? "battle_score" : method.Contains("WAVE") ? "wave_mission_score" : null;
            if (rank == null) return false;
            if (!scores.ContainsKey(rank)) scores[rank] = new Dictionary<long, string[]>();
            ArenaWeek(account);
            if (rank == "wave_mission_score" && scores[rank].ContainsKey(me) && Number(input, "i_now_rank_point") <= account.wave_rank_point) return false;
            string opt = Get(input, "i_pub_data") as string;
            scores[rank][me] = new[] { "0", string.IsNullOrEmpty(opt) ? "1|0|" + account.user_level + "|" + account.nick_name : opt };
            return false;
        }
        Guild mine = ClanOf(me);
        int fail = -1;
        switch (output.GetType().Name)
        {
            // ---- Community
            case "o_user_login":
                object info = Element(output, "user_info");
                Set(info, "nick_name", account.nick_name);
                Set(info, "user_level", account.user_level);
                Set(info, "public_data", my.pub);
                Set(info, "help_count", my.help_count);
                Set(info, "invite_count", my.invited.Count);
                break;
            case "o_user_metadata_u":
            case "o_user_create":
                my.pub = Get(input, "i_public_data") as string ?? my.pub;
                break;
            case "o_friend_search_nickname":
                string wanted = Get(input, "i_friend_nick_name") as string;
                foreach (var other in byPlatformId.Values.Where(a => a.user_no != me && a.nick_name.Length > 0 && a.nick_name == wanted))
                {
                    object found = Element(output, "search_result");
                    Set(found, "user_no", other.user_no);
                    Set(found, "nick_name", other.nick_name);
                    Set(found, "user_level", other.user_level);
                }
                break;
            case "o_friend_request_add":
                long to = Number(input, "i_friend_user_no");
                if (UserNo(to) == null || to == me) fail = (int)eGameServerResultCode.CommunityError_Do_not_User_Exist;
                else if (my.friends.Count >= FriendMax) fail = (int)eGameServerResultCode.CommunityError_FRIEND_CNT_MAX;
                else if (!my.friends.Contains(to)) my.sent[to] = DateTime.Now;
                break;
            case "o_friend_request_read":
                foreach (var pair in socials.Where(s => s.Value.sent.ContainsKey(me)))
                {
                    var other = UserNo(pair.Key);
                    object request = Element(output, "friend_request_info_list");
                    Set(request, "request_user_no", pair.Key);
                    Set(request, "nick_name", other.nick_name);
                    Set(request, "user_level", other.user_level);
                    Set(request, "public_data", pair.Value.pub);
                }
                break;
            case "o_friend_request_delete":
                // Accept (1) or refuse (0) the request another user sent.
                long from = Number(input, "i_request_user_no");
                if (!Of(from).sent.Remove(me)) fail = (int)eGameServerResultCode.CommunityError_FRIEND_SENDER_HAS_NO_REQUEST;
                else if (Number(input, "i_accept") != 0)
                {
                    if (my.friends.Count >= FriendMax) fail = (int)eGameServerResultCode.CommunityError_FRIEND_CNT_MAX;
                    else
                    {
                        if (!my.friends.Contains(from)) my.friends.Add(from);
                        if (!Of(from).friends.Contains(me)) Of(from).friends.Add(me);
                    }
                }
                break;
            case "o_friend_read_v25":
                foreach (long no in my.friends)
                {
                    var other = UserNo(no);
                    object friend = Element(output, "friend_info_list");
                    Set(friend, "friend_user_no", no);
                    Set(friend, "nick_name", other.nick_name);
                    Set(friend, "user_level", other.user_level);
                    Set(friend, "public_data", Of(no).pub);
                    Set(friend, "platform_user_id", other.platform_id);
                }
                break;
            case "o_friend_delete":
                long gone = Number(input, "i_friend_user_no");
                if (!my.friends.Remove(gone)) fail = (int)eGameServerResultCode.CommunityError_NOT_IN_FRIEND_LIST;
                Of(gone).friends.Remove(me);
                break;
            case "o_friend_sended_request_read_v25":
                foreach (var pair in my.sent)
                {
                    var other = UserNo(pair.Key);
                    object request = Element(output, "sended_req_list");
                    Set(request, "user_no", pair.Key);
                    Set(request, "nick_name", other.nick_name);
                    Set(request, "user_level", other.user_level);
                    Set(request, "upt_time", pair.Value);
                    Set(request, "public_data", Of(pair.Key).pub);
                }
                break;
            case "o_friend_sended_request_d":
                if (!my.sent.Remove(Number(input, "i_recv_user_no"))) fail = (int)eGameServerResultCode.CommunityError_FRIEND_REQUEST_Not;
                break;
            case "o_read_recommend_user":
                // Users that are neither friends nor asked, newest first.
                foreach (var other in byPlatformId.Values.Where(a => a.user_no != me && a.nick_name.Length > 0 && !my.friends.Contains(a.user_no) && !my.sent.ContainsKey(a.user_no)).OrderByDescending(a => a.user_no).Take(10))
                {
                    object user = Element(output, "recomend_user_list");
                    Set(user, "user_no", other.user_no);
                    Set(user, "nick_name", other.nick_name);
                    Set(user, "user_level", other.user_level);
                    Set(user, "public_data", Of(other.user_no).pub);
                    Set(user, "platform_user_id", other.platform_id);
                }
                break;
            case "o_friend_tag_cu_v25":
                // key: a gift of one stamina by mail to the friend; join_friend: the friend helped (its help_count); once a day a friend and tag.
                long target = Number(input, "i_friend_user_no");
                long tag = Number(input, "i_tag_type");
                DateTime last;
                if (!my.friends.Contains(target) && tag == 0) { fail = (int)eGameServerResultCode.CommunityError_NOT_IN_FRIEND_LIST; break; }
                if (my.tags.TryGetValue(target * 3 + tag, out last) && last.AddDays(1) > DateTime.Now)
                {
                    fail = (int)eGameServerResultCode.CommunityError_TAG_SEND_WAIT_TIME;
                    Set(output, "o_remain_sec", (int)(last.AddDays(1) - DateTime.Now).TotalSeconds);
                    break;
                }
                my.tags[target * 3 + tag] = DateTime.Now;
                if (tag == 0) Post(Of(target), me, "{\"type\":5,\"index\":1,\"amount\":1}", account.nick_name);
                if (tag == 1) Of(target).help_count++;
                Set(output, "o_remain_sec", 86400);
                break;
            case "o_friend_tag_r_v25":
                foreach (var pair in my.tags.Where(t => t.Key % 3 == Number(input, "i_tag_type") && t.Value.AddDays(1) > DateTime.Now))
                {
                    object tagInfo = Element(output, "friend_tag_info_list");
                    Set(tagInfo, "friend_user_no", pair.Key / 3);
                    Set(tagInfo, "tag_type", pair.Key % 3);
                    Set(tagInfo, "remain_sec", (int)(pair.Value.AddDays(1) - DateTime.Now).TotalSeconds);
                }
                break;
            case "o_game_record_friendship_point_u":
                my.friendship += GiftFriendship;
                Set(output, "o_cur_friendship_point", my.friendship);
                break;
            case "o_friend_help_reward_u":
                my.friendship += HelpFriendship * my.help_count;
                my.help_count = 0;
                Set(output, "o_cur_friendship_point", my.friendship);
                break;
            case "o_friend_invite_game_cu":
                // A platform friend invited (each once): the user's invite count.
                string invitee = Get(input, "i_platform_user_id") as string ?? string.Empty;
                if (invitee.Length > 0 && !my.invited.Contains(invitee)) my.invited.Add(invitee);
                Set(output, "o_cur_invite_cnt", my.invited.Count);
                break;
            case "o_mailbox_invite_code_u":
                // A new account's recommender (UIPanel_InputRecommender): another account's nickname, else "no such user".
                string recommender = Get(input, "i_invite_code") as string ?? string.Empty;
                if (!byPlatformId.Values.Any(a => a != account && a.nick_name.Length > 0 && a.nick_name == recommender)) fail = RecommenderNotExist;
                break;
            case "o_friend_invite_game_r":
                foreach (string id in my.invited)
                {
                    object invite = Element(output, "o_invite_list");
                    Set(invite, "platform_user_id", id);
                    Set(invite, "invite_count", 1);
                    Set(invite, "platform_type", (int)Number(input, "i_platform_type"));
                }
                break;
            case "o_mailbox_friend_invite_reward_c":
                // The reward of 10, 20, 30 or 40 invites, in turn, once: Table_Invite_Reward's records of that Index, by mail.
                int tier = (int)Number(input, "i_reward_invite_cnt");
                if (tier != my.invite_rewarded + 10 || my.invited.Count < tier) { fail = (int)WebErrorCode.INVALID_POINT_REWARD; break; }
                my.invite_rewarded = tier;
                foreach (XmlElement reward in inviteRewards.Where(r => Int(r, "Index") == tier))
                    Post(my, 0, "{\"type\":" + (int)(AttachedItemJson.E_Type)Enum.Parse(typeof(AttachedItemJson.E_Type), reward.GetAttribute("Type"), true) + ",\"index\":" + Int(reward, "ItemIndex") + ",\"amount\":" + Int(reward, "Amount") + "}", "Invite");
                break;
            case "o_current_party_char_infos_r":
                var visited = UserNo(Number(input, "i_target_user_no"));
                if (visited == null) { fail = (int)eGameServerResultCode.CommunityError_Do_not_User_Exist; break; }
                Set(output, "o_nick_name", visited.nick_name);
                Set(output, "o_user_level", visited.user_level);
                var visitedClan = ClanOf(visited.user_no);
                if (visitedClan != null) { Set(output, "o_clan_no", visitedClan.no); Set(output, "o_clan_name", visitedClan.name); }
                PartyOf(visited, output, "char_infos", true);
                break;
            case "o_member_login_v25":
                if (my.invite_rewarded > 0)
                {
                    // The invite reward taken last ("IV").
                    object rewarded = Element(output, "o_rewarded");
                    Set(rewarded, "reward_type", "IV");
                    Set(rewarded, "reward_value", my.invite_rewarded);
                }
                return false;   // the user's info and friendship points: Replies.Arena.cs

            // ---- Mailbox
            case "o_mailbox_r":
                foreach (var mail in my.mails.Where(m => m.no > Number(input, "i_lastread_mail_no")))
                {
                    object item = Element(output, "mailitem_list");
                    Set(item, "mail_no", mail.no);
                    Set(item, "send_user_no", mail.from);
                    Set(item, "attach_item_string", mail.item);
                    Set(item, "title", mail.title);
                    Set(item, "message", mail.message);
                    Set(item, "expire_time", DateTime.Now.AddDays(7));
                }
                break;
            case "o_ftt_mailbox_coupon_reward_c":
                string code = Get(input, "coupon_num") as string;
                if (code != Coupon) { fail = (int)WebErrorCode.FTT_INVALID_ITEM_CODE; Set(output, "msg", "Invalid coupon."); }
                else if (!my.coupons.Add(code)) { fail = (int)WebErrorCode.FTT_USED_COUPON; Set(output, "msg", "Coupon already used."); }
                else Post(my, 0, "{\"type\":2,\"index\":0,\"amount\":100}", "Coupon");
                break;
            default:
                if (!method.StartsWith("P_MAILBOX_") || !method.EndsWith("_D")) return Clans(method, output, input, account, my, mine);
                // A reward taken: its amount added, the mail gone from the mailbox.
                var taken = my.mails.FirstOrDefault(m => m.no == Number(input, "i_mail_no"));
                if (taken == null) { fail = (int)WebErrorCode.INVALID_POINT_REWARD; break; }
                my.mails.Remove(taken);
                var attached = LitJson.JsonMapper.ToObject<AttachedItemJson>(taken.item);
                if (attached.type == (int)AttachedItemJson.E_Type.Gold) account.money += (uint)attached.amount;
                if (attached.type == (int)AttachedItemJson.E_Type.Gemstone) account.gem_stone += (uint)attached.amount;
                if (attached.type == (int)AttachedItemJson.E_Type.Point && attached.index == (int)AttachedItemJson.E_PointType.FriendShipPoint) my.friendship += attached.amount;
                if (attached.type == (int)AttachedItemJson.E_Type.Point && attached.index == (int)AttachedItemJson.E_PointType.HonorPoint) account.honor_point += attached.amount;
                if (attached.type == (int)AttachedItemJson.E_Type.HeroGachaIndex)
                    for (int i = 0; i < attached.amount; i++)
                    {
                        account.heroes.Add(new long[] { ++lastCharNo, attached.index, 1, 0 });
                        object hero = Element(output, "o_char_info");
                        Set(hero, "char_no", lastCharNo);
                        Set(hero, "char_index", attached.index);
                        Set(hero, "char_level", 1);
                    }
                if (attached.type == (int)AttachedItemJson.E_Type.RuneIndex || attached.type == (int)AttachedItemJson.E_Type.RuneGacha)
                {
                    // A rune box (RuneGacha, the guild shop's): a grade-1 rune drawn as the shop's rune draw draws it.
                    int rune = attached.type == (int)AttachedItemJson.E_Type.RuneIndex ? attached.index : AnyRune(r => r.cls == 1).index;
                    AddRunes(account, rune, attached.amount);
                    Set(output, "made_runes", new[] { rune });
                }
                Set(output, "o_cur_money", account.money);
                Set(output, "o_cur_gemstone", account.gem_stone);
                Set(output, "o_cur_honor_point", account.honor_point);
                Set(output, "o_cur_friendship_point", my.friendship);
                bool stamina = attached.type == (int)AttachedItemJson.E_Type.Point && attached.index == (int)AttachedItemJson.E_PointType.Stamina;
                Stamina(account, stamina ? attached.amount : 0, output, "o_cur_playcoin", "o_passed_sec");
                break;
        }
        if (fail >= 0) Set(output, "o_result", fail);
        return true;
    }

    static bool Clans(string method, object output, object input, Account account, Person my, Guild mine)
    {
        long me = account.user_no;
        string nick = Get(input, "i_nick_name") as string ?? account.nick_name;
        long target = Number(input, "i_target_user_no");
        bool master = mine != null && my.grade == 1, manager = mine != null && my.grade > 0 && my.grade <= 2;
        int fail = -1;
        switch (method)
        {
            case "P_CLAN_NAME_CHECK":
                string name = Get(input, "i_clan_name") as string ?? string.Empty;
                if (clans.Any(c => c.name == name)) fail = NameCheckDuplicate;
                break;
            case "P_CLAN_CREATE":
                name = Get(input, "i_clan_name") as string ?? string.Empty;
                if (mine != null || clans.Any(c => c.name == name) || name.Length == 0) fail = (int)Result.ALREADY_EXISTS_CREW;
                else if (account.money < ClanCreateGold) fail = (int)Result.INSUFFICIENT_GOLD_AMOUNT;
                else
                {
                    account.money -= ClanCreateGold;
                    mine = new Guild { no = ++lastClanNo, name = name, icon = (int)Number(input, "i_mark_icon"), back = (int)Number(input, "i_mark_back"),
                        comment = Get(input, "i_comment_message") as string ?? string.Empty, need_accept = (int)Number(input, "i_need_accept_confirm") };
                    clans.Add(mine);
                    Join(mine, me, 1);
                    Set(output, "o_clan_no", mine.no);
                }
                Set(output, "o_remain_money", account.money);
                break;
            case "P_CLANNER_LOGIN":
                my.clan_pub = Get(input, "i_public_data") as string ?? my.clan_pub;
                var applied = clans.FirstOrDefault(c => c.applicants.Contains(me));
                var shown = mine ?? applied;
                if (shown == null) break;
                Set(output, "o_clan_no", shown.no);
                Set(output, "o_clan_name", shown.name);
                Set(output, "o_mark_icon", shown.icon);
                Set(output, "o_mark_back", shown.back);
                Set(output, "o_attend_date", my.attend);
                // The last weekly reward taken; never: a week before now (the client enables the claim in a week other than the last one's).
                Set(output, "o_reward_date_1", my.tower_reward == DateTime.MinValue ? DateTime.Now.AddDays(-7) : my.tower_reward);
                Set(output, "o_clan_joined", mine != null ? 1 : 0);
                Set(output, "o_clan_appl_submmitted", applied != null ? 1 : 0);
                Set(output, "o_clanner_grade", my.grade);
                break;
            case "P_CLAN_READ":
            case "P_CLAN_SEARCH":
                var read = method == "P_CLAN_READ" ? mine : clans.FirstOrDefault(c => c.name == (Get(input, "i_clan_name") as string));
                if (read == null) { fail = method == "P_CLAN_READ" ? (int)Result.NOT_EXISTS_CREW_MEMBER : (int)Result.NOT_EXISTS_CREW; break; }
                Describe(output, read, "o_");
                Set(output, "o_score", read.score);
                Set(output, "o_score_limit", 1000UL * (ulong)read.grade);
                Set(output, "o_notice_message", read.notice);
                Set(output, "o_attend_cnt", read.attend_cnt);
                Set(output, "o_attend_date", read.attend_date);
                Set(output, "o_prev_attend_cnt", read.prev_attend_cnt);
                Set(output, "o_prev_attend_date", read.prev_attend_date);
                Buffs(output, read);
                break;
            case "P_CLAN_RECOMMEND_SEARCH":
                foreach (var clan in clans.Where(c => c != mine && c.members.Count < c.Limit && c.block_all == 0).Take(10))
                    Describe(Element(output, "clan_infos"), clan, string.Empty);
                break;
            case "P_CLAN_APPLICATION_SUBMIT_OR_JOIN":
                // A guild that needs no accepting takes the user at once; else the user waits among its applicants.
                var wanted = clans.FirstOrDefault(c => c.no == Number(input, "i_clan_no"));
                if (wanted == null) { fail = (int)Result.NOT_EXISTS_CREW; break; }
                if (mine != null || clans.Any(c => c.applicants.Contains(me))) { fail = (int)Result.ALREADY_EXISTS_CREW; break; }
                if (wanted.need_accept == 0 && wanted.members.Count < wanted.Limit) { Join(wanted, me, 3); Set(output, "o_joined", 1); }
                else { wanted.applicants.Add(me); Set(output, "o_submitted", 1); }
                break;
            case "P_CLAN_APPLICATION_SUBMIT_CANCEL":
                var waiting = clans.FirstOrDefault(c => c.applicants.Contains(me));
                if (waiting == null) fail = (int)Result.NOT_EXISTS_APPLICATION;
                else waiting.applicants.Remove(me);
                break;
            case "P_CLAN_APPLICATION_READ":
                if (!manager) { fail = (int)Result.NOT_EXISTS_CREW_MASTER; break; }
                foreach (long no in mine.applicants)
                {
                    var user = UserNo(no);
                    object item = Element(output, "appls");
                    Set(item, "user_no", no);
                    Set(item, "nick_name", user.nick_name);
                    Set(item, "user_level", user.user_level);
                    Set(item, "char_index", user.heroes.Count > 0 ? user.heroes[0][1] : 0);
                }
                break;
            case "P_CLAN_APPLICATION_ACCEPT":
            case "P_CLAN_APPLICATION_REJECT":
                if (!manager) { fail = (int)Result.NOT_EXISTS_CREW_MASTER; break; }
                if (!mine.applicants.Remove(target)) { fail = (int)Result.NOT_EXISTS_APPLICATION; break; }
                if (method.EndsWith("ACCEPT") && ClanOf(target) == null) Join(mine, target, 3);
                break;
            case "P_CLANNER_READ_ALL":
                var listed = clans.FirstOrDefault(c => c.no == Number(input, "i_clan_no")) ?? mine;
                if (listed == null) { fail = (int)Result.NOT_EXISTS_CREW; break; }
                foreach (long no in listed.members)
                {
                    var user = UserNo(no);
                    var social = Of(no);
                    object item = Element(output, "clanners");
                    Set(item, "user_no", no);
                    Set(item, "clanner_grade", social.grade);
                    Set(item, "nick_name", user.nick_name);
                    Set(item, "user_level", user.user_level);
                    Set(item, "char_index", user.heroes.Count > 0 ? user.heroes[0][1] : 0);
                    Set(item, "ipt_time", social.joined);
                    Set(item, "last_login_time", DateTime.Now);
                    Set(item, "attend_date", social.attend);
                    Set(item, "clanner_message", social.message);
                    Set(item, "public_data", social.clan_pub);
                    Set(item, "loyalty", social.loyalty);
                    Set(item, "score", user.clan_score);
                }
                break;
            case "P_CLANNER_KICK":
                if (!manager) { fail = (int)Result.NOT_EXISTS_CREW_MASTER; break; }
                if (target == me || !mine.members.Contains(target) || Of(target).grade <= my.grade) { fail = (int)Result.NOT_EXISTS_CREW; break; }
                Leave(mine, target);
                Action(mine, (int)ChattingManager.chat_msg.clan_action_body.E_Type.GdKick, Nick(target));
                global::Chat.Kicked(target, Nick(target));
                break;
            case "P_CLANNER_CHANGE_MASTER":
            case "P_CLANNER_CHANGE_MASTER_DIVE":
                if (method.EndsWith("MASTER") ? !master : mine == null) { fail = (int)Result.NOT_EXISTS_CREW_MASTER; break; }
                long next = method.EndsWith("MASTER") ? target : me;
                if (!mine.members.Contains(next)) { fail = (int)Result.NOT_EXISTS_CREW_MEMBER; break; }
                foreach (long no in mine.members.Where(n => Of(n).grade == 1)) Of(no).grade = 3;
                Of(next).grade = 1;
                Action(mine, (int)ChattingManager.chat_msg.clan_action_body.E_Type.GdChgM, Nick(next));
                break;
            case "P_CLANNER_SUBMASTER_U":
                if (!master) { fail = (int)Result.NOT_EXISTS_CREW_MASTER; break; }
                if (!mine.members.Contains(target) || target == me) { fail = (int)Result.INVALID_SUBMASTER; break; }
                Of(target).grade = Number(input, "i_on_off") > 0 ? 2 : 3;
                Action(mine, (int)ChattingManager.chat_msg.clan_action_body.E_Type.GdChgS, Nick(target), Number(input, "i_on_off").ToString());
                break;
            case "P_CLAN_INFO_U":
                if (!manager) { fail = (int)Result.NOT_EXISTS_CREW_MASTER; break; }
                mine.comment = Get(input, "i_comment_message") as string ?? mine.comment;
                mine.notice = Get(input, "i_notice_message") as string ?? mine.notice;
                mine.need_accept = (int)Number(input, "i_need_accept_confirm");
                mine.block_all = (int)Number(input, "i_block_all_application");
                mine.level_lower = (int)Number(input, "i_level_lower_bound");
                Action(mine, (int)ChattingManager.chat_msg.clan_action_body.E_Type.GdInfoU, account.nick_name);
                break;
            case "P_CLANNER_MESSAGE_UPDATE":
                if (mine == null) { fail = (int)Result.NOT_EXISTS_CREW_MEMBER; break; }
                my.message = Get(input, "i_message") as string ?? string.Empty;
                Action(mine, (int)ChattingManager.chat_msg.clan_action_body.E_Type.GdTalk, account.nick_name, my.message);
                break;
            case "P_CLANNER_INFO_U":
                my.clan_pub = Get(input, "i_public_data") as string ?? my.clan_pub;
                break;
            case "P_CLANNER_ATTEND_AND_REWARD_CU":
                // Once a day: the guild's score grows by ten; the member whose attendance makes the day's count a tier's UserCount (a
                // RewardGroup of the guild's grade in Table_ClanConfiguration) has the tier's Rewards mailed to each member who came that day.
                if (mine == null) { fail = (int)Result.NOT_EXISTS_CREW_MEMBER; break; }
                if (my.attend.Date == DateTime.Today) { fail = (int)Result.ALREADY_EXISTS_ATTENDANCE; break; }
                my.attend = DateTime.Now;
                if (mine.attend_date.Date != DateTime.Today) { mine.prev_attend_date = mine.attend_date; mine.prev_attend_cnt = mine.attend_cnt; mine.attend_cnt = 0; }
                mine.attend_date = DateTime.Now;
                mine.attend_cnt++;
                mine.score += 10;
                Set(output, "o_attend_count", mine.attend_cnt);
                Set(output, "o_after_clan_score", mine.score);
                Set(output, "o_cur_score", account.clan_score);   // the member's own contribution (the client's member row)
                XmlElement tier = attendTiers.FirstOrDefault(t => Int((XmlElement)t.ParentNode, "Index") == mine.grade && Int(t, "UserCount") == mine.attend_cnt);
                if (tier != null)
                    foreach (long no in mine.members.Where(n => Of(n).attend.Date == DateTime.Today))
                        foreach (XmlElement reward in tier.GetElementsByTagName("Reward"))
                            Post(Of(no), 0, "{\"type\":" + reward.GetAttribute("Type") + ",\"index\":" + reward.GetAttribute("ItemIndex") + ",\"amount\":" + reward.GetAttribute("Amount") + "}", "Guild attendance");
                Set(output, "o_can_reward", tier != null ? 1 : 0);
                Action(mine, (int)ChattingManager.chat_msg.clan_action_body.E_Type.GdAttend, account.nick_name, my.attend.ToString("s"));
                break;
            case "P_CLANNER_TOWER_REWARD_INFO_U":
                // Once a week (from Monday): the weekly reward (gems) of the guild's highest floor cleared.
                if (mine == null) { fail = (int)Result.NOT_EXISTS_CREW_MEMBER; break; }
                if (my.tower_reward >= DateTime.Today.AddDays(-(((int)DateTime.Today.DayOfWeek + 6) % 7))) { fail = TowerRewardTaken; break; }
                int weekly;
                if (Floors(mine).Count == 0 || !towerWeekly.TryGetValue(Floors(mine).Max(f => f.mission), out weekly)) { fail = TowerRewardNoFloor; break; }
                my.tower_reward = DateTime.Now;
                account.gem_stone += (uint)weekly;
                object paid = Element(output, "o_mission_reward.rewarded_list");
                Set(paid, "type", 4);
                Set(paid, "value", weekly);
                Set(output, "o_db.o_cur_gemstone", account.gem_stone);
                break;
            case "P_CLAN_GRADE_UP":
            case "P_CLAN_BUFF_C":
                // Paid from the guild's score (its limit at the current grade; a buff its ClanPointPrice), or, when i_use_gem is 1,
                // with gems (Table_ClanConfiguration's GradeUpGemPrice: 50 a grade; a buff its GemPrice). A buff is a Buff of the
                // chosen grade in Table_ClanConfiguration, held for its Period in hours; one of a type at a time.
                if (!manager) { fail = (int)Result.NOT_EXISTS_CREW_MASTER; break; }
                var buff = method == "P_CLAN_GRADE_UP" ? null : clanBuffs.FirstOrDefault(b => Int((XmlElement)b.ParentNode, "Index") == Number(input, "i_selected_grade") && Int(b, "Index") == Number(input, "i_clan_buff_index"));
                if (method == "P_CLAN_BUFF_C" && (buff == null || Number(input, "i_selected_grade") > mine.grade)) { fail = (int)Result.NOT_EXISTS_MISSION; break; }
                uint gems = Number(input, "i_use_gem") == 0 ? 0u : buff == null ? 50u * (uint)mine.grade : (uint)Int(buff, "GemPrice");
                ulong price = buff == null ? 1000UL * (ulong)mine.grade : (ulong)Int(buff, "ClanPointPrice");
                if (gems > 0 ? account.gem_stone < gems : mine.score < price) { fail = (int)Result.NOT_ENOUGH_CREW_SCORE; break; }
                if (gems > 0) account.gem_stone -= gems; else mine.score -= price;
                if (buff == null) { mine.grade++; Action(mine, (int)ChattingManager.chat_msg.clan_action_body.E_Type.GdLvUp, account.nick_name, mine.grade.ToString()); }
                else
                {
                    int type = (int)(Clan_Buff.eType)Enum.Parse(typeof(Clan_Buff.eType), buff.GetAttribute("Type"), true);
                    mine.buffs.RemoveAll(b => b[0] == type);
                    mine.buffs.Add(new[] { type, Int(buff, "BuffValue"), DateTime.Now.AddHours(Int(buff, "Period")).Ticks });
                    Action(mine, (int)ChattingManager.chat_msg.clan_action_body.E_Type.GdBuffC, account.nick_name, type.ToString(), buff.GetAttribute("BuffValue"));
                }
                Set(output, "o_cur_gem_if_use_gem", account.gem_stone);
                Set(output, "o_cur_score", mine.score);
                break;
            case "P_CLAN_BUFF_R":
                if (mine != null) Buffs(output, mine);
                break;
            case "P_CLAN_NAME_CHANGE":
                name = Get(input, "i_clan_name") as string ?? string.Empty;
                if (!master) { fail = (int)Result.NOT_EXISTS_CREW_MASTER; break; }
                if (clans.Any(c => c.name == name)) { fail = (int)Result.ALREADY_EXISTS_CREW; break; }
                if (mine.score < (ulong)Number(input, "i_use_score")) { fail = (int)Result.NOT_ENOUGH_CREW_SCORE; break; }
                Set(output, "o_old_clan_name", mine.name);
                mine.score -= (ulong)Number(input, "i_use_score");
                mine.name = name;
                Set(output, "o_cur_clan_score", mine.score);
                Action(mine, (int)ChattingManager.chat_msg.clan_action_body.E_Type.GDChgN, account.nick_name, name);
                break;
            case "P_CLAN_LEAVE":
                if (mine == null) { fail = (int)Result.NOT_EXISTS_CREW_MEMBER; break; }
                if (master && mine.members.Count > 1) { fail = (int)Result.INVALID_DELETE_CONDITION; break; }
                Leave(mine, me);
                Action(mine, (int)ChattingManager.chat_msg.clan_action_body.E_Type.GdLeave, account.nick_name);
                break;
            case "P_CLAN_DESTROY":
                // Only a master left alone in the guild.
                if (!master) { fail = (int)Result.NOT_EXISTS_CREW_MASTER; break; }
                if (mine.members.Count > 1) { fail = (int)Result.INVALID_DELETE_CONDITION; break; }
                Leave(mine, me);
                clans.Remove(mine);
                break;
            case "P_CLAN_SHOP_ARRANGE_R":
                if (mine == null) { fail = (int)Result.CREW_NOT_FOUND_CLAN_SHOP; break; }
                foreach (var pair in mine.shop) Arranged(Element(output, "infos"), pair.Key, pair.Value);
                break;
            case "P_CLAN_SHOP_ARRANGE_C":
                // A manager stocks an item of Table_Guild_Shop_Info for its ArrangeGuildPoint from the guild's score: ArrangeCount
                // buys ("C") or ArrangePeriod seconds ("T").
                if (!manager) { fail = (int)Result.NOT_EXISTS_CREW_MASTER; break; }
                var stock = GuildShopItem(input);
                if (stock == null) { fail = (int)Result.NOT_FOUND_CLAN_SHOP_INFO; break; }
                if (mine.score < (ulong)Int(stock, "ArrangeGuildPoint")) { fail = (int)Result.NOT_ENOUGH_CREW_SCORE; break; }
                mine.score -= (ulong)Int(stock, "ArrangeGuildPoint");
                string key = stock.GetAttribute("ShopType") + "|" + stock.GetAttribute("Index");
                mine.shop[key] = new[] { (long)Int(stock, "ArrangeCount"), DateTime.Now.AddSeconds(Int(stock, "ArrangePeriod")).Ticks };
                Arranged(Element(output, "infos"), key, mine.shop[key]);
                Set(output, "o_cur_clan_score", mine.score);
                Action(mine, (int)ChattingManager.chat_msg.clan_action_body.E_Type.GdShopC, account.nick_name, stock.GetAttribute("ShopType"), stock.GetAttribute("Index"));
                break;
            case "P_CLAN_SHOP_BUY_COUNT_U":
            case "P_CLAN_SHOP_BUY_DETAIL_U":
                // A member buys one of a stocked "C" item's buys for its Price in loyalty; its MailboxItems come by mail (the text's
                // item_value: the item's name as UIMailInfo gives it, before the count it adds).
                if (mine == null) { fail = (int)Result.CREW_NOT_FOUND_CLAN_SHOP; break; }
                var bought = GuildShopItem(input);
                long[] left;
                if (bought == null || !mine.shop.TryGetValue(bought.GetAttribute("ShopType") + "|" + bought.GetAttribute("Index"), out left) || left[0] <= 0) { fail = (int)Result.NOT_ENOUGHT_COUNT; break; }
                if (my.loyalty < Int(bought, "Price")) { fail = (int)Result.NOT_ENOUGH_CLAN_LOYALTY; break; }
                my.loyalty -= (uint)Int(bought, "Price");
                left[0]--;
                foreach (XmlElement mail in bought.GetElementsByTagName("MailboxItem"))
                    Post(my, 0, "{\"type\":" + Int(mail, "Type") + ",\"index\":" + Int(mail, "ItemIndex") + ",\"amount\":" + Int(mail, "Amount") + "}", "Guild shop", "item_value");
                Set(output, "o_cur_loyalty", my.loyalty);
                Set(output, "o_arrange_remain_cnt", left[0]);
                Action(mine, (int)ChattingManager.chat_msg.clan_action_body.E_Type.GdShop, account.nick_name, bought.GetAttribute("ShopType"), bought.GetAttribute("Index"),
                    bought.GetElementsByTagName("MailboxItem").OfType<XmlElement>().Select(m => m.GetAttribute("Index")).FirstOrDefault() ?? string.Empty);
                break;
            case "P_CLAN_SHOP_BUY_BUFF_C":
            case "P_CLAN_SHOP_BUY_PLAYCOIN_U":
                // A member buys a stocked "T" item, while its stock lasts, for its Price in loyalty: Stamina (PLAYCOIN_U) adds its Quentity of stamina,
                // a potion (BUFF_C, its BuffInfo.FunctionType) is the member's timed buff of value Quentity (P_MEMBER_BUFF_R) for the stock's time left.
                if (mine == null) { fail = (int)Result.CREW_NOT_FOUND_CLAN_SHOP; break; }
                var timed = GuildShopItem(input);
                long[] until;
                if (timed == null || !mine.shop.TryGetValue(timed.GetAttribute("ShopType") + "|" + timed.GetAttribute("Index"), out until) || until[1] <= DateTime.Now.Ticks) { fail = (int)Result.NOT_ENOUGH_PLAYCOIN_QUOTA; break; }
                if (my.loyalty < Int(timed, "Price")) { fail = (int)Result.NOT_ENOUGH_CLAN_LOYALTY; break; }
                my.loyalty -= (uint)Int(timed, "Price");
                if (method.EndsWith("PLAYCOIN_U")) Stamina(account, Int(timed, "Quentity"), output, "o_cur_play_coin", "o_passed_sec");
                else
                {
                    int potion = (int)Enum.Parse(typeof(BuffInfo.FunctionType), timed.GetAttribute("Type"));
                    account.buffs[potion] = new[] { new DateTime(until[1]) };
                    account.buffValues[potion] = Int(timed, "Quentity");
                }
                Set(output, "o_cur_loyalty", my.loyalty);
                Set(output, "o_arrange_remain_sec", (int)(new DateTime(until[1]) - DateTime.Now).TotalSeconds);
                Action(mine, (int)ChattingManager.chat_msg.clan_action_body.E_Type.GdShop, account.nick_name, Get(input, "i_shop_type") as string ?? string.Empty, Number(input, "i_shop_index").ToString());
                break;
            default:
                return false;
        }
        if (fail >= 0) Set(output, "o_result", fail);
        return true;
    }

    /// <summary>The guild's buffs not yet ended (clan_buff).</summary>
    static void Buffs(object output, Guild clan)
    {
        clan.buffs.RemoveAll(b => b[2] <= DateTime.Now.Ticks);
        foreach (long[] buff in clan.buffs)
        {
            object item = Element(output, "buffs");
            Set(item, "buff_type", (int)buff[0]);
            Set(item, "buff_value", (int)buff[1]);
            Set(item, "remain_sec", (int)((buff[2] - DateTime.Now.Ticks) / TimeSpan.TicksPerSecond));
        }
    }

    /// <summary>Reads the guild shop's items (Table_Guild_Shop_Info: Tab records of Item records).</summary>
    internal static void LoadSocial(string root)
    {
        guildShop.Clear();
        foreach (XmlElement tab in Records(System.IO.Path.Combine(root, "src", "AssetBundles", "GameDatabase", "Table_Guild_Shop_Info.xml")))
            guildShop.AddRange(tab.ChildNodes.OfType<XmlElement>().Where(e => e.Name == "Item"));
        clanBuffs.Clear();
        attendTiers.Clear();
        foreach (XmlElement info in Records(System.IO.Path.Combine(root, "src", "AssetBundles", "GameDatabase", "Table_ClanConfiguration.xml")))
        {
            clanBuffs.AddRange(info.GetElementsByTagName("Buff").OfType<XmlElement>());
            attendTiers.AddRange(info.GetElementsByTagName("RewardGroup").OfType<XmlElement>());
        }
        inviteRewards.Clear();
        inviteRewards.AddRange(Records(System.IO.Path.Combine(root, "src", "AssetBundles", "GameDatabase", "Table_Invite_Reward.xml")));
        towerWeekly.Clear();
        foreach (XmlElement floor in Records(System.IO.Path.Combine(root, "src", "AssetBundles", "GameDatabase", "Table_GuildDungeonReward.xml")))
            foreach (XmlElement reward in floor.SelectNodes("RewardGroup[@index='3']/Reward").OfType<XmlElement>().Take(1))
                towerWeekly[Int(floor, "Index")] = Int(reward, "value");
    }

    /// <summary>The shop item of the call's i_shop_type and i_shop_index.</summary>
    static XmlElement GuildShopItem(object input)
    {
        return guildShop.FirstOrDefault(e => e.GetAttribute("ShopType") == (Get(input, "i_shop_type") as string) && Int(e, "Index") == Number(input, "i_shop_index"));
    }

    /// <summary>A clan_shop_arrange: the item's buys left ("C") or seconds left ("T").</summary>
    static void Arranged(object target, string key, long[] stocked)
    {
        string[] parts = key.Split('|');
        var item = guildShop.FirstOrDefault(e => e.GetAttribute("ShopType") == parts[0] && e.GetAttribute("Index") == parts[1]);
        Set(target, "shop_type", parts[0]);
        Set(target, "shop_index", int.Parse(parts[1]));
        Set(target, "expire_type", item == null ? string.Empty : item.GetAttribute("ArrangeType"));
        Set(target, "item_cnt", stocked[0]);
        Set(target, "remain_sec", Math.Max(0L, (long)(new DateTime(stocked[1]) - DateTime.Now).TotalSeconds));
    }

    static void Join(Guild clan, long user_no, int grade)
    {
        foreach (var other in clans) other.applicants.Remove(user_no);
        clan.members.Add(user_no);
        var social = Of(user_no);
        social.clan = clan.no;
        social.grade = grade;
        social.joined = DateTime.Now;
        Action(clan, (int)ChattingManager.chat_msg.clan_action_body.E_Type.GdJoin, Nick(user_no));
    }

    /// <summary>The fields o_clan_read, o_clan_search and recommend_clan_info share (prefix "o_" or none).</summary>
    static void Describe(object target, Guild clan, string prefix)
    {
        Set(target, prefix + "clan_no", clan.no);
        Set(target, prefix + "clan_name", clan.name);
        Set(target, prefix + "grade", clan.grade);
        Set(target, prefix + "mark_icon", clan.icon);
        Set(target, prefix + "mark_back", clan.back);
        Set(target, prefix + "member_count", clan.members.Count);
        Set(target, prefix + "member_limit", clan.Limit);
        Set(target, prefix + "level_lower_bound", clan.level_lower);
        Set(target, prefix + "master_nick", Nick(clan.members.FirstOrDefault(n => Of(n).grade == 1)));
        Set(target, prefix + "comment_message", clan.comment);
        Set(target, prefix + "ipt_time", clan.ipt);
        Set(target, prefix + "block_all_application", clan.block_all);
        Set(target, prefix + "need_accept_confirm", clan.need_accept);
    }

    /// <summary>Ranking.GetTopRank (ssn, name, period, size, option), GetMyRank (ssn, name, period, user, range, option), GetMemberScore (ssn, name, period, users, option).</summary>
    static void Rank(string method, object output, object[] args)
    {
        Dictionary<long, string[]> table;
        if (!scores.TryGetValue((string)args[1], out table)) table = new Dictionary<long, string[]>();
        // A score is the ranking's points of the week as Replies.Arena.cs keeps them (every account's week turned first); none: not ranked.
        int kind = Array.IndexOf(rankingNames, (string)args[1]);
        foreach (Account a in byPlatformId.Values) ArenaWeek(a);
        table = table.Where(p => kind >= 0 && UserNo(p.Key) != null && RankPoints(UserNo(p.Key))[kind] > 0)
            .ToDictionary(p => p.Key, p => new[] { RankPoints(UserNo(p.Key))[kind].ToString(), p.Value[1] });
        var ranked = table.OrderByDescending(p => long.Parse(p.Value[0])).Select((p, i) => new { user = p.Key, rank = i + 1, score = p.Value[0], opt = p.Value[1] }).ToList();
        var shown = method == "GetTopRank" ? ranked.Take(Convert.ToInt32(args[3]))
            : method == "GetMyRank" ? ranked.Where(r => r.user == Convert.ToInt64(args[3]))
            : ranked.Where(r => ((long[])args[3] ?? new long[0]).Contains(r.user));
        foreach (var r in shown)
        {
            object item = Element(output, "Data");
            Set(item, "userIdx", r.user);
            Set(item, "rank", r.rank);
            Set(item, "rp", 100.0 * r.rank / ranked.Count);
            Set(item, "score", int.Parse(r.score));
            Set(item, "opt", r.opt);
        }
    }
}
