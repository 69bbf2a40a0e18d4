// Stand-in for the servers' side of the guild battles and the friend match: the guild dungeon (tower) rounds and the floors
// each guild cleared, the guild's giant boss (its damage, the members' tries) and the friendly match against a friend's party.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;

static partial class Replies
{
    /// <summary>A floor of the guild dungeon that a guild cleared: the best time and who made it (client's public data).</summary>
    [Serializable]
    class FloorClear
    {
        public int mission, play_sec;
        public string pub;
        public DateTime time = DateTime.Now;
    }

    /// <summary>A guild's giant boss: its number, the damage it took, each member's tries and damage, and the members paid its clear's reward.</summary>
    [Serializable]
    class GiantBoss
    {
        public int no = 1, damage;
        public long last_hitter;
        public readonly Dictionary<long, int[]> players = new Dictionary<long, int[]>();   // user -> tries, damage
        public readonly HashSet<long> rewarded = new HashSet<long>();
    }

    /// <summary>A guild's battles, kept with it (the accounts' file): the dungeon floors it cleared, its giant boss and when that was cleared.</summary>
    partial class Guild
    {
        public List<FloorClear> floors;
        public GiantBoss boss;
        public DateTime boss_clear;
    }

    partial class Account
    {
        public ulong clan_score;
        public long friend_match, friend_match_target;
        public readonly HashSet<long> platform_friends = new HashSet<long>();   // the game's users among the platform friends the client read
        public int dungeon_mission;
        public readonly Dictionary<long, long> help_records = new Dictionary<long, long>();   // the giant boss's helper records: seq_no -> the member who picked this one
    }

    const int DungeonClanScore = 50, DungeonScore = 10, DungeonLoyalty = 10, BossLoyalty = 10, FriendMatchFriendship = 10;
    // The giant boss's clear reward, once a member who fought it: loyalty, and each Gold item of its Table_GuildGiantBoss_Reward record by mail.
    const int BossRewardLoyalty = 50, BossRewardGold = 1000;
    // A cleared giant boss gives way to the guild's next one (o_boss_no + 1) this long after its clear.
    const int BossRegenSec = 86400;

    static int bossMission, bossMaxHp;
    static readonly List<XmlElement> bossRewards = new List<XmlElement>();   // the Item records of the boss's Table_GuildGiantBoss_Reward

    /// <summary>The giant boss stage: the first stage of Table_Level_Info's level 104 (GuildManager.GUILD_GIANTBOSS_GROUP_NO), its MaxHp the boss's.</summary>
    static partial void LoadRaids(string tables)
    {
        bossMission = bossMaxHp = 0;
        foreach (XmlElement level in Records(Path.Combine(tables, "Table_Level_Info.xml")).Where(l => l.GetAttribute("Index") == GuildManager.GUILD_GIANTBOSS_GROUP_NO.ToString()))
            foreach (XmlElement stage in level.ChildNodes.OfType<XmlElement>().Take(1))
            {
                bossMission = int.Parse(stage.GetAttribute("Index"));
                bossMaxHp = int.Parse(stage.GetAttribute("MaxHp"));
            }
        bossRewards.Clear();
        foreach (XmlElement reward in Records(Path.Combine(tables, "Table_GuildGiantBoss_Reward.xml")).Where(r => r.GetAttribute("Index") == bossMission.ToString()))
            bossRewards.AddRange(reward.GetElementsByTagName("Item").OfType<XmlElement>());
    }

    static partial void Raids(string method, object output, object input, Account account, ref bool done)
    {
        if (account == null) return;
        long me = account.user_no;
        Guild clan = ClanOf(me);
        int fail = -1;
        done = true;
        switch (method)
        {
            // ---- Guild dungeon (tower)
            case "P_CLAN_MISSION_CLEAR_INFO_R":
                if (clan != null)
                    foreach (FloorClear floor in Floors(clan))
                    {
                        object item = Element(output, "clan_mission_clear_infos");
                        Set(item, "mission_index", floor.mission);
                        Set(item, "udt_date", floor.time);
                        Set(item, "play_sec", floor.play_sec);
                        Set(item, "public_data", floor.pub);
                    }
                break;
            case "P_CLAN_TOWER_START":
                // A floor is played on one of the day's plays; the one above the highest cleared floor (or a cleared one again).
                if (clan == null) { fail = (int)Result.NOT_EXISTS_CREW_MEMBER; break; }
                if (Plays(account, "C", 0, output, "o_remain_play_coin", "o_passed_sec") <= 0) { fail = (int)Result.NOT_ENOUGHT_COUNT; break; }
                int mission = (int)Number(input, "i_mission_index");
                int top = Floors(clan).Count > 0 ? Floors(clan).Max(f => f.mission) : Record_GuildDungeonReward_Info.MissionIndexBegin;
                if (mission > top + 1) { fail = (int)Result.NOT_EXISTS_MISSION; break; }
                account.dungeon_mission = mission;
                Round(output, account);
                Plays(account, "C", -1, output, "o_remain_play_coin", "o_passed_sec");
                break;
            case "P_CLAN_TOWER_END":
                // A clear adds to the guild's score and the member's score and loyalty, and keeps the floor's best time.
                if (clan == null) { fail = (int)Result.NOT_EXISTS_CREW_MEMBER; break; }
                if (Number(input, "i_game_no") != account.last_game_no || account.last_game_no == 0) { fail = (int)LogicError.CLIENT_NOT_EQUAL_GAME_NO; break; }
                Set(output, "o_before_clan_score", clan.score);
                if (Number(input, "i_stage_clear") != 0)
                {
                    clan.score += DungeonClanScore;
                    account.clan_score += DungeonScore;
                    Of(me).loyalty += DungeonLoyalty;
                    Set(output, "o_add_score", DungeonScore);
                    int cleared = account.dungeon_mission;
                    int seconds = (int)Number(input, "i_play_sec");
                    FloorClear best = Floors(clan).FirstOrDefault(f => f.mission == cleared);
                    if (best == null) Floors(clan).Add(best = new FloorClear { mission = cleared, play_sec = int.MaxValue });
                    if (seconds < best.play_sec)
                    {
                        best.play_sec = seconds;
                        best.pub = Get(input, "i_public_data") as string ?? string.Empty;
                        best.time = DateTime.Now;
                    }
                }
                else account.last_game_no = 0;
                Set(output, "o_after_clan_score", clan.score);
                Set(output, "o_cur_score", account.clan_score);
                Set(output, "o_cur_loyalty", Of(me).loyalty);
                Plays(account, "C", 0, output, "o_remain_play_coin", "o_passed_sec");
                break;
            case "P_CLAN_TOWER_REWARD":
                // The round's reward is the one Fill pays for the round just played (rewarded_list, gold).
                done = false;
                return;

            // ---- Giant boss
            case "P_CLANNER_BOSS_INFO_R":
                if (clan == null) { fail = (int)Result.NOT_EXISTS_CREW_BOSS; break; }
                GiantBoss boss = Boss(clan);
                Set(output, "o_boss_no", boss.no);
                Set(output, "o_mission_index", bossMission);
                Set(output, "o_boss_damage", boss.damage);
                Set(output, "o_is_clear", (byte)(boss.damage >= bossMaxHp ? 1 : 0));
                Set(output, "o_can_reward", (byte)(boss.damage >= bossMaxHp && boss.players.ContainsKey(me) && !boss.rewarded.Contains(me) ? 1 : 0));
                Set(output, "o_regen_remain_sec", boss.damage >= bossMaxHp ? (int)Math.Ceiling((clan.boss_clear.AddSeconds(BossRegenSec) - DateTime.Now).TotalSeconds) : 0);
                break;
            case "P_CLANNER_BOSS_REWARD_INFO_U":
                // The cleared boss's reward, once a member who fought it (see BossRewardLoyalty); the mail's items come with the mailbox's refresh.
                if (clan == null || Number(input, "i_mission_index") != bossMission) { fail = (int)Result.NOT_EXISTS_MISSION; break; }
                boss = Boss(clan);
                if (boss.damage < bossMaxHp) { fail = (int)Result.REWARD_NOT_YET; break; }
                if (!boss.players.ContainsKey(me) || !boss.rewarded.Add(me)) { fail = (int)Result.NOT_EXISTS_MISSION_LOG; break; }
                Of(me).loyalty += BossRewardLoyalty;
                int golds = bossRewards.Count(i => i.GetAttribute("ItemName") == AttachedItemJson.E_Type.Gold.ToString());
                for (int n = 0; n < golds; n++)
                    Post(Of(me), 0, "{\"type\":" + (int)AttachedItemJson.E_Type.Gold + ",\"index\":0,\"amount\":" + BossRewardGold + "}", "Giant boss");
                Set(output, "o_cur_loyalty", Of(me).loyalty);
                Set(output, "o_refresh_mail", golds > 0 ? 1 : 0);
                break;
            case "P_CLANNER_BOSS_PLAYERS_R":
                if (clan == null) { fail = (int)Result.NOT_EXISTS_MISSION_LOG; break; }
                ushort rank = 0;
                foreach (var player in Boss(clan).players.OrderByDescending(p => p.Value[1]))
                {
                    object item = Element(output, "clanner_boss_players");
                    Set(item, "user_no", player.Key);
                    Set(item, "try_cnt", player.Value[0]);
                    Set(item, "damage_amount", player.Value[1]);
                    Set(item, "last_damage", Boss(clan).last_hitter == player.Key ? 1 : 0);
                    Set(item, "ranking", ++rank);
                }
                break;
            case "P_CLAN_BOSS_START":
                if (clan == null) { fail = (int)Result.NOT_EXISTS_CREW_BOSS; break; }
                boss = Boss(clan);
                if (Number(input, "i_boss_no") != boss.no || Number(input, "i_mission_index") != bossMission) { fail = (int)Result.INVALID_BOSS; break; }
                if (boss.damage >= bossMaxHp) { fail = (int)Result.ALREADY_CLEAR_MISSION; break; }
                if (Plays(account, "G", 0, output, "o_remain_play_coin", "o_passed_sec") <= 0) { fail = (int)Result.NOT_ENOUGHT_COUNT; break; }
                long[] helpers = new[] { Number(input, "i_helper_user_no_1"), Number(input, "i_helper_user_no_2") }.Take((int)Number(input, "i_helper_cnt")).ToArray();
                if (helpers.Any(helper => !clan.members.Contains(helper) || helper == me)) { fail = (int)Result.NOT_MATCHED_HELPER; break; }
                foreach (long helper in helpers) UserNo(helper).help_records[NextNo(ref lastRecordSeq)] = me;
                Round(output, account);
                Set(output, "o_boss_damage", boss.damage);
                Plays(account, "G", -1, output, "o_remain_play_coin", "o_passed_sec");
                break;
            case "P_CLAN_BOSS_END":
                // The round's damage (up to the boss's HP left) goes on the boss and the member; the hit that ends it is the last.
                if (clan == null) { fail = (int)Result.NOT_EXISTS_CREW_BOSS; break; }
                boss = Boss(clan);
                if (Number(input, "i_boss_no") != boss.no) { fail = (int)Result.INVALID_BOSS; break; }
                if (Number(input, "i_game_no") != account.last_game_no || account.last_game_no == 0) { fail = (int)LogicError.CLIENT_NOT_EQUAL_GAME_NO; break; }
                account.last_game_no = 0;
                int damage = Math.Max(0, Math.Min((int)Number(input, "i_add_damage"), bossMaxHp - boss.damage));
                int[] tries;
                if (!boss.players.TryGetValue(me, out tries)) boss.players[me] = tries = new int[2];
                tries[0]++;
                tries[1] += damage;
                bool wasAlive = boss.damage < bossMaxHp;
                boss.damage += damage;
                bool last = wasAlive && boss.damage >= bossMaxHp;
                if (last) { boss.last_hitter = me; clan.boss_clear = DateTime.Now; }
                Set(output, "o_before_clan_score", clan.score);
                clan.score += (ulong)damage;
                account.clan_score += (ulong)damage;
                Of(me).loyalty += BossLoyalty;
                Set(output, "o_after_clan_score", clan.score);
                Set(output, "o_cur_score", account.clan_score);
                Set(output, "o_cur_loyalty", Of(me).loyalty);
                Set(output, "o_boss_damage", boss.damage);
                Set(output, "o_is_last_damage", last ? 1 : 0);
                if (last) Action(clan, (int)ChattingManager.chat_msg.clan_action_body.E_Type.BossKill, account.nick_name, bossMission.ToString());
                break;
            case "P_BOSS_HELPER_RECORD_R":
                // A member picked as a try's helper (P_CLAN_BOSS_START) has a record of who picked it; taken, it pays a try's loyalty (BossLoyalty).
                foreach (var record in account.help_records)
                {
                    Account from = UserNo(record.Value);
                    if (from == null) continue;   // (one of a deleted account)
                    object item = Element(output, "help_records");
                    Set(item, "seq_no", record.Key);
                    Set(item, "char_index", from.heroes.Count > 0 ? from.heroes[0][1] : 0);
                    Set(item, "user_level", from.user_level);
                    Set(item, "nick_name", from.nick_name);
                    Set(item, "from_user_no", from.user_no);
                }
                break;
            case "P_BOSS_HELPER_RECORD_D":
                if (clan == null) { fail = (int)Result.NOT_EXISTS_BOSS_HELPER_REWARD_USER; break; }
                if (!account.help_records.Remove(Number(input, "i_seq_no"))) { fail = (int)Result.NOT_EXISTS_SEQ_NO; break; }
                Of(me).loyalty += BossLoyalty;
                Set(output, "o_cur_loyalty", Of(me).loyalty);
                break;

            // ---- Friend match
            case "P_FRIEND_READ_PLATFORM_v24":
                // The game's users of the client's platform friends (their platform user ids), friends to match from then on.
                foreach (string puid in (Get(input, "puid_list") as string[]) ?? new string[0])
                {
                    Account other;
                    if (!byPlatformId.TryGetValue(puid, out other) || other == account || other.nick_name.Length == 0) continue;
                    account.platform_friends.Add(other.user_no);
                    object item = Element(output, "o_friends");
                    Set(item, "user_no", other.user_no);
                    Set(item, "platform_user_id", other.platform_id);
                    Set(item, "user_level", other.user_level);
                    Set(item, "nick_name", other.nick_name);
                    Set(item, "public_data", Of(other.user_no).pub);
                }
                break;
            case "P_FRIEND_BATTLE_START":
                // Against a friend's (a game or platform friend's) current party, once a day a friend (the friend_battle tag).
                long friend = Number(input, "i_friend_user_no");
                Person my = Of(me);
                Account target = UserNo(friend);
                DateTime lastMatch;
                if (target == null || !(my.friends.Contains(friend) || account.platform_friends.Contains(friend))) { fail = (int)eGameServerResultCode.CommunityError_NOT_IN_FRIEND_LIST; break; }
                if (my.tags.TryGetValue(friend * 3 + (int)CommunityManager.E_TagType.friend_battle, out lastMatch) && lastMatch.AddDays(1) > DateTime.Now)
                {
                    fail = (int)eGameServerResultCode.CommunityError_TAG_SEND_WAIT_TIME;
                    break;
                }
                my.tags[friend * 3 + (int)CommunityManager.E_TagType.friend_battle] = DateTime.Now;
                account.friend_match = NextNo(ref lastGameNo);
                account.friend_match_target = friend;
                Set(output, "o_game_no", account.friend_match);
                Set(output, "o_remain_sec", 86400);
                Set(output, "o_target_victory_msg", target.victory_message);
                foreach (int[] slot in target.party)
                {
                    long[] hero = target.heroes[slot[0]];
                    object item = Element(output, "char_infos");
                    Set(item, "char_no", hero[0]);
                    Set(item, "char_index", hero[1]);
                    Set(item, "char_level", hero[2]);
                    Set(item, "slot_no", slot[2]);
                }
                break;
            case "P_FRIEND_BATTLE_END":
                // A win gives friendship points; the match counts once.
                if (Number(input, "i_game_no") != account.friend_match || account.friend_match == 0) { fail = (int)eGameServerResultCode.CommunityError_NOT_IN_FRIEND_LIST; break; }
                account.friend_match = 0;
                if (Number(input, "i_win_flag") != 0) Of(me).friendship += FriendMatchFriendship;
                Set(output, "o_cur_friendship", Of(me).friendship);
                break;
            default:
                done = false;
                return;
        }
        if (fail >= 0) Set(output, "o_result", fail);
    }

    /// <summary>A round begun: its game number (the one its end and reward name), the user's gold and gems.</summary>
    static void Round(object output, Account account)
    {
        account.last_game_no = NextNo(ref lastGameNo);
        Set(output, "o_game_no", account.last_game_no);
        Set(output, "o_game_start_time", DateTime.Now);
        Set(output, "o_cur_money", account.money);
        Set(output, "o_cur_gemstone", account.gem_stone);
    }

    /// <summary>The guild's giant boss; a cleared one, BossRegenSec after its clear, gives way to the next (no damage, tries or rewards).</summary>
    static GiantBoss Boss(Guild clan)
    {
        if (clan.boss != null && clan.boss.damage >= bossMaxHp && DateTime.Now >= clan.boss_clear.AddSeconds(BossRegenSec))
            clan.boss = new GiantBoss { no = clan.boss.no + 1 };
        return clan.boss ?? (clan.boss = new GiantBoss());
    }

    static List<FloorClear> Floors(Guild clan)
    {
        return clan.floors ?? (clan.floors = new List<FloorClear>());
    }
}
