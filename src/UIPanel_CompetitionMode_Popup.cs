/*
 * Acts as a hub popup that lets the player enter competition modes. Awake registers the panel,
 * pushes OnClose onto the undo stack, builds the localized countdown format and assigns sprite
 * names to eight textures. Start runs UpdateInfo once to turn lock and "coming soon" covers on or
 * off from the player level and console flags. Update keeps the PiKun recharge countdown label
 * current while the clear cover is shown. Each click handler first takes the UITouchBlocker lock,
 * then checks level or flags and either shows a confirm message or asks the scene's
 * UIEventReceiver_SelectCharState to open the mode.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using System.Text;

[UIPanelPrefab( "Prefabs/UI/CompetitionMode/Panel_CompetitionMode_Popup", "Anchor_Center" )]
public class UIPanel_CompetitionMode_Popup : MonoBehaviour
{
	public GameObject arenaCover;
	public GameObject realtime_arenaCover;
	public GameObject waveCover;
	public GameObject towerCover;
	public GameObject pikunCover;
	public GameObject pikunCover_Comming;
	public GameObject pikunCover_Clear;
	public GameObject bigbossCover;
	public GameObject attributeCover;
	public GameObject eventCover;
	public GameObject eventCover_Comming;
	public GameObject monsterArenaCover;
	public GameObject monsterArenaCover_Comming;
	public GameObject realtime_beta;


	[SerializeField] private UILabel label_pikunRemainTime;

	/// <summary>
	/// Composite format with placeholders {0}, {1} and {2}, each followed by its localized unit; it
	/// is built once in Awake and read by OnUpdate_PikunRefreshTime.
	/// </summary>
	private StringBuilder format_pikunRefreshTime = new StringBuilder();

	public List<UITextureFromAssetBundle> m_textureList = new List<UITextureFromAssetBundle>();

	void Awake()
	{
		PanelRoot.Register<UIPanel_CompetitionMode_Popup>( this );

		UndoRoot.StackCommand( this, OnClose );

		format_pikunRefreshTime.Append("{0}").Append(LocaleString.Find("Common.Hour"));
		format_pikunRefreshTime.Append("{1}").Append(LocaleString.Find("Common.Minute"));
		format_pikunRefreshTime.Append("{2}").Append(LocaleString.Find("Common.Second"));

		// Indexes 0 to 7 are used, so the inspector list needs at least eight entries, or these
		// lines throw ArgumentOutOfRangeException.
		m_textureList[0].spriteName = "realtimepvp";
		m_textureList[1].spriteName = "pvp";
		m_textureList[2].spriteName = "wave";
		m_textureList[3].spriteName = "tower";
		m_textureList[4].spriteName = "pikunRoom";
		m_textureList[5].spriteName = "Attribute";
		m_textureList[6].spriteName = "event";
		m_textureList[7].spriteName = "monster";
	}

	/// <summary>
	/// Undo-stack callback; it restores the same three menus as OnClick_Button_Close but takes no
	/// touch lock.
	/// </summary>
	void OnClose()
	{
		PanelRoot.Show<UIPanel_TopMenu>().SetShowTopSubButtons( true );
		PanelRoot.Show<UIPanel_LevelDifficulty>();
		PanelRoot.Show<UIPanel_BottomMenu>();
		PanelRoot.Hide( this );
	}

	void Start()
	{
		UpdateInfo();
	}

	void Update()
	{
		OnUpdate_PikunRefreshTime();
	}

	void UpdateInfo()
	{
		// Every cover is reset to a baseline first, because the branches below only switch covers
		// on. The big boss cover stays on, and monsterArenaCover_Comming starts on.
		arenaCover.SetActive(false);
		realtime_arenaCover.SetActive(false);
		waveCover.SetActive(false);
		towerCover.SetActive(false);
		pikunCover.SetActive(false);
		pikunCover_Comming.SetActive(false);
		pikunCover_Clear.SetActive(false);
		bigbossCover.SetActive(true);
		attributeCover.SetActive(false);
		eventCover.SetActive(false);
		eventCover_Comming.SetActive(false);
		monsterArenaCover.SetActive(false);
		monsterArenaCover_Comming.SetActive(true);


		realtime_beta.SetActive(false);

		// Any positive console value shows the beta badge.
		if(0 < ConsoleValue.Find("realTimeArenaBeta"))
		{
			realtime_beta.SetActive(true);
		}

		// When the flag is 1, the event cover appears only while the event dungeon is inactive.
		// Any other flag value shows the "coming soon" cover instead.
		if (ConsoleValue.Find("EventDungeonOpen") == 1)
		{
			if (Player_Info.instance.EventDungeonInfo.isActive == false)
			{
				eventCover.SetActive(true);
			}
		}
		else
		{
			eventCover_Comming.SetActive(true);
		}
		// When the mode is open, a level below 5 shows the lock cover and level 5 or higher clears
		// both covers. When it is closed, only the "coming soon" cover is shown.
		if (ConsoleValue.Find("MonsterArenaOpen") == 1)
		{
			if (Player_Info.instance.Lv < 5)
			{
				monsterArenaCover.SetActive(true);
				monsterArenaCover_Comming.SetActive(false);
			}
			else
			{
				monsterArenaCover.SetActive(false);
				monsterArenaCover_Comming.SetActive(false);
			}
		}
		else
		{
			monsterArenaCover.SetActive(false);
			monsterArenaCover_Comming.SetActive(true);
		}



		// These thresholds match the click handlers: arena and real-time under 5, wave under 7,
		// tower under 9, PiKun under 10. For example, level 6 covers wave and tower, plus the
		// PiKun cover or its "coming soon" cover.
		if (Player_Info.instance.Lv < 5)
		{
			arenaCover.SetActive(true);
			realtime_arenaCover.SetActive(true);
			waveCover.SetActive(true);
			towerCover.SetActive(true);

			if(ConsoleValue.Find("Mode.PiKun.Open") == 1)
			{
                pikunCover.SetActive(true);
			}
			else
			{
                pikunCover_Comming.SetActive(true);
			}
		}
		else if (Player_Info.instance.Lv < 7)
		{
			waveCover.SetActive(true);
			towerCover.SetActive(true);

			if (ConsoleValue.Find("Mode.PiKun.Open") == 1)
			{
				pikunCover.SetActive(true);
			}
			else
			{
				pikunCover_Comming.SetActive(true);
			}
		}
		else if (Player_Info.instance.Lv < 9)
		{
			towerCover.SetActive(true);

			if (ConsoleValue.Find("Mode.PiKun.Open") == 1)
			{
				pikunCover.SetActive(true);
			}
			else
			{
				pikunCover_Comming.SetActive(true);
			}
		}
		else
		{
			// From level 9, an open PiKun still shows its lock cover at level 9. From level 10,
			// the clear cover is shown only while the Pig play coin is empty, and that cover
			// drives the countdown in Update.
			if (ConsoleValue.Find("Mode.PiKun.Open") == 1)
			{
				if (Player_Info.instance.Lv < 10)
				{
	                pikunCover.SetActive(true);
				}
				else
				{
					pikunCover_Clear.SetActive(Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.Pig).isEmpty);
				}
			}
	        else
	        {
                pikunCover_Comming.SetActive(true);
	
				// attributeCover is only turned on in this branch, for levels 9 to 29 while PiKun
				// is not open.
				if (Player_Info.instance.Lv < 30)
				{
					attributeCover.SetActive(true);
				}
	        }
		
		}

	}

	void OnClick_Button_Enter_Arena()
	{
		// If TryLock fails, the tap is dropped and nothing else runs.
		if (false == UITouchBlocker.TryLock(string.Empty))
		{
			return;
		}

		if (Player_Info.instance.Lv < 5)
		{
			// The required level, 5, is substituted into {0} of the localized limit message, and
			// the popup stays open.
			string msg = string.Format(LocaleString.Find("Lobby.Competition.LvLimit"), 5);

			UIPanel_Message_Confirm confirm = PanelRoot.Show<UIPanel_Message_Confirm>();
			confirm.ShowMessage(msg);

			return;
		}

		// The panel hides even when LoginOK is false; in that case no arena is opened.
		if (Player_Info.instance.LoginOK)
		{
			SceneState_SelectChar.instance.GetComponent<UIEventReceiver_SelectCharState>().OnOpenArena();
		}

		PanelRoot.Hide(this);
	}

	void OnClick_Button_Enter_Wave()
	{
		if (false == UITouchBlocker.TryLock(string.Empty))
		{
			return;
		}

		if (Player_Info.instance.Lv < 7)
		{
			string msg = string.Format(LocaleString.Find("Lobby.Competition.LvLimit"), 7);

			UIPanel_Message_Confirm confirm = PanelRoot.Show<UIPanel_Message_Confirm>();
			confirm.ShowMessage(msg);

			return;
		}

		if (Player_Info.instance.LoginOK)
		{
			SceneState_SelectChar.instance.GetComponent<UIEventReceiver_SelectCharState>().OnOpenWave();
		}

		PanelRoot.Hide(this);
	}

	void OnClick_Button_Enter_Tower()
	{
		if (false == UITouchBlocker.TryLock(string.Empty))
		{
			return;
		}

		if (Player_Info.instance.Lv < 9)
		{
			string msg = string.Format(LocaleString.Find("Lobby.Competition.LvLimit"), 9);

			UIPanel_Message_Confirm confirm = PanelRoot.Show<UIPanel_Message_Confirm>();
			confirm.ShowMessage(msg);

			return;
		}

		if (Player_Info.instance.LoginOK)
		{
			SceneState_SelectChar.instance.GetComponent<UIEventReceiver_SelectCharState>().OnOpenTower();
		}

		PanelRoot.Hide(this);
	}

	void OnClick_Button_Enter_PikunMountain()
	{
		if (false == UITouchBlocker.TryLock(string.Empty))
		{
			return;
		}

		// If PiKun is closed, only the "Lobby.Ready" message is shown. If it is open, the player
		// needs level 10 and a non-empty Pig coin; an empty coin shows the limit message and keeps
		// the popup open.
		if(ConsoleValue.Find("Mode.PiKun.Open") == 1)
		{
			if (Player_Info.instance.Lv < 10)
			{
				string msg = string.Format(LocaleString.Find("Lobby.Competition.LvLimit"), 10);

				UIPanel_Message_Confirm confirm = PanelRoot.Show<UIPanel_Message_Confirm>();
				confirm.ShowMessage(msg);

				return;
			}

			if (Player_Info.instance.LoginOK)
			{
				if (false == Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.Pig).isEmpty)
				{
					SceneState_SelectChar.instance.GetComponent<UIEventReceiver_SelectCharState>().OnOpenPikunMountain();
				}
				else
				{
					string msg = string.Format(LocaleString.Find("Lobby.Competition.Pikun.Limit"));

					UIPanel_Message_Confirm confirm = PanelRoot.Show<UIPanel_Message_Confirm>();
					confirm.ShowMessage(msg);

					return;
				}
			}
			
			PanelRoot.Hide(this);
		}
		else
		{
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString("Lobby.Ready");
			return;
		}
	}

	void OnClick_Button_Enter_Event()
	{
		if (false == UITouchBlocker.TryLock(string.Empty))
		{
			return;
		}

		// Unlike the other mode handlers, this one does not check LoginOK before opening the event
		// dungeon.
		if (ConsoleValue.Find("EventDungeonOpen") == 1)
		{
			if (Player_Info.instance.EventDungeonInfo.isActive == false)
			{
				string msg = LocaleString.Find("Lobby.EventDungeon.NotActive");
				PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(msg);

				return;
			}
		}
		else
		{
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString("Lobby.Ready");
			return;
		}

		SceneState_SelectChar.instance.GetComponent<UIEventReceiver_SelectCharState>().OnOpenEventDungeon();

		PanelRoot.Hide(this);
	}
	
	void OnClick_Button_Enter_Attribute()
	{
		if (false == UITouchBlocker.TryLock(string.Empty))
		{
			return;
		}

		StartCoroutine(Coroutine_Enter_Attribute());
	}

	/// <summary>
	/// Waits for the attribute data request to finish before opening the dungeon. There is no level
	/// check on this path.
	/// </summary>
	IEnumerator Coroutine_Enter_Attribute()
	{
		yield return RootScript.StartRootCoroutine(Player_Info.instance.Coroutine_P_GET_GAME_ATTRIBUTE_DATA());

		if (Player_Info.instance.LoginOK)
		{
			SceneState_SelectChar.instance.GetComponent<UIEventReceiver_SelectCharState>().OnOpenAttributeDungeon();
		}

		PanelRoot.Hide(this);
	}

	void OnClick_Button_Enter_BigBoss()
	{
		if (false == UITouchBlocker.TryLock(string.Empty))
		{
			return;
		}

		// Big boss always answers with the "Lobby.Ready" message.
		PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString("Lobby.Ready");
		return;
	}
	
	void OnClick_Button_Enter_MonsterBattle()
	{
		if (false == UITouchBlocker.TryLock(string.Empty))
		{
			return;
		}

		// Only a value of exactly 0 counts as closed here, while UpdateInfo treats only 1 as open.
		// A value of 2 therefore shows the "coming soon" cover yet lets the player enter.
		if (ConsoleValue.Find("MonsterArenaOpen") == 0)
		{
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString("Lobby.Ready");
			return;
		}

		if (Player_Info.instance.Lv < 5)
		{
			string msg = string.Format(LocaleString.Find("Lobby.Competition.LvLimit"), 5);

			UIPanel_Message_Confirm confirm = PanelRoot.Show<UIPanel_Message_Confirm>();
			confirm.ShowMessage(msg);

			return;
		}
		// This handler hides the popup by type before opening the mode, the reverse of the order
		// the other handlers use.
		PanelRoot.Hide<UIPanel_CompetitionMode_Popup>();

		SceneState_SelectChar.instance.GetComponent<UIEventReceiver_SelectCharState>().OnOpenMonsterBattle();
	}

	void OnClick_Button_Enter_RealTimeArana()
	{
        if (false == UITouchBlocker.TryLock(string.Empty))
        {
            return;
        }

		if (Player_Info.instance.Lv < 5)
		{
			string msg = string.Format(LocaleString.Find("Lobby.Competition.LvLimit"), 5);

			UIPanel_Message_Confirm confirm = PanelRoot.Show<UIPanel_Message_Confirm>();
			confirm.ShowMessage(msg);

			return;
		}

        // Opens the real-time PvP entry panel on top and leaves this popup shown.
        PanelRoot.Show<UIPanel_RealTimePVPEnter>();
	}



	public void OnClick_Button_Close()
	{
		if (false == UITouchBlocker.TryLock(string.Empty))
		{
			return;
		}

		PanelRoot.Show<UIPanel_TopMenu>().SetShowTopSubButtons( true );
		PanelRoot.Show<UIPanel_LevelDifficulty>();
		PanelRoot.Show<UIPanel_BottomMenu>();
		PanelRoot.Hide( this );
	}

	/// <summary>
	/// Runs every frame but does work only while pikunCover_Clear is active. Example: 3725 seconds
	/// gives a TimeSpan of 1 h 2 min 5 s, shown as 1, hour unit, 2, minute unit, 5, second unit.
	/// Because (int)TotalHours is used, 90000 seconds shows 25 hours rather than wrapping.
	/// </summary>
	void OnUpdate_PikunRefreshTime()
	{
		if( pikunCover_Clear.activeSelf )
		{
			PlayCoin playcoin = Player_Info.instance.GetPlayCoin( PlayCoin.PlayCoinType.Pig );
			if( playcoin.isEmpty )
			{
				TimeSpan ts = new TimeSpan(0, 0, playcoin.SecondsToCharge);
				label_pikunRemainTime.text = string.Format(format_pikunRefreshTime.ToString(), (int)ts.TotalHours, ts.Minutes, ts.Seconds);
			}
			else
			{
				// Once the coin refills, the label is cleared, but the cover stays active because
				// UpdateInfo runs only in Start.
				label_pikunRemainTime.text = string.Empty;
			}
		}
	}
}
