/*
 * Shows the current level difficulty as an icon and a localized label, and lets the player switch
 * between easy, normal and hard. Start waits for the select-character scene and then applies the
 * difficulty stored in Player_Info. A button click is mapped by the clicked object's name. Normal
 * and hard are unlocked only when a specific stage is cleared. A successful switch updates
 * Player_Info, the label, the lobby background and the world map page, in that order.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[UIPanelPrefab("Prefabs/UI/Panel_LevelDifficulty", "Anchor_BottomRight")]
public class UIPanel_LevelDifficulty : MonoBehaviour
{
	[System.Serializable]
	public class SpriteName
	{
		public Player_Info.eDificulty difficulty = Player_Info.eDificulty.eEasy;
		public string spriteName = string.Empty;
	}

	[SerializeField]
	private UILabel labelDifficulty		;
	[SerializeField]
	private UISprite spriteIconBack		;
	[SerializeField]
	private GameObject nodeSimpleHide	;

	[SerializeField]
	private SpriteName[] spriteNames;
	
	static Dictionary<string, int> buttonIndexByName;
	
	void Awake()
	{
		PanelRoot.Register<UIPanel_LevelDifficulty>(this);
	}

	/// <summary>
	/// The show animation and label wait until the select-character scene reports it has started,
	/// checked once per frame.
	/// </summary>
	IEnumerator Start () 
	{
		while( !SceneState_SelectChar.instance.isStarted )
		{
			yield return new WaitForEndOfFrame();
		}
		
		GetComponent<UIShowHidePanelAlphaMove>().BeginMove(true);
		GetComponent<UIShowHidePanelAlphaMove>().Show();
		
		setDifficulty(Player_Info.instance.difficulty);
	}
	
	public void SetDifficulty(Player_Info.eDificulty i_difficulty)
	{
		setDifficulty(i_difficulty);
	}
	
	public	void	ShowNodes( bool show )
	{
		nodeSimpleHide.SetActive( show );
	}
	
	
	/// <summary>
	/// The difficulty's integer value is the record ID. If no record matches, an error is logged
	/// and neither the icon nor the label changes.
	/// </summary>
	void setDifficulty(Player_Info.eDificulty i_difficulty)
	{
		int wID = (int)i_difficulty;
		Record_LevelDifficultyInfo RIDifficulty = GameKernel.GameDatabase.FindRecord("Table_LevelDifficulty", wID) as Record_LevelDifficultyInfo;
		if( RIDifficulty == null )
		{
			Debug.LogError("cannot find info " + i_difficulty + " " + wID);
			return;
		}
		
		// Every matching entry is applied, so the last match wins. With no match the icon keeps
		// its previous sprite.
		for( int i = 0; i < spriteNames.Length; ++i )
		{
			if( spriteNames[i].difficulty != i_difficulty )	continue;
			spriteIconBack.spriteName = spriteNames[i].spriteName;
		}
		
		// The label is the world-name prefix, a hyphen, then the localized difficulty name; snow
		// and fire have their own prefixes, and all other difficulties use the first world's name.
		if( i_difficulty == Player_Info.eDificulty.eSnow )
		{
			labelDifficulty.text = LocaleString.Find("Lobby.World.WorldName2") + "-" + LocaleString.Find(RIDifficulty.DifficultyNameKey);
		}
		else if( i_difficulty == Player_Info.eDificulty.eFire )
		{
			labelDifficulty.text = LocaleString.Find("Lobby.World.WorldNameFire") + "-" + LocaleString.Find(RIDifficulty.DifficultyNameKey);
		}
		else
		{
			labelDifficulty.text = LocaleString.Find("Lobby.World.WorldName1") + "-" + LocaleString.Find(RIDifficulty.DifficultyNameKey);
		}
	}

	bool canOpenNormal()
	{
		// Normal unlocks once stage 60 is cleared; a missing stage counts as locked.
		StageManager.Stage stage = StageManager.instance.FindStage(60);
		if( stage == null )	return false;
		
		return stage.isClear;
	}
	
	bool canOpenHard()
	{
		// Hard unlocks once stage 1060 is cleared, again locked when the stage is missing.
		StageManager.Stage stage = StageManager.instance.FindStage(1060);
		if( stage == null )	return false;
		
		return stage.isClear;
	}
	
	
	void OnButtonClick()
	{
		if( false == UITouchBlocker.TryLock( string.Empty ) )				return;
		if( null == UICamera.currentTouch || null == UICamera.currentTouch.current )	return;
		
		GameObject gameObj = UICamera.currentTouch.current;

		
		// The name map is static and built on first click, so every instance of the panel shares
		// it.
		if( buttonIndexByName == null )
		{
			buttonIndexByName = new Dictionary<string, int>(4);
			buttonIndexByName.Add("Button_Change",	0);
			buttonIndexByName.Add("Button_Easy",		1);
			buttonIndexByName.Add("Button_Normal", 	2);
			buttonIndexByName.Add("Button_Hard", 		3);
		}

		int outValue;
		// Clicks on objects with names not in the map do nothing.
		if( buttonIndexByName.TryGetValue(gameObj.name, out outValue) )
		{
			switch( outValue )
			{
			case 0 : // "Button_Change"
				PanelRoot.Show<UIPanel_SelectLevelGroup>();
				break;
			case 1 : // "Button_Easy"
				// Choosing the difficulty that is already active returns early, which skips the
				// background and world-map refresh.
				if( Player_Info.instance.difficulty == Player_Info.eDificulty.eEasy )	return;
				Player_Info.instance.difficulty = Player_Info.eDificulty.eEasy;
				setDifficulty(Player_Info.eDificulty.eEasy);
				RootScript.Get<LobbyBGRoot>().SetBG(Player_Info.eDificulty.eEasy, false);
				WorldMapManager.instance.SetCurrentPageMove();
				break;
			case 2 : // "Button_Normal"
				if( Player_Info.instance.difficulty == Player_Info.eDificulty.eNormal )	return;
				if( !canOpenNormal() )
				{
					PanelRoot.Show<UIPanel_Message_Notice>().ShowLocaleString("Lobby.TeamSetting.CannotOpenNormal");
					return;
				}
				Player_Info.instance.difficulty = Player_Info.eDificulty.eNormal;
				setDifficulty(Player_Info.eDificulty.eNormal);
				RootScript.Get<LobbyBGRoot>().SetBG(Player_Info.eDificulty.eNormal, false);
				WorldMapManager.instance.SetCurrentPageMove();
				break;
			case 3 : // "Button_Hard"
				if( Player_Info.instance.difficulty == Player_Info.eDificulty.eHard )	return;
				if( !canOpenHard() )
				{
					PanelRoot.Show<UIPanel_Message_Notice>().ShowLocaleString("Lobby.TeamSetting.CannotOpenHard");
					return;
				}
				Player_Info.instance.difficulty = Player_Info.eDificulty.eHard;
				setDifficulty(Player_Info.eDificulty.eHard);
				RootScript.Get<LobbyBGRoot>().SetBG(Player_Info.eDificulty.eHard, false);
				WorldMapManager.instance.SetCurrentPageMove();
				break;
			}

		}		
	}

}
