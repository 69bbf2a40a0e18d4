// The web-service proxies' *CompletedEventHandler delegates and *CompletedEventArgs (wsdl pattern).
using System;
using System.ComponentModel;

public delegate void FTT_MAILBOX_COUPON_REWARDCompletedEventHandler(object sender, FTT_MAILBOX_COUPON_REWARDCompletedEventArgs e);
/// <summary>
/// Handlers read o_game_event_r from e.Result, but only after e.Error is null and e.Cancelled is
/// false.
/// </summary>
public delegate void GAME_EVENT_RCompletedEventHandler(object sender, GAME_EVENT_RCompletedEventArgs e);
/// <summary>
/// e.Result yields o_pushserver_info; reading it after a failed call rethrows the failure wrapped.
/// </summary>
public delegate void GetPushServerCompletedEventHandler(object sender, GetPushServerCompletedEventArgs e);
/// <summary>
/// Delivers o_h_detect_log_c through e.Result; test e.Error before reading it.
/// </summary>
public delegate void HDetectCompletedEventHandler(object sender, HDetectCompletedEventArgs e);
/// <summary>
/// The reply is a plain string in e.Result rather than a reply object.
/// </summary>
public delegate void PUB_KEYCompletedEventHandler(object sender, PUB_KEYCompletedEventArgs e);
/// <summary>
/// Result type is o_arena_battle_record_r; a cancelled call makes e.Result throw.
/// </summary>
public delegate void P_ARENA_BATTLE_RECORD_RCompletedEventHandler(object sender, P_ARENA_BATTLE_RECORD_RCompletedEventArgs e);
/// <summary>
/// Handlers read o_arena_battle_record_reward_u from e.Result once e.Error is null.
/// </summary>
public delegate void P_ARENA_BATTLE_RECORD_REWARD_UCompletedEventHandler(object sender, P_ARENA_BATTLE_RECORD_REWARD_UCompletedEventArgs e);
/// <summary>
/// e.Result yields o_arena_battle_user_r; check e.Cancelled first, since a cancelled call throws
/// there.
/// </summary>
public delegate void P_ARENA_BATTLE_USER_RCompletedEventHandler(object sender, P_ARENA_BATTLE_USER_RCompletedEventArgs e);
/// <summary>
/// Delivers o_arena_pvp_league_round_end through e.Result after a successful call.
/// </summary>
public delegate void P_ARENA_PVP_LEAGUE_ROUND_ENDCompletedEventHandler(object sender, P_ARENA_PVP_LEAGUE_ROUND_ENDCompletedEventArgs e);
/// <summary>
/// Result type is o_arena_pvp_league_round_start, a different type from the _U variant below.
/// </summary>
public delegate void P_ARENA_PVP_LEAGUE_ROUND_STARTCompletedEventHandler(object sender, P_ARENA_PVP_LEAGUE_ROUND_STARTCompletedEventArgs e);
/// <summary>
/// e.Result yields o_arena_pvp_league_round_start_u, not the start type of the handler above.
/// </summary>
public delegate void P_ARENA_PVP_LEAGUE_ROUND_START_UCompletedEventHandler(object sender, P_ARENA_PVP_LEAGUE_ROUND_START_UCompletedEventArgs e);
/// <summary>
/// Handlers read o_arena_pvp_record_reset_u from e.Result after checking e.Error.
/// </summary>
public delegate void P_ARENA_PVP_RECORD_RESET_UCompletedEventHandler(object sender, P_ARENA_PVP_RECORD_RESET_UCompletedEventArgs e);
/// <summary>
/// Delivers o_arena_pvp_reward_u through e.Result; a failed call throws on that read.
/// </summary>
public delegate void P_ARENA_PVP_REWARD_UCompletedEventHandler(object sender, P_ARENA_PVP_REWARD_UCompletedEventArgs e);
/// <summary>
/// Result type is o_arena_pvp_round_end; check e.Error and e.Cancelled before using it.
/// </summary>
public delegate void P_ARENA_PVP_ROUND_ENDCompletedEventHandler(object sender, P_ARENA_PVP_ROUND_ENDCompletedEventArgs e);
/// <summary>
/// e.Result yields o_arena_pvp_round_start, distinct from o_arena_pvp_round_start_u.
/// </summary>
public delegate void P_ARENA_PVP_ROUND_STARTCompletedEventHandler(object sender, P_ARENA_PVP_ROUND_STARTCompletedEventArgs e);
/// <summary>
/// Handlers read o_arena_pvp_round_start_u from e.Result once the call succeeded.
/// </summary>
public delegate void P_ARENA_PVP_ROUND_START_UCompletedEventHandler(object sender, P_ARENA_PVP_ROUND_START_UCompletedEventArgs e);
/// <summary>
/// Delivers o_arena_revenge_end_u through e.Result; test e.Error first.
/// </summary>
public delegate void P_ARENA_REVENGE_END_UCompletedEventHandler(object sender, P_ARENA_REVENGE_END_UCompletedEventArgs e);
/// <summary>
/// Result type is o_arena_revenge_start_u; a cancelled call makes e.Result throw.
/// </summary>
public delegate void P_ARENA_REVENGE_START_UCompletedEventHandler(object sender, P_ARENA_REVENGE_START_UCompletedEventArgs e);
/// <summary>
/// e.Result yields o_arena_round_c after a call that neither failed nor was cancelled.
/// </summary>
public delegate void P_ARENA_ROUND_CCompletedEventHandler(object sender, P_ARENA_ROUND_CCompletedEventArgs e);
/// <summary>
/// Handlers read o_arena_round_end_u from e.Result after checking e.Error.
/// </summary>
public delegate void P_ARENA_ROUND_END_UCompletedEventHandler(object sender, P_ARENA_ROUND_END_UCompletedEventArgs e);
/// <summary>
/// Delivers o_arena_round_keepwin_u through e.Result; a failed call rethrows on that read.
/// </summary>
public delegate void P_ARENA_ROUND_KEEPWIN_UCompletedEventHandler(object sender, P_ARENA_ROUND_KEEPWIN_UCompletedEventArgs e);
/// <summary>
/// Result type is o_arena_round_start_u; check e.Cancelled before reading it.
/// </summary>
public delegate void P_ARENA_ROUND_START_UCompletedEventHandler(object sender, P_ARENA_ROUND_START_UCompletedEventArgs e);
/// <summary>
/// e.Result yields o_arena_victory_message_u once e.Error is null.
/// </summary>
public delegate void P_ARENA_VICTORY_MESSAGE_UCompletedEventHandler(object sender, P_ARENA_VICTORY_MESSAGE_UCompletedEventArgs e);
/// <summary>
/// Handlers read o_boss_helper_record_d from e.Result after a successful call.
/// </summary>
public delegate void P_BOSS_HELPER_RECORD_DCompletedEventHandler(object sender, P_BOSS_HELPER_RECORD_DCompletedEventArgs e);
/// <summary>
/// Delivers o_boss_helper_record_r through e.Result; test e.Error before reading it.
/// </summary>
public delegate void P_BOSS_HELPER_RECORD_RCompletedEventHandler(object sender, P_BOSS_HELPER_RECORD_RCompletedEventArgs e);
/// <summary>
/// Result type is o_character_create_buy; a failed call makes e.Result throw.
/// </summary>
public delegate void P_CHARACTER_CREATE_BUYCompletedEventHandler(object sender, P_CHARACTER_CREATE_BUYCompletedEventArgs e);
/// <summary>
/// e.Result yields o_character_create_buy_10_v18, whose name carries a suffix the call name lacks.
/// </summary>
public delegate void P_CHARACTER_CREATE_BUY_10CompletedEventHandler(object sender, P_CHARACTER_CREATE_BUY_10CompletedEventArgs e);
/// <summary>
/// Handlers read o_character_delete from e.Result once e.Error is null and e.Cancelled is false.
/// </summary>
public delegate void P_CHARACTER_DELETECompletedEventHandler(object sender, P_CHARACTER_DELETECompletedEventArgs e);
/// <summary>
/// Delivers o_character_enchant_ud through e.Result after checking e.Error.
/// </summary>
public delegate void P_CHARACTER_ENCHANT_UDCompletedEventHandler(object sender, P_CHARACTER_ENCHANT_UDCompletedEventArgs e);
/// <summary>
/// Result type is o_character_evolution_cd; a cancelled call throws on that read.
/// </summary>
public delegate void P_CHARACTER_EVOLUTION_CDCompletedEventHandler(object sender, P_CHARACTER_EVOLUTION_CDCompletedEventArgs e);
/// <summary>
/// e.Result yields o_character_evolution_choice_u after a successful call.
/// </summary>
public delegate void P_CHARACTER_EVOLUTION_CHOICE_UCompletedEventHandler(object sender, P_CHARACTER_EVOLUTION_CHOICE_UCompletedEventArgs e);
/// <summary>
/// Handlers read o_character_evolution_retry_u from e.Result; test e.Error first.
/// </summary>
public delegate void P_CHARACTER_EVOLUTION_RETRY_UCompletedEventHandler(object sender, P_CHARACTER_EVOLUTION_RETRY_UCompletedEventArgs e);
/// <summary>
/// Delivers o_character_illust_check_u through e.Result once the call succeeded.
/// </summary>
public delegate void P_CHARACTER_ILLUST_CHECK_UCompletedEventHandler(object sender, P_CHARACTER_ILLUST_CHECK_UCompletedEventArgs e);
/// <summary>
/// Result type is o_character_levelexp_u, a different type from the random variant's reply.
/// </summary>
public delegate void P_CHARACTER_LEVELEXP_UCompletedEventHandler(object sender, P_CHARACTER_LEVELEXP_UCompletedEventArgs e);
/// <summary>
/// e.Result yields o_character_party_autodeck_u; a failed call rethrows on that read.
/// </summary>
public delegate void P_CHARACTER_PARTY_AUTODECK_UCompletedEventHandler(object sender, P_CHARACTER_PARTY_AUTODECK_UCompletedEventArgs e);
/// <summary>
/// Handlers read o_character_party_d from e.Result after checking e.Cancelled and e.Error.
/// </summary>
public delegate void P_CHARACTER_PARTY_DCompletedEventHandler(object sender, P_CHARACTER_PARTY_DCompletedEventArgs e);
/// <summary>
/// Delivers o_character_party_group_u through e.Result once e.Error is null.
/// </summary>
public delegate void P_CHARACTER_PARTY_GROUP_UCompletedEventHandler(object sender, P_CHARACTER_PARTY_GROUP_UCompletedEventArgs e);
/// <summary>
/// Result type is o_character_party_r; check e.Error before reading it.
/// </summary>
public delegate void P_CHARACTER_PARTY_RCompletedEventHandler(object sender, P_CHARACTER_PARTY_RCompletedEventArgs e);
/// <summary>
/// e.Result yields o_character_party_swap_u after a call that did not fail.
/// </summary>
public delegate void P_CHARACTER_PARTY_SWAP_UCompletedEventHandler(object sender, P_CHARACTER_PARTY_SWAP_UCompletedEventArgs e);
/// <summary>
/// Handlers read o_character_party_u from e.Result; the reply type has no V22 suffix.
/// </summary>
public delegate void P_CHARACTER_PARTY_U_V22CompletedEventHandler(object sender, P_CHARACTER_PARTY_U_V22CompletedEventArgs e);
/// <summary>
/// Delivers o_character_random_levelexp_u through e.Result after a successful call.
/// </summary>
public delegate void P_CHARACTER_RANDOM_LEVELEXP_UCompletedEventHandler(object sender, P_CHARACTER_RANDOM_LEVELEXP_UCompletedEventArgs e);
/// <summary>
/// Result type is o_character_read_v18, whose suffix does not appear in the call name.
/// </summary>
public delegate void P_CHARACTER_READCompletedEventHandler(object sender, P_CHARACTER_READCompletedEventArgs e);
/// <summary>
/// e.Result yields o_character_rune_c; test e.Error before reading it.
/// </summary>
public delegate void P_CHARACTER_RUNE_CCompletedEventHandler(object sender, P_CHARACTER_RUNE_CCompletedEventArgs e);
/// <summary>
/// Handlers read o_character_rune_d from e.Result once the call succeeded.
/// </summary>
public delegate void P_CHARACTER_RUNE_DCompletedEventHandler(object sender, P_CHARACTER_RUNE_DCompletedEventArgs e);
/// <summary>
/// Delivers o_character_rune_r through e.Result; a cancelled call throws on that read.
/// </summary>
public delegate void P_CHARACTER_RUNE_RCompletedEventHandler(object sender, P_CHARACTER_RUNE_RCompletedEventArgs e);
/// <summary>
/// Result type is o_character_rune_u; check e.Error and e.Cancelled first.
/// </summary>
public delegate void P_CHARACTER_RUNE_UCompletedEventHandler(object sender, P_CHARACTER_RUNE_UCompletedEventArgs e);
public delegate void P_CHARACTER_SOUL_STONE_ECompletedEventHandler(object sender, P_CHARACTER_SOUL_STONE_ECompletedEventArgs e);
/// <summary>
/// e.Result yields o_character_soulstone_gacha_choice_u, spelled soulstone as one word unlike the
/// call name.
/// </summary>
public delegate void P_CHARACTER_SOUL_STONE_GACHA_CHOICE_UCompletedEventHandler(object sender, P_CHARACTER_SOUL_STONE_GACHA_CHOICE_UCompletedEventArgs e);
public delegate void P_CHARACTER_SOUL_STONE_GACHA_RETRY_UCompletedEventHandler(object sender, P_CHARACTER_SOUL_STONE_GACHA_RETRY_UCompletedEventArgs e);
public delegate void P_CHARACTER_SOUL_STONE_GCompletedEventHandler(object sender, P_CHARACTER_SOUL_STONE_GCompletedEventArgs e);
/// <summary>
/// Handlers read o_character_transcendence_ud from e.Result after checking e.Error.
/// </summary>
public delegate void P_CHARACTER_TRANSCENDENCE_UDCompletedEventHandler(object sender, P_CHARACTER_TRANSCENDENCE_UDCompletedEventArgs e);
public delegate void P_CHARACTER_ULTIMATE_CCompletedEventHandler(object sender, P_CHARACTER_ULTIMATE_CCompletedEventArgs e);
public delegate void P_CHARACTER_ULTIMATE_UCompletedEventHandler(object sender, P_CHARACTER_ULTIMATE_UCompletedEventArgs e);
/// <summary>
/// Delivers o_clanner_attend_and_reward_cu through e.Result after a successful call.
/// </summary>
public delegate void P_CLANNER_ATTEND_AND_REWARD_CUCompletedEventHandler(object sender, P_CLANNER_ATTEND_AND_REWARD_CUCompletedEventArgs e);
/// <summary>
/// Result type is o_clanner_boss_info_r; a failed call makes e.Result throw.
/// </summary>
public delegate void P_CLANNER_BOSS_INFO_RCompletedEventHandler(object sender, P_CLANNER_BOSS_INFO_RCompletedEventArgs e);
/// <summary>
/// e.Result yields o_clanner_boss_players_r once e.Error is null.
/// </summary>
public delegate void P_CLANNER_BOSS_PLAYERS_RCompletedEventHandler(object sender, P_CLANNER_BOSS_PLAYERS_RCompletedEventArgs e);
/// <summary>
/// Handlers read o_clanner_boss_reward_info_u from e.Result; test e.Cancelled first.
/// </summary>
public delegate void P_CLANNER_BOSS_REWARD_INFO_UCompletedEventHandler(object sender, P_CLANNER_BOSS_REWARD_INFO_UCompletedEventArgs e);
/// <summary>
/// Delivers o_clanner_change_master through e.Result after checking e.Error.
/// </summary>
public delegate void P_CLANNER_CHANGE_MASTERCompletedEventHandler(object sender, P_CLANNER_CHANGE_MASTERCompletedEventArgs e);
/// <summary>
/// Result type is o_clanner_change_master_dive, separate from the plain change-master reply.
/// </summary>
public delegate void P_CLANNER_CHANGE_MASTER_DIVECompletedEventHandler(object sender, P_CLANNER_CHANGE_MASTER_DIVECompletedEventArgs e);
/// <summary>
/// e.Result yields o_clanner_game_play_board_r after a call that did not fail.
/// </summary>
public delegate void P_CLANNER_GAME_PLAY_BOARD_RCompletedEventHandler(object sender, P_CLANNER_GAME_PLAY_BOARD_RCompletedEventArgs e);
/// <summary>
/// Handlers read o_clanner_info_u from e.Result once the call succeeded.
/// </summary>
public delegate void P_CLANNER_INFO_UCompletedEventHandler(object sender, P_CLANNER_INFO_UCompletedEventArgs e);
/// <summary>
/// Delivers o_clanner_kick through e.Result; a failed call rethrows on that read.
/// </summary>
public delegate void P_CLANNER_KICKCompletedEventHandler(object sender, P_CLANNER_KICKCompletedEventArgs e);
/// <summary>
/// Result type is o_clanner_login; check e.Error before reading it.
/// </summary>
public delegate void P_CLANNER_LOGINCompletedEventHandler(object sender, P_CLANNER_LOGINCompletedEventArgs e);
/// <summary>
/// e.Result yields o_clanner_message_update after a successful call.
/// </summary>
public delegate void P_CLANNER_MESSAGE_UPDATECompletedEventHandler(object sender, P_CLANNER_MESSAGE_UPDATECompletedEventArgs e);
/// <summary>
/// Handlers read o_clanner_nickname_u from e.Result after checking e.Error and e.Cancelled.
/// </summary>
public delegate void P_CLANNER_NICKNAME_UCompletedEventHandler(object sender, P_CLANNER_NICKNAME_UCompletedEventArgs e);
/// <summary>
/// Delivers o_clanner_read_all through e.Result once e.Error is null.
/// </summary>
public delegate void P_CLANNER_READ_ALLCompletedEventHandler(object sender, P_CLANNER_READ_ALLCompletedEventArgs e);
/// <summary>
/// Result type is o_clanner_submaster_u; a cancelled call makes e.Result throw.
/// </summary>
public delegate void P_CLANNER_SUBMASTER_UCompletedEventHandler(object sender, P_CLANNER_SUBMASTER_UCompletedEventArgs e);
/// <summary>
/// e.Result yields o_clanner_tower_reward_info_u; test e.Error first.
/// </summary>
public delegate void P_CLANNER_TOWER_REWARD_INFO_UCompletedEventHandler(object sender, P_CLANNER_TOWER_REWARD_INFO_UCompletedEventArgs e);
/// <summary>
/// Handlers read o_clan_application_accept from e.Result after a successful call.
/// </summary>
public delegate void P_CLAN_APPLICATION_ACCEPTCompletedEventHandler(object sender, P_CLAN_APPLICATION_ACCEPTCompletedEventArgs e);
/// <summary>
/// Delivers o_clan_application_read through e.Result after checking e.Error.
/// </summary>
public delegate void P_CLAN_APPLICATION_READCompletedEventHandler(object sender, P_CLAN_APPLICATION_READCompletedEventArgs e);
/// <summary>
/// Result type is o_clan_application_reject; a failed call throws on that read.
/// </summary>
public delegate void P_CLAN_APPLICATION_REJECTCompletedEventHandler(object sender, P_CLAN_APPLICATION_REJECTCompletedEventArgs e);
/// <summary>
/// e.Result yields o_clan_application_submit_cancel once the call succeeded.
/// </summary>
public delegate void P_CLAN_APPLICATION_SUBMIT_CANCELCompletedEventHandler(object sender, P_CLAN_APPLICATION_SUBMIT_CANCELCompletedEventArgs e);
/// <summary>
/// Handlers read o_clan_application_submit_or_join from e.Result; test e.Cancelled first.
/// </summary>
public delegate void P_CLAN_APPLICATION_SUBMIT_OR_JOINCompletedEventHandler(object sender, P_CLAN_APPLICATION_SUBMIT_OR_JOINCompletedEventArgs e);
/// <summary>
/// Delivers o_clan_boss_end through e.Result once e.Error is null.
/// </summary>
public delegate void P_CLAN_BOSS_ENDCompletedEventHandler(object sender, P_CLAN_BOSS_ENDCompletedEventArgs e);
/// <summary>
/// Result type is o_clan_boss_start; check e.Error before reading it.
/// </summary>
public delegate void P_CLAN_BOSS_STARTCompletedEventHandler(object sender, P_CLAN_BOSS_STARTCompletedEventArgs e);
/// <summary>
/// e.Result yields o_clan_buff_c, not the o_buff_c of the member buff call.
/// </summary>
public delegate void P_CLAN_BUFF_CCompletedEventHandler(object sender, P_CLAN_BUFF_CCompletedEventArgs e);
/// <summary>
/// Handlers read o_clan_buff_r from e.Result after a successful call.
/// </summary>
public delegate void P_CLAN_BUFF_RCompletedEventHandler(object sender, P_CLAN_BUFF_RCompletedEventArgs e);
/// <summary>
/// Delivers o_clan_create through e.Result; a failed call rethrows on that read.
/// </summary>
public delegate void P_CLAN_CREATECompletedEventHandler(object sender, P_CLAN_CREATECompletedEventArgs e);
/// <summary>
/// Result type is o_clan_destroy; check e.Error and e.Cancelled first.
/// </summary>
public delegate void P_CLAN_DESTROYCompletedEventHandler(object sender, P_CLAN_DESTROYCompletedEventArgs e);
/// <summary>
/// e.Result yields o_clan_grade_up after a call that did not fail.
/// </summary>
public delegate void P_CLAN_GRADE_UPCompletedEventHandler(object sender, P_CLAN_GRADE_UPCompletedEventArgs e);
/// <summary>
/// Handlers read o_clan_info_u from e.Result once e.Error is null.
/// </summary>
public delegate void P_CLAN_INFO_UCompletedEventHandler(object sender, P_CLAN_INFO_UCompletedEventArgs e);
/// <summary>
/// Delivers o_clan_leave through e.Result after checking e.Error.
/// </summary>
public delegate void P_CLAN_LEAVECompletedEventHandler(object sender, P_CLAN_LEAVECompletedEventArgs e);
/// <summary>
/// Result type is o_clan_mission_clear_info_r; a cancelled call makes e.Result throw.
/// </summary>
public delegate void P_CLAN_MISSION_CLEAR_INFO_RCompletedEventHandler(object sender, P_CLAN_MISSION_CLEAR_INFO_RCompletedEventArgs e);
/// <summary>
/// e.Result yields o_clan_name_change once the call succeeded.
/// </summary>
public delegate void P_CLAN_NAME_CHANGECompletedEventHandler(object sender, P_CLAN_NAME_CHANGECompletedEventArgs e);
/// <summary>
/// Handlers read o_clan_name_check from e.Result; test e.Error before reading it.
/// </summary>
public delegate void P_CLAN_NAME_CHECKCompletedEventHandler(object sender, P_CLAN_NAME_CHECKCompletedEventArgs e);
/// <summary>
/// Delivers o_clan_read through e.Result after a successful call.
/// </summary>
public delegate void P_CLAN_READCompletedEventHandler(object sender, P_CLAN_READCompletedEventArgs e);
/// <summary>
/// Result type is o_clan_recommend_search, separate from the plain search reply.
/// </summary>
public delegate void P_CLAN_RECOMMEND_SEARCHCompletedEventHandler(object sender, P_CLAN_RECOMMEND_SEARCHCompletedEventArgs e);
/// <summary>
/// e.Result yields o_clan_search; a failed call throws on that read.
/// </summary>
public delegate void P_CLAN_SEARCHCompletedEventHandler(object sender, P_CLAN_SEARCHCompletedEventArgs e);
/// <summary>
/// Handlers read o_clan_shop_arrange_c from e.Result after checking e.Error.
/// </summary>
public delegate void P_CLAN_SHOP_ARRANGE_CCompletedEventHandler(object sender, P_CLAN_SHOP_ARRANGE_CCompletedEventArgs e);
/// <summary>
/// Delivers o_clan_shop_arrange_r through e.Result once e.Error is null.
/// </summary>
public delegate void P_CLAN_SHOP_ARRANGE_RCompletedEventHandler(object sender, P_CLAN_SHOP_ARRANGE_RCompletedEventArgs e);
/// <summary>
/// Result type is o_clan_shop_buy_buff_c; check e.Cancelled before reading it.
/// </summary>
public delegate void P_CLAN_SHOP_BUY_BUFF_CCompletedEventHandler(object sender, P_CLAN_SHOP_BUY_BUFF_CCompletedEventArgs e);
/// <summary>
/// e.Result yields o_clan_shop_buy_count_u after a successful call.
/// </summary>
public delegate void P_CLAN_SHOP_BUY_COUNT_UCompletedEventHandler(object sender, P_CLAN_SHOP_BUY_COUNT_UCompletedEventArgs e);
/// <summary>
/// Handlers read o_clan_shop_buy_detail_u from e.Result once the call succeeded.
/// </summary>
public delegate void P_CLAN_SHOP_BUY_DETAIL_UCompletedEventHandler(object sender, P_CLAN_SHOP_BUY_DETAIL_UCompletedEventArgs e);
/// <summary>
/// Delivers o_clan_shop_buy_playcoin_u through e.Result; test e.Error first.
/// </summary>
public delegate void P_CLAN_SHOP_BUY_PLAYCOIN_UCompletedEventHandler(object sender, P_CLAN_SHOP_BUY_PLAYCOIN_UCompletedEventArgs e);
/// <summary>
/// Result type is o_clan_shop_pester_r; a failed call makes e.Result throw.
/// </summary>
public delegate void P_CLAN_SHOP_PESTER_RCompletedEventHandler(object sender, P_CLAN_SHOP_PESTER_RCompletedEventArgs e);
/// <summary>
/// e.Result yields o_clan_tower_end after a call that did not fail.
/// </summary>
public delegate void P_CLAN_TOWER_ENDCompletedEventHandler(object sender, P_CLAN_TOWER_ENDCompletedEventArgs e);
/// <summary>
/// Handlers read the shared o_game_round_reward_v19 from e.Result, the same type five other reward
/// calls return.
/// </summary>
public delegate void P_CLAN_TOWER_REWARDCompletedEventHandler(object sender, P_CLAN_TOWER_REWARDCompletedEventArgs e);
/// <summary>
/// Delivers o_clan_tower_start through e.Result after checking e.Error.
/// </summary>
public delegate void P_CLAN_TOWER_STARTCompletedEventHandler(object sender, P_CLAN_TOWER_STARTCompletedEventArgs e);
/// <summary>
/// Result type is o_current_party_char_infos_r; check e.Error before reading it.
/// </summary>
public delegate void P_CURRENT_PARTY_CHAR_INFOS_RCompletedEventHandler(object sender, P_CURRENT_PARTY_CHAR_INFOS_RCompletedEventArgs e);
/// <summary>
/// e.Result yields o_debug_reset_point once e.Error is null.
/// </summary>
public delegate void P_DEBUG_RESET_POINTCompletedEventHandler(object sender, P_DEBUG_RESET_POINTCompletedEventArgs e);
/// <summary>
/// Handlers read o_friend_battle_end from e.Result after a successful call.
/// </summary>
public delegate void P_FRIEND_BATTLE_ENDCompletedEventHandler(object sender, P_FRIEND_BATTLE_ENDCompletedEventArgs e);
/// <summary>
/// Delivers o_friend_battle_start_v25 through e.Result; the suffix is on the type only.
/// </summary>
public delegate void P_FRIEND_BATTLE_STARTCompletedEventHandler(object sender, P_FRIEND_BATTLE_STARTCompletedEventArgs e);
/// <summary>
/// Result type is o_friend_delete; a cancelled call throws on that read.
/// </summary>
public delegate void P_FRIEND_DELETECompletedEventHandler(object sender, P_FRIEND_DELETECompletedEventArgs e);
/// <summary>
/// e.Result yields o_friend_help_reward_u after checking e.Error.
/// </summary>
public delegate void P_FRIEND_HELP_REWARD_UCompletedEventHandler(object sender, P_FRIEND_HELP_REWARD_UCompletedEventArgs e);
/// <summary>
/// Handlers read o_friend_invite_game_cu from e.Result once the call succeeded.
/// </summary>
public delegate void P_FRIEND_INVITE_GAME_CUCompletedEventHandler(object sender, P_FRIEND_INVITE_GAME_CUCompletedEventArgs e);
/// <summary>
/// Delivers o_friend_invite_game_r through e.Result; test e.Error first.
/// </summary>
public delegate void P_FRIEND_INVITE_GAME_RCompletedEventHandler(object sender, P_FRIEND_INVITE_GAME_RCompletedEventArgs e);
/// <summary>
/// Result type is o_friend_read_v25, not the platform read type below.
/// </summary>
public delegate void P_FRIEND_READCompletedEventHandler(object sender, P_FRIEND_READCompletedEventArgs e);
/// <summary>
/// e.Result yields o_friend_read_platform; the v24 suffix is on the call name only.
/// </summary>
public delegate void P_FRIEND_READ_PLATFORM_v24CompletedEventHandler(object sender, P_FRIEND_READ_PLATFORM_v24CompletedEventArgs e);
/// <summary>
/// Handlers read o_friend_request_add from e.Result after a successful call.
/// </summary>
public delegate void P_FRIEND_REQUEST_ADDCompletedEventHandler(object sender, P_FRIEND_REQUEST_ADDCompletedEventArgs e);
/// <summary>
/// Delivers o_friend_request_delete through e.Result once e.Error is null.
/// </summary>
public delegate void P_FRIEND_REQUEST_DELETECompletedEventHandler(object sender, P_FRIEND_REQUEST_DELETECompletedEventArgs e);
/// <summary>
/// Result type is o_friend_request_read; check e.Error and e.Cancelled first.
/// </summary>
public delegate void P_FRIEND_REQUEST_READCompletedEventHandler(object sender, P_FRIEND_REQUEST_READCompletedEventArgs e);
/// <summary>
/// e.Result yields o_friend_search_nickname after a call that did not fail.
/// </summary>
public delegate void P_FRIEND_SEARCH_NICKNAMECompletedEventHandler(object sender, P_FRIEND_SEARCH_NICKNAMECompletedEventArgs e);
/// <summary>
/// Handlers read o_friend_sended_request_d from e.Result after checking e.Error.
/// </summary>
public delegate void P_FRIEND_SENDED_REQUEST_DCompletedEventHandler(object sender, P_FRIEND_SENDED_REQUEST_DCompletedEventArgs e);
/// <summary>
/// Delivers o_friend_sended_request_read_v25 through e.Result once the call succeeded.
/// </summary>
public delegate void P_FRIEND_SENDED_REQUEST_READCompletedEventHandler(object sender, P_FRIEND_SENDED_REQUEST_READCompletedEventArgs e);
/// <summary>
/// Result type is o_friend_tag_cu_v25; a failed call makes e.Result throw.
/// </summary>
public delegate void P_FRIEND_TAG_CUCompletedEventHandler(object sender, P_FRIEND_TAG_CUCompletedEventArgs e);
/// <summary>
/// e.Result yields o_friend_tag_r_v25; test e.Cancelled before reading it.
/// </summary>
public delegate void P_FRIEND_TAG_RCompletedEventHandler(object sender, P_FRIEND_TAG_RCompletedEventArgs e);
/// <summary>
/// Handlers read o_game_attribute_round_end from e.Result after a successful call.
/// </summary>
public delegate void P_GAME_ATTRIBUTE_ROUND_ENDCompletedEventHandler(object sender, P_GAME_ATTRIBUTE_ROUND_ENDCompletedEventArgs e);
/// <summary>
/// Delivers the shared o_game_round_reward_v19 through e.Result, as the other round reward calls
/// do.
/// </summary>
public delegate void P_GAME_ATTRIBUTE_ROUND_REWARDCompletedEventHandler(object sender, P_GAME_ATTRIBUTE_ROUND_REWARDCompletedEventArgs e);
/// <summary>
/// Result type is o_game_attribute_round_start; check e.Error before reading it.
/// </summary>
public delegate void P_GAME_ATTRIBUTE_ROUND_STARTCompletedEventHandler(object sender, P_GAME_ATTRIBUTE_ROUND_STARTCompletedEventArgs e);
/// <summary>
/// e.Result yields o_game_event_dungeon_round_end once e.Error is null.
/// </summary>
public delegate void P_GAME_EVENT_DUNGEON_ROUND_ENDCompletedEventHandler(object sender, P_GAME_EVENT_DUNGEON_ROUND_ENDCompletedEventArgs e);
/// <summary>
/// Handlers read o_game_event_dungeon_round_start from e.Result after checking e.Error.
/// </summary>
public delegate void P_GAME_EVENT_DUNGEON_ROUND_STARTCompletedEventHandler(object sender, P_GAME_EVENT_DUNGEON_ROUND_STARTCompletedEventArgs e);
/// <summary>
/// Delivers o_game_mission_clear_info_read_v18 through e.Result after a successful call.
/// </summary>
public delegate void P_GAME_MISSION_CLEAR_INFO_READCompletedEventHandler(object sender, P_GAME_MISSION_CLEAR_INFO_READCompletedEventArgs e);
/// <summary>
/// Result type is o_game_pig_round_end; a cancelled call throws on that read.
/// </summary>
public delegate void P_GAME_PIG_ROUND_ENDCompletedEventHandler(object sender, P_GAME_PIG_ROUND_ENDCompletedEventArgs e);
/// <summary>
/// e.Result yields the shared o_game_round_reward_v19, not a pig-specific type.
/// </summary>
public delegate void P_GAME_PIG_ROUND_REWARDCompletedEventHandler(object sender, P_GAME_PIG_ROUND_REWARDCompletedEventArgs e);
/// <summary>
/// Handlers read o_game_pig_round_start from e.Result once the call succeeded.
/// </summary>
public delegate void P_GAME_PIG_ROUND_STARTCompletedEventHandler(object sender, P_GAME_PIG_ROUND_STARTCompletedEventArgs e);
/// <summary>
/// Delivers o_game_play_board_r through e.Result; the V21 suffix is on the call name only.
/// </summary>
public delegate void P_GAME_PLAY_BOARD_R_V21CompletedEventHandler(object sender, P_GAME_PLAY_BOARD_R_V21CompletedEventArgs e);
/// <summary>
/// Result type is o_game_record_add_money_use_gemstone; test e.Error first.
/// </summary>
public delegate void P_GAME_RECORD_ADD_MONEY_USE_GEMSTONECompletedEventHandler(object sender, P_GAME_RECORD_ADD_MONEY_USE_GEMSTONECompletedEventArgs e);
/// <summary>
/// e.Result yields o_game_record_friendship_point_u after a call that did not fail.
/// </summary>
public delegate void P_GAME_RECORD_FRIENDSHIP_POINT_UCompletedEventHandler(object sender, P_GAME_RECORD_FRIENDSHIP_POINT_UCompletedEventArgs e);
/// <summary>
/// Handlers read o_game_record_historyflags_u from e.Result after checking e.Error.
/// </summary>
public delegate void P_GAME_RECORD_HISTORYFLAGS_UCompletedEventHandler(object sender, P_GAME_RECORD_HISTORYFLAGS_UCompletedEventArgs e);
/// <summary>
/// Delivers o_game_record_maxchar_slot_u through e.Result once e.Error is null.
/// </summary>
public delegate void P_GAME_RECORD_MAXCHAR_SLOT_UCompletedEventHandler(object sender, P_GAME_RECORD_MAXCHAR_SLOT_UCompletedEventArgs e);
/// <summary>
/// Result type is o_game_record_playcoin_max_u_v19; a failed call makes e.Result throw.
/// </summary>
public delegate void P_GAME_RECORD_PLAYCOIN_MAX_UCompletedEventHandler(object sender, P_GAME_RECORD_PLAYCOIN_MAX_UCompletedEventArgs e);
/// <summary>
/// e.Result yields o_game_record_ranking_reward_c after a successful call.
/// </summary>
public delegate void P_GAME_RECORD_RANKING_REWARD_CCompletedEventHandler(object sender, P_GAME_RECORD_RANKING_REWARD_CCompletedEventArgs e);
/// <summary>
/// Handlers read o_game_record_rank_reset_u from e.Result; check e.Cancelled first.
/// </summary>
public delegate void P_GAME_RECORD_RANK_RESET_UCompletedEventHandler(object sender, P_GAME_RECORD_RANK_RESET_UCompletedEventArgs e);
/// <summary>
/// Delivers o_game_round_end through e.Result after checking e.Error.
/// </summary>
public delegate void P_GAME_ROUND_ENDCompletedEventHandler(object sender, P_GAME_ROUND_ENDCompletedEventArgs e);
/// <summary>
/// Result type is o_game_round_revival_bygem, the same type the _v25 call below returns.
/// </summary>
public delegate void P_GAME_ROUND_REVIVAL_BYGEMCompletedEventHandler(object sender, P_GAME_ROUND_REVIVAL_BYGEMCompletedEventArgs e);
/// <summary>
/// e.Result yields o_game_round_revival_bygem too, so code reading either revival reply can share
/// one path.
/// </summary>
public delegate void P_GAME_ROUND_REVIVAL_BYGEM_v25CompletedEventHandler(object sender, P_GAME_ROUND_REVIVAL_BYGEM_v25CompletedEventArgs e);
/// <summary>
/// Handlers read the shared o_game_round_reward_v19 from e.Result once the call succeeded.
/// </summary>
public delegate void P_GAME_ROUND_REWARDCompletedEventHandler(object sender, P_GAME_ROUND_REWARDCompletedEventArgs e);
/// <summary>
/// Delivers o_game_round_reward_bygem through e.Result, a different type from the plain round
/// reward.
/// </summary>
public delegate void P_GAME_ROUND_REWARD_BYGEMCompletedEventHandler(object sender, P_GAME_ROUND_REWARD_BYGEMCompletedEventArgs e);
/// <summary>
/// Result type is o_game_round_start_v19; test e.Error before reading it.
/// </summary>
public delegate void P_GAME_ROUND_STARTCompletedEventHandler(object sender, P_GAME_ROUND_STARTCompletedEventArgs e);
/// <summary>
/// e.Result yields o_game_skill_max_damage_log_c once e.Error is null.
/// </summary>
public delegate void P_GAME_SKILL_MAX_DAMAGE_LOG_CCompletedEventHandler(object sender, P_GAME_SKILL_MAX_DAMAGE_LOG_CCompletedEventArgs e);
/// <summary>
/// Handlers read o_game_tower_round_end from e.Result after a successful call.
/// </summary>
public delegate void P_GAME_TOWER_ROUND_ENDCompletedEventHandler(object sender, P_GAME_TOWER_ROUND_ENDCompletedEventArgs e);
/// <summary>
/// Delivers the shared o_game_round_reward_v19 through e.Result after checking e.Error.
/// </summary>
public delegate void P_GAME_TOWER_ROUND_REWARDCompletedEventHandler(object sender, P_GAME_TOWER_ROUND_REWARDCompletedEventArgs e);
/// <summary>
/// Result type is o_game_tower_round_start; a cancelled call throws on that read.
/// </summary>
public delegate void P_GAME_TOWER_ROUND_STARTCompletedEventHandler(object sender, P_GAME_TOWER_ROUND_STARTCompletedEventArgs e);
/// <summary>
/// e.Result yields o_wave_round_end_u, whose name lacks the game prefix of the call.
/// </summary>
public delegate void P_GAME_WAVE_ROUND_END_UCompletedEventHandler(object sender, P_GAME_WAVE_ROUND_END_UCompletedEventArgs e);
/// <summary>
/// Handlers read o_game_wave_round_end_v25 from e.Result; its suffix differs from the call's v20.
/// </summary>
public delegate void P_GAME_WAVE_ROUND_END_v20CompletedEventHandler(object sender, P_GAME_WAVE_ROUND_END_v20CompletedEventArgs e);
/// <summary>
/// Delivers the shared o_game_round_reward_v19 through e.Result once the call succeeded.
/// </summary>
public delegate void P_GAME_WAVE_ROUND_REWARDCompletedEventHandler(object sender, P_GAME_WAVE_ROUND_REWARDCompletedEventArgs e);
/// <summary>
/// Result type is o_game_wave_round_start_v25; check e.Error first.
/// </summary>
public delegate void P_GAME_WAVE_ROUND_STARTCompletedEventHandler(object sender, P_GAME_WAVE_ROUND_STARTCompletedEventArgs e);
/// <summary>
/// e.Result yields o_wave_round_start_u, separate from the v25 start type above.
/// </summary>
public delegate void P_GAME_WAVE_ROUND_START_UCompletedEventHandler(object sender, P_GAME_WAVE_ROUND_START_UCompletedEventArgs e);
/// <summary>
/// Handlers read o_get_and_update_wave_ranking from e.Result after a successful call.
/// </summary>
public delegate void P_GET_AND_UPDATE_WAVE_RANKCompletedEventHandler(object sender, P_GET_AND_UPDATE_WAVE_RANKCompletedEventArgs e);
/// <summary>
/// Delivers o_get_game_attribute_data through e.Result after checking e.Error.
/// </summary>
public delegate void P_GET_GAME_ATTRIBUTE_DATACompletedEventHandler(object sender, P_GET_GAME_ATTRIBUTE_DATACompletedEventArgs e);
/// <summary>
/// Result type is o_get_pvp_block_char_info; a failed call makes e.Result throw.
/// </summary>
public delegate void P_GET_PVP_BLOCK_CHAR_INFOCompletedEventHandler(object sender, P_GET_PVP_BLOCK_CHAR_INFOCompletedEventArgs e);
/// <summary>
/// e.Result yields o_get_pvp_ip once e.Error is null and e.Cancelled is false.
/// </summary>
public delegate void P_GET_PVP_IPCompletedEventHandler(object sender, P_GET_PVP_IPCompletedEventArgs e);
/// <summary>
/// Handlers read o_hero_option_value_log_c from e.Result; the _c suffix is on the type only.
/// </summary>
public delegate void P_HERO_OPTION_VALUE_LOGCompletedEventHandler(object sender, P_HERO_OPTION_VALUE_LOGCompletedEventArgs e);
public delegate void P_MAILBOX_ADVANCE_RESERVATION_REWARD_CCompletedEventHandler(object sender, P_MAILBOX_ADVANCE_RESERVATION_REWARD_CCompletedEventArgs e);
/// <summary>
/// Delivers o_mailbox_attend_event_reward_c, not the o_mailbox_attend_reward_c of the similarly
/// named call below.
/// </summary>
public delegate void P_MAILBOX_ATTEND_EVENT_REWARD_CCompletedEventHandler(object sender, P_MAILBOX_ATTEND_EVENT_REWARD_CCompletedEventArgs e);
public delegate void P_MAILBOX_BUFF_REWARD_DCompletedEventHandler(object sender, P_MAILBOX_BUFF_REWARD_DCompletedEventArgs e);
/// <summary>
/// Result type is o_mailbox_char_maxlevel_reward_c; test e.Error before reading it.
/// </summary>
public delegate void P_MAILBOX_CHAR_MAXLEVEL_REWARD_CCompletedEventHandler(object sender, P_MAILBOX_CHAR_MAXLEVEL_REWARD_CCompletedEventArgs e);
/// <summary>
/// e.Result yields o_mailbox_char_reward_d after a successful call.
/// </summary>
public delegate void P_MAILBOX_CHAR_REWARD_DCompletedEventHandler(object sender, P_MAILBOX_CHAR_REWARD_DCompletedEventArgs e);
/// <summary>
/// Handlers read o_mailbox_clan_point_reward_d from e.Result, a name with a word the call lacks.
/// </summary>
public delegate void P_MAILBOX_CLAN_REWARD_DCompletedEventHandler(object sender, P_MAILBOX_CLAN_REWARD_DCompletedEventArgs e);
public delegate void P_MAILBOX_DAILYGEM_BUFF_REWARD_DCompletedEventHandler(object sender, P_MAILBOX_DAILYGEM_BUFF_REWARD_DCompletedEventArgs e);
/// <summary>
/// Delivers o_mailbox_dailygem_reward_c through e.Result once the call succeeded.
/// </summary>
public delegate void P_MAILBOX_DAILYGEM_REWARD_CCompletedEventHandler(object sender, P_MAILBOX_DAILYGEM_REWARD_CCompletedEventArgs e);
/// <summary>
/// Result type is o_mailbox_attend_reward_c, differing from the attend-event call's type above.
/// </summary>
public delegate void P_MAILBOX_EVENT_ATTEND_REWARD_CCompletedEventHandler(object sender, P_MAILBOX_EVENT_ATTEND_REWARD_CCompletedEventArgs e);
/// <summary>
/// e.Result yields o_mailbox_event_coin_shop_c after checking e.Error.
/// </summary>
public delegate void P_MAILBOX_EVENT_COIN_SHOP_CCompletedEventHandler(object sender, P_MAILBOX_EVENT_COIN_SHOP_CCompletedEventArgs e);
/// <summary>
/// Handlers read o_mailbox_friend_gift_c from e.Result; the type says friend, the call friends.
/// </summary>
public delegate void P_MAILBOX_FRIENDS_GIFT_CCompletedEventHandler(object sender, P_MAILBOX_FRIENDS_GIFT_CCompletedEventArgs e);
public delegate void P_MAILBOX_FRIEND_INVITE_REWARD_CCompletedEventHandler(object sender, P_MAILBOX_FRIEND_INVITE_REWARD_CCompletedEventArgs e);
public delegate void P_MAILBOX_HISTORY_REWARD_CCompletedEventHandler(object sender, P_MAILBOX_HISTORY_REWARD_CCompletedEventArgs e);
public delegate void P_MAILBOX_INVITE_CODE_SKIPCompletedEventHandler(object sender, P_MAILBOX_INVITE_CODE_SKIPCompletedEventArgs e);
/// <summary>
/// Delivers o_mailbox_invite_code_u through e.Result once e.Error is null.
/// </summary>
public delegate void P_MAILBOX_INVITE_CODE_UCompletedEventHandler(object sender, P_MAILBOX_INVITE_CODE_UCompletedEventArgs e);
public delegate void P_MAILBOX_MAX_LEVEL_CHAR_REWARD_DCompletedEventHandler(object sender, P_MAILBOX_MAX_LEVEL_CHAR_REWARD_DCompletedEventArgs e);
public delegate void P_MAILBOX_PLAYCOIN_REWARD_DCompletedEventHandler(object sender, P_MAILBOX_PLAYCOIN_REWARD_DCompletedEventArgs e);
/// <summary>
/// Result type is o_mailbox_point_reward_d; a cancelled call throws on that read.
/// </summary>
public delegate void P_MAILBOX_POINT_REWARD_DCompletedEventHandler(object sender, P_MAILBOX_POINT_REWARD_DCompletedEventArgs e);
/// <summary>
/// e.Result yields o_mailbox_push_reward_c after a successful call.
/// </summary>
public delegate void P_MAILBOX_PUSH_REWARD_CCompletedEventHandler(object sender, P_MAILBOX_PUSH_REWARD_CCompletedEventArgs e);
/// <summary>
/// Handlers read o_mailbox_r from e.Result; test e.Error first.
/// </summary>
public delegate void P_MAILBOX_RCompletedEventHandler(object sender, P_MAILBOX_RCompletedEventArgs e);
public delegate void P_MAILBOX_REVIEW_REWARD_CCompletedEventHandler(object sender, P_MAILBOX_REVIEW_REWARD_CCompletedEventArgs e);
public delegate void P_MAILBOX_RUNE_REWARD_DCompletedEventHandler(object sender, P_MAILBOX_RUNE_REWARD_DCompletedEventArgs e);
public delegate void P_MAILBOX_UPDATE_NICKNAME_DCompletedEventHandler(object sender, P_MAILBOX_UPDATE_NICKNAME_DCompletedEventArgs e);
public delegate void P_MAILBOX_USER_LEVEL_POINT_RESET_DCompletedEventHandler(object sender, P_MAILBOX_USER_LEVEL_POINT_RESET_DCompletedEventArgs e);
public delegate void P_MAILBOX_VIP_DAILY_REWARD_CCompletedEventHandler(object sender, P_MAILBOX_VIP_DAILY_REWARD_CCompletedEventArgs e);
/// <summary>
/// Delivers o_buff_c through e.Result, a type without the member prefix of the call.
/// </summary>
public delegate void P_MEMBER_BUFF_CCompletedEventHandler(object sender, P_MEMBER_BUFF_CCompletedEventArgs e);
/// <summary>
/// Result type is o_member_buff_r; check e.Error and e.Cancelled before reading it.
/// </summary>
public delegate void P_MEMBER_BUFF_RCompletedEventHandler(object sender, P_MEMBER_BUFF_RCompletedEventArgs e);
/// <summary>
/// e.Result yields o_member_login_v25 once the call succeeded.
/// </summary>
public delegate void P_MEMBER_LOGINCompletedEventHandler(object sender, P_MEMBER_LOGINCompletedEventArgs e);
/// <summary>
/// Handlers read o_member_rune_compose from e.Result after checking e.Error.
/// </summary>
public delegate void P_MEMBER_RUNE_COMPOSECompletedEventHandler(object sender, P_MEMBER_RUNE_COMPOSECompletedEventArgs e);
/// <summary>
/// Delivers o_member_rune_convert through e.Result after a successful call.
/// </summary>
public delegate void P_MEMBER_RUNE_CONVERTCompletedEventHandler(object sender, P_MEMBER_RUNE_CONVERTCompletedEventArgs e);
/// <summary>
/// Result type is o_member_rune_d; a failed call makes e.Result throw.
/// </summary>
public delegate void P_MEMBER_RUNE_DCompletedEventHandler(object sender, P_MEMBER_RUNE_DCompletedEventArgs e);
/// <summary>
/// e.Result yields o_member_rune_evolution once e.Error is null.
/// </summary>
public delegate void P_MEMBER_RUNE_EVOLUTIONCompletedEventHandler(object sender, P_MEMBER_RUNE_EVOLUTIONCompletedEventArgs e);
/// <summary>
/// Handlers read o_member_rune_cu from e.Result; the type drops the gacha word of the call.
/// </summary>
public delegate void P_MEMBER_RUNE_GACHA_CUCompletedEventHandler(object sender, P_MEMBER_RUNE_GACHA_CUCompletedEventArgs e);
/// <summary>
/// Delivers o_member_rune_cu_10 through e.Result, separate from the single-pull type above.
/// </summary>
public delegate void P_MEMBER_RUNE_GACHA_CU_10CompletedEventHandler(object sender, P_MEMBER_RUNE_GACHA_CU_10CompletedEventArgs e);
/// <summary>
/// Result type is o_member_rune_r; test e.Cancelled before reading it.
/// </summary>
public delegate void P_MEMBER_RUNE_RCompletedEventHandler(object sender, P_MEMBER_RUNE_RCompletedEventArgs e);
/// <summary>
/// e.Result yields o_member_use_gemstone_for_potion after a call that did not fail.
/// </summary>
public delegate void P_MEMBER_USE_GEMSTONE_FOR_POTIONCompletedEventHandler(object sender, P_MEMBER_USE_GEMSTONE_FOR_POTIONCompletedEventArgs e);
/// <summary>
/// Handlers read o_member_vip_grade_u from e.Result after checking e.Error.
/// </summary>
public delegate void P_MEMBER_VIP_GRADE_UCompletedEventHandler(object sender, P_MEMBER_VIP_GRADE_UCompletedEventArgs e);
/// <summary>
/// Delivers o_minor_arena_battle_user_r through e.Result once the call succeeded.
/// </summary>
public delegate void P_MINOR_ARENA_BATTLE_USER_RCompletedEventHandler(object sender, P_MINOR_ARENA_BATTLE_USER_RCompletedEventArgs e);
/// <summary>
/// Result type is o_minor_arena_round_c; check e.Error before reading it.
/// </summary>
public delegate void P_MINOR_ARENA_ROUND_CCompletedEventHandler(object sender, P_MINOR_ARENA_ROUND_CCompletedEventArgs e);
/// <summary>
/// e.Result yields o_minor_arena_round_end_u after a successful call.
/// </summary>
public delegate void P_MINOR_ARENA_ROUND_END_UCompletedEventHandler(object sender, P_MINOR_ARENA_ROUND_END_UCompletedEventArgs e);
/// <summary>
/// Handlers read o_minor_arena_round_start_u from e.Result once e.Error is null.
/// </summary>
public delegate void P_MINOR_ARENA_ROUND_START_UCompletedEventHandler(object sender, P_MINOR_ARENA_ROUND_START_UCompletedEventArgs e);
public delegate void P_NICK_NAME_CHECKCompletedEventHandler(object sender, P_NICK_NAME_CHECKCompletedEventArgs e);
/// <summary>
/// Delivers o_notice_reader_and_mailbox_c through e.Result; a failed call rethrows on that read.
/// </summary>
public delegate void P_NOTICE_READER_AND_MAILBOX_CCompletedEventHandler(object sender, P_NOTICE_READER_AND_MAILBOX_CCompletedEventArgs e);
/// <summary>
/// Result type is o_popup_event_log_c; test e.Error first.
/// </summary>
public delegate void P_POPUP_EVENT_LOG_CCompletedEventHandler(object sender, P_POPUP_EVENT_LOG_CCompletedEventArgs e);
/// <summary>
/// e.Result yields o_read_recommend_user after checking e.Cancelled.
/// </summary>
public delegate void P_READ_RECOMMEND_USERCompletedEventHandler(object sender, P_READ_RECOMMEND_USERCompletedEventArgs e);
/// <summary>
/// Handlers read o_tutorial_round_end_log_c from e.Result after a successful call.
/// </summary>
public delegate void P_TUTORIAL_ROUND_END_LOGCompletedEventHandler(object sender, P_TUTORIAL_ROUND_END_LOGCompletedEventArgs e);
/// <summary>
/// Delivers o_tutorial_round_start_log_c through e.Result once the call succeeded.
/// </summary>
public delegate void P_TUTORIAL_ROUND_START_LOGCompletedEventHandler(object sender, P_TUTORIAL_ROUND_START_LOGCompletedEventArgs e);
/// <summary>
/// Result type is o_user_create; a failed call makes e.Result throw.
/// </summary>
public delegate void P_USER_CREATECompletedEventHandler(object sender, P_USER_CREATECompletedEventArgs e);
/// <summary>
/// e.Result yields o_user_level_extention_reset after checking e.Error.
/// </summary>
public delegate void P_USER_LEVEL_EXTENTION_RESETCompletedEventHandler(object sender, P_USER_LEVEL_EXTENTION_RESETCompletedEventArgs e);
/// <summary>
/// Handlers read o_user_level_extention_use from e.Result once e.Error is null.
/// </summary>
public delegate void P_USER_LEVEL_EXTENTION_USECompletedEventHandler(object sender, P_USER_LEVEL_EXTENTION_USECompletedEventArgs e);
/// <summary>
/// Delivers o_user_login through e.Result after a successful call.
/// </summary>
public delegate void P_USER_LOGINCompletedEventHandler(object sender, P_USER_LOGINCompletedEventArgs e);
/// <summary>
/// A second delegate type for the same call, with its own args class; it returns the same
/// o_user_login but is not interchangeable with the one above.
/// </summary>
public delegate void P_USER_LOGINCompletedEventHandler1(object sender, P_USER_LOGINCompletedEventArgs1 e);
/// <summary>
/// Result type is o_user_metadata_u; check e.Error before reading it.
/// </summary>
public delegate void P_USER_METADATA_UCompletedEventHandler(object sender, P_USER_METADATA_UCompletedEventArgs e);
/// <summary>
/// e.Result yields o_user_overwrite, separate from the verify reply below.
/// </summary>
public delegate void P_USER_OVERWRITECompletedEventHandler(object sender, P_USER_OVERWRITECompletedEventArgs e);
/// <summary>
/// Handlers read o_user_overwrite_verify from e.Result after checking e.Error.
/// </summary>
public delegate void P_USER_OVERWRITE_VERIFYCompletedEventHandler(object sender, P_USER_OVERWRITE_VERIFYCompletedEventArgs e);
/// <summary>
/// Delivers o_user_restriction_r through e.Result once the call succeeded.
/// </summary>
public delegate void P_USER_RESTRICTION_RCompletedEventHandler(object sender, P_USER_RESTRICTION_RCompletedEventArgs e);
/// <summary>
/// Result type is o_user_unregister; a cancelled call throws on that read.
/// </summary>
public delegate void P_USER_UNREGISTERCompletedEventHandler(object sender, P_USER_UNREGISTERCompletedEventArgs e);
/// <summary>
/// e.Result yields o_user_update_nickname after a successful call.
/// </summary>
public delegate void P_USER_UPDATE_NICKNAMECompletedEventHandler(object sender, P_USER_UPDATE_NICKNAMECompletedEventArgs e);
/// <summary>
/// Second delegate type for the nickname update; same o_user_update_nickname reply, different args
/// class, so the two do not convert.
/// </summary>
public delegate void P_USER_UPDATE_NICKNAMECompletedEventHandler1(object sender, P_USER_UPDATE_NICKNAMECompletedEventArgs1 e);
/// <summary>
/// The reply is a string array in e.Result, read only after e.Error is null.
/// </summary>
public delegate void READ_CLAN_ACTION_LOGCompletedEventHandler(object sender, READ_CLAN_ACTION_LOGCompletedEventArgs e);
public delegate void ReadAttendEventTableCompletedEventHandler(object sender, ReadAttendEventTableCompletedEventArgs e);
public delegate void ReadBannerInfoTableCompletedEventHandler(object sender, ReadBannerInfoTableCompletedEventArgs e);
/// <summary>
/// e.Result yields a CashShopInfo array once the call succeeded.
/// </summary>
public delegate void ReadCashShopTableCompletedEventHandler(object sender, ReadCashShopTableCompletedEventArgs e);
/// <summary>
/// Handlers read a CashShopInfoIOS array from e.Result, a different element type from the plain
/// table.
/// </summary>
public delegate void ReadCashShopTableIOSCompletedEventHandler(object sender, ReadCashShopTableIOSCompletedEventArgs e);
/// <summary>
/// Delivers a CashShopInfoKakao array through e.Result after checking e.Error.
/// </summary>
public delegate void ReadCashShopTableKakaoCompletedEventHandler(object sender, ReadCashShopTableKakaoCompletedEventArgs e);
/// <summary>
/// Result type is a CashShopInfoTStore array; test e.Error first.
/// </summary>
public delegate void ReadCashShopTableTStoreCompletedEventHandler(object sender, ReadCashShopTableTStoreCompletedEventArgs e);
/// <summary>
/// e.Result yields o_ReadEventDungeonInfo after a successful call.
/// </summary>
public delegate void ReadEventDungeonInfoCompletedEventHandler(object sender, ReadEventDungeonInfoCompletedEventArgs e);
/// <summary>
/// Handlers read a MailBoxShopInfo array from e.Result once e.Error is null.
/// </summary>
public delegate void ReadMailShopTableCompletedEventHandler(object sender, ReadMailShopTableCompletedEventArgs e);
/// <summary>
/// Delivers a PackageItem array through e.Result after checking e.Error.
/// </summary>
public delegate void ReadPackageInfoCompletedEventHandler(object sender, ReadPackageInfoCompletedEventArgs e);
public delegate void ReadPackageListCompletedEventHandler(object sender, ReadPackageListCompletedEventArgs e);
/// <summary>
/// Result type is a ShopInfo array, unlike the Tab array of the whole-table call below.
/// </summary>
public delegate void ReadShopTableCompletedEventHandler(object sender, ReadShopTableCompletedEventArgs e);
/// <summary>
/// e.Result yields a Tab array once the call succeeded.
/// </summary>
public delegate void ReadShopTableWholeCompletedEventHandler(object sender, ReadShopTableWholeCompletedEventArgs e);
/// <summary>
/// Handlers read o_ReadSpecialAttendEventInfo from e.Result; the type says Info where the call says
/// Table.
/// </summary>
public delegate void ReadSpecialAttendEventTableCompletedEventHandler(object sender, ReadSpecialAttendEventTableCompletedEventArgs e);
/// <summary>
/// The reply is a raw byte array in e.Result; any decoding is left to the handler.
/// </summary>
public delegate void SP_CALL_RAWCompletedEventHandler(object sender, SP_CALL_RAWCompletedEventArgs e);
/// <summary>
/// Also a raw byte array in e.Result, with its own args class separate from SP_CALL_RAW's.
/// </summary>
public delegate void SP_CALL_RAW_GAMECompletedEventHandler(object sender, SP_CALL_RAW_GAMECompletedEventArgs e);
/// <summary>
/// Delivers o_upt_sd through e.Result after checking e.Error.
/// </summary>
public delegate void XcUptCompletedEventHandler(object sender, XcUptCompletedEventArgs e);
/// <summary>
/// Result type is o_ck_xc2, separate from the o_ck_xc of the handler below.
/// </summary>
public delegate void XcVal2CompletedEventHandler(object sender, XcVal2CompletedEventArgs e);
/// <summary>
/// e.Result yields o_ck_xc once e.Error is null and e.Cancelled is false.
/// </summary>
public delegate void XcValCompletedEventHandler(object sender, XcValCompletedEventArgs e);

/// <summary>
/// Built only inside this assembly through the internal constructor; r is the raw reply array, and
/// e, c and s become Error, Cancelled and UserState on the base.
/// </summary>
public class GAME_EVENT_RCompletedEventArgs : WsdlCompletedEventArgs<o_game_event_r> { internal GAME_EVENT_RCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
public class GetPushServerCompletedEventArgs : WsdlCompletedEventArgs<o_pushserver_info> { internal GetPushServerCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
public class HDetectCompletedEventArgs : WsdlCompletedEventArgs<o_h_detect_log_c> { internal HDetectCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
/// <summary>
/// Result is a string, so r[0] must be a string or null for the cast to succeed.
/// </summary>
public class PUB_KEYCompletedEventArgs : WsdlCompletedEventArgs<string> { internal PUB_KEYCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
public class P_ARENA_BATTLE_RECORD_RCompletedEventArgs : WsdlCompletedEventArgs<o_arena_battle_record_r> { internal P_ARENA_BATTLE_RECORD_RCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
public class P_ARENA_BATTLE_RECORD_REWARD_UCompletedEventArgs : WsdlCompletedEventArgs<o_arena_battle_record_reward_u> { internal P_ARENA_BATTLE_RECORD_REWARD_UCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
public class P_ARENA_BATTLE_USER_RCompletedEventArgs : WsdlCompletedEventArgs<o_arena_battle_user_r> { internal P_ARENA_BATTLE_USER_RCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
public class P_ARENA_PVP_LEAGUE_ROUND_ENDCompletedEventArgs : WsdlCompletedEventArgs<o_arena_pvp_league_round_end> { internal P_ARENA_PVP_LEAGUE_ROUND_ENDCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
public class P_ARENA_PVP_LEAGUE_ROUND_STARTCompletedEventArgs : WsdlCompletedEventArgs<o_arena_pvp_league_round_start> { internal P_ARENA_PVP_LEAGUE_ROUND_STARTCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
public class P_ARENA_PVP_LEAGUE_ROUND_START_UCompletedEventArgs : WsdlCompletedEventArgs<o_arena_pvp_league_round_start_u> { internal P_ARENA_PVP_LEAGUE_ROUND_START_UCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
public class P_ARENA_PVP_RECORD_RESET_UCompletedEventArgs : WsdlCompletedEventArgs<o_arena_pvp_record_reset_u> { internal P_ARENA_PVP_RECORD_RESET_UCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
public class P_ARENA_PVP_REWARD_UCompletedEventArgs : WsdlCompletedEventArgs<o_arena_pvp_reward_u> { internal P_ARENA_PVP_REWARD_UCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
public class P_ARENA_PVP_ROUND_ENDCompletedEventArgs : WsdlCompletedEventArgs<o_arena_pvp_round_end> { internal P_ARENA_PVP_ROUND_ENDCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
public class P_ARENA_PVP_ROUND_STARTCompletedEventArgs : WsdlCompletedEventArgs<o_arena_pvp_round_start> { internal P_ARENA_PVP_ROUND_STARTCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
public class P_ARENA_PVP_ROUND_START_UCompletedEventArgs : WsdlCompletedEventArgs<o_arena_pvp_round_start_u> { internal P_ARENA_PVP_ROUND_START_UCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
public class P_ARENA_REVENGE_END_UCompletedEventArgs : WsdlCompletedEventArgs<o_arena_revenge_end_u> { internal P_ARENA_REVENGE_END_UCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
public class P_ARENA_REVENGE_START_UCompletedEventArgs : WsdlCompletedEventArgs<o_arena_revenge_start_u> { internal P_ARENA_REVENGE_START_UCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
public class P_ARENA_ROUND_CCompletedEventArgs : WsdlCompletedEventArgs<o_arena_round_c> { internal P_ARENA_ROUND_CCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
public class P_ARENA_ROUND_END_UCompletedEventArgs : WsdlCompletedEventArgs<o_arena_round_end_u> { internal P_ARENA_ROUND_END_UCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
public class P_ARENA_ROUND_KEEPWIN_UCompletedEventArgs : WsdlCompletedEventArgs<o_arena_round_keepwin_u> { internal P_ARENA_ROUND_KEEPWIN_UCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
public class P_ARENA_ROUND_START_UCompletedEventArgs : WsdlCompletedEventArgs<o_arena_round_start_u> { internal P_ARENA_ROUND_START_UCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
public class P_ARENA_VICTORY_MESSAGE_UCompletedEventArgs : WsdlCompletedEventArgs<o_arena_victory_message_u> { internal P_ARENA_VICTORY_MESSAGE_UCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
public class P_BOSS_HELPER_RECORD_DCompletedEventArgs : WsdlCompletedEventArgs<o_boss_helper_record_d> { internal P_BOSS_HELPER_RECORD_DCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
public class P_BOSS_HELPER_RECORD_RCompletedEventArgs : WsdlCompletedEventArgs<o_boss_helper_record_r> { internal P_BOSS_HELPER_RECORD_RCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
public class P_CHARACTER_CREATE_BUYCompletedEventArgs : WsdlCompletedEventArgs<o_character_create_buy> { internal P_CHARACTER_CREATE_BUYCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
/// <summary>
/// Element 0 of r must be an o_character_create_buy_10_v18, or reading Result throws
/// InvalidCastException.
/// </summary>
public class P_CHARACTER_CREATE_BUY_10CompletedEventArgs : WsdlCompletedEventArgs<o_character_create_buy_10_v18> { internal P_CHARACTER_CREATE_BUY_10CompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
public class P_CHARACTER_DELETECompletedEventArgs : WsdlCompletedEventArgs<o_character_delete> { internal P_CHARACTER_DELETECompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
public class P_CHARACTER_ENCHANT_UDCompletedEventArgs : WsdlCompletedEventArgs<o_character_enchant_ud> { internal P_CHARACTER_ENCHANT_UDCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
public class P_CHARACTER_EVOLUTION_CDCompletedEventArgs : WsdlCompletedEventArgs<o_character_evolution_cd> { internal P_CHARACTER_EVOLUTION_CDCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
public class P_CHARACTER_EVOLUTION_CHOICE_UCompletedEventArgs : WsdlCompletedEventArgs<o_character_evolution_choice_u> { internal P_CHARACTER_EVOLUTION_CHOICE_UCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
public class P_CHARACTER_EVOLUTION_RETRY_UCompletedEventArgs : WsdlCompletedEventArgs<o_character_evolution_retry_u> { internal P_CHARACTER_EVOLUTION_RETRY_UCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
public class P_CHARACTER_ILLUST_CHECK_UCompletedEventArgs : WsdlCompletedEventArgs<o_character_illust_check_u> { internal P_CHARACTER_ILLUST_CHECK_UCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
public class P_CHARACTER_LEVELEXP_UCompletedEventArgs : WsdlCompletedEventArgs<o_character_levelexp_u> { internal P_CHARACTER_LEVELEXP_UCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
public class P_CHARACTER_PARTY_AUTODECK_UCompletedEventArgs : WsdlCompletedEventArgs<o_character_party_autodeck_u> { internal P_CHARACTER_PARTY_AUTODECK_UCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
public class P_CHARACTER_PARTY_DCompletedEventArgs : WsdlCompletedEventArgs<o_character_party_d> { internal P_CHARACTER_PARTY_DCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
public class P_CHARACTER_PARTY_GROUP_UCompletedEventArgs : WsdlCompletedEventArgs<o_character_party_group_u> { internal P_CHARACTER_PARTY_GROUP_UCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
public class P_CHARACTER_PARTY_RCompletedEventArgs : WsdlCompletedEventArgs<o_character_party_r> { internal P_CHARACTER_PARTY_RCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
public class P_CHARACTER_PARTY_SWAP_UCompletedEventArgs : WsdlCompletedEventArgs<o_character_party_swap_u> { internal P_CHARACTER_PARTY_SWAP_UCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
/// <summary>
/// T is o_character_party_u, so r[0] must be that type despite the V22 call name.
/// </summary>
public class P_CHARACTER_PARTY_U_V22CompletedEventArgs : WsdlCompletedEventArgs<o_character_party_u> { internal P_CHARACTER_PARTY_U_V22CompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
public class P_CHARACTER_RANDOM_LEVELEXP_UCompletedEventArgs : WsdlCompletedEventArgs<o_character_random_levelexp_u> { internal P_CHARACTER_RANDOM_LEVELEXP_UCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
/// <summary>
/// Reply element must be an o_character_read_v18 for Result's cast to succeed.
/// </summary>
public class P_CHARACTER_READCompletedEventArgs : WsdlCompletedEventArgs<o_character_read_v18> { internal P_CHARACTER_READCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
public class P_CHARACTER_RUNE_CCompletedEventArgs : WsdlCompletedEventArgs<o_character_rune_c> { internal P_CHARACTER_RUNE_CCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
public class P_CHARACTER_RUNE_DCompletedEventArgs : WsdlCompletedEventArgs<o_character_rune_d> { internal P_CHARACTER_RUNE_DCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
public class P_CHARACTER_RUNE_RCompletedEventArgs : WsdlCompletedEventArgs<o_character_rune_r> { internal P_CHARACTER_RUNE_RCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
public class P_CHARACTER_RUNE_UCompletedEventArgs : WsdlCompletedEventArgs<o_character_rune_u> { internal P_CHARACTER_RUNE_UCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
public class P_CHARACTER_SOUL_STONE_GACHA_CHOICE_UCompletedEventArgs : WsdlCompletedEventArgs<o_character_soulstone_gacha_choice_u> { internal P_CHARACTER_SOUL_STONE_GACHA_CHOICE_UCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
public class P_CHARACTER_TRANSCENDENCE_UDCompletedEventArgs : WsdlCompletedEventArgs<o_character_transcendence_ud> { internal P_CHARACTER_TRANSCENDENCE_UDCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
public class P_CLANNER_ATTEND_AND_REWARD_CUCompletedEventArgs : WsdlCompletedEventArgs<o_clanner_attend_and_reward_cu> { internal P_CLANNER_ATTEND_AND_REWARD_CUCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
public class P_CLANNER_BOSS_INFO_RCompletedEventArgs : WsdlCompletedEventArgs<o_clanner_boss_info_r> { internal P_CLANNER_BOSS_INFO_RCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
public class P_CLANNER_BOSS_PLAYERS_RCompletedEventArgs : WsdlCompletedEventArgs<o_clanner_boss_players_r> { internal P_CLANNER_BOSS_PLAYERS_RCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
public class P_CLANNER_BOSS_REWARD_INFO_UCompletedEventArgs : WsdlCompletedEventArgs<o_clanner_boss_reward_info_u> { internal P_CLANNER_BOSS_REWARD_INFO_UCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
public class P_CLANNER_CHANGE_MASTERCompletedEventArgs : WsdlCompletedEventArgs<o_clanner_change_master> { internal P_CLANNER_CHANGE_MASTERCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
public class P_CLANNER_CHANGE_MASTER_DIVECompletedEventArgs : WsdlCompletedEventArgs<o_clanner_change_master_dive> { internal P_CLANNER_CHANGE_MASTER_DIVECompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
public class P_CLANNER_GAME_PLAY_BOARD_RCompletedEventArgs : WsdlCompletedEventArgs<o_clanner_game_play_board_r> { internal P_CLANNER_GAME_PLAY_BOARD_RCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
public class P_CLANNER_INFO_UCompletedEventArgs : WsdlCompletedEventArgs<o_clanner_info_u> { internal P_CLANNER_INFO_UCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
public class P_CLANNER_KICKCompletedEventArgs : WsdlCompletedEventArgs<o_clanner_kick> { internal P_CLANNER_KICKCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
public class P_CLANNER_LOGINCompletedEventArgs : WsdlCompletedEventArgs<o_clanner_login> { internal P_CLANNER_LOGINCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
public class P_CLANNER_MESSAGE_UPDATECompletedEventArgs : WsdlCompletedEventArgs<o_clanner_message_update> { internal P_CLANNER_MESSAGE_UPDATECompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
public class P_CLANNER_NICKNAME_UCompletedEventArgs : WsdlCompletedEventArgs<o_clanner_nickname_u> { internal P_CLANNER_NICKNAME_UCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
public class P_CLANNER_READ_ALLCompletedEventArgs : WsdlCompletedEventArgs<o_clanner_read_all> { internal P_CLANNER_READ_ALLCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
public class P_CLANNER_SUBMASTER_UCompletedEventArgs : WsdlCompletedEventArgs<o_clanner_submaster_u> { internal P_CLANNER_SUBMASTER_UCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
public class P_CLANNER_TOWER_REWARD_INFO_UCompletedEventArgs : WsdlCompletedEventArgs<o_clanner_tower_reward_info_u> { internal P_CLANNER_TOWER_REWARD_INFO_UCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
public class P_CLAN_APPLICATION_ACCEPTCompletedEventArgs : WsdlCompletedEventArgs<o_clan_application_accept> { internal P_CLAN_APPLICATION_ACCEPTCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
public class P_CLAN_APPLICATION_READCompletedEventArgs : WsdlCompletedEventArgs<o_clan_application_read> { internal P_CLAN_APPLICATION_READCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
public class P_CLAN_APPLICATION_REJECTCompletedEventArgs : WsdlCompletedEventArgs<o_clan_application_reject> { internal P_CLAN_APPLICATION_REJECTCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
public class P_CLAN_APPLICATION_SUBMIT_CANCELCompletedEventArgs : WsdlCompletedEventArgs<o_clan_application_submit_cancel> { internal P_CLAN_APPLICATION_SUBMIT_CANCELCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
public class P_CLAN_APPLICATION_SUBMIT_OR_JOINCompletedEventArgs : WsdlCompletedEventArgs<o_clan_application_submit_or_join> { internal P_CLAN_APPLICATION_SUBMIT_OR_JOINCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
public class P_CLAN_BOSS_ENDCompletedEventArgs : WsdlCompletedEventArgs<o_clan_boss_end> { internal P_CLAN_BOSS_ENDCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
public class P_CLAN_BOSS_STARTCompletedEventArgs : WsdlCompletedEventArgs<o_clan_boss_start> { internal P_CLAN_BOSS_STARTCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
public class P_CLAN_BUFF_CCompletedEventArgs : WsdlCompletedEventArgs<o_clan_buff_c> { internal P_CLAN_BUFF_CCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
public class P_CLAN_BUFF_RCompletedEventArgs : WsdlCompletedEventArgs<o_clan_buff_r> { internal P_CLAN_BUFF_RCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
public class P_CLAN_CREATECompletedEventArgs : WsdlCompletedEventArgs<o_clan_create> { internal P_CLAN_CREATECompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
public class P_CLAN_DESTROYCompletedEventArgs : WsdlCompletedEventArgs<o_clan_destroy> { internal P_CLAN_DESTROYCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
public class P_CLAN_GRADE_UPCompletedEventArgs : WsdlCompletedEventArgs<o_clan_grade_up> { internal P_CLAN_GRADE_UPCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
public class P_CLAN_INFO_UCompletedEventArgs : WsdlCompletedEventArgs<o_clan_info_u> { internal P_CLAN_INFO_UCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
public class P_CLAN_LEAVECompletedEventArgs : WsdlCompletedEventArgs<o_clan_leave> { internal P_CLAN_LEAVECompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
public class P_CLAN_MISSION_CLEAR_INFO_RCompletedEventArgs : WsdlCompletedEventArgs<o_clan_mission_clear_info_r> { internal P_CLAN_MISSION_CLEAR_INFO_RCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
public class P_CLAN_NAME_CHANGECompletedEventArgs : WsdlCompletedEventArgs<o_clan_name_change> { internal P_CLAN_NAME_CHANGECompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
public class P_CLAN_NAME_CHECKCompletedEventArgs : WsdlCompletedEventArgs<o_clan_name_check> { internal P_CLAN_NAME_CHECKCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
public class P_CLAN_READCompletedEventArgs : WsdlCompletedEventArgs<o_clan_read> { internal P_CLAN_READCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
public class P_CLAN_RECOMMEND_SEARCHCompletedEventArgs : WsdlCompletedEventArgs<o_clan_recommend_search> { internal P_CLAN_RECOMMEND_SEARCHCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
public class P_CLAN_SEARCHCompletedEventArgs : WsdlCompletedEventArgs<o_clan_search> { internal P_CLAN_SEARCHCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
public class P_CLAN_SHOP_ARRANGE_CCompletedEventArgs : WsdlCompletedEventArgs<o_clan_shop_arrange_c> { internal P_CLAN_SHOP_ARRANGE_CCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
public class P_CLAN_SHOP_ARRANGE_RCompletedEventArgs : WsdlCompletedEventArgs<o_clan_shop_arrange_r> { internal P_CLAN_SHOP_ARRANGE_RCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
public class P_CLAN_SHOP_BUY_BUFF_CCompletedEventArgs : WsdlCompletedEventArgs<o_clan_shop_buy_buff_c> { internal P_CLAN_SHOP_BUY_BUFF_CCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
public class P_CLAN_SHOP_BUY_COUNT_UCompletedEventArgs : WsdlCompletedEventArgs<o_clan_shop_buy_count_u> { internal P_CLAN_SHOP_BUY_COUNT_UCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
public class P_CLAN_SHOP_BUY_DETAIL_UCompletedEventArgs : WsdlCompletedEventArgs<o_clan_shop_buy_detail_u> { internal P_CLAN_SHOP_BUY_DETAIL_UCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
public class P_CLAN_SHOP_BUY_PLAYCOIN_UCompletedEventArgs : WsdlCompletedEventArgs<o_clan_shop_buy_playcoin_u> { internal P_CLAN_SHOP_BUY_PLAYCOIN_UCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
public class P_CLAN_SHOP_PESTER_RCompletedEventArgs : WsdlCompletedEventArgs<o_clan_shop_pester_r> { internal P_CLAN_SHOP_PESTER_RCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
public class P_CLAN_TOWER_ENDCompletedEventArgs : WsdlCompletedEventArgs<o_clan_tower_end> { internal P_CLAN_TOWER_ENDCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
/// <summary>
/// Shares T with the other round reward args, so code taking o_game_round_reward_v19 serves all
/// six.
/// </summary>
public class P_CLAN_TOWER_REWARDCompletedEventArgs : WsdlCompletedEventArgs<o_game_round_reward_v19> { internal P_CLAN_TOWER_REWARDCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
public class P_CLAN_TOWER_STARTCompletedEventArgs : WsdlCompletedEventArgs<o_clan_tower_start> { internal P_CLAN_TOWER_STARTCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
public class P_CURRENT_PARTY_CHAR_INFOS_RCompletedEventArgs : WsdlCompletedEventArgs<o_current_party_char_infos_r> { internal P_CURRENT_PARTY_CHAR_INFOS_RCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
public class P_DEBUG_RESET_POINTCompletedEventArgs : WsdlCompletedEventArgs<o_debug_reset_point> { internal P_DEBUG_RESET_POINTCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
public class P_FRIEND_BATTLE_ENDCompletedEventArgs : WsdlCompletedEventArgs<o_friend_battle_end> { internal P_FRIEND_BATTLE_ENDCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
/// <summary>
/// r[0] must hold an o_friend_battle_start_v25 when Result is read.
/// </summary>
public class P_FRIEND_BATTLE_STARTCompletedEventArgs : WsdlCompletedEventArgs<o_friend_battle_start_v25> { internal P_FRIEND_BATTLE_STARTCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
public class P_FRIEND_DELETECompletedEventArgs : WsdlCompletedEventArgs<o_friend_delete> { internal P_FRIEND_DELETECompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
public class P_FRIEND_HELP_REWARD_UCompletedEventArgs : WsdlCompletedEventArgs<o_friend_help_reward_u> { internal P_FRIEND_HELP_REWARD_UCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
public class P_FRIEND_INVITE_GAME_CUCompletedEventArgs : WsdlCompletedEventArgs<o_friend_invite_game_cu> { internal P_FRIEND_INVITE_GAME_CUCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
public class P_FRIEND_INVITE_GAME_RCompletedEventArgs : WsdlCompletedEventArgs<o_friend_invite_game_r> { internal P_FRIEND_INVITE_GAME_RCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
/// <summary>
/// T is o_friend_read_v25; a reply of the platform read type would fail the cast.
/// </summary>
public class P_FRIEND_READCompletedEventArgs : WsdlCompletedEventArgs<o_friend_read_v25> { internal P_FRIEND_READCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
/// <summary>
/// T is o_friend_read_platform even though the class name carries v24.
/// </summary>
public class P_FRIEND_READ_PLATFORM_v24CompletedEventArgs : WsdlCompletedEventArgs<o_friend_read_platform> { internal P_FRIEND_READ_PLATFORM_v24CompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
public class P_FRIEND_REQUEST_ADDCompletedEventArgs : WsdlCompletedEventArgs<o_friend_request_add> { internal P_FRIEND_REQUEST_ADDCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
public class P_FRIEND_REQUEST_DELETECompletedEventArgs : WsdlCompletedEventArgs<o_friend_request_delete> { internal P_FRIEND_REQUEST_DELETECompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
public class P_FRIEND_REQUEST_READCompletedEventArgs : WsdlCompletedEventArgs<o_friend_request_read> { internal P_FRIEND_REQUEST_READCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
public class P_FRIEND_SEARCH_NICKNAMECompletedEventArgs : WsdlCompletedEventArgs<o_friend_search_nickname> { internal P_FRIEND_SEARCH_NICKNAMECompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
public class P_FRIEND_SENDED_REQUEST_DCompletedEventArgs : WsdlCompletedEventArgs<o_friend_sended_request_d> { internal P_FRIEND_SENDED_REQUEST_DCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
/// <summary>
/// Element 0 must be an o_friend_sended_request_read_v25 for Result to return.
/// </summary>
public class P_FRIEND_SENDED_REQUEST_READCompletedEventArgs : WsdlCompletedEventArgs<o_friend_sended_request_read_v25> { internal P_FRIEND_SENDED_REQUEST_READCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
public class P_FRIEND_TAG_CUCompletedEventArgs : WsdlCompletedEventArgs<o_friend_tag_cu_v25> { internal P_FRIEND_TAG_CUCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
public class P_FRIEND_TAG_RCompletedEventArgs : WsdlCompletedEventArgs<o_friend_tag_r_v25> { internal P_FRIEND_TAG_RCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
public class P_GAME_ATTRIBUTE_ROUND_ENDCompletedEventArgs : WsdlCompletedEventArgs<o_game_attribute_round_end> { internal P_GAME_ATTRIBUTE_ROUND_ENDCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
/// <summary>
/// Same T as the tower, pig, wave and plain round reward args.
/// </summary>
public class P_GAME_ATTRIBUTE_ROUND_REWARDCompletedEventArgs : WsdlCompletedEventArgs<o_game_round_reward_v19> { internal P_GAME_ATTRIBUTE_ROUND_REWARDCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
public class P_GAME_ATTRIBUTE_ROUND_STARTCompletedEventArgs : WsdlCompletedEventArgs<o_game_attribute_round_start> { internal P_GAME_ATTRIBUTE_ROUND_STARTCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
public class P_GAME_EVENT_DUNGEON_ROUND_ENDCompletedEventArgs : WsdlCompletedEventArgs<o_game_event_dungeon_round_end> { internal P_GAME_EVENT_DUNGEON_ROUND_ENDCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
public class P_GAME_EVENT_DUNGEON_ROUND_STARTCompletedEventArgs : WsdlCompletedEventArgs<o_game_event_dungeon_round_start> { internal P_GAME_EVENT_DUNGEON_ROUND_STARTCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
public class P_GAME_MISSION_CLEAR_INFO_READCompletedEventArgs : WsdlCompletedEventArgs<o_game_mission_clear_info_read_v18> { internal P_GAME_MISSION_CLEAR_INFO_READCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
public class P_GAME_PIG_ROUND_ENDCompletedEventArgs : WsdlCompletedEventArgs<o_game_pig_round_end> { internal P_GAME_PIG_ROUND_ENDCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
/// <summary>
/// The pig reward reuses o_game_round_reward_v19 rather than a pig-specific type.
/// </summary>
public class P_GAME_PIG_ROUND_REWARDCompletedEventArgs : WsdlCompletedEventArgs<o_game_round_reward_v19> { internal P_GAME_PIG_ROUND_REWARDCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
public class P_GAME_PIG_ROUND_STARTCompletedEventArgs : WsdlCompletedEventArgs<o_game_pig_round_start> { internal P_GAME_PIG_ROUND_STARTCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
/// <summary>
/// T is o_game_play_board_r, with no V21 suffix on the reply type.
/// </summary>
public class P_GAME_PLAY_BOARD_R_V21CompletedEventArgs : WsdlCompletedEventArgs<o_game_play_board_r> { internal P_GAME_PLAY_BOARD_R_V21CompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
public class P_GAME_RECORD_ADD_MONEY_USE_GEMSTONECompletedEventArgs : WsdlCompletedEventArgs<o_game_record_add_money_use_gemstone> { internal P_GAME_RECORD_ADD_MONEY_USE_GEMSTONECompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
public class P_GAME_RECORD_FRIENDSHIP_POINT_UCompletedEventArgs : WsdlCompletedEventArgs<o_game_record_friendship_point_u> { internal P_GAME_RECORD_FRIENDSHIP_POINT_UCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
public class P_GAME_RECORD_HISTORYFLAGS_UCompletedEventArgs : WsdlCompletedEventArgs<o_game_record_historyflags_u> { internal P_GAME_RECORD_HISTORYFLAGS_UCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
public class P_GAME_RECORD_MAXCHAR_SLOT_UCompletedEventArgs : WsdlCompletedEventArgs<o_game_record_maxchar_slot_u> { internal P_GAME_RECORD_MAXCHAR_SLOT_UCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
/// <summary>
/// r[0] must be an o_game_record_playcoin_max_u_v19 when Result is read.
/// </summary>
public class P_GAME_RECORD_PLAYCOIN_MAX_UCompletedEventArgs : WsdlCompletedEventArgs<o_game_record_playcoin_max_u_v19> { internal P_GAME_RECORD_PLAYCOIN_MAX_UCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
public class P_GAME_RECORD_RANKING_REWARD_CCompletedEventArgs : WsdlCompletedEventArgs<o_game_record_ranking_reward_c> { internal P_GAME_RECORD_RANKING_REWARD_CCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
public class P_GAME_RECORD_RANK_RESET_UCompletedEventArgs : WsdlCompletedEventArgs<o_game_record_rank_reset_u> { internal P_GAME_RECORD_RANK_RESET_UCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
public class P_GAME_ROUND_ENDCompletedEventArgs : WsdlCompletedEventArgs<o_game_round_end> { internal P_GAME_ROUND_ENDCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
/// <summary>
/// T matches the _v25 args on the next line, so both revival replies have one type.
/// </summary>
public class P_GAME_ROUND_REVIVAL_BYGEMCompletedEventArgs : WsdlCompletedEventArgs<o_game_round_revival_bygem> { internal P_GAME_ROUND_REVIVAL_BYGEMCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
/// <summary>
/// Same T as the args above; only the class differs.
/// </summary>
public class P_GAME_ROUND_REVIVAL_BYGEM_v25CompletedEventArgs : WsdlCompletedEventArgs<o_game_round_revival_bygem> { internal P_GAME_ROUND_REVIVAL_BYGEM_v25CompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
/// <summary>
/// The plain round reward shares o_game_round_reward_v19 with the five other reward args.
/// </summary>
public class P_GAME_ROUND_REWARDCompletedEventArgs : WsdlCompletedEventArgs<o_game_round_reward_v19> { internal P_GAME_ROUND_REWARDCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
public class P_GAME_ROUND_REWARD_BYGEMCompletedEventArgs : WsdlCompletedEventArgs<o_game_round_reward_bygem> { internal P_GAME_ROUND_REWARD_BYGEMCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
/// <summary>
/// Element 0 must be an o_game_round_start_v19 for Result's cast.
/// </summary>
public class P_GAME_ROUND_STARTCompletedEventArgs : WsdlCompletedEventArgs<o_game_round_start_v19> { internal P_GAME_ROUND_STARTCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
public class P_GAME_SKILL_MAX_DAMAGE_LOG_CCompletedEventArgs : WsdlCompletedEventArgs<o_game_skill_max_damage_log_c> { internal P_GAME_SKILL_MAX_DAMAGE_LOG_CCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
public class P_GAME_TOWER_ROUND_ENDCompletedEventArgs : WsdlCompletedEventArgs<o_game_tower_round_end> { internal P_GAME_TOWER_ROUND_ENDCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
/// <summary>
/// Tower reward also yields o_game_round_reward_v19.
/// </summary>
public class P_GAME_TOWER_ROUND_REWARDCompletedEventArgs : WsdlCompletedEventArgs<o_game_round_reward_v19> { internal P_GAME_TOWER_ROUND_REWARDCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
public class P_GAME_TOWER_ROUND_STARTCompletedEventArgs : WsdlCompletedEventArgs<o_game_tower_round_start> { internal P_GAME_TOWER_ROUND_STARTCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
/// <summary>
/// T is o_wave_round_end_u, named without the game prefix.
/// </summary>
public class P_GAME_WAVE_ROUND_END_UCompletedEventArgs : WsdlCompletedEventArgs<o_wave_round_end_u> { internal P_GAME_WAVE_ROUND_END_UCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
/// <summary>
/// T is o_game_wave_round_end_v25 though the class name says v20.
/// </summary>
public class P_GAME_WAVE_ROUND_END_v20CompletedEventArgs : WsdlCompletedEventArgs<o_game_wave_round_end_v25> { internal P_GAME_WAVE_ROUND_END_v20CompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
/// <summary>
/// Wave reward shares o_game_round_reward_v19 as well.
/// </summary>
public class P_GAME_WAVE_ROUND_REWARDCompletedEventArgs : WsdlCompletedEventArgs<o_game_round_reward_v19> { internal P_GAME_WAVE_ROUND_REWARDCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
/// <summary>
/// Element 0 must be an o_game_wave_round_start_v25.
/// </summary>
public class P_GAME_WAVE_ROUND_STARTCompletedEventArgs : WsdlCompletedEventArgs<o_game_wave_round_start_v25> { internal P_GAME_WAVE_ROUND_STARTCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
public class P_GAME_WAVE_ROUND_START_UCompletedEventArgs : WsdlCompletedEventArgs<o_wave_round_start_u> { internal P_GAME_WAVE_ROUND_START_UCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
/// <summary>
/// T is o_get_and_update_wave_ranking, a longer name than the class's RANK.
/// </summary>
public class P_GET_AND_UPDATE_WAVE_RANKCompletedEventArgs : WsdlCompletedEventArgs<o_get_and_update_wave_ranking> { internal P_GET_AND_UPDATE_WAVE_RANKCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
public class P_GET_GAME_ATTRIBUTE_DATACompletedEventArgs : WsdlCompletedEventArgs<o_get_game_attribute_data> { internal P_GET_GAME_ATTRIBUTE_DATACompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
public class P_GET_PVP_BLOCK_CHAR_INFOCompletedEventArgs : WsdlCompletedEventArgs<o_get_pvp_block_char_info> { internal P_GET_PVP_BLOCK_CHAR_INFOCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
public class P_GET_PVP_IPCompletedEventArgs : WsdlCompletedEventArgs<o_get_pvp_ip> { internal P_GET_PVP_IPCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
/// <summary>
/// T carries a _c suffix absent from the class name.
/// </summary>
public class P_HERO_OPTION_VALUE_LOGCompletedEventArgs : WsdlCompletedEventArgs<o_hero_option_value_log_c> { internal P_HERO_OPTION_VALUE_LOGCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
/// <summary>
/// T is o_mailbox_attend_event_reward_c; the EVENT_ATTEND args below use a different type.
/// </summary>
public class P_MAILBOX_ATTEND_EVENT_REWARD_CCompletedEventArgs : WsdlCompletedEventArgs<o_mailbox_attend_event_reward_c> { internal P_MAILBOX_ATTEND_EVENT_REWARD_CCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
public class P_MAILBOX_CHAR_MAXLEVEL_REWARD_CCompletedEventArgs : WsdlCompletedEventArgs<o_mailbox_char_maxlevel_reward_c> { internal P_MAILBOX_CHAR_MAXLEVEL_REWARD_CCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
public class P_MAILBOX_CHAR_REWARD_DCompletedEventArgs : WsdlCompletedEventArgs<o_mailbox_char_reward_d> { internal P_MAILBOX_CHAR_REWARD_DCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
/// <summary>
/// T is o_mailbox_clan_point_reward_d, not a clan_reward type.
/// </summary>
public class P_MAILBOX_CLAN_REWARD_DCompletedEventArgs : WsdlCompletedEventArgs<o_mailbox_clan_point_reward_d> { internal P_MAILBOX_CLAN_REWARD_DCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
public class P_MAILBOX_DAILYGEM_REWARD_CCompletedEventArgs : WsdlCompletedEventArgs<o_mailbox_dailygem_reward_c> { internal P_MAILBOX_DAILYGEM_REWARD_CCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
/// <summary>
/// T is o_mailbox_attend_reward_c, not the attend_event type above.
/// </summary>
public class P_MAILBOX_EVENT_ATTEND_REWARD_CCompletedEventArgs : WsdlCompletedEventArgs<o_mailbox_attend_reward_c> { internal P_MAILBOX_EVENT_ATTEND_REWARD_CCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
public class P_MAILBOX_EVENT_COIN_SHOP_CCompletedEventArgs : WsdlCompletedEventArgs<o_mailbox_event_coin_shop_c> { internal P_MAILBOX_EVENT_COIN_SHOP_CCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
/// <summary>
/// T is o_mailbox_friend_gift_c, singular friend.
/// </summary>
public class P_MAILBOX_FRIENDS_GIFT_CCompletedEventArgs : WsdlCompletedEventArgs<o_mailbox_friend_gift_c> { internal P_MAILBOX_FRIENDS_GIFT_CCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
public class P_MAILBOX_INVITE_CODE_UCompletedEventArgs : WsdlCompletedEventArgs<o_mailbox_invite_code_u> { internal P_MAILBOX_INVITE_CODE_UCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
public class P_MAILBOX_POINT_REWARD_DCompletedEventArgs : WsdlCompletedEventArgs<o_mailbox_point_reward_d> { internal P_MAILBOX_POINT_REWARD_DCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
public class P_MAILBOX_PUSH_REWARD_CCompletedEventArgs : WsdlCompletedEventArgs<o_mailbox_push_reward_c> { internal P_MAILBOX_PUSH_REWARD_CCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
public class P_MAILBOX_RCompletedEventArgs : WsdlCompletedEventArgs<o_mailbox_r> { internal P_MAILBOX_RCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
/// <summary>
/// T is o_buff_c, without a member prefix.
/// </summary>
public class P_MEMBER_BUFF_CCompletedEventArgs : WsdlCompletedEventArgs<o_buff_c> { internal P_MEMBER_BUFF_CCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
public class P_MEMBER_BUFF_RCompletedEventArgs : WsdlCompletedEventArgs<o_member_buff_r> { internal P_MEMBER_BUFF_RCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
/// <summary>
/// Element 0 must be an o_member_login_v25 for Result to return.
/// </summary>
public class P_MEMBER_LOGINCompletedEventArgs : WsdlCompletedEventArgs<o_member_login_v25> { internal P_MEMBER_LOGINCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
public class P_MEMBER_RUNE_COMPOSECompletedEventArgs : WsdlCompletedEventArgs<o_member_rune_compose> { internal P_MEMBER_RUNE_COMPOSECompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
public class P_MEMBER_RUNE_CONVERTCompletedEventArgs : WsdlCompletedEventArgs<o_member_rune_convert> { internal P_MEMBER_RUNE_CONVERTCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
public class P_MEMBER_RUNE_DCompletedEventArgs : WsdlCompletedEventArgs<o_member_rune_d> { internal P_MEMBER_RUNE_DCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
public class P_MEMBER_RUNE_EVOLUTIONCompletedEventArgs : WsdlCompletedEventArgs<o_member_rune_evolution> { internal P_MEMBER_RUNE_EVOLUTIONCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
/// <summary>
/// T is o_member_rune_cu; the gacha word appears only in the class name.
/// </summary>
public class P_MEMBER_RUNE_GACHA_CUCompletedEventArgs : WsdlCompletedEventArgs<o_member_rune_cu> { internal P_MEMBER_RUNE_GACHA_CUCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
public class P_MEMBER_RUNE_GACHA_CU_10CompletedEventArgs : WsdlCompletedEventArgs<o_member_rune_cu_10> { internal P_MEMBER_RUNE_GACHA_CU_10CompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
public class P_MEMBER_RUNE_RCompletedEventArgs : WsdlCompletedEventArgs<o_member_rune_r> { internal P_MEMBER_RUNE_RCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
public class P_MEMBER_USE_GEMSTONE_FOR_POTIONCompletedEventArgs : WsdlCompletedEventArgs<o_member_use_gemstone_for_potion> { internal P_MEMBER_USE_GEMSTONE_FOR_POTIONCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
public class P_MEMBER_VIP_GRADE_UCompletedEventArgs : WsdlCompletedEventArgs<o_member_vip_grade_u> { internal P_MEMBER_VIP_GRADE_UCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
public class P_MINOR_ARENA_BATTLE_USER_RCompletedEventArgs : WsdlCompletedEventArgs<o_minor_arena_battle_user_r> { internal P_MINOR_ARENA_BATTLE_USER_RCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
public class P_MINOR_ARENA_ROUND_CCompletedEventArgs : WsdlCompletedEventArgs<o_minor_arena_round_c> { internal P_MINOR_ARENA_ROUND_CCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
public class P_MINOR_ARENA_ROUND_END_UCompletedEventArgs : WsdlCompletedEventArgs<o_minor_arena_round_end_u> { internal P_MINOR_ARENA_ROUND_END_UCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
public class P_MINOR_ARENA_ROUND_START_UCompletedEventArgs : WsdlCompletedEventArgs<o_minor_arena_round_start_u> { internal P_MINOR_ARENA_ROUND_START_UCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
public class P_NOTICE_READER_AND_MAILBOX_CCompletedEventArgs : WsdlCompletedEventArgs<o_notice_reader_and_mailbox_c> { internal P_NOTICE_READER_AND_MAILBOX_CCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
public class P_POPUP_EVENT_LOG_CCompletedEventArgs : WsdlCompletedEventArgs<o_popup_event_log_c> { internal P_POPUP_EVENT_LOG_CCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
public class P_READ_RECOMMEND_USERCompletedEventArgs : WsdlCompletedEventArgs<o_read_recommend_user> { internal P_READ_RECOMMEND_USERCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
public class P_TUTORIAL_ROUND_END_LOGCompletedEventArgs : WsdlCompletedEventArgs<o_tutorial_round_end_log_c> { internal P_TUTORIAL_ROUND_END_LOGCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
public class P_TUTORIAL_ROUND_START_LOGCompletedEventArgs : WsdlCompletedEventArgs<o_tutorial_round_start_log_c> { internal P_TUTORIAL_ROUND_START_LOGCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
public class P_USER_CREATECompletedEventArgs : WsdlCompletedEventArgs<o_user_create> { internal P_USER_CREATECompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
public class P_USER_LEVEL_EXTENTION_RESETCompletedEventArgs : WsdlCompletedEventArgs<o_user_level_extention_reset> { internal P_USER_LEVEL_EXTENTION_RESETCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
public class P_USER_LEVEL_EXTENTION_USECompletedEventArgs : WsdlCompletedEventArgs<o_user_level_extention_use> { internal P_USER_LEVEL_EXTENTION_USECompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
/// <summary>
/// Same T as the EventArgs1 class on the next line; the two classes stay separate types.
/// </summary>
public class P_USER_LOGINCompletedEventArgs : WsdlCompletedEventArgs<o_user_login> { internal P_USER_LOGINCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
/// <summary>
/// Second args class for the login call, also yielding o_user_login.
/// </summary>
public class P_USER_LOGINCompletedEventArgs1 : WsdlCompletedEventArgs<o_user_login> { internal P_USER_LOGINCompletedEventArgs1(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
public class P_USER_METADATA_UCompletedEventArgs : WsdlCompletedEventArgs<o_user_metadata_u> { internal P_USER_METADATA_UCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
public class P_USER_OVERWRITECompletedEventArgs : WsdlCompletedEventArgs<o_user_overwrite> { internal P_USER_OVERWRITECompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
public class P_USER_OVERWRITE_VERIFYCompletedEventArgs : WsdlCompletedEventArgs<o_user_overwrite_verify> { internal P_USER_OVERWRITE_VERIFYCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
public class P_USER_RESTRICTION_RCompletedEventArgs : WsdlCompletedEventArgs<o_user_restriction_r> { internal P_USER_RESTRICTION_RCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
public class P_USER_UNREGISTERCompletedEventArgs : WsdlCompletedEventArgs<o_user_unregister> { internal P_USER_UNREGISTERCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
/// <summary>
/// Same T as the EventArgs1 class below.
/// </summary>
public class P_USER_UPDATE_NICKNAMECompletedEventArgs : WsdlCompletedEventArgs<o_user_update_nickname> { internal P_USER_UPDATE_NICKNAMECompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
/// <summary>
/// Second args class for the nickname update, also yielding o_user_update_nickname.
/// </summary>
public class P_USER_UPDATE_NICKNAMECompletedEventArgs1 : WsdlCompletedEventArgs<o_user_update_nickname> { internal P_USER_UPDATE_NICKNAMECompletedEventArgs1(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
/// <summary>
/// Result is a string array; r[0] must be string[] or null.
/// </summary>
public class READ_CLAN_ACTION_LOGCompletedEventArgs : WsdlCompletedEventArgs<string[]> { internal READ_CLAN_ACTION_LOGCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
/// <summary>
/// Result is a CashShopInfo array, cast directly from r[0].
/// </summary>
public class ReadCashShopTableCompletedEventArgs : WsdlCompletedEventArgs<CashShopInfo[]> { internal ReadCashShopTableCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
public class ReadCashShopTableIOSCompletedEventArgs : WsdlCompletedEventArgs<CashShopInfoIOS[]> { internal ReadCashShopTableIOSCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
public class ReadCashShopTableKakaoCompletedEventArgs : WsdlCompletedEventArgs<CashShopInfoKakao[]> { internal ReadCashShopTableKakaoCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
public class ReadCashShopTableTStoreCompletedEventArgs : WsdlCompletedEventArgs<CashShopInfoTStore[]> { internal ReadCashShopTableTStoreCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
public class ReadEventDungeonInfoCompletedEventArgs : WsdlCompletedEventArgs<o_ReadEventDungeonInfo> { internal ReadEventDungeonInfoCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
public class ReadMailShopTableCompletedEventArgs : WsdlCompletedEventArgs<MailBoxShopInfo[]> { internal ReadMailShopTableCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
/// <summary>
/// Result is a PackageItem array taken from r[0].
/// </summary>
public class ReadPackageInfoCompletedEventArgs : WsdlCompletedEventArgs<PackageItem[]> { internal ReadPackageInfoCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
public class ReadShopTableCompletedEventArgs : WsdlCompletedEventArgs<ShopInfo[]> { internal ReadShopTableCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
/// <summary>
/// Result is a Tab array, the only args here with that element type.
/// </summary>
public class ReadShopTableWholeCompletedEventArgs : WsdlCompletedEventArgs<Tab[]> { internal ReadShopTableWholeCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
/// <summary>
/// T is o_ReadSpecialAttendEventInfo, named Info where the class says Table.
/// </summary>
public class ReadSpecialAttendEventTableCompletedEventArgs : WsdlCompletedEventArgs<o_ReadSpecialAttendEventInfo> { internal ReadSpecialAttendEventTableCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
/// <summary>
/// Result is the raw byte array from r[0], with no decoding applied.
/// </summary>
public class SP_CALL_RAWCompletedEventArgs : WsdlCompletedEventArgs<byte[]> { internal SP_CALL_RAWCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
/// <summary>
/// Also a raw byte array, separate from SP_CALL_RAW's args class.
/// </summary>
public class SP_CALL_RAW_GAMECompletedEventArgs : WsdlCompletedEventArgs<byte[]> { internal SP_CALL_RAW_GAMECompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
public class XcUptCompletedEventArgs : WsdlCompletedEventArgs<o_upt_sd> { internal XcUptCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
public class XcVal2CompletedEventArgs : WsdlCompletedEventArgs<o_ck_xc2> { internal XcVal2CompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
public class XcValCompletedEventArgs : WsdlCompletedEventArgs<o_ck_xc> { internal XcValCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }

// What every generated *CompletedEventArgs holds: the call's reply, read through Result.
public abstract class WsdlCompletedEventArgs<T> : AsyncCompletedEventArgs {
    /// <summary>
    /// The proxy's raw reply array; only element 0 is ever read.
    /// </summary>
    private object[] results;
    /// <summary>
    /// Exception, cancelled flag and user state go to AsyncCompletedEventArgs, which exposes them
    /// as Error, Cancelled and UserState; results is kept as given.
    /// </summary>
    protected WsdlCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
    /// <summary>
    /// RaiseExceptionIfNecessary throws TargetInvocationException wrapping Error when the call
    /// failed, or InvalidOperationException when it was cancelled, so handlers should test Error
    /// and Cancelled before touching Result. Otherwise element 0 is cast to T on every read, and a
    /// reply of another type throws InvalidCastException.
    /// </summary>
    public T Result { get { this.RaiseExceptionIfNecessary(); return ((T)(this.results[0])); } }
}
