/// <summary>
/// Named o_result codes. Each is its procedure's code (WebServiceErrorCode.Procedure) plus an
/// ordinal, as the literal codes in the callers are (e.g. 220820002 is P_MAILBOX_FRIEND_GIFT_C + 2).
/// </summary>
public enum WebErrorCode
{
    SUCCESS = 0,
    eErrorNone = 0,

    BAD_REQUEST = 100_000_001,
    INTERNAL_ERROR = 100_000_002,

    INVALID_FRIEND_GIFT = 220_820_001,
    TODAY_GIFT_QUOTA_EXCEED = 220_820_002,
    INVALID_ITEM = 220_820_003,
    INVALID_POINT_REWARD = 220_840_001,
    INVALID_CHARACTER_REWARD = 220_850_001,
    INVALID_PACKAGE = 220_850_002,
    INVALID_RUNE_REWARD = 220_860_001,
    INVALID_RUNE_PACKAGE = 220_860_002,
    CHARACTER_NOT_ACQUIRED = 220_800_001,
    NOT_EXIST_MAIL = 220_680_001,
    FTT_USER_ALREADY_INSERTED = 220_990_001,
    FTT_INVALID_ITEM_CODE = 220_990_002,
    FTT_USED_COUPON = 220_990_003,
    USER_EPILOGUE_COMMENT_ALREADY_EXIST = 220_960_001,
    CURRENCY_GEMSTONE_INSUFFICIENT = 220_980_001,
    USER_NAME_DUPLICATE_MY_NAME = 221_540_002,
    USER_NAME_DUPLICATE = 221_540_003,
    INAPPROPRIATE_NAME = 221_540_004,

    SP_NOUSERINFO = 220_170_002,
    SP_NOENOUGH_CURRENCY = 220_170_003,
    HERO_DATA_NOT_EXIST = 220_180_004,
}

// The same codes by the names the attribute dungeon and the reward panel use.
public enum ReturnValue { SUCCESS = (int)WebErrorCode.SUCCESS, HERO_DATA_NOT_EXIST = (int)WebErrorCode.HERO_DATA_NOT_EXIST }	// the attribute dungeon's replies
public enum eERROR_TYPE { ERROR_NONE = (int)WebErrorCode.SUCCESS }	// no error
public enum eWEBERROR_LOGIC_TYPE { SP_NOUSERINFO = (int)WebErrorCode.SP_NOUSERINFO, SP_NOENOUGH_CURRENCY = (int)WebErrorCode.SP_NOENOUGH_CURRENCY }	// the reward's refusals
