/*
 * Shows one row of the platform friend list: platform nickname with the game nickname in brackets,
 * a profile image, the last login date, and two cooldown buttons, one for sending a key and one
 * for a friend battle. UpdateInfo fills the row and then calls UpdateStaminaTime and
 * UpdateFightTime. Those read the friend's tag from CommunityManager and either enable a button,
 * or disable it and start a coroutine that prints the remaining time once a second. Each button
 * press takes a UITouchBlocker lock, asks for confirmation and hands the request to
 * CommunityManager; after a key is sent, the owning grid's counter text is refreshed.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Text;

public class UIButton_kakao_Friend : cUIScrollListBase
{
	/// <summary>
	/// Set by the owning grid before UpdateInfo is called. Every method here treats null as no
	/// friend bound and either returns or shows the disabled button look.
	/// </summary>
	public FriendInfo friendInfo;
	public UILabel label_Name;
	public UILabel label_ContactTime;
	public GameObject sprite_User_Image;

	public GameObject button_SendKey;
	public GameObject keySprite;
	public GameObject keyButtonEnable_Sprite;
	public GameObject keyButtonDisable_Sprite;
	public UILabel label_Time;

	public GameObject button_Fight;
	public GameObject fightSprite;
	public GameObject fightButtonEnable_Sprite;
	public GameObject fightButtonDisable_Sprite;
	public UILabel label_FightTime;

	public void UpdateInfo ()
	{
		if (friendInfo == null)
		{
			return;
		}

		// Nothing is drawn while the community panel's KakaoFriends object is inactive, so a row
		// updated then keeps its old text until the next call.
		if (PanelRoot.Get<UIPanel_Community>().KakaoFriends.gameObject.activeSelf == false)
		{
			return;
		}

		// Labels are cleared first so a reused row does not keep the previous friend's text if a
		// later step stops early.
		label_ContactTime.text = string.Empty;
		label_Name.text = string.Empty;
		label_Time.text = string.Empty;



		// 이름도 가입 닉넴으로
		TORVITRO.GroupUserInfo GG_Friend;
		// GG.GroupUserInfo is a struct read through TryGetValue, so an unknown Platform_User_ID
		// leaves default fields and a null nickname, which is shown as empty.
		CalsariaFriend.Instance.CalsariaAppFriendsDic.TryGetValue(friendInfo.Platform_User_ID, out GG_Friend);
		string GG_Friend_NicName = string.Copy(GG_Friend.nickname ?? string.Empty);
		// Platform nickname first, game nickname in brackets: platform name A and game name B give
		// "A(B)".
		label_Name.text = string.Format("{0}({1})", GG_Friend_NicName, friendInfo.NicName);

		// 이미지
		sprite_User_Image.GetComponent<ImageDownLoader>().URL = GG_Friend.iconURL;

		// A login on March 7 gives the localized prefix, then " 3", the month word, " 7", the day
		// word and a trailing space.
		StringBuilder textTime = new StringBuilder();
		textTime.Append (LocaleString.Find ("Common.latelyContact"));
		textTime.Append (" " + friendInfo.LoginTime.Month + LocaleString.Find ("Common.Month")+" ");
		textTime.Append (friendInfo.LoginTime.Day + LocaleString.Find ("Common.Day") + " ");
		label_ContactTime.text = textTime.ToString ();
		
		UpdateStaminaTime ();
		UpdateFightTime();
	}

	/// <summary>
	/// Picks one of three looks for the battle button. No friend_battle tag, or a tag with
	/// remain_sec at or below zero, leaves it clickable; a positive remain_sec hides the enabled
	/// sprites, turns the collider off and shows the countdown label.
	/// </summary>
	public void UpdateFightTime()
	{
		if (friendInfo == null)
		{
			fightButtonDisable_Sprite.SetActive (true);
			fightButtonEnable_Sprite.SetActive (false);
			fightSprite.SetActive (false);
			return;
		}

		friend_tag_info_v25 tag_info = CommunityManager.instance.FindFriendTagInfo(friendInfo.ID, CommunityManager.E_TagType.friend_battle);
		
		if (tag_info != null) 
		{
			if (tag_info.remain_sec <= 0) //시간이 만료된 상태
			{
				fightButtonDisable_Sprite.SetActive (false);
				label_FightTime.gameObject.SetActive (false);
				fightButtonEnable_Sprite.SetActive (true);
				fightSprite.SetActive (true);
				button_Fight.GetComponent<BoxCollider> ().enabled = true;
			}
			else
			{
				fightButtonDisable_Sprite.SetActive (true);
				label_FightTime.gameObject.SetActive (true);
				fightButtonEnable_Sprite.SetActive (false);
				fightSprite.SetActive (false);
				button_Fight.GetComponent<BoxCollider> ().enabled = false;

				// Stopping by name first keeps a single countdown per row when UpdateInfo runs
				// again for the same or a reused row.
				StopCoroutine ("Coroutine_FightUpdate");
				StartCoroutine ("Coroutine_FightUpdate");
			}
			
		} 
		else //없으니까 제출이 가능해
		{
			fightButtonDisable_Sprite.SetActive (false);
			label_FightTime.gameObject.SetActive (false);
			fightButtonEnable_Sprite.SetActive (true);
			fightSprite.SetActive (true);
			button_Fight.GetComponent<BoxCollider> ().enabled = true;
			
		}
	}

	/// <summary>
	/// Rereads the tag every second instead of counting down locally, so the label follows whatever
	/// remain_sec CommunityManager holds. The loop ends when the row has no friend or the tag is
	/// gone.
	/// </summary>
	IEnumerator Coroutine_FightUpdate()
	{
		while(true)
		{
			if (friendInfo == null) 
			{
				yield break;
			}
			friend_tag_info_v25 tag_info = CommunityManager.instance.FindFriendTagInfo(friendInfo.ID, CommunityManager.E_TagType.friend_battle);

			if (tag_info == null) 
			{
				yield break;
			}

			if (tag_info.remain_sec <= 0) //시간이 만료된 상태
			{
					fightButtonDisable_Sprite.SetActive (false);
				label_FightTime.gameObject.SetActive (false);
					fightButtonEnable_Sprite.SetActive (true);
				fightSprite.SetActive (true);
				button_Fight.GetComponent<BoxCollider> ().enabled = true;
				StopCoroutine("Coroutine_FightUpdate");
			}
			

			StringBuilder textTime = new StringBuilder();
			// Hours, minutes and seconds come from the TimeSpan components, each padded to two
			// digits: 3725 seconds gives 01:02:05. Whole days are not part of the text, so 90000
			// seconds prints 01:00:00.
			textTime.Append(TimeSpan.FromSeconds(tag_info.remain_sec).Hours.ToString("D2"));
			textTime.Append(":");
			textTime.Append(TimeSpan.FromSeconds(tag_info.remain_sec).Minutes.ToString("D2"));
			textTime.Append(":");
			textTime.Append(TimeSpan.FromSeconds(tag_info.remain_sec).Seconds.ToString("D2"));
			label_FightTime.text = textTime.ToString ();
			yield return new WaitForSeconds (1.0f);
		}
	}
	/// <summary>
	/// Same three-state choice as UpdateFightTime, applied to the key tag and the send-key button.
	/// </summary>
	public void UpdateStaminaTime()
	{
		if (friendInfo == null)
		{
			keyButtonDisable_Sprite.SetActive (true);
			keyButtonEnable_Sprite.SetActive (false);
			keySprite.SetActive (false);
			return;
		}
		
		friend_tag_info_v25 tag_info = CommunityManager.instance.FindFriendTagInfo(friendInfo.ID, CommunityManager.E_TagType.key);
		
		if (tag_info != null) 
		{
			if (tag_info.remain_sec <= 0) //시간이 만료된 상태
			{
				keyButtonDisable_Sprite.SetActive (false);
				label_Time.gameObject.SetActive (false);
				keyButtonEnable_Sprite.SetActive (true);
				keySprite.SetActive (true);
				button_SendKey.GetComponent<BoxCollider> ().enabled = true;
			}
			else
			{
				keyButtonDisable_Sprite.SetActive (true);
				label_Time.gameObject.SetActive (true);
				keyButtonEnable_Sprite.SetActive (false);
				keySprite.SetActive (false);
				button_SendKey.GetComponent<BoxCollider> ().enabled = false;

				StopCoroutine ("Coroutine_StamanaUpdate");
				StartCoroutine ("Coroutine_StamanaUpdate");
			}
			
		} 
		else //없으니까 제출이 가능해
		{
			keyButtonDisable_Sprite.SetActive (false);
			label_Time.gameObject.SetActive (false);
			keyButtonEnable_Sprite.SetActive (true);
			keySprite.SetActive (true);
			button_SendKey.GetComponent<BoxCollider> ().enabled = true;
			
		}
	}

	/// <summary>
	/// Key-button twin of Coroutine_FightUpdate, writing into label_Time instead of
	/// label_FightTime.
	/// </summary>
	IEnumerator Coroutine_StamanaUpdate()
	{
		while(true)
		{
			if (friendInfo == null) 
			{
				yield break;
			}
			friend_tag_info_v25 tag_info = CommunityManager.instance.FindFriendTagInfo(friendInfo.ID, CommunityManager.E_TagType.key);
			
			if (tag_info == null) 
			{
				yield break;
			}
			
			if (tag_info.remain_sec <= 0) //시간이 만료된 상태
			{
				keyButtonDisable_Sprite.SetActive (false);
				label_Time.gameObject.SetActive (false);
				keyButtonEnable_Sprite.SetActive (true);
				keySprite.SetActive (true);
				button_SendKey.GetComponent<BoxCollider> ().enabled = true;
				StopCoroutine("Coroutine_StamanaUpdate");
			}
			
			
			StringBuilder textTime = new StringBuilder();
			textTime.Append(TimeSpan.FromSeconds(tag_info.remain_sec).Hours.ToString("D2"));
			textTime.Append(":");
			textTime.Append(TimeSpan.FromSeconds(tag_info.remain_sec).Minutes.ToString("D2"));
			textTime.Append(":");
			textTime.Append(TimeSpan.FromSeconds(tag_info.remain_sec).Seconds.ToString("D2"));
			label_Time.text = textTime.ToString ();
			yield return new WaitForSeconds (1.0f);
		}
	}


	// 배틀 도전
	public void OnPress_Button_Fight()
	{
		if (UITouchBlocker.TryLock(string.Empty) == false)
		{
			return;
		}
		
		// The battle is only started from OnFightYes after the player confirms; the cancel
		// callback is null.
		PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(LocaleString.Find("Lobby.Community.Friend.FriendBattle"), 
		                                                    new UIPanel_Message_YesNo.on_Callback(OnFightYes), 
		                                                    null,
		                                                    LocaleString.Find("Common.OK"),
		                                                    LocaleString.Find("Common.Cancel"));
	}

	void OnFightYes()
	{
		// Checked again here because the dialog is answered later than the press, when the row may
		// hold no friend.
		if (friendInfo == null)
		{
			return;
		}

		CommunityManager.instance.OnFriendMatchStart (friendInfo.ID);
	}

	// 방문 하기
	public void OnPress_Button_Visit()
	{
		if (UITouchBlocker.TryLock(string.Empty) == false)
		{
			return;
		}
		
		if (friendInfo == null)
		{
			return;
		}

		// Records eState_CalsariaFriends as the back state before handing off to
		// VisitFriendManager.
		RootScript.Get<UIEventReceiver_SelectCharState>().CurrentBackState = UIEventReceiver_SelectCharState.eBackState.eState_CalsariaFriends;

		VisitFriendManager.instance.OnVisit (friendInfo.ID, false);
	}
	
	/// <summary>
	/// A null friendInfo does nothing once the lock is taken. Friends with MessageBlocked set only
	/// get an information dialog; for the others, OK in the confirmation starts
	/// Coroutine_SendStamana.
	/// </summary>
	void OnButton_SendStamina()
	{
		if (UITouchBlocker.TryLock(string.Empty) == false)
		{
			return;
		}
		
		
		if (friendInfo != null) 
		{
			if (friendInfo.MessageBlocked == false)
			{
				PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(string.Format(LocaleString.Find("Lobby.Community.kakao.rejection"), friendInfo.NicName), 
				                                                    new UIPanel_Message_YesNo.on_Callback(OnClickYes), 
				                                                    null,
				                                                    LocaleString.Find("Common.OK"),
				                                                    LocaleString.Find("Common.Cancel"));
			}
			else
			{
				PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.Community.kakao.rejectionUser"), null);
			}
		} 
	}
	

	void OnClickYes()
	{
		StartCoroutine (Coroutine_SendStamana ());
	}

	/// <summary>
	/// Waits for CommunityManager's key tag request to finish. Then it finds the scene object named
	/// kakaoFriends and refreshes its gift and battle counter text, so that object must exist and
	/// carry a UIGrid_Kakao_Friend.
	/// </summary>
	IEnumerator Coroutine_SendStamana()
	{
		if (friendInfo != null)
		{
			yield return StartCoroutine (CommunityManager.instance.Coroutine_P_FRIEND_TAG_CU (friendInfo.ID, CommunityManager.E_TagType.key, true));
			GameObject.Find("kakaoFriends").GetComponent<UIGrid_Kakao_Friend>().RefreshLabelInfo();
		}
	}
}
