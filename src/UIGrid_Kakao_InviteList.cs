/*
 * Shows the invite friend list, an invite counter and claim buttons for invite rewards. Each
 * enable refreshes the reward buttons, empties the draggable list and rebuilds it from
 * CalsariaFriend.Instance.CalsariaFriends, binding rows through UpdateItem, while Update redraws
 * the counter from CommunityManager about twice a second. Reward clicks request the reward and
 * then recompute which button to show, and the share button posts through the platform the login
 * used.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIGrid_Kakao_InviteList : MonoBehaviour
{
	public GameObject Grid;

	public UILabel FriendsCount;

	public GameObject[] Button_GetReward;

	/// <summary>
	/// Seconds since the last counter redraw; starting at 1, above activeTime, makes the first
	/// Update redraw at once.
	/// </summary>
	private float delaTime = 1f;

	private float activeTime = 0.5f;

	private void Start()
	{
	}

	private void OnEnable()
	{
		base.StartCoroutine(Coroutine_ReFreshFriendsList());
	}

	private void Update()
	{
		// Throttles the label: with activeTime 0.5, the text is rebuilt about every half second of
		// frame time instead of every frame.
		this.delaTime += Time.deltaTime;
		if (this.delaTime < this.activeTime)
		{
			return;
		}
		this.delaTime = 0f;
		this.FriendsCount.text = string.Format(LocaleString.Find("Lobby.Community.kakao.Invate6"), CommunityManager.instance.UserCountInfo.invite_count, CommunityManager.instance.UserCountInfo.invite_count_today);
	}

	/// <summary>
	/// Hides every button, then shows at most one, for the first tier whose claimed amount matches
	/// InviteRewardCount and whose threshold invite_count reaches. With InviteRewardCount 10 and 25
	/// invites only Button_GetReward[1] shows; with nothing claimed and 9 invites none does.
	/// Button_GetReward needs at least three entries.
	/// </summary>
	public void RefreshRewardButtons()
	{
		foreach (GameObject gameObject in this.Button_GetReward)
		{
			gameObject.SetActive(false);
		}
		if (CommunityManager.instance.InviteRewardCount == 0 && CommunityManager.instance.UserCountInfo.invite_count >= 10)
		{
			this.Button_GetReward[0].SetActive(true);
		}
		else if (CommunityManager.instance.InviteRewardCount == 10 && CommunityManager.instance.UserCountInfo.invite_count >= 20)
		{
			this.Button_GetReward[1].SetActive(true);
		}
		else if (CommunityManager.instance.InviteRewardCount == 20 && CommunityManager.instance.UserCountInfo.invite_count >= 30)
		{
			this.Button_GetReward[2].SetActive(true);
		}
	}

	/// <summary>
	/// Each reward handler waits for the claim request to finish before refreshing, so the buttons
	/// are recomputed from the state that request leaves.
	/// </summary>
	private void OnClick_Button_Reward1()
	{
		base.StartCoroutine(this.Coroutine_Button_Reward1());
	}

	private IEnumerator Coroutine_Button_Reward1()
	{
		yield return base.StartCoroutine(MailManager.instance.Coroutine_FRIEND_INVITE_REWARD(10));
		this.RefreshRewardButtons();
		yield break;
	}

	private void OnClick_Button_Reward2()
	{
		base.StartCoroutine(this.Coroutine_Button_Reward2());
	}

	private IEnumerator Coroutine_Button_Reward2()
	{
		yield return base.StartCoroutine(MailManager.instance.Coroutine_FRIEND_INVITE_REWARD(20));
		this.RefreshRewardButtons();
		yield break;
	}

	private void OnClick_Button_Reward3()
	{
		base.StartCoroutine(this.Coroutine_Button_Reward3());
	}

	private IEnumerator Coroutine_Button_Reward3()
	{
		yield return base.StartCoroutine(MailManager.instance.Coroutine_FRIEND_INVITE_REWARD(30));
		this.RefreshRewardButtons();
		yield break;
	}

	private void OnClick_Button_Reward4()
	{
		base.StartCoroutine(this.Coroutine_Button_Reward4());
	}

	private IEnumerator Coroutine_Button_Reward4()
	{
		yield return base.StartCoroutine(MailManager.instance.Coroutine_FRIEND_INVITE_REWARD(40));
		this.RefreshRewardButtons();
		yield break;
	}

	/// <summary>
	/// Buttons are refreshed first, then the list is emptied and rebuilt, each step finishing
	/// before the next begins.
	/// </summary>
	private IEnumerator Coroutine_ReFreshFriendsList()
	{
		this.RefreshRewardButtons();
		yield return base.StartCoroutine(this.Coroutine_DeleteAllFriendsList());
		yield return base.StartCoroutine(this.Coroutine_AddFriendsList());
		yield break;
	}

	private IEnumerator Coroutine_AddTestFriendList(int i_Count)
	{
		UIPanel panel = NGUITools.FindInParents<UIPanel>(this.Grid);
		bool prev = panel.widgetsAreStatic;
		panel.widgetsAreStatic = false;
		yield return base.StartCoroutine(panel.GetComponent<UIDraggablePanel2>().Coroutine_Init(i_Count, new UIDraggablePanel2.ChangeIndexDelegate(this.UpdateItem2), new WaitForEndOfFrame()));
		while (!panel.GetComponent<UIDraggablePanel2>().InitComplete)
		{
			yield return new WaitForEndOfFrame();
		}
		panel.GetComponent<UIDraggablePanel>().ResetPosition();
		this.Grid.GetComponent<UIGrid>().Reposition();
		panel.Refresh();
		panel.widgetsAreStatic = prev;
		yield break;
	}

	private void UpdateItem2(UIListItem item, int index)
	{
		item.Target.GetComponent<UIButton_Kakao_Invite>().UpdateInfoTest(index);
	}

	/// <summary>
	/// Rebinds a row only when its friend's openID differs from the one at index, so showing the
	/// same friend again does not rerun UpdateInfo.
	/// </summary>
	private void UpdateItem(UIListItem item, int index)
	{
		if (!CalsariaFriend.Instance.CalsariaFriends[index].openID.Equals(item.Target.GetComponent<UIButton_Kakao_Invite>().friend.openID))
		{
			item.Target.GetComponent<UIButton_Kakao_Invite>().friend = CalsariaFriend.Instance.CalsariaFriends[index];
			item.Target.GetComponent<UIButton_Kakao_Invite>().UpdateInfo();
		}
	}

	/// <summary>
	/// widgetsAreStatic is turned off while rows are created and positioned, then restored. After
	/// Coroutine_Init the loop waits frame by frame until InitComplete, then resets the scroll
	/// position and the grid layout.
	/// </summary>
	private IEnumerator Coroutine_AddFriendsList()
	{
		UIPanel panel = NGUITools.FindInParents<UIPanel>(this.Grid);
		bool prev = panel.widgetsAreStatic;
		panel.widgetsAreStatic = false;
		yield return base.StartCoroutine(panel.GetComponent<UIDraggablePanel2>().Coroutine_Init(CalsariaFriend.Instance.CalsariaFriends.Count, new UIDraggablePanel2.ChangeIndexDelegate(this.UpdateItem), new WaitForEndOfFrame()));
		while (!panel.GetComponent<UIDraggablePanel2>().InitComplete)
		{
			yield return new WaitForEndOfFrame();
		}
		panel.GetComponent<UIDraggablePanel>().ResetPosition();
		this.Grid.GetComponent<UIGrid>().Reposition();
		panel.Refresh();
		panel.widgetsAreStatic = prev;
		yield break;
	}

	private IEnumerator Coroutine_DeleteAllFriendsList()
	{
		UIPanel panel = NGUITools.FindInParents<UIPanel>(this.Grid);
		panel.GetComponent<UIDraggablePanel2>().RemoveAll();
		yield break;
	}

	/// <summary>
	/// Only two platform types send anything, and any other platform value makes the click do
	/// nothing; both calls pass OnShare as the result callback.
	/// </summary>
	private void OnClick_Button_Share()
	{
		PlatformType platform = (PlatformType)Player_Info.instance.CalsariaLoginInfo.platform;
		switch (platform)
		{
		case PlatformType.WeChat:
			GOPUSNS.Instance.SendGame(new Action<string>(this.OnShare), "title", "description", "mediaTagUnset");
			break;
		case PlatformType.Facebook:
			GOPUSNS.Instance.SendLinkFB(new Action<string>(this.OnShare), "title", "caption", "description", "http://www.shareportal.example", "http://link.shareportal.example/share");
			break;
		}
	}

	/// <summary>
	/// Parses the callback string as JSON: flag 0 with status "0" sends an add-friends tracking
	/// event, flag 2000 or 2001 shows a locale message, other values do nothing, and a parse
	/// failure is only logged.
	/// </summary>
	protected void OnShare(string result)
	{
		Debug.Log("#OnShare result = " + result);
		try
		{
			TORVITRO.ShareRet shareRet = LitJson.JsonMapper.ToObject<TORVITRO.ShareRet>(result);
			if (shareRet.flag == 0 && shareRet.status.Equals("0"))
			{
				PlatformService.instance.SendTrackingWithEvent("add friends", string.Empty);
			}
			else if (shareRet.flag == 2000 || shareRet.flag == 2001)
			{
				PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString("Lobby.Community.Invite.GerenaPlusNotInstall", null);
			}
		}
		catch (LitJson.JsonException ex)
		{
			UnityEngine.Debug.LogError("UIButton_Kakao_Invite parse Error!!!!!    " + ex.StackTrace);
		}
	}

	private IEnumerator Coroutine_InvateCU()
	{
		yield break;
	}
}
