using System.Collections.Generic;

namespace TORVITRO
{
	/// <summary>
	/// Sign-in platforms; the value is the "platform" of a login result and of PlayerPrefs
	/// "User_Logined" (0: no sign-in yet).
	/// </summary>
	public enum ePlatform
	{
		ePlatform_None = 0,
		ePlatform_GC = 1,
		ePlatform_FB = 2,
		ePlatform_Guest = 3,
	}

	public enum eEnvironment
	{
		eEnvironment_Production = 1,
	}

	public enum eOSType
	{
		eAndroid = 1,
	}

	public enum eTokenType
	{
		eTokenType_ACCESS = 1,
	}

	/// <summary>
	/// The "flag" of a native answer; 0 is success.
	/// </summary>
	public enum ERROR_CODE
	{
		ERROR_NO_ERROR = 0,
	}

	public enum PurchaseRetFlag
	{
		SUCCESS = 0,
		FAILED = 1,
	}

	public struct GroupUserInfo
	{
		public int platform;
		public string openID;
		public string nickname;
		public string iconURL;
		public int gender;
	}

	public struct FriendGroup
	{
		public int platform;
		public List<string> ids;
	}

	public class FriendGroupsRet
	{
		public int flag;
		public List<FriendGroup> groups;
	}

	public class GroupFriendsInfoRet
	{
		public int flag;
		public List<GroupUserInfo> info;
	}

	public class UserInfo
	{
		public string openID;
		public string nickName;
		public string iconURL;
		public int gender;
	}

	public class FriendsInfoRet
	{
		public int flag;
		public int platform;
		public List<UserInfo> info;
	}

	public struct IAPPayRequestInfo
	{
		public int purchaseRetFlag;
		public string product_id;
		public string transaction_id;
		public int point_amount;
		public int role_id;
		public int server_id;
		public int quantity;
		public string varItem;
		public string method;
	}

	public struct RebateIDsRet
	{
		public int flag;
		public List<int> ids;
	}

	public struct RedeemItem
	{
		public int rebateId;
		public int remainingDays;
		public int appPoints;
	}

	public struct RedeemRet
	{
		public int flag;
		public int totalRedeemed;
		public List<RedeemItem> redeemItems;
	}

	/// <summary>
	/// A share answer; success is flag 0 with status "0".
	/// </summary>
	public class ShareRet
	{
		public int flag;
		public string status;
	}
}
