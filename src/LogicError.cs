/// <summary>
/// o_result codes of the guild tower's end-of-round check (P_CLAN_TOWER_END), numbered like
/// WebErrorCode: the procedure's code plus an ordinal.
/// </summary>
public enum LogicError
{
	CLIENT_NOT_FOUND_USER = WebServiceErrorCode.Procedure.P_CLAN_TOWER_END + 1,
	CLIENT_NOT_EQUAL_GAME_NO = WebServiceErrorCode.Procedure.P_CLAN_TOWER_END + 2,
	CLIENT_PLAY_WAIT_TIME = WebServiceErrorCode.Procedure.P_CLAN_TOWER_END + 3,
	CLIENT_NOT_EQUAL_LV = WebServiceErrorCode.Procedure.P_CLAN_TOWER_END + 4,
}
