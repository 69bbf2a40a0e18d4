/*
 * Turns callbacks from the arena match server into client state: a UI flow step, a game result,
 * the global time scale and a table of remote players keyed by user number. Match and loading
 * callbacks mostly set the flow and pass packet readers on to ArenaNetManager. Pause and resume
 * callbacks keep Time.timeScale at 0 until both the local pause and any other player's pause have
 * cleared. The three result callbacks restart time, hide message panels and start the end-of-match
 * coroutine. Broadcasts from other players either update their clock offset or ready flag, or are
 * copied into one reusable stream and passed to that player's avatar.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using System.IO;
using Swift;
using Swift.Infra.Network;
using Swift.Infra;
using Reader = Swift.Infra.Network.Packet.Reader;


public class LevelArenaNetReceiver_Swift
{

	/// <summary>
	/// The byte read after the user number in a room broadcast. SyncTime and ReadyToBattle are
	/// handled in OnRoomBroadcastExceptMe, and every other value goes to the avatar's NetReceive.
	/// </summary>
	public enum CustomDataType : byte
	{
		Move = 0,
		SyncTime = 1, 
		Stacked = 2,
		Single = 3,
		SyncAvatar = 4,
		ReadyToBattle = 5,
	}
	
	/// <summary>
	/// Win, Lose and Draw hold 1, 2 and 3, the same codes OnWin, OnLose and OnDraw pass to
	/// Coroutine_ArenaPvPEnd.
	/// </summary>
	public enum GameResultState
	{
		None = 0,
		Win = 1,
		Lose = 2,
		Draw = 3,
	}
	
	/// <summary>
	/// Current matchmaking or loading step. Each callback below sets it, and OnMatchSync and
	/// OnMatchComplete check it for MatchCanceling first.
	/// </summary>
	public enum UIFlow
	{
		None = 0,
		Connecting = 1,
		Online = 2,
		Disconnected = 3,
		MatchStarting = 4,
		MatchStart = 5,
		MatchSync = 6,
		MatchCanceling = 7,
		MatchCancel = 8, // 대기열 취소
		MatchComplete = 9, // 매칭 성공
		MatchSyncTimeOut = 10, // 매칭 결과 동기화 실패
		MatchRetry = 11,
		CharacterSelect = 12,
		CharacterSelectComplete = 13,
		LoadingStart = 14,
		Loading = 15,
		LoadingComplete = 16,
		MotionStart = 17,
		Motion = 18,
		MotionComplete = 19,
		BattleStart = 20,
	}
	
	/// <summary>
	/// One per remote player: its avatar and the clock offset from its last SyncTime message, which
	/// is 0 until one arrives.
	/// </summary>
	public class Arena_User_Info
	{
		protected Avatar_NetUnit userAvatar;
		
		public Arena_User_Info( Avatar_NetUnit userAvatar )
		{
			this.userAvatar = userAvatar;
			tickCountGap = 0;
		}
		
		public Avatar_NetUnit UserAvatar
		{
			get { return userAvatar; } 
		}

		public int tickCountGap { get; set; }

		
	}
	

	
	/// <summary>
	/// Reads from packetReaderStream, which is refilled for each forwarded broadcast.
	/// </summary>
	protected BinaryReader packetReader;
	
	private Dictionary<long, Arena_User_Info> arenaPlayers;
	
	private GameResultState _gameResultState;
	public GameResultState GAME_RESULT_STATE
	{
		get { return _gameResultState; }
		set { _gameResultState = value; }
	}
	
	private UIFlow _uiflow;
	public UIFlow UIFLOW { get { return _uiflow; } set { _uiflow = value; } }
	
	
	public LevelArenaNetReceiver_Swift()
	{
		// Field initializers run before the constructor body, so packetReaderStream already exists
		// when the reader wraps it.
		packetReader = new BinaryReader(packetReaderStream);

		arenaPlayers = new Dictionary<long, Arena_User_Info> (new UserNOComparer());
	}
	protected MemoryStream packetReaderStream = new MemoryStream();

	/// <summary>
	/// OnPause shows how many of these reconnects remain, and OnResume sets IsLimitReconnect once
	/// this many have succeeded.
	/// </summary>
	public static readonly int MAX_RECONNECT_COUNT = 2;
	private bool _localPaused;
	private float _playTime;
	/// <summary>
	/// Stays 0 until a SyncTime message carries 1; nothing in this class sets it back.
	/// </summary>
	private byte _activeBuf;
	/// <summary>
	/// User number of another player who paused the match; 0 means no such pause.
	/// </summary>
	private ulong _userNoPaused;

	/// <summary>
	/// Equality is plain ==. Hashing folds the high 32 bits into the low ones: 0x100000002 ^ 1 =
	/// 0x100000003, which truncates to 3.
	/// </summary>
	public struct UserNOComparer : IEqualityComparer<long>
	{
		public bool Equals(long lhs, long rhs)
		{
			return (lhs == rhs);
		}

		public int GetHashCode(long user_no)
		{
			return (int)(user_no ^ (user_no >> 32));
		}
	}
	public bool LocalPaused { get { return _localPaused; } }

	public float PlayTime { get { return _playTime; } set { _playTime = value; } }

	public bool ActiveBuf { get { return _activeBuf == 1; } }

	/// <summary>
	/// Freezes time and shows the remaining reconnects as max(0, 2 - successes): 0 successes show
	/// 2, and 3 successes show 0.
	/// </summary>
	public void OnPause()
	{
		_localPaused = true;
		Time.timeScale = 0f;

		if( ArenaNetManager.instance.IsReconnectable )
		{
			PanelRoot.Show< UIPanel_Message_LocalPause >().ShowMessage(string.Format( LocaleString.Find("Arena.Net.Network.Reconnect.Level"), Mathf.Max(0, MAX_RECONNECT_COUNT - Manager.INSTANCE.Entity.ReconnectSuccessCount) ) );
		}
		else
		{
			PanelRoot.Show< UIPanel_Message_LocalPause >().ShowMessage( string.Format( LocaleString.Find("Arena.Net.Network.Reconnect") ) );
		}

		Avatar_Net.ignoreGapDuration = 0.15f;
	}
	
	/// <summary>
	/// Clears the local pause and its panel, but leaves time frozen while another player's pause is
	/// still recorded.
	/// </summary>
	public void OnResume()
	{
		_localPaused = false;

		if( PanelRoot.Contains<UIPanel_Message_LocalPause>() )
		{
			PanelRoot.Hide<UIPanel_Message_LocalPause>();
		}
		
		if( _userNoPaused != 0L )
		{
			return;
		}

		if( Manager.INSTANCE.Entity != null && Manager.INSTANCE.Entity.ReconnectSuccessCount >= MAX_RECONNECT_COUNT )
		{
			ArenaNetManager.instance.IsLimitReconnect = true;
		}

		Time.timeScale = 1f;
	}

	public ulong PausedUserNo { get { return _userNoPaused; } }

	/// <summary>
	/// If the read fails, no pauser is recorded, so a later local resume can restart time without
	/// waiting for this player.
	/// </summary>
	public void OnPause( Reader reader )
	{
		if( !reader.Read(out _userNoPaused) )
		{
			_userNoPaused = 0L;
		}
		
		Time.timeScale = 0f;

		PanelRoot.Show< UIPanel_Message_OtherPause >().ShowMessage( LocaleString.Find("Arena.Net.Network.OtherReconnect") );
		
		Avatar_Net.ignoreGapDuration = 0.15f;
	}
	
	/// <summary>
	/// Clears the recorded pauser only when the resumed user number matches it. Time restarts only
	/// if there is no local pause as well.
	/// </summary>
	public void OnResume( Reader reader )
	{
		ulong userNo = (ulong)0;

		if( reader.Read(out userNo) && userNo == this._userNoPaused )
		{
			_userNoPaused = 0L;
		}
		
		if( PanelRoot.Contains<UIPanel_Message_OtherPause>() )
		{
			PanelRoot.Hide<UIPanel_Message_OtherPause>();
		}
		
		if( _localPaused )
		{
			return;
		}
		
		Time.timeScale = 1f;
	}

	public void OnOpen()
	{
		_uiflow = UIFlow.Online;
	}
	
	/// <summary>
	/// Restores time and hides the waiting panel and both pause panels, so a dropped connection
	/// does not leave the game frozen behind a message.
	/// </summary>
	public void OnDisconnect()
	{
		_uiflow = UIFlow.Disconnected;
		Time.timeScale = 1f;
		
		if( PanelRoot.Contains<UIPanel_Message_Wating>() )
		{
			PanelRoot.Hide<UIPanel_Message_Wating>();
		}
		
		if( PanelRoot.Contains<UIPanel_Message_LocalPause>() )
		{
			PanelRoot.Hide<UIPanel_Message_LocalPause>();
		}
		
		if( PanelRoot.Contains<UIPanel_Message_OtherPause>() )
		{
			PanelRoot.Hide<UIPanel_Message_OtherPause>();
		}
	}
		
	// 경기 종류후 첫 매칭요청
	public void OnMatchStarting()
	{
		// Records the league rank point and month at match start, each truncated to int.
		_uiflow = UIFlow.MatchStarting;
		ArenaNetManager.instance.RankPointWhenMatchStart = (int)Player_Info.instance.Pvp_League_Rank_Point;
		ArenaNetManager.instance.RankMonthWhenMatchStart = (int)Player_Info.instance.Pvp_League_Rank_Month;
	}
	
	// Entry시 매칭활성화
	public void OnMatchStart()
	{
		_uiflow = UIFlow.MatchStart;
		_gameResultState = GameResultState.None;
	}
	
	// 방시작
	public void OnMatchSync()
	{
		if( _uiflow == UIFlow.MatchCanceling ) // client cancel packet  장난치지 말자
		{
			// A cancel is in progress, so the match is refused and the flow stays MatchCanceling.
			Manager.INSTANCE.Entity.SendMatchCompleteAck(false);
			return;
		}
		
		_uiflow = UIFlow.MatchSync;

		// The accepting ack is sent only while the arena net battle panel is open; otherwise the
		// flow advances without a reply.
		if( true == PanelRoot.Contains< UIPanel_BattleArenaNet >() )
		{
			Manager.INSTANCE.Entity.SendMatchCompleteAck(true);
		}
	}

	public void OnMatchComplete( Reader reader )
	{
		
		if( _uiflow == UIFlow.MatchCanceling ) // 장난치지 말자
		{
			return;
		}
		
		_uiflow = UIFlow.MatchComplete;

		// The three reads must stay in this order, IP, then port, then room index, to follow the
		// packet layout.
		reader.Read(out ArenaNetManager.instance.PlayServerIP);
		reader.Read(out ArenaNetManager.instance.PlayServerPort);
		reader.Read(out ArenaNetManager.instance.RoomIndex);
	}
	
	public void OnMatchSyncTimeout() // 갔을 일은 없지만...
	{
		_uiflow = UIFlow.MatchSyncTimeOut;
	}
	
	public void OnMatchCancel()
	{
		_uiflow = UIFlow.MatchCancel;
		// client socket closed on server
		Manager.INSTANCE.ShutDown();
	}
	
	public void OnRegistRetry()
	{
		_uiflow = UIFlow.MatchRetry;
	}
	
	public void OnCharacterSelect()
	{
		_uiflow = UIFlow.CharacterSelect;
		PanelRoot.Hide<UIPanel_Message_Wating>();
		
		if(RootScript.Get<UIEventReceiver_SelectCharState>() != null)
		{
			RootScript.Get<UIEventReceiver_SelectCharState>().OnCloseArenaNet();
		}
		
		// Only the ArenaNet and ArenaNetLeague modes get a ready panel and a round-start
		// coroutine; other modes only hide the waiting panel and notify the select-character
		// receiver.
		if( ArenaNetManager.instance.Mode == ArenaNetManager.eMode.ArenaNet )
		{	
			PanelRoot.Show< UIPanel_BattleArenaNetReady >();

			RootScript.StartRootCoroutine( ArenaNetManager.instance.Coroutine_P_ARENA_PVP_ROUND_START() );
		}
		else if( ArenaNetManager.instance.Mode == ArenaNetManager.eMode.ArenaNetLeague )
		{			
			PanelRoot.Show< UIPanel_BattleArenaNetLeagueReady >();

			RootScript.StartRootCoroutine( ArenaNetManager.instance.Coroutine_P_ARENA_PVP_LEAGUE_ROUND_START() );
		}
	}
		
	public void OnCharacterSelectComplete()
	{
		_uiflow = UIFlow.CharacterSelectComplete;
	}
	
	
	public void OnEnterRoom(Reader reader)
	{
		ArenaNetManager.instance.PACKET_ACK_ENTER_ROOM(reader);
	}

	public void OnCharacterInfos( Reader reader )
	{
		ArenaNetManager.instance.PACKET_ACK_SELECTED_HEROINFO(reader);
	}
	
	public void LoadLevelInfo()
	{
	}
	
	public void EnemyListLoad()
	{
	}

	public void OnLoadingStart()
	{
		// The round-start coroutine is chosen by mode and started before the flow changes and the
		// battle start ack runs.
		if( ArenaNetManager.instance.Mode == ArenaNetManager.eMode.ArenaNet )
		{
			RootScript.StartRootCoroutine( ArenaNetManager.instance.Coroutine_P_ARENA_PVP_ROUND_START_U() );
		}
		else if( ArenaNetManager.instance.Mode == ArenaNetManager.eMode.ArenaNetLeague )
		{
			RootScript.StartRootCoroutine( ArenaNetManager.instance.Coroutine_P_ARENA_PVP_LEAGUE_ROUND_START_U() );
		}

		_uiflow = UIFlow.LoadingStart;

		ArenaNetManager.instance.PACKET_ACK_BATTLE_ARENA_NET_START();
	}
	
	public void OnLoading(long user_no, int percent)
	{
	}
	
	public void OnLoadingComplete()
	{
		_uiflow = UIFlow.LoadingComplete;
	}


	public void OnMotionStart()
	{
		_uiflow = UIFlow.MotionStart;
	}
	
	public void OnMotionComplete()
	{
		_uiflow = UIFlow.MotionComplete;
	}


	public void OnWin()
	{
		// Every match result restarts time.
		Time.timeScale = 1f;
		// Clears any recorded pauser, so a later local resume is not held back by a stale user
		// number.
		_userNoPaused = 0L;

		if( PanelRoot.Contains<UIPanel_Message_LocalPause>() )
		{
			PanelRoot.Hide<UIPanel_Message_LocalPause>();
		}
		
		if( PanelRoot.Contains<UIPanel_Message_OtherPause>() )
		{
			PanelRoot.Hide<UIPanel_Message_OtherPause>();
		}

		if( PanelRoot.Contains<UIPanel_Message_Wating>() )
		{
			PanelRoot.Hide<UIPanel_Message_Wating>();
		}

		_gameResultState = GameResultState.Win;

		// Result code 1 matches GameResultState.Win. Play time is truncated, so 95.8 becomes 95.
		RootScript.StartRootCoroutine( ArenaNetManager.instance.Coroutine_ArenaPvPEnd( 1 , (int)StartLevel_Info.realPlayingTime ) );
	}
	/// <summary>
	/// Same steps as OnWin, with result code 3, which matches Draw.
	/// </summary>
	public void OnDraw()
	{
		Time.timeScale = 1f;
		_userNoPaused = 0L;

		if( PanelRoot.Contains<UIPanel_Message_LocalPause>() )
		{
			PanelRoot.Hide<UIPanel_Message_LocalPause>();
		}
		
		if( PanelRoot.Contains<UIPanel_Message_OtherPause>() )
		{
			PanelRoot.Hide<UIPanel_Message_OtherPause>();
		}
		
		if( PanelRoot.Contains<UIPanel_Message_Wating>() )
		{
			PanelRoot.Hide<UIPanel_Message_Wating>();
		}
		
		_gameResultState = GameResultState.Draw;
		
		RootScript.StartRootCoroutine( ArenaNetManager.instance.Coroutine_ArenaPvPEnd( 3 , (int)StartLevel_Info.realPlayingTime ) );
	}
	/// <summary>
	/// Same steps as OnWin, with result code 2, which matches Lose.
	/// </summary>
	public void OnLose()
	{
		Time.timeScale = 1f;
		_userNoPaused = 0L;
		
		if( PanelRoot.Contains<UIPanel_Message_LocalPause>() )
		{
			PanelRoot.Hide<UIPanel_Message_LocalPause>();
		}
		
		if( PanelRoot.Contains<UIPanel_Message_OtherPause>() )
		{
			PanelRoot.Hide<UIPanel_Message_OtherPause>();
		}
		
		if( PanelRoot.Contains<UIPanel_Message_Wating>() )
		{
			PanelRoot.Hide<UIPanel_Message_Wating>();
		}
		
		_gameResultState = GameResultState.Lose;
		
		RootScript.StartRootCoroutine( ArenaNetManager.instance.Coroutine_ArenaPvPEnd( 2 , (int)StartLevel_Info.realPlayingTime ) );
	}

	public void OnBattleStart()
	{
		_uiflow = UIFlow.BattleStart;
	}
	
	/// <summary>
	/// Reads a uint time and a byte flag. The time replaces PlayTime, and the flag can only switch
	/// ActiveBuf on.
	/// </summary>
	public void OnSyncTime(Reader reader)
	{
		uint curTime = 0;
		// Starts at 9, so a failed read is not taken as 1.
		byte activeBuf = 9;
		
		reader.Read(out curTime);
		reader.Read(out activeBuf);
		
		_playTime = (float)curTime;


		if(activeBuf == 1) _activeBuf = 1;
		
	}

	/// <summary>
	/// Only the running total is kept; the single damage amount is read just to move the reader
	/// past it.
	/// </summary>
	public void OnDamage(Reader reader)
	{
		long damageAmount = 0;
		long totalDamageAmount = 0;
		
		reader.Read(out damageAmount);
		reader.Read(out totalDamageAmount);
		
		ArenaNetManager.instance.EnemyTotalDamage  = totalDamageAmount;
	}
					
	public Dictionary<long, Arena_User_Info> ArenaPlayers { get { return arenaPlayers; } }

	/// <summary>
	/// Returns null for an unknown user number.
	/// </summary>
	public Avatar_NetUnit GetUnit(long user_no)
	{
		Arena_User_Info userInfo = null;

		if( !arenaPlayers.TryGetValue( user_no, out userInfo) )
		{
			return null;
		}

		return userInfo.UserAvatar;
	}

	public void ClearUserInfos()
	{
		arenaPlayers.Clear();
	}
	
	/// <summary>
	/// A user number not in the table is logged and otherwise ignored.
	/// </summary>
	public void OnLeaveRoom(Reader reader)
	{
		Arena_User_Info userInfo = null;
		
		long user_no = 0L;
		reader.Read(out user_no);
		
		if( !arenaPlayers.TryGetValue( user_no, out userInfo ) )
		{
			Debug.Log( "not found user : " + user_no );
			return;
		}
		
		arenaPlayers.Remove(user_no);
	}
	
	
	public void OnRoomBroadcastExceptMe(Reader reader)

	{
		Arena_User_Info userInfo = null;
		
		long user_no = 0L;
		reader.Read(out user_no);
		
		if( !arenaPlayers.TryGetValue( user_no, out userInfo ) )
		{
			// Broadcasts from players not in the table are dropped before the type byte is read.
			return;
		}
		byte data_Type = 0;
		reader.Read(out data_Type);
		
		if( data_Type == (byte)CustomDataType.SyncTime )
		{
			int tickCount = 0;
			reader.Read(out tickCount);
			// Offset between this client's tick count and the sender's; for example, local 50000
			// and sender 48000 give 2000. It is passed to NetReceive with later data from that
			// player.
			userInfo.tickCountGap = Environment.TickCount - tickCount;
			return;
		}
		else if( data_Type == (byte)CustomDataType.ReadyToBattle )
		{		
			int id = 0;
			// The id only moves the reader forward and is not used.
			reader.Read(out id);
			
			userInfo.UserAvatar.readyToBattle = true;
			return ;
			
		}
			
		
		// Rewound and truncated, so bytes from a longer earlier packet cannot trail the new data.
		packetReaderStream.Seek( 0 , SeekOrigin.Begin );
		packetReaderStream.SetLength( 0 );
		if( !reader.Read( packetReaderStream ) )
		{
			Debug.Log("--ArenaNet-- packetReaderStream - false");
			return;
		}
		// Reset to the start after copying, because packetReader reads from the stream's current
		// position.
		packetReaderStream.Position = 0;
		userInfo.UserAvatar.NetReceive( userInfo.tickCountGap, packetReader );
	}

	public void OnBanPick(Reader reader)
	{
		ArenaNetManager.instance.PACKET_ACK_BAN_PICK(reader);
	}
		
}
