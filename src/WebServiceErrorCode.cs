/// <summary>
/// Defines integer error codes for a web service, built from stacked numeric bands: an origin in
/// the hundred-millions, then a service block in the millions or a database block in the
/// ten-millions, then a per-call slot in steps of 10,000. Every member is a public const int or a
/// nested class of them, so callers read values through the class names, for example
/// WebServiceErrorCode.Procedure.P_USER_LOGIN, and there is no shared state or call order. The
/// named service and WebMethod call codes sit on the 100,000,000 WebService origin. The named
/// database and procedure codes sit on the 200,000,000 Mysql origin, and the session codes sit on
/// the 300,000,000 Redis origin. Many call names repeat across the nested classes with different
/// values, so the enclosing class alone decides which code a name gives.
/// </summary>
public class WebServiceErrorCode
{
    /// <summary>
    /// No other constant here equals zero, so a zero result cannot be mistaken for any defined
    /// error code.
    /// </summary>
    public const int Success = 0;

    /// <summary>
    /// Top-level bands, one per hundred million. The underscores in 1_000_000_00 are only digit
    /// separators, so WebService is 100,000,000, Mysql 200,000,000, and so on. The other classes
    /// add their block and slot offsets onto these bases.
    /// </summary>
    public class Origin
    {
        /// <summary>
        /// Base for Service and WebMethod codes: WebMethod.P_USER_LOGIN is 101,010,000 =
        /// 100,000,000 + 1,000,000 for Auth + 10,000 for the first call slot.
        /// </summary>
        public const int WebService = 1_000_000_00;
        /// <summary>
        /// Base for Database and the procedure classes: Procedure.P_USER_LOGIN is 210,010,000 =
        /// 200,000,000 + 10,000,000 for AdminDb + 10,000 for the first slot.
        /// </summary>
        public const int Mysql      = 2_000_000_00;
        /// <summary>
        /// Base for the nested Redis class, whose three codes add 1, 2 and 3 directly to
        /// 300,000,000 instead of stepping by 10,000.
        /// </summary>
        public const int Redis      = 3_000_000_00;
        public const int XignCode   = 4_000_000_00;
        public const int Calsaria     = 5_000_000_00;
        /// <summary>
        /// Max is 900,000,000, the ninth hundred-million band; the Origin values stay well below
        /// int's limit of 2,147,483,647.
        /// </summary>
        public const int Max        = 9_000_000_00;
    }

    /// <summary>
    /// Service blocks are one million wide and sit on the WebService origin: Auth adds 1,000,000 to
    /// 100,000,000, Game adds 2,000,000, and so on up to Clan at 9,000,000. WebMethod codes for a
    /// service start from that service's block.
    /// </summary>
    public class Service
    {
        /// <summary>
        /// The Auth WebMethod codes, 101,010,000 to 101,050,000, fall inside this block.
        /// </summary>
        public const int Auth      = 101_000_000;
        /// <summary>
        /// The Game block spans 102,000,000 to 102,999,999; its WebMethod slots run to 102,370,000
        /// in steps of 10,000, and the block has room for slots up to 102,990,000.
        /// </summary>
        public const int Game      = 102_000_000;
        /// <summary>
        /// The WebMethod calls under the Friend heading use this 103 block.
        /// </summary>
        public const int Community = 103_000_000;
        /// <summary>
        /// Besides mailbox rewards, WebMethod places P_MEMBER_VIP_GRADE_U in this block at
        /// 104,220,000.
        /// </summary>
        public const int Mailbox   = 104_000_000;
        /// <summary>
        /// Shop WebMethod codes span 105,010,000 to 105,070,000 and cover play-coin, gem-money,
        /// rune and buff calls.
        /// </summary>
        public const int Shop      = 105_000_000;
        /// <summary>
        /// Regular, minor and PvP arena WebMethod calls share this block, 106,010,000 to
        /// 106,130,000.
        /// </summary>
        public const int Arena     = 106_000_000;
        /// <summary>
        /// WebMethod holds a single Quest code, P_QUEST_PROGRESS_D at 107,010,000.
        /// </summary>
        public const int Quest     = 107_000_000;
        /// <summary>
        /// Cash WebMethod codes are the three billing purchase calls, 108,010,000 to 108,030,000.
        /// </summary>
        public const int Cash      = 108_000_000;
        /// <summary>
        /// Clan WebMethod codes run from 109,010,000 to 109,200,000.
        /// </summary>
        public const int Clan      = 109_000_000;
        public const int Max       = 999_000_000;
    }

    /// <summary>
    /// Database blocks are ten million wide and sit on the Mysql origin: AdminDb adds 10,000,000 to
    /// 200,000,000, GameDb adds 20,000,000, through CrmDb at 60,000,000. Procedure codes start from
    /// the AdminDb, GameDb, ClanDb and CrmDb blocks, while ProcedureFriends and ProcedureLog use
    /// FriendsDb and LogDb.
    /// </summary>
    public class Database
    {
        /// <summary>
        /// The auth and push-notification codes in Procedure, 210,010,000 to 210,140,000, fall
        /// inside this block.
        /// </summary>
        public const int AdminDb   = 210_000_000;
        /// <summary>
        /// GameDb spans 220,000,000 to 229,999,999. The Procedure game, arena, mailbox and cash
        /// codes use it, some reaching 221,900,000, which still lies below FriendsDb at
        /// 230,000,000.
        /// </summary>
        public const int GameDb    = 220_000_000;
        /// <summary>
        /// Used by ProcedureFriends, whose codes run from 230,010,000 to 230,250,000.
        /// </summary>
        public const int FriendsDb = 230_000_000;
        /// <summary>
        /// Used by ProcedureLog, whose codes run from 240,010,000 to 240,040,000.
        /// </summary>
        public const int LogDb     = 240_000_000;
        /// <summary>
        /// The clan codes in Procedure run from 250,010,000 to 250,570,000 inside this block.
        /// </summary>
        public const int ClanDb    = 250_000_000;
        /// <summary>
        /// Procedure.P_USER_GACHA_TAG_R, 260,010,000, is the one code in this block.
        /// </summary>
        public const int CrmDb     = 260_000_000;
        public const int Max       = 990_000_000;
    }

    /// <summary>
    /// Session codes built directly on the 300,000,000 Redis origin with offsets 1 to 3, not the
    /// 10,000 step used elsewhere. Inside WebServiceErrorCode the simple name Redis resolves to
    /// this nested class, so the origin base has to be written as Origin.Redis.
    /// </summary>
    public class Redis
    {
        /// <summary>
        /// 300,000,000 + 1; the token codes below take + 2 and + 3.
        /// </summary>
        public const int SessionNotExists       = 300_000_001;
        public const int SessionTokenNotExists  = 300_000_002;
        public const int SessionTokenNotMatched = 300_000_003;
    }

    /// <summary>
    /// Codes for web calls, laid out as Service block + n × 10,000, where n is the call's slot in
    /// that service. Each value ends in four zeros, so a number from 0 to 9,999 added to one code
    /// never reaches the next slot. Names often match Procedure names, but WebMethod values start
    /// with 10x millions and Procedure values with 2xx millions, so the two classes share no value.
    /// </summary>
    public class WebMethod
    {
        //Auth-----------------------------------------------------------------
        public const int P_USER_LOGIN                 = 101_010_000;
        /// <summary>
        /// Second Auth slot: 101,000,000 + 2 × 10,000 = 101,020,000.
        /// </summary>
        public const int P_MEMBER_LOGIN               = 101_020_000;
        public const int P_USER_UPDATE_NICKNAME       = 101_030_000;
        /// <summary>
        /// The overwrite pair takes Auth slots 4 and 5; Procedure defines same-named AdminDb codes
        /// at 210,130,000 and 210,140,000.
        /// </summary>
        public const int P_USER_OVERWRITE             = 101_040_000;
        public const int P_USER_OVERWRITE_VERIFY      = 101_050_000;

        //GAME----------------------------------------------------------------
        public const int P_CHARACTER_READ              = 102_010_000;
        /// <summary>
        /// Game calls continue from 102,010,000 in steps of 10,000 up to P_MEMBER_VIP_USE at
        /// 102,370,000, which is slot 37.
        /// </summary>
        public const int P_CHARACTER_DELETE            = 102_020_000;
        public const int P_GAME_ROUND_REWARD           = 102_030_000;
        /// <summary>
        /// The gem variant has its own slot, one step after P_GAME_ROUND_REWARD; Procedure's
        /// same-named code is 220,170,000.
        /// </summary>
        public const int P_GAME_ROUND_REWARD_BYGEM     = 102_040_000;
        public const int P_CHARACTER_CREATE_BUY        = 102_050_000;
        public const int P_CHARACTER_CREATE_BUY_10     = 102_060_000;
        public const int P_CHARACTER_LEVELEXP_U        = 102_070_000;
        public const int P_CHARACTER_ENCHANT_UD        = 102_080_000;
        public const int P_CHARACTER_EVOLUTION_CD      = 102_090_000;
        public const int P_CHARACTER_ILLUST_CHECK_U    = 102_100_000;
        /// <summary>
        /// Slot 11 of the Game block; the matching GameDb name in Procedure is
        /// P_GAME_RECORD_PLAYCOIN_U at 220,220,000.
        /// </summary>
        public const int P_GAME_RECORD_UPDATE_PLAYCOIN_U = 102_110_000;
        public const int P_GAME_ROUND_START            = 102_120_000;
        public const int P_GAME_ROUND_END              = 102_130_000;
        public const int P_CHARACTER_EVOLUTION_RETRY_U = 102_140_000;
        public const int P_MEMBER_USE_GEMSTONE_FOR_POTION = 102_150_000;
        public const int P_CHARACTER_RANDOM_LEVELEXP_U = 102_160_000;
        public const int P_CHARACTER_PARTY_U           = 102_170_000;
        public const int P_GAME_PIG_ROUND_START        = 102_180_000;
        public const int P_GAME_RECORD_RANKING_REWARD_C = 102_190_000;
        public const int P_GAME_ROUND_REVIVAL_GEM      = 102_200_000;
        public const int P_CHARACTER_PARTY_SWAP_U      = 102_210_000;
        public const int P_CHARACTER_PARTY_AUTODECK_U  = 102_220_000;
        public const int P_CHARACTER_TRANSCENDENCE_UD  = 102_230_000;
        /// <summary>
        /// The event-dungeon and attribute round pairs take Game slots 24 to 27, 102,240,000 to
        /// 102,270,000.
        /// </summary>
        public const int P_GAME_EVENT_DUNGEON_ROUND_START = 102_240_000;
        public const int P_GAME_EVENT_DUNGEON_ROUND_END   = 102_250_000;
        public const int P_GAME_ATTRIBUTE_ROUND_START  = 102_260_000;
        public const int P_GAME_ATTRIBUTE_ROUND_END    = 102_270_000;
        public const int P_USER_LEVEL_EXTENTION_USE    = 102_280_000;
        public const int P_CHARACTER_SOUL_STONE_E      = 102_290_000;
        public const int P_CHARACTER_SOUL_STONE_G      = 102_300_000;
        /// <summary>
        /// These two names begin with a lowercase p, but they keep the Game slot order at 31 and
        /// 32, 102,310,000 and 102,320,000.
        /// </summary>
        public const int p_CHARACTER_ULTIMATE_C        = 102_310_000;
        public const int p_CHARACTER_ULTIMATE_U        = 102_320_000;
        public const int P_USER_LEVEL_EXTENTION_RESET  = 102_330_000;
        public const int P_CHARACTER_SOUL_STONE_GACHA_RETRY_U = 102_340_000;
        public const int P_CHARACTER_SOUL_STONE_GACHA_CHOICE_U = 102_350_000;
        /// <summary>
        /// Game slot 36; Procedure's same-named GameDb code is 221,530,000.
        /// </summary>
        public const int P_NICK_NAME_CHECK             = 102_360_000;
        public const int P_MEMBER_VIP_USE              = 102_370_000;

        //Mailbox-----------------------------------------------------------------
        public const int P_MAILBOX_PUSH_REWARD_C      = 104_010_000;
        /// <summary>
        /// Mailbox calls step by 10,000 from 104,010,000 to 104,230,000, slots 1 to 23.
        /// </summary>
        public const int P_MAILBOX_EVENT_ATTEND_REWARD_C = 104_020_000;
        public const int P_MAILBOX_FRIENDS_GIFT_C     = 104_030_000;
        public const int P_MAILBOX_POINT_REWARD_D     = 104_040_000;
        public const int P_MAILBOX_CHAR_REWARD_D      = 104_050_000;
        public const int P_MAILBOX_RUNE_REWARD_D      = 104_060_000;
        public const int P_MAILBOX_PLAYCOIN_REWARD_D  = 104_070_000;
        public const int P_MAILBOX_NOTICE_REWARD_C    = 104_080_000;
        public const int P_MAILBOX_BUFF_REWARD_D      = 104_090_000;
        public const int P_MAILBOX_REVIEW_REWARD_C    = 104_100_000;
        public const int P_MAILBOX_FRIEND_INVITE_REWARD_C = 104_110_000;
        public const int P_MAILBOX_DAILYGEM_BUFF_REWARD_D = 104_120_000;
        public const int P_MAILBOX_DAILYGEM_REWARD_C  = 104_130_000;
        /// <summary>
        /// Despite its different prefix, this constant holds Mailbox slot 14, 104,140,000;
        /// Procedure has a same-named code at 220,990,000.
        /// </summary>
        public const int FTT_MAILBOX_COUPON_REWARD    = 104_140_000;
        public const int P_MAILBOX_ADVANCE_RESERVATION_REWARD_C = 104_150_000;
        public const int P_MAILBOX_ATTEND_EVENT_REWARD_C  = 104_160_000;
        public const int P_MAILBOX_EVENT_COIN_SHOP_C  = 104_170_000;
        public const int P_MAILBOX_CLAN_POINT_REWARD_D = 104_180_000;
        public const int P_MAILBOX_USER_LEVEL_POINT_RESET_D = 104_190_000;
        public const int P_MAILBOX_UPDATE_NICKNAME_D  = 104_200_000;
        public const int P_MAILBOX_VIP_DAILY_REWARD_C = 104_210_000;
        /// <summary>
        /// This member code sits in the Mailbox block at slot 22, so it begins with 104 rather than
        /// 102 like P_MEMBER_VIP_USE.
        /// </summary>
        public const int P_MEMBER_VIP_GRADE_U         = 104_220_000;
        public const int P_MAILBOX_INVITE_CODE_U      = 104_230_000;


        //Friend -----------------------------------------------------------------
        public const int P_FRIEND_READ_PLATFORM       = 103_010_000;
        /// <summary>
        /// The Friends-database procedures with the same names are
        /// ProcedureFriends.P_FRIEND_READ_PLATFORM at 230,160,000 and P_FRIEND_SENDED_REQUEST_D at
        /// 230,240,000.
        /// </summary>
        public const int P_FRIEND_SENDED_REQUEST_D    = 103_020_000;


        //ARENA-------------------------------------------------------------------
        public const int P_ARENA_ROUND_C                     = 106_010_000;
        /// <summary>
        /// Arena slots 1 to 13 run from 106,010,000 to 106,130,000, with minor arena at slots 5 and
        /// 6 and PvP from slot 7.
        /// </summary>
        public const int P_ARENA_ROUND_START_U               = 106_020_000;
        public const int P_ARENA_VICTORY_MESSAGE_U           = 106_030_000;
        public const int P_ARENA_ROUND_KEEPWIN_U             = 106_040_000;
        public const int P_MINOR_ARENA_ROUND_C               = 106_050_000;
        public const int P_MINOT_ARENA_ROUND_START_U         = 106_060_000;
        public const int P_ARENA_PVP_RECORD_RESET_U          = 106_070_000;
        /// <summary>
        /// Arena slot 8; no constant of this name appears under Procedure.
        /// </summary>
        public const int P_GET_PVP_IP                        = 106_080_000;
        /// <summary>
        /// The PvP round and league codes pair with Procedure codes 221,610,000 to 221,650,000.
        /// </summary>
        public const int P_ARENA_PVP_ROUND_START             = 106_090_000;
        public const int P_ARENA_PVP_ROUND_END               = 106_100_000;
        public const int P_ARENA_PVP_REWARD_U                = 106_110_000;
        public const int P_ARENA_PVP_LEAGUE_ROUND_START      = 106_120_000;
        public const int P_ARENA_PVP_LEAGUE_ROUND_END        = 106_130_000;

        //Shop------------------------------------------------------------------
        public const int P_GAME_RECORD_PLAYCOIN_MAX_U        = 105_010_000;
        /// <summary>
        /// Gem-to-money is Shop slot 2; the same name in Procedure gives 220,420,000.
        /// </summary>
        public const int P_GAME_RECORD_ADD_MONEY_USE_GEMSTONE = 105_020_000;
        public const int P_MEMBER_RUNE_GACHA_CU              = 105_030_000;
        public const int P_MEMBER_RUNE_COMPOSE               = 105_040_000;
        public const int P_MEMBER_RUNE_EVOLUTION             = 105_050_000;
        public const int P_MEMBER_RUNE_CONVERT               = 105_060_000;
        public const int P_MEMBER_BUFF_C                     = 105_070_000;

        //Quest-------------------------------------------------------------------
        public const int P_QUEST_PROGRESS_D                  = 107_010_000;

        //Cash--------------------------------------------------------------------
        public const int P_ITEM_BILLING_PURCHASE_INSERT       = 108_010_000;
        /// <summary>
        /// The billing delete code is Cash slot 2; the same name in Procedure gives 221,020,000.
        /// </summary>
        public const int P_ITEM_BILLING_PURCHASE_DELETE       = 108_020_000;
        public const int P_ITEM_BILLING_PURCHASE_BY_GEM       = 108_030_000;

        //Clan-------------------------------------------------------------------
        public const int P_CLANNER_LOGIN                           = 109_010_000;
        /// <summary>
        /// Clan slot 2; the same name in Procedure gives 250,070,000.
        /// </summary>
        public const int P_CLAN_BUFF_C                             = 109_020_000;
        public const int P_CLAN_GRADE_UP                           = 109_030_000;
        public const int P_CLAN_NAME_CHECK                         = 109_040_000;
        public const int P_CLANNER_KICK                            = 109_050_000;
        /// <summary>
        /// No Clan WebMethod constant uses 109,060,000; tower start takes slot 7.
        /// </summary>
        public const int P_CLAN_TOWER_START                        = 109_070_000;
        public const int P_CLAN_TOWER_END                          = 109_080_000;
        public const int P_CLANNER_TOWER_REWARD_INFO_U             = 109_090_000;
        public const int P_CLAN_BOSS_START                         = 109_100_000;
        public const int P_CLAN_BOSS_END                           = 109_110_000;
        public const int P_CLANNER_BOSS_REWARD_INFO_U              = 109_120_000;
        public const int P_CLANNER_BOSS_INFO_R                     = 109_130_000;
        public const int P_CLANNER_SUBMASTER_U                     = 109_140_000;
        /// <summary>
        /// The clan shop calls take slots 15 to 19, 109,150,000 to 109,190,000.
        /// </summary>
        public const int P_CLAN_SHOP_ARRANGE_C                     = 109_150_000;
        public const int P_CLAN_SHOP_BUY_DETAIL_U                  = 109_160_000;
        public const int P_CLAN_SHOP_BUY_COUNT_U                   = 109_170_000;
        public const int P_CLAN_SHOP_BUY_PLAYCOIN_U                = 109_180_000;
        public const int P_CLAN_SHOP_BUY_BUFF_C                    = 109_190_000;
        /// <summary>
        /// 109_200000 equals 109,200,000, slot 20, one step after P_CLAN_SHOP_BUY_BUFF_C; C#
        /// ignores where the underscores fall in a numeric literal.
        /// </summary>
        public const int P_CLAN_NAME_CHANGE                        = 109_200000;

        /// <summary>
        /// 999,990,000 is the last 10,000-step slot below 1,000,000,000 and is above every named
        /// WebMethod code.
        /// </summary>
        public const int Max                                       = 999_990_000;
    }

    /// <summary>
    /// Stored-procedure codes laid out as Database block + n × 10,000: AdminDb entries begin at 210
    /// million, GameDb at 220 and 221 million, ClanDb at 250 million and CrmDb at 260 million. The
    /// section headings do not track the database; the Arena, Mailbox and Cash headings all hold
    /// GameDb codes.
    /// </summary>
    public class Procedure
    {
        //AUTH-----------------------------------------------------------------
        public const int P_USER_LOGIN                         = 210_010_000;
        /// <summary>
        /// AdminDb slot 2; ProcedureFriends defines its own P_USER_CREATE at 230,020,000.
        /// </summary>
        public const int P_USER_CREATE                        = 210_020_000;
        public const int P_USER_UPDATE_NICKNAME               = 210_040_000;

        // Push Notification
        public const int P_GCM_DEVICE_C                       = 210_050_000;
        /// <summary>
        /// The device and push codes take AdminDb slots 5 to 10, 210,050,000 to 210,100,000.
        /// </summary>
        public const int P_GCM_DEVICE_U                       = 210_060_000;
        public const int P_USER_DEVICE_R                      = 210_070_000;
        public const int P_TPUSH_INSERT                       = 210_080_000;
        public const int P_TPUSH_READ                         = 210_090_000;
        public const int P_TPUSH_USER_U                       = 210_100_000;
        /// <summary>
        /// ProcedureFriends has a separate same-named code at 230,200,000.
        /// </summary>
        public const int P_USER_UNREGISTER                    = 210_110_000;/* 구버전에서도 사용해서 WebMethod와는 따로 관리한다. */

        /// <summary>
        /// AdminDb slots 12 to 14 finish this database's codes at 210,140,000.
        /// </summary>
        public const int P_DB_NO_READ                         = 210_120_000;
        public const int P_USER_OVERWRITE                     = 210_130_000;
        public const int P_USER_OVERWRITE_VERIFY              = 210_140_000;

        //GAME------------------------------------------------------------------
        public const int P_MEMBER_LOGIN                       = 220_010_000;
        /// <summary>
        /// GameDb slots step by 10,000 from 220,010,000. No constant uses 220,370,000 to
        /// 220,390,000, so the codes resume at P_GAME_RECORD_MAXCHAR_SLOT_U, 220,400,000.
        /// </summary>
        public const int P_MEMBER_CREATE                      = 220_020_000;
        public const int P_CHARACTER_READ                     = 220_030_000;
        public const int P_CHARACTER_DELETE                   = 220_040_000;
        public const int P_CHARACTER_PARTY_R                  = 220_050_000;
        public const int P_CHARACTER_PARTY_U                  = 220_060_000;
        public const int P_CHARACTER_PARTY_GROUP_U            = 220_070_000;
        public const int P_CHARACTER_PARTY_D                  = 220_080_000;
        public const int P_CHARACTER_CREATE_BUY               = 220_090_000;
        public const int P_CHARACTER_CREATE_BUY_10            = 220_100_000;

        /// <summary>
        /// Round start, revival and end are slots 11 to 13, and the reward variants continue at
        /// 220,140,000 to 220,170,000.
        /// </summary>
        public const int P_GAME_ROUND_START                   = 220_110_000;
        public const int P_GAME_ROUND_REVIVAL_BYGEM           = 220_120_000;
        public const int P_GAME_ROUND_END                     = 220_130_000;
        public const int P_GAME_ROUND_REWARD_MONEY            = 220_140_000;
        public const int P_GAME_ROUND_REWARD_CHARACTER        = 220_150_000;
        public const int P_GAME_ROUND_REWARD_RUNE             = 220_160_000;
        public const int P_GAME_ROUND_REWARD_BYGEM            = 220_170_000;

        public const int P_CHARACTER_LEVELEXP_U               = 220_180_000;
        public const int P_CHARACTER_ENCHANT_UD               = 220_190_000;
        public const int P_CHARACTER_EVOLUTION_CD             = 220_200_000;
        public const int P_GAME_MISSION_CLEAR_INFO_READ       = 220_210_000;
        public const int P_GAME_RECORD_PLAYCOIN_U             = 220_220_000;
        public const int P_CHARACTER_ILLUST_CHECK_U           = 220_230_000;
        public const int P_GAME_WAVE_ROUND_START              = 220_240_000;
        public const int P_GAME_WAVE_ROUND_END                = 220_250_000;
        public const int P_GAME_PLAY_BOARD_R                  = 220_260_000;
        public const int P_GAME_TOWER_ROUND_START             = 220_270_000;
        public const int P_GAME_TOWER_ROUND_END               = 220_280_000;
        public const int P_GAME_RECORD_HISTORYFLAGS_U         = 220_290_000;
        public const int P_GAME_RECORD_FRIENDSHIP_POINT_U     = 220_300_000;
        public const int P_CHARACTER_EVOLUTION_RETRY_U        = 220_310_000;
        public const int P_GAME_PIG_ROUND_START               = 220_320_000;
        public const int P_GAME_PIG_ROUND_END                 = 220_330_000;
        public const int P_GAME_RECORD_RANK_RESET_U           = 220_340_000;
        public const int P_GAME_RECORD_RANKING_REWARD_C       = 220_350_000;
        public const int P_MEMBER_INCREASE_GEM                = 220_360_000;
        /// <summary>
        /// First code after the jump from 220,360,000, slot 40.
        /// </summary>
        public const int P_GAME_RECORD_MAXCHAR_SLOT_U         = 220_400_000;
        public const int P_GAME_RECORD_PLAYCOIN_MAX_U         = 220_410_000;
        public const int P_GAME_RECORD_ADD_MONEY_USE_GEMSTONE = 220_420_000;
        public const int P_MEMBER_RUNE_R                      = 220_430_000;
        public const int P_MEMBER_RUNE_CU                     = 220_440_000;
        public const int P_CHARACTER_RUNE_R                   = 220_450_000;
        public const int P_CHARACTER_RUNE_C                   = 220_460_000;
        public const int P_CHARACTER_RUNE_U                   = 220_470_000;
        public const int P_CHARACTER_RUNE_D                   = 220_480_000;
        public const int P_CHARACTER_RANDOM_LEVELEXP_U        = 220_490_000;
        /// <summary>
        /// The gem and honor-point reward codes take slots 50 and 51, apart from the earlier reward
        /// slots 14 to 17.
        /// </summary>
        public const int P_GAME_ROUND_REWARD_GEM              = 220_500_000;
        public const int P_GAME_ROUND_REWARD_HONORPOINT       = 220_510_000;
        public const int P_MEMBER_RUNE_COMPOSE                = 220_520_000;
        public const int P_MEMBER_RUNE_EVOLUTION              = 220_530_000;
        public const int P_MEMBER_RUNE_CONVERT                = 220_540_000;
        public const int P_MEMBER_RUNE_D                      = 220_550_000;
        public const int P_MEMBER_BUFF_C                      = 220_560_000;
        public const int P_MEMBER_BUFF_R                      = 220_570_000;
        public const int P_MEMBER_BUFF_EXPIRE_D               = 220_580_000;
        public const int P_MEMBER_INCREASE_POINT_U            = 220_590_000;
        public const int P_MEMBER_DECREASE_GEM                = 220_600_000;
        /// <summary>
        /// The quest progress codes take slots 61 to 67, 220,610,000 to 220,670,000.
        /// </summary>
        public const int P_QUEST_PROGRESS_CHECK_LIMIT_CU      = 220_610_000;
        public const int P_QUEST_PROGRESS_R                   = 220_620_000;
        public const int P_QUEST_PROGRESS_D                   = 220_630_000;
        public const int P_QUEST_CHAR_ILLUST_PROGRESS_D       = 220_640_000;
        public const int P_QUEST_COMPLETE_R                   = 220_650_000;
        public const int P_QUEST_PROGRESS_C_5                 = 220_660_000;
        public const int P_QUEST_PROGRESS_U_10                = 220_670_000;
        public const int P_NOTICE_READER_AND_MAILBOX_C        = 220_680_000;
        public const int P_MEMBER_DECREASE_MONEY              = 220_690_000;

        //Arena-----------------------------------------------------------------
        public const int P_ARENA_ROUND_C                      = 220_700_000;
        /// <summary>
        /// Arena codes continue in GameDb slots 70 to 79, 220,700,000 to 220,790,000.
        /// </summary>
        public const int P_ARENA_BATTLE_USER_R                = 220_710_000;
        public const int P_ARENA_ROUND_START_U                = 220_720_000;
        public const int P_ARENA_ROUND_END_U                  = 220_730_000;
        public const int P_ARENA_ROUND_KEEPWIN_U              = 220_740_000;
        public const int P_ARENA_ROUND_D                      = 220_750_000;
        public const int P_ARENA_VICTORY_MESSAGE_U            = 220_760_000;
        public const int P_ARENA_BATTLE_RECORD_R              = 220_770_000;
        public const int P_ARENA_REVENGE_START_U              = 220_780_000;
        public const int P_ARENA_REVENGE_END_U                = 220_790_000;
        /// <summary>
        /// The next two codes jump to 221,800,000 and 221,900,000, so their position in the list
        /// does not follow numeric order; range checks or sorting must use the values, not where a
        /// constant is declared.
        /// </summary>
        public const int P_ARENA_BATTLE_RECORD_REWARD_U       = 221_800_000;
        public const int P_GAME_ROUND_REWARD_MAILBOX          = 221_900_000;

        //Mailbox--------------------------------------------------------------
        public const int P_MAILBOX_PUSH_REWARD_C              = 220_800_000;
        /// <summary>
        /// Mailbox codes resume GameDb slots at 220,810,000, following P_MAILBOX_PUSH_REWARD_C at
        /// slot 80.
        /// </summary>
        public const int P_MAILBOX_EVENT_ATTEND_REWARD_C      = 220_810_000;
        public const int P_MAILBOX_FRIEND_GIFT_C              = 220_820_000;
        public const int P_MAILBOX_ITEMINFO_R                 = 220_830_000;
        public const int P_MAILBOX_POINT_REWARD_D             = 220_840_000;
        public const int P_MAILBOX_CHAR_REWARD_D              = 220_850_000;
        public const int P_MAILBOX_RUNE_REWARD_D              = 220_860_000;
        public const int P_MAILBOX_CHAR_MAXLEVEL_REWARD_C     = 220_870_000;
        public const int P_MAILBOX_R                          = 220_880_000;
        public const int P_MAILBOX_HISTORY_REWARD_C           = 220_890_000;
        public const int P_MAILBOX_PLAYCOIN_REWARD_D          = 220_900_000;
        /// <summary>
        /// The party and friend round codes below sit under the Mailbox heading but are plain
        /// GameDb slots 91 to 93.
        /// </summary>
        public const int P_CURRENT_PARTY_CHAR_INFOS_R         = 220_910_000;
        public const int P_FRIEND_ROUND_START_U               = 220_920_000;
        public const int P_FRIEND_ROUND_END_U                 = 220_930_000;
        public const int P_MAILBOX_FRIEND_INVITE_REWARD_C     = 220_940_000;
        public const int P_MAILBOX_BUFF_REWARD_D              = 220_950_000;
        public const int P_MAILBOX_REVIEW_REWARD_C            = 220_960_000;
        public const int P_MAILBOX_DAILYGEM_BUFF_REWARD_D     = 220_970_000;
        public const int P_MAILBOX_DAILYGEM_REWARD_C          = 220_980_000;
        public const int FTT_MAILBOX_COUPON_REWARD            = 220_990_000;
        /// <summary>
        /// Slot 100 rolls the millions digit: 220,000,000 + 100 × 10,000 = 221,000,000, and later
        /// GameDb codes continue in the 221 million range.
        /// </summary>
        public const int P_MAILBOX_ADVANCE_RESERVATION_REWARD_C = 221_000_000;
        public const int P_MAILBOX_D                          = 221_100_000;

        //Cash-----------------------------------------------------------------
        public const int P_ITEM_BILLING_PURCHASE_INSERT       = 221_010_000;
        public const int P_ITEM_BILLING_PURCHASE_DELETE       = 221_020_000;
        public const int P_ITEM_BILLING_PURCHASE_PACKAGE_D    = 221_030_000;
        public const int P_ITEM_BILLING_PURCHASE_SUMMARY_R    = 221_040_000;
        /// <summary>
        /// A clan attendance reward placed under the Cash heading still uses the GameDb block,
        /// 221,050,000.
        /// </summary>
        public const int P_MAILBOX_CLAN_ATTEND_REWARD_C       = 221_050_000;
        public const int P_ITEM_BILLING_PURCHASE_BY_GEM       = 221_060_000;
        public const int P_MAILBOX_USER_LEVEL_POINT_RESET_D   = 221_070_000;
        public const int P_CHARACTER_PARTY_SWAP_U             = 221_100_000;
        public const int P_CHARACTER_PARTY_AUTODECK_U         = 221_200_000;
        public const int P_CHARACTER_TRANSCENDENCE_UD         = 221_300_000;
        /// <summary>
        /// Codes return to the 10,000 step here, 221,310,000, 221,320,000 and onward.
        /// </summary>
        public const int P_GAME_EVENT_DUNGEON_ROUND_START     = 221_310_000;
        public const int P_GAME_EVENT_DUNGEON_ROUND_END       = 221_320_000;
        public const int P_GAME_ATTRIBUTE_ROUND_START         = 221_330_000;
        public const int P_GAME_ATTRIBUTE_ROUND_END           = 221_340_000;
        public const int P_MAILBOX_ATTEND_EVENT_REWARD_C      = 221_350_000;

        /// <summary>
        /// The minor arena round, battle-user, keep-win and revenge codes take 221,360,000 to
        /// 221,420,000.
        /// </summary>
        public const int P_MINOR_ARENA_ROUND_C                = 221_360_000;
        public const int P_MIROR_ARENA_BATTLE_USER_R          = 221_370_000;
        public const int P_MINOR_ARENA_ROUND_START_U          = 221_380_000;
        public const int P_MINOR_ARENA_ROUND_END_U            = 221_390_000;
        public const int P_MINOR_ARENA_ROUND_KEEPWIN_U        = 221_400_000;
        public const int P_MINOR_ARENA_REVENGE_START_U        = 221_410_000;
        public const int P_MINOR_ARENA_REVENGE_END_U          = 221_420_000;
        public const int P_MAILBOX_EVENT_COIN_SHOP_C          = 221_430_000;
        /// <summary>
        /// Level-extension use and reset are 221,440,000 and 221,500,000, matching WebMethod
        /// 102,280,000 and 102,330,000.
        /// </summary>
        public const int P_USER_LEVEL_EXTENTION_USE           = 221_440_000;
        public const int P_CHARACTER_SOUL_STONE_E             = 221_450_000;
        public const int P_CHARACTER_SOUL_STONE_G             = 221_460_000;
        /// <summary>
        /// These two share their names with the lowercase-p WebMethod pair at 102,310,000 and
        /// 102,320,000.
        /// </summary>
        public const int P_CHARACTER_ULTIMATE_C               = 221_470_000;
        public const int P_CHARACTER_ULTIMATE_U               = 221_480_000;
        public const int P_GAME_ROUND_REWARD_ELEM_POINT       = 221_490_000;
        public const int P_USER_LEVEL_EXTENTION_RESET         = 221_500_000;
        public const int P_CHARACTER_SOUL_STONE_GACHA_RETRY_U = 221_510_000;
        public const int P_CHARACTER_SOUL_STONE_GACHA_CHOICE_U= 221_520_000;
        public const int P_NICK_NAME_CHECK                    = 221_530_000;
        public const int P_MAILBOX_UPDATE_NICKNAME_D          = 221_540_000;
        public const int P_MAILBOX_USE_CHECK                  = 221_550_000;
        public const int P_MAILBOX_VIP_DAILY_REWARD_C         = 221_560_000;
        /// <summary>
        /// This code and the two invite-code entries below pair with Mailbox WebMethod slots 22 and
        /// 23 only by name; the values are GameDb 221,570,000 to 221,590,000.
        /// </summary>
        public const int P_MEMBER_VIP_GRADE_U                 = 221_570_000;
        public const int P_MAILBOX_INVITE_CODE_U              = 221_580_000;
        public const int P_MAILBOX_INVITE_CODE_SKIP           = 221_590_000;
        /// <summary>
        /// The PvP record, round, reward and league codes fill 221,600,000 to 221,650,000, pairing
        /// by name with WebMethod Arena codes 106,070,000 to 106,130,000.
        /// </summary>
        public const int P_ARENA_PVP_RECORD_RESET_U           = 221_600_000;
        public const int P_ARENA_PVP_ROUND_START              = 221_610_000;
        public const int P_ARENA_PVP_ROUND_END                = 221_620_000;
        public const int P_ARENA_PVP_REWARD_U                 = 221_630_000;
        public const int P_ARENA_PVP_LEAGUE_ROUND_START       = 221_640_000;
        public const int P_ARENA_PVP_LEAGUE_ROUND_END         = 221_650_000;


        //Clan-----------------------------------------------------------------
        public const int P_CLANNER_LOGIN                           = 250_010_000;
        /// <summary>
        /// ClanDb slots step by 10,000 from 250,010,000.
        /// </summary>
        public const int P_CLAN_APPLICATION_ACCEPT                 = 250_020_000;
        public const int P_CLAN_APPLICATION_READ                   = 250_030_000;
        public const int P_CLAN_APPLICATION_REJECT                 = 250_040_000;
        public const int P_CLAN_APPLICATION_SUBMIT_CANCEL          = 250_050_000;
        public const int P_CLAN_APPLICATION_SUBMIT_OR_JOIN         = 250_060_000;
        public const int P_CLAN_BUFF_C                             = 250_070_000;
        public const int P_CLAN_BUFF_R                             = 250_080_000;
        public const int P_CLAN_CREATE                             = 250_090_000;
        public const int P_CLAN_DESTROY                            = 250_100_000;
        public const int P_CLAN_GRADE_UP                           = 250_110_000;
        public const int P_CLAN_LEAVE                              = 250_120_000;
        public const int P_CLAN_READ                               = 250_130_000;
        /// <summary>
        /// No constant uses 250,140,000, so this code follows P_CLAN_READ at slot 15.
        /// </summary>
        public const int P_CLANNER_ATTEND_AND_REWARD_CU            = 250_150_000;
        public const int P_CLANNER_KICK                            = 250_160_000;
        public const int P_CLANNER_READ_ALL                        = 250_170_000;
        public const int P_CLANNER_SCORE_U                         = 250_180_000;
        public const int P_CLAN_SEARCH                             = 250_190_000;
        public const int P_CLANNER_INFO_U                          = 250_200_000;
        public const int P_CLANNER_CHANGE_MASTER                   = 250_210_000;
        public const int P_CLAN_NAME_CHECK                         = 250_220_000;
        public const int P_CLAN_RECOMMEND_SEARCH                   = 250_230_000;
        public const int P_CLAN_INFO_U                             = 250_240_000;
        public const int P_CLAN_NAME_CHANGE                        = 250_250_000;
        public const int P_CLANNER_CHECK_JOINED_OR_SUBMITTED       = 250_260_000;
        public const int P_CLANNER_MESSAGE_UPDATE                  = 250_270_000;
        public const int P_CLANNER_GAME_PLAY_BOARD_R               = 250_280_000;
        /// <summary>
        /// Tower start and end are 250,290,000 and 250,300,000; WebMethod gives the same names
        /// 109,070,000 and 109,080,000.
        /// </summary>
        public const int P_CLAN_TOWER_START                        = 250_290_000;
        public const int P_CLAN_TOWER_END                          = 250_300_000;
        public const int P_CLANNER_TOWER_REWARD_INFO_U             = 250_310_000;
        public const int P_CLAN_MISSION_CLEAR_INFO_R               = 250_320_000;
        /// <summary>
        /// The boss and boss-helper codes take ClanDb slots 33 to 41.
        /// </summary>
        public const int P_CLAN_BOSS_START                         = 250_330_000;
        public const int P_CLAN_BOSS_END                           = 250_340_000;
        public const int P_CLANNER_BOSS_PLAYER_REWARD_R            = 250_350_000;
        public const int P_CLANNER_BOSS_REWARD_INFO_U              = 250_360_000;
        public const int P_CLANNER_BOSS_INFO_R                     = 250_370_000;
        public const int P_CLANNER_BOSS_PLAYERS_R                  = 250_380_000;
        public const int P_BOSS_HELPER_RECORD_R                    = 250_390_000;
        public const int P_BOSS_HELPER_RECORD_D                    = 250_400_000;
        public const int P_CLAN_BOSS_RESET                         = 250_410_000;
        public const int P_CLANNER_SUBMASTER_U                     = 250_420_000;
        public const int P_CLANNER_CHANGE_MASTER_DIVE              = 250_430_000;
        /// <summary>
        /// Clan shop codes jump from 250,430,000 to 250,500,000, slot 50, and continue to
        /// 250,570,000.
        /// </summary>
        public const int P_CLAN_SHOP_ARRANGE_C                     = 250_500_000;
        public const int P_CLAN_SHOP_ARRANGE_R                     = 250_510_000;
        public const int P_CLAN_SHOP_BUY_DETAIL_U                  = 250_520_000;
        public const int P_CLANNER_LOYALTY_SHOP_REMAINSEC_U        = 250_530_000;
        public const int P_CLANNER_LOYALTY_SHOP_COUNT_U            = 250_540_000;
        public const int P_CLAN_CHECK_SCORE                        = 250_550_000;
        public const int P_CLAN_SHOP_PESTER_U                      = 250_560_000;
        public const int P_CLANNER_NICKNAME_U                      = 250_570_000;

        //Crm-----------------------------------------------------------------
        public const int P_USER_GACHA_TAG_R                             = 260_010_000;

        public const int Max                                            = 9_990_000;
    }

    /// <summary>
    /// Friends-database procedures, 230,000,000 + n × 10,000 for n from 1 to 25 with no gaps. Names
    /// such as P_USER_LOGIN and P_USER_CREATE also exist in Procedure under AdminDb, so the class
    /// name decides between 230,010,000 and 210,010,000.
    /// </summary>
    public class ProcedureFriends
    {
        //AUTH-----------------------------------------------------------------
        public const int P_USER_LOGIN                         = 230_010_000;
        /// <summary>
        /// FriendsDb slot 2, 230,020,000, against Procedure's 210,020,000.
        /// </summary>
        public const int P_USER_CREATE                        = 230_020_000;
        public const int P_USER_METADATA_U                    = 230_030_000;
        //FRIENDS--------------------------------------------------------------
        public const int P_FRIEND_SEARCH_NICKNAME             = 230_040_000;
        /// <summary>
        /// The friend request add, read and delete codes take slots 5 to 7.
        /// </summary>
        public const int P_FRIEND_REQUEST_ADD                 = 230_050_000;
        public const int P_FRIEND_REQUEST_READ                = 230_060_000;
        public const int P_FRIEND_REQUEST_DELETE              = 230_070_000;
        public const int P_FRIEND_READ                        = 230_080_000;
        public const int P_FRIEND_DELETE                      = 230_090_000;
        public const int P_READ_RECOMMEND_USER                = 230_100_000;
        /// <summary>
        /// The gift create, read and update codes take slots 11 to 13, 230,110,000 to 230,130,000.
        /// </summary>
        public const int P_FRIEND_GIFT_C                      = 230_110_000;
        public const int P_FRIEND_GIFT_R                      = 230_120_000;
        public const int P_FRIEND_GIFT_U                      = 230_130_000;
        public const int P_FRIEND_TAG_CU                      = 230_140_000;
        public const int P_FRIEND_TAG_R                       = 230_150_000;
        public const int P_FRIEND_READ_PLATFORM               = 230_160_000;
        public const int P_FRIEND_SENDED_REQUEST_READ         = 230_170_000;
        public const int P_FRIEND_INVITE_GAME_CU              = 230_180_000;
        public const int P_FRIEND_INVITE_GAME_R               = 230_190_000;
        /// <summary>
        /// FriendsDb slot 20; Procedure has a separate AdminDb code with this name at 210,110,000.
        /// </summary>
        public const int P_USER_UNREGISTER                    = 230_200_000;
        public const int P_FRIEND_BATTLE_R                    = 230_210_000;
        public const int P_FRIEND_BATTLE_CU                   = 230_220_000;
        public const int P_FRIEND_HELP_REWARD_U               = 230_230_000;
        /// <summary>
        /// Slot 24 pairs by name with WebMethod.P_FRIEND_SENDED_REQUEST_D at 103,020,000.
        /// </summary>
        public const int P_FRIEND_SENDED_REQUEST_D            = 230_240_000;
        public const int P_FRIEND_TAG_ME_R                    = 230_250_000;
    }

    //Log-----------------------------------------------------------
    public class ProcedureLog
    {
        /// <summary>
        /// LogDb procedures, 240,000,000 + n × 10,000 for n = 1 to 4; the tutorial start and end
        /// logs take slots 3 and 4.
        /// </summary>
        public const int P_FRIEND_INVITE_LOG_C                = 240_010_000;
        public const int P_MAILBOX_LOC_C                      = 240_020_000;
        public const int P_TUTORIAL_ROUND_START_LOG           = 240_030_000;
        public const int P_TUTORIAL_ROUND_END_LOG             = 240_040_000;
    }
}
