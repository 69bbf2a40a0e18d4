/*
 * Thin static wrappers over one Java object of the Android plugin. The first call to any wrapper
 * fetches that object through the Java class's static getInstance and caches it, and every later
 * call reuses it. Each wrapper invokes the Java instance method of the same name with its
 * arguments. The C# argument types select the Java signature, so they must match it: int to int,
 * long to long, string to String, byte[] to byte[]. The account, purchase and friend wrappers log
 * before calling; the share wrappers do not.
 */
using UnityEngine;

public class TALNORELMethods {

	/// <summary>
	/// Once created, the cached object stays for the process lifetime; nothing here sets it back to
	/// null.
	/// </summary>
	private static AndroidJavaObject _TALNORELMethodsInstance;

	private static AndroidJavaObject TALNORELMethodsInstance
	{
		get
		{
			// The Java class is looked up only on this first access. The object returned by
			// getInstance is then the one all later calls share.
			if(_TALNORELMethodsInstance == null)
			{
				Debug.Log("TALNOREL++++++,TALNORELMethodsInstance");
				AndroidJavaClass jc = new AndroidJavaClass("com.calsaria.unity.plugin.TALNORELMethods");
                		_TALNORELMethodsInstance = jc.CallStatic<AndroidJavaObject>("getInstance");
			}
			return _TALNORELMethodsInstance;
		}
	}

	public static void TALNORELInitialize(){
		Debug.Log("TALNOREL++++++,TALNORELInitialize");

		TALNORELMethodsInstance.Call("TALNORELInitialize");
	}

	public static void TALNORELInitPlatform(){
		Debug.Log("TALNOREL++++++,TALNORELInitPlatform");

		TALNORELMethodsInstance.Call("TALNORELInitPlatform");
	}
	
	public static void TALNORELLoginPlatform(int environment, int platform, string key){
		Debug.Log("TALNOREL++++++,TALNORELLoginPlatform");

		// environment and platform go across as Java ints and key as a String, in that order.
		TALNORELMethodsInstance.Call("TALNORELLoginPlatform",environment, platform, key);
	}
	
	public static void TALNORELLogoutPlatform(){
		Debug.Log("TALNOREL++++++,TALNORELLogoutPlatform");

		TALNORELMethodsInstance.Call("TALNORELLogoutPlatform");
	}

	/// <summary>
	/// The rebate ID crosses to Java as a long here, while TALNORELRedeemAll passes it as an int, so
	/// the two Java signatures must match those types.
	/// </summary>
	public static void TALNORELPurchase(long RebateID, int serverID){
		Debug.Log("TALNOREL++++++,TALNORELPurchase   RebateID = "+RebateID+"   serverID = "+serverID);

		TALNORELMethodsInstance.Call("TALNORELPurchase", RebateID, serverID);
	}

	public static void TALNORELGetRebateIDList(){
		Debug.Log("TALNOREL++++++,TALNORELGetRebateIDList");

		TALNORELMethodsInstance.Call("TALNORELGetRebateIDList");
	}

	/// <summary>
	/// rebateID and serverID go across as two Java ints, rebate first. TALNORELPayment.RedeemAll
	/// receives them in the opposite order and swaps them before calling here.
	/// </summary>
	public static void TALNORELRedeemAll(int rebateID, int serverID){
		Debug.Log("TALNOREL++++++,TALNORELRedeemAll   RebateID = "+rebateID+"   serverID = "+serverID);

		TALNORELMethodsInstance.Call("TALNORELRedeemAll", rebateID, serverID);
	}

	public static void TALNORELAppFriendIDs(){
		Debug.Log("TALNOREL++++++,TALNORELAppFriendIDs");

		TALNORELMethodsInstance.Call("TALNORELAppFriendIDs");
	}

	public static void TALNORELFriendIDs(){
		Debug.Log("TALNOREL++++++,TALNORELFriendIDs");

		TALNORELMethodsInstance.Call("TALNORELFriendIDs");
	}

	public static void TALNORELFriendInfo(string jSonFriendID)
	{
		Debug.Log("TALNOREL++++++,TALNORELFriendInfo");

		// The ID text is passed on as a single string and is not parsed here.
		TALNORELMethodsInstance.Call("TALNORELFriendInfo", jSonFriendID);
	}

	public static void TALNORELLoadFriendsGroup()
	{
		Debug.Log("TALNORELMethod.TALNORELLoadFriendsGroup");

		TALNORELMethodsInstance.Call("TALNORELLoadFriendsGroup");
	}

	public static void TALNORELLoadAppFriendsGroup()
	{
		Debug.Log("TALNORELMethod.TALNORELLoadAppFriendsGroup");

		TALNORELMethodsInstance.Call("TALNORELLoadAppFriendsGroup");
	}

	public static void TALNORELLoadGroupFriendsInfo(string jsonIDs)
	{
		Debug.Log("TALNORELMethod.TALNORELLoadGroupFriendsInfo");

		// jsonIDs is passed on unchanged as one string, like the ID text in TALNORELFriendInfo.
		TALNORELMethodsInstance.Call("TALNORELLoadGroupFriendsInfo", jsonIDs);
	}

	public static void TALNORELRegisterPush(int environment, string pushKey){
		Debug.Log("TALNOREL++++++,TALNORELRegisterPush");

		TALNORELMethodsInstance.Call("TALNORELRegisterPush", environment, pushKey);
	}

    public static void TALNORELResetGuest()
    {
    }

    public static void TALNORELBindGuest(int platform, string key)
    {
    }

    public static void TALNORELGetPlatformSession(int platform, string key)
    {
    }

    

    /// <summary>
    /// The share wrappers return nothing. GOPUSNS stores its result handler before calling them,
    /// and any outcome has to come back through that handler rather than a return value.
    /// </summary>
    public static void TALNORELSendGame(string title, string desc, string tag)
    {
        TALNORELMethodsInstance.Call("TALNORELSendGame", title, desc, tag);
    }

    public static void TALNORELSendToFriend(string title, string desc, string tag, string imgUrl, string data, string appID, string targetID)
    {
        TALNORELMethodsInstance.Call("TALNORELSendToFriend",title, desc, tag, imgUrl, data, appID, targetID);
    }

    public static void TALNORELSendLink(string mediaTagName, string url, string title, string caption, string desc, string mediaUrl)
    {
        TALNORELMethodsInstance.Call("TALNORELSendLink", mediaTagName, url, title, caption, desc, mediaUrl);
    }

    public static void TALNORELSendMedia(int scene, string mediaTag)
    {
        TALNORELMethodsInstance.Call("TALNORELSendMedia", scene, mediaTag);
    }

    public static void TALNORELSendLinkFB(string title, string caption, string desc, string url, string mediaUrl)
    {
        TALNORELMethodsInstance.Call("TALNORELSendLinkFB", title, caption, desc, url, mediaUrl);
    }

    public static void TALNORELSendMediaFB(string mediaTag)
    {
        TALNORELMethodsInstance.Call("TALNORELSendMediaFB", mediaTag);
    }

    /// <summary>
    /// This calls the same Java method name as TALNORELSendMediaFB, with the image added as a
    /// byte[] argument. Because length is not forwarded, the Java side must provide a two-argument
    /// overload taking a String and a byte[].
    /// </summary>
    public static void TALNORELSendMediaFBWithLength(string mediaTag, byte[] image, int length)
    {
        TALNORELMethodsInstance.Call("TALNORELSendMediaFB", mediaTag, image);
    }

    public static void TALNORELInviteFBFriend(string msg, string title)
    {
        TALNORELMethodsInstance.Call("TALNORELInviteFBFriend", msg, title);
    }



    /// <summary>
    /// As with TALNORELSendMediaFBWithLength, length is accepted but only scene, tag and image are
    /// passed on.
    /// </summary>
    public static void TALNORELSendMediaToSession(int scene, string mediaTag, byte[] image, int length)
    {
        // scene crosses as a Java int, ahead of the tag and the image.
        TALNORELMethodsInstance.Call("TALNORELSendMediaToSession", scene, mediaTag, image);
    }

    public static void TALNORELLoginHooker()
    {
        Debug.Log("TALNOREL++++++, TALNORELLoginHooker");

        // Unlike the two wrappers below it, this one actually calls into Java after logging.
        TALNORELMethodsInstance.Call("TALNORELLoginHooker");
    }

    public static void TALNORELAfterLoginHooker()
    {
        Debug.Log("TALNOREL++++++, TALNORELAfterLoginHooker");
    }

    public static void TALNORELAppsFlyerTrackEvent(string eventName, string value)
    {
        Debug.Log("TALNOREL++++++,TALNORELAppsFlyerTrackEvent");
    }


}
