/*
 * Keeps the state of one networked arena match, regular or league, in a shared instance that is
 * created on first use: both sides' rosters by party group and slot, the heroes chosen for battle,
 * the opponent's identity and rank, ban-pick progress and the list of restricted hero indexes.
 * Coroutines wrap encrypted web service calls that fetch the match server address, open and close
 * a round, claim rewards and copy the results into Player_Info, StartLevel_Info and guild data.
 * Each call hands a nonzero result code to RootScript's error handler and stops there. The PACKET_
 * methods write and read match server packets field by field, so each writer and its matching
 * reader must keep the same field order. The packet handlers fill the roster, selection and
 * opponent fields that the battle start coroutine later turns into the party for the level. Clear
 * resets the per-match fields between matches.
 */
using UnityEngine;
using System.Collections;
using GameKernel;
using System.Collections.Generic;
using webservice;

public class ArenaNetManager
{
	/// <summary>
	/// Chooses which round end request Coroutine_ArenaPvPEnd sends and which ready panel the battle
	/// start coroutine waits on. With None, both of those steps do nothing.
	/// </summary>
	public enum eMode
	{
		None =0,
		ArenaNet,
		ArenaNetLeague,
	}

	/// <summary>
	/// This class only stores this value and resets it to Normal in Clear.
	/// </summary>
	public enum eArenaNetMode
	{
		Normal = 0,
		Friend,
	}

	/// <summary>
	/// Shared cap on my selected heroes. AddMySelectedHero stops adding at this count, IsCanStart
	/// needs this many distinct usable heroes, an incoming selection packet is cut to this many
	/// records, and the team deck lookups run only when at least this many heroes are chosen,
	/// reading positions 0 to 2.
	/// </summary>
	public static int MAX_SELECTED_HERO_COUNT = 3;
	/// <summary>
	/// Number of distinct, unrestricted heroes that IsCanStartLeague requires across the whole hero
	/// roster.
	/// </summary>
	public static int MAX_SELECTED_HERO_LEAGUE_COUNT = 5;

	/// <summary>
	/// The constructor assigns this field, so constructing another ArenaNetManager replaces the
	/// shared instance.
	/// </summary>
	private static ArenaNetManager _instance = null;

	/// <summary>
	/// My party by group and slot. PACKET_ACK_ENTER_ROOM fills it when it receives my own entry. A
	/// stored null marks a slot that is known to be empty, and AutoSelectHero draws its picks from
	/// here.
	/// </summary>
	private Dictionary<Player_Info.ePartyGroup, Dictionary<Player_Info.ePartySlot, HeroInfo>> m_MyHeroInfoAll = new Dictionary<Player_Info.ePartyGroup, Dictionary<Player_Info.ePartySlot, HeroInfo>>();
	/// <summary>
	/// Opponent party by group and slot, taken from the enter-room packet only when that packet
	/// carries characters.
	/// </summary>
	private Dictionary<Player_Info.ePartyGroup, Dictionary<Player_Info.ePartySlot, HeroInfo>> m_EnemyHeroAll = new Dictionary<Player_Info.ePartyGroup, Dictionary<Player_Info.ePartySlot, HeroInfo>>();
	/// <summary>
	/// Order matters: a hero's position here is the slot index sent in packets and in
	/// MakeUsedCharInfoList, and positions 0 to 2 feed the team deck lookups.
	/// </summary>
	private List<HeroInfo> m_MySelectedHero = new List<HeroInfo>();
	/// <summary>
	/// Filled only by PACKET_ACK_SELECTED_HEROINFO and emptied by Clear and ClearSelectedHero.
	/// </summary>
	private List<HeroInfo> m_EnemySelectedHero = new List<HeroInfo>();
	private string m_enemyNickName = string.Empty;
	/// <summary>
	/// Opponent heroes in battle form. PACKET_ACK_SELECTED_HEROINFO rebuilds this list and
	/// LoadEnemyList reads it. It stays null until that packet has been handled.
	/// </summary>
	private List<Play_Hero_Info> enemyList;
	/// <summary>
	/// Restricted hero indexes, compared through IsSameHero, so one entry blocks every index that
	/// matches it. The block-char response replaces the list and each received ban appends to it.
	/// Clear leaves it untouched.
	/// </summary>
	private List<int> m_HeroLimit = new List<int>();
	/// <summary>
	/// Built from the hero book on the first read while it is empty. Clear does not empty it, so
	/// later reads return the list that was computed then.
	/// </summary>
	private List<HeroInfo> m_BanPickHeroList = new List<HeroInfo>();     		// 차단 / 히오픽 캐릭터 목록.

	////////////////////////////////////////////////////////////////////////////
	private eMode m_eMode = eMode.None;
	private eArenaNetMode m_eArenaNetMode = eArenaNetMode.Normal;
	/// <summary>
	/// Sent as use_gemstone in both round start requests.
	/// </summary>
	private byte m_useGem = 0;
	/// <summary>
	/// Opponent user id. The enter-room handler sets it, round start sends it as the target, and
	/// LoadEnemyList uses it as the ArenaPlayers key.
	/// </summary>
	private long m_enemyUserID = 0;
	private uint m_enemyUserLevel = 0;
	/// <summary>
	/// Game number the opponent reported in its selected-hero packet. The round-start update
	/// requests send it back as i_target_user_game_no.
	/// </summary>
	private long m_enemyGameNo = 0;
	private int m_enemyPvpLeagueRankMonth = 0;				// 리그 Pvp 상대 점수 달.
	private int m_enemyPvpLeagueRankPoint = 0;				// 리그 Pvp 상대 점수.

	/// <summary>
	/// Sent unchanged with both the league round start and the league round end. Callers set it
	/// through RankPointWhenMatchStart, and Clear zeroes it.
	/// </summary>
	private int m_rankPointWhenMatchStart = 0;				// 나의 점수 시작 기준 점.	(랭킹에 사용.)
	private int m_rankMonthWhenMatchStart = 0;				// 나의 점수 시작 기준 달.	(랭킹에 사용.)

	/// <summary>
	/// This class only stores this value and zeroes it in Clear.
	/// </summary>
	private long m_FriendUserNo = 0;
	private HeroInfo m_MyBanHero = null;
	/// <summary>
	/// Set by PACKET_ACK_BAN_PICK when the banned index matches a hero in the hero book.
	/// </summary>
	private HeroInfo m_EnemyBanHero = null;
	////////////////////////////////////////////////////////////////////////////
	
	private bool m_Ready = false;
	/// <summary>
	/// Set by the battle start coroutine as its first step and cleared only by Clear.
	/// </summary>
	private bool m_isStart = false;
	/// <summary>
	/// Each round end call sets this to false before its request and to true only after a
	/// successful reply. After a failed end call it therefore stays false.
	/// </summary>
	private bool m_isPvpRoundEnd = false;

	private bool m_isBanPick = false;										// 차단 / 히오픽 인지 여부.
	private int  m_banPickCount = 0;										// 차단 / 히오픽 코운트.


	////////////////////////
	/// <summary>
	/// Gets or sets the current date time.
	/// </summary>
	public System.DateTime m_CurDateTime = System.DateTime.MinValue;


	/// <summary>
	/// Gets or sets my total damage.
	/// </summary>
	/// <value>My total damage.</value>
	public long MyTotalDamage {
		get;
		set;
	}

	/// <summary>
	/// Gets or sets the enemy total damage.
	/// </summary>
	/// <value>The enemy total damage.</value>
	public long EnemyTotalDamage {
		get;
		set;
	}
	////////////////////////////////////////////////////////////////////////////

	public string MatchServerIP = string.Empty;
	public string PlayServerIP = string.Empty;
	public bool IsReconnectable = false;		// 매칭서버 :: 재접속 대상인지.	
	public bool IsLimitReconnect = false;		// 매칭서버 :: 재접속 횟수가 초과됐는지.
	/// <summary>
	/// The IP fetch resets the port together with MatchServerIP before its request, so a failed
	/// fetch leaves an empty address and port 0.
	/// </summary>
	public ushort MatchServerPort = 0;
	public ushort PlayServerPort = 0;
	/// <summary>
	/// Written into the enter-room packet as the room to join.
	/// </summary>
	public uint RoomIndex = 0;
	/// <summary>
	/// This class only ever sets this to true, after a successful IP fetch. Neither Clear nor the
	/// fetch itself sets it back to false.
	/// </summary>
	public bool ProcedureCallSuccess = false;
	//--------------------------------------------------------------------------------------------
	// Define.

	/// <summary>
	/// Gets the instance.
	/// 사용 :  ArenaNetManager.instance.~~~;
	/// </summary>
	/// <value>The instance.</value>
	public static ArenaNetManager instance {
		get {
			// The constructor stores itself in _instance, so the object created on the next line
			// needs no assignment.
			if( _instance == null )
				new ArenaNetManager( );

			return _instance;
		}
	} // instance

	/// <summary>
	/// Factory Constructor.
	/// </summary>
	public ArenaNetManager( ) {
		_instance = this;
	} // ArenaNetManager( )
	//--------------------------------------------------------------------------------------------
	// Function.

	public eMode Mode {
		get {return m_eMode;}
		set {m_eMode = value;}
	}

	public eArenaNetMode ArenaNetMode
	{
		get { return m_eArenaNetMode; }
		set { m_eArenaNetMode = value; }
	} // ArenaNetMode

	/// <summary>
	/// 마스터 보석 사용여부
	/// </summary>
	public byte UseGem
	{
		get { return m_useGem; }
		set { m_useGem = value; }
	} // UseGem

	public long EnemyUserID
	{
		get { return m_enemyUserID; }
		set { m_enemyUserID = value; }
	} // EnemyUserID

	public uint EnemyUserLevel
	{
		get { return m_enemyUserLevel; }
		set { m_enemyUserLevel = value; }
	} // EnemyUserLevel

	public string EnemyNickName
	{
		get { return m_enemyNickName; }
		set { m_enemyNickName = value; }
	}// EnemyNickName

	public long EnemyGameNo
	{
		get { return m_enemyGameNo; }
		set { m_enemyGameNo = value; }
	} // EnemyGameNo

	/// <summary>
	/// 리그 Pvp :: 상대 점수 달.
	/// </summary>
	public int EnemyPvpLeagueRankMonth
	{
		get { return m_enemyPvpLeagueRankMonth; }
		set { m_enemyPvpLeagueRankMonth = value; }
	} // EnemyPvpLeagueRankMonth

	/// <summary>
	/// 리그 Pvp :: 상대 점수.
	/// </summary>
	public int EnemyPvpLeagueRankPoint
	{
		get { return m_enemyPvpLeagueRankPoint; }
		set { m_enemyPvpLeagueRankPoint = value; }
	} // EnemyPvpLeagueRankPoint

	/// <summary>
	/// 나의 점수 시작 기준점.
	/// </summary>
	public int RankPointWhenMatchStart
	{
		get { return m_rankPointWhenMatchStart; }
		set { m_rankPointWhenMatchStart = value; }
	} // RankPointWhenMatchStart

	/// <summary>
	/// 나의 점수 시작 기준 달.
	/// </summary>
	public int RankMonthWhenMatchStart
	{
		get { return m_rankMonthWhenMatchStart; }
		set { m_rankMonthWhenMatchStart = value; }
	} // RankMonthWhenMatchStart

	public long FriendUserNo
	{
		get { return m_FriendUserNo; }
		set { m_FriendUserNo = value; }
	}

	public List<int> HeroLimit
	{
		get { return m_HeroLimit; }
		set { m_HeroLimit = value; }
	} // HeroLimit

	/// <summary>
	/// 차단 / 히오픽 가능한 캐릭터 목록.
	/// </summary>
	public List<HeroInfo> BanPickHeroList
	{
		get
		{
			// The list is only computed while it is empty. If the hero book holds no Legend class
			// hero, every read scans the hero book again.
			if (m_BanPickHeroList.Count <= 0)
				_CalcBanPickHeroList();

			return m_BanPickHeroList;
		}
	} // BanPickHeroList

	/// <summary>
	/// 내가 차단한 Hero
	/// </summary>
	public HeroInfo MyBanHero
	{
		get { return m_MyBanHero; }
		set	{ m_MyBanHero = value; }
	} // MyBanHero

	/// <summary>
	/// 적이 차단한 Hero
	/// </summary>
	public HeroInfo EnemyBanHero
	{
		get { return m_EnemyBanHero; }
		set { m_EnemyBanHero = value; }
	} // EnemyBanHero

	public bool IsReady
	{
		get { return m_Ready; }
	}	

	public bool IsStart
	{
		get { return m_isStart; }
	}

	public bool IsPvpRoundEnd
	{
		get { return m_isPvpRoundEnd; }
		set { m_isPvpRoundEnd = value; }
	}

	public bool IsBanPick
	{
		get { return m_isBanPick; }
		set { m_isBanPick = value; }
	} // IsBanPick

	/// <summary>
	/// 현재 차단/히오픽 진행 중인 횟수.
	/// </summary>
	public int BanPickCount
	{
		get { return m_banPickCount; }
		set { m_banPickCount = value; }
	} // BanPickCount

	public bool IsBanPickComplete
	{
		// PACKET_SYN_BAN_PICK and PACKET_ACK_BAN_PICK both increment the count, so this becomes
		// true after any two such events. For example, one sent ban plus one received ban gives 2,
		// which is complete.
		get { return ( m_banPickCount >= 2 ); }
	} // IsBanPickComplete

	/// <summary>
	/// Gets or sets the current date time.
	/// </summary>
	/// <value>The current date time.</value>
	public System.DateTime CurDateTime {
		get {
			return m_CurDateTime;
		}
		set {
			m_CurDateTime = value;
		}

	} // CurDateTime
//--------------------------------------------------------------------------------------------
	public void Clear()
	{
		// Resets per-match state only. Mode, UseGem, the restricted list, the ban-pick candidates,
		// server addresses, RoomIndex, ProcedureCallSuccess, enemyList and CurDateTime keep their
		// values. Unlike ClearSelectedHero, it drops the selections without clearing each hero's
		// selected flag.
		m_MyHeroInfoAll.Clear();
		m_EnemyHeroAll.Clear();
		m_MySelectedHero.Clear();
		m_EnemySelectedHero.Clear();
		m_enemyUserID = 0;
		m_enemyUserLevel = 0;
		m_enemyNickName = string.Empty;
		m_enemyGameNo = 0;
		m_enemyPvpLeagueRankMonth = 0;
		m_enemyPvpLeagueRankPoint = 0;
		m_rankMonthWhenMatchStart = 0;
		m_rankPointWhenMatchStart = 0;
		m_Ready = false;
		m_isStart = false;
		m_isBanPick = false;
		m_banPickCount = 0;
		m_FriendUserNo = 0;
		m_eArenaNetMode = eArenaNetMode.Normal;
		m_MyBanHero = null;
		m_EnemyBanHero = null;

		MyTotalDamage = 0;
		EnemyTotalDamage = 0;

		IsReconnectable = false;
		IsLimitReconnect = false;
	} // Clear()
	
	public void ClearSelectedHero() {
		// My side's HeroInfo objects come from Player_Info's party lists, so the selected flag is
		// reset on each hero before the reference is dropped. Otherwise the flag would stay set on
		// the shared roster.
		for( int i=0; i<m_MySelectedHero.Count; ++i ) {
			m_MySelectedHero[ i ].selected = false;
		}

		m_MySelectedHero.Clear();
		
		for( int i=0; i<m_EnemySelectedHero.Count; ++i ) {
			m_EnemySelectedHero[ i ].selected = false;
		}
		
		m_EnemySelectedHero.Clear();		
	} // ClearSelectedHero( )


	/// <summary>
	/// 차단/히오픽 가능 캐릭터 목록 추출.
	/// </summary>
	private void _CalcBanPickHeroList()
	{
		// Appends without clearing first. Calling it only while the list is empty is what keeps
		// entries from doubling.
		foreach (HeroInfo element in Player_Info.instance.HeroBookList)
		{
			if (element.recordHeroInfo.HeroDescInfo.Class == (byte)Hero_Info.eHeroClass.Legend)
				m_BanPickHeroList.Add(element);
		}
	} // _CalcBanPickHeroList()


	//////////////////////////////////////////////////////////////////////////
	//////////////////////////////////////////////////////////////////////////
	public IEnumerator Coroutine_P_ARENA_PVP_RECORD_RESET_U()
	{
		// Sends my user number and current PVP week. On success, the server's week and win, lose
		// and draw counts replace the local ones.
		WebServiceFacade<Arena> webFacade = new WebServiceFacade<Arena>( );
		webFacade.Service.EShdValue = CryptoFacade._header;

		var result = CryptoFacade.EncryptCallServiceEx<o_arena_pvp_record_reset_u, i_arena_pvp_record_reset_u, Arena>(
						webFacade,
						new CryptoFacade.serviceMethod<o_arena_pvp_record_reset_u, i_arena_pvp_record_reset_u>(webFacade.Service.P_ARENA_PVP_RECORD_RESET_U),
						new CryptoFacade.encryptServiceMethod(webFacade.Service.BeginSP_CALL_RAW),
						new CryptoFacade.encryptServiceMethodEnd(webFacade.Service.EndSP_CALL_RAW),
						new i_arena_pvp_record_reset_u() { i_user_no = (GameKernel.SecureLong)(Player_Info.instance.User_no),
														   i_pvp_week = (int)Player_Info.instance.Pvp_week });

		yield return result.coroutine;

		o_arena_pvp_record_reset_u output = result.Value;
		if( output.o_result != 0 ) {
			// The week-check error code ends the coroutine silently. Every other nonzero result
			// goes to the shared error handler first.
			if (output.o_result != (int)WebServiceFacade<Arena>.eServiceError.ARENA_PVP_RECORD_RESET_U_CHECK_WEEK)
				yield return RootScript.HandleLogicErrorWebService(output);

			yield break;
		}

		// The reward win count is zeroed when the week changes, and this happens before the new
		// week overwrites the old one. For example, stored week 12 and returned week 13 give a
		// reward count of 0, then week 13.
		if ((int)Player_Info.instance.Pvp_week != output.o_pvp_week)
			Player_Info.instance.Pvp_reward_win_cnt = 0;

		Player_Info.instance.Pvp_week = output.o_pvp_week;
		Player_Info.instance.Pvp_win_cnt = output.o_win_cnt;
		Player_Info.instance.Pvp_lose_cnt = output.o_lose_cnt;
		Player_Info.instance.Pvp_draw_cnt = output.o_draw_cnt;
	} // Coroutine_P_ARENA_PVP_RECORD_RESET_U( )

	//////////////////////////////////////////////////////////////////////////
	public IEnumerator Coroutine_P_GET_PVP_IP( )
	{
		// Cleared before the request so that a failure leaves no stale address from an earlier
		// fetch.
		MatchServerIP = string.Empty;
		MatchServerPort = 0;

		WebServiceFacade<Arena> webFacade = new WebServiceFacade<Arena>( );
		webFacade.Service.EShdValue = CryptoFacade._header;

		var result = CryptoFacade.EncryptCallServiceEx<o_get_pvp_ip, i_get_pvp_ip, Arena>(webFacade, new CryptoFacade.serviceMethod<o_get_pvp_ip, i_get_pvp_ip>(webFacade.Service.P_GET_PVP_IP), new CryptoFacade.encryptServiceMethod(webFacade.Service.BeginSP_CALL_RAW), new CryptoFacade.encryptServiceMethodEnd(webFacade.Service.EndSP_CALL_RAW), new i_get_pvp_ip()
		{
			i_user_no = (GameKernel.SecureLong)(Player_Info.instance.User_no),
		});

		yield return result.coroutine;

		o_get_pvp_ip output = result.Value;
		if( output.o_result != 0 ) {
			yield return RootScript.HandleLogicErrorWebService(output);

			yield break;
		}

		// Set only on success, before the address fields are stored.
		ProcedureCallSuccess = true;

		MatchServerIP = output.ip;
		MatchServerPort = output.port;
	} // Coroutine_P_GET_PVP_IP( )

	public IEnumerator Coroutine_P_ARENA_PVP_ROUND_START()
	{
		// Loads the PVP stage record, then clears the previous start, end, reward and story state
		// before marking the next level as an arena net match.
		Stage_Info recordStageInfo = WorldMapManager.instance.FindRecordStageInfo((int)StageIndex.PVP_INDEX);
		
		StartLevel_Info.Clear();
		Reward_Info.instance.RewardItemList.Clear();
		EndLevel_Info.Clear();
		StoryManager.instance.Clear();
		
		StartLevel_Info.recordStageInfo = recordStageInfo;
		StartLevel_Info.arenaNetMode = true;
		
		
		//------------------------------------------------------------------ Platform Service.
		yield return
			RootScript.StartRootCoroutine( PlatformService.instance.Coroutine_UpdateXignCode() );
		
		//------------------------------------------------------------------
		WebServiceFacade<Arena> webFacade = new WebServiceFacade<Arena>( );
		webFacade.Service.EShdValue = CryptoFacade._header;

		// Read after the XignCode update coroutine above has been awaited, so the hash is computed
		// from refreshed state.
		string hash = PlatformService.instance.GetXignCodeHash( CryptoFacade.XcSeed );

		// Sends the opponent's user id and level, with the level narrowed to short, together with
		// the gem flag and the hash.
		var result = CryptoFacade.EncryptCallServiceEx<o_arena_pvp_round_start, i_arena_pvp_round_start, Arena>(
						webFacade,
						new CryptoFacade.serviceMethod< o_arena_pvp_round_start, i_arena_pvp_round_start>(webFacade.Service.P_ARENA_PVP_ROUND_START),
						new CryptoFacade.encryptServiceMethod(webFacade.Service.BeginSP_CALL_RAW),
						new CryptoFacade.encryptServiceMethodEnd(webFacade.Service.EndSP_CALL_RAW),
						new i_arena_pvp_round_start()
							{
								i_user_no = (GameKernel.SecureLong)(Player_Info.instance.User_no),
								use_gemstone = m_useGem,
								xhash = hash,
								i_target_user_no = m_enemyUserID,
								i_target_user_level = (short)m_enemyUserLevel

							});
		
		yield return result.coroutine;
		
		o_arena_pvp_round_start output = result.Value;
				
		if(output.o_result != 0) 
		{
			yield return RootScript.HandleLogicErrorWebService(output);
			yield break;
		}

		// The game number and start time saved here are later read by the round-start update and
		// round end requests. A successful round end zeroes them again.
		StartLevel_Info.gameNo = output.o_game_no;
		StartLevel_Info.game_start_time = output.o_game_start_time;
		
		// Same week rollover rule as in the record reset: the reward win count is zeroed before
		// the new week is stored.
		if ((int)Player_Info.instance.Pvp_week != output.o_cur_week)
			Player_Info.instance.Pvp_reward_win_cnt = 0;
		
		Player_Info.instance.Pvp_week			 = output.o_cur_week;
		Player_Info.instance.Pvp_win_cnt		 = output.o_win_cnt;
		Player_Info.instance.Pvp_lose_cnt		 = output.o_lose_cnt;
		Player_Info.instance.Pvp_draw_cnt		 = output.o_draw_cnt;
		Player_Info.instance.Pvp_total_win_cnt   = output.o_total_win_cnt;
		Player_Info.instance.Pvp_total_lose_cnt  = output.o_total_lose_cnt;
		Player_Info.instance.Pvp_total_draw_cnt  = output.o_total_draw_cnt;
		// The server's remaining gem count replaces the local value.
		Player_Info.instance.Gem				 = ( uint )output.o_cur_gemstone;

		// 플레이 코인.
		PlayCoin pvpPlyCoin = Player_Info.instance.GetPlayCoin( PlayCoin.PlayCoinType.Pvp );
		
		// Syncs the PVP play coin with the server's remaining count and the seconds it reports as
		// passed.
		pvpPlyCoin.SetServerSyncInfo( output.o_remain_play_coin, output.o_passed_sec );

	} // Coroutine_P_ARENA_PVP_ROUND_START()

	public IEnumerator Coroutine_P_ARENA_PVP_LEAGUE_ROUND_START()
	{
		// Same preparation as the regular round start, but for the league stage record.
		Stage_Info recordStageInfo = WorldMapManager.instance.FindRecordStageInfo((int)StageIndex.PVP_LEAGUE_INDEX);
		
		StartLevel_Info.Clear();
		Reward_Info.instance.RewardItemList.Clear();
		EndLevel_Info.Clear();
		StoryManager.instance.Clear();
		
		StartLevel_Info.recordStageInfo = recordStageInfo;
		StartLevel_Info.arenaNetMode = true;
		
		
		// Pub Data1
		HeroInfo			hero_info	= Player_Info.instance.GetPartyList( Player_Info.ePartyGroup.eGroup_1 )[ Player_Info.ePartySlot.eLeader ];	
		// The ranking option string is built from the leader slot of party group 1 with zero score
		// and counts, and it is sent as i_pub_data.
		string				pub_data	= RankingManager.instance.GetRankingOpt(	RankingManager.eRankingType.PvpLeague,
																					0,//int resultScore,
																					0,//int characterCount,
																					0,//int characterClearCount, 
																					hero_info//HeroInfo selectedCharacter
																				);

		//------------------------------------------------------------------ Platform Service.
		yield return
			RootScript.StartRootCoroutine( PlatformService.instance.Coroutine_UpdateXignCode() );
		
		//------------------------------------------------------------------
		WebServiceFacade<Arena> webFacade = new WebServiceFacade<Arena>( );
		webFacade.Service.EShdValue = CryptoFacade._header;
		
		string hash = PlatformService.instance.GetXignCodeHash( CryptoFacade.XcSeed );
		
		// Unlike the regular start, this also sends the opponent's rank month and point and my own
		// rank month and point as they stood at match start.
		var result = CryptoFacade.EncryptCallServiceEx<o_arena_pvp_league_round_start, i_arena_pvp_league_round_start, Arena>(
						webFacade,
						new CryptoFacade.serviceMethod< o_arena_pvp_league_round_start, i_arena_pvp_league_round_start>(webFacade.Service.P_ARENA_PVP_LEAGUE_ROUND_START),
						new CryptoFacade.encryptServiceMethod(webFacade.Service.BeginSP_CALL_RAW),
						new CryptoFacade.encryptServiceMethodEnd(webFacade.Service.EndSP_CALL_RAW),
						new i_arena_pvp_league_round_start()
						{
							i_user_no							= (GameKernel.SecureLong)(Player_Info.instance.User_no),
							use_gemstone						= m_useGem,
							xhash								= hash,
							i_target_user_no					= m_enemyUserID,
							i_target_user_level					= (short)m_enemyUserLevel,
							i_target_user_rank_month			= m_enemyPvpLeagueRankMonth,
							i_target_user_rank_point			= m_enemyPvpLeagueRankPoint,
							i_rank_month_when_match_start		= m_rankMonthWhenMatchStart,
							i_rank_point_when_match_start		= m_rankPointWhenMatchStart,
							i_pub_data							= pub_data
						});
		
		yield return result.coroutine;
		
		o_arena_pvp_league_round_start output = result.Value;
		
		if(output.o_result != 0) 
		{
			yield return RootScript.HandleLogicErrorWebService(output);
			yield break;
		}
		
		StartLevel_Info.gameNo				= output.o_game_no;
		StartLevel_Info.game_start_time		= output.o_game_start_time;
		
		// League counts and rank are replaced directly from the reply. This path has no week
		// rollover check.
		Player_Info.instance.Pvp_League_Win_Cnt			= output.o_win_cnt;
		Player_Info.instance.Pvp_League_Lose_Cnt		= output.o_lose_cnt;
		Player_Info.instance.Pvp_League_Draw_Cnt		= output.o_draw_cnt;
		Player_Info.instance.Pvp_League_Rank_Point		= output.o_cur_rank_point;
		Player_Info.instance.Pvp_League_Rank_Month		= output.o_cur_month;
		
		Player_Info.instance.Gem				= ( uint )output.o_cur_gemstone;		// 보석.
		
		// 플레이 코인.
		PlayCoin pvpPlyCoin = Player_Info.instance.GetPlayCoin( PlayCoin.PlayCoinType.PvpLeague );
		
		// Syncs the league play coin rather than the regular PVP coin.
		pvpPlyCoin.SetServerSyncInfo( output.o_remain_play_coin, output.o_passed_sec );
	} // Coroutine_P_ARENA_PVP_LEAGUE_ROUND_START()

	//////////////////////////////////////////////////////////////////////////////
	//////////////////////////////////////////////////////////////////////////////
	public IEnumerator Coroutine_P_ARENA_PVP_ROUND_START_U()
	{
		// Reads the game number and start time saved by a successful round start, the opponent
		// game number from the selected-hero packet, and my current selection. It therefore
		// depends on those steps having run first. A successful reply changes no local state.
		WebServiceFacade<Arena> webFacade = new WebServiceFacade<Arena>( );
		webFacade.Service.EShdValue = CryptoFacade._header;
		
		var result = CryptoFacade.EncryptCallServiceEx<o_arena_pvp_round_start_u, i_arena_pvp_round_start_u, Arena>(
						webFacade,
						new CryptoFacade.serviceMethod<o_arena_pvp_round_start_u, i_arena_pvp_round_start_u>(webFacade.Service.P_ARENA_PVP_ROUND_START_U),
						new CryptoFacade.encryptServiceMethod(webFacade.Service.BeginSP_CALL_RAW),
						new CryptoFacade.encryptServiceMethodEnd(webFacade.Service.EndSP_CALL_RAW),
						new i_arena_pvp_round_start_u()
						{
							i_user_no					= (GameKernel.SecureLong)(Player_Info.instance.User_no),
							i_game_no					= (GameKernel.SecureLong)( StartLevel_Info.gameNo ),
							i_target_user_game_no		= m_enemyGameNo,
							i_game_starttime			= StartLevel_Info.game_start_time,
							i_used_char_list			= MakeUsedCharInfoList().ToArray()					// 진영에 참여한 캐릭터 정보.
						});
		
		yield return result.coroutine;
		
		o_arena_pvp_round_start_u output = result.Value;
		
		if(output.o_result != 0) 
		{
			yield return RootScript.HandleLogicErrorWebService(output);
			yield break;
		}
	} // Coroutine_P_ARENA_PVP_ROUND_START_U()

	/// <summary>
	/// League counterpart of the round-start update. It reads the same saved values and sends the
	/// same used-character list.
	/// </summary>
	public IEnumerator Coroutine_P_ARENA_PVP_LEAGUE_ROUND_START_U()
	{
		WebServiceFacade<Arena> webFacade = new WebServiceFacade<Arena>( );
		webFacade.Service.EShdValue = CryptoFacade._header;
		
		var result = CryptoFacade.EncryptCallServiceEx<o_arena_pvp_league_round_start_u, i_arena_pvp_league_round_start_u, Arena>(
						webFacade,
						new CryptoFacade.serviceMethod<o_arena_pvp_league_round_start_u, i_arena_pvp_league_round_start_u>(webFacade.Service.P_ARENA_PVP_LEAGUE_ROUND_START_U),
						new CryptoFacade.encryptServiceMethod(webFacade.Service.BeginSP_CALL_RAW),
						new CryptoFacade.encryptServiceMethodEnd(webFacade.Service.EndSP_CALL_RAW),
						new i_arena_pvp_league_round_start_u()
						{
							i_user_no					= (GameKernel.SecureLong)(Player_Info.instance.User_no),
							i_game_no					= (GameKernel.SecureLong)( StartLevel_Info.gameNo ),
							i_target_user_game_no		= m_enemyGameNo,
							i_game_starttime			= StartLevel_Info.game_start_time,
							i_used_char_list			= MakeUsedCharInfoList().ToArray()					// 진영에 참여한 캐릭터 정보.
						});
		
		yield return result.coroutine;
		
		o_arena_pvp_league_round_start_u output = result.Value;
		
		if(output.o_result != 0) 
		{
			yield return RootScript.HandleLogicErrorWebService(output);
			yield break;
		}
	} // Coroutine_P_ARENA_PVP_LEAGUE_ROUND_START_U()

	/// <summary>
	/// Ares 배틀 종료.
	/// 
	/// 매칭 서버와의 통신을 기다리는 중에 게임 진행 중단 될 경우를 대비하기 위해 진입한다.
	/// </summary>
	/// <returns>The Corotuine type result.</returns>
	/// <param name="win_flag">Win flag.</param>
	/// <param name="play_sec">Play sec.</param>
	public IEnumerator Coroutine_ArenaPvPEnd( byte win_flag, int play_sec ) {
		// Picks the end request that matches the current mode and waits for it. With Mode None
		// nothing is sent.
		switch( m_eMode ) {
		case eMode.ArenaNet:
			yield return RootScript.StartRootCoroutine( Coroutine_P_ARENA_PVP_ROUND_END( win_flag, play_sec ) );
			break;
		case eMode.ArenaNetLeague:
			yield return RootScript.StartRootCoroutine( Coroutine_P_ARENA_PVP_LEAGUE_ROUND_END( win_flag, play_sec ) );
			break;
		}
	} // Coroutine_ArenaPvPEnd( )

	public IEnumerator Coroutine_P_ARENA_PVP_ROUND_END(byte win_flag, int play_sec)
	{
		// Cleared first so that callers polling IsPvpRoundEnd only ever see true after this call
		// has succeeded.
		instance.IsPvpRoundEnd = false;
		
		//------------------------------------------------------------------ Platform Service.
		yield return
			RootScript.StartRootCoroutine( PlatformService.instance.Coroutine_UpdateXignCode() );
		
		//------------------------------------------------------------------
		WebServiceFacade<Arena> webFacade = new WebServiceFacade<Arena>( );
		webFacade.Service.EShdValue = CryptoFacade._header;

		string hash = PlatformService.instance.GetXignCodeHash( CryptoFacade.XcSeed );
		
		// Auto battle and auto skill are sent as 0 or 1. The current PVP play coin count is
		// narrowed to short.
		var result = CryptoFacade.EncryptCallServiceEx<o_arena_pvp_round_end, i_arena_pvp_round_end, Arena>(
							webFacade,
							new CryptoFacade.serviceMethod<o_arena_pvp_round_end, i_arena_pvp_round_end>(webFacade.Service.P_ARENA_PVP_ROUND_END),
							new CryptoFacade.encryptServiceMethod(webFacade.Service.BeginSP_CALL_RAW),
							new CryptoFacade.encryptServiceMethodEnd(webFacade.Service.EndSP_CALL_RAW),
							new i_arena_pvp_round_end()
								{
									i_user_no			= (GameKernel.SecureLong)(Player_Info.instance.User_no),
									i_game_no			= (GameKernel.SecureLong)( StartLevel_Info.gameNo ),
									i_win_flag			= win_flag,
									xhash				= hash,
									i_auto_battle_cnt	= GameOption.autoBattle ? ( sbyte )1 : ( sbyte )0,
									i_auto_skill_cnt	= GameOption.autoSkill ? ( sbyte )1 : ( sbyte )0,
									i_play_real_sec		= play_sec,
									i_remain_play_coin	= ( short )Player_Info.instance.GetPlayCoin( PlayCoin.PlayCoinType.Pvp ).Current,
								});
		
		yield return result.coroutine;
		
		o_arena_pvp_round_end output = result.Value;
		
		if( output.o_result != 0 ) {
			yield return RootScript.HandleLogicErrorWebService( output );

			// 정책상 이 함수에서 에러가 발생할 경우, 캐릭터 선택으로 돌아가게 된다.
			if( Application.loadedLevelName == "Level" ) {
				PanelRoot.Show<UIPanel_Fade>( );
				yield return RootScript.StartRootCoroutine( PanelRoot.Get< UIPanel_Fade >( ).Coroutine_FadeOut( 0.2f ) );
				LevelFacade.LoadLevel( "Character_select" );
			}

			yield break;
		}

		// Zeroed so that later requests cannot resend a game number that has already been closed.
		StartLevel_Info.gameNo = 0;
		StartLevel_Info.game_start_time = System.DateTime.MinValue;

		if ((int)Player_Info.instance.Pvp_week != output.o_cur_week)
			Player_Info.instance.Pvp_reward_win_cnt = 0;

		// The honor gain is computed before Honor_point is overwritten. For example, stored 1500
		// and returned 1620 give a gain of 120.
		StartLevel_Info.getHonorPoint = output.o_cur_honor_point - Player_Info.instance.Honor_point;

		Player_Info.instance.Pvp_week							= output.o_cur_week;
		Player_Info.instance.Pvp_win_cnt						= output.o_win_cnt;
		Player_Info.instance.Pvp_lose_cnt						= output.o_lose_cnt;
		Player_Info.instance.Pvp_draw_cnt			 			= output.o_draw_cnt;
		Player_Info.instance.Pvp_total_win_cnt	   	 			= output.o_total_win_cnt;
		Player_Info.instance.Pvp_total_lose_cnt 	    		= output.o_total_lose_cnt;
		Player_Info.instance.Pvp_total_draw_cnt		 			= output.o_total_draw_cnt;
		Player_Info.instance.Honor_point						= output.o_cur_honor_point;
				
		// Guild data is updated only when the server reports a changed score and a guild is
		// loaded. The guild point is set even if my own guild member entry is not found.
		if (output.o_is_changed_score == 1
			&& GuildManager.instance.MyGuildInfo != null)
		{
			GuildManager.instance.MyGuildInfo.guild_Point = output.o_after_clan_score;
			
			GuildUserinfo guildUserInfo = GuildManager.instance.FindGuildUser(Player_Info.instance.User_no);
			if (guildUserInfo != null)
			{
				// Both gains are computed before the member's loyalty is overwritten. For example,
				// clan score 300 to 340 gives 40, and loyalty 40 to 55 gives 15.
				StartLevel_Info.getGuildPoint = (int)(output.o_after_clan_score - output.o_before_clan_score);
				StartLevel_Info.getServicePoint = (int)(output.o_cur_loyalty - guildUserInfo.loyalty);

				guildUserInfo.score = output.o_cur_score;
				guildUserInfo.loyalty = output.o_cur_loyalty;
			}
		}
		
		
		// Set only after every field has been copied, so a caller that sees true can read the
		// results.
		m_isPvpRoundEnd = true;
		
	} // Coroutine_P_ARENA_PVP_ROUND_END(byte win_flag, int play_sec)

	public IEnumerator Coroutine_P_ARENA_PVP_LEAGUE_ROUND_END(byte win_flag, int play_sec)
	{
		instance.IsPvpRoundEnd = false;
		
		// The ranking option comes from my first selected hero here, while the league round start
		// uses the leader of party group 1.
		HeroInfo heroInfo = instance.GetMySelectedHero(0);
		string pub_data = RankingManager.instance.GetRankingOpt(RankingManager.eRankingType.PvpLeague,
		                                                        0,//int resultScore,
		                                                        0,//int characterCount,
		                                                        0,//int characterClearCount, 
		                                                        heroInfo//HeroInfo selectedCharacter
		                                                        );
		
		//------------------------------------------------------------------ Platform Service.
		yield return
			RootScript.StartRootCoroutine( PlatformService.instance.Coroutine_UpdateXignCode() );
		
		//------------------------------------------------------------------
		WebServiceFacade<Arena> webFacade = new WebServiceFacade<Arena>( );
		webFacade.Service.EShdValue = CryptoFacade._header;
		
		string hash = PlatformService.instance.GetXignCodeHash( CryptoFacade.XcSeed );
		
		var result = CryptoFacade.EncryptCallServiceEx<o_arena_pvp_league_round_end, i_arena_pvp_league_round_end, Arena>(
							webFacade,
							new CryptoFacade.serviceMethod<o_arena_pvp_league_round_end, i_arena_pvp_league_round_end>(webFacade.Service.P_ARENA_PVP_LEAGUE_ROUND_END),
							new CryptoFacade.encryptServiceMethod(webFacade.Service.BeginSP_CALL_RAW),
							new CryptoFacade.encryptServiceMethodEnd(webFacade.Service.EndSP_CALL_RAW),
							new i_arena_pvp_league_round_end()
								{
									i_user_no							= (GameKernel.SecureLong)(Player_Info.instance.User_no),
									i_game_no							= (GameKernel.SecureLong)( StartLevel_Info.gameNo ),
									i_win_flag							= win_flag,
									xhash								= hash,
									i_auto_battle_cnt					= GameOption.autoBattle ? ( sbyte )1 : ( sbyte )0,
									i_auto_skill_cnt					= GameOption.autoSkill ? ( sbyte )1 : ( sbyte )0,
									i_play_real_sec						= play_sec,
									i_remain_play_coin					= ( short )Player_Info.instance.GetPlayCoin( PlayCoin.PlayCoinType.PvpLeague ).Current,
									i_pub_data							= pub_data,
									i_rank_month_when_match_start		= m_rankMonthWhenMatchStart,
									i_rank_point_when_match_start		= m_rankPointWhenMatchStart,
									i_target_user_rank_month			= m_enemyPvpLeagueRankMonth,
									i_target_user_rank_point			= m_enemyPvpLeagueRankPoint,
								});
		
		yield return result.coroutine;
		
		o_arena_pvp_league_round_end output = result.Value;
		
		// Uses the same error policy as the regular round end: after the handler, the "Level"
		// scene fades out and returns to character select.
		if( output.o_result != 0 ) {
			yield return RootScript.HandleLogicErrorWebService( output );
			
			// 정책상 이 함수에서 에러가 발생할 경우, 캐릭터 선택으로 돌아가게 된다.
			if( Application.loadedLevelName == "Level" ) {
				PanelRoot.Show<UIPanel_Fade>( );
				yield return RootScript.StartRootCoroutine( PanelRoot.Get< UIPanel_Fade >( ).Coroutine_FadeOut( 0.2f ) );
				LevelFacade.LoadLevel( "Character_select" );
			}
			
			yield break;
		}
		
		StartLevel_Info.gameNo			= 0;
		StartLevel_Info.game_start_time = System.DateTime.MinValue;
		
		StartLevel_Info.getHonorPoint	= output.o_cur_honor_point - Player_Info.instance.Honor_point;
		// The rank gain is taken directly from the server's added points, whereas the honor gain
		// above is a difference of totals.
		StartLevel_Info.getRankPoint	= output.o_add_rank_point;
		
		Player_Info.instance.Pvp_League_Win_Cnt			= output.o_win_cnt;
		Player_Info.instance.Pvp_League_Lose_Cnt		= output.o_lose_cnt;
		Player_Info.instance.Pvp_League_Draw_Cnt		= output.o_draw_cnt;
		Player_Info.instance.Pvp_League_Rank_Point		= output.o_cur_rank_point;
		Player_Info.instance.Pvp_League_Rank_Month		= output.o_cur_month;
		Player_Info.instance.Honor_point				= output.o_cur_honor_point;
		
		// Same guild update rule and the same order of gain calculation as the regular round end.
		if (output.o_is_changed_score == 1
		    && GuildManager.instance.MyGuildInfo != null)
		{
			GuildManager.instance.MyGuildInfo.guild_Point = output.o_after_clan_score;
			
			GuildUserinfo guildUserInfo = GuildManager.instance.FindGuildUser(Player_Info.instance.User_no);
			if (guildUserInfo != null)
			{
				StartLevel_Info.getGuildPoint = (int)(output.o_after_clan_score - output.o_before_clan_score);
				StartLevel_Info.getServicePoint = (int)( output.o_cur_loyalty - guildUserInfo.loyalty);

				guildUserInfo.score = output.o_cur_score;
				guildUserInfo.loyalty = output.o_cur_loyalty;
			}
		}
		
		m_isPvpRoundEnd = true;
	} // Coroutine_P_ARENA_PVP_LEAGUE_ROUND_END(byte win_flag, int play_sec)

	// P_ARENA_PVP_REWARD_U
	public IEnumerator Coroutine_P_ARENA_PVP_REWARD_U(int win_count)
	{
		WebServiceFacade<Arena> webFacade = new WebServiceFacade<Arena>( );
		webFacade.Service.EShdValue = CryptoFacade._header;
		
		// Sends the current PVP win count, the requested reward win count and the current week.
		var result = CryptoFacade.EncryptCallServiceEx<o_arena_pvp_reward_u, i_arena_pvp_reward_u, Arena>(
						webFacade,
						new CryptoFacade.serviceMethod<o_arena_pvp_reward_u, i_arena_pvp_reward_u>(webFacade.Service.P_ARENA_PVP_REWARD_U),
						new CryptoFacade.encryptServiceMethod(webFacade.Service.BeginSP_CALL_RAW),
						new CryptoFacade.encryptServiceMethodEnd(webFacade.Service.EndSP_CALL_RAW),
						new i_arena_pvp_reward_u() { i_user_no = Player_Info.instance.User_no,
													 i_pvp_win_cnt = (int)Player_Info.instance.Pvp_win_cnt,
													 i_reward_win_cnt = win_count,
													 i_pvp_week = (int)Player_Info.instance.Pvp_week });
		
		yield return result.coroutine;
		
		o_arena_pvp_reward_u output = result.Value;
		if( output.o_result != 0 ) {
			int eError = output.o_result;
			switch(eError)
			{
				// On this error the record reset coroutine is started without being awaited, so it
				// can refresh the week and counts while the error is being handled.
				case (int)WebServiceFacade<Arena>.eServiceError.PVP_OVER_MAX_REWARD_COUNT:
				{
					RootScript.StartRootCoroutine(Coroutine_P_ARENA_PVP_RECORD_RESET_U());
					yield return RootScript.HandleLogicErrorWebService(output);
				}
				break;
				default:
				{
					yield return RootScript.HandleLogicErrorWebService(output);
				}
				break;
			}

			yield break;
		}

		// Stored only on success. The awaited mail check then runs before the confirmation
		// message, which has win_count formatted into it.
		Player_Info.instance.Pvp_reward_win_cnt = win_count;

		// 메시지...
		yield return RootScript.StartRootCoroutine(MailManager.instance.Coroutine_MailCheck(true, false, false));

		PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(string.Format(LocaleString.Find("Arena.Net.Reward.Msg"), win_count), null);	// 승리수에 따른 보상을 지급했습니다.

		// The reward list is refreshed only if that panel is currently open.
		if(PanelRoot.Contains<UIPanel_BattleArenaNetReward>())
		{
			PanelRoot.Get<UIPanel_BattleArenaNetReward>().RefreshRewardListItem();
		}
	} // Coroutine_P_ARENA_PVP_REWARD_U( int win_count )

	//////////////////////////////////////////////////////////////////////////////
	//////////////////////////////////////////////////////////////////////////////
	public IEnumerator Coroutine_P_GET_PVP_BLOCK_CHAR_INFO()
	{
		WebServiceFacade<Arena> webFacade = new WebServiceFacade<Arena>( );
		webFacade.Service.EShdValue = CryptoFacade._header;
		
		var result = CryptoFacade.EncryptCallServiceEx<o_get_pvp_block_char_info, i_get_pvp_block_char_info, Arena>(
						webFacade,
						new CryptoFacade.serviceMethod<o_get_pvp_block_char_info, i_get_pvp_block_char_info>(webFacade.Service.P_GET_PVP_BLOCK_CHAR_INFO),
						new CryptoFacade.encryptServiceMethod(webFacade.Service.BeginSP_CALL_RAW),
						new CryptoFacade.encryptServiceMethodEnd(webFacade.Service.EndSP_CALL_RAW),
						new i_get_pvp_block_char_info() { i_user_no = Player_Info.instance.User_no } );
		
		yield return result.coroutine;
		
		o_get_pvp_block_char_info output = result.Value;
		if( output.o_result != 0 ) {
			yield return RootScript.HandleLogicErrorWebService(output);
			yield break;
		}

		// Replaces the whole restricted list with the server's list. Any ban indexes appended
		// earlier by PACKET_ACK_BAN_PICK are dropped by this step.
		m_HeroLimit.Clear();
		m_HeroLimit.AddRange(output.o_char_infos);
	} // Coroutine_P_GET_PVP_BLOCK_CHAR_INFO()



	/// <summary>
	/// Creates the inner slot dictionary on first use and overwrites any hero already in the slot.
	/// A null hero is stored as an empty slot.
	/// </summary>
	public void SetMyHeroAll(Player_Info.ePartyGroup group, Player_Info.ePartySlot slot, HeroInfo hero)
	{ 
		if (!m_MyHeroInfoAll.ContainsKey(group))
		{
			m_MyHeroInfoAll[group] = new Dictionary<Player_Info.ePartySlot, HeroInfo>();	
		}

		m_MyHeroInfoAll[group][slot] = hero;
	} // SetMyHeroAll(Player_Info.ePartyGroup group, Player_Info.ePartySlot slot, HeroInfo hero)

	/// <summary>
	/// Returns null both for a missing group or slot and for a slot stored as empty.
	/// </summary>
	public HeroInfo GetMyHeroAll(Player_Info.ePartyGroup group, Player_Info.ePartySlot slot)
	{
		if (m_MyHeroInfoAll.ContainsKey(group) == true)
		{
			if (m_MyHeroInfoAll[group].ContainsKey(slot) == true)
			{
				return m_MyHeroInfoAll[group][slot];
			}
		}
		return null;
	} // GetMyHeroAll(Player_Info.ePartyGroup group, Player_Info.ePartySlot slot)

	public void SetEnemyHeroAll(Player_Info.ePartyGroup group, Player_Info.ePartySlot slot, HeroInfo hero)
	{
		if (!m_EnemyHeroAll.ContainsKey(group))
		{
			m_EnemyHeroAll[group] = new Dictionary<Player_Info.ePartySlot, HeroInfo>();	
		}
		
		m_EnemyHeroAll[group][slot] = hero;
	} // SetEnemyHeroAll(Player_Info.ePartyGroup group, Player_Info.ePartySlot slot, HeroInfo hero)

	public HeroInfo GetEnemyHeroAll(Player_Info.ePartyGroup group, Player_Info.ePartySlot slot)
	{
		if (m_EnemyHeroAll.ContainsKey(group) == true)
		{
			if (m_EnemyHeroAll[group].ContainsKey(slot) == true)
			{
				return m_EnemyHeroAll[group][slot];
			}
		}
		return null;
	} // GetEnemyHeroAll(Player_Info.ePartyGroup group, Player_Info.ePartySlot slot)



	public int GetMySelectedHeroCount()
	{
		return m_MySelectedHero.Count;
	}

	public void AddMySelectedHero(HeroInfo hero)
	{
		// Silently ignores the hero when the cap is reached. It does not check for duplicates or
		// restrictions and does not set the hero's selected flag.
		if (m_MySelectedHero.Count >= MAX_SELECTED_HERO_COUNT)
			return;

		m_MySelectedHero.Add(hero);

	}

	public void DelMySelectedHero(HeroInfo hero)
	{
		// Removes the first matching reference only and leaves the hero's selected flag unchanged.
		if (hero != null)
			m_MySelectedHero.Remove(hero);
	}

	public HeroInfo GetMySelectedHero(int index)
	{
		if (index >= 0 && index < m_MySelectedHero.Count)
			return m_MySelectedHero[index];

		return null;
	} // GetMySelectedHero(int index)

	/// <summary>
	/// Fills the remaining selection places from m_MyHeroInfoAll, scanning groups and then slots in
	/// index order and keeping any heroes already selected. It skips empty slots, restricted heroes
	/// and heroes that IsSameHero matches against one already chosen, and marks each pick as
	/// selected.
	/// </summary>
	public void AutoSelectHero()
	{
		for (int group_idx = 0; group_idx < (int)Player_Info.ePartyGroup.eDefault; group_idx++)
		{
			for (int slot_idx = 0; slot_idx < (int)Player_Info.ePartySlot.eLimit; slot_idx++)
			{
				// Stops as soon as three heroes are selected, whether they came from earlier
				// selections or from this scan.
				if (m_MySelectedHero.Count >= 3)
					return;

				if (!m_MyHeroInfoAll.ContainsKey((Player_Info.ePartyGroup)group_idx))
					continue;

				var item = m_MyHeroInfoAll[(Player_Info.ePartyGroup)group_idx];
				if (!item.ContainsKey((Player_Info.ePartySlot)slot_idx))
					continue;

				HeroInfo hero = item[(Player_Info.ePartySlot)slot_idx];
				if (hero == null)
					continue;

				if (IsHeroLimit((int)hero.index))
					continue;

				bool is_double_selected_hero = false;
				for (int temp_idx = 0; temp_idx < m_MySelectedHero.Count; temp_idx++)
				{
					if (IsSameHero ((int)hero.index, (int)m_MySelectedHero [temp_idx].index))
					{
						is_double_selected_hero = true;
						break;
					}					
				}

				if (is_double_selected_hero)
				{
					continue;
				}				

				hero.selected = true;
				m_MySelectedHero.Add(hero);
			}
		}
	}

	/// <summary>
	/// Counts distinct usable heroes in Player_Info's current party lists, not in m_MyHeroInfoAll.
	/// For example, four party heroes with one restricted and two matching under IsSameHero give 2,
	/// which is below the cap, so the result is false.
	/// </summary>
	public bool IsCanStart()
	{
		List<SecureInt> check_list = new List<SecureInt>();
		for (int group_idx = 0; group_idx < (int)Player_Info.ePartyGroup.eDefault; group_idx++)
		{
			for (int slot_idx = 0; slot_idx < (int)Player_Info.ePartySlot.eLimit; slot_idx++)
			{
				if (Player_Info.instance.GetPartyList((Player_Info.ePartyGroup)group_idx).ContainsKey((Player_Info.ePartySlot)slot_idx) == true)
				{
					HeroInfo temp = Player_Info.instance.GetPartyList((Player_Info.ePartyGroup)group_idx)[(Player_Info.ePartySlot)slot_idx];
					if (temp == null)
						continue;

					if (IsHeroLimit((int)temp.index))
						continue;

					if (IsHeroContains(check_list, (int)temp.index))
						continue;

					check_list.Add(temp.index);
				}
			}
		}

		return (check_list.Count >= MAX_SELECTED_HERO_COUNT);
	} // IsCanStart()

	public bool IsCanStartLeague()
	{
		// Copies the roster values so that they can be read by position in the loop below.
		List<HeroInfo> herolist = new List<HeroInfo>(Player_Info.instance.HeroList.Values);

		List<SecureInt> check_list = new List<SecureInt>();
		for (int head_idx = 0; head_idx < Player_Info.instance.HeroList.Count; head_idx++)
		{
			HeroInfo temp = herolist[head_idx];
			if (temp == null)
				continue;

			if (IsHeroLimit((int)temp.index))
				continue;

			if (IsHeroContains(check_list, (int)temp.index))
				continue;

			check_list.Add(temp.index);			
		}

		return (check_list.Count >= MAX_SELECTED_HERO_LEAGUE_COUNT);
	} // IsCanStartLeague()

	/// <summary>
	/// Two indexes match when their values modulo 10000 are equal and their integer quotients by
	/// 1000000 are equal. The digits in between are ignored. For example, 1020005 and 1990005 give
	/// 5 and 1 each, so they match, while 1020005 and 2020005 give quotients 1 and 2, so they do
	/// not.
	/// </summary>
	public bool IsSameHero (int srcIndex, int destIndex)
	{
		if (srcIndex % 10000 == destIndex % 10000 &&
			srcIndex / 1000000 == destIndex / 1000000)
		{
			return true;
		}

		return false;
	}

	public bool IsHeroContains(List<SecureInt> list, int srcIndex)
	{
		// Linear scan using IsSameHero, so an entry can match an index that is not equal to it.
		for (int idx = 0; idx < list.Count; idx++)
		{
			if (IsSameHero((int)list[idx], srcIndex))
				return true;
		}

		return false;
	}

	public void AddEnemySelectedHero(HeroInfo hero)
	{
		// No cap and no duplicate check here. The selected-hero packet handler limits how many
		// heroes reach this call.
		m_EnemySelectedHero.Add(hero);
	}

	public HeroInfo GetEnemySelectedHero(int index)
	{
		if (index >= 0 && index < m_EnemySelectedHero.Count)
			return m_EnemySelectedHero[index];

		return null;
	}

	public void LoadEnemyList()
	{		
		// Reads enemyList, which stays null until PACKET_ACK_SELECTED_HEROINFO has built it. Each
		// enemy hero is preloaded before the avatar is created.
		foreach(Play_Hero_Info hero in enemyList)
		{
			SceneState_Level.instance.Preload_Hero((int)hero.recordHeroInfo.Index);
		}

		// One network unit avatar is created for the whole enemy list in the Enemy group, then
		// tagged with the opponent's user id.
		LevelArenaNetReceiver_Swift.Arena_User_Info enemyUserInfo = new LevelArenaNetReceiver_Swift.Arena_User_Info(AvatarManager.instance.CreateArenaNetUnit(enemyList.ToArray(), Avatar.eGroup.Enemy, new AvatarController_ArenaNetUnit(), null, false) as Avatar_NetUnit);
		enemyUserInfo.UserAvatar.user_no = (GameKernel.SecureLong)m_enemyUserID;

		// Registers the opponent under its user id. PACKET_ACK_SELECTED_HEROINFO checks this same
		// table and stops early when the id is already present.
		Swift.Infra.Manager.INSTANCE.Entity.Logic.ArenaPlayers.Add(m_enemyUserID, enemyUserInfo);

		AvatarManager.instance.avatarEnemyLeader = enemyUserInfo.UserAvatar;				
	}

	/// <summary>
	/// Builds one record per selected hero, with slot_idx set to the hero's position in the
	/// selection. Both round-start update requests send this list.
	/// </summary>
	public List<used_char_info> MakeUsedCharInfoList()
	{
		List<used_char_info> used_char_list = new List<used_char_info>();
		
		for(int i = 0; i < m_MySelectedHero.Count; ++i)
		{
			HeroInfo curHero		= m_MySelectedHero[i];
			
			// Sized to the rune maximum and indexed by rune slot key. Slots with no rune stay 0,
			// and a key outside 0 to s_rune_max_count - 1 throws IndexOutOfRangeException.
			int[]				rune_list	= new int[ Record_Rune_Info.s_rune_max_count];
			
			foreach( KeyValuePair<int, RuneInfo> kv in curHero.runeInfoList ) {
				rune_list[ kv.Key ] = ( int )kv.Value.recordRuneInfo.Index;
			}
			
			// enchant_level2 carries the transcend step, and the grade comes from the hero's
			// Class.
			used_char_list.Add(new used_char_info
			                   { 
				slot_idx			= (sbyte)i,
				char_no				= curHero.char_no,
				char_index			= (int)curHero.index,
				char_grade			= (sbyte)curHero.Class,
				char_level			= (byte)curHero.lv,
				enchant_level		= (byte)curHero.enchant_lv,
				enchant_level2		= (byte)curHero.transcend_Step,
				char_exp			= (int)curHero.exp,
				rune_list			= rune_list,
			}	);
			
		} // for(int i = 0; i < m_MySelectedHero.Count; ++i)
		
		return used_char_list;
	}
	
	/// <summary>
	/// 리밋 캐릭터 인지.
	/// </summary>
	/// <returns>True - 리밋 캐릭터, False - 일반 캐릭터.</returns>
	/// <param name="heroIndex">Index.</param>
	public bool IsHeroLimit(int heroIndex)
	{
		// Linear scan, so each restricted entry also blocks every index that IsSameHero matches to
		// it.
		for (int idx = 0; idx < m_HeroLimit.Count; idx++)
		{
			int limitheroIndex = m_HeroLimit[idx];			
			
			if (IsSameHero (heroIndex, limitheroIndex))
				return true;

		}
		return false;
	}

	public int GetHeroLimitCount()
	{
		return m_HeroLimit.Count;
	}

	//////////////////////////////////////////////////////////////////////////////
	public void PACKET_ENTER_ROOM(bool include_character, byte mode)
	{
		// Clears the ready flag, then writes user id, room index, mode, level, nickname, league
		// rank month and point, and the include flag. PACKET_ACK_ENTER_ROOM reads these fields
		// back in exactly this order, so any change has to be made on both sides.
		m_Ready = false;

		var writer = new Swift.Infra.Network.Packet.Writer(Swift.Infra.Network.Packet.Writer.PACKET_TYPE_BASE | Swift.Infra.Network.Packet.Writer.PACKET_TYPE_CLIENT | (uint)PacketArenaNet.PACKET_ENTER_ROOM);
		writer.Write((long)Swift.Infra.Manager.INSTANCE.Entity.UserId);
		writer.Write((uint)RoomIndex);
		writer.Write((byte)mode);
		writer.Write((uint)Player_Info.instance.Lv);
		writer.Write((string)Player_Info.instance.NicName);
		writer.Write((int)Player_Info.instance.Pvp_League_Rank_Month);
		writer.Write((int)Player_Info.instance.Pvp_League_Rank_Point);
		writer.Write((byte)(include_character ? 1 : 0));

		// Per group it writes the group index. Per slot it writes the slot index, a presence byte
		// and, when present, character number, index, level, enchant, transcend step and ultimate
		// data.
		if (include_character) {
			// 편성 정보.
			for( int partyGroupIdx = 0; partyGroupIdx < ( int )Player_Info.ePartyGroup.eDefault; ++partyGroupIdx ) {
				Dictionary<Player_Info.ePartySlot, HeroInfo> partyList = Player_Info.instance.GetPartyList( ( Player_Info.ePartyGroup )partyGroupIdx );
				writer.Write((int)partyGroupIdx);
				for (int slotIdx = 0; slotIdx < (int)Player_Info.ePartySlot.eLimit; ++slotIdx)
				{
					HeroInfo partyHero = null;
					// A slot missing from the party list is sent with presence byte 0 and no hero
					// fields.
					bool bFound = partyList.TryGetValue((Player_Info.ePartySlot)slotIdx, out partyHero);

					writer.Write((int)slotIdx);

					if (bFound)
					{
						writer.Write((byte)1);

						writer.Write((long)partyHero.char_no);
						writer.Write((int)partyHero.index);
						writer.Write((int)partyHero.lv);
						writer.Write((int)partyHero.enchant_lv);
						writer.Write((int)partyHero.transcend_Step);
						writer.Write((string)partyHero.ultimate_dataField);
					}
					else
					{
						writer.Write((byte)0);
					}
				}
			}
		}

		Swift.Infra.Manager.INSTANCE.Entity.Post(writer);
	}

	public void PACKET_ACK_ENTER_ROOM(Swift.Infra.Network.Packet.Reader reader)
	{
		// Reads the header fields in the order PACKET_ENTER_ROOM writes them.
		long enterUserId = 0;
		uint enterRoomIndex;
		byte mode;
		uint enterUserLevel;
		string enterUserNickname = string.Empty;
		byte include_character = 0;
		int enterUserPvpLeagueRankMonth;				// 리그 Pvp :: 전용 리그 실시간 랭킹 달.
		int enterUserPvpLeagueRankPoint;				// 리그 Pvp :: 전용 리그 실시간 랭킹 점수.

		reader.Read(out enterUserId);
		reader.Read(out enterRoomIndex);
		reader.Read(out mode);
		reader.Read(out enterUserLevel);
		reader.Read(out enterUserNickname);
		reader.Read(out enterUserPvpLeagueRankMonth);
		reader.Read(out enterUserPvpLeagueRankPoint);
		reader.Read(out include_character);

		if (Swift.Infra.Manager.INSTANCE.Entity.StartPosition == 0)
		{
			if (Swift.Infra.Manager.INSTANCE.Entity.UserId == enterUserId)
			{
				Swift.Infra.Manager.INSTANCE.Entity.StartPosition = 1;
				m_isBanPick = true;
			}
			else
			{
				Swift.Infra.Manager.INSTANCE.Entity.StartPosition = 2;
				m_isBanPick = false;
			}
		}

		// For my own entry, the party comes from Player_Info rather than from the packet. Every
		// group and slot is written, with null for empty slots, and the packet's hero fields are
		// left unread.
		if (Swift.Infra.Manager.INSTANCE.Entity.UserId == enterUserId)
		{
			for( int partyGroup = 0; partyGroup < (int)Player_Info.ePartyGroup.eDefault; ++partyGroup)
			{
				for (int partySlot = 0; partySlot < (int)Player_Info.ePartySlot.eLimit; ++partySlot)
				{
					Dictionary<Player_Info.ePartySlot, HeroInfo> info = Player_Info.instance.GetPartyList((Player_Info.ePartyGroup)partyGroup);
					if (info != null && info.ContainsKey((Player_Info.ePartySlot)partySlot) == true)
					{
						instance.SetMyHeroAll((Player_Info.ePartyGroup)partyGroup, (Player_Info.ePartySlot)partySlot, info[(Player_Info.ePartySlot)partySlot]);
					}
					else
					{
						instance.SetMyHeroAll((Player_Info.ePartyGroup)partyGroup, (Player_Info.ePartySlot)partySlot, null);
					}
				}
			}
		}
		else
		{
			// For the opponent's entry, the identity and league rank are stored before any hero
			// data is read.
			m_enemyUserID = enterUserId;
			m_enemyUserLevel = enterUserLevel;
			m_enemyNickName = enterUserNickname;
			m_enemyPvpLeagueRankMonth = enterUserPvpLeagueRankMonth;
			m_enemyPvpLeagueRankPoint = enterUserPvpLeagueRankPoint;

			if (include_character == 1)
			{
				// Reads one group id, then one record per slot, in the same nested order that
				// PACKET_ENTER_ROOM writes.
				for (int groupIdx = 0; groupIdx < (int)Player_Info.ePartyGroup.eDefault; ++groupIdx)
				{
					int currentGroupId = 0;
					reader.Read(out currentGroupId);
					for (int heroIdx = 0; heroIdx < (int)Player_Info.ePartySlot.eLimit; ++heroIdx)
					{
						HeroInfo hero = null;
						int partySlotIndex = 0;
						reader.Read(out partySlotIndex);
						byte bHaveHero = 0;
						reader.Read(out bHaveHero);

						if (bHaveHero == 1)
						{
							long char_no = 0L;
							int char_index =0;
							int char_level = 0;
							int char_enchant = 0;
							int	transcend_level = 0;
							string ultimate_data = string.Empty;

							reader.Read(out char_no);
							reader.Read(out char_index);
							reader.Read(out char_level);
							reader.Read(out char_enchant);
							reader.Read(out transcend_level);
							reader.Read(out ultimate_data);

							CreateHeroDesc desc = new CreateHeroDesc();
							desc.Clear();

							desc.char_no = char_no;
							desc.char_index = char_index;
							desc.char_level = char_level;
							desc.enchant_lv = (byte)char_enchant;
							desc.transcend_Step = (byte)transcend_level;
							desc.ultimate_dataField = ultimate_data;

							// The opponent hero is built from the received fields only. Runes and
							// extension status are not part of this packet.
							hero = Player_Info.instance.CreateHero(desc);
						}
						// The hero fields were already read above, so skipping an out-of-range
						// group or slot still leaves the reader positioned at the next record.
						if (currentGroupId < 0 || currentGroupId >= (int)Player_Info.ePartyGroup.eDefault ||
							partySlotIndex < 0 || partySlotIndex >= (int)Player_Info.ePartySlot.eLimit)
							continue;

						SetEnemyHeroAll((Player_Info.ePartyGroup)currentGroupId, (Player_Info.ePartySlot)partySlotIndex, hero);
					}
				}
			}

		}
	} // PACKET_ACK_ENTER_ROOM(Swift.Infra.Network.Packet.Reader reader)

	// 용사 정보.
	public void PACKET_SYN_SELECTED_HEROINFO()
	{
		// Sets ready, then writes user id, team number 0, selection count, my game number and the
		// team deck skill index. PACKET_ACK_SELECTED_HEROINFO reads the fields back in this order.
		m_Ready = true;

		var writer = new Swift.Infra.Network.Packet.Writer(Swift.Infra.Network.Packet.Writer.PACKET_TYPE_BASE | Swift.Infra.Network.Packet.Writer.PACKET_TYPE_CLIENT | (uint)PacketArenaNet.PACKET_SELECTED_HEROINFO);
		writer.Write((long)Swift.Infra.Manager.INSTANCE.Entity.UserId);
		// 편성 번호.
		writer.Write((int)0);
		// 리더 포함 편성 인원 수.
		writer.Write(m_MySelectedHero.Count);
		// 시작 게임 번호.
		writer.Write((long)StartLevel_Info.gameNo);

		// GetTeamDeckEffect
		int teamdeck_skill_index = 0;
		// 전술이 장착되어 있다면 적용.
		if (m_MySelectedHero.Count >= MAX_SELECTED_HERO_COUNT)
		{
			// First looks for a deck effect that matches the first three heroes exactly, then
			// falls back to a type match. A result of 0 means no effect, and 0 is also sent when
			// fewer than three heroes are selected.
			teamdeck_skill_index = Player_Info.instance.FindTeamDeckEffect_SkillIndex(Record_TeamDeckEffect_Info.eDeckType.hero,
			                                                                          (int)m_MySelectedHero[0].index,
			                                                                          (int)m_MySelectedHero[1].index,
			                                                                          (int)m_MySelectedHero[2].index);

			if (teamdeck_skill_index == 0)
			{
				teamdeck_skill_index = Player_Info.instance.FindTeamDeckEffect_SkillIndex(Record_TeamDeckEffect_Info.eDeckType.type,
				                                                                          (int)m_MySelectedHero[0].index,
				                                                                          (int)m_MySelectedHero[1].index,
				                                                                          (int)m_MySelectedHero[2].index);
			}
		}
		// Leader(전술 id)
		writer.Write(teamdeck_skill_index);

		
		HeroInfo heroInfo = null;
		for( int heroIdx = 0; heroIdx < m_MySelectedHero.Count; ++heroIdx )
		{
			heroInfo = m_MySelectedHero[ heroIdx ];
			
			// Per hero: position, character number, index, level, enchant, transcend step,
			// ultimate data, rune count with slot and index pairs, then the extension status count
			// with name and value pairs.
			writer.Write(heroIdx);
			writer.Write((long)heroInfo.char_no	);
			writer.Write((int)heroInfo.index);
			writer.Write((int)heroInfo.lv);
			writer.Write((int)heroInfo.enchant_lv);
			writer.Write((int)heroInfo.transcend_Step);
			writer.Write((string)heroInfo.ultimate_dataField);
			
			// Rune 정보.
			{
				writer.Write((int)heroInfo.runeInfoList.Count);
				foreach ( KeyValuePair<int, RuneInfo> item in heroInfo.runeInfoList ) {
					int		slot = item.Key;
					int		runeIndex			= ( int )item.Value.Index;

					writer.Write(slot);
					writer.Write(runeIndex);
				} // foreach
			}
			
			// Player 추가 능력치.
			{
				// The same player-wide extension status is written again after every hero, so the
				// receiver reads it once per hero record.
				Dictionary<string, SecureInt>	PlayUserExtensionInfo = Player_Info.instance.UserLvExtensionInfo.CurrentStatus;

				writer.Write(PlayUserExtensionInfo.Count);
				foreach(KeyValuePair<string, SecureInt> item in PlayUserExtensionInfo) {
					string	field_name = item.Key;
					int		field_value = (int)item.Value;

					writer.Write(field_name);
					writer.Write(field_value);
				}
			}
		}

		Swift.Infra.Manager.INSTANCE.Entity.Post(writer);
	} // PACKET_SYN_SELECTED_HEROINFO( )

	public void PACKET_ACK_SELECTED_HEROINFO (Swift.Infra.Network.Packet.Reader reader)
	{
		long userId = 0;
		int teamNo = 0;
		int heroCount = 0;	
		long enemyGameNo;
		int teamDeck;

		// The sender's team deck index goes into a one-item list that is attached to every enemy
		// hero built below.
		List<SecureInt> teamDeckList = new List<SecureInt>();

		reader.Read(out userId);
		reader.Read(out teamNo);
		reader.Read(out heroCount);
		reader.Read(out enemyGameNo);	
		reader.Read(out teamDeck);
		//상대 전술.
		teamDeckList.Add((SecureInt)teamDeck);

		// Echoes of my own selection are ignored, but only after the header has been read.
		if (Swift.Infra.Manager.INSTANCE.Entity.UserId == userId)
		{
			return;
		}

		// Stored before the duplicate check, so the opponent's game number is updated even when
		// the rest of the packet is ignored.
		m_enemyGameNo = enemyGameNo;

		LevelArenaNetReceiver_Swift.Arena_User_Info info = null;

		bool ret = Swift.Infra.Manager.INSTANCE.Entity.Logic.ArenaPlayers.TryGetValue(userId,out info);

		// If the opponent is already in ArenaPlayers, the handler returns and keeps the previous
		// enemyList and enemy selection.
		if(ret)
		{
			UnityEngine.Debug.Log("already registered player!!!");

			return; //Already Registered
		}

		// A new list replaces any earlier one, while m_EnemySelectedHero is appended to and not
		// cleared here.
		enemyList = new List<Play_Hero_Info>(3);

		// At most three hero records are read. Any records beyond that are left unread.
		if (heroCount > MAX_SELECTED_HERO_COUNT)
			heroCount = MAX_SELECTED_HERO_COUNT;

		for( int heroIdx = 0; heroIdx < heroCount; ++heroIdx ) {
			int		group = 0;
			long	char_no = 0;
			int		char_index = 0;
			int		char_level = 0;
			int		char_enchant = 0;
			int		char_transcend = 0;
			string	ultimatedataField = string.Empty;
			int		runeCounts = 0;

			reader.Read(out group);
			reader.Read(out char_no);
			reader.Read(out char_index);

			// A zero index ends the record after group, character number and index, and reading
			// moves on to the next record.
			if( char_index == 0 ) {
				continue;
			}

			reader.Read(out char_level);
			reader.Read(out char_enchant);
			reader.Read(out char_transcend);
			reader.Read(out ultimatedataField);
			reader.Read(out runeCounts);

			// A rune count below 0 or above the rune maximum stops reading every remaining hero.
			if( runeCounts < 0 || runeCounts > Record_Rune_Info.s_rune_max_count ) {
				break;
			}

			Dictionary<int, SecureInt>	runeInfos = new Dictionary<int, SecureInt>( );
			for( int rune_count = 0; rune_count < runeCounts; ++rune_count ) {
				int slot = 0;
				int runeIndex = 0;

				reader.Read(out slot);
				reader.Read(out runeIndex);
				
				// A repeated slot key overwrites the earlier rune for that slot.
				runeInfos[slot] = runeIndex;
			}

			Dictionary<string, SecureInt> playUserExtensionInfo = new Dictionary<string, SecureInt>();

			{
				int		ExtensionStatusCount	= 0;
				reader.Read(out ExtensionStatusCount);

				string	field_name				= string.Empty;
				int		field_value				= 0;

				for( int idx=0; idx<ExtensionStatusCount; ++idx ) {
					reader.Read(out field_name);
					reader.Read(out field_value);

					// A repeated field name overwrites the earlier value.
					playUserExtensionInfo[field_name] = field_value;
				}
			}

			CreateHeroDesc desc = new CreateHeroDesc( );
			desc.Clear( );

			desc.char_no = char_no;
			desc.char_index = char_index;
			desc.char_level = char_level;
			desc.enchant_lv = (byte)char_enchant;
			desc.transcend_Step = (byte)char_transcend;
			desc.ultimate_dataField = ultimatedataField;

			HeroInfo			heroInfo			= Player_Info.instance.CreateHero( desc );

			// Rune 정보가 유효하면 셋팅.
			foreach( KeyValuePair<int, SecureInt> item in runeInfos ) {
				// Each rune is created from its received index and inserted at its slot on the new
				// hero.
				RuneInfo runeInfo = Player_Info.instance.CreateRune( (int)item.Value, 1 );
				heroInfo.InsertRuneInfo(item.Key, runeInfo);
			}

			heroInfo.ExtensionStatus = playUserExtensionInfo;
			AddEnemySelectedHero( heroInfo );

			// The battle-form hero carries the runes, the sender's team deck list and the
			// extension status read for this record.
			Play_Hero_Info playHeroInfo = Builder_Play_Hero_Info.Build((int)heroInfo.index, heroInfo.lv, heroInfo.enchant_lv, heroInfo.transcend_Step, (int)heroInfo.exp, heroInfo.char_no, heroInfo.Runes(), (SecureInt)0, teamDeckList, playUserExtensionInfo, heroInfo.EssenceStempList);

			enemyList.Add(playHeroInfo);
		}
	} // PACKET_ACK_SELECTED_HEROINFO( Swift.Infra.Network.Packet.Reader reader )

	public void PACKET_ACK_BATTLE_ARENA_NET_START()
	{
		// Starts the battle start coroutine without waiting, so this packet handler returns at
		// once.
		RootScript.StartRootCoroutine(Coroutine_BATTLE_ARENA_NET_START());
	}

	public void PACKET_SYN_BAN_PICK(int heroIndex)
	{
		// The count is incremented before the packet is posted, so IsBanPickComplete counts my ban
		// even if the send does not go through.
		instance.BanPickCount++;
		var writer = new Swift.Infra.Network.Packet.Writer(Swift.Infra.Network.Packet.Writer.PACKET_TYPE_BASE | Swift.Infra.Network.Packet.Writer.PACKET_TYPE_CLIENT | (uint)PacketArenaNet.PACKET_SELECTED_BAN_PICK);
		writer.Write((long)Swift.Infra.Manager.INSTANCE.Entity.UserId);
		writer.Write((int)heroIndex);

		Swift.Infra.Manager.INSTANCE.Entity.Post(writer);
	}

	public void PACKET_ACK_BAN_PICK(Swift.Infra.Network.Packet.Reader reader)
	{
		long UserId;
		int heroIndex;

		reader.Read(out UserId);
		reader.Read(out heroIndex);

		// Every received ban increments the count and is appended to the restricted list, so the
		// banned hero fails IsHeroLimit from then on. The sender id is read but not compared.
		instance.BanPickCount++;
		instance.HeroLimit.Add(heroIndex);

		// IsBanPick is set true only while fewer than two ban events have happened. This handler
		// never sets it to false.
		if (instance.BanPickCount < 2)
		{
			instance.IsBanPick = true;
		}

		// Uses exact index equality, not IsSameHero. The last matching hero in the book wins, and
		// EnemyBanHero keeps its old value when nothing matches.
		for (int idx = 0; idx < Player_Info.instance.HeroBookList.Count; idx++)
		{
			HeroInfo hero = Player_Info.instance.HeroBookList[idx];
			if ((int)hero.index == heroIndex)
			{ 
				instance.EnemyBanHero = hero;
			}
		}
	}

	IEnumerator Coroutine_BATTLE_ARENA_NET_START()
	{
		// Marks the match as started, then waits for the ready panel of the current mode. With
		// Mode None it goes straight on.
		m_isStart = true;

		if (Mode == eMode.ArenaNet)
		{
			yield return RootScript.StartRootCoroutine(PanelRoot.Get<UIPanel_BattleArenaNetReady>().Coroutine_WaitForBattleStart());
		}
		else if (Mode == eMode.ArenaNetLeague)
		{
			yield return RootScript.StartRootCoroutine(PanelRoot.Get<UIPanel_BattleArenaNetLeagueReady>().Coroutine_WaitForBattleStart());
		}

		// With no network entity, the round is closed with flag 2 and 0 play seconds. The
		// disconnection message then returns to the lobby when confirmed.
		if (Swift.Infra.Manager.INSTANCE.Entity == null)	//인터넷환경 불안정
		{
			yield return RootScript.StartRootCoroutine(instance.Coroutine_ArenaPvPEnd(2, 0));

			RootScript.StartRootCoroutine(PanelRoot.Show<UIPanel_Message_Confirm>().
			                              Coroutine_ShowMessage(LocaleString.Find("Arena.Net.NetworkDisconnected"), GotoLobby));

			yield break;
		}
		
		// A result already decided by the network logic is reported without loading the level.
		// State and flow are reset to None first so the result is not handled twice.
		switch (Swift.Infra.Manager.INSTANCE.Entity.Logic.GAME_RESULT_STATE)
		{
		case LevelArenaNetReceiver_Swift.GameResultState.Draw:

			Swift.Infra.Manager.INSTANCE.Entity.Logic.GAME_RESULT_STATE = LevelArenaNetReceiver_Swift.GameResultState.None;
			Swift.Infra.Manager.INSTANCE.Entity.Logic.UIFLOW = LevelArenaNetReceiver_Swift.UIFlow.None;

			yield return RootScript.StartRootCoroutine(PanelRoot.Show<UIPanel_Message_Confirm>().Coroutine_ShowMessage(LocaleString.Find("Arena.Net.NetworkDisconnected.Draw"), GotoLobby));

			yield break;

		case LevelArenaNetReceiver_Swift.GameResultState.Win:
			
			Swift.Infra.Manager.INSTANCE.Entity.Logic.GAME_RESULT_STATE = LevelArenaNetReceiver_Swift.GameResultState.None;
			Swift.Infra.Manager.INSTANCE.Entity.Logic.UIFLOW = LevelArenaNetReceiver_Swift.UIFlow.None;
			
			yield return RootScript.StartRootCoroutine(PanelRoot.Show<UIPanel_Message_Confirm>().Coroutine_ShowMessage(LocaleString.Find("Arena.Net.NetworkDisconnected.Win"), GotoLobby));
			
			yield break;

		case LevelArenaNetReceiver_Swift.GameResultState.Lose:
			
			Swift.Infra.Manager.INSTANCE.Entity.Logic.GAME_RESULT_STATE = LevelArenaNetReceiver_Swift.GameResultState.None;
			Swift.Infra.Manager.INSTANCE.Entity.Logic.UIFLOW = LevelArenaNetReceiver_Swift.UIFlow.None;
			
			// Unlike the draw and win cases, this message coroutine is started without being
			// awaited before the coroutine ends.
			RootScript.StartRootCoroutine(PanelRoot.Show<UIPanel_Message_Confirm>().Coroutine_ShowMessage(LocaleString.Find("Arena.Net.NetworkDisconnected.Lose"), GotoLobby));
			
			yield break;

		default:
			switch (Swift.Infra.Manager.INSTANCE.Entity.Logic.UIFLOW)
			{
			case LevelArenaNetReceiver_Swift.UIFlow.Disconnected:

				Swift.Infra.Manager.INSTANCE.Entity.Logic.UIFLOW = LevelArenaNetReceiver_Swift.UIFlow.None;

				// The server round end is sent only when no result has been decided yet, and the
				// result state is then reset whichever way this check went.
				if (Swift.Infra.Manager.INSTANCE.Entity.Logic.GAME_RESULT_STATE == LevelArenaNetReceiver_Swift.GameResultState.None)
				{
					yield return RootScript.StartRootCoroutine(instance.Coroutine_ArenaPvPEnd(2, 0));
				}

				Swift.Infra.Manager.INSTANCE.Entity.Logic.GAME_RESULT_STATE = LevelArenaNetReceiver_Swift.GameResultState.None;

				yield return RootScript.StartRootCoroutine(PanelRoot.Show<UIPanel_Message_Confirm>().
				                       Coroutine_ShowMessage(LocaleString.Find("Arena.Net.NetworkDisconnected"), GotoLobby));

				yield break;
				
			case LevelArenaNetReceiver_Swift.UIFlow.None:
			default:
				// Four entries are allocated, but at most MAX_SELECTED_HERO_COUNT are filled.
				// Unused entries stay null.
				Play_Hero_Info[] playPartyList = new Play_Hero_Info[4];

				List<SecureInt> teamDeckIndexList = new List<SecureInt>();
				int teamDeckIndex = 0;
				// 전술이 장착되어 있다면 적용.
				if (m_MySelectedHero.Count >= MAX_SELECTED_HERO_COUNT)
				{
					teamDeckIndex = Player_Info.instance.FindTeamDeckEffect_SkillIndex(Record_TeamDeckEffect_Info.eDeckType.hero,
					                                                                   (int)m_MySelectedHero[0].index,
					                                                                   (int)m_MySelectedHero[1].index,
					                                                                   (int)m_MySelectedHero[2].index);

					if (teamDeckIndex == 0)
					{
						teamDeckIndex = Player_Info.instance.FindTeamDeckEffect_SkillIndex(Record_TeamDeckEffect_Info.eDeckType.type,
						                                                                   (int)m_MySelectedHero[0].index,
						                                                                   (int)m_MySelectedHero[1].index,
						                                                                   (int)m_MySelectedHero[2].index);
					}

					// Only a nonzero deck effect is added, so the list stays empty when no effect
					// applies.
					if (teamDeckIndex != 0)
					{
						teamDeckIndexList.Add(teamDeckIndex);
					}
				}

				for (int i = 0; i < MAX_SELECTED_HERO_COUNT; i++)
				{
					if (i >= m_MySelectedHero.Count)
						break;
						
					HeroInfo heroInfo = m_MySelectedHero[(int)i];

					Play_Hero_Info playHeroInfo = Builder_Play_Hero_Info.Build((int)heroInfo.index, heroInfo.lv, heroInfo.enchant_lv, heroInfo.transcend_Step, (int)heroInfo.exp, heroInfo.char_no, heroInfo.Runes(), (SecureInt)0, teamDeckIndexList, Player_Info.instance.UserLvExtensionInfo.CurrentStatus, heroInfo.EssenceStempList);
					
					// The record info from the hero is copied onto the battle-form hero after it
					// has been built.
					playHeroInfo.recordHeroInfo = heroInfo.recordHeroInfo;
					
					playPartyList[(int)i] = playHeroInfo;				
				}
				
				// These StartLevel_Info fields are what the "Level" scene receives for the match:
				// both nicknames, the party and auto skill enabled.
				StartLevel_Info.playerNickName = Player_Info.instance.NicName;
				StartLevel_Info.enemyNickName = EnemyNickName;
				StartLevel_Info.partyList = playPartyList;
				StartLevel_Info.enableAutoSkill = true;
				
				// Fades out of character select and loads the "Level" scene.
				SceneState_SelectChar.instance.FadeOutLoadLevel("Level");
				
				yield break;
			}
		}
	}

	void GotoLobby()
	{
		// Callback for the confirmation dialogs above. It reopens the arena net screen through the
		// character select event receiver.
		RootScript.Get<UIEventReceiver_SelectCharState>().OnOpenArenaNet();
	}
} // class ArenaNetManager
