/// <summary>
/// The flag sent with a sub-master change: Promote makes the member a sub-master, Release takes it
/// back (the guild board shows them as "1" and "0").
/// </summary>
public enum eGuildSubMasterFlag
{
	Release = 0,
	Promote = 1
}

/// <summary>
/// A user's account status as the community service reports it; only normal users are listed as
/// friends.
/// </summary>
public enum eUser_Status_Type
{
	USER_STATUS_NORMAL = 0
}
