/*
 * Bridges Unity to native friend-list calls: request methods store a caller's handler and call
 * TALNORELMethods, and the native reply arrives as a JSON string at _SetGroupFriends or
 * _SetGroupFriendsInfo. Those methods parse the string into result objects and invoke the stored
 * handler. Friend details are fetched in batches: GetFriendsInfo queues IDs and RequestFriendInfo
 * sends up to RequestMax of them. A reply that arrives with IDs still queued sends the next batch
 * once the handler returns, and a reply with the queue empty marks the current CalsariaFriend type
 * finished. Each kind of handler has a single field, so a new request replaces the handler still
 * waiting for a reply.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using LitJson;
using System.Text;
using SimpleJSON;

using TORVITRO;



public class TALNORELFriends : MonoBehaviour {

	protected static TALNORELFriends _instance = null;
	protected static bool _instanceConstructed = false;
	private  Action _onFinish;
	
	private Action<FriendGroupsRet> 	friendGroupsHander;
	private Action<GroupFriendsInfoRet> groupFriendInfoHander;
	private Action<FriendsInfoRet>		friendInfoHandler;


	private static LoginRet _loginRet = new LoginRet();

	private int RequestMax = 50;//IOS請求隊伍資料，一次最多50筆

	/// <summary>
	/// Friend IDs waiting to be sent. GetFriendsInfo, RequestFriendInfo and _SetGroupFriendsInfo
	/// share it, and Initialize empties it.
	/// </summary>
	private Queue<string> que = new Queue<string>();

	public static TALNORELFriends Instance {
		get {
			// Lazily binds to the scene object named "TALNORELFriends"; returns null until that object
			// exists.
			if(_instanceConstructed == false) {
				GameObject gameObject = GameObject.Find("TALNORELFriends");
				if(gameObject != null) {
					DontDestroyOnLoad(gameObject);
					_instance = gameObject.GetComponent<TALNORELFriends>();
					_instance.Construct();
					_instanceConstructed = true;
				}
			}
			return _instance;
		}
	}

	public int queCount {
		get {
			return que.Count;
		}
	}
	
	protected void Awake()
	{
		this.useGUILayout = false;
		this.Construct ();
	}

	/// <summary>
	/// Does nothing until Instance has bound an object. After that, any other object that runs
	/// Construct from Awake destroys itself, so only the bound object survives.
	/// </summary>
	public void Construct()
	{
		if(_instanceConstructed) {
			if(_instance != this) {
				// remove if another instance of TALNORELFriends is detected
				GameObject.Destroy(gameObject);
			}
		} else {
			if(_instance == this)
			{
			}
		}
	}
	
	/// <summary>
	/// Only clears _instance; _instanceConstructed stays true, so Instance then returns null
	/// without searching the scene again.
	/// </summary>
	protected void OnDestroy() {
		if(_instance == this) {
			_instance = null;
		}
	}


	#region 初始化
	public void Initialize()
	{
		que.Clear ();
	}
	#endregion

	#region 呼叫Native

	public void LoadFriendGroups(Action<FriendGroupsRet> handler)
	{
		Debug.Log ("LoadFriendGroups");
		this.friendGroupsHander = handler;
		TALNORELMethods.TALNORELLoadFriendsGroup();
	}

	public void LoadAppFriendsGroup(Action<FriendGroupsRet> handler)
	{
		Debug.Log ("LoadAppFriendsGroup");
		this.friendGroupsHander = handler;
		TALNORELMethods.TALNORELLoadAppFriendsGroup ();
	}

	/// <summary>
	/// Sends the given JSON directly without queueing. Its reply still goes through
	/// _SetGroupFriendsInfo, which sets a finish flag if the queue is empty.
	/// </summary>
	public void LoadGroupFriendsInfo(String jsonIDs, Action<GroupFriendsInfoRet> handler)
	{
		Debug.Log ("LoadGroupFriendsInfo");
		this.groupFriendInfoHander = handler;
		TALNORELMethods.TALNORELLoadGroupFriendsInfo(jsonIDs);
	}
	
	/**
	 * 一次最大批取量：50
	 */
	public void GetFriendsInfo (List<string> FriendIDList, Action<GroupFriendsInfoRet> handler)
	{
		// IDs are added after anything still queued, and this handler replaces any earlier one for
		// all batches still pending.
		this.groupFriendInfoHander = handler;
		for (int i = 0; i < FriendIDList.Count; i++) {
			que.Enqueue(FriendIDList[i]);
		}
		RequestFriendInfo ();
	}

	public void RequestFriendInfo()
	{
		List<string> FriendIDList = new List<string> ();

		int num = 0;
		// Takes at most RequestMax IDs; for 120 queued IDs, successive calls send 50, 50 and then
		// 20.
		for (num = 0; num < RequestMax; num++) 
		{
			if (que.Count == 0)
			{
				break;
			}

			FriendIDList.Add(que.Dequeue());
		}

		FriendIDListMapper IDMapper = new FriendIDListMapper();
		for (int i = 0; i < FriendIDList.Count; i++) 
		{
			IDMapper.IDList.Add(FriendIDList[i]);
		}

		string temp = string.Empty;
		// LitJson serializes the public field, giving {"IDList":[...]}; an empty queue still sends
		// an empty list.
		temp = JsonMapper.ToJson(IDMapper);

		TALNORELMethods.TALNORELLoadGroupFriendsInfo (temp);
	}

	private class FriendIDListMapper
	{
		public List<string> IDList = new List<string>();
	}

	/// <summary>
	/// Joins IDs with commas and no trailing comma: a, b, c becomes "a,b,c"; an empty list gives an
	/// empty string.
	/// </summary>
	private string convertArrayToString(List<string> friendIDs)
	{
		StringBuilder sb = new StringBuilder ();
		for (int i = 0; i < friendIDs.Count; i++) {
			if(i == friendIDs.Count -1)
				sb.Append(friendIDs[i].ToString());
			else
				sb.Append(friendIDs[i].ToString() + ",");
		}

		return sb.ToString();
	}
	#endregion

	#region 接收Native回應
	public void _SetGroupFriends(string ret)
	{
		Debug.Log ("Unity _SetGroupFriends");

		// Parsing runs outside the try, so malformed JSON throws to the caller; only exceptions
		// from the handler are caught. The handler is kept after the call.
		FriendGroupsRet pRet  = this.parseFriendsGroupRet(ret);

		try 
		{
			if (friendGroupsHander != null) {
				friendGroupsHander(pRet);
			}
		}
		catch (Exception exception) {
			Debug.LogException(exception);
		}

	} 

	public void _SetGroupFriendsInfo(string ret)
	{
		Debug.Log ("Unity _SetGroupFriendsInfo");

		GroupFriendsInfoRet pRet  = this.parseGroupFriendsInfo (ret);

		try 
		{
			// Checked before the handler runs, so on the reply to the last batch the handler
			// already sees the finish flag set.
			if (que.Count == 0) 
			{
				switch (CalsariaFriend.Instance.friendType)
				{
				case CalsariaFriend.E_Friend_Type.Owner:	CalsariaFriend.Instance.isOwnerFinish = true; 	break;
				case CalsariaFriend.E_Friend_Type.AppFriend:	CalsariaFriend.Instance.isAppFriendFinish = true; 	break;
				case CalsariaFriend.E_Friend_Type.CalsariaFriend: CalsariaFriend.Instance.isCalsariaFinish = true; break;
				}
			}

			if (groupFriendInfoHander != null) 
			{
				groupFriendInfoHander(pRet);
			}

			// While IDs remain queued, the handler stays registered for the next reply; in the
			// 120-ID example this branch runs after the first and second replies.
			if (que.Count > 0) {
				RequestFriendInfo();
				return;
			}
		}
		catch (Exception exception) {
			Debug.LogException(exception);
		}
		// Reached after the final batch or when the handler throws; a throw therefore ends the
		// chain and leaves any remaining IDs in the queue.
		groupFriendInfoHander = null;

	} 
	#endregion
	#region Parse Andorid Ret

	private FriendGroupsRet parseFriendsGroupRet(string jsonRet)
	{
		FriendGroupsRet pRet;
		pRet = new FriendGroupsRet();
		
		JSONNode jsonNode = JSON.Parse(jsonRet);
		pRet.flag = StringUtility.Str2Int(jsonNode[TALNORELStringKey.flag]);

		List<FriendGroup> FriendGroups = new List<FriendGroup>();

		//===parse and convert===
		JSONNode groupsNode = jsonNode[TALNORELStringKey.groups];
		int count = groupsNode.Count;
		for (int idx = 0; idx< count;idx++)
		{
			JSONNode node = groupsNode[idx];
			if(node == null) continue;

			// FriendGroup is a struct: it is declared without new, and each of its fields is
			// assigned before it is added.
			FriendGroup group;

			group.platform = StringUtility.Str2Int(node[TALNORELStringKey.platform]);

			JSONNode idsNode = node[TALNORELStringKey.ids];
			JSONArray array = idsNode.AsArray;
			
			List<string> pIDs = new List<string>();
			// A group with no ids yields an empty list, not null.
			if(array.Count>0)
			{
				for (int i = 0; i< array.Count; i++) {
					string fID = array[i];
					pIDs.Add(fID);

				}
			}
			group.ids = pIDs;
			FriendGroups.Add(group);
		}
		
		pRet.groups = FriendGroups;
		return pRet;
	}

	private GroupFriendsInfoRet parseGroupFriendsInfo(string jsonRet)
	{
		GroupFriendsInfoRet pRet;
		pRet = new GroupFriendsInfoRet();
		
		JSONNode jsonNode = JSON.Parse(jsonRet);
		pRet.flag = StringUtility.Str2Int(jsonNode[TALNORELStringKey.flag]);

		//===parse and convert===
		List<GroupUserInfo> infos = new List<GroupUserInfo>();

		JSONNode infosNode = jsonNode[TALNORELStringKey.info];
		int count = infosNode.Count;
		for (int idx = 0; idx< count;idx++)
		{
			JSONNode node = infosNode[idx];
			if(node == null) continue;

			GroupUserInfo info;

			info.platform = StringUtility.Str2Int(node[TALNORELStringKey.platform]);
			info.openID = node[TALNORELStringKey.openID];

			info.nickname = node[TALNORELStringKey.nickName];
			info.iconURL = node[TALNORELStringKey.iconURL];
			info.gender = StringUtility.Str2Int(node[TALNORELStringKey.gender]);

			infos.Add(info);
		}
		
		pRet.info = infos;
		return pRet;
	}
	#endregion

	#region Debug
	/// <summary>
	/// Debug text only; each ID is printed on its own line and followed by a comma.
	/// </summary>
	public string GetFriendGroupsRetStr(FriendGroupsRet friendGroupsRet)
	{
		string result = string.Empty;
		result = "flag : " + friendGroupsRet.flag;
		result += "\ngroups : ";
		for (int i = 0; i < friendGroupsRet.groups.Count; i++) {
			result += "\n    platform : " + friendGroupsRet.groups[i].platform;
			result += "\n    ids : ";
			for (int j = 0; j < friendGroupsRet.groups[i].ids.Count; j++) {
				result += "\n        " + friendGroupsRet.groups[i].ids[j]+",";
			}
		}
		return result;
	}

	public string GetFriendInfoRetStr(FriendsInfoRet friendsInfoRet)
	{
		string result = string.Empty;

		result = "flag : " + friendsInfoRet.flag;
		result += "\nplatform : " + friendsInfoRet.platform;
		result += "\ninfo : ";
		for (int i = 0; i < friendsInfoRet.info.Count; i++) 
		{
			result += "\n    openID : "   + friendsInfoRet.info[i].openID;
			result += "\n    nickName : " + friendsInfoRet.info[i].nickName;
			result += "\n    iconURL : "  + friendsInfoRet.info[i].iconURL;
			result += "\n    gender : "   + friendsInfoRet.info[i].gender;
		}
		return result;
	}
	#endregion

}
