/// <summary>
/// Shared code lists of the client.
/// </summary>
public static class Defines
{
	/// <summary>
	/// o_result codes of the event coin shop purchase (P_MAILBOX_EVENT_COIN_SHOP_C), numbered like
	/// WebErrorCode: the procedure's code plus an ordinal; OK is success.
	/// </summary>
	public enum eInvenErrorCode
	{
		OK = 0,
		EventKey = WebServiceErrorCode.Procedure.P_MAILBOX_EVENT_COIN_SHOP_C + 1,
		EventShopKey = WebServiceErrorCode.Procedure.P_MAILBOX_EVENT_COIN_SHOP_C + 2,
		NOT_EVENT_COIN = WebServiceErrorCode.Procedure.P_MAILBOX_EVENT_COIN_SHOP_C + 3,
		NOT_SHOP_COIN = WebServiceErrorCode.Procedure.P_MAILBOX_EVENT_COIN_SHOP_C + 4,
	}
}
