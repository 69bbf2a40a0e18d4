using System.Collections;
using UnityEngine;

/// <summary>
/// One row of the game friends list: name, level and last login; the buttons visit the friend,
/// send a stamina key, and delete the friend after a confirmation. The grid reuses rows and
/// rebinds friendInfo, so UpdateInfo rewrites every label.
/// </summary>
public class UIButtonGameFriendEvent : cUIScrollListBase
{
	public FriendInfo friendInfo;
	public UILabel label_Name;
	public UILabel label_Lv;
	public UILabel label_ContactTime;

	public void UpdateInfo()
	{
		if (friendInfo == null)
			return;

		label_Name.text = friendInfo.NicName;
		if (label_Lv != null)
			label_Lv.text = friendInfo.Lv.ToString();
		if (label_ContactTime != null)
			label_ContactTime.text = friendInfo.LoginTime.ToString("yyyy-MM-dd HH:mm");
	}

	public void OnPress_Button_Visit()
	{
		if (UITouchBlocker.TryLock(string.Empty) == false || friendInfo == null)
			return;

		RootScript.Get<UIEventReceiver_SelectCharState>().CurrentBackState = UIEventReceiver_SelectCharState.eBackState.eState_Friends;
		VisitFriendManager.instance.OnVisit(friendInfo.ID, false);
	}

	void OnButton_SendStamina()
	{
		if (UITouchBlocker.TryLock(string.Empty) == false || friendInfo == null)
			return;

		StartCoroutine(Coroutine_SendStamina());
	}

	IEnumerator Coroutine_SendStamina()
	{
		yield return StartCoroutine(CommunityManager.instance.Coroutine_P_FRIEND_TAG_CU(friendInfo.ID, CommunityManager.E_TagType.key, true));
		UIGrid_FriendList grid = NGUITools.FindInParents<UIGrid_FriendList>(gameObject);
		if (grid != null)
			grid.RefreshLabelInfo();
	}

	void OnButton_Delete()
	{
		if (UITouchBlocker.TryLock(string.Empty) == false || friendInfo == null)
			return;

		PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(string.Format(LocaleString.Find("Lobby.Friends.Delete"), friendInfo.NicName),
		                                                    new UIPanel_Message_YesNo.on_Callback(OnDeleteYes), null,
		                                                    LocaleString.Find("Common.OK"), LocaleString.Find("Common.Cancel"));
	}

	void OnDeleteYes()
	{
		RootScript.StartRootCoroutine(Coroutine_Delete(friendInfo.ID, NGUITools.FindInParents<UIGrid_FriendList>(gameObject)));
	}

	static IEnumerator Coroutine_Delete(long i_friendID, UIGrid_FriendList i_grid)
	{
		yield return RootScript.StartRootCoroutine(CommunityManager.instance.Coroutine_UpdateDeleteFriend(i_friendID));
		if (i_grid != null)
			i_grid.ReFreshFriendsList();
	}
}

/// <summary>
/// One recommended user: the request button sends them a friend request.
/// </summary>
public class UIButtonFriendRecommandEvent : MonoBehaviour
{
	public long user_no;
	public string user_nickName;
	public HeroInfo heroInfo;

	void OnClick_Request()
	{
		if (UITouchBlocker.TryLock(string.Empty) == false)
			return;

		StartCoroutine(CommunityManager.instance.Coroutine_UpdateAddFriendRequest(user_no));
	}

	void OnClick_HeroInfo()
	{
		if (heroInfo != null)
			PanelRoot.Show<UIPanel_HeroInfo_Simple_Popup>().heroInfo = heroInfo;
	}
}

/// <summary>
/// One request waiting for my answer: accept or refuse it, then the request list is rebuilt.
/// </summary>
public class UIButtonFriendWaitAcceptEvent : MonoBehaviour
{
	public WattingFriendInfo friend;
	public UILabel label_Name;
	public UILabel label_Lv;

	void Start()
	{
		if (friend == null)
			return;
		if (label_Name != null)
			label_Name.text = friend.NickName;
		if (label_Lv != null)
			label_Lv.text = friend.Lv.ToString();
	}

	void OnClick_Accept()
	{
		Answer(1);
	}

	void OnClick_Reject()
	{
		Answer(0);
	}

	void Answer(byte i_accept)
	{
		if (UITouchBlocker.TryLock(string.Empty) == false || friend == null)
			return;

		RootScript.StartRootCoroutine(Coroutine_Answer(friend.ID, i_accept, NGUITools.FindInParents<UIGrid_FriendRequest>(gameObject)));
	}

	static IEnumerator Coroutine_Answer(long i_requestNo, byte i_accept, UIGrid_FriendRequest i_grid)
	{
		yield return RootScript.StartRootCoroutine(CommunityManager.instance.Coroutine_UpdateDeleteFriendRequest(i_requestNo, i_accept));
		if (i_grid != null)
			i_grid.RefreshAcceptList();
	}
}

/// <summary>
/// One platform friend who does not play yet: name, and an invite button that records the invite
/// with the community service.
/// </summary>
public class UIButton_Kakao_Invite : cUIScrollListBase
{
	public TORVITRO.GroupUserInfo friend;
	public UILabel label_Name;

	public void UpdateInfo()
	{
		if (label_Name != null)
			label_Name.text = friend.nickname;
	}

	/// <summary>
	/// Binds the row to the platform friend at index.
	/// </summary>
	public void UpdateInfoTest(int i_index)
	{
		if (i_index < 0 || i_index >= CalsariaFriend.Instance.CalsariaFriends.Count)
			return;
		friend = CalsariaFriend.Instance.CalsariaFriends[i_index];
		UpdateInfo();
	}

	void OnClick_Invite()
	{
		if (UITouchBlocker.TryLock(string.Empty) == false || string.IsNullOrEmpty(friend.openID))
			return;

		StartCoroutine(CommunityManager.instance.Coroutine_Invate_CU(friend.openID));
	}
}
