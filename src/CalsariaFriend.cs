using System;
using System.Collections.Generic;
using TORVITRO;

/// <summary>
/// The signed-in player's platform profile and friends, read through TALNORELFriends in three
/// steps: the owner's own info, the friends who play the game (app friends), then all platform
/// friends. TALNORELFriends marks each step finished (by friendType) when its last batch arrives.
/// </summary>
public class CalsariaFriend
{
	public enum E_Friend_Type
	{
		Owner,
		AppFriend,
		CalsariaFriend,
	}

	private static CalsariaFriend instance = null;

	public static CalsariaFriend Instance
	{
		get
		{
			if (instance == null)
				instance = new CalsariaFriend();
			return instance;
		}
	}

	public E_Friend_Type friendType = E_Friend_Type.Owner;
	public bool isOwnerFinish = false;
	public bool isAppFriendFinish = false;
	public bool isCalsariaFinish = false;

	public GroupUserInfo OwnerInfo;
	public List<GroupUserInfo> CalsariaAppFriends = new List<GroupUserInfo>();
	public Dictionary<string, GroupUserInfo> CalsariaAppFriendsDic = new Dictionary<string, GroupUserInfo>();
	public List<GroupUserInfo> CalsariaFriends = new List<GroupUserInfo>();

	private Action onFinish = null;

	public void Clear()
	{
		friendType = E_Friend_Type.Owner;
		isOwnerFinish = false;
		isAppFriendFinish = false;
		isCalsariaFinish = false;
		OwnerInfo = new GroupUserInfo();
		CalsariaAppFriends.Clear();
		CalsariaAppFriendsDic.Clear();
		CalsariaFriends.Clear();
	}

	/// <summary>
	/// Reads everything again for the signed-in open id, then calls i_onFinish.
	/// </summary>
	public void ReloadFriend(Action i_onFinish)
	{
		Clear();
		onFinish = i_onFinish;

		TALNORELFriends.Instance.Initialize();
		TALNORELFriends.Instance.GetFriendsInfo(new List<string> { Player_Info.instance.CalsariaLoginInfo.openID }, onOwnerInfo);
	}

	private void onOwnerInfo(GroupFriendsInfoRet ret)
	{
		foreach (GroupUserInfo info in ret.info)
		{
			if (info.openID == Player_Info.instance.CalsariaLoginInfo.openID)
				OwnerInfo = info;
		}
		if (isOwnerFinish == false)
			return;

		friendType = E_Friend_Type.AppFriend;
		TALNORELFriends.Instance.LoadAppFriendsGroup(ret2 => TALNORELFriends.Instance.GetFriendsInfo(groupIDs(ret2), onAppFriendsInfo));
	}

	private void onAppFriendsInfo(GroupFriendsInfoRet ret)
	{
		foreach (GroupUserInfo info in ret.info)
		{
			CalsariaAppFriends.Add(info);
			CalsariaAppFriendsDic[info.openID] = info;
		}
		if (isAppFriendFinish == false)
			return;

		friendType = E_Friend_Type.CalsariaFriend;
		TALNORELFriends.Instance.LoadFriendGroups(ret2 => TALNORELFriends.Instance.GetFriendsInfo(groupIDs(ret2), onFriendsInfo));
	}

	private void onFriendsInfo(GroupFriendsInfoRet ret)
	{
		CalsariaFriends.AddRange(ret.info);
		if (isCalsariaFinish == false || onFinish == null)
			return;

		Action finish = onFinish;
		onFinish = null;
		finish();
	}

	private static List<string> groupIDs(FriendGroupsRet ret)
	{
		List<string> ids = new List<string>();
		foreach (FriendGroup group in ret.groups)
			ids.AddRange(group.ids);
		return ids;
	}
}

// CalsariaFriend, as the patcher and the top menu name it
public static class GarenaFriend { public static CalsariaFriend Instance { get { return CalsariaFriend.Instance; } } }
