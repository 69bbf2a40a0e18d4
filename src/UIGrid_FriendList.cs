/*
 * Fills a reused-row scroll list with game friends whose login platform is not Kakao, sorted by
 * LoginTimeComparer, and shows the friend, deletion, gift and battle counters above it. Each
 * enable or ReFreshFriendsList call rewrites the labels, empties the UIDraggablePanel2 and
 * rebuilds it. The panel then calls UpdateItem to bind list entries to the row objects it reuses.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UIGrid_FriendList : MonoBehaviour 
{
	public GameObject Grid;
	public UILabel FriendsCount;
	public UILabel HelpDesc;
	public UILabel HelpDesc1;
	/// <summary>
	/// Snapshot that UpdateItem indexes into. It is rebuilt from CommunityManager on every refresh,
	/// so its order and count are those handed to Coroutine_Init.
	/// </summary>
	public List<FriendInfo> GameFriendInfoList = new List<FriendInfo>();

	void Start () 
	{
	}
	
	void OnEnable()
	{
		StartCoroutine (Coroutine_ReFreshFriendsList ());
	}
	
	
	
	public void ReFreshFriendsList()
	{
		StartCoroutine (Coroutine_ReFreshFriendsList ());
	}

	public void RefreshLabelInfo()
	{
		FriendsCount.text = string.Format(LocaleString.Find("Lobby.Community.kakao.friend"), 
		                                CommunityManager.instance.FriendCount);
				HelpDesc.text= string.Format(LocaleString.Find("Lobby.Community.kakao.FriendMsg2"), 
				                             CommunityManager.instance.UserCountInfo.delete_count_today); 
				
				HelpDesc1.text = string.Format(LocaleString.Find("Lobby.Community.kakao.FriendMsg3"), 
				                               CommunityManager.instance.UserCountInfo.gift_count, 
				                               CommunityManager.instance.UserCountInfo.battle_count); 
	}

	IEnumerator Coroutine_ReFreshFriendsList()
	{
		RefreshLabelInfo ();

		yield return StartCoroutine (Coroutine_DeleteAllFriendsList ());
		yield return StartCoroutine (Coroutine_AddFriendsList ());
	}

	/// <summary>
	/// Rows are reused while scrolling. A row is rebound and redrawn only when it has no friend yet
	/// or holds a different ID, so an unchanged row skips UpdateInfo.
	/// </summary>
	void UpdateItem(UIListItem item, int index)
	{
		if (item.Target.GetComponent<UIButtonGameFriendEvent> ().friendInfo == null)
		{
			item.Target.GetComponent<UIButtonGameFriendEvent> ().friendInfo = GameFriendInfoList [index];
			item.Target.GetComponent<UIButtonGameFriendEvent> ().UpdateInfo ();
		}
		else
		{
			if (GameFriendInfoList[index].ID.Equals(item.Target.GetComponent<UIButtonGameFriendEvent> ().friendInfo.ID) == false)
			{
				item.Target.GetComponent<UIButtonGameFriendEvent> ().friendInfo = GameFriendInfoList [index];
				item.Target.GetComponent<UIButtonGameFriendEvent> ().UpdateInfo ();
			}
		}
	}

	
	IEnumerator Coroutine_AddFriendsList()
	{
		UIPanel panel = NGUITools.FindInParents<UIPanel>(Grid);
		
		// Static widgets are switched off while rows are created, and the saved value is restored
		// at the end.
		bool widgetsAreStatic = panel.widgetsAreStatic;
		panel.widgetsAreStatic = false;


		GameFriendInfoList.Clear ();
		foreach (KeyValuePair<long, FriendInfo> friend in CommunityManager.instance.FriendInfoList) 
		{
			if (friend.Value.Flatform_Logined != FriendInfo.E_FlatformType.Kakao) {
				GameFriendInfoList.Add (friend.Value);    
			}
		}
		GameFriendInfoList.Sort (new LoginTimeComparer ());
		yield return StartCoroutine (panel.GetComponent<UIDraggablePanel2> ().Coroutine_Init (GameFriendInfoList.Count, (UIDraggablePanel2.ChangeIndexDelegate)UpdateItem, new WaitForEndOfFrame()));
		// Layout, scroll reset and panel refresh wait until the panel reports InitComplete, so
		// they act on the created rows.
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

	IEnumerator Coroutine_DeleteAllFriendsList()
	{
		UIPanel panel = NGUITools.FindInParents<UIPanel>(Grid);
		
		panel.GetComponent<UIDraggablePanel2> ().RemoveAll ();
		yield break;
	}
}
