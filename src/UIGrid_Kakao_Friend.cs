/*
 * Builds the reused-row scroll list of platform app friends. Each entry in CalsariaFriend's app
 * friend list is matched to a game FriendInfo by its openID, sorted by LoginTimeComparer, and
 * bound to UIButton_kakao_Friend rows through UpdateItem. It also keeps the gift and battle
 * counter text, which rows refresh after sending a key. It can also tell every existing row to
 * recheck its key cooldown.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class UIGrid_Kakao_Friend : MonoBehaviour 
{
	public GameObject Grid;
	public UILabel HelpDesc;
	public List<FriendInfo> GameFriendInfoList = new List<FriendInfo>();

	void Start () 
	{
	}
	
	void OnEnable()
	{
		StartCoroutine (Coroutine_ReFreshFriendsList ());
	}

	public void RefreshLabelInfo()
	{
		HelpDesc.text = string.Format(LocaleString.Find("Lobby.Community.kakao.FriendMsg3"), 
		                              CommunityManager.instance.UserCountInfo.gift_count, 
		                              CommunityManager.instance.UserCountInfo.battle_count); 
	}
	
	
	public void ReFreshFriendsList()
	{
		StartCoroutine (Coroutine_ReFreshFriendsList ());
	}
	
	IEnumerator Coroutine_ReFreshFriendsList()
	{
		RefreshLabelInfo ();
		yield return StartCoroutine (Coroutine_DeleteAllFriendsList ());
		yield return StartCoroutine (Coroutine_AddFriendsList ());
	}

	/// <summary>
	/// Only the child objects under Grid are updated, meaning the rows the draggable panel has
	/// created, not one per friend. Each of them must carry a UIButton_kakao_Friend.
	/// </summary>
	public void UpdateKakaoFirendStamina()
	{
		int friend_list_len = Grid.transform.childCount;
		if (friend_list_len <= 0)
		{
			return;
		}
		
		for (int i = friend_list_len - 1; i >= 0; -- i)
		{
			Transform tr = Grid.transform.GetChild(i);
			
			if (tr == null)
			{
				continue;
			}
			
			GameObject go_ = tr.gameObject;
			
			if (go_ == null)
			{
				continue;
			}
			UIButton_kakao_Friend remove_item = go_.GetComponent <UIButton_kakao_Friend>();
			remove_item.UpdateStaminaTime();
		}
	}

	/// <summary>
	/// Same rebinding rule as the game friend list: a reused row redraws only when it is empty or
	/// bound to another ID.
	/// </summary>
	void UpdateItem(UIListItem item, int index)
	{
		if (item.Target.GetComponent<UIButton_kakao_Friend> ().friendInfo == null)
		{
			item.Target.GetComponent<UIButton_kakao_Friend> ().friendInfo = GameFriendInfoList [index];
			item.Target.GetComponent<UIButton_kakao_Friend> ().UpdateInfo ();
		}
		else
		{
			if (GameFriendInfoList[index].ID.Equals(item.Target.GetComponent<UIButton_kakao_Friend> ().friendInfo.ID) == false)
			{
				item.Target.GetComponent<UIButton_kakao_Friend> ().friendInfo = GameFriendInfoList [index];
				item.Target.GetComponent<UIButton_kakao_Friend> ().UpdateInfo ();
			}
		}
	}


	IEnumerator Coroutine_AddFriendsList()
	{
		UIPanel panel = NGUITools.FindInParents<UIPanel>(Grid);
		
		// Static widgets are off while rows are set up, and the saved value is restored at the
		// end.
		bool widgetsAreStatic = panel.widgetsAreStatic;
		panel.widgetsAreStatic = false;
		
		GameFriendInfoList.Clear ();

		foreach(TORVITRO.GroupUserInfo friend in CalsariaFriend.Instance.CalsariaAppFriends)
		{
			// Platform friends without a game account are left out, so the list can be shorter
			// than CalsariaAppFriends.
			var result = CommunityManager.instance.FindFriendFlatformID(friend.openID);
			if (result != null)
			{
				GameFriendInfoList.Add(result);
			}
		}

		GameFriendInfoList.Sort(new LoginTimeComparer ());
		// The count passed here is the filtered count that UpdateItem's indexes refer to.
		yield return StartCoroutine (panel.GetComponent<UIDraggablePanel2> ().Coroutine_Init (GameFriendInfoList.Count, (UIDraggablePanel2.ChangeIndexDelegate)UpdateItem, new WaitForEndOfFrame()));
		while (panel.GetComponent<UIDraggablePanel2> ().InitComplete == false) 
		{
			yield return new WaitForEndOfFrame();
		}
		
		Grid.GetComponent<UIGrid>().Reposition();
		panel.GetComponent<UIDraggablePanel2>().ResetPosition();
		panel.Refresh();	
		panel.widgetsAreStatic = widgetsAreStatic;
		yield break;
	}

	/// <summary>
	/// Removes all rows through the draggable panel so the rebuild starts from an empty list.
	/// </summary>
	IEnumerator Coroutine_DeleteAllFriendsList()
	{
		UIPanel panel = NGUITools.FindInParents<UIPanel>(Grid);

		panel.GetComponent<UIDraggablePanel2> ().RemoveAll ();
		yield break;
	}
}
