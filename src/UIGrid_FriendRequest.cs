/*
 * Drives the friend request screen: a list of incoming requests waiting for acceptance and a list
 * of recommended users. Both are rebuilt on enable by destroying every child of their grid and
 * instantiating one prefab per entry from CommunityManager. Buttons search for a user by nickname,
 * open the sent-request panel and refresh recommendations. Search and refresh are each guarded by
 * a CommunityManager limit check that reports a refusal through a confirm dialog.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UIGrid_FriendRequest : MonoBehaviour 
{
	public GameObject GridAccept;
	public GameObject AcceptPrefab;

	public GameObject GridRecommand;
	public GameObject RecommandPrefab;
	
	public UILabel Serch_Name;
	public UILabel AcceptCount;

	
	void Start () 
	{
	}
	
	void OnEnable()
	{
		RefreshAcceptList ();
		RefreshRecommandList ();
	}
	
	public void RefreshAcceptList()
	{
		// The waiting count is written before the list is rebuilt. It comes from
		// FriendRequestList, the same dictionary AddAcceptList walks, so label and rows agree.
		AcceptCount.text = string.Format(LocaleString.Find("Lobby.Community.kakao.wait"), 
		                                CommunityManager.instance.FriendRequestList.Count);
		DeleteAllAcceptList ();
		AddAcceptList ();
	}
	
	public void RefreshRecommandList()
	{
		DeleteAllRecommandList ();
		AddRecommandList ();
	}

	/// <summary>
	/// Unlike the scrolling friend lists, every entry gets its own child object, so the grid holds
	/// one row per recommended user.
	/// </summary>
	void AddRecommandList ()
	{
		UIPanel panel = NGUITools.FindInParents<UIPanel>(GridRecommand);
		
		// Static widgets are off while rows are added and positioned, then the saved value is
		// restored.
		bool widgetsAreStatic = panel.widgetsAreStatic;
		panel.widgetsAreStatic = false;
		
		foreach (KeyValuePair<long, FriendInfo> friend in CommunityManager.instance.RecommendFriendInfoList)
		{
			GameObject friendGameObject = NGUITools.AddChild(GridRecommand, RecommandPrefab);
			friendGameObject.transform.FindChild("Label_Name").GetComponent<UILabel>().text = friend.Value.NicName;
			friendGameObject.GetComponent<UIButtonFriendRecommandEvent>().user_no = friend.Value.ID;
			friendGameObject.GetComponent<UIButtonFriendRecommandEvent>().user_nickName = friend.Value.NicName;
			friendGameObject.GetComponent<UIButtonFriendRecommandEvent>().heroInfo = friend.Value.m_HeroInfo;

			friendGameObject.SetActive(true);
		}
		
		panel.GetComponent<UIDraggablePanel>().ResetPosition();
		
		GridRecommand.GetComponent<UIGrid>().Reposition();
		panel.Refresh();
		
		panel.widgetsAreStatic = widgetsAreStatic;
	}


	void DeleteAllRecommandList()
	{
		// With no children nothing is touched, including the panel's static flag.
		int size_ = GridRecommand.transform.childCount;
		
		
		if (size_ <= 0)
		{
			return;
		}
		
		UIPanel panel = NGUITools.FindInParents<UIPanel>(GridRecommand);
		bool widgetsAreStatic = panel.widgetsAreStatic;
		panel.widgetsAreStatic = false;
		
		// Walks from the last child down because DestroyImmediate removes a child at once, which
		// would shift the indices of a forward loop.
		for (int i = size_ - 1; i >= 0; --i)
		{
			Transform tr = GridRecommand.transform.GetChild(i);
			
			if (tr == null)
			{
				continue;
			}
			
			GameObject go_ = tr.gameObject;
			
			
			if (go_ == null)
			{
				continue;
			}
			
			NGUITools.DestroyImmediate(go_);
		}
		
		// Any child still under the grid after the loop is unparented here.
		GridRecommand.transform.DetachChildren();
		
		panel.widgetsAreStatic = widgetsAreStatic;
	}

	void AddAcceptList ()
	{
		UIPanel panel = NGUITools.FindInParents<UIPanel>(GridAccept);
		
		bool widgetsAreStatic = panel.widgetsAreStatic;
		panel.widgetsAreStatic = false;
		
		foreach (WattingFriendInfo friend in CommunityManager.instance.FriendRequestList.Values)
		{
			GameObject friendGameObject = NGUITools.AddChild(GridAccept, AcceptPrefab);
			friendGameObject.GetComponent<UIButtonFriendWaitAcceptEvent>().friend = friend;
			friendGameObject.SetActive(true);
		}
		
		panel.GetComponent<UIDraggablePanel>().ResetPosition();
		
		GridAccept.GetComponent<UIGrid>().Reposition();
		panel.Refresh();

		panel.widgetsAreStatic = widgetsAreStatic;
	}

	/// <summary>
	/// Same teardown as DeleteAllRecommandList, applied to the accept grid.
	/// </summary>
	void DeleteAllAcceptList()
	{
		int size_ = GridAccept.transform.childCount;
		
		
		if (size_ <= 0)
		{
			return;
		}
		
		UIPanel panel = NGUITools.FindInParents<UIPanel>(GridAccept);
		bool widgetsAreStatic = panel.widgetsAreStatic;
		panel.widgetsAreStatic = false;
		
		for (int i = size_ - 1; i >= 0; --i)
		{
			Transform tr = GridAccept.transform.GetChild(i);
			
			if (tr == null)
			{
				continue;
			}
			
			GameObject go_ = tr.gameObject;
			
			
			if (go_ == null)
			{
				continue;
			}
			
			NGUITools.DestroyImmediate(go_);
		}
		
		GridAccept.transform.DetachChildren();

		panel.widgetsAreStatic = widgetsAreStatic;
	}

	public void On_Button_Regster()
	{
		// Checks run in order: empty text, the player's own nickname, then CommunityManager's send
		// limit. The first failing check shows its message, and no search is started.
		if(string.IsNullOrEmpty(Serch_Name.text))
		{
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.Community.EmptyString"), null);
			return;
		}
		if(Serch_Name.text == Player_Info.instance.NicName)
		{
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.Community.SelfRequest"), null);
			return;
		}
		if (CommunityManager.instance.CheckSendFriendRequest() == false)
		{
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.Community.MaxRecommand"), null);
			return;
		}

		StartCoroutine(CommunityManager.instance.Coroutine_UpdateFriendSerch(Serch_Name.text));
	}

	public void On_Button_SendedRequest()
	{
		if (UITouchBlocker.TryLock(string.Empty) == false)
		{
			return;
		}

		PanelRoot.Show<UIPanel_FriendSendedRequestList>();
	}

	/// <summary>
	/// When CheckRecommandUserRefresh returns false, a not-yet message is shown. Otherwise the rows
	/// are rebuilt only after the new recommendation list has been fetched.
	/// </summary>
	public void On_Button_Recommand_Refresh()
	{
		if (CommunityManager.instance.CheckRecommandUserRefresh() == false)
		{
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.Community.NotYetRefreshTime"), null);
			return;
		}
		StartCoroutine(Coroutine_Recommand_Refresh());
	}

	IEnumerator Coroutine_Recommand_Refresh()
	{
		yield return StartCoroutine(CommunityManager.instance.Coroutine_UpdateRecommandList());
		RefreshRecommandList();
	}
}
