/// <summary>
/// The sign-in platform as the lobby compares it with CalsariaLoginInfo.platform (TORVITRO.ePlatform
/// values); WeChat has no sign-in of its own here.
/// </summary>
public enum PlatformType
{
	Facebook = (int)TORVITRO.ePlatform.ePlatform_FB,
	WeChat = 4,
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
