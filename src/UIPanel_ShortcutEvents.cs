/*
 * Drives the lobby event shortcut popup. Start fills the greeting with the player's nickname,
 * shows the coupon button when coupons are enabled and turns on the new markers for an active
 * event dungeon and the DD attendance event. Each button handler first takes UITouchBlocker's lock
 * and drops the click if that fails, then opens another panel or a message. Opening the event
 * dungeon or closing sets IsShortcutPopupOpen on the character-select receiver before this panel
 * hides.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Security.Cryptography;

[UIPanelPrefab("Prefabs/UI/Panel_ShortcutEvents", UIPanelPrefabAttribute.eAnchor.Bottom)]
public class UIPanel_ShortcutEvents :MonoBehaviour
{
	public UILabel label_message;
	public GameObject button_Coupon;

	// 영웅의 흔적.
	public GameObject eventDungeon_new;

	// 출석 누적.
	public GameObject specialAttend_new;

	private void Awake()
	{
		PanelRoot.Register<UIPanel_ShortcutEvents>(this);

		UndoRoot.StackPanel<UIPanel_ShortcutEvents>(this, false);
	}

	private void Start()
	{
		label_message.text = string.Format (LocaleString.Find("Lobby.Event.Event.Message"), Player_Info.instance.NicName);
		button_Coupon.SetActive(GameOption.enableCupon);

		if(Player_Info.instance.EventDungeonInfo.isActive)
			eventDungeon_new.SetActive(true);

		if (AttendRewardManager.instance.IsAttendEvent(AttendRewardManager.eAttendEvent.eAttendEvent_DD))
			specialAttend_new.SetActive(true);
	}

	public void OnBtnClick_Notification()
	{
		if( UITouchBlocker.TryLock(string.Empty) == false )
			return;

		Debug.Log ("OnBtnClick_Notification");

		RootScript.Get<UIEventReceiver_SelectCharState>().OnOpen_Event();
	}

	public void OnBtnClick_EventHero()
	{
		if( UITouchBlocker.TryLock(string.Empty) == false )
			return;

		// With no event heroes in the buff list a notice is shown instead of the panel.
		if(Player_Info.instance.Buff_UI_Mgr.BuffEventHeroList.Count == 0)
		{
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString("Lobby.Event.Message.noEventHero");
			return;
		}

		PanelRoot.Show<UIPanel_EventHero>();
	}

	public void OnBtnClick_AttendReward()
	{
		if( UITouchBlocker.TryLock(string.Empty) == false )
			return;

		PanelRoot.Show<UIPanel_AttendRewardLoginEvent>().Open(UIPanel_AttendRewardLoginEvent.E_OPEN_TYPE.Confirm);
	}

	public void OnBtnClick_Coupon()
	{
		if( UITouchBlocker.TryLock(string.Empty) == false )
			return;

		PanelRoot.Show<UIPanel_Coupon>();
	}
	public void OnBtnClick_SoulStoneShop()
	{
		if( UITouchBlocker.TryLock(string.Empty) == false )
			return;

		PanelRoot.Show<UIPanel_SoulStoneShop>();
	}
	public void OnBtnClick_EventDungeon()
	{
		if( UITouchBlocker.TryLock(string.Empty) == false )
			return;

		// Opening needs the EventDungeonOpen console value to equal 1 and the event dungeon to be
		// active; a value other than 1 shows the not-ready message, an inactive dungeon shows its
		// own notice, and both leave this panel open.
		if(ConsoleValue.Find("EventDungeonOpen") == 1.0f)
		{
			if (!(Player_Info.instance.EventDungeonInfo.isActive))
			{
				PanelRoot.Show<UIPanel_Message_Confirm>().
					ShowMessage(LocaleString.Find("Lobby.EventDungeon.NotActive"), null);
				return;	
			}
		}
		else
		{
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString("Lobby.Ready");
			return;
		}

		// On success the dungeon opens through the select-character state, the popup flag is set
		// to true and this panel hides.
		SceneState_SelectChar.instance.GetComponent<UIEventReceiver_SelectCharState>().OnOpenEventDungeon();

		RootScript.Get<UIEventReceiver_SelectCharState>().IsShortcutPopupOpen = true;

		PanelRoot.Hide(this);
	}

	/// <summary>
	/// Loads the game attribute data on a root coroutine before opening the attribute dungeon, then
	/// sets the popup flag and hides as the event dungeon path does.
	/// </summary>
	System.Collections.IEnumerator Coroutine_EventDungeon()
	{
		yield return RootScript.StartRootCoroutine(Player_Info.instance.Coroutine_P_GET_GAME_ATTRIBUTE_DATA());

		RootScript.Get<UIEventReceiver_SelectCharState>().OnOpenAttributeDungeon();

		RootScript.Get<UIEventReceiver_SelectCharState>().IsShortcutPopupOpen = true;

		PanelRoot.Hide(this);
	}

	public void OnBtnClick_BuffEvent()
	{
		if( UITouchBlocker.TryLock(string.Empty) == false )
			return;

		PanelRoot.Show<UIPanel_FAQ>().PageURL = SystemValue.buffEventUrl;
	}

	public void OnBtnClick_Help()
	{
		if( UITouchBlocker.TryLock(string.Empty) == false )
			return;

		PanelRoot.Show<UIPanel_Help>();
	}

	public void OnBtnClick_SepcialAttend()
	{
		if( UITouchBlocker.TryLock(string.Empty) == false )
			return;

		// The attendance reward panel opens only while the DD attendance event runs; otherwise a
		// no-event message is shown.
		if (AttendRewardManager.instance.IsAttendEvent(AttendRewardManager.eAttendEvent.eAttendEvent_DD))
		{
			PanelRoot.Show<UIPanel_AttendEventReward>();
		}
		else
		{
			string strMessage = LocaleString.Find("Lobby.Event.NoEvent");
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(strMessage, null);
			return;
		}
	}

	public void OnBtnClick_Close()
	{
		if( UITouchBlocker.TryLock(string.Empty) == false )
			return;

		RootScript.Get<UIEventReceiver_SelectCharState>().IsShortcutPopupOpen = false;

		PanelRoot.Hide(this);
	}

}
