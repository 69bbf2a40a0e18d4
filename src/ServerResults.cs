/// <summary>
/// o_result codes of the clan service that the guild screens tell apart; 0 is success.
/// </summary>
public enum Result
{
	SUCCESS = 0,
	NOT_EXISTS_CREW,
	ALREADY_EXISTS_CREW,
	NOT_EXISTS_CREW_MEMBER,
	NOT_EXISTS_CREW_MASTER,
	INVALID_SUBMASTER,
	NOT_EXISTS_APPLICATION,
	INSUFFICIENT_GOLD_AMOUNT,
	BAD_COMMENT_MESSAGE,
	EXISTS_WITHDRAWAL_LIMIT,
	INVALID_DELETE_CONDITION,
	ALREADY_EXISTS_ATTENDANCE,
	NOT_ENOUGH_CLAN_LOYALTY,
	NOT_ENOUGH_CREW_SCORE,
	NOT_ENOUGH_PLAYCOIN_QUOTA,
	NOT_ENOUGHT_COUNT,
	CREW_NOT_FOUND_CLAN_SHOP,
	NOT_FOUND_CLAN_SHOP_INFO,
	NOT_EXISTS_MISSION,
	NOT_EXISTS_MISSION_LOG,
	ALREADY_CLEAR_MISSION,
	REWARD_NOT_YET,
	NOT_EXISTS_SEQ_NO,
	INVALID_BOSS,
	NOT_EXISTS_CREW_BOSS,
	BUSY_CLANNER_BOSS,
	REGEN_COOLTIME,
	NOT_MATCHED_HELPER,
	NOT_EXISTS_BOSS_HELPER_REWARD_USER
}

/// <summary>
/// o_result codes of the game and arena services; 0 is success, SP_ERROR_NULL a procedure that
/// returned no row.
/// </summary>
public enum GameServerResult
{
	SUCCESS = 0,
	SP_ERROR_NULL = 1,
	RESULT_ARENA_BATTLERECORD_NOT_EXISTS = 2
}

/// <summary>
/// o_result codes of the community (friends) service; 0 is success.
/// </summary>
public enum eGameServerResultCode
{
	CommunityError_NONE = 0,
	CommunityError_Do_not_User_Exist,
	CommunityError_FRIEND_CNT_MAX,
	CommunityError_FRIEND_READ_EMPTY,
	CommunityError_FRIEND_REQUEST_Not,
	CommunityError_FRIEND_SENDER_HAS_NO_REQUEST,
	CommunityError_NOT_IN_FRIEND_LIST,
	CommunityError_TAG_SEND_WAIT_TIME
}

/// <summary>
/// How a stage's reward request ended: OK when it completed, Skip when it was not made or failed.
/// </summary>
public static class ChannelManager
{
	public enum Result
	{
		OK = 0,
		Skip = 2
	}
}
