// Stand-in for the platform SDK's Android plug-in (com.calsaria.unity.plugin.TALNORELMethods): guest and Garena sign-in, the guest's friends from a file, a Garena account's the other Garena users, push, billing that never pays.
using System;
using System.Collections.Generic;
using System.IO;
using SimpleJSON;
using UnityEngine;

/// <summary>
/// Answers the plug-in calls that TALNORELMethods makes through AndroidJavaClass the way the device
/// does: one frame later, by SendMessage of a JSON text to the named receiver object. A guest or a
/// Garena account signs in (its open id is made once and kept in a file under persistentDataPath); a
/// Facebook sign-in fails; the friends are a file's list, and a Garena account's friends (and app friends)
/// the platform's other Garena users; push registration needs no answer, and a
/// purchase, the rebate list and a redeem all answer with a failure flag: nothing is ever paid.
/// No token is issued.
/// </summary>
public static class PlatformBridge
{
	const string PluginClass = "com.calsaria.unity.plugin.TALNORELMethods";
	/// <summary>Any flag but 0 is a failure to the callbacks.</summary>
	const int Failed = 1;

	static readonly Queue<string[]> answers = new Queue<string[]>();
	static GameObject courier;
	static string signedInOpenID = string.Empty;
	static int signedInPlatform;

	public static void Install()
	{
		AndroidJavaClass.AndroidBridge = Call;
	}

	static object Call(string className, string method, object[] args)
	{
		if (className != PluginClass)
			return null;

		switch (method)
		{
			case "getInstance":
				return new AndroidJavaObject(PluginClass);
			case "TALNORELLoginPlatform":
				Login((int)args[1]);
				break;
			case "TALNORELLogoutPlatform":
				signedInOpenID = string.Empty;
				Answer("TALNORELLogin", "_SetLoginResult", LoginResult(0, 0, string.Empty));
				break;
			case "TALNORELLoadFriendsGroup":
			case "TALNORELLoadAppFriendsGroup":
				// A Garena account's other Garena users (they play: friends and app friends) are a group; the file's friends
				// (none of them known to play: no app friends) another.
				JSONClass groups = new JSONClass();
				groups["flag"] = new JSONData(0);
				groups["groups"] = FriendGroups();
				if (method == "TALNORELLoadFriendsGroup" && Friends().Count > 0)
				{
					JSONClass group = new JSONClass();
					group["platform"] = new JSONData((int)TORVITRO.ePlatform.ePlatform_Guest);
					group["ids"] = new JSONArray();
					foreach (string id in Friends().Keys)
						group["ids"].Add(id);
					groups["groups"].Add(group);
				}
				Answer("TALNORELFriends", "_SetGroupFriends", groups.ToString());
				break;
			case "TALNORELLoadGroupFriendsInfo":
				Answer("TALNORELFriends", "_SetGroupFriendsInfo", FriendsInfo((string)args[0]));
				break;
			case "TALNORELPurchase":
				JSONClass payment = new JSONClass();
				payment["purchaseRetFlag"] = new JSONData((int)TORVITRO.PurchaseRetFlag.FAILED);
				payment["serverID"] = new JSONData((int)args[1]);
				Answer("TALNORELPayment", "_SetPaymentResult", payment.ToString());
				break;
			case "TALNORELGetRebateIDList":
				JSONClass rebates = new JSONClass();
				rebates["flag"] = new JSONData(Failed);
				rebates["ids"] = new JSONArray();
				Answer("TALNORELPayment", "_SetRebateIDsInfo", rebates.ToString());
				break;
			case "TALNORELRedeemAll":
				JSONClass redeem = new JSONClass();
				redeem["flag"] = new JSONData(Failed);
				redeem["totalRedeemed"] = new JSONData(0);
				redeem["redeemItems"] = new JSONArray();
				Answer("TALNORELPayment", "_SetRedeemInfo", redeem.ToString());
				break;
		}
		Debug.Log("[PlatformBridge] " + method);
		return null;
	}

	static void Login(int platform)
	{
		if (platform != (int)TORVITRO.ePlatform.ePlatform_Guest && platform != (int)TORVITRO.ePlatform.ePlatform_GC)
		{
			Answer("TALNORELLogin", "_SetLoginResult", LoginResult(Failed, platform, string.Empty));
			return;
		}

		string file = Path.Combine(Application.persistentDataPath, platform == (int)TORVITRO.ePlatform.ePlatform_GC ? "garena_openid.txt" : "guest_openid.txt");
		if (!File.Exists(file))
			File.WriteAllText(file, Guid.NewGuid().ToString("N"));
		signedInOpenID = File.ReadAllText(file).Trim();
		signedInPlatform = platform;
		// A Garena account is one of the platform's users (its user list is kept in a file all Players of this machine share).
		if (platform == (int)TORVITRO.ePlatform.ePlatform_GC && !PlatformUsers().Contains(signedInOpenID))
			File.AppendAllText(UsersFile, signedInOpenID + "\n");
		Answer("TALNORELLogin", "_SetLoginResult", LoginResult(0, platform, signedInOpenID));
	}

	static string LoginResult(int flag, int platform, string openID)
	{
		JSONClass login = new JSONClass();
		login["flag"] = new JSONData(flag);
		login["platform"] = new JSONData(platform);
		login["openID"] = openID;
		login["token"] = new JSONArray();
		return login.ToString();
	}

	/// <summary>The platform's users: every Garena account signed in on this machine.</summary>
	static readonly string UsersFile = Path.Combine(Path.GetTempPath(), "platform-stand-in-users.txt");

	static List<string> PlatformUsers()
	{
		return File.Exists(UsersFile) ? new List<string>(File.ReadAllLines(UsersFile)) : new List<string>();
	}

	/// <summary>A Garena account's friends (and app friends): one group of the platform's other users; a guest has none.</summary>
	static JSONArray FriendGroups()
	{
		JSONArray groups = new JSONArray();
		if (signedInPlatform != (int)TORVITRO.ePlatform.ePlatform_GC || signedInOpenID.Length == 0)
			return groups;
		JSONClass group = new JSONClass();
		group["platform"] = new JSONData(signedInPlatform);
		JSONArray ids = new JSONArray();
		foreach (string id in PlatformUsers())
			if (id.Length > 0 && id != signedInOpenID)
				ids.Add(new JSONData(id));
		group["ids"] = ids;
		groups.Add(group);
		return groups;
	}

	/// <summary>
	/// The signed-in guest's friends on the platform: the lines "openID nickname" of platform_friends.txt under
	/// persistentDataPath (the device's friend list; none when there is no such file).
	/// </summary>
	static Dictionary<string, string> Friends()
	{
		var friends = new Dictionary<string, string>();
		string file = Path.Combine(Application.persistentDataPath, "platform_friends.txt");
		if (signedInOpenID.Length > 0 && File.Exists(file))
			foreach (string line in File.ReadAllLines(file))
				if (line.Trim().Length > 0)
					friends[line.Trim().Split(' ')[0]] = line.Trim().Substring(line.Trim().Split(' ')[0].Length).Trim();
		return friends;
	}

	/// <summary>
	/// Of the asked ids ({"IDList":[...]}) the signed-in user (its profile blank), its friends (their nicknames) and, for a Garena
	/// account, the platform's other users (blank) are known.
	/// </summary>
	static string FriendsInfo(string request)
	{
		JSONArray info = new JSONArray();
		Dictionary<string, string> friends = Friends();
		List<string> known = signedInPlatform == (int)TORVITRO.ePlatform.ePlatform_GC ? PlatformUsers() : new List<string>();
		foreach (JSONNode id in JSON.Parse(request)["IDList"].Children)
		{
			if (signedInOpenID.Length == 0 || (id.Value != signedInOpenID && !friends.ContainsKey(id.Value) && !known.Contains(id.Value)))
				continue;
			JSONClass user = new JSONClass();
			user["platform"] = new JSONData(signedInPlatform);
			user["openID"] = id.Value;
			user["nickName"] = friends.ContainsKey(id.Value) ? friends[id.Value] : string.Empty;
			user["iconURL"] = string.Empty;
			user["gender"] = new JSONData(0);
			info.Add(user);
		}
		JSONClass answer = new JSONClass();
		answer["flag"] = new JSONData(0);
		answer["info"] = info;
		return answer.ToString();
	}

	static void Answer(string receiver, string callback, string json)
	{
		answers.Enqueue(new[] { receiver, callback, json });
		if (courier == null)
		{
			courier = new GameObject("PlatformBridge");
			UnityEngine.Object.DontDestroyOnLoad(courier);
			courier.AddComponent<Courier>();
		}
	}

	/// <summary>Hands the queued answers over at the next frame.</summary>
	class Courier : MonoBehaviour
	{
		void Update()
		{
			for (int n = answers.Count; n > 0; --n)
			{
				string[] answer = answers.Dequeue();
				Debug.Log("[PlatformBridge] " + answer[0] + "." + answer[1] + " " + answer[2]);
				GameObject receiver = GameObject.Find(answer[0]);
				if (receiver != null)
					receiver.SendMessage(answer[1], answer[2]);
			}
		}
	}
}
