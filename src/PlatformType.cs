/// <summary>
/// The sign-in platform as the lobby compares it with CalsariaLoginInfo.platform (TORVITRO.ePlatform
/// values); WeChat has no sign-in of its own here.
/// </summary>
public enum PlatformType
{
	Facebook = (int)TORVITRO.ePlatform.ePlatform_FB,
	WeChat = 4,
}

// The community panel's name for the Facebook sign-in
public enum CalsariaPlatform { FACEBOOK = (int)PlatformType.Facebook }

// The binding panel's sign-in platforms (TORVITRO.ePlatform numbers)
public static class eLoginServerType { public const int LOGINSERVER_FACEBOOK = (int)TORVITRO.ePlatform.ePlatform_FB, LOGINSERVER_CALSARIA = (int)TORVITRO.ePlatform.ePlatform_GC; }

// The bless shop's name for a paid purchase (TORVITRO.PurchaseRetFlag)
public enum ePaymentResultType { RESULT_SUCCESS = (int)TORVITRO.PurchaseRetFlag.SUCCESS }

// The guest bind's names for the platform's answers (TORVITRO's numbers)
public static class TALNOREL
{
	public enum eFlag { eFlag_Success = (int)TORVITRO.ERROR_CODE.ERROR_NO_ERROR }
	public enum eTokenType { eTokenType_Access = (int)TORVITRO.eTokenType.eTokenType_ACCESS }
}

/// <summary>
/// The platform stored in PlayerPrefs "User_Logined" after a sign-in (TORVITRO.ePlatform values).
/// </summary>
public enum LoginBy
{
	Guest = (int)TORVITRO.ePlatform.ePlatform_Guest,
}

/// <summary>
/// Index of the platform's access token in CalsariaLoginInfo.token.
/// </summary>
public enum AUTH_TOKEN
{
	CALSARIA = 0,
}
