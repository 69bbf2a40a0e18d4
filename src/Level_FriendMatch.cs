/*
 * Runs a three-against-three arena match between the player's party and an enemy party, then
 * reports the outcome and returns to the "Character_select" level. Three coroutines run in a
 * chain: Coroutine_StartLevel spawns the six avatars and waits for the UI and intro, then starts
 * Coroutine_UpdateLevel. That loop runs every frame, drops dead avatars and decides the result
 * when one side is empty, then starts Coroutine_EndLevel. Coroutine_EndLevel plays the win or loss
 * sequence and reports the result and elapsed time. The hero lists, the playtime countdown,
 * realPlayingTime and result are the state the three coroutines share.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using GameKernel;

//------------------------------------------------------------------------------
public class Level_FriendMatch : Level
//------------------------------------------------------------------------------
{
    //------------------------------------------------------------------------------
    public Transform partySpawnPoint_Leader ;
    /// <summary>
    /// The three party spawn points match the Leader, Party_1 and Party_2 slots of the player's
    /// party, in that order.
    /// </summary>
    public Transform partySpawnPoint_Party_1 ;
    public Transform partySpawnPoint_Party_2 ;
    
    /// <summary>
    /// The enemy spawn points match the same three slots of the enemy party.
    /// </summary>
    public Transform enemySpawnPoint_Leader ;
    public Transform enemySpawnPoint_Party_1 ;
    public Transform enemySpawnPoint_Party_2 ;
    
    /// <summary>
    /// Becomes true the first frame the countdown reaches zero, so TimeOutFormulaEffects runs only
    /// once for this instance.
    /// </summary>
    protected bool isUseTimeOutBuff = false ;

    //------------------------------------------------------------------------------
    public List<Avatar> partyHeroList { get; protected set ; }
    /// <summary>
    /// Holds the enemy's living avatars. Once the update loop has emptied this list, the match ends
    /// as Success.
    /// </summary>
    public List<Avatar> enemyHeroList { get ; protected set ; }
    /// <summary>
    /// Adds up Time.deltaTime from the first frame of the update loop. It is cast to int when
    /// reported, so 45.7 seconds is sent as 45.
    /// </summary>
    public float		realPlayingTime		  { get ; protected set ; }

    //------------------------------------------------------------------------------
    protected override IEnumerator Coroutine_StartLevel()
    //------------------------------------------------------------------------------
    {
        // FriendMatch 중 메인(3D Model) Camera의 clearFlag 설정(black)
        Camera.main.clearFlags       = CameraClearFlags.SolidColor ;
        Camera.main.backgroundColor = Color.black ;

        // These are set before the wait on SceneState_Level, so the level reports the StartLevel
        // state and a 180-second countdown from the first frame.
        state = eState.StartLevel ;
        type  = eType.FriendMatch ;
        playtime = 180.0f ;
        realPlayingTime = 0.0f ;

        // The lists are rebuilt on every start, so a restart spawns into empty lists.
        partyHeroList = new List<Avatar>() ;
        enemyHeroList = new List<Avatar>() ;

        // Every step below reads party info, cameras and panels from this singleton, so spawning
        // waits until it exists.
        while ( null == SceneState_Level.instance )
            yield return new WaitForEndOfFrame() ;

        Slot_Play_Hero_Info slotInfo = null ;
        Avatar avatar = null ;

        // GetSlot's result is used without a null check, so each of the six slots read here must
        // exist. A null avatar is only skipped, which leaves that side with fewer heroes.
        slotInfo = SceneState_Level.instance.playerPartyInfo.GetSlot( GameData_Party_Info.eSlot.Leader ) ;
        // Only the leader gets the player controller and the true flag. Its two party members
        // below get ArenaUnit controllers and false.
        avatar = AvatarManager.instance.CreateArenaPlayer(slotInfo.playHeroInfo , new AvatarController_Player() , Level.instance.levelObjectRoot.transform , true) as Avatar ;
        if ( null != avatar )
        {
            avatar.transform.position = partySpawnPoint_Leader.position ;
            avatar.transform.rotation = partySpawnPoint_Leader.rotation ;
            partyHeroList.Add(avatar) ;
				
            // The main camera follows the leader. If the leader fails to spawn, the camera, the
            // player mark and the audio target all keep their previous settings.
            SceneState_Level.instance.mainCameraController.moveSpeed = 0.25f ;
            SceneState_Level.instance.mainCameraController.targetAvatar = avatar ;
            SceneState_Level.instance.mainCameraController.SetView( GameOption.cameraMode ) ;

            avatar.ShowPlayerMark( true ); 

            // Points AudioManager's targetObject at the leader's game object.
            AudioManager.instance.targetObject = avatar.gameObject ;
        }

        slotInfo = SceneState_Level.instance.playerPartyInfo.GetSlot( GameData_Party_Info.eSlot.Party_1 ) ;
        avatar = AvatarManager.instance.CreateArenaPlayer(slotInfo.playHeroInfo , new AvatarController_ArenaUnit() , Level.instance.levelObjectRoot.transform , false) as Avatar ;
        if ( null != avatar )
        {
            avatar.transform.position = partySpawnPoint_Party_1.position ;
            avatar.transform.rotation = partySpawnPoint_Party_1.rotation ;
            partyHeroList.Add(avatar) ;
        }

        slotInfo = SceneState_Level.instance.playerPartyInfo.GetSlot( GameData_Party_Info.eSlot.Party_2 ) ;
        avatar = AvatarManager.instance.CreateArenaPlayer(slotInfo.playHeroInfo , new AvatarController_ArenaUnit() , Level.instance.levelObjectRoot.transform , false) as Avatar ;
        if ( null != avatar )
        {
            avatar.transform.position = partySpawnPoint_Party_2.position ;
            avatar.transform.rotation = partySpawnPoint_Party_2.rotation ;
            partyHeroList.Add(avatar) ;
        }

        // This runs only after all three party members have been added, because the camera
        // receives the filled list.
        SceneState_Level.instance.mainCameraController.SetAutoDistanceChange( true, -2, 15, 1, 8, partyHeroList ) ;

        slotInfo = SceneState_Level.instance.enemyPartyInfo.GetSlot( GameData_Party_Info.eSlot.Leader ) ;
        // Enemy avatars use CreateArenaUnit with the Enemy group instead of CreateArenaPlayer.
        avatar = AvatarManager.instance.CreateArenaUnit(slotInfo.playHeroInfo , Avatar.eGroup.Enemy , new AvatarController_ArenaUnit() , Level.instance.levelObjectRoot.transform , false) as Avatar ;
        if ( null != avatar )
        {
            avatar.transform.position = enemySpawnPoint_Leader.position ;
            avatar.transform.rotation = enemySpawnPoint_Leader.rotation ;
            enemyHeroList.Add(avatar) ;
            // The enemy leader is recorded on AvatarManager and becomes the sub camera's target.
            AvatarManager.instance.avatarEnemyLeader = avatar ;
            SceneState_Level.instance.subCameraController.targetAvatar = avatar ;
            SceneState_Level.instance.subCameraController.SetView( 0 ) ;
        }

        slotInfo = SceneState_Level.instance.enemyPartyInfo.GetSlot( GameData_Party_Info.eSlot.Party_1 ) ;
        avatar = AvatarManager.instance.CreateArenaUnit(slotInfo.playHeroInfo , Avatar.eGroup.Enemy , new AvatarController_ArenaUnit() , Level.instance.levelObjectRoot.transform , false) as Avatar ;
        if ( null != avatar )
        {
            avatar.transform.position = enemySpawnPoint_Party_1.position ;
            avatar.transform.rotation = enemySpawnPoint_Party_1.rotation ;
            enemyHeroList.Add(avatar) ;
        }

        slotInfo = SceneState_Level.instance.enemyPartyInfo.GetSlot( GameData_Party_Info.eSlot.Party_2 ) ;
        avatar = AvatarManager.instance.CreateArenaUnit(slotInfo.playHeroInfo , Avatar.eGroup.Enemy , new AvatarController_ArenaUnit() , Level.instance.levelObjectRoot.transform , false) as Avatar ;
        if ( null != avatar )
        {
            avatar.transform.position = enemySpawnPoint_Party_2.position ;
            avatar.transform.rotation = enemySpawnPoint_Party_2.rotation ;
            enemyHeroList.Add(avatar) ;
        }
        
        // The game UI is hidden with zero alpha before waiting for both the player panel and the
        // level start flag.
        SceneState_Level.instance.mainPanel.SetAlpha_GameUI( 0.0f ) ;
        while ( !SceneState_Level.instance.mainPanel.playerPanel.isStarted || !SceneState_Level.instance.isLevelStart )
            yield return new WaitForEndOfFrame() ;

        //UIPanel_Level_ArenaIntro에서 카메라 동작 후 루틴 처리
        PanelRoot.Show<UIPanel_Level_ArenaIntro>() ;
        // The update loop cannot begin until the intro panel reports it is done.
        while ( !PanelRoot.Get<UIPanel_Level_ArenaIntro>().isDone )
            yield return new WaitForEndOfFrame() ;

        SceneState_Level.instance.mainPanel.levelNoticePanel.UseTimeOutAlert( 0.99f, 10.0f , Color.red , Color.white ) ;
        
        // Control passes to the update loop here, and this coroutine then ends.
        StartCoroutine(Coroutine_UpdateLevel()) ;
    }

    //------------------------------------------------------------------------------
    protected override IEnumerator Coroutine_UpdateLevel()
    //------------------------------------------------------------------------------
    {
        state = eState.InLevel ;
        
        // Each avatar is set to idle and walks 10 units along its facing, starting from its spawn
        // point.
        foreach ( Avatar avatarParty in partyHeroList )
        {
            //연출단에서 필요로 하는 용도로 이동 동작 처리
            Vector3 vDestination = avatarParty.transform.position + avatarParty.transform.forward * 10.0f ;
            avatarParty.avatarController.SetState("acs_idle") ;
            avatarParty.avatarController.Move( vDestination ) ;
        }
        
        foreach ( Avatar enemyAvatar in enemyHeroList )
        {
            //연출단에서 필요로 하는 용도로 이동 동작 처리
            Vector3 vDestination = enemyAvatar.transform.position + enemyAvatar.transform.forward * 10.0f ;
            enemyAvatar.avatarController.SetState("acs_idle") ;
            enemyAvatar.avatarController.Move( vDestination ) ;
        }
        
        // Enemies are checked before the party each frame, so if both sides die in the same frame
        // the result is Success.
        while ( true )
        {
            // playtime is the 180-second countdown. realPlayingTime is elapsed time, sent to the
            // server with the result.
            playtime -= Time.deltaTime ;
            
            realPlayingTime += Time.deltaTime;
            
            //--------------------------------------------------
            // Enemy Avatar Checking
            //--------------------------------------------------
            for ( int i = enemyHeroList.Count - 1; i >= 0 ; i-- )
            {
                // The list is walked from the end, so RemoveAt(i) never shifts an entry that has
                // not yet been visited.
                if ( enemyHeroList[i].formula.isDead )
                    enemyHeroList.RemoveAt( i ) ;
            }
            if ( 0 == enemyHeroList.Count )
            {
                result = eResult.Success ;
                break ;
            }
            
            //--------------------------------------------------
            // Party Avatar Checking
            //--------------------------------------------------
            for ( int i = partyHeroList.Count - 1 ; i >= 0 ; i-- )
            {
                if ( partyHeroList[i].formula.isDead )
                {
                    // If the dead hero is the one the main camera follows, the player panel is
                    // looked up and asked to switch heroes. If no panel is found, this step is
                    // skipped.
                    if ( partyHeroList[i] == SceneState_Level.instance.mainCameraController.targetAvatar )
                    {
                        UIPanel_Level_Player panelLevelPlayer = (UIPanel_Level_Player)GameObject.FindObjectOfType( typeof(UIPanel_Level_Player) ) ;
                        if ( null != panelLevelPlayer )
                            panelLevelPlayer.AutoHeroChange()  ;
                    }
                    
                    partyHeroList.RemoveAt( i ) ;
                }
            }
            if ( 0 == partyHeroList.Count )
            {
                result = eResult.Fail ;
                break ;
            }
            
            // The countdown does not end the match. At zero it is clamped, and the timeout effects
            // are applied once; the loop keeps running until one side is empty.
            if ( playtime <= 0.0f )
            {
                playtime = 0.0f ;
            
            if( !isUseTimeOutBuff)
            {
                isUseTimeOutBuff = true ;
                TimeOutFormulaEffects() ;
            }
            }
            yield return new WaitForEndOfFrame();
        }

        // Starts after the loop breaks, so result is always Success or Fail at this point.
        StartCoroutine(Coroutine_EndLevel()) ;
    }
    
    //------------------------------------------------------------------------------
    protected override IEnumerator Coroutine_EndLevel()
    //------------------------------------------------------------------------------
    {
        state = eState.EndLevel ;

        // The win sequence lasts finaleTime and starts at 0.3 times normal speed.
        float finaleTime = 2.0f ;
        float finaleTimeScale = 0.3f ;
        
        if ( result == eResult.Success )
        {
            VibrateFacade.VibrateNotify(2.0f);

            AudioManager.instance.Stop(AudioManager.eType.BGM);
            
            SceneState_Level.instance.mainCameraController.InterpolationView( 1 ) ;
            SceneState_Level.instance.mainPanel.SetAlpha_GameUI( 0 ) ;
            
            bool isPlaySound = false ;
            Time.timeScale = finaleTimeScale ;
            // As factor goes from 0 to 1, the time scale rises from 0.3 to 1.0. For example, a
            // factor of 0.5 gives 0.3 + 0.7 × 0.5 = 0.65.
            foreach ( float factor in Loops.LinearFactor(finaleTime, 1.0f) )
            {
                // The victory sound plays once, on the first frame where factor passes 0.1.
                if ( factor > 0.1f && !isPlaySound )
                {
                    isPlaySound = true ;
                    AudioManager.instance.PlayOneShot(AudioManager.eType.BGM, "victory", true) ;
                }
                
                Time.timeScale = finaleTimeScale + (1.0f - finaleTimeScale) * factor ;
                yield return new WaitForEndOfFrame() ;
            }
            
            // The time scale is set back to 1 in case the last factor was below 1.
            Time.timeScale = 1.0f ;
            //파티원 승리 환호 판정 resource loop에서 play하지 않도록 처리
            foreach ( Avatar avatar in partyHeroList )
            {
                // 아레나 승리 연출에서 로봇은 카메라를 바라보지 않는 문제 수정
                avatar.LookAt( Camera.main.transform.position );
                avatar.Cheer() ;
            }
	    
            // The point gain is the balance after the report coroutine minus the balance before
            // it. In revenge mode, honor going from 120 to 150 shows 30 on the win panel.
            EndLevel_Info.Clear() ;
            if ( true == StartLevel_Info.revengeMode )
            {
                int honorPoint = Player_Info.instance.Honor_point ;
                yield return StartCoroutine(ArenaManager.instance.Coroutine_P_ARENA_REVENGE_END_U(1 , (int)realPlayingTime)) ;
                honorPoint = Player_Info.instance.Honor_point - honorPoint ;
                
                PanelRoot.Show<UIPanel_Level_Win>() ;
                PanelRoot.Get<UIPanel_Level_Win>().RevengeHonor_point = honorPoint ;
            }else
            {
                int friendship_point = Player_Info.instance.Friendship_point ;
                // Outside revenge mode, the same before-and-after difference is taken for
                // friendship points.
                yield return StartCoroutine(CommunityManager.instance.Coroutine_P_FRIEND_BATTLE_END(1 , (int)realPlayingTime)) ;
                friendship_point = Player_Info.instance.Friendship_point - friendship_point ;
                
                PanelRoot.Show<UIPanel_Level_Win>() ;
                PanelRoot.Get<UIPanel_Level_Win>().FriendMatchFriendshipPoint = friendship_point ;
            }
            
            // The channel and chat panels are hidden only if PanelRoot holds them.
            if(PanelRoot.Contains<UIPanel_SelectChannel>() == true)
	            PanelRoot.Hide<UIPanel_SelectChannel>();
	    
	        if(PanelRoot.Contains<UIPanel_Chatting>() == true)
	            PanelRoot.Hide<UIPanel_Chatting>();

            // Waits for the win panel to finish, fades out over 0.2 seconds, then loads character
            // select.
            while ( !PanelRoot.Get<UIPanel_Level_Win>().isDone )
                yield return new WaitForEndOfFrame() ;
	    
	        PanelRoot.Show<UIPanel_Fade>() ;
            yield return StartCoroutine(PanelRoot.Get<UIPanel_Fade>().Coroutine_FadeOut( 0.2f )) ;
	    
            LevelFacade.LoadLevel( "Character_select" );
        }
        else if ( result == eResult.Fail )
        {
            // On a loss, the lose panel is shown before the report. On a win, the win panel
            // appears only after it.
            SceneState_Level.instance.mainCameraController.InterpolationView( 1 ) ;
            SceneState_Level.instance.mainPanel.SetAlpha_GameUI( 0 ) ;
            
            PanelRoot.Show<UIPanel_Level_Lose>() ;
            
            EndLevel_Info.Clear() ;
            if ( true == StartLevel_Info.revengeMode )
            {
                // A loss reports 0 and the time actually played, as a win does.
                yield return StartCoroutine(ArenaManager.instance.Coroutine_P_ARENA_REVENGE_END_U(0 , (int)realPlayingTime)) ;    
            }else
            {
                // Outside revenge mode, the loss goes to the friend battle end coroutine, again
                // with 0 and the time played.
                yield return StartCoroutine(CommunityManager.instance.Coroutine_P_FRIEND_BATTLE_END(0 , (int)realPlayingTime )) ;
            }
        
            if(PanelRoot.Contains<UIPanel_SelectChannel>() == true)
                PanelRoot.Hide<UIPanel_SelectChannel>();
    
            if(PanelRoot.Contains<UIPanel_Chatting>() == true)
                PanelRoot.Hide<UIPanel_Chatting>();

            // The loss path waits, fades and loads character select in the same way as the win
            // path.
            while ( !PanelRoot.Get<UIPanel_Level_Lose>().isDone )
                yield return new WaitForEndOfFrame() ;

            PanelRoot.Show<UIPanel_Fade>() ;
            yield return StartCoroutine(PanelRoot.Get<UIPanel_Fade>().Coroutine_FadeOut( 0.2f )) ;
    
            LevelFacade.LoadLevel( "Character_select" );
        }

        // Reached after either branch; if result is neither value, this is the only step after the
        // state change.
        yield return 0 ;
    }
    
    //------------------------------------------------------------------------------
	protected void TimeOutFormulaEffects()
    //------------------------------------------------------------------------------
	{
    	// Fetches record 2001 from the skill info table. If the record is missing, the method
    	// returns and nothing is applied.
    	GameKernel.IRecord iRecord = GameKernel.GameDatabase.FindRecord( "Table_Skill_Info", 2001 );
    	if( iRecord == null )
    	{
    	    return;
    	}

    	Record_Skill_Info record = iRecord as Record_Skill_Info;

    	// Each effect of each action is applied to every living avatar on both sides, with each
    	// avatar as its own target.
    	foreach( Action_Info action_Info in record.ActionList )
    	{
        	foreach( Effect_Info effect_Info in action_Info.EffectList )
        	{
            	foreach( Avatar avatarParty in partyHeroList )
            	{
                	avatarParty.formula.CreateFormula_Effect(effect_Info, 0, avatarParty);
            	}
            	foreach( Avatar avatarEnemy in enemyHeroList )
            	{
               		avatarEnemy.formula.CreateFormula_Effect(effect_Info, 0, avatarEnemy);
            	}
        	}
        }
    }
}
