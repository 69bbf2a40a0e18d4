/*
 * Defines the shared constants and result types for the native bridge. TALNORELStringKey holds the
 * JSON field names the parsers look up, and AppEnvironment reports fixed configuration values.
 * TokenRet and LoginRet carry parsed login results between the bridge components and their
 * handlers.
 */
using System.Collections.Generic;

namespace TORVITRO
{
	/// <summary>
	/// Each value is the literal JSON key that the parsers pass to SimpleJSON, so changing a value
	/// changes which field is read.
	/// </summary>
	public class TALNORELStringKey
	{
		public static readonly string flag = "flag";
		public static readonly string platform = "platform";
		public static readonly string openID = "openID";
		public static readonly string token = "token";
		public static readonly string type = "type";
		public static readonly string value = "value";
		public static readonly string expiration = "expiration";
		public static readonly string ids = "ids";
		public static readonly string dec = "dec";
		public static readonly string info = "info";
		public static readonly string groups = "groups";
		public static readonly string nickName = "nickName";
		public static readonly string iconURL = "iconURL";
		public static readonly string gender = "gender";
		public static readonly string purchaseRetFlag = "purchaseRetFlag";
		public static readonly string productID = "productID";
		public static readonly string transactionID = "transactionID";
		public static readonly string pointAmount = "pointAmount";
		public static readonly string roleID = "roleID";
		public static readonly string serverID = "serverID";
		public static readonly string quantity = "quantity";
		public static readonly string varItem = "varItem";
		public static readonly string method = "method";
		public static readonly string rebateId = "rebateId";
		public static readonly string remainingDays = "remainingDays";
		public static readonly string appPoints = "appPoints";
		public static readonly string totalRedeemed = "totalRedeemed";
		public static readonly string redeemItems = "redeemItems";
	}

	/// <summary>
	/// Every property returns a constant: the production environment, the production keys and
	/// Android, whatever platform the build targets.
	/// </summary>
	public class AppEnvironment
	{
		private const int appID = 0;
		private const string productionKey = "YOUR_PRODUCTION_APP_KEY";
		private const string sandboxKey = "YOUR_SANDBOX_APP_KEY";
		private const string productionPushAppKey = "YOUR_PRODUCTION_PUSH_APP_KEY";
		private const string sandboxPushAppKey = "YOUR_SANDBOX_PUSH_APP_KEY";

		public static eEnvironment Current {
			get {
				return eEnvironment.eEnvironment_Production;
			}
		}

		public static int AppID {
			get {
				return appID;
			}
		}

		public static string AppKey {
			get {
				return productionKey;
			}
		}

		public static string PushKey {
			get {
				return productionPushAppKey;
			}
		}

		public static eOSType OSType {
			get {
				return eOSType.eAndroid;
			}
		}
	}

	public class TokenRet
	{
		public int type;
		public string value;
		public long expriration;

		/// <summary>
		/// All fields are value types or strings, so the copy is independent of the source.
		/// </summary>
		public TokenRet Clone()
		{
			TokenRet ret = new TokenRet();
			ret.type = type;
			ret.value = value;
			ret.expriration = expriration;
			return ret;
		}
	}

	public class LoginRet
	{
		/// <summary>
		/// flag is compared with TALNOREL.eFlag values, and platform is sent to the server as a
		/// platform type.
		/// </summary>
		public int flag;
		public int platform;
		public string openID;
		public List<TokenRet> token;

		/// <summary>
		/// Copies flag, platform and openID but shares the token list object, so adding or removing
		/// tokens through either object affects both.
		/// </summary>
		public LoginRet Clone()
		{
			LoginRet ret = new LoginRet();
			ret.flag = flag;
			ret.platform = platform;
			ret.token = token;
			ret.openID = openID;
			return ret;
		}
	}
}
