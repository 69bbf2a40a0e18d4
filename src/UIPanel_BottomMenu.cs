/*
 * Bottom menu of the character-select scene. Its buttons open other panels or hand off to
 * UIEventReceiver_SelectCharState, which Awake caches from the SceneState_SelectChar instance.
 * Each handler ignores taps until isAfterNoticeEnded is true, and then while the touch blocker
 * lock cannot be taken. The team, rune and book buttons also hide this menu after opening their
 * screens.
 */
using UnityEngine;
using GameMessage;
using System.Collections;
using System.Collections.Generic;

using GameKernel;

using RMAD;

using Guild_Relation_Check;

public class UIPanel_BottomMenu : MonoBehaviour
{
	public GameObject		sprite_TeamSetting;
    public GameObject		sprite_RuneSetting;
    public GameObject		sprite_Book;
    public GameObject		sprite_Community;    
	public GameObject		sprite_Store;				// 상점 버튼.
	public GameObject		sprite_Quest;				// 퀘스트 버튼.

	public GameObject		arenaButton;
	public GameObject		startButton;
	public GameObject		moveLobby;
	
    private UIEventReceiver_SelectCharState m_SelectCharState;

	private void Awake()
	{
		PanelRoot.Register<UIPanel_BottomMenu>( this );
		// Requires SceneState_SelectChar.instance to exist when this awakes. The cached receiver
		// is used by the start, arena, team, rune and book handlers.
		m_SelectCharState = SceneState_SelectChar.instance.GetComponent<UIEventReceiver_SelectCharState>();
	}

	private IEnumerator Start()
	{
		while( SceneState_SelectChar.instance.isStarted == false )
			yield return new WaitForEndOfFrame();

	}

	private void Update()
	{
	}		
	

	/************************************************
	 *	OnClick.
	 * **********************************************/
    public void OnCkick_Button_Start()
    {
        // The notice check comes before the lock attempt, so a tap made before the notice ends
        // never takes the lock.
        if (!SceneState_SelectChar.instance.isAfterNoticeEnded)
            return;

		if( UITouchBlocker.TryLock( string.Empty ) == false )
			return;

		// Opens the world map through the cached receiver; unlike the team, rune and book buttons,
		// this one leaves the menu visible.
		m_SelectCharState.OpenWorldMap();
    }

    public void OnCkick_Button_Arena()
    {
        if (!SceneState_SelectChar.instance.isAfterNoticeEnded)
            return;

		if( UITouchBlocker.TryLock( string.Empty ) == false )
			return;

		// Even after the lock is taken, the arena opens only when LoginOK is true.
		if( Player_Info.instance.LoginOK == true )
        {
            m_SelectCharState.OnOpenArena();
        }
    }

    public void OnClick_Button_CloseWorldmap()
    {
        if (!SceneState_SelectChar.instance.isAfterNoticeEnded)
            return;

		if( UITouchBlocker.TryLock( string.Empty ) == false )
			return;

        // Looks the receiver up through RootScript instead of using the field cached in Awake.
        RootScript.Get<UIEventReceiver_SelectCharState>().CloseWorldMap();
    }



    void OnCkick_Button_TeamSetting()
    {
        if (!SceneState_SelectChar.instance.isAfterNoticeEnded)
            return;

		if( UITouchBlocker.TryLock( string.Empty ) == false )
			return;

	
		m_SelectCharState.OnOpenTeamSetting();
		PanelRoot.Hide( this );
	}

    void OnCkick_Button_RuneSetting()
    {
        if (!SceneState_SelectChar.instance.isAfterNoticeEnded)
            return;

		if( UITouchBlocker.TryLock( string.Empty ) == false )
			return;

        m_SelectCharState.OnOpenRuneConvert();
        PanelRoot.Hide(this);
    }

    void OnCkick_Button_Book()
    {
        if (!SceneState_SelectChar.instance.isAfterNoticeEnded)
            return;

		if( UITouchBlocker.TryLock( string.Empty ) == false )
			return;

        m_SelectCharState.OnOpenHeroBook();
        PanelRoot.Hide(this);
    }

    void OnCkick_Button_Community()
    {
        if (!SceneState_SelectChar.instance.isAfterNoticeEnded)
            return;

		if( UITouchBlocker.TryLock( string.Empty ) == false )
			return;

		PanelRoot.Show<UIPanel_Community>();
    }

    void OnCkick_Button_Guild()
    {
        if (!SceneState_SelectChar.instance.isAfterNoticeEnded)
            return;
		if( UITouchBlocker.TryLock( string.Empty ) == false )
			return;
		// Players below level 10 get a confirmation message instead. At level 10 or above,
		// joined_Guild decides between the guild info panel and the guild panel.
		if (Player_Info.instance.Lv < 10u)
		{
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.Guild.JoinPlayerLevel"), null);
			return;
		}

		if(GuildManager.instance.guildBaseInfo.joined_Guild == true)
            PanelRoot.Show<UIPanel_Guild_Info>();
		else
            PanelRoot.Show<UIPanel_Guild>();
    }

	void OnCkick_Button_Quest()
	{
		if (!SceneState_SelectChar.instance.isAfterNoticeEnded)
			return;

		if( UITouchBlocker.TryLock( string.Empty ) == false )
			return;
		
		PanelRoot.Show<UIPanel_Quest>();
	}

	void OnCkick_Button_Store()
	{
		if (!SceneState_SelectChar.instance.isAfterNoticeEnded)
			return;

		if( UITouchBlocker.TryLock( string.Empty ) == false )
			return;

		PanelRoot.Show<UIPanel_Store>();
	}

	void OnClick_Button_Challenge()
	{
        if (!SceneState_SelectChar.instance.isAfterNoticeEnded)
            return;

		if( UITouchBlocker.TryLock( string.Empty ) == false )
			return;

		// Hides the top menu, the difficulty panel and this menu before showing the competition
		// mode popup; OnClick_Button_Story runs the same steps.
		PanelRoot.Hide<UIPanel_TopMenu>();
		PanelRoot.Hide<UIPanel_LevelDifficulty>();
		PanelRoot.Hide<UIPanel_BottomMenu>();
		PanelRoot.Show<UIPanel_CompetitionMode_Popup>();
	}

	void OnClick_Button_Story()
	{
        if (!SceneState_SelectChar.instance.isAfterNoticeEnded)
            return;

		if( UITouchBlocker.TryLock( string.Empty ) == false )
			return;

		PanelRoot.Hide<UIPanel_TopMenu>();
		PanelRoot.Hide<UIPanel_LevelDifficulty>();
		PanelRoot.Hide<UIPanel_BottomMenu>();
		PanelRoot.Show<UIPanel_CompetitionMode_Popup>();
	}

	private Record_Level_Info	InsertLevelInfo( int i_iLevelIndex )
	{
		Record_Level_Info _recordLevel = GameDatabase.FindRecord( "Table_Level_Info", i_iLevelIndex ) as Record_Level_Info;

		//delete old datqa
		Player_Info.instance.CurrentLevelInfo.Clear();

		Player_Info.instance.CurrentLevelInfo.Index = (int)_recordLevel.Index;
		Player_Info.instance.CurrentLevelInfo.Name = _recordLevel.Name;

		return _recordLevel;
	}
}
