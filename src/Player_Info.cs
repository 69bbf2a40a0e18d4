/*
 * Client-side store for one logged-in player: currencies, play coins, heroes, runes, party groups
 * with their synergy ("team deck") entries, the illustration book, buffs and ranking counters. It
 * also holds the coroutines that call game-server procedures and apply their results. The
 * constructor sets the static instance most code reads. Initialize wipes state for a new session,
 * Initialize_AfterLogin loads server and table data in a fixed yield order, and Update ticks play
 * coins and the event-dungeon timer each frame once loginOK is set. Party edits go through the
 * insert and remove coroutines, which keep each HeroInfo.used flag in step with membership across
 * all groups and optionally save the slot. Server calls share one shape: build arguments, call
 * EncryptCallServiceEx, yield, check o_result and pass nonzero results to
 * RootScript.HandleLogicErrorWebService.
 */
using UnityEngine;
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;

using GameKernel;

public class Player_Info
{
	/// <summary>
	/// Holds the most recently constructed Player_Info. Each constructor run overwrites it, and the
	/// instance property returns null until one exists.
	/// </summary>
	static private Player_Info _instance = null;

	/// <summary>
	/// Registers every play coin before anything reads them. GetPlayCoin(type) throws for any type
	/// not listed here.
	/// </summary>
	public Player_Info()
	{
		_instance = this;

		// Arguments are coin type, one-letter charge type, maximum count and seconds per recharge.
		// Mission holds 20 and recharges every 600 seconds; the types given 24 * 60 * 60 recharge
		// once per 86400 seconds. The letters must match the game_type strings the server sends to
		// Coroutine_ReadGamePlayBoard.
		createPlayCoin( PlayCoin.PlayCoinType.Mission, "M", 20, 10 * 60 );
		createPlayCoin( PlayCoin.PlayCoinType.Arena, "A", 10, 30 * 60 );
		createPlayCoin( PlayCoin.PlayCoinType.Wave, "W", 5, 30 * 60 );
		createPlayCoin( PlayCoin.PlayCoinType.Tower, "T", 5, 30 * 60 );
		createPlayCoin( PlayCoin.PlayCoinType.Pig, "P", 1, 24 * 60 * 60 );
		createPlayCoin( PlayCoin.PlayCoinType.GuildDungeon, "C", 2, 24 * 60 * 60 );
		createPlayCoin( PlayCoin.PlayCoinType.Monster, "B", 10, 30 * 60 );
		createPlayCoin( PlayCoin.PlayCoinType.GuildGiantBoss, "G", 2, 24 * 60 * 60 );
		createPlayCoin( PlayCoin.PlayCoinType.Pvp, "V", 10, 30 * 60 );
		createPlayCoin ( PlayCoin.PlayCoinType.PvpLeague, "L", 10, 30 * 60 );
	}

	/// <summary>
	/// Registers the same PlayCoin object in both maps, so a lookup by type and a lookup by letter
	/// return one shared instance. The indexer is used rather than Add, so reusing a type or letter
	/// overwrites the earlier entry.
	/// </summary>
	private void createPlayCoin( PlayCoin.PlayCoinType coinType, string chargeType, int maxCount, int rechargeSeconds )
	{
		PlayCoin playCoin = new PlayCoin( coinType, chargeType, maxCount, rechargeSeconds );
		playCoins[coinType] = playCoin;
		playCoinsByChargeType[chargeType] = playCoin;
	}

	/// <summary>
	/// Runs when the garbage collector finalizes the object, at no fixed time and on the finalizer
	/// thread. It calls Release, which talks to the manager singletons.
	/// </summary>
	~Player_Info()
	{
		Release();
	}
	
	// Our colors
	public static Color color_pupple  = new Color(0.705882f,0.439215f ,1);
	/// <summary>
	/// Unity Color takes float components from 0 to 1. The three-argument constructor leaves alpha
	/// at 1.
	/// </summary>
	public static Color color_yellow  = new Color(0.992156f, 0.90196f,0.058823f);
	public static Color color_orange  = new Color(1, 0.517647f,0);
	public static Color color_blue  = new Color(0.286274f, 0.580392f, 1);
	public static Color color_default  = new Color(0.9333333f, 0.862745f, 0.5568627f);


	/// <summary>
	/// Fisher–Yates shuffle in place. Walking n down from Count-1 to 1, it swaps element n with a
	/// random index in 0..n. For three items it first swaps index 2 with one of 0–2, then index 1
	/// with one of 0–1. A new System.Random is created on each call.
	/// </summary>
	public static void ListRandomShuffle<T>(IList<T> list)
	{
		System.Random rand = new System.Random();

		int n = list.Count;
		while (n > 1)
		{
			n--;
			int i = rand.Next(n + 1);
			T value = list[i];
			list[i] = list[n];
			list[n] = value;
		}
	}
	
	public static Player_Info instance
	{
		get { return _instance; }
	}

	/// <summary>
	/// Keyed by coin type. The indexer lookup below throws KeyNotFoundException for an unregistered
	/// type.
	/// </summary>
	Dictionary<PlayCoin.PlayCoinType, PlayCoin> playCoins = new Dictionary<PlayCoin.PlayCoinType, PlayCoin>();
	public PlayCoin GetPlayCoin( PlayCoin.PlayCoinType coinType ) { return playCoins[coinType]; }

	Dictionary<string, PlayCoin> playCoinsByChargeType = new Dictionary<string, PlayCoin>();
	/// <summary>
	/// Lookup by charge letter. It returns null instead of throwing when the letter is unknown.
	/// </summary>
	public PlayCoin GetPlayCoin( string coinType )
	{
		PlayCoin playCoin = null;
		playCoinsByChargeType.TryGetValue( coinType, out playCoin );

		return playCoin;
	}

	// 우정포인트
	private HeroInfo m_PartyFriend = null;
	/// <summary>
	/// Optional extra hero. When set, MakeUsedCharInfoList appends it as slot 3 of the game
	/// request.
	/// </summary>
	public HeroInfo PartyFriend
	{
		get { return m_PartyFriend; }
		set { m_PartyFriend = value; }
	}

	// 캐릭터, 룬 정렬 내용 저장용
	private SaveSort_HeroInven m_SaveHeroInven = new SaveSort_HeroInven();
	/// <summary>
	/// Saved sort settings for inventory screens. Initialize clears all three.
	/// </summary>
	public SaveSort_HeroInven SaveHeroInven
	{
		get { return m_SaveHeroInven; }
		set { m_SaveHeroInven = value; }
	}
	private SaveSort_HeroInven m_SaveHeroBook = new SaveSort_HeroInven();
	public SaveSort_HeroInven SaveHeroBook
	{
		get { return m_SaveHeroBook; }
		set { m_SaveHeroBook = value; }
	}
	private SaveSort_RuneInven m_SaveRuneInven = new SaveSort_RuneInven();
	public SaveSort_RuneInven SaveRuneInven
	{
		get { return m_SaveRuneInven; }
		set { m_SaveRuneInven = value; }
	}

	#region buff
	/// <summary>
	/// Filled from server events by Coroutine_GAME_EVENT_R. Initialize clears it, and
	/// Initialize_AfterLogin reloads it before the hero book reads its event skills.
	/// </summary>
	private BuffManager m_Buff_UI_Manager = new BuffManager();
	public BuffManager Buff_UI_Mgr
	{
		get { return m_Buff_UI_Manager; }
	}
	/// <summary>
	/// Rebuilt from scratch each time RefreshInGameBuffInfo is called.
	/// </summary>
	private BuffManager m_Buff_InGame_Manager = new BuffManager();
	public BuffManager Buff_InGame_Mgr
	{
		get { return m_Buff_InGame_Manager; }
	}
	#endregion

	/// <summary>
	/// eGroup_1..eGroup_4 are 0..3, eDefault is 4, eGroup_Monster 10, eMax 11 and eGroup_None 12.
	/// Values 5..9 are undefined, which is why loops up to eMax skip them with Enum.IsDefined.
	/// eDefault is defined but has no party list, so GetPartyList returns null for it.
	/// </summary>
	public enum ePartyGroup
	{
		eGroup_1 = 0,
		Main = eGroup_1,		// the first group, as the arena's hero icons name it
		eGroup_2,
		eGroup_3,
		eGroup_4,
		eDefault,				// count of the four ordinary groups (the real-time arena sends these)

		eGroup_Monster = 10,	// 괴물난동 파티 따로 준비됨

		eMax = 11,

		eGroup_None = 12,	// 선택 없을경우 Max+1 숫자
	};
	public enum ePartySlot
	{
		/// <summary>
		/// Slots 0..2 (leader and two party slots) form the fighting party; 3..7 are supporter
		/// slots. Code throughout picks out the party with checks such as key &lt; 3 or key &gt; 2,
		/// so these numbers must not change.
		/// </summary>
		eLeader = 0,

		eParty_1,
		eParty_2,
		eSupporters_1,
		eSupporters_2,
		eSupporters_3,
		eSupporters_4,
		eSupporters_5,

		eMax,

		Slot0 = eLeader, first = eLeader, eFirstSlot = eLeader,	// the leader's slot, as its callers name it
		eSecondSlot = eParty_1,	// the second party slot
		index_2 = eParty_2, third = eParty_2,	// the last party slot
		Max = eSupporters_1, eParty_Count = eSupporters_1, Friend = eSupporters_1, eFriend = eSupporters_1, Assist = eSupporters_1, Support = eSupporters_1,	// the party's size: the first supporter slot
		Four = eSupporters_1, PartyMemberTwo = eSupporters_1, ePartySlot_1_1 = eSupporters_1, ePartySlot_Support0 = eSupporters_1, eWaveSupporterSlot = eSupporters_1,	// the first supporter slot too
		eLimit = eMax, Count = eMax, eMaxPartySlot = eMax, ePartySlot_End = eMax, eMaxSubPartySlotCount = eMax,	// every slot's count
	};

	/// <summary>
	/// Selects which dictionary CurrentPartyList, CurrentTeamDeckEffectList and the Current*
	/// helpers use. The value is not validated on assignment.
	/// </summary>
	private ePartyGroup m_CurrentPartyGroup = ePartyGroup.eGroup_1;
	public ePartyGroup CurrentPartyGroup
	{
		get { return m_CurrentPartyGroup; }
		set { m_CurrentPartyGroup = value; }
	}
	private ePartyGroup m_PrevPartyGroup = ePartyGroup.eGroup_1;
	public ePartyGroup PrevPartyGroup
	{
		get { return m_PrevPartyGroup; }
		set { m_PrevPartyGroup = value; }
	}
	/// <summary>
	/// Leaves the monster group by returning to PrevPartyGroup; any other current group is kept.
	/// The caller must store PrevPartyGroup before switching to the monster group.
	/// </summary>
	public ePartyGroup RestorePrevPartyGroup()
	{
		if ( m_CurrentPartyGroup == ePartyGroup.eGroup_Monster )
			m_CurrentPartyGroup = m_PrevPartyGroup;

		return m_CurrentPartyGroup;
	}


	/// <summary>
	/// One slot-to-hero dictionary per group. The same HeroInfo object may sit in several groups at
	/// once, and its used flag reflects membership in any of them.
	/// </summary>
	private Dictionary<ePartySlot, HeroInfo> m_PartyList_1 = new Dictionary<ePartySlot, HeroInfo>();
	private Dictionary<ePartySlot, HeroInfo> m_PartyList_2 = new Dictionary<ePartySlot, HeroInfo>();
	private Dictionary<ePartySlot, HeroInfo> m_PartyList_3 = new Dictionary<ePartySlot, HeroInfo>();
	private Dictionary<ePartySlot, HeroInfo> m_PartyList_4 = new Dictionary<ePartySlot, HeroInfo>();
	private Dictionary<ePartySlot, HeroInfo> m_PartyList_Monster = new Dictionary<ePartySlot, HeroInfo>();

	/// <summary>
	/// Returns null for eDefault, eGroup_None or undefined values. Callers that iterate it directly
	/// rely on a valid group being selected.
	/// </summary>
	public Dictionary<ePartySlot, HeroInfo> CurrentPartyList
	{
		get
		{
			if ( m_CurrentPartyGroup == ePartyGroup.eGroup_1 )
				return m_PartyList_1;
			else if ( m_CurrentPartyGroup == ePartyGroup.eGroup_2 )
				return m_PartyList_2;
			else if ( m_CurrentPartyGroup == ePartyGroup.eGroup_3 )
				return m_PartyList_3;
			else if ( m_CurrentPartyGroup == ePartyGroup.eGroup_4 )
				return m_PartyList_4;
			else if ( m_CurrentPartyGroup == ePartyGroup.eGroup_Monster )
				return m_PartyList_Monster;
			else
				return null;	// 주의
		}
	}
	public Dictionary<ePartySlot, HeroInfo> MonsterPartyList
	{
		get { return m_PartyList_Monster; }
	}

	/// <summary>
	/// A monster party is usable only when its leader slot holds a hero that IsEmpty does not
	/// reject.
	/// </summary>
	public bool IsValidMonsterParty
	{
		get
		{
			if ( m_PartyList_Monster == null )
				return false;

			// 리더 캐릭터가 있느냐로 판단
			if ( !m_PartyList_Monster.ContainsKey( ePartySlot.eLeader ) )
				return false;
			if ( m_PartyList_Monster[ePartySlot.eLeader].IsEmpty() )
				return false;

			return true;
		}
	}

	/// <summary>
	/// Write-only switch that routes the flag to the monster flag or the hero flag, depending on
	/// the current group. Coroutine_SaveCurrentPartyGroup reads both flags and resets them.
	/// </summary>
	public bool IsPartyChange
	{
		set
		{
			if ( CurrentPartyGroup == ePartyGroup.eGroup_Monster )
				IsMonsterPartyChange = value;
			else
				IsHeroPartyChange = value;
		}
	}

	private bool m_is_hero_party_change = false;
	public bool IsHeroPartyChange
	{
		get { return m_is_hero_party_change; }
		set { m_is_hero_party_change = value; }
	}
	private bool m_is_monster_party_change = false;
	public bool IsMonsterPartyChange
	{
		get { return m_is_monster_party_change; }
		set { m_is_monster_party_change = value; }
	}


	/// <summary>
	/// Same mapping as CurrentPartyList but for an explicit group. Other values log and return
	/// null, so every caller below checks for null.
	/// </summary>
	public Dictionary<ePartySlot, HeroInfo> GetPartyList( ePartyGroup i_group )
	{
		if ( i_group == ePartyGroup.eGroup_1 )
			return m_PartyList_1;
		else if ( i_group == ePartyGroup.eGroup_2 )
			return m_PartyList_2;
		else if ( i_group == ePartyGroup.eGroup_3 )
			return m_PartyList_3;
		else if ( i_group == ePartyGroup.eGroup_4 )
			return m_PartyList_4;
		else if ( i_group == ePartyGroup.eGroup_Monster )
			return m_PartyList_Monster;
		else
		{
			Debug.Log( "GetPartyList is null " );
			return null;
		}
	}

	/// <summary>
	/// Synergy entries for each ordinary group. There is no list for the monster group, so
	/// CurrentTeamDeckEffectList returns null while it is selected.
	/// </summary>
	private List<SecureInt> m_TeamDeckEffectList_1 = new List<SecureInt>();
	private List<SecureInt> m_TeamDeckEffectList_2 = new List<SecureInt>();
	private List<SecureInt> m_TeamDeckEffectList_3 = new List<SecureInt>();
	private List<SecureInt> m_TeamDeckEffectList_4 = new List<SecureInt>();

	/// <summary>
	/// Caches built by InitTeamDeckEffectInfo. The first holds indices of effects matched by hero
	/// type; the second groups hero-specific effects by the sum of their three hero indices.
	/// </summary>
	private List<int> m_TeamDeckEffectInfo_Type = new List<int>();
	private Dictionary<int, List<int>> m_TeamDeckEffectInfo_Hero = new Dictionary<int, List<int>>();

	public List<SecureInt> CurrentTeamDeckEffectList
	{
		get
		{
			if ( m_CurrentPartyGroup == ePartyGroup.eGroup_1 )
				return m_TeamDeckEffectList_1;
			else if ( m_CurrentPartyGroup == ePartyGroup.eGroup_2 )
				return m_TeamDeckEffectList_2;
			else if ( m_CurrentPartyGroup == ePartyGroup.eGroup_3 )
				return m_TeamDeckEffectList_3;
			else if ( m_CurrentPartyGroup == ePartyGroup.eGroup_4 )
				return m_TeamDeckEffectList_4;
			else
				return null;	// 주의
		}
	}

	/// <summary>
	/// Maps each stored effect index to its record's SkillIndex, skipping indices that have no
	/// record. Returns null when the current group has no team deck list, and a new list on every
	/// read.
	/// </summary>
	public List<SecureInt> CurrentTeamDeckEffectList_SkillIndex
	{
		get
		{
			List<SecureInt> List_Skill = new List<SecureInt>();
			List<SecureInt> TempList = CurrentTeamDeckEffectList;
			Record_TeamDeckEffect_Info recordTeamDeckEffectinfo = null;
			
			if (TempList == null)
			{
				return null;
			}
			
			foreach (SecureInt indexTeamDeck in TempList)
			{
				recordTeamDeckEffectinfo = GameKernel.GameDatabase.FindRecord("Table_TeamDeckEffect_Info", indexTeamDeck) as Record_TeamDeckEffect_Info;
				
				if (recordTeamDeckEffectinfo != null)
				{
					List_Skill.Add(recordTeamDeckEffectinfo.SkillIndex);
				}
			}
			
			return List_Skill;
		}
	}

	/// <summary>
	/// Same group mapping as GetPartyList, limited to the four ordinary groups.
	/// </summary>
	public List<SecureInt> GetTeamDeckEffectList( ePartyGroup i_group )
	{
		if ( i_group == ePartyGroup.eGroup_1 )
			return m_TeamDeckEffectList_1;
		else if ( i_group == ePartyGroup.eGroup_2 )
			return m_TeamDeckEffectList_2;
		else if ( i_group == ePartyGroup.eGroup_3 )
			return m_TeamDeckEffectList_3;
		else if ( i_group == ePartyGroup.eGroup_4 )
			return m_TeamDeckEffectList_4;
		else
		{
			Debug.Log( "GetTeamDeckEffectList is null " );
			return null;
		}
	}

	/// <summary>
	/// Every owned hero keyed by char_no. Party dictionaries hold the same HeroInfo objects, so
	/// changing an entry here changes the party view too.
	/// </summary>
	private Dictionary<long, HeroInfo> m_HeroList = new Dictionary<long, HeroInfo>();
	public Dictionary<long, HeroInfo> HeroList
	{
		get { return m_HeroList; }
	}
	/// <summary>
	/// Owned rune stock keyed by rune table index, with a count per entry. This is separate from
	/// the runes equipped in each HeroInfo.runeInfoList.
	/// </summary>
	private Dictionary<int, RuneInfo> m_RuneList = new Dictionary<int, RuneInfo>();
	public Dictionary<int, RuneInfo> RuneList
	{
		get { return m_RuneList; }
	}

	/// <summary>
	/// One preview HeroInfo per playable table hero at its level cap, built by InitHeroBookList.
	/// These are not owned heroes and have char_no 0.
	/// </summary>
	private List<HeroInfo> m_HeroBookList = new List<HeroInfo>();
	public List<HeroInfo> HeroBookList
	{
		get { return m_HeroBookList; }
	}

	private List<Record_NewHeroInfo> m_NewHeroList = new List<Record_NewHeroInfo>();
	public List<Record_NewHeroInfo> NewHeroList
	{
		get { return m_NewHeroList; }
	}

	/// <summary>
	/// Two views of the illustration book, filled together by InsertHeroIllust. The first is keyed
	/// by illustration index; the second by hero index, keeping only the first record met for each
	/// hero.
	/// </summary>
	private Dictionary<int, Record_IllustInfo> m_IllustList = new Dictionary<int, Record_IllustInfo>();
	private Dictionary<int, Record_IllustInfo> m_IllustList_heroIndex = new Dictionary<int, Record_IllustInfo>();
	
	public Dictionary<int, Record_IllustInfo> IllustList
	{
		get { return m_IllustList; }
	}

	// 유저 정보
	private bool playInfo_LoadOK = false;
	public bool PlayInfo_LoadOK
	{
		get { return playInfo_LoadOK; }
		set { playInfo_LoadOK = value; }
	}
	private bool loginOK = false;
	public bool LoginOK
	{
		get { return loginOK; }
		set { loginOK = value; }
	}
	private long user_no;
	public long User_no
	{
		get { return user_no; }
		set { user_no = value; }
	}
	public string PlatformUserID { get; set; }
	public int PlatformType { get; set; }
	public string ServerTypePayload { get; set; }

	private string nicName = "nic";
	public string NicName
	{
		get { return nicName; }
		set { nicName = value; }
	}
	private uint exp = 210000u;
	public uint Exp
	{
		get { return exp; }
		set { exp = value; }
	}
	private uint lv;
	public uint Lv
	{
		get { return lv; }
		set { lv = value; }
	}
	private uint lvMax = 60u;
	public uint LvMax
	{
		get { return lvMax; }
		set { lvMax = value; }
	}
	private uint gold = 999999999u;
	public uint Gold
	{
		get { return gold; }
		set { gold = value; }
	}
	private uint gem = 999999u;
	public uint Gem
	{
		get { return gem; }
		set { gem = value; }
	}
	private uint randomEvolutionTicket;
	public uint RandomEvolutionTicket
	{
		get { return randomEvolutionTicket; }
		set { randomEvolutionTicket = value; }
	}
	private int crushStamp;
	public int CrushStamp
	{
		get { return crushStamp; }
		set { crushStamp = value; }
	}
	private uint soulStone;
	public uint SoulStone
	{
		get { return soulStone; }
		set { soulStone = value; }
	}

	/// <summary>
	/// Indexed by eMaterial values, so the enum order (Ice 0, Electric 1, Earth 2, Fire 3, Karma 4)
	/// decides which property reads which cell. GetMaterialsInfo throws IndexOutOfRangeException
	/// outside 0..4.
	/// </summary>
	private int[] materials = new int[(int)eMaterial.eMax];
	public int FireEssence
	{
		get { return materials[(int)eMaterial.eEssence_Fire]; }
		set { materials[(int)eMaterial.eEssence_Fire] = value; }
	}
	public int IceEssence
	{
		get { return materials[(int)eMaterial.eEssence_Ice]; }
		set { materials[(int)eMaterial.eEssence_Ice] = value; }
	}
	public int ElectricEssence
	{
		get { return materials[(int)eMaterial.eEssence_Electric]; }
		set { materials[(int)eMaterial.eEssence_Electric] = value; }
	}
	public int EarthEssence
	{
		get { return materials[(int)eMaterial.eEssence_Earth]; }
		set { materials[(int)eMaterial.eEssence_Earth] = value; }
	}
	public int Karma
	{
		get { return materials[(int)eMaterial.eKarma]; }
		set { materials[(int)eMaterial.eKarma] = value; }
	}
	public int GetMaterialsInfo(int i_MaterialType)
	{
		return materials[i_MaterialType];
	}

	/// <summary>
	/// HeroSlotCount_Max below has no setter, so its cap can only change in its initializer.
	/// </summary>
	private uint heroSlotCount = 60u;
	public uint HeroSlotCount
	{
		get { return heroSlotCount; }
		set { heroSlotCount = value; }
	}
	private uint heroSlotCount_Max = 200u;
	public uint HeroSlotCount_Max
	{
		get { return heroSlotCount_Max; }
	}

	private int honor_point;
	public int Honor_point
	{
		get { return honor_point; }
		set { honor_point = value; }
	}
	private int friendship_point;
	public int Friendship_point
	{
		get { return friendship_point; }
		set { friendship_point = value; }
	}
	public int FriendShip_Point_Max
	{
		get { return 1000; }
	}

	// 아레나
	public sbyte Arena_last_keep_win { get; set; }
	private short arena_win_cnt_acc;
	public short Arena_win_cnt_acc
	{
		get { return arena_win_cnt_acc; }
		set { arena_win_cnt_acc = value; }
	}
	private short arena_win_cnt_accmax;
	public short Arena_win_cnt_accmax
	{
		get { return arena_win_cnt_accmax; }
		set { arena_win_cnt_accmax = value; }
	}
	/// <summary>
	/// Counters like this one are stored as plain ints and converted to and from SecureInt on every
	/// property access. The setter reads the value out with an int cast.
	/// </summary>
	private int arena_win_count;
	public SecureInt Arena_win_count
	{
		get { return arena_win_count; }
		set { arena_win_count = (int)value; }
	}
	private int arena_defeat_count;
	public SecureInt Arena_defeat_count
	{
		get { return arena_defeat_count; }
		set { arena_defeat_count = (int)value; }
	}
	private int wave_rank_point;
	public SecureInt Wave_rank_point
	{
		get { return wave_rank_point; }
		set { wave_rank_point = (int)value; }
	}
	private int arena_rank_point;
	public SecureInt Arena_rank_point
	{
		get { return arena_rank_point; }
		set { arena_rank_point = (int)value; }
	}
	private int arena_pre_rank_point;
	public SecureInt Arena_pre_rank_point
	{
		get { return arena_pre_rank_point; }
		set { arena_pre_rank_point = (int)value; }
	}
	private int wave_pre_rank_point;
	public SecureInt Wave_pre_rank_point
	{
		get { return wave_pre_rank_point; }
		set { wave_pre_rank_point = (int)value; }
	}

	// 괴물난동
	public sbyte Monster_last_keep_win { get; set; }
	private int monster_win_count;
	public SecureInt Monster_win_count
	{
		get { return monster_win_count; }
		set { monster_win_count = (int)value; }
	}
	private int monster_defeat_count;
	public SecureInt Monster_defeat_count
	{
		get { return monster_defeat_count; }
		set { monster_defeat_count = (int)value; }
	}
	private int monster_rank_point;
	public SecureInt Monster_rank_point
	{
		get { return monster_rank_point; }
		set { monster_rank_point = (int)value; }
	}
	private int monster_pre_rank_point;
	public SecureInt Monster_pre_rank_point
	{
		get { return monster_pre_rank_point; }
		set { monster_pre_rank_point = (int)value; }
	}

	// PVP
	private int pvp_week;
	public SecureInt Pvp_week
	{
		get { return pvp_week; }
		set { pvp_week = (int)value; }
	}
	private int pvp_win_cnt;
	public SecureInt Pvp_win_cnt
	{
		get { return pvp_win_cnt; }
		set { pvp_win_cnt = (int)value; }
	}
	private int pvp_lose_cnt;
	public SecureInt Pvp_lose_cnt
	{
		get { return pvp_lose_cnt; }
		set { pvp_lose_cnt = (int)value; }
	}
	private int pvp_draw_cnt;
	public SecureInt Pvp_draw_cnt
	{
		get { return pvp_draw_cnt; }
		set { pvp_draw_cnt = (int)value; }
	}
	private int pvp_total_win_cnt;
	public SecureInt Pvp_total_win_cnt
	{
		get { return pvp_total_win_cnt; }
		set { pvp_total_win_cnt = (int)value; }
	}
	private int pvp_total_lose_cnt;
	public SecureInt Pvp_total_lose_cnt
	{
		get { return pvp_total_lose_cnt; }
		set { pvp_total_lose_cnt = (int)value; }
	}
	private int pvp_total_draw_cnt;
	public SecureInt Pvp_total_draw_cnt
	{
		get { return pvp_total_draw_cnt; }
		set { pvp_total_draw_cnt = (int)value; }
	}
	private int pvp_reward_win_cnt;
	public SecureInt Pvp_reward_win_cnt
	{
		get { return pvp_reward_win_cnt; }
		set { pvp_reward_win_cnt = (int)value; }
	}
	private int pvp_league_rank_month;
	public SecureInt Pvp_League_Rank_Month
	{
		get { return pvp_league_rank_month; }
		set { pvp_league_rank_month = (int)value; }
	}
	private int pvp_league_rank_point;
	public SecureInt Pvp_League_Rank_Point
	{
		get { return pvp_league_rank_point; }
		set { pvp_league_rank_point = (int)value; }
	}
	private int pvp_league_win_cnt;
	public SecureInt Pvp_League_Win_Cnt
	{
		get { return pvp_league_win_cnt; }
		set { pvp_league_win_cnt = (int)value; }
	}
	private int pvp_league_lose_cnt;
	public SecureInt Pvp_League_Lose_Cnt
	{
		get { return pvp_league_lose_cnt; }
		set { pvp_league_lose_cnt = (int)value; }
	}
	private int pvp_league_draw_cnt;
	public SecureInt Pvp_League_Draw_Cnt
	{
		get { return pvp_league_draw_cnt; }
		set { pvp_league_draw_cnt = (int)value; }
	}
	private int pvp_league_prev_rank_point;
	public SecureInt Pvp_League_Prev_Rank_Point
	{
		get { return pvp_league_prev_rank_point; }
		set { pvp_league_prev_rank_point = (int)value; }
	}

	private string spriteName = "char1";
	public string SpriteName
	{
		get { return spriteName; }
		set { spriteName = value; }
	}
	private string arena_win_message = string.Empty;
	public string Arena_win_message
	{
		get { return arena_win_message; }
		set { arena_win_message = value; }
	}
	private DateTime userJoinDateTime = DateTime.MinValue;
	public DateTime UserJoinDateTime
	{
		get { return userJoinDateTime; }
		set { userJoinDateTime = value; }
	}
	private string preState = string.Empty;
	public string PreState
	{
		get { return preState; }
		set { preState = value; }
	}

	private TORVITRO.LoginRet calsariaLoginInfo = new TORVITRO.LoginRet();
	public TORVITRO.LoginRet CalsariaLoginInfo
	{
		get { return calsariaLoginInfo; }
		set { calsariaLoginInfo = value; }
	}
	public int CalsariaServerID { get; set; }
	public TORVITRO.LoginRet GarenaLoginInfo { get { return CalsariaLoginInfo; } set { CalsariaLoginInfo = value; } }	// the same, as the patcher and the FAQ name it
	public int GarenaServerID { get { return CalsariaServerID; } set { CalsariaServerID = value; } }					// the same, as the patcher and the shop item name it

	/// <summary>
	/// Set by Coroutine_AutoEquip_TeamDeckEffect: false at its start, true only once both the
	/// server call and the local edits finish.
	/// </summary>
	public bool autoEquip_OK;
	/// <summary>
	/// Holds the last o_result of the soul-stone and ultimate coroutines, 0 on success. Each of
	/// them resets it to 0 before calling the server.
	/// </summary>
	public int errorCode;

	// 기타정보
	public eDificulty difficulty = eDificulty.eEasy;
	/// <summary>
	/// Starts at 1, so a stored difficulty is never 0. Initialize_AfterLogin treats PlayerPrefs'
	/// default of 0 as "never saved".
	/// </summary>
	public enum eDificulty
	{
		eEasy = 1,
		eNormal,
		eHard,
		eSnow,
		eFire,

		eMax
	}

	public struct stCurrentLevelInfo
	{
		public int Index;
		public string Name;
		public int StageID;

		public void Clear()
		{
			Index = 0;
			Name = string.Empty;
			StageID = 0;
		}
	}
	/// <summary>
	/// A struct field, so members must be set on the field itself. Copying it into a local and
	/// changing the copy leaves this field unchanged; the same holds for the other struct fields
	/// below.
	/// </summary>
	public stCurrentLevelInfo CurrentLevelInfo;

	public struct stCurrentArenaInfo
	{
		public bool isPlaying;
		public int currentRound;
		public int roundMax;

		public void Clear()
		{
			isPlaying = false;
			currentRound = 0;
			roundMax = 0;
		}
	}
	public stCurrentArenaInfo CurrentArenaInfo;

	/// <summary>
	/// Update counts remainSec down. float.MaxValue marks an event without an end, and 0 stops the
	/// countdown.
	/// </summary>
	public struct stEventDungeonInfo
	{
		public bool isActive;
		public long eventKey;
		public float remainSec;
		public int coin;
		public MailBoxShopInfo[] shopInfo;

		public void Clear()
		{
			isActive = false;
			eventKey = 0;
			remainSec = 0f;
			coin = 0;
			// Uses an empty array rather than null, so code reading shopInfo after Clear can loop
			// without a null check.
			shopInfo = new MailBoxShopInfo[0];
		}
	}
	public stEventDungeonInfo EventDungeonInfo;

	/// <summary>
	/// currentStatus is null until Clear runs (Initialize calls it), so the lookups below throw
	/// NullReferenceException before that.
	/// </summary>
	public struct stUserLvExtensionInfo
	{
		public SecureInt own_RedPoint;
		public SecureInt own_BluePoint;
		public SecureInt own_GreenPoint;
		private Dictionary<string, SecureInt> currentStatus;

		public Dictionary<string, SecureInt> CurrentStatus
		{
			get { return currentStatus; }
		}

		/// <summary>
		/// Returns the stored value, or 0 for an unknown point type.
		/// </summary>
		public SecureInt FindStatusCount(string i_PointType)
		{
			if (currentStatus.ContainsKey(i_PointType))
			{
				return currentStatus[i_PointType].Value;
			}
			
			return 0;
		}

		/// <summary>
		/// Adds only new keys; an existing entry keeps its value. UpdateStatus, below, overwrites
		/// instead.
		/// </summary>
		public void InsertStatus(string i_PointType, int i_Count)
		{
			if (currentStatus.ContainsKey(i_PointType) == false)
			{
				currentStatus.Add(i_PointType, i_Count);
			}
		}

		public void UpdateStatus(string i_PointType, int i_Count)
		{
			if (currentStatus.ContainsKey(i_PointType))
			{
				// Assigning a member through the indexer compiles only because SecureInt is a
				// reference type, so this changes the stored object in place. Heroes holding this
				// same dictionary through ExtensionStatus see the new value, but their formulas
				// change only when CreateFormula runs again.
				currentStatus[i_PointType].Value = i_Count;
			}
			else
			{
				currentStatus.Add(i_PointType, i_Count);
			}
		}

		public void Clear()
		{
			own_RedPoint = 0;
			own_BluePoint = 0;
			own_GreenPoint = 0;

			// Replaces the dictionary object. Heroes given the old one keep it until
			// Coroutine_Update_HerosFormula_ExtensionStatus hands them the new one.
			currentStatus = new Dictionary<string, SecureInt>();
			currentStatus.Clear();
		}

		public int TotalOwnPoint
		{
			get { return own_RedPoint.Value + own_BluePoint.Value + own_GreenPoint.Value; }
		}

		/// <summary>
		/// Scans the whole extension table and returns the first record whose CulName equals the
		/// point type, or null.
		/// </summary>
		public Record_UserLv_Extension_Info FindRecord(string i_PointType)
		{
			Record_UserLv_Extension_Info recordExtenstionInfo = null;
			GameKernel.TableBase tableExtensionInfo = GameKernel.GameDatabase.FindTable("Table_UserLv_Extension_Info");
			foreach (var recordType in tableExtensionInfo.Values)
			{
				recordExtenstionInfo = recordType as Record_UserLv_Extension_Info;

				if (recordExtenstionInfo != null)
				{
					if (recordExtenstionInfo.CulName == i_PointType)
					{
						return recordExtenstionInfo;
					}
				}
			}

			return null;
		}
	}

	public stUserLvExtensionInfo UserLvExtensionInfo;

	// 재료
	public enum eMaterial
	{
		eEssence_Ice,
		eEssence_Electric,
		eEssence_Earth,
		eEssence_Fire,
		eKarma,
		
		eMax
	}
	
	// 파티배치상태
	public enum ePartyEnterState
	{
		eEmpty = 0,
		eCurrent,
		eOther,
		eBoth,
		
		eMax,
	}

	#region Extension Trim Info

	/// <summary>
	/// On Android and iPhone the flag drives touch input and the mouse is switched off. On other
	/// platforms it drives mouse input and touch is switched off. Server error paths call it with
	/// true to turn input back on.
	/// </summary>
	public void useTouch(bool i_flag)
	{							// pc에서 터치타입이면 에러
		UICamera camera = UICamera.mainCamera.GetComponent<UICamera>();
		
		// Only a missing UICamera component is handled here; UICamera.mainCamera itself is
		// dereferenced first.
		if( null == camera )
		{
			return;
		}
		
		if (Application.platform == RuntimePlatform.Android
		    || Application.platform == RuntimePlatform.IPhonePlayer)
		{
			camera.GetComponent<UICamera>().useMouse = false;
			camera.GetComponent<UICamera>().useTouch = i_flag;

		}
		else
		{
			camera.GetComponent<UICamera>().useMouse = i_flag;
			camera.GetComponent<UICamera>().useTouch = false;

		}
	}

	/// <summary>
	/// Reports the same flag that useTouch sets for this platform, or true when there is no
	/// UICamera.
	/// </summary>
	public bool IsUseTouch()
	{							// pc에서 터치타입이면 에러
		UICamera camera = UICamera.mainCamera.GetComponent<UICamera>();

		if (null == camera)
		{
			return true;
		}

		if (Application.platform == RuntimePlatform.Android
			|| Application.platform == RuntimePlatform.IPhonePlayer)
		{
			return camera.GetComponent<UICamera>().useTouch;
		}

		return camera.GetComponent<UICamera>().useMouse;
	}
	#endregion

	#region Process

	/// <summary>
	/// Empties the dictionaries only. Heroes' used flags stay as they were; AllClearUsed_HeroList
	/// is the matching reset.
	/// </summary>
	public void AllClearPartyList()
	{
		m_PartyList_1.Clear();
		m_PartyList_2.Clear();
		m_PartyList_3.Clear();
		m_PartyList_4.Clear();

		m_PartyList_Monster.Clear();
	}

	/// <summary>
	/// Empties the four synergy lists. The lookup caches filled by InitTeamDeckEffectInfo are kept.
	/// </summary>
	public void AllTeamDeckEffectList()
	{
		m_TeamDeckEffectList_1.Clear();
		m_TeamDeckEffectList_2.Clear();
		m_TeamDeckEffectList_3.Clear();
		m_TeamDeckEffectList_4.Clear();
	}

	/// <summary>
	/// Session reset before a login or relogin. Party, synergy, hero, rune, illustration and UI
	/// buff data are emptied, the login flags cleared and several manager singletons
	/// re-initialised. Of the ranking counters, only the arena and wave rank points are reset here;
	/// the rest keep their values until the server overwrites them.
	/// </summary>
	public void Initialize()
	{
		m_PartyList_1.Clear();
		m_PartyList_2.Clear();
		m_PartyList_3.Clear();
		m_PartyList_4.Clear();
		m_PartyList_Monster.Clear();
		
		m_TeamDeckEffectList_1.Clear();
		m_TeamDeckEffectList_2.Clear();
		m_TeamDeckEffectList_3.Clear();
		m_TeamDeckEffectList_4.Clear();

		m_HeroList.Clear();
		m_HeroBookList.Clear();
		m_NewHeroList.Clear();
		m_RuneList.Clear();

		m_IllustList.Clear();
		m_IllustList_heroIndex.Clear();
		m_Buff_UI_Manager.ClearAll();

		illustString = string.Empty;
		AttendRewardManager.instance.Initialize();

		loginOK = false;
		playInfo_LoadOK = false;

		m_SaveHeroInven.Clear();
		m_SaveHeroBook.Clear();
		m_SaveRuneInven.Clear();

		EventDungeonInfo.Clear();
		// Recreates the extension-status dictionary, so every hero created later must be given the
		// new dictionary through ExtensionStatus.
		UserLvExtensionInfo.Clear();

		Player_Info.instance.difficulty = eDificulty.eEasy;
		arena_rank_point = 0;
		wave_rank_point = 0;
		attributeDay = 7;

		RankingManager.instance.Initialize();
		GuildManager.instance.Initialize();

		// Starts the login info from a new object and sets the server id back to 0.
		calsariaLoginInfo = new TORVITRO.LoginRet();
		CalsariaFriend.Instance.Clear();
		CalsariaServerID = 0;
	}

	/// <summary>
	/// Post-login loading in a fixed order. Each yield waits for its coroutine to finish, so
	/// event-dungeon data, the mail shop table, play boards and quests load before the synchronous
	/// manager set-ups. The event buffs read by Coroutine_GAME_EVENT_R are in place before the hero
	/// book is built near the end.
	/// </summary>
	public IEnumerator Initialize_AfterLogin()
	{
		StartLevel_Info.Clear();
		Reward_Info.instance.RewardItemList.Clear();
		EndLevel_Info.Clear();

		yield return RootScript.StartRootCoroutine(Coroutine_ReadEventDungeonInfo());
		yield return RootScript.StartRootCoroutine(Coroutine_ReadMailShopTable());
		yield return RootScript.StartRootCoroutine(Coroutine_ReadGamePlayBoard());
		yield return RootScript.StartRootCoroutine(QuestManager.instance.Initialize());

		ShopManager.instance.Initialize();
		WorldMapManager.instance.Initialize();
		CommunityManager.instance.Initialize();
		ArenaManager.instance.Initialize();
		WaveManager.instance.Initialize();
		RankingManager.instance.Initialize();
		ChattingManager.instance.Initialize();
		ThumNailManager.instance.Initialize();
		MailManager.instance.Initialize();
		VisitFriendManager.instance.Initialize();
		SlangFilter.instance.Initialize();
		GuildManager.instance.Initialize();
		VIPManager.instance.Initialize();

		yield return RootScript.StartRootCoroutine(ShopManager.instance.Coroutine_CreatePremiumInfoList());
		CRMManager.instance.Initialize();
		yield return RootScript.StartRootCoroutine(CRMManager.instance.Coroutine_CreatePopupShopInfoList());

		yield return RootScript.StartRootCoroutine(RankingManager.instance.Coroutine_P_GAME_RECORD_RANK_RESET_U());
		yield return RootScript.StartRootCoroutine(VIPManager.instance.Coroutine_P_MAILBOX_VIP_DAILY_REWARD_C());
		yield return RootScript.StartRootCoroutine(StageManager.instance.Coroutine_SetStageClear());
		yield return RootScript.StartRootCoroutine(ShopManager.instance.Coroutine_ReadFuntion_Period());
		yield return RootScript.StartRootCoroutine(instance.Coroutine_GAME_EVENT_R());
		yield return RootScript.StartRootCoroutine(ShopManager.instance.Coroutine_ITEM_BILLING_PURCHASE_SUMMARY_R());

		yield return RootScript.StartRootCoroutine(MailManager.instance.Coroutine_MailCheck(true, true, true));

		// InitHeroBookNewList must run first, because InitHeroBookList marks NewUpdateHero from
		// m_NewHeroList.
		InitHeroBookNewList();
		InitHeroBookList();
		InitRuneList();
		SetHeroIllust();
		InitTeamDeckEffectInfo();

		
		// Difficulty is stored per account under the key "<user_no>.Difficulty". GetInt returns 0
		// for a missing key, so a first login stores 1 (eEasy).
		if (PlayerPrefs.GetInt(instance.User_no + ".Difficulty") == 0 )
		{
			PlayerPrefs.SetInt(instance.User_no+ ".Difficulty", 1);
			difficulty = eDificulty.eEasy;
		}
		else
		{
			// A stored value is cast straight back to the enum without range checking.
			difficulty = (eDificulty)PlayerPrefs.GetInt(instance.User_no + ".Difficulty");
		}

		WorldMapManager.instance.isFirstOpen = false;
	}

	/// <summary>
	/// Releases several managers and zeroes the previous-rank snapshots. Current rank points and
	/// lists are left untouched.
	/// </summary>
	public void Release()
	{
		VisitFriendManager.instance.Release();
		ShopManager.instance.Release();
		WorldMapManager.instance.Release();
		ArenaManager.instance.Release();
		WaveManager.instance.Release();
		RankingManager.instance.Release();

		arena_pre_rank_point = 0;
		wave_pre_rank_point = 0;
		monster_pre_rank_point = 0 ;

	}

	/// <summary>
	/// Called every frame; it does nothing until loginOK is set.
	/// </summary>
	public void Update()
	{
		if (loginOK == false)
			return;

		// Play coins are re-estimated only while the scene named "Character_select" is loaded.
		if (Application.loadedLevelName == "Character_select")
		{
			UpdatePlayCoins();
		}

		// Once the countdown drops below zero the event info is cleared. That sets remainSec to 0,
		// which stops the countdown branch below.
		if (EventDungeonInfo.remainSec < 0f)
		{
			EventDungeonInfo.Clear();
		}

		// Subtracts the real time elapsed since the last tick. With remainSec 100, lastUpdateTime
		// 50.0 and realtimeSinceStartup 50.5, remainSec becomes 99.5. Both 0 and float.MaxValue
		// skip this branch.
		if (EventDungeonInfo.remainSec != float.MaxValue && EventDungeonInfo.remainSec != 0f)
		{
			remainUpdateTime = Time.realtimeSinceStartup - lastUpdateTime;
			EventDungeonInfo.remainSec -= remainUpdateTime;
			lastUpdateTime = Time.realtimeSinceStartup;
		}

		QuestManager.instance.UpdateQuestTime();
		RankingManager.instance.Update();
		CommunityManager.instance.UpdateTagsInfo();
	}

	/// <summary>
	/// Syncs each registered play coin from the server's play board. Boards whose game_type matches
	/// no charge letter are ignored, and a nonzero result leaves every coin as it was.
	/// </summary>
	public IEnumerator Coroutine_ReadGamePlayBoard()
	{
		WebServiceFacade<Game> webServiceFacade = new WebServiceFacade<Game>();
		webServiceFacade.Service.EShdValue = CryptoFacade._header;

		i_game_play_board_r arguments = new i_game_play_board_r();
		arguments.i_user_no = instance.User_no;
		
		CoroutineExention.Coroutine<o_game_play_board_r> async = CryptoFacade.EncryptCallServiceEx<o_game_play_board_r, i_game_play_board_r, Game>(
			webServiceFacade,
			webServiceFacade.Service.P_GAME_PLAY_BOARD_R_V21,
			webServiceFacade.Service.BeginSP_CALL_RAW_GAME,
			webServiceFacade.Service.EndSP_CALL_RAW_GAME,
			arguments);
		
		yield return async.coroutine;
		
		o_game_play_board_r endResultPlayBoardRead = async.Value;
		if (endResultPlayBoardRead.o_result != 0)
		{
			yield return RootScript.HandleLogicErrorWebService<o_game_play_board_r>(endResultPlayBoardRead);
			yield break;
		}

		foreach( play_board pBoardInfo in endResultPlayBoardRead.p_boards )
		{
			PlayCoin coin = null;
			if( playCoinsByChargeType.TryGetValue( pBoardInfo.game_type, out coin ) )
			{
				coin.SetServerSyncInfo( pBoardInfo.p_coin, pBoardInfo.passed_sec );
			}
		}
	}

	/// <summary>
	/// Every coin is estimated against one captured DateTime.Now, so all share the same moment. Pig
	/// and GuildDungeon coins are estimated with the guild-hall flag set.
	/// </summary>
	public void UpdatePlayCoins()
	{
		System.DateTime dtNow = System.DateTime.Now;

		foreach( PlayCoin playCoin in playCoins.Values )
		{
			bool bGuildHall = false;

			switch( playCoin.CoinType )
			{
				case PlayCoin.PlayCoinType.Pig:
					bGuildHall = true;
					break;
				case PlayCoin.PlayCoinType.GuildDungeon:
					bGuildHall = true;
					break;
			}

			playCoin.UpdateEstimate( dtNow, bGuildHall );
		}
	}

	// 파티리스트 스왑
	public void SwapPartyList(ePartyGroup i_GropIndex, ePartySlot i_ePartySlot1, ePartySlot i_ePartySlot2 )
	{
		// 예외처리
		if ( i_GropIndex >= ePartyGroup.eMax )
		{
			// Swaps two occupied slots in the local dictionary only. Coroutine_SwapPartyList calls
			// it after the server accepts the swap.
			Debug.Log("GropIndex error : " + i_GropIndex);
			return;
		}

		// Values below eMax that the enum does not declare (5..9) are rejected here.
		if ( !System.Enum.IsDefined(typeof(ePartyGroup), i_GropIndex) )
		{
			return;
		}

		Dictionary<ePartySlot, HeroInfo> partyList = GetPartyList(i_GropIndex);
		if ( partyList == null )
			return;


		// 슬롯이 실제로 존재하는 슬롯인지 검사.
		if ( !partyList.ContainsKey(i_ePartySlot1) || !partyList.ContainsKey(i_ePartySlot2) )
		{
			return;
		}

		HeroInfo hero1 = FindParty(i_GropIndex, i_ePartySlot1);
		HeroInfo hero2 = FindParty(i_GropIndex, i_ePartySlot2);

		// Both slots must hold a hero; swapping with an empty slot does nothing. Moves into empty
		// slots go through insert and remove instead.
		if ( hero1 == null || hero2 == null )
		{
			return;
		}

		// Both entries are removed before being re-added crossed, because Add throws on a key that
		// is still present. The used flags need no change, since the same heroes stay in the
		// group.
		partyList.Remove( i_ePartySlot1 );
		partyList.Remove( i_ePartySlot2 );

		//정상적으로 데이터가 잡혀있으면.
		partyList.Add(i_ePartySlot2, hero1);
		partyList.Add(i_ePartySlot1, hero2);
	}

	// 파티리스트 넣기
	public IEnumerator Coroutine_InsertPartyList(ePartyGroup i_GropIndex, ePartySlot i_ePartySlot, HeroInfo i_heroInfo, bool i_save = true)
	{
		#region 예외처리 부분
		// Puts a hero into a slot, displacing any current occupant, and keeps both heroes' used
		// flags consistent with membership in any group. With i_save it also saves the slot to the
		// server.
		if ( i_heroInfo == null )
		{	// 입력값에 적합한 정보가 없을 때
			Debug.Log("i_heroInfo is null");
			yield break;
		}

		if ( i_GropIndex >= ePartyGroup.eMax )
		{	// 그룹인덱스 범위 초과
			Debug.Log("GropIndex error : " + i_GropIndex);
			yield break;
		}

		if (!System.Enum.IsDefined(typeof(ePartyGroup), i_GropIndex))
		{	// 그룹인덱스 값이 잘못되었을 때
			yield break;
		}

		Dictionary<ePartySlot, HeroInfo> partyList = GetPartyList(i_GropIndex);
		if ( partyList == null )
			yield break;
		#endregion


		// 이미 들어가있는 슬롯이라면 원래 있던걸 뺀다.
		if ( partyList.ContainsKey(i_ePartySlot) )
		{
			// FindParty can return null here only for a bad group, since the key was just checked.
			HeroInfo heroinfo = FindParty(i_GropIndex, i_ePartySlot);
			
			if ( heroinfo == null )
			{
				Debug.Log ( "FindParty is null : " + i_ePartySlot );
				yield break;
            }

			heroinfo.used = false;	// 나갈 캐릭터는 used를 푼다
			partyList.Remove(i_ePartySlot);

			// After removal the displaced hero may still sit in another slot or group; if so, used
			// is set back to true. Example: a hero leading groups 1 and 2 that is replaced in
			// group 2 stays used because group 1 still holds it.
			ePartyEnterState partyEnterState = GetPartyEnterState(heroinfo);
			
			if ( partyEnterState != ePartyEnterState.eEmpty )
			{
				heroinfo.used = true;		// 파티에 있는 다른 캐릭터는 또 used를 걸어둔다
			}
		}
		
		// The incoming hero is marked used whether or not it already sits in another slot or
		// group.
		i_heroInfo.used = true;		// 들어간 캐릭터는 used


		// 새로운 캐릭터 값응로 삽입.
		partyList.Add(i_ePartySlot, i_heroInfo);

		// Callers pass false when loading parties from the server or when a batch was already
		// saved, as Coroutine_ReadCharacterParty and the auto-deck path do.
		if (i_save)
			yield return RootScript.StartRootCoroutine(Coroutine_SavePartyList(i_GropIndex, i_ePartySlot));
	}

	// 파티리스트 삭제
	public void RemovePartyList(ePartyGroup i_GropIndex, ePartySlot i_ePartySlot)
	{
		// Starts the removal and returns at once. Callers that must wait for the server use
		// Coroutine_RemovePartyList.
		RootScript.StartRootCoroutine(Coroutine_RemovePartyList(i_GropIndex, i_ePartySlot,true));
	}
	public IEnumerator Coroutine_RemovePartyList(ePartyGroup i_GropIndex, ePartySlot i_ePartySlot, bool i_save = true)
	{
		#region 예외처리 부분
		if ( i_GropIndex >= ePartyGroup.eMax )
		{	// 그룹인덱스 범위 초과
			Debug.Log("GropIndex error : " + i_GropIndex);
			yield break;
		}

		if ( !System.Enum.IsDefined(typeof(ePartyGroup), i_GropIndex) )
		{	// 그룹인덱스 값이 잘못되었을 때
			yield break;
		}
		
		Dictionary<ePartySlot, HeroInfo> partyList = GetPartyList(i_GropIndex);
		if ( partyList == null )
			yield break;
		#endregion

		// The change flag is raised even when the slot turns out to be empty.
		IsPartyChange = true;	// 배치 변경


		// 이미 들어가있는 슬롯이라면 삭제한다.
		if ( partyList.ContainsKey(i_ePartySlot) )
		{
			HeroInfo heroinfo = FindParty(i_GropIndex, i_ePartySlot);
			if ( heroinfo != null )
			{
				heroinfo.used = false;	// 나갈 캐릭터는 used를 푼다
				partyList.Remove(i_ePartySlot);

				ePartyEnterState partyEnterState = GetPartyEnterState(heroinfo);

				if ( partyEnterState != ePartyEnterState.eEmpty )
				{
					heroinfo.used = true;		// 파티에 있는 다른 캐릭터는 또 used를 걸어둔다
				}

				// The delete request goes out only after the local removal, because
				// Coroutine_DeletePartyList refuses to run while the slot still holds a hero.
				if (i_save)
					yield return RootScript.StartRootCoroutine(Coroutine_DeletePartyList(i_GropIndex, i_ePartySlot));
			}
		}
	}


	// 파티 배치 여부 얻어오기
	public ePartyEnterState GetPartyEnterState(HeroInfo i_heroInfo)
	{
		bool isExistInCurrent = false;	// 현재 파티에 있느냐?
		bool isExistOther = false;		// 다른 파티에 있느냐?

		// Visits groups 0..10, skipping the undefined values 5..9 and eDefault, whose list is
		// null. ContainsValue compares HeroInfo by reference, so a second object with the same
		// char_no counts as absent.
		for ( ePartyGroup igrop = ePartyGroup.eGroup_1; igrop < ePartyGroup.eMax; ++igrop )
		{
			if ( !System.Enum.IsDefined(typeof(ePartyGroup), igrop) )
				continue;
				
			Dictionary<ePartySlot, HeroInfo> partyList = GetPartyList(igrop);
			if ( partyList == null )
				continue;

			if ( !partyList.ContainsValue(i_heroInfo) )
				continue;


			if ( m_CurrentPartyGroup == igrop )
				isExistInCurrent = true;
			else
				isExistOther = true;
		}

		// Outcome: in the current group and another gives eBoth, in another only gives eOther, in
		// the current only gives eCurrent, and in none gives eEmpty.
		if ( isExistInCurrent )
		{
			if ( isExistOther )
				return ePartyEnterState.eBoth;
		}
		else
		{
			if ( isExistOther )
				return ePartyEnterState.eOther;
		}

		if ( isExistInCurrent )
		{	// 현재파티
			return ePartyEnterState.eCurrent;
		}
		else
		{
			if ( isExistOther )
			{	// 다른파티
				return ePartyEnterState.eOther;
			}
		}


		// 비어있음
		return ePartyEnterState.eEmpty;
	}

	// 새로 발견한 캐릭터가 있는지 여부 체킹
	public bool IsNewHero()
	{
		// True when any owned hero still has new_hero set.
		foreach( KeyValuePair<long, HeroInfo> item in m_HeroList )
		{
			if (item.Value.new_hero)
			{
				return true;
			}
		}

		return false;
	}

	// 새로 발견한 룬이 있는지 여부 체킹
	public bool IsNewRune()
	{
		foreach( KeyValuePair<int, RuneInfo> item in m_RuneList)
		{
			if (item.Value.newRune)
			{
				return true;
			}
		}
		
		return false;
	}

	/// <summary>
	/// Set by InitHeroBookList when the new-hero table has entries. Nothing in this class sets it
	/// back to false.
	/// </summary>
	private bool m_bNewHeroBook = false;
	public bool IsNewHeroBook()
	{
		return m_bNewHeroBook;
	}

	// 현재파티에 배치해두었는가?
	public bool IsCurrentParty(HeroInfo i_heroInfo)
	{
		if ( i_heroInfo == null )
			return false;

		// Membership is checked by object reference, as in GetPartyEnterState.
		Dictionary<ePartySlot, HeroInfo> partyList = CurrentPartyList;
		if ( partyList == null )
			return false;

		return partyList.ContainsValue(i_heroInfo);
	}

	// 현재파티에 리더가 등록되어있느냐?
	public bool HasCurrentPartyLeader()
	{
		Dictionary<ePartySlot, HeroInfo> partyList = CurrentPartyList;
		if ( partyList == null )
			return false;

		// Only checks that the leader key exists. IsValidMonsterParty also rejects an empty
		// leader.
		if ( !partyList.ContainsKey(ePartySlot.eLeader) )
			return false;

		return true;
	}

	// 파티에 리더가 등록되어있느냐?
	public bool HasPartyLeader(ePartyGroup i_GropIndex)
	{
		#region 예외처리 부분
		if ( i_GropIndex >= ePartyGroup.eMax )
		{	// 그룹인덱스 범위 초과
			Debug.Log("GropIndex error : " + i_GropIndex);
			return false;
		}

		if ( !System.Enum.IsDefined(typeof(ePartyGroup), i_GropIndex) )
		{	// 그룹인덱스 값이 잘못되었을 때
			return false;
		}
		
		Dictionary<ePartySlot, HeroInfo> partyList = GetPartyList(i_GropIndex);
		if ( partyList == null )
			return false;
		#endregion

		if ( !partyList.ContainsKey(ePartySlot.eLeader) )
			return false;
		
		return true;
	}

	// 파티배치가 전부 비어있느냐?
	public bool IsPartyAllEmpty(ePartyGroup i_GropIndex)
	{
		#region 예외처리 부분
		if ( i_GropIndex >= ePartyGroup.eMax )
		{	// 그룹인덱스 범위 초과
			Debug.Log("GropIndex error : " + i_GropIndex);
			return false;
		}
		
		if ( !System.Enum.IsDefined(typeof(ePartyGroup), i_GropIndex) )
		{	// 그룹인덱스 값이 잘못되었을 때
			return false;
		}
		
		Dictionary<ePartySlot, HeroInfo> partyList = GetPartyList(i_GropIndex);
		if ( partyList == null )
			return false;
		#endregion
		
		// Invalid groups also return false, so false does not prove the group has members.
		if ( 0 < partyList.Count )
			return false;
		
		return true;
	}

	// 현재파티에서 리더 캐릭터 인가?
	public bool IsCurrentLeader(HeroInfo i_heroInfo)
	{
		if ( i_heroInfo == null )
			return false;

		Dictionary<ePartySlot, HeroInfo> partyList = CurrentPartyList;
		if ( partyList == null )
			return false;

		// Membership is checked by reference, but the leader comparison uses char_no.
		if ( !partyList.ContainsValue(i_heroInfo) )	// 등록돼있는가?
			return false;

		if ( !partyList.ContainsKey(ePartySlot.eLeader) )
			return false;


		if ( partyList[ePartySlot.eLeader].char_no != i_heroInfo.char_no )
			return false;


		return true;
	}

	// 파티배치 슬롯 얻어오기
	public int FindPartySlot(ePartyGroup i_GropIndex, HeroInfo i_heroInfo)
	{
		#region 예외처리 부분
		if ( i_GropIndex >= ePartyGroup.eMax )
		{	// 그룹인덱스 범위 초과
			Debug.Log("GropIndex error : " + i_GropIndex);
			return -1;
		}
		
		if (!System.Enum.IsDefined(typeof(ePartyGroup), i_GropIndex))
		{	// 그룹인덱스 값이 잘못되었을 때
			return -1;
		}
		
		Dictionary<ePartySlot, HeroInfo> partyList = GetPartyList(i_GropIndex);
		if ( partyList == null )
			return -1;

		if ( !partyList.ContainsValue(i_heroInfo) )	// 포함돼있는가?
			return -1;
		#endregion

		// Returns the slot as its enum number. It returns -1 for a bad group, a hero not in the
		// group, or no char_no match.
		foreach ( KeyValuePair<ePartySlot, HeroInfo> item in partyList )
		{
			if ( item.Value.char_no == i_heroInfo.char_no )
				return (int)item.Key;
		}


		return -1;	// error	
	}

	public int FindCurrentPartySlot(HeroInfo i_heroInfo)
	{
		return FindPartySlot(m_CurrentPartyGroup, i_heroInfo);
	}

	public HeroInfo FindParty(ePartyGroup i_GropIndex, ePartySlot i_ePartySlot)
	{
		#region 예외처리 부분
		// Undefined values below eMax are caught when GetPartyList returns null.
		if ( i_GropIndex >= ePartyGroup.eMax )
		{	// 그룹인덱스 범위 초과
			Debug.Log("GropIndex error : " + i_GropIndex);
			return null;
		}
		
		Dictionary<ePartySlot, HeroInfo> partyList = GetPartyList(i_GropIndex);
		if ( partyList == null )
			return null;
		#endregion

		if ( partyList.ContainsKey(i_ePartySlot) )
			return partyList[i_ePartySlot];

		return null;
	}
	public HeroInfo FindCurrentParty(ePartySlot i_ePartySlot)
	{
		return FindParty(m_CurrentPartyGroup, i_ePartySlot);
	}

	// 사용한 파티 찾기
	public int[] FindUsedParty(HeroInfo i_heroInfo)
	{
		// Returns group numbers 1..4 for the ordinary groups and 11 for the monster group, one
		// higher than the enum values 0..3 and 10. Returns null for a null hero.
		if ( i_heroInfo == null )
			return null;

		List<int> usedPartyList = new List<int>();

		if ( m_PartyList_1.ContainsValue(i_heroInfo) )
			usedPartyList.Add(1);
		if ( m_PartyList_2.ContainsValue(i_heroInfo) )
			usedPartyList.Add(2);
		if ( m_PartyList_3.ContainsValue(i_heroInfo) )
			usedPartyList.Add(3);
		if ( m_PartyList_4.ContainsValue(i_heroInfo) )
			usedPartyList.Add(4);
		if ( m_PartyList_Monster.ContainsValue(i_heroInfo) )
			usedPartyList.Add(11);


		return usedPartyList.ToArray();
	}

	// 캐릭터리스트 넣기
	public void InsertHeroList(long i_char_no, HeroInfo i_heroInfo)
	{
		// Replaces an existing entry with the new object. Party dictionaries still holding the old
		// object are not updated.
		if ( m_HeroList.ContainsKey(i_char_no) )
		{
			m_HeroList.Remove(i_char_no);
			m_HeroList.Add(i_char_no, i_heroInfo);
		}
		else
		{
			m_HeroList.Add(i_char_no, i_heroInfo);
		}
	}

	// 캐릭터리스트 삭제
	public void RemoveHeroList(long i_char_no)
	{
		if ( m_HeroList.ContainsKey(i_char_no) )
		{
			m_HeroList.Remove(i_char_no);
		}
	}
	
	// 시너지 효과 정보 세팅
	public bool InitTeamDeckEffectInfo()
	{
		// Rebuilds both synergy caches from the team-deck table. Type effects are collected by
		// index without duplicates, and hero effects are grouped under the sum of their three
		// Party_Value fields. Always returns true; FindTable's result is used without a null
		// check.
		m_TeamDeckEffectInfo_Type.Clear();
		m_TeamDeckEffectInfo_Hero.Clear();

		Record_TeamDeckEffect_Info recordTeamDeckEffectinfo = null;

		GameKernel.TableBase aux = GameKernel.GameDatabase.FindTable("Table_TeamDeckEffect_Info");

		foreach( GameKernel.IRecord item in aux.Values )
		{
			recordTeamDeckEffectinfo = item as Record_TeamDeckEffect_Info;
			
			if (recordTeamDeckEffectinfo != null)
			{
				if (recordTeamDeckEffectinfo.DeckType == Record_TeamDeckEffect_Info.eDeckType.type)
				{
					if (m_TeamDeckEffectInfo_Type.Contains((int)recordTeamDeckEffectinfo.Index) == false)
					{
						m_TeamDeckEffectInfo_Type.Add((int)recordTeamDeckEffectinfo.Index);
					}
				}
				else if (recordTeamDeckEffectinfo.DeckType == Record_TeamDeckEffect_Info.eDeckType.hero)
				{
					// Example: party values 1001, 1002 and 1003 go under key 3006. Different hero
					// trios can share a sum, which is why FindTeamDeckEffectIndex checks each
					// candidate with HasIndex.
					int dictKey = (int)recordTeamDeckEffectinfo.Party_Value_1 + (int)recordTeamDeckEffectinfo.Party_Value_2 + (int)recordTeamDeckEffectinfo.Party_Value_3;
					
					if (m_TeamDeckEffectInfo_Hero.ContainsKey(dictKey) == false)
					{
						List<int> List_TeamDeckEffectIndex = new List<int>();
						List_TeamDeckEffectIndex.Add((int)recordTeamDeckEffectinfo.Index);
						m_TeamDeckEffectInfo_Hero.Add(dictKey, List_TeamDeckEffectIndex);
					}
					else
					{
						List<int> List_TeamDeckEffectIndex = m_TeamDeckEffectInfo_Hero[dictKey];
						List_TeamDeckEffectIndex.Add((int)recordTeamDeckEffectinfo.Index);
						m_TeamDeckEffectInfo_Hero[dictKey] = List_TeamDeckEffectIndex;
					}
				}
			}
		}
		
		return true;
	}
	// 시너지 효과 정보 해제
	public void ReleaseTeamDeckEffectInfo()
	{
		m_TeamDeckEffectInfo_Type.Clear();
		
		foreach( KeyValuePair<int, List<int>> item in m_TeamDeckEffectInfo_Hero )
		{
			item.Value.Clear();
		}
		
		m_TeamDeckEffectInfo_Hero.Clear();
	}
	//추천 시너지 효과 찾기
	public int FindTeamDeckEffectIndex(Record_TeamDeckEffect_Info.eDeckType i_type, int i_value1, int i_value2, int i_value3)
	{
		// Returns a team-deck effect index for three hero table indices, or 0 for none. For the
		// type kind, all three heroes must exist and share one formula type, and the first cached
		// type effect whose Party_Value_1 equals that type wins. For the hero kind, the first
		// effect in the sum bucket that contains all three indices wins. Neither check depends on
		// the order of the three heroes.
		Record_TeamDeckEffect_Info recordTeamDeckEffectinfo = null;
		
		if (i_type == Record_TeamDeckEffect_Info.eDeckType.type)
		{
			int characterType_1 = -1;
			int characterType_2 = -1;
			int characterType_3 = -1;
			
			Record_Hero_Info recordHeroInfo_1 = GameKernel.GameDatabase.FindRecord("Table_Hero_Info", i_value1) as Record_Hero_Info;
			if (recordHeroInfo_1 != null)
			{
				characterType_1 = (int)recordHeroInfo_1.HeroFormulaInfo.Type;
			}
			
			Record_Hero_Info recordHeroInfo_2 = GameKernel.GameDatabase.FindRecord("Table_Hero_Info", i_value2) as Record_Hero_Info;
			if (recordHeroInfo_2 != null)
			{
				characterType_2 = (int)recordHeroInfo_2.HeroFormulaInfo.Type;
			}
			
			Record_Hero_Info recordHeroInfo_3 = GameKernel.GameDatabase.FindRecord("Table_Hero_Info", i_value3) as Record_Hero_Info;
			if (recordHeroInfo_3 != null)
			{
				characterType_3 = (int)recordHeroInfo_3.HeroFormulaInfo.Type;
			}
			
			// One unknown hero index is enough to give no synergy.
			if (characterType_1 == -1 || characterType_2 == -1 || characterType_3 == -1)
				return 0;
			
			if (characterType_1 == characterType_2 && characterType_1 == characterType_3)
			{
				foreach (int item in m_TeamDeckEffectInfo_Type)
				{
					recordTeamDeckEffectinfo = GameKernel.GameDatabase.FindRecord("Table_TeamDeckEffect_Info", item) as Record_TeamDeckEffect_Info;
					
					if (recordTeamDeckEffectinfo != null)
					{
						if (recordTeamDeckEffectinfo.Party_Value_1 == characterType_1)
						{
							return item;
						}
					}
				}
			}
			
			return 0;
		}
		else if (i_type == Record_TeamDeckEffect_Info.eDeckType.hero)
		{
			// Heroes 1001, 1002 and 1003 look up key 3006 in whatever order they are given.
			int dictKey = i_value1 + i_value2 + i_value3;
			
			if (m_TeamDeckEffectInfo_Hero.ContainsKey(dictKey))
			{
				List<int> List_TeamDeckEffectIndex = m_TeamDeckEffectInfo_Hero[dictKey];
				
				if (List_TeamDeckEffectIndex == null)
					return 0;
				
				bool isParty_1 = false;
				bool isParty_2 = false;
				bool isParty_3 = false;
				
				foreach (int item in List_TeamDeckEffectIndex)
				{
					recordTeamDeckEffectinfo = GameKernel.GameDatabase.FindRecord("Table_TeamDeckEffect_Info", item) as Record_TeamDeckEffect_Info;
					
					if (recordTeamDeckEffectinfo != null)
					{
						isParty_1 = recordTeamDeckEffectinfo.HasIndex(i_value1);
						isParty_2 = recordTeamDeckEffectinfo.HasIndex(i_value2);
						isParty_3 = recordTeamDeckEffectinfo.HasIndex(i_value3);
						
						if (isParty_1 && isParty_2 && isParty_3)
						{
							return item;
						}
					}
				}
			}
			
			return 0;
		}
		
		return 0;
	}
	// 시너지 스킬 찾기
	public int FindTeamDeckEffect_SkillIndex(Record_TeamDeckEffect_Info.eDeckType i_type, int i_value1, int i_value2, int i_value3)
	{
		// Resolves the matching effect's SkillIndex; 0 when there is no match or no record.
		int index = FindTeamDeckEffectIndex(i_type, i_value1, i_value2, i_value3);
		
		if (index != 0)
		{
			Record_TeamDeckEffect_Info recordTeamDeckEffectinfo = GameKernel.GameDatabase.FindRecord("Table_TeamDeckEffect_Info", index) as Record_TeamDeckEffect_Info;
			
			if (recordTeamDeckEffectinfo == null)
				return 0;
			else
				return (int)recordTeamDeckEffectinfo.SkillIndex;
		}
		
		return 0;
	}
	//팀 덱 리스트에 넣기
	public bool InsertTeamDeckList(ePartyGroup i_GropIndex, int i_TeamDeckEffectIndex)
	{
		// Only the four ordinary groups have synergy lists, so eDefault, the monster group and
		// higher values are refused.
		if (i_GropIndex > ePartyGroup.eGroup_4)
		{
			Debug.Log("GropIndex error : " + i_GropIndex);
			return false;
		}
		
		List<SecureInt> effectList = GetTeamDeckEffectList(i_GropIndex);
		
		if (effectList == null)
			return false;
		
		// Keeps the list free of duplicates; returns true only when the index was added.
		if (effectList.Contains(i_TeamDeckEffectIndex) == false)
		{
			effectList.Add(i_TeamDeckEffectIndex);
			return true;
		}
		
		return false;
	}
	// 팀 덱 리스트에 뺴기
	public bool RemoveTeamDeckList(ePartyGroup i_GropIndex, int i_TeamDeckEffectIndex)
	{
		if (i_GropIndex > ePartyGroup.eGroup_4)
		{
			Debug.Log("GropIndex error : " + i_GropIndex);
			return false;
		}
		
		List<SecureInt> effectList = GetTeamDeckEffectList(i_GropIndex);
		
		if (effectList == null)
			return false;
		
		if (effectList.Contains(i_TeamDeckEffectIndex))
		{
			effectList.Remove(i_TeamDeckEffectIndex);
			return true;
		}
		
		return false;
	}
	//팀 덱 리스트에 덮어씌우기(Remove & Insert)
	public bool UpdateTeamDeckList(ePartyGroup i_GropIndex, int i_TeamDeckEffectIndex)
	{
		if (i_GropIndex > ePartyGroup.eGroup_4)
		{
			Debug.Log("GropIndex error : " + i_GropIndex);
			return false;
		}
		
		List<SecureInt> effectList = GetTeamDeckEffectList(i_GropIndex);
		
		if (effectList == null)
			return false;
		
		// Leaves exactly one entry, 0 included for "no synergy", so the group's list is replaced
		// rather than extended.
		effectList.Clear();
		effectList.Add(i_TeamDeckEffectIndex);
		
		return true;
	}
	// 파티 - 시너지 로드
	public IEnumerator Coroutine_Load_TeamDeckEffect()
	{
		Dictionary<ePartySlot, HeroInfo> partyList = null;
		int teamTeckIndex = 0;
		int value_1 = 0;
		int value_2 = 0;
		int value_3 = 0;
		
		// For each ordinary group, works out the synergy from the leader and the two party slots
		// and appends it with InsertTeamDeckList. It therefore expects the lists to be empty
		// beforehand, as after Initialize. Groups with fewer than three entries get 0. Runs to
		// completion in its first step.
		for (ePartyGroup i = ePartyGroup.eGroup_1; i <= ePartyGroup.eGroup_4; ++i)
		{
			partyList = GetPartyList(i);
			
			if (partyList == null)
				continue;
			
			// Count includes supporter slots, so three entries in any slots pass this check. A
			// party slot left empty keeps its value at 0.
			if (partyList.Count < 3)
			{
				teamTeckIndex = 0;
				InsertTeamDeckList(i, teamTeckIndex);
			}
			else
			{
				value_1 = 0;
				value_2 = 0;
				value_3 = 0;
				
				foreach (KeyValuePair<ePartySlot, HeroInfo> item in partyList)
				{
					// Keys above 2 are supporters and do not count toward synergy.
					if ((int)item.Key > 2)
						continue;
					
					if (item.Key == ePartySlot.eLeader)
					{
						value_1 = (int)item.Value.index;
					}
					else if (item.Key == ePartySlot.eParty_1)
					{
						value_2 = (int)item.Value.index;
					}
					else if (item.Key == ePartySlot.eParty_2)
					{
						value_3 = (int)item.Value.index;
					}
				}
				
				// A hero-specific effect takes priority; the type effect is the fallback.
				teamTeckIndex = FindTeamDeckEffectIndex(Record_TeamDeckEffect_Info.eDeckType.hero, value_1, value_2, value_3);
				
				if (teamTeckIndex == 0)
				{
					teamTeckIndex = FindTeamDeckEffectIndex(Record_TeamDeckEffect_Info.eDeckType.type, value_1, value_2, value_3);
				}
				
				InsertTeamDeckList(i, teamTeckIndex);
			}
		}
	yield break;
	}
	// 파티 - 시너지 갱신
	public IEnumerator Coroutine_Update_Current_TeamDeckEffect()
	{
		int teamTeckIndex = 0;
		int value_1 = 0;
		int value_2 = 0;
		int value_3 = 0;
		
		// Same calculation as Coroutine_Load_TeamDeckEffect for the current group only, replacing
		// its list through UpdateTeamDeckList. CurrentPartyList must be non-null here.
		if (CurrentPartyList.Count < 3)
		{
			teamTeckIndex = 0;
			UpdateTeamDeckList(m_CurrentPartyGroup, teamTeckIndex);
			yield break;
		}
		
		foreach (KeyValuePair<ePartySlot, HeroInfo> item in CurrentPartyList)
		{
			if ((int)item.Key > 2)
				continue;
			
			if (item.Key == ePartySlot.eLeader)
			{
				value_1 = (int)item.Value.index;
			}
			else if (item.Key == ePartySlot.eParty_1)
			{
				value_2 = (int)item.Value.index;
			}
			else if (item.Key == ePartySlot.eParty_2)
			{
				value_3 = (int)item.Value.index;
			}
		}
		
		teamTeckIndex = FindTeamDeckEffectIndex(Record_TeamDeckEffect_Info.eDeckType.hero, value_1, value_2, value_3);
		
		if (teamTeckIndex == 0)
		{
			teamTeckIndex = FindTeamDeckEffectIndex(Record_TeamDeckEffect_Info.eDeckType.type, value_1, value_2, value_3);
		}
		
		UpdateTeamDeckList(m_CurrentPartyGroup, teamTeckIndex);
	yield break;
	}
	// 파티 자동완성
	public IEnumerator Coroutine_AutoEquip_TeamDeckEffect(ePartyGroup i_GropIndex, int i_TeamDeckEffectIndex)
	{
		// Fills the group's leader and two party slots with the three heroes a hero-kind synergy
		// needs. It stops with autoEquip_OK false when the index is 0, the record is missing or of
		// the type kind, or any of the three heroes is not owned. Otherwise it asks the server
		// first and changes local slots only after success.
		autoEquip_OK = false;
		
		if (i_TeamDeckEffectIndex == 0)
		{
			yield break;
		}
		
		Record_TeamDeckEffect_Info recordTeamDeckEffectInfo = GameKernel.GameDatabase.FindRecord("Table_TeamDeckEffect_Info", i_TeamDeckEffectIndex) as Record_TeamDeckEffect_Info;
		
		if (recordTeamDeckEffectInfo == null)
			yield break;
		
		if (recordTeamDeckEffectInfo.DeckType != Record_TeamDeckEffect_Info.eDeckType.hero)
			yield break;
		
		List<HeroInfo> teamDeckList = new List<HeroInfo>();
		
		int[] arrIndex = { (int)recordTeamDeckEffectInfo.Party_Value_1, (int)recordTeamDeckEffectInfo.Party_Value_2, (int)recordTeamDeckEffectInfo.Party_Value_3 };
		HeroInfo heroInfo = null;
		
		for (int i = 0; i < arrIndex.Length; i++)
		{
			// When several owned copies exist, the first one after sorting with
			// HeroInfoComparer_Strong is taken.
			heroInfo = Find_firstStrongHero(arrIndex[i]);
			
			if (heroInfo == null)
			{
				teamDeckList.Clear();
				yield break;
			}
			
			teamDeckList.Add(heroInfo);
		}

		Dictionary<byte, long> deleteList = new Dictionary<byte, long>();

		// Supporters that duplicate a chosen hero are queued for removal. The same char_no always
		// matches. Outside the monster group, a hero with equal index % 10000 and index / 1000000
		// also matches: 1012345 and 1022345 both give 2345 and 1 and match, while 3002345 gives a
		// quotient of 3.
		for (ePartySlot islot = ePartySlot.eSupporters_1; islot < ePartySlot.eMax; islot++)
		{
			heroInfo = FindParty(i_GropIndex, islot);
			
			if (heroInfo != null)
			{
				foreach (HeroInfo item in teamDeckList)
				{
					if (item.char_no == heroInfo.char_no)
					{
						// The break stops at the first match, so each supporter slot is added once
						// and Add never sees a duplicate key.
						deleteList.Add((byte)islot, heroInfo.char_no);
						break;
					}
					
					if( instance.CurrentPartyGroup != ePartyGroup.eGroup_Monster)
						if ((int)item.index % 10000 == (int)heroInfo.index % 10000 && (int)item.index / 1000000 == (int)heroInfo.index / 1000000)
						{
							deleteList.Add((byte)islot, heroInfo.char_no);
							break;
						}
				}
			}
		}

		bool isParty = false;
		Dictionary<byte, long> setList = new Dictionary<byte, long>();

		// Walks slots 0..2. A slot already holding one of the chosen heroes keeps it; any other
		// slot, empty or not, takes the next remaining hero. Example: chosen A, B, C with B in
		// slot 0, X in slot 1 and slot 2 empty keeps slot 0, puts A in slot 1 and C in slot 2.
		for (ePartySlot islot = ePartySlot.eLeader; islot < ePartySlot.eSupporters_1; islot++)
		{
			heroInfo = FindParty(i_GropIndex, islot);
			
			if (heroInfo != null)
			{
				for (int i = 0; i < teamDeckList.Count;  i++)
				{
					isParty = false;
				
					if (teamDeckList[i].char_no == heroInfo.char_no)
					{
						teamDeckList.Remove(teamDeckList[i]);
						isParty = true;
						break;
					}
				}
				
				if (!isParty)
				{
					if (0 < teamDeckList.Count)
					{
						setList.Add((byte)islot, teamDeckList[0].char_no);
						teamDeckList.Remove(teamDeckList[0]);
					}
				}
			}
			else
			{
				if (0 < teamDeckList.Count)
				{
					setList.Add((byte)islot, teamDeckList[0].char_no);
					teamDeckList.Remove(teamDeckList[0]);
				}
			}
		}

		// The server applies the deletions and placements first; on failure nothing changes
		// locally.
		yield return RootScript.StartRootCoroutine( Coroutine_P_CHARACTER_PARTY_AUTODECK_U (i_GropIndex, deleteList, setList) );
		
		if (!b_P_CHARACTER_PARTY_AUTODECK_U)
		{
			deleteList.Clear();
			setList.Clear();
			yield break;
		}
		
		// Local edits skip per-slot saves because the auto-deck call already stored them. Removals
		// run before inserts so that freed heroes can be placed.
		foreach (KeyValuePair<byte, long> item in deleteList )
		{
			yield return RootScript.StartRootCoroutine(Coroutine_RemovePartyList(i_GropIndex, (ePartySlot)item.Key, false));
		}
		
		foreach (KeyValuePair<byte, long> item in setList )
		{
			heroInfo = FindHero(item.Value);
			
			if (heroInfo != null)
			{
				yield return RootScript.StartRootCoroutine(Coroutine_InsertPartyList(i_GropIndex, (ePartySlot)item.Key, heroInfo, false));
			}
		}
		
		// Records the requested effect as the group's only synergy entry.
		UpdateTeamDeckList(i_GropIndex, i_TeamDeckEffectIndex);
		autoEquip_OK = true;
	yield break;
	}
	private bool b_P_CHARACTER_PARTY_AUTODECK_U = false;
	/// <summary>
	/// Packs up to three deletions and three placements into fixed argument fields. Unused pairs
	/// keep slot 255 and char_no 0, and the counts are the full dictionary sizes.
	/// b_P_CHARACTER_PARTY_AUTODECK_U is set to true only on success, so the caller can check it
	/// after yielding.
	/// </summary>
	public IEnumerator Coroutine_P_CHARACTER_PARTY_AUTODECK_U(ePartyGroup i_GropIndex, Dictionary<byte, long> i_DeleteList, Dictionary<byte, long> i_SetList)
	{
		// Reset first so that an early exit reads as failure.
		b_P_CHARACTER_PARTY_AUTODECK_U = false;
		
		if (ePartyGroup.eMax <= i_GropIndex)
		{
			yield break;
		}
		
		if (!System.Enum.IsDefined(typeof(ePartyGroup), i_GropIndex))
		{
			yield break;
		}
		
		i_character_party_autodeck_u args = new i_character_party_autodeck_u();
		args.i_user_no = user_no;
		args.i_group_no = (byte)i_GropIndex;
		args.i_del_slot_no_1 = (byte)255;
		args.i_del_char_no_1 = 0;
		args.i_del_slot_no_2 = (byte)255;
		args.i_del_char_no_2 = 0;
		args.i_del_slot_no_3 = (byte)255;
		args.i_del_char_no_3 = 0;
		args.i_set_slot_no_1 = (byte)255;
		args.i_set_char_no_1 = 0;
		args.i_set_slot_no_2 = (byte)255;
		args.i_set_char_no_2 = 0;
		args.i_set_slot_no_3 = (byte)255;
		args.i_set_char_no_3 = 0;
		
		if (i_DeleteList == null)
		{
			args.i_del_char_cnt = 0;
		}
		else
		{
			args.i_del_char_cnt = (sbyte)i_DeleteList.Count;
			byte num = 0;
			
			// Only the first three entries of each dictionary are written; num counts them in
			// enumeration order.
			foreach (KeyValuePair<byte, long> item in i_DeleteList )
			{
				if (num == 0)
				{
					args.i_del_slot_no_1 = item.Key;
					args.i_del_char_no_1 = item.Value;
				}
				else if (num == 1)
				{
					args.i_del_slot_no_2 = item.Key;
					args.i_del_char_no_2 = item.Value;
				}
				else if (num == 2)
				{
					args.i_del_slot_no_3 = item.Key;
					args.i_del_char_no_3 = item.Value;
				}
				
				num++;
			}
		}
		
		if (i_SetList == null )
		{
			args.i_set_char_cnt = 0;
		}
		else
		{
			args.i_set_char_cnt = (sbyte)i_SetList.Count;
			byte num = 0;
			
			foreach (KeyValuePair<byte, long> item in i_SetList )
			{
				if (num == 0)
				{
					args.i_set_slot_no_1 = item.Key;
					args.i_set_char_no_1 = item.Value;
				}
				else if (num == 1)
				{
					args.i_set_slot_no_2 = item.Key;
					args.i_set_char_no_2 = item.Value;
				}
				else if (num == 2)
				{
					args.i_set_slot_no_3 = item.Key;
					args.i_set_char_no_3 = item.Value;
				}
				
				num++;
			}
		}
		
		WebServiceFacade<Game> webServiceFacade = new WebServiceFacade<Game>();
		CoroutineExention.Coroutine<o_character_party_autodeck_u> async = CryptoFacade.EncryptCallServiceEx<o_character_party_autodeck_u, i_character_party_autodeck_u, Game>(
			webServiceFacade,
			webServiceFacade.Service.P_CHARACTER_PARTY_AUTODECK_U,
			webServiceFacade.Service.BeginSP_CALL_RAW_GAME,
			webServiceFacade.Service.EndSP_CALL_RAW_GAME,
			args);
		
		yield return async.coroutine;
		
		o_character_party_autodeck_u async_output = async.Value;
		
		if (async_output.o_result != 0 )
		{
			b_P_CHARACTER_PARTY_AUTODECK_U = false;
			yield return RootScript.HandleLogicErrorWebService<o_character_party_autodeck_u>(async_output);
			yield break;
		}
		
		b_P_CHARACTER_PARTY_AUTODECK_U = true;
	yield break;
	}
	// 가장 강한 영웅 찾기
	private HeroInfo Find_firstStrongHero(int i_index)
	{
		// Collects every owned hero with the given table index. Returns null when none is owned.
		List<HeroInfo> teamDeckListIndex = new List<HeroInfo>();
		
		foreach (KeyValuePair<long, HeroInfo> item_hero in m_HeroList)
		{
			if (i_index == (int)item_hero.Value.index)
			{
				teamDeckListIndex.Add(item_hero.Value);
			}
		}
		
		if (teamDeckListIndex.Count == 1)
		{
			return teamDeckListIndex[0];
		}
		else if (1 < teamDeckListIndex.Count)
		{
			HeroInfoComparer_Strong heroInfoComparer_Strong = new HeroInfoComparer_Strong();
			
			teamDeckListIndex.Sort(heroInfoComparer_Strong);
			
			return teamDeckListIndex[0];
		}
		
		return null;
	}
	
	// 새로운 영웅 정보 세팅
	private void InitHeroBookNewList()
	{
		// Copies every new-hero record from the table. InitHeroBookList uses the list to mark book
		// entries as newly added.
		m_NewHeroList.Clear();
		
		Record_NewHeroInfo recordNewHeroInfo = null;
		
		GameKernel.TableBase aux = GameKernel.GameDatabase.FindTable("Table_Hero_NewList");
		
		foreach( GameKernel.IRecord item in aux.Values )
		{
			recordNewHeroInfo = item as Record_NewHeroInfo;
			
			if (recordNewHeroInfo != null)
			{
				m_NewHeroList.Add(recordNewHeroInfo);
			}
		}
	}
	
	// 영웅 정보 세팅
	private void InitHeroBookList()
	{
		// Builds the book from the hero table. Only non-NPC records with Index above 1000 are
		// included, each created at its level cap with the hero's current event skill and a built
		// formula.
		m_HeroBookList.Clear();
		
		//recordInfo
		Record_Hero_Info recordHeroInfo = null;
		
		//recordInfo(new)
		HeroInfo heroInfo = null;
		
		GameKernel.TableBase aux = GameKernel.GameDatabase.FindTable("Table_Hero_Info");
		
		foreach( GameKernel.IRecord item in aux.Values )
		{
			recordHeroInfo = item as Record_Hero_Info;
			
			if (recordHeroInfo != null)
			{
				if (recordHeroInfo.IsNpc == false && (int)recordHeroInfo.Index > 1000)
				{
					heroInfo = CreateHero_ByIndex((int)recordHeroInfo.Index);
					
					if (heroInfo != null)
					{
						//신캐릭터 여부 세팅
						for (int i = 0; i < m_NewHeroList.Count; i++)
						{
							if (heroInfo.index == m_NewHeroList[i].HeroIndex)
							{
								heroInfo.NewUpdateHero = true;
								break;
							}
						}

						// event_skill is applied before CreateFormula so that the book's stats
						// include the event buff.
						heroInfo.event_skill = m_Buff_UI_Manager.GetEventHeroBuffSKill((int)recordHeroInfo.Index);
						heroInfo.CreateFormula();
						m_HeroBookList.Add(heroInfo);

						// 영웅도촉 신규로 추가된 캐릭터가 있는지 체크
						if( m_NewHeroList.Count > 0 )
							m_bNewHeroBook = true;						
					}
				}
			}
		}
	}
	
	// 캐릭터리스트에서 찾기
	public HeroInfo FindHero(long i_char_no)
	{
		if ( m_HeroList.ContainsKey(i_char_no) )
		{
			return m_HeroList[i_char_no];
		}
		
		return null;
	}

	// 캐릭터리스트에서 검색(첫번째)
	public HeroInfo FindHero_Index( int i_index )
	{
		// Returns the first match in dictionary enumeration order, which is not a defined ordering
		// by char_no.
		foreach( KeyValuePair<long, HeroInfo> item in m_HeroList )
		{
			if( i_index == (int)item.Value.index )
			{
				return item.Value;
			}
		}

		return null;
	}

	// 사용중 초기화
	public void AllClearUsed_HeroList()
	{
		// Clears used on every owned hero without touching the party dictionaries. Membership and
		// flags can disagree until the parties are rebuilt.
		foreach ( KeyValuePair<long, HeroInfo> item in m_HeroList )
		{
			item.Value.used = false;
		}
	}

	// 선택됨 초기화 (정렬 등에서 사용)
	public void AllClearSelected_HeroList()
	{
		foreach ( KeyValuePair<long, HeroInfo> item in m_HeroList )
		{
			item.Value.selected = false;
		}
	}

	// 룬 정보 세팅
	private void InitRuneList()
	{
	}

	// 룬인포 생성
	public RuneInfo CreateRune(int i_Index, int i_Count)
	{
		// Returns a RuneInfo for a table index, or logs and returns null when the index is
		// unknown. The object is not added to any list here.
		RuneInfo result = null;
		Record_Rune_Info tmpRecord = GameKernel.GameDatabase.FindRecord("Table_Rune_Info", i_Index) as Record_Rune_Info;

		if (tmpRecord != null)
		{
			result = new RuneInfo();
			result.Clear();
			
			result.recordRuneInfo = tmpRecord;
			result.count = i_Count;
		}
		else
		{
			Debug.Log("CreateRune fail " + i_Index);
		}
		
		return result;
	}

	// 룬 정보 넣기
	public RuneInfo InsertRuneList(int i_Index, int i_curCount)
	{
		RuneInfo result = null;

		// Sets the stock count to the given value: with 3 stored, InsertRuneList(i, 2) leaves 2
		// while AddRuneList(i, 2) gives 5. An unknown table index yields null and nothing is
		// stored.
		if (m_RuneList.ContainsKey(i_Index))
		{
			m_RuneList[i_Index].count = i_curCount;
			result = m_RuneList[i_Index];
		}
		else
		{
			result = CreateRune(i_Index, i_curCount);

			if (result != null)
			{
				m_RuneList.Add(i_Index, result);
			}
		}

		return result;
	}

	// 룬 정보 증가
	public RuneInfo AddRuneList(int i_Index, int i_AddCount)
	{
		// Adds to the stored count, or creates the entry with the added amount as its count.
		RuneInfo result = null;

		if (m_RuneList.ContainsKey(i_Index))
		{
			m_RuneList[i_Index].count += i_AddCount;
			result = m_RuneList[i_Index];
		}
		else
		{
			result = CreateRune(i_Index, i_AddCount);
			
			if (result != null)
			{
				m_RuneList.Add(i_Index, result);
			}
		}
		
		return result;
	}

	// 룬보유 정보 삭제
	public void RemoveRuneList(int i_Index, int i_Count)
	{
		// Subtracts from the stock and drops the entry only when it reaches exactly 0. 3 − 3
		// removes it, while 3 − 5 leaves an entry with count −2.
		if (m_RuneList.ContainsKey(i_Index))
		{
			m_RuneList[i_Index].count -= i_Count;

			if (m_RuneList[i_Index].count == 0)
			{
				m_RuneList.Remove(i_Index);
			}
		}
	}

	// 룬보유 정보 찾기
	public RuneInfo FindRune(int i_Index)
	{
		if (m_RuneList.ContainsKey(i_Index))
		{
			return m_RuneList[i_Index];
		}

		return null;
	}

	// 참여 우정 캐릭터 슬롯 수 리턴
	public int GetSupportersCount()
	{
		// Counts keys from eSupporters_1 (3) upward in the current group; 0 when no group list is
		// selected.
		Dictionary<ePartySlot, HeroInfo> partyList = CurrentPartyList;
		if ( partyList == null )
			return 0;

		int nCnt = 0;

		foreach ( KeyValuePair<ePartySlot, HeroInfo> item in partyList )
		{
			if ( ePartySlot.eSupporters_1 <= item.Key )
				++nCnt;
		}
		
		return nCnt;
	}

	// 캐릭토 생성 [기본 캐릭@서버]
	public HeroInfo CreateHero(CreateHeroDesc i_Desc)
	{
		// Builds an owned hero from server data, or null for a null descriptor or unknown table
		// index. Clear runs first so the new object starts from defaults. The fields are then
		// copied and the stamps decoded, which builds the formula when stamp data is present.
		// UpdateTranscend runs again once all fields are set.
		if (i_Desc == null)
			return null;

		HeroInfo result = null;
		
		Record_Hero_Info recordFind = GameKernel.GameDatabase.FindRecord("Table_Hero_Info", i_Desc.char_index) as Record_Hero_Info;
		
		if (recordFind != null)
		{
			result = new HeroInfo();
			result.Clear();
			
			result.recordHeroInfo = recordFind;
			result.char_no = i_Desc.char_no;
			result.index = i_Desc.char_index;
			result.lv = i_Desc.char_level;
			result.exp = i_Desc.char_exp;
			result.enchant_lv = i_Desc.enchant_lv;
			result.enchant_exp = i_Desc.enchant_exp;
			result.add_strength = i_Desc.add_strength;
			result.add_offensive = i_Desc.add_offensive;
			result.add_defensive = i_Desc.add_defensive;
			result.transcend_Step = i_Desc.transcend_Step;

			// With empty stamp data, SetEssenceStempInfo returns before CreateFormula, and the
			// first stat getter builds the formula later.
			result.SetEssenceStempInfo(i_Desc.ultimate_dataField, true);
			
			result.UpdateTranscend();
		}
		else
		{
			Debug.Log("CreateHero fail " + i_Desc.char_index);
		}
		
		return result;
	}

	/// <summary>
	/// Preview hero: i_iLv 0 means the record's level cap. No char_no, runes or formula are set, so
	/// the stat getters build the formula on first use.
	/// </summary>
	public HeroInfo CreateHero_ByIndex(int i_Index, int i_iLv = 0)
	{
		HeroInfo result = null;
		
		Record_Hero_Info recordFind = GameKernel.GameDatabase.FindRecord("Table_Hero_Info", i_Index) as Record_Hero_Info;
		
		if (recordFind != null)
		{
			result = new HeroInfo();
			result.Clear();
			
			result.recordHeroInfo = recordFind;
			if ( i_iLv == 0 )
				result.lv = recordFind.LvMax;
			else
				result.lv = i_iLv;
			result.index = recordFind.Index;
		}
		else
		{
			Debug.Log("CreateHero fail " + i_Index);
		}
		
		return result;
	}

	/// <summary>
	/// Hero with an explicit level and boosted stats. Enchant and transcend default to 0, and
	/// UpdateTranscend sets the level bonus from the step.
	/// </summary>
	public HeroInfo CreateHero_ByIndex(int i_iIndex
	                                   , int i_iLv
	                                   , int i_iAdd_strength
	                                   , int i_iAdd_offensive
	                                   , int i_iAdd_defensive
	                                   , byte i_iEnchant = 0
	                                   , byte i_iTranscend = 0 )
	{
		HeroInfo result = null;
		
		Record_Hero_Info recordFind = GameKernel.GameDatabase.FindRecord("Table_Hero_Info", i_iIndex) as Record_Hero_Info;
		
		if (recordFind != null)
		{
			result = new HeroInfo();
			result.Clear();
			
			result.recordHeroInfo = recordFind;
			result.index = i_iIndex;
			result.lv = i_iLv;
			result.enchant_lv = i_iEnchant;
			result.transcend_Step = i_iTranscend;
			result.add_strength = i_iAdd_strength;
			result.add_offensive = i_iAdd_offensive;
			result.add_defensive = i_iAdd_defensive;
			
			result.UpdateTranscend();
		}
		else
		{
			Debug.Log("CreateHeroActor fail " + i_iIndex);
		}
		
		return result;
	}

	// 레벨 경험치
	public void GetLevelUpExp(int i_iLv, int i_iExpTableIndex, out int o_iLevelUpExp)
	{
		// Searches the experience row for the entry whose Level equals i_iLv. Leaves 0 when the
		// row or the level is not found.
		o_iLevelUpExp = 0;
		Record_Hero_Exp_Info recordHeroExpInfo = (Record_Hero_Exp_Info)GameKernel.GameDatabase.FindRecord("Table_Hero_Exp_Info", i_iExpTableIndex);
		
		if (recordHeroExpInfo != null)
		{
			foreach (Hero_Exp hero_exp in recordHeroExpInfo.ExpList)
			{
				if (i_iLv == (int)hero_exp.Level)
				{
					o_iLevelUpExp = (int)hero_exp.LevelUpExp;
					break;
				}
			}
		}
		else
		{
			Debug.Log("not find recordHeroExpInfo");
		}
	}
	
	/// <summary>
	/// Reads the level-up experience from the user experience row keyed by level; 0 when the row is
	/// missing.
	/// </summary>
	public void GetLevelUpUserExp( int i_iLevel, out int o_iLevelUpExp )
	{
		o_iLevelUpExp = 0;
		
		Record_User_Exp_Info recordInfo = GameKernel.GameDatabase.FindRecord( "Table_User_Exp_Info", i_iLevel ) as Record_User_Exp_Info;
		if( recordInfo != null )
		{
			o_iLevelUpExp = recordInfo.LevelUpExp;
		}
	}

	// 캐릭터정보 생성 [추가]
	public HeroInfo CreateHeroInfo(CreateHeroDesc i_Desc)
	{
		// Adds the new hero only when its char_no is not listed yet. An existing entry is kept,
		// and the new object is still returned.
		HeroInfo result = CreateHero(i_Desc);
		if (result == null)
			return null;
		
		// 캐릭터리스트 삽입
		if ( !m_HeroList.ContainsKey(result.char_no) )
		{
			m_HeroList.Add(result.char_no, result);
		}
		
		return result;
	}

	public HeroInfo CreateUpdateHeroInfo(CreateHeroDesc i_Desc)
	{
		// Updates an existing owned hero in place, so party dictionaries referencing the object
		// see the new values. Returns null when the hero or its table record is unknown.
		if( !m_HeroList.ContainsKey( i_Desc.char_no ) )
		{
			return null;
		}

		Record_Hero_Info recordHeroInfo = GameKernel.GameDatabase.FindRecord("Table_Hero_Info", i_Desc.char_index) as Record_Hero_Info;
		if( recordHeroInfo == null )
			return null;

		// Refresh keeps equipped runes, flags and stamps. Only the record, char_no, index, level
		// and transcend step are taken from the descriptor, so exp and enchant values stay at the
		// zeros Refresh set.
		m_HeroList[i_Desc.char_no].Refresh ();
		
		m_HeroList[i_Desc.char_no].recordHeroInfo = recordHeroInfo;
		m_HeroList[i_Desc.char_no].char_no = i_Desc.char_no;
		m_HeroList[i_Desc.char_no].index = i_Desc.char_index;
		m_HeroList[i_Desc.char_no].lv = i_Desc.char_level;
		m_HeroList[i_Desc.char_no].transcend_Step = (byte)i_Desc.transcend_Step;

		m_HeroList[i_Desc.char_no].UpdateTranscend();
		
		// false defers the formula build to the single CreateFormula below, which also reruns
		// UpdateTranscend.
		m_HeroList[i_Desc.char_no].SetEssenceStempInfo(i_Desc.ultimate_dataField, false);
		
		m_HeroList[i_Desc.char_no].CreateFormula();
		
		return m_HeroList[i_Desc.char_no];
	}
	
	// return List of own character .
	public List<int> GetOwnHeroIndexList()
	{
		// Distinct hero indices collected from the illustration book, in book enumeration order.
		List<int> returnInt = new List<int>();
		
		foreach (Record_IllustInfo item in IllustList.Values)
		{
			if (!returnInt.Contains(item.HeroIndex))
			{
				returnInt.Add(item.HeroIndex);
			}
		}
		return returnInt;
	}

	// 이벤트 목록 갱신
	public IEnumerator Coroutine_Update_HerosEvent()
	{
		// Stops when no event-hero buff exists. Heroes whose lookup returns 0 keep their previous
		// event_skill, and formulas are not rebuilt here; Coroutine_ReadHeroInfo rebuilds them
		// next through ExtensionStatus.
		if ( m_Buff_UI_Manager.BuffEventHeroList.Count == 0 )
			yield break;

		int skill = 0;

		foreach(KeyValuePair<long, HeroInfo> heroInfo in m_HeroList)
		{
			skill = m_Buff_UI_Manager.GetEventHeroBuffSKill((int)heroInfo.Value.index);

			if ( skill != 0 )
			{
				heroInfo.Value.event_skill = skill;
			}

		}
	}

	// 공식 배율 갱신
	public IEnumerator Coroutine_Update_HerosFormula_ExtensionStatus()
	{
		// Assigning ExtensionStatus rebuilds each hero's formula, and every hero ends up holding
		// the same dictionary object.
		foreach(KeyValuePair<long, HeroInfo> heroInfo in m_HeroList)
		{
			heroInfo.Value.ExtensionStatus = Player_Info.instance.UserLvExtensionInfo.CurrentStatus;
		}
	yield break;
	}
	
	// 전체 캐릭터 공식 갱신
	public IEnumerator Coroutine_Create_HerosFormula()
	{
		// Rebuilds every owned hero's formula; runs to completion in its first step.
		foreach(KeyValuePair<long, HeroInfo> heroInfo in m_HeroList)
		{
			heroInfo.Value.CreateFormula();
		}
	yield break;
	}
	
	// 현재파티 공식 갱신
	public IEnumerator Coroutine_Refresh_CurrentPartyFormula()
	{
		// CurrentPartyList must be non-null while this runs.
		foreach ( KeyValuePair<ePartySlot, HeroInfo> partyHero in CurrentPartyList )
		{
			partyHero.Value.CreateFormula();
		}
	yield break;
	}

	// 현재 파티 그룹 저장
	public IEnumerator Coroutine_SaveCurrentPartyGroup()
	{
		// Converts the two change flags into 0/1 bytes for the server.
		byte isMainGroupUpdate = 0;
		byte isMonsterGroupUpdate = 0;

		if ( IsHeroPartyChange )
			isMainGroupUpdate = 1;

		if ( IsMonsterPartyChange )
			isMonsterGroupUpdate = 1;

		WebServiceFacade<Game> webServiceFacade = new WebServiceFacade<Game>();
		webServiceFacade.Service.EShdValue = CryptoFacade._header;

		i_character_party_group_u arguments = new i_character_party_group_u();
		arguments.i_user_no			= User_no;
		arguments.i_group_no		= (byte)m_CurrentPartyGroup;
		arguments.i_main_group_update	= isMainGroupUpdate;
		arguments.i_monster_group_update	= isMonsterGroupUpdate;

		CoroutineExention.Coroutine<o_character_party_group_u> async = CryptoFacade.EncryptCallServiceEx<o_character_party_group_u, i_character_party_group_u, Game>(
			webServiceFacade,
			webServiceFacade.Service.P_CHARACTER_PARTY_GROUP_U,
			webServiceFacade.Service.BeginSP_CALL_RAW_GAME,
			webServiceFacade.Service.EndSP_CALL_RAW_GAME,
			arguments);

		// Both flags are cleared before the response arrives, so a failed save does not restore
		// them.
		IsHeroPartyChange = false;
		IsMonsterPartyChange = false;

		yield return async.coroutine;

		o_character_party_group_u output = async.Value;
		if (output.o_result != 0)
		{
			yield return RootScript.HandleLogicErrorWebService<o_character_party_group_u>(output);
			yield break;
		}
	}

	// 파티 - 스왑
	public IEnumerator Coroutine_SwapPartyList(ePartyGroup i_GropIndex, ePartySlot i_eSlotA, ePartySlot i_eSlotB )
	{
		// Both slots must be occupied. The server swaps first, and the local swap follows only on
		// success, applied to CurrentPartyGroup.
		HeroInfo heroInfoA = FindParty(i_GropIndex, i_eSlotA);
		if (heroInfoA == null)
		{
			yield break;
		}

		HeroInfo heroInfoB = FindParty(i_GropIndex, i_eSlotB);
		if (heroInfoB == null)
		{
			yield break;
		}
		
		Dictionary<ePartySlot, HeroInfo> partyList = GetPartyList(i_GropIndex);
		if (partyList == null)
			yield break;

		IsPartyChange = true;	// 배치 변경

		WebServiceFacade<Game> webServiceFacade = new WebServiceFacade<Game>();
		
		i_character_party_swap_u arguments = new i_character_party_swap_u();
		arguments.i_user_no = User_no;
		arguments.i_char_no_1 = heroInfoA.char_no;
		arguments.i_slot_no_1 = (byte)i_eSlotA;
		arguments.i_char_no_2 = heroInfoB.char_no;
		arguments.i_slot_no_2 = (byte)i_eSlotB;
		arguments.i_group_no = (byte)i_GropIndex;
		
		CoroutineExention.Coroutine<o_character_party_swap_u> async = CryptoFacade.EncryptCallServiceEx<o_character_party_swap_u, i_character_party_swap_u, Game>(
			webServiceFacade,
			webServiceFacade.Service.P_CHARACTER_PARTY_SWAP_U,
			webServiceFacade.Service.BeginSP_CALL_RAW_GAME,
			webServiceFacade.Service.EndSP_CALL_RAW_GAME,
			arguments);
		
		yield return async.coroutine;
		
		o_character_party_swap_u output = async.Value;
		if (output.o_result != 0)
		{
			yield return RootScript.HandleLogicErrorWebService<o_character_party_swap_u>(output);
			yield break;
		}

		instance.SwapPartyList(instance.CurrentPartyGroup, i_eSlotA, i_eSlotB );
	}
	
	// 파티 - 저장
	public IEnumerator Coroutine_SavePartyList( ePartyGroup i_GropIndex, ePartySlot i_eSlot)
	{
		// Saves one slot; the hero must already be in the local dictionary. The request also
		// carries the whole party for validation: slots 0..2 for ordinary groups and 0..4 for the
		// monster group, with empty slots sent as char_no 0 and index 0. A group with only a
		// leader sends three entries, the last two zero.
		HeroInfo heroInfo = FindParty(i_GropIndex, i_eSlot);
		if (heroInfo == null)
			yield break;
		
		Dictionary<ePartySlot, HeroInfo> partyList = GetPartyList(i_GropIndex);
		if ( partyList == null )
			yield break;

		ePartySlot maxSlot = i_GropIndex == ePartyGroup.eGroup_Monster ? ePartySlot.eSupporters_2 : ePartySlot.eParty_2;

		List<char_party_validation_info> validation_infos = new List<char_party_validation_info>();
		for (byte slot_no = (byte)(ePartySlot.eLeader); slot_no <= (byte)maxSlot; slot_no++)
		{
			HeroInfo valid_hero = null;
			if (partyList.TryGetValue((ePartySlot)slot_no, out valid_hero))
			{
				validation_infos.Add(new char_party_validation_info {
					slot_no = slot_no,
					char_no = valid_hero.char_no,
					char_index = valid_hero.index,
				});
			}
			else
			{
				validation_infos.Add(new char_party_validation_info {
					slot_no = slot_no,
					char_no = 0L,
					char_index = 0,
				});
			}
		}
		
		WebServiceFacade<Game> webServiceFacade = new WebServiceFacade<Game>();
		
		i_character_party_u_v21 arguments = new i_character_party_u_v21();
		arguments.i_user_no = User_no;
		arguments.i_char_no = heroInfo.char_no;
		arguments.i_slot_no = (byte)i_eSlot;
		arguments.i_group_no = (byte)i_GropIndex;
		arguments.i_char_index = heroInfo.index;
		arguments.party_info = validation_infos.ToArray();
		
		CoroutineExention.Coroutine<o_character_party_u> async = CryptoFacade.EncryptCallServiceEx<o_character_party_u, i_character_party_u_v21, Game>(
			webServiceFacade,
			webServiceFacade.Service.P_CHARACTER_PARTY_U_V22,
			webServiceFacade.Service.BeginSP_CALL_RAW_GAME,
			webServiceFacade.Service.EndSP_CALL_RAW_GAME,
			arguments);
		
		yield return async.coroutine;
		
		o_character_party_u output = async.Value;
		if (output.o_result != 0)
		{
			// For this result code the current party dictionary is emptied before the error
			// handler runs. Heroes' used flags are left as they were.
			if (output.o_result == 220060004)
			{
				CurrentPartyList.Clear();
			}

			yield return RootScript.HandleLogicErrorWebService<o_character_party_u>(output);
			yield break;
		}
	}
	
	// 파티 - 삭제
	public IEnumerator Coroutine_DeletePartyList( ePartyGroup i_GropIndex, ePartySlot i_eSlot)
	{
		// Requires the slot to be empty locally already; otherwise it logs an error and sends
		// nothing.
		HeroInfo heroInfo = FindParty(i_GropIndex, i_eSlot);
		if ( heroInfo != null )
		{
			Debug.LogError ( "slot not empty");
			yield break;
		}

		IsPartyChange = true;	// 배치 변경

		WebServiceFacade<Game> webServiceFacade = new WebServiceFacade<Game>();
		webServiceFacade.Service.EShdValue = CryptoFacade._header;
		
		i_character_party_d arguments = new i_character_party_d();
		arguments.i_user_no = User_no;
		arguments.i_slot_no = (byte)i_eSlot;
		arguments.i_group_no = (byte)i_GropIndex;
		
		CoroutineExention.Coroutine<o_character_party_d> async = CryptoFacade.EncryptCallServiceEx<o_character_party_d, i_character_party_d, Game>(
			webServiceFacade,
			webServiceFacade.Service.P_CHARACTER_PARTY_D,
			webServiceFacade.Service.BeginSP_CALL_RAW_GAME,
			webServiceFacade.Service.EndSP_CALL_RAW_GAME,
			arguments);
		
		yield return async.coroutine;
		
		o_character_party_d output = async.Value;
		if (output.o_result != 0 )
		{
			yield return RootScript.HandleLogicErrorWebService<o_character_party_d>(output);

			Debug.Log ( "err " + i_GropIndex + " " + i_eSlot );
			yield break;
		}
	}

	/// <summary>
	/// Base64 bitset of unlocked illustrations as last returned by the server; SetHeroIllust
	/// decodes it.
	/// </summary>
	private string illustString = string.Empty;
	public string IllustString
	{
		get { return illustString; }
		set { illustString = value; }
	}

	// 도감정보 갱신
	public IEnumerator Coroutine_UpdateIllust(int[] i_Index)
	{
		// Unlocks illustrations for heroes not yet in the book. Indices already owned, repeated or
		// missing from the hero table are dropped; with none left, no request is sent. On success
		// the new bitset replaces illustString, the book maps are rebuilt and quest progress
		// receives the new count.
		List<int> heroIndexList = new List<int>();
		foreach (int heroIndex in i_Index)
		{
			if ( !OwnHeroIllustCheck(heroIndex) )
			{
				if( !heroIndexList.Contains( heroIndex ) )
				{
					Record_Hero_Info recordHeroInfo = GameKernel.GameDatabase.FindRecord("Table_Hero_Info", (uint)heroIndex) as Record_Hero_Info;
					
					if (recordHeroInfo != null)
					{
						heroIndexList.Add(heroIndex);
					}
				}
			}
		}
		if (heroIndexList.Count <= 0)
			yield break;
		


		WebServiceFacade<Game> webServiceFacade = new WebServiceFacade<Game>();
		webServiceFacade.Service.EShdValue = CryptoFacade._header;

		i_character_illust_check_u arguments = new i_character_illust_check_u();
		arguments.i_user_no = User_no;
		arguments.i_char_illust_old = illustString;
		arguments.char_index_list = heroIndexList.ToArray();
		
		CoroutineExention.Coroutine<o_character_illust_check_u> async = CryptoFacade.EncryptCallServiceEx<o_character_illust_check_u, i_character_illust_check_u, Game>(
			webServiceFacade,
			webServiceFacade.Service.P_CHARACTER_ILLUST_CHECK_U,
			webServiceFacade.Service.BeginSP_CALL_RAW_GAME,
			webServiceFacade.Service.EndSP_CALL_RAW_GAME,
			arguments);
		
		yield return async.coroutine;
		
		o_character_illust_check_u output = async.Value;
		
		// On failure, input is switched back on. For the one result code checked below, the error
		// handler is skipped.
		if (output.o_result != 0)
		{
			instance.useTouch(true);
			
			if( output.o_result != 220230005 )
			{
				yield return RootScript.HandleLogicErrorWebService<o_character_illust_check_u>(output);
			}
			yield break;
		}

		illustString = output.o_char_illust_new;
		SetHeroIllust();	// 도감 갱신

		yield return RootScript.StartRootCoroutine( QuestManager.instance.Coroutine_UpdateQuestProgress( Quest_Task.eType.illust_hero_count, new int[] { m_IllustList.Count, 0 } ) );
	}

	// i_illustList 에 다 있는 애들에 대해서 도감 세팅. 
	public void SetHeroIllust()
	{
		// Decodes illustString and adds every illustration whose bit is set, where bit i maps to
		// table key i. BitArray numbers bits from the least significant bit of the first byte, so
		// a first byte of 0x05 unlocks keys 0 and 2.
		if (string.IsNullOrEmpty(illustString))
		{
			Debug.Log("i_illustList null or empty");
			return;
		}
		
		//recordInfo
		Record_IllustInfo recordIllustInfo = null;
		
		GameKernel.TableBase aux = GameKernel.GameDatabase.FindTable( "Table_Hero_Illust" );
		if( aux == null )
			return;

		// The maps are cleared only after the string and table are known to exist, so an empty
		// string keeps the previous book.
		m_IllustList.Clear();
		m_IllustList_heroIndex.Clear();

		
		// 서버 인덱스는 겹치지 않으니 기타 테이블 참조하지 말고 서버가 찾아오는대로 맞추어준다.

		byte[] newBytes = Convert.FromBase64String(illustString);
		BitArray newArray = new BitArray(newBytes);
		for (int i = 0; i < newArray.Length; i++)
		{
			if (newArray[i])
			{
				// Bits without a table row are logged and skipped.
				recordIllustInfo = aux.Find( i ) as Record_IllustInfo;

				if( recordIllustInfo == null )			{
					Debug.LogWarning ( "cannot find illust table index " + i );
					continue;
				}

				InsertHeroIllust( recordIllustInfo );
			}
		}
	}
	// 도감 정보 넣기

	public void InsertHeroIllust(Record_IllustInfo i_IllustInfo)
	{
		// Adds to both maps, keeping the first record for each illustration index and each hero
		// index.
		if( !m_IllustList.ContainsKey( (int)i_IllustInfo.Index) )
		{
			m_IllustList.Add( (int)i_IllustInfo.Index, i_IllustInfo);
		}			

		if( !m_IllustList_heroIndex.ContainsKey( (int)i_IllustInfo.HeroIndex) )
		{
			m_IllustList_heroIndex.Add( (int)i_IllustInfo.HeroIndex, i_IllustInfo);
		}
	}
	// 도감정보 찾기
	public Record_IllustInfo FindHeroIllust(int i_index)
	{
		// Looks up by illustration index. OwnHeroIllustCheck looks up by hero index.
		Record_IllustInfo ret = null;
		if (m_IllustList.TryGetValue(i_index, out ret))
		{
			return ret;
		}

		return null;
	}

	// 용병보유 도감정보 체크
	public bool OwnHeroIllustCheck(int i_HeroIndex)
	{
		if ( m_IllustList_heroIndex == null )
			return false;

		return m_IllustList_heroIndex.ContainsKey(i_HeroIndex);
	}

	// 보유 도감 카운트 체크
	public int OwnHeroIllustCount()
	{
		if ( m_IllustList_heroIndex == null )
			return 0;

		return m_IllustList_heroIndex.Count;
	}

	// 기본 파티 셋팅
	public IEnumerator SetDefaultPartyList()
	{
		// Gives a leader to every defined group that lacks one. Group 1 takes the first owned hero
		// in enumeration order; other groups copy group 1's leader or fall back to the first owned
		// hero. Each placement is saved. eDefault has no list, so its insert stops without effect,
		// and with no owned heroes nothing is placed.
		for ( ePartyGroup igrop = ePartyGroup.eGroup_1; igrop < ePartyGroup.eMax; ++igrop )
		{
			if ( !System.Enum.IsDefined(typeof(ePartyGroup), igrop) )
				continue;

			if ( igrop == ePartyGroup.eGroup_1 )
			{
				if ( FindParty(igrop, ePartySlot.eLeader) == null )
				{	// 리더가 없으면 무작위

					foreach ( KeyValuePair<long, HeroInfo> item in m_HeroList )
					{
						yield return RootScript.StartRootCoroutine(Coroutine_InsertPartyList(igrop, ePartySlot.eLeader, item.Value, true));
						break;
					}
				}
			}
			else
			{
				if ( FindParty(igrop, ePartySlot.eLeader) == null )
				{	// 리더가 없으면
					HeroInfo leaderInfo = FindParty(ePartyGroup.eGroup_1, ePartySlot.eLeader);

					if ( leaderInfo == null )
					{	// 리더를 찾을 수 없으면 무작위

						foreach ( KeyValuePair<long, HeroInfo> item in m_HeroList )
						{
							yield return RootScript.StartRootCoroutine(Coroutine_InsertPartyList(igrop, ePartySlot.eLeader, item.Value, true));
							break;
						}
					}
					else
					{	// 첫번째 파티의 리더로 채운다.

						yield return RootScript.StartRootCoroutine(Coroutine_InsertPartyList(igrop, ePartySlot.eLeader, leaderInfo, true));
					}
				}
			}
		}
	}


	/// <summary>
	/// True when any owned hero other than i_char_no is neither used nor targeted.
	/// </summary>
	public bool HasStrengthenMaterialHero( long i_char_no )
	{
		// 강화재료로 쓸만한 캐릭터가 하나라도 있는지 확인

		bool bRet = false;
		Dictionary< long, HeroInfo >.Enumerator itr = Player_Info.instance.HeroList.GetEnumerator();
		while(itr.MoveNext())
		{
			if( itr.Current.Value.used	|| itr.Current.Value.targeted )
				continue;

			if( i_char_no		== itr.Current.Value.char_no	)
				continue;

			bRet = true;
			break;
		}

		return bRet;
	}

	/// <summary>
	/// A material hero must match the class and enchant level, be a different hero, and be neither
	/// used nor targeted.
	/// </summary>
	public bool HasEvolutionMaterialHero(int i_class, int i_enchant_lv, long i_char_no )
	{
		// 진화재료로 쓸만한 캐릭터가 하나라도 있는지 확인

		bool bRet = false;
		foreach (HeroInfo heroInfo in Player_Info.instance.HeroList.Values)
		{
			if (heroInfo.used || heroInfo.targeted)
				continue;

			if (heroInfo.Class == i_class
				&& heroInfo.enchant_lv == i_enchant_lv
				&& i_char_no != heroInfo.char_no)
			{
				bRet = true;
				break;
			}
		}

		return bRet;
	}

	/// <summary>
	/// A material hero must match the class and table index. recordHeroInfo must be set for every
	/// listed hero, since it is read directly.
	/// </summary>
	public bool HasTranscendMaterialHero(int i_class, int i_index, long i_char_no )
	{
		// 초월 재료로 쓸만한 캐릭터가 하나라도 있는지 확인

		bool bRet = false;
		foreach (HeroInfo heroInfo in Player_Info.instance.HeroList.Values)
		{
			if( heroInfo.used || heroInfo.targeted )
				continue;



			if (heroInfo.Class == i_class && heroInfo.recordHeroInfo.Index == i_index && i_char_no != heroInfo.char_no)
			{
				bRet = true;
				break;
			}
		}

		return bRet;
	}

	/// <summary>
	/// Describes the current group's fighting slots 0..2 for game requests, plus the party friend
	/// as slot 3 when includeFriend is true. Each rune array has Record_Rune_Info.s_rune_max_count
	/// cells, with the rune table index at its slot and 0 elsewhere. The friend entry leaves
	/// char_exp at its default.
	/// </summary>
	public List<used_char_info> MakeUsedCharInfoList(bool includeFriend = true)
	{
		List<used_char_info> used_char_infos = new List<used_char_info>();
		Dictionary<ePartySlot, HeroInfo>.Enumerator enumerator = Player_Info.instance.CurrentPartyList.GetEnumerator();
		while (enumerator.MoveNext())
		{
			KeyValuePair<ePartySlot, HeroInfo> keyValuePairSlotHero = enumerator.Current;
			if (3 <= (int)keyValuePairSlotHero.Key) continue;
			
			int[] array = new int[Record_Rune_Info.s_rune_max_count];
			Dictionary<int, RuneInfo>.Enumerator runeEnumerator = keyValuePairSlotHero.Value.runeInfoList.GetEnumerator();
			while (runeEnumerator.MoveNext())
			{
				KeyValuePair<int, RuneInfo> keyValuePairSlotRune = runeEnumerator.Current;
				// The rune slot is used as the array index, so it must be below s_rune_max_count.
				array[keyValuePairSlotRune.Key] = keyValuePairSlotRune.Value.recordRuneInfo.Index;
			}
			
			used_char_infos.Add(new used_char_info {
				slot_idx = (sbyte)keyValuePairSlotHero.Key,
				char_no = keyValuePairSlotHero.Value.char_no,
				char_index = (int)keyValuePairSlotHero.Value.index,
				char_grade = (sbyte)keyValuePairSlotHero.Value.Class,
				char_level = (byte)keyValuePairSlotHero.Value.lv,
				enchant_level = (byte)keyValuePairSlotHero.Value.enchant_lv.Value,
				enchant_level2 = (byte)keyValuePairSlotHero.Value.transcend_Step.Value,
				char_exp = (int)keyValuePairSlotHero.Value.exp,
				rune_list = array
			});
		}
		if (null != Player_Info.instance.PartyFriend)
		{
			if (includeFriend)
			{
				int[] array = new int[Record_Rune_Info.s_rune_max_count];
				Dictionary<int, RuneInfo>.Enumerator runeEnumerator = Player_Info.instance.PartyFriend.runeInfoList.GetEnumerator();
				while (runeEnumerator.MoveNext())
				{
					KeyValuePair<int, RuneInfo> keyValuePairSlotRune = runeEnumerator.Current;
					array[keyValuePairSlotRune.Key] = keyValuePairSlotRune.Value.recordRuneInfo.Index;
				}
			
				used_char_infos.Add(new used_char_info {
					slot_idx = (sbyte)3,
					char_no = Player_Info.instance.PartyFriend.char_no,
					char_index = (int)Player_Info.instance.PartyFriend.index,
					char_grade = (sbyte)Player_Info.instance.PartyFriend.Class,
					char_level = (byte)Player_Info.instance.PartyFriend.lv,
					enchant_level = (byte)Player_Info.instance.PartyFriend.enchant_lv.Value,
					enchant_level2 = (byte)Player_Info.instance.PartyFriend.transcend_Step.Value,
					rune_list = array
				});
			}
		}
		return used_char_infos;
	}
	
	/// <summary>
	/// Same description for the monster group, taking slots 0..4 and no friend.
	/// </summary>
	public List<used_char_info> MakeUsedMonsterCharInfoList(){
		List<used_char_info> used_char_infos = new List<used_char_info>();
		Dictionary<ePartySlot, HeroInfo>.Enumerator enumerator = Player_Info.instance.MonsterPartyList.GetEnumerator();
		while (enumerator.MoveNext())
		{
			KeyValuePair<ePartySlot, HeroInfo> keyValuePairSlotHero = enumerator.Current;
			if (4 < (int)keyValuePairSlotHero.Key) continue;
			
			int[] array = new int[Record_Rune_Info.s_rune_max_count];
			Dictionary<int, RuneInfo>.Enumerator runeEnumerator = keyValuePairSlotHero.Value.runeInfoList.GetEnumerator();
			while (runeEnumerator.MoveNext())
			{
				KeyValuePair<int, RuneInfo> keyValuePairSlotRune = runeEnumerator.Current;
				array[keyValuePairSlotRune.Key] = keyValuePairSlotRune.Value.recordRuneInfo.Index;
			}
			
			used_char_infos.Add(new used_char_info {
				slot_idx = (sbyte)keyValuePairSlotHero.Key,
				char_no = keyValuePairSlotHero.Value.char_no,
				char_index = (int)keyValuePairSlotHero.Value.index,
				char_grade = (sbyte)keyValuePairSlotHero.Value.Class,
				char_level = (byte)keyValuePairSlotHero.Value.lv,
				enchant_level = (byte)keyValuePairSlotHero.Value.enchant_lv.Value,
				enchant_level2 = (byte)keyValuePairSlotHero.Value.transcend_Step.Value,
				char_exp = (int)keyValuePairSlotHero.Value.exp,
				rune_list = array
			});
		}
		return used_char_infos;
	}

	/// <summary>
	/// Reloads event buffs into the UI buff manager; null output returns before anything is
	/// cleared. Events of type EventHero go to the event-hero list and all others to the general
	/// event list. sprite stays empty for types not listed below.
	/// </summary>
	public IEnumerator Coroutine_GAME_EVENT_R()
	{
		WebServiceFacade<Game> webGameServiceFacade = new WebServiceFacade<Game>();
		webGameServiceFacade.Service.EShdValue = CryptoFacade._header;
		CoroutineExention.Coroutine<o_game_event_r> asyncGameServer = CryptoFacade.EncryptCallServiceEx<o_game_event_r, i_game_event_r, Game>(
			webGameServiceFacade,
			webGameServiceFacade.Service.GAME_EVENT_R,
			webGameServiceFacade.Service.BeginSP_CALL_RAW_GAME,
			webGameServiceFacade.Service.EndSP_CALL_RAW_GAME,
			null);
		
		yield return asyncGameServer.coroutine;
		
		o_game_event_r endResultGameEvent = asyncGameServer.Value;
		if( endResultGameEvent == null )
		{
			yield break;
		}
		
		m_Buff_UI_Manager.ClearBuffEventInfo();
		m_Buff_UI_Manager.ClearBuffEventHeroInfo();
		
		foreach( period_event periodEvent in endResultGameEvent.events )
		{
			BuffInfo buffinfo = new BuffInfo();
			// The server's event_type integer is cast straight to FunctionType, so both sides must
			// use the same numbering.
			BuffInfo.FunctionType function_type = (BuffInfo.FunctionType)periodEvent.event_type;
			
			buffinfo.bEvent = true;
			buffinfo.buff_type = function_type;
			buffinfo.buff_value_1 = periodEvent.event_value_1;				// 배율
			buffinfo.buff_value_2 = periodEvent.event_value_2;				// cml or ( char_index , heroInfo.buff_event_skill_imgIndex )
			buffinfo.buff_value_3 = periodEvent.event_value_3;				// 캐릭터 구매시 무료구매횟수
			buffinfo.ex_option = periodEvent.ex_option;					// 캐릭터 이벤트 아이콘 고정 ( 0: 선택값, 1: 마지막, 2: 마지막 -1, 3, 마지막 -2);
			buffinfo.title = periodEvent.title;		// 버프 타이틀
			buffinfo.desc = periodEvent.body;			// 버프 설명
			buffinfo.use_period = periodEvent.use_period;	// 이벤트 날짜( 1: 기간설정, 2: 일주일씩, 3: 계속)
			buffinfo.start_time = periodEvent.start_time;		// 이벤트(기획)
			buffinfo.end_time = periodEvent.end_time;			// 이벤트(기획)
			
			switch(buffinfo.buff_type)
			{
				case BuffInfo.FunctionType.StaminaPotion:
					buffinfo.sprite = "icon_buff_s_event";
					break;
				case BuffInfo.FunctionType.ExpPotion:
					buffinfo.sprite = "icon_buff_exp_event";
					break;
				case BuffInfo.FunctionType.GoldPotion:
					buffinfo.sprite = "icon_buff_gold_event";
					break;
				case BuffInfo.FunctionType.DailyGem:
					buffinfo.sprite = "icon_buff_gem";
					break;
				case BuffInfo.FunctionType.CharacterBuyDiscount1Peice:
				case BuffInfo.FunctionType.EventCharacterBuyDiscount1Peice:
					buffinfo.sprite = "icon_buff_hero1";
					break;
				case BuffInfo.FunctionType.CharacterBuyDiscount11Peice:
					buffinfo.sprite = "icon_buff_hero3";
					break;
				case BuffInfo.FunctionType.EventHeroBuyOpen:
					buffinfo.sprite = "icon_buff_period_hero";
					break;
				case BuffInfo.FunctionType.Strengthen:
					buffinfo.sprite = "icon_buff_strengthen";
					break;
			}

			if( buffinfo.buff_type != BuffInfo.FunctionType.EventHero )
			{
				m_Buff_UI_Manager.InsertBuffEventInfo(buffinfo);
			}
			else
			{
				m_Buff_UI_Manager.InsertBuffEventHeroInfo(buffinfo);
			}
		}
	}

	/// <summary>
	/// Logs the fighting party's computed stats for one game. log_type is "1" at the start, "2" at
	/// the end and "3" in between. order_no restarts at 1 on a start call and increases by one
	/// otherwise, so start, middle and end calls send 1, 2 and 3.
	/// </summary>
	public IEnumerator Coroutine_HeroOptionValue( long game_no, string use_type, DateTime game_start_time, bool isStart = true, bool isEnd = false )
	{	// 공식에 반영된 파라미터값 수신 전용
		string log_type = isStart ? "1" : isEnd ? "2" : "3";

		if (isStart == true)
		{
			order_no = 1;
		}
		else
		{
			order_no++;
		}

		List<hero_option_value> hero_option_values = new List<hero_option_value>();

		foreach (KeyValuePair<ePartySlot, HeroInfo> item in instance.CurrentPartyList)
		{
			if ((int)item.Key < 3)
			{
				hero_option_value value = new hero_option_value();
				value.i_char_no = item.Value.char_no;
				value.i_order_no = order_no;
				value.i_log_type = log_type;
				value.i_char_index = (int)item.Value.index;
				value.i_char_level =(sbyte) item.Value.lv.Value; 
				value.i_char_enchant_level = (sbyte)(int)item.Value.enchant_lv;

				// The HpMax getter builds the formula if needed, before the direct formula reads
				// below.
				value.i_hp = item.Value.HpMax;
				value.i_attackpower = item.Value.AttackPower;
				value.i_attackdefensivepower = item.Value.DefensivePower;
				value.i_magicpower = item.Value.MagicPower;
				value.i_magicdefensivepower = item.Value.MagicDefensivePower;
				// Fractional stats are scaled by 100 and truncated, so a move speed of 1.234 is
				// sent as 123.
				value.i_movespeed = (int)(item.Value.formula.currentStatus.moveSpeed * 100.0f);
				value.i_attackspeed = (int)(item.Value.formula.currentStatus.attackSpeed * 100.0f);
				value.i_hp_recoveryPerDamage = (int)(item.Value.formula.currentStatus.hpRecoveryPerDamage * 100.0f);
				value.i_hp_damagereflection = (int)(item.Value.formula.currentStatus.damageReflection * 100.0f);
				value.i_critical = (int)(item.Value.formula.currentStatus.critical * 100.0f);
				value.i_criticalamprate = (int)(item.Value.formula.currentStatus.criticalAmpRate * 100.0f);
				value.i_skillcooltime = (int)(item.Value.formula.currentStatus.skillCoolTimeRate * 100.0f);
				value.i_typeskillcast = (int)(item.Value.formula.currentStatus.typeSkillCast * 100.0f);
				value.i_fireresistrate = (int)(item.Value.formula.currentStatus.GetResistRate(Hero_Formula_Info.eType.Fire) * 100.0f);
				value.i_iceresistrate = (int)(item.Value.formula.currentStatus.GetResistRate(Hero_Formula_Info.eType.Ice) * 100.0f);
				value.i_electricresistrate = (int)(item.Value.formula.currentStatus.GetResistRate(Hero_Formula_Info.eType.Electric) * 100.0f);
				value.i_earthresistrate = (int)(item.Value.formula.currentStatus.GetResistRate(Hero_Formula_Info.eType.Earth) * 100.0f);
				value.i_allresistrate = 0;
				value.i_firetypeskillblock = (int)(item.Value.formula.currentStatus.GetTypeSkillBlock(Hero_Formula_Info.eType.Fire) * 100.0f);
				value.i_icetypeskillblock = (int)(item.Value.formula.currentStatus.GetTypeSkillBlock(Hero_Formula_Info.eType.Ice) * 100.0f);
				value.i_electrictypeskillblock = (int)(item.Value.formula.currentStatus.GetTypeSkillBlock(Hero_Formula_Info.eType.Electric) * 100.0f);
				value.i_earthtypeskillblock = (int)(item.Value.formula.currentStatus.GetTypeSkillBlock(Hero_Formula_Info.eType.Earth) * 100.0f);
				value.i_alltypeskillblock = 0;

				hero_option_values.Add(value);
			}
		}

		if (hero_option_values.Count == 0) yield break;

		WebServiceFacade<Game> webServiceFacade = new WebServiceFacade<Game>();
		webServiceFacade.Service.EShdValue = CryptoFacade._header;

		i_hero_option_value_log_c args = new i_hero_option_value_log_c();
		args.i_game_no = game_no;
		args.i_user_no = instance.User_no;
		args.i_start_time = game_start_time;
		args.i_use_type = use_type;
		args.values = hero_option_values.ToArray();
		
		CoroutineExention.Coroutine<o_hero_option_value_log_c> async = CryptoFacade.EncryptCallServiceEx<o_hero_option_value_log_c, i_hero_option_value_log_c, Game>(
			webServiceFacade,
			webServiceFacade.Service.P_HERO_OPTION_VALUE_LOG,
			webServiceFacade.Service.BeginSP_CALL_RAW_GAME,
			webServiceFacade.Service.EndSP_CALL_RAW_GAME,
			args);
		
		yield return async.coroutine;
		
		o_hero_option_value_log_c output = async.Value;
		if (output.o_result != 0)
		{
			yield return RootScript.HandleLogicErrorWebService<o_hero_option_value_log_c>(output);
			yield break;
		}

		yield break;
	}

	/// <summary>
	/// Logs one row per fighting hero found in the player avatar's formula statuses, matched by
	/// char_no. Skill index, grade and damage are sent as 0. AvatarManager.instance.avatarPlayer
	/// must exist.
	/// </summary>
	public IEnumerator Coroutine_SkillMaxDamageLogC( long game_no, DateTime game_start_time )
	{	// 스킬별 최대데미지( 배율적용 )
		List<skill_max_damage> skill_max_damages = new List<skill_max_damage>();
		
		foreach (KeyValuePair<ePartySlot, HeroInfo> item in instance.CurrentPartyList)
		{
			if ((int)item.Key < 3)
			{
				Formula_Status target_formular_status = null;
				foreach (Formula_Status formulaStatus in AvatarManager.instance.avatarPlayer.formula.statuses)
				{
					if (formulaStatus.playHeroInfo.char_no == item.Value.char_no)
					{
						target_formular_status = formulaStatus;
						break;
					}
				}
				
				if (target_formular_status == null) continue;

				skill_max_damage skill_max_damage = new skill_max_damage();
				skill_max_damage.i_char_no = target_formular_status.playHeroInfo.char_no;
				skill_max_damage.i_skill_index = 0;
				skill_max_damage.i_char_grade = 0;
				skill_max_damage.i_char_index = (int)item.Value.index;
				skill_max_damage.i_enchant_level = (sbyte)(int)item.Value.enchant_lv;
				skill_max_damage.i_char_level = (sbyte)(int)item.Value.lv;
				skill_max_damage.i_max_damage = 0;

				skill_max_damages.Add(skill_max_damage);
			}
		}
		
		if (skill_max_damages.Count == 0) yield break;
		
		WebServiceFacade<Game> webServiceFacade = new WebServiceFacade<Game>();
		webServiceFacade.Service.EShdValue = CryptoFacade._header;
		
		i_game_skill_max_damage_log_c args = new i_game_skill_max_damage_log_c();
		args.i_game_no = game_no;
		args.i_user_no = instance.User_no;
		args.i_game_start_time = game_start_time;
		args.values = skill_max_damages.ToArray();
		
		CoroutineExention.Coroutine<o_game_skill_max_damage_log_c> async = CryptoFacade.EncryptCallServiceEx<o_game_skill_max_damage_log_c, i_game_skill_max_damage_log_c, Game>(
			webServiceFacade,
			webServiceFacade.Service.P_GAME_SKILL_MAX_DAMAGE_LOG_C,
			webServiceFacade.Service.BeginSP_CALL_RAW_GAME,
			webServiceFacade.Service.EndSP_CALL_RAW_GAME,
			args);
		
		yield return async.coroutine;
		
		o_game_skill_max_damage_log_c output = async.Value;
		if (output.o_result != 0)
		{
			yield return RootScript.HandleLogicErrorWebService<o_game_skill_max_damage_log_c>(output);
			yield break;
		}
		
		yield break;
	}

	/// <summary>
	/// Static, so the sequence continues across instances.
	/// </summary>
	static private int order_no = 0;

	#endregion

	#region 캐릭터 슬롯 / 룬 슬롯

	/// <summary>
	/// 시작시 캐릭터, 파티, 룬 정보 읽기
	/// </summary>
	/// <returns></returns>
	public IEnumerator Coroutine_ReadHeroInfo()
	{
		// Order matters. Heroes are read first because the party and rune reads look them up by
		// char_no. Equipped runes load before any formula rebuild. Event skills are set before
		// ExtensionStatus is assigned, since that assignment rebuilds each formula. Synergy is
		// computed last, from the loaded parties.
		yield return RootScript.StartRootCoroutine(Coroutine_ReadCharacterList());
		yield return RootScript.StartRootCoroutine(Coroutine_ReadCharacterParty());
		yield return RootScript.StartRootCoroutine(Coroutine_P_CHARACTER_RUNE_R());
		yield return RootScript.StartRootCoroutine(Coroutine_P_MEMBER_RUNE_R());
		
		yield return RootScript.StartRootCoroutine(Coroutine_Update_HerosEvent());
		yield return RootScript.StartRootCoroutine(Coroutine_Update_HerosFormula_ExtensionStatus());
		yield return RootScript.StartRootCoroutine(Coroutine_Load_TeamDeckEffect());
	}

	// 캐릭터 정보 읽기
	private IEnumerator Coroutine_ReadCharacterList()
	{
		// The list is cleared before the request, so a failed read leaves it empty.
		m_HeroList.Clear();

		WebServiceFacade<Game> webServiceFacade = new WebServiceFacade<Game>();
		webServiceFacade.Service.EShdValue = CryptoFacade._header;

		i_character_read args = new i_character_read();
		args.i_user_no = user_no;

		CoroutineExention.Coroutine<o_character_read_v18> async = CryptoFacade.EncryptCallServiceEx<o_character_read_v18, i_character_read, Game>(
			webServiceFacade,
			webServiceFacade.Service.P_CHARACTER_READ,
			webServiceFacade.Service.BeginSP_CALL_RAW_GAME,
			webServiceFacade.Service.EndSP_CALL_RAW_GAME,
			args);

		yield return async.coroutine;

		o_character_read_v18 output = async.Value;
		
		if (output.o_result != 0 )
		{
			yield return RootScript.HandleLogicErrorWebService<o_character_read_v18>(output);
			yield break;
		}

		// One descriptor is reused: Clear resets it for each entry, and CreateHero copies its
		// values out.
		CreateHeroDesc desc = new CreateHeroDesc();

		foreach (character_info_v18 item in output.character_info_list)
		{
			desc.Clear();

			desc.char_no = item.char_no;
			desc.char_index = item.char_index;
			desc.char_level = item.char_level;
			desc.char_exp = item.char_exp;
			desc.enchant_lv = (byte) item.enchant_level;
			desc.enchant_exp = item.enchant_exp;
			desc.transcend_Step = (byte)item.enchant_level2;
			desc.ultimate_dataField = string.Empty;

			if( !string.IsNullOrEmpty( item.ultimate_data ) )
			{
				desc.ultimate_dataField = item.ultimate_data;
			}

			// 캐릭터 정보 생성.
			CreateHeroInfo(desc);
		}
	}
	
	private IEnumerator Coroutine_ReadCharacterParty()
	{
		AllClearPartyList();

		WebServiceFacade<Game> webServiceFacade = new WebServiceFacade<Game>();
		webServiceFacade.Service.EShdValue = CryptoFacade._header;

		i_character_party_r args = new i_character_party_r();
		args.i_user_no = user_no;

		CoroutineExention.Coroutine<o_character_party_r> async = CryptoFacade.EncryptCallServiceEx<o_character_party_r, i_character_party_r, Game>(
			webServiceFacade,
			webServiceFacade.Service.P_CHARACTER_PARTY_R,
			webServiceFacade.Service.BeginSP_CALL_RAW_GAME,
			webServiceFacade.Service.EndSP_CALL_RAW_GAME,
			args);

		yield return async.coroutine;

		o_character_party_r output = async.Value;

		if (output.o_result != 0 )
		{
			yield return RootScript.HandleLogicErrorWebService<o_character_party_r>(output);
			yield break;
		}

		foreach (char_party_info item in output.char_party)
		{
			HeroInfo heroInfo = instance.FindHero(item.char_no);
			
			if (heroInfo != null)
			{
				// Group and slot numbers are cast straight from the server, and an undefined group
				// makes the insert stop. Saving is off because the data came from the server.
				yield return RootScript.StartRootCoroutine(Coroutine_InsertPartyList((ePartyGroup)item.group_no, (ePartySlot)item.slot_no, heroInfo, false));
			}
		}
	}

	// 룬 슬롯 정보 읽기
	private IEnumerator Coroutine_P_MEMBER_RUNE_R()
	{
		// Owned rune stock; entries with count 0 are skipped below.
		m_RuneList.Clear();
		
		WebServiceFacade<Shop> webServiceFacade = new WebServiceFacade<Shop>();
		webServiceFacade.Service.EShdValue = CryptoFacade._header;
		
		i_member_rune_r args = new i_member_rune_r();
		args.i_user_no = user_no;
		
		CoroutineExention.Coroutine<o_member_rune_r> async = CryptoFacade.EncryptCallServiceEx<o_member_rune_r, i_member_rune_r, Shop>(
			webServiceFacade,
			webServiceFacade.Service.P_MEMBER_RUNE_R,
			webServiceFacade.Service.BeginSP_CALL_RAW,
			webServiceFacade.Service.EndSP_CALL_RAW,
			args);

		yield return async.coroutine;

		o_member_rune_r output = async.Value;
		
		if (output.o_result != 0 )
		{
			yield return RootScript.HandleLogicErrorWebService<o_member_rune_r>(output);
			yield break;
		}
		
		foreach (member_rune_info item in output.member_rune_list)
		{
			if (item.rune_count == 0)
				continue;
			
			InsertRuneList(item.rune_index, item.rune_count);
		}
	}
	
	// 장착된 룬 정보
	private IEnumerator Coroutine_P_CHARACTER_RUNE_R()
	{
		// Attaches each equipped rune to its hero as a new RuneInfo with count 1. Entries for
		// unknown heroes or rune indices are dropped, and InsertRuneInfo ignores a second rune for
		// an occupied slot.
		WebServiceFacade<Shop> webServiceFacade = new WebServiceFacade<Shop>();
		webServiceFacade.Service.EShdValue = CryptoFacade._header;
		
		i_character_rune_r args = new i_character_rune_r();
		args.i_user_no = user_no;
		
		CoroutineExention.Coroutine<o_character_rune_r> async = CryptoFacade.EncryptCallServiceEx<o_character_rune_r, i_character_rune_r, Shop>(
			webServiceFacade,
			webServiceFacade.Service.P_CHARACTER_RUNE_R,
			webServiceFacade.Service.BeginSP_CALL_RAW,
			webServiceFacade.Service.EndSP_CALL_RAW,
			args);

		yield return async.coroutine;

		o_character_rune_r output = async.Value;
		
		if (output.o_result != 0 )
		{
			yield return RootScript.HandleLogicErrorWebService<o_character_rune_r>(output);
			yield break;
		}

		foreach (char_rune_info item in output.char_rune_list)
		{
			HeroInfo heroInfo = FindHero(item.char_no);
			
			if (heroInfo != null)
			{
				RuneInfo runeInfo = CreateRune(item.rune_index, 1);
				
				if (runeInfo != null)
				{
					heroInfo.InsertRuneInfo(item.rune_slot, runeInfo);
				}
			}
		}
	}

	#endregion

	/// <summary>
	/// Applies a difficulty to the lobby background, the difficulty panel and the world map, and
	/// stores it under the per-account PlayerPrefs key that Initialize_AfterLogin reads.
	/// </summary>
	public void ChangeDifficulty(eDificulty difficulty)
	{
		Player_Info.instance.difficulty = difficulty;
		RootScript.Get<LobbyBGRoot>().SetBG(difficulty, false);
		PlayerPrefs.SetInt(instance.User_no + ".Difficulty", (int)difficulty);

		PanelRoot.Get<UIPanel_LevelDifficulty>().SetDifficulty(difficulty);
		WorldMapManager.instance.SetCurrentPageMove();
	}
	
	public IEnumerator Coroutine_ReadCommunityInfo()
	{
		yield return RootScript.StartRootCoroutine(CommunityManager.instance.Coroutine_CommunityRefresh());
	}

	/// <summary>
	/// Rebuilds the in-game buff manager from three server arrays, none of which may be null.
	/// Member and clan buffs expire at now plus remain_sec and go through InsertShopBuffInfo.
	/// Events are split between the event-hero and general event lists, as in
	/// Coroutine_GAME_EVENT_R.
	/// </summary>
	public void RefreshInGameBuffInfo( member_buff[] i_active_buffs, period_event[] i_active_events, clan_buff[] i_active_clan_buff)
	{
		m_Buff_InGame_Manager.ClearAll();

		foreach( member_buff item in i_active_buffs )
		{
			BuffInfo buffInfo = new BuffInfo();
			
			buffInfo.bEvent = false;

			BuffInfo.FunctionType function_type = (BuffInfo.FunctionType)item.buff_type;
			buffInfo.buff_type = function_type;
			buffInfo.buff_value_1 = item.buff_value;
			buffInfo.expire_time = System.DateTime.Now.AddSeconds(item.remain_sec);

			switch ( buffInfo.buff_type )
			{
				case BuffInfo.FunctionType.StaminaPotion:
					buffInfo.title = LocaleString.Find("Shop.Function.Buff.Stamina_Max");
					buffInfo.desc = LocaleString.Find("Shop.Function.Buff.Stamina_Max.Msg");
					buffInfo.sprite = "icon_buff_s";
					break;
				case BuffInfo.FunctionType.ExpPotion:
				{
					buffInfo.title = LocaleString.Find("Shop.Function.Buff.ExpPotion");
					// Integer division, then plus one: a buff_value_1 of 50 shows 1 and 150 shows
					// 2.
					int percent = (buffInfo.buff_value_1 / 100) + 1;
					buffInfo.desc = string.Format(LocaleString.Find("Shop.Function.Buff.ExpPotion.Msg"), percent);
					buffInfo.sprite = "icon_buff_exp";
					buffInfo.buff_value_2 = 6001;
					break;
				}
				case BuffInfo.FunctionType.GoldPotion:
				{
					buffInfo.title = LocaleString.Find("Shop.Function.Buff.GoldPotion");
					int percent = (buffInfo.buff_value_1 / 100) + 1;
					buffInfo.desc = string.Format(LocaleString.Find("Shop.Function.Buff.GoldPotion.Msg"), percent);
					buffInfo.sprite = "icon_buff_gold";
					buffInfo.buff_value_2 = 6101;
					break;
				}
				case BuffInfo.FunctionType.DailyGem:
					buffInfo.title = LocaleString.Find("Shop.Function.Buff.DailyGem");
					buffInfo.desc = string.Format(LocaleString.Find("Shop.Function.Buff.DailyGem.Msg"), buffInfo.buff_value_1);
					buffInfo.sprite = "icon_buff_gem";
					break;
				case BuffInfo.FunctionType.CharacterBuyDiscount1Peice:
					buffInfo.title = string.Format(LocaleString.Find("Shop.Function.Buff.Hero1"), buffInfo.buff_value_1);
					buffInfo.desc = string.Format(LocaleString.Find("Shop.Function.Buff.Hero1.Msg"), buffInfo.buff_value_1);
					buffInfo.sprite = "icon_buff_hero1";
					break;
				case BuffInfo.FunctionType.EventCharacterBuyDiscount1Peice:
					buffInfo.title = string.Format(LocaleString.Find("Shop.Function.Buff.EventHero1"), buffInfo.buff_value_1);
					buffInfo.desc = string.Format(LocaleString.Find("Shop.Function.Buff.EventHero1.Msg"), buffInfo.buff_value_1);
					buffInfo.sprite = "icon_buff_hero1";
					break;
				case BuffInfo.FunctionType.CharacterBuyDiscount11Peice:
					buffInfo.title = string.Format(LocaleString.Find("Shop.Function.Buff.Hero11"), buffInfo.buff_value_1);
					buffInfo.desc = string.Format(LocaleString.Find("Shop.Function.Buff.Hero11.Msg"), buffInfo.buff_value_1);
					buffInfo.sprite = "icon_buff_hero3";
					break;
			}

			m_Buff_InGame_Manager.InsertShopBuffInfo(buffInfo);
		}

		foreach( clan_buff item in i_active_clan_buff )
		{
			BuffInfo buffInfo = new BuffInfo();

			buffInfo.bEvent = false;
			buffInfo.bGuild = true;

			BuffInfo.FunctionType function_type = (BuffInfo.FunctionType)item.buff_type;
			buffInfo.buff_type = function_type;
			buffInfo.buff_value_1 = item.buff_value;
			buffInfo.expire_time = System.DateTime.Now.AddSeconds(item.remain_sec);
			
			switch ( buffInfo.buff_type )
			{
			case BuffInfo.FunctionType.ExpPotion:
			{
				// Clan buffs get their index and description key from GuildManager, by type and
				// value.
				buffInfo.buff_value_2 = GuildManager.instance.FindGuildBuffIndex( BuffInfo.FunctionType.ExpPotion, buffInfo.buff_value_1 );
				string desc_key = GuildManager.instance.FindGuildBuffDescKey( BuffInfo.FunctionType.ExpPotion, buffInfo.buff_value_1 );
				buffInfo.title = LocaleString.Find("Lobby.Guild.Skill");
				buffInfo.desc = LocaleString.Find( desc_key );
				buffInfo.sprite = "icon_buff_exp_guild";

				break;
			}
			case BuffInfo.FunctionType.GoldPotion:
			{
				buffInfo.buff_value_2 = GuildManager.instance.FindGuildBuffIndex( BuffInfo.FunctionType.GoldPotion, buffInfo.buff_value_1 );
				string desc_key = GuildManager.instance.FindGuildBuffDescKey( BuffInfo.FunctionType.GoldPotion, buffInfo.buff_value_1 );
				buffInfo.title = LocaleString.Find("Lobby.Guild.Skill");
				buffInfo.desc = LocaleString.Find( desc_key );
				buffInfo.sprite = "icon_buff_gold_guild";

				break;
			}
			case BuffInfo.FunctionType.HonorPotion:
			{
				buffInfo.buff_value_2 = GuildManager.instance.FindGuildBuffIndex( BuffInfo.FunctionType.HonorPotion, buffInfo.buff_value_1 );
				string desc_key = GuildManager.instance.FindGuildBuffDescKey( BuffInfo.FunctionType.HonorPotion, buffInfo.buff_value_1 );
				buffInfo.title = LocaleString.Find("Lobby.Guild.Skill");
				buffInfo.desc = LocaleString.Find( desc_key );
				buffInfo.sprite = "icon_buff_honor_guild";
				
				break;
			}
			}
			
			m_Buff_InGame_Manager.InsertShopBuffInfo(buffInfo);
		}

		foreach( period_event item in i_active_events )
		{
			BuffInfo buffinfo = new BuffInfo();
			BuffInfo.FunctionType function_type = (BuffInfo.FunctionType)item.event_type;
			
			buffinfo.bEvent = true;
			buffinfo.buff_type = function_type;
			buffinfo.buff_value_1 = item.event_value_1;				// 배율
			buffinfo.buff_value_2 = item.event_value_2;				// cml or ( char_index , heroInfo.buff_event_skill_imgIndex )
			buffinfo.buff_value_3 = item.event_value_3;				// 캐릭터 구매시 무료구매횟수
			buffinfo.title = item.title;		// 버프 타이틀
			buffinfo.desc = item.body;			// 버프 설명
			buffinfo.use_period = item.use_period;	// 이벤트 날짜( 1: 기간설정, 2: 일주일씩, 3: 계속)
			buffinfo.start_time = item.start_time;		// 이벤트(기획)
			buffinfo.end_time = item.end_time;			// 이벤트(기획)
			
			switch(buffinfo.buff_type)
			{
			case BuffInfo.FunctionType.StaminaPotion:
				buffinfo.sprite = "icon_buff_s_event";
				break;
			case BuffInfo.FunctionType.ExpPotion:
				buffinfo.sprite = "icon_buff_exp_event";
				break;
			case BuffInfo.FunctionType.GoldPotion:
				buffinfo.sprite = "icon_buff_gold_event";
				break;
			}
			
			if( buffinfo.buff_type != BuffInfo.FunctionType.EventHero )
			{
				m_Buff_InGame_Manager.InsertBuffEventInfo(buffinfo);
			}
			else
			{
				m_Buff_InGame_Manager.InsertBuffEventHeroInfo(buffinfo);
			}
		}
	}

	// 초월에 따른 레벨추가 수치 가져오기
	public static int GetTranscend_AddLV_Max(int i_HeroIndex, int i_TranscendStep)
	{
		// Static form of HeroInfo.UpdateTranscend's lookup. The hero's ExpInfoIndex selects the
		// transcend row, and 0 is returned when either row is missing.
		Record_Hero_Info recordHeroInfo = GameKernel.GameDatabase.FindRecord("Table_Hero_Info", i_HeroIndex) as Record_Hero_Info;
		
		if (recordHeroInfo == null)
		{
			return 0;
		}

		Record_Hero_Transcend_Info recordHeroTranscendInfo = (Record_Hero_Transcend_Info)GameKernel.GameDatabase.FindRecord("TranscendenceConfiguration", recordHeroInfo.HeroDescInfo.ExpInfoIndex);
		
		if (recordHeroTranscendInfo != null)
		{
			return recordHeroTranscendInfo.GetTranscend_AddLV_Max(i_TranscendStep);
		}

		return 0;
	}
	
	// 속성일(凶) 가져오기
	private byte attributeDay = 7;
	/// <summary>
	/// Reset to 7 by Initialize and at the start of each read; replaced only when the server call
	/// succeeds.
	/// </summary>
	public byte AttributeDay
	{
		get { return attributeDay; }
		set { attributeDay = value; }
	}
	public IEnumerator Coroutine_P_GET_GAME_ATTRIBUTE_DATA()
	{
		attributeDay = 7;
		
		// 서버 디비접근
		WebServiceFacade<Game> webServiceFacade = new WebServiceFacade<Game>();
		
		i_get_game_attribute_data args = new i_get_game_attribute_data();
		
		args.i_user_no = instance.User_no;
		
		CoroutineExention.Coroutine<o_get_game_attribute_data> async = CryptoFacade.EncryptCallServiceEx<o_get_game_attribute_data, i_get_game_attribute_data, Game>(
			webServiceFacade,
			webServiceFacade.Service.P_GET_GAME_ATTRIBUTE_DATA,
			webServiceFacade.Service.BeginSP_CALL_RAW_GAME,
			webServiceFacade.Service.EndSP_CALL_RAW_GAME,
			args);
		
		yield return async.coroutine;
		
		o_get_game_attribute_data output = async.Value;
		
		if (output.o_result != 0)
		{
			yield return RootScript.HandleLogicErrorWebService<o_get_game_attribute_data>(output);
			yield break;
		}

		attributeDay = output.o_day_of_week;
	}

	#region EventDungeon
	/// <summary>
	/// Calls the service's Begin/End pair directly; null output leaves the info unchanged. A
	/// remaining time of int.MaxValue becomes float.MaxValue, so Update never counts it down.
	/// lastUpdateTime is reset so the first tick subtracts only the time since this read.
	/// </summary>
	public IEnumerator Coroutine_ReadEventDungeonInfo()
	{
		WebServiceFacade<Game> webServiceFacade = new WebServiceFacade<Game>();
		webServiceFacade.Service.EShdValue = CryptoFacade._header;
		
		IAsyncResult arAsyncResult = webServiceFacade.Service.BeginReadEventDungeonInfo(null, null);
		yield return RootScript.WaitWebService(arAsyncResult);

		o_ReadEventDungeonInfo output = webServiceFacade.Service.EndReadEventDungeonInfo( arAsyncResult );
		if (output == null)
			yield break;
		
		instance.EventDungeonInfo.isActive = output.is_active;
		instance.EventDungeonInfo.eventKey = output.event_key;
		instance.EventDungeonInfo.remainSec = output.remain_sec != int.MaxValue ? output.remain_sec : float.MaxValue;
		instance.lastUpdateTime = Time.realtimeSinceStartup;
	}

	private float lastUpdateTime = 0f;
	private float remainUpdateTime = 0f;

	/// <summary>
	/// Stores the event-coin shop items; null output keeps the previous array.
	/// </summary>
	public IEnumerator Coroutine_ReadMailShopTable()
	{
		WebServiceFacade<Shop> webServiceFacade = new WebServiceFacade<Shop>();
		webServiceFacade.Service.EShdValue = CryptoFacade._header;
		
		IAsyncResult arAsyncResult = webServiceFacade.Service.BeginReadMailShopTable("EventCoin", null, null);
		yield return RootScript.WaitWebService(arAsyncResult);
		
		MailBoxShopInfo[] output = webServiceFacade.Service.EndReadMailShopTable( arAsyncResult );
		if (output == null)
			yield break;

		EventDungeonInfo.shopInfo = output;
	}
	#endregion
	
	#region 소울스톤 추출
	/// <summary>
	/// i_extractionList must be non-null, because ToArray is called on it directly. The popup shows
	/// the change in soul stones: 100 before and 130 after shows 30.
	/// </summary>
	public IEnumerator Coroutine_P_CHARACTER_SOUL_STONE_E(List<extraction_elem> i_extractionList = null)
	{
		errorCode = 0;
		
		WebServiceFacade<Game> webServiceFacade = new WebServiceFacade<Game>();
		webServiceFacade.Service.EShdValue = CryptoFacade._header;
		
		i_soul_stone_extraction args = new i_soul_stone_extraction();
		args.i_user_no = instance.User_no;
		
		args.extractionList = i_extractionList.ToArray();
		
		CoroutineExention.Coroutine<o_soul_stone_extraction> async = CryptoFacade.EncryptCallServiceEx<o_soul_stone_extraction, i_soul_stone_extraction, Game>(
			webServiceFacade,
			webServiceFacade.Service.P_CHARACTER_SOUL_STONE_E,
			webServiceFacade.Service.BeginSP_CALL_RAW_GAME,
			webServiceFacade.Service.EndSP_CALL_RAW_GAME,
			args);
		
		yield return async.coroutine;
		
		o_soul_stone_extraction output = async.Value;
		errorCode = output.o_result;
		
		if (output.o_result != 0 )
		{
			yield return RootScript.HandleLogicErrorWebService<o_soul_stone_extraction>(output);
			yield break;
		}
		
		int takeSoulStone = output.o_current_soul_stone - (int)soulStone;

		soulStone = (uint)output.o_current_soul_stone;
		
		PanelRoot.Show<UIPanel_SoulStoneExtraction_Result_Popup>().ShowMessage(output.o_success_grade, takeSoulStone);
	}

	#endregion
	
	#region 초월 능력 강화
	/// <summary>
	/// Same pattern for the crush call. Each material's gain is the new server value minus the
	/// stored one, computed before the stored values are replaced. i_crushList must be non-null.
	/// </summary>
	public IEnumerator Coroutine_P_CHARACTER_ULTIMATE_C(List<ultimate_crush_elem> i_crushList = null)
	{
		errorCode = 0;
		
		WebServiceFacade<Game> webServiceFacade = new WebServiceFacade<Game>();
		webServiceFacade.Service.EShdValue = CryptoFacade._header;
		
		i_ultimate_crush args = new i_ultimate_crush();
		args.i_user_no = instance.User_no;
		
		args.crushList = i_crushList.ToArray();

		CoroutineExention.Coroutine<o_ultimate_crush> async = CryptoFacade.EncryptCallServiceEx<o_ultimate_crush, i_ultimate_crush, Game>(
			webServiceFacade,
			webServiceFacade.Service.P_CHARACTER_ULTIMATE_C,
			webServiceFacade.Service.BeginSP_CALL_RAW_GAME,
			webServiceFacade.Service.EndSP_CALL_RAW_GAME,
			args);
		
		yield return async.coroutine;
		
		o_ultimate_crush output = async.Value;
		errorCode = output.o_result;
		
		if (output.o_result != 0 )
		{
			yield return RootScript.HandleLogicErrorWebService<o_ultimate_crush>(output);
			yield break;
		}
		
		int takeFireEssence = output.o_current_elem_fire_point - FireEssence;
		int takeIceEssence = output.o_current_elem_ice_point - IceEssence;
		int takeElectricEssence = output.o_current_elem_electric_point - ElectricEssence;
		int takeEarthEssence = output.o_current_elem_earth_point - EarthEssence;
		int takeKarma = output.o_current_karma - Karma;

		FireEssence = output.o_current_elem_fire_point;
		IceEssence = output.o_current_elem_ice_point;
		ElectricEssence = output.o_current_elem_electric_point;
		EarthEssence = output.o_current_elem_earth_point;
		Karma = output.o_current_karma;
		// CrushStamp takes the server's new count; its difference is not shown.
		CrushStamp = output.o_current_soul_stamp;
		
		PanelRoot.Show<UIPanel_HeroCrush_Result_Popup>().ShowResult(takeFireEssence, takeIceEssence, takeElectricEssence, takeEarthEssence, takeKarma);
	}
	#endregion
	
	#region 영웅 강화 - 초월 능력
	/// <summary>
	/// Sends the hero's current stamp string. On success the string returned by the server replaces
	/// it and, with true, rebuilds the hero's formula. The result panel stays for one second of
	/// scaled game time before it is hidden.
	/// </summary>
	public IEnumerator Coroutine_P_CHARACTER_ULTIMATE_U(HeroInfo i_targetHero, byte i_isNew, byte i_CurStepLevel, byte i_SelectOption)
	{
		errorCode = 0;
		
		WebServiceFacade<Game> webServiceFacade = new WebServiceFacade<Game>();
		webServiceFacade.Service.EShdValue = CryptoFacade._header;
		
		i_ultimate_enchant args = new i_ultimate_enchant();
		args.i_user_no = instance.User_no;
		args.i_char_no = i_targetHero.char_no;
		args.i_char_index = i_targetHero.index;
		args.i_is_enchant = i_isNew;
		args.i_enchant_level = i_CurStepLevel;
		args.i_enchant_type = i_SelectOption;
		args.i_ultimate_data = i_targetHero.ultimate_dataField;
		
		CoroutineExention.Coroutine<o_ultimate_enchant> async = CryptoFacade.EncryptCallServiceEx<o_ultimate_enchant, i_ultimate_enchant, Game>(
			webServiceFacade,
			webServiceFacade.Service.P_CHARACTER_ULTIMATE_U,
			webServiceFacade.Service.BeginSP_CALL_RAW_GAME,
			webServiceFacade.Service.EndSP_CALL_RAW_GAME,
			args);
		
		yield return async.coroutine;
		
		o_ultimate_enchant output = async.Value;
		errorCode = output.o_result;
		
		if (output.o_result != 0 )
		{
			// Input is switched back on before the error handler runs.
			instance.useTouch(true);
			
			yield return RootScript.HandleLogicErrorWebService<o_ultimate_enchant>(output);
			yield break;
		}

		FireEssence = output.o_current_elem_fire_point;
		IceEssence = output.o_current_elem_ice_point;
		ElectricEssence = output.o_current_elem_electric_point;
		EarthEssence = output.o_current_elem_earth_point;
		Karma = output.o_current_karma;

		
		i_targetHero.SetEssenceStempInfo(output.o_ultimate_data, true);
		
		// 강화 이펙트 후 업데이트
		PanelRoot.Show<UIPanel_StrengthenEvent>().Result = UIPanel_Strengthen.eResult.eSuccess;
		yield return new WaitForSeconds(1f);
		PanelRoot.Hide<UIPanel_StrengthenEvent>();
	}
	// 초월 - ultimate_data 값은 파싱 후 정보입력
	public Dictionary<int, HeroEssenceStempInfoDesc> GetUltimateDataInfo(string i_ultimate_data)
	{
		// Decodes stamp data in the same format as HeroInfo.SetEssenceStempInfo, but into a new
		// dictionary and without touching any hero. Null input and input decoding to no bytes
		// return an empty dictionary; invalid base64 throws FormatException.
		Dictionary<int, HeroEssenceStempInfoDesc> UltimateDataInfo_DB = new Dictionary<int, HeroEssenceStempInfoDesc>();
		
		UltimateDataInfo_DB.Clear();
		
		if (i_ultimate_data == null)
			return UltimateDataInfo_DB;
		
		// base64로 변환된 문자열 원래대로 변환
		byte[] decode_ultimate_data = Convert.FromBase64String(i_ultimate_data);
		
		if (decode_ultimate_data.Length == 0)
			return UltimateDataInfo_DB;
		
		MemoryStream ms = new MemoryStream(decode_ultimate_data);
		ms.Seek(0, SeekOrigin.Begin);
		BinaryReader br = new BinaryReader(ms);
		
		// 첫 숫자: 총 Collection 길이
		byte nEssenceOptionCount = br.ReadByte();
		
		// 정보 넣기
		byte stampIndex;
		byte ratio;
		float optionValve;
		
		for (byte index = 0; index < nEssenceOptionCount; ++index)
		{
			stampIndex = br.ReadByte();
			ratio = br.ReadByte();
			
			Record_HeroEssenceStempInfo recordHeroEssenceStempInfo = GameKernel.GameDatabase.FindRecord("Table_Hero_EssenceStamp_Info", stampIndex) as Record_HeroEssenceStempInfo;
			
			if (recordHeroEssenceStempInfo != null)
			{
				HeroEssenceStempInfoDesc heroEssenceStempInfoDesc = new HeroEssenceStempInfoDesc();
				// Steps are numbered 1..count even when a record is missing, so the keys can have
				// gaps.
				heroEssenceStempInfoDesc.Step = (index + 1);
				heroEssenceStempInfoDesc.OptionType = recordHeroEssenceStempInfo.Type;

				optionValve = recordHeroEssenceStempInfo.ValueRate_Min * ratio;
				optionValve = (float)System.Math.Round(System.Math.Abs(optionValve), 2);
				heroEssenceStempInfoDesc.OptionValue = optionValve;
				heroEssenceStempInfoDesc.recodeInfo = recordHeroEssenceStempInfo;
				
				UltimateDataInfo_DB.Add(heroEssenceStempInfoDesc.Step, heroEssenceStempInfoDesc);
			}
		}
		
		return UltimateDataInfo_DB;
	}
	#endregion
}

namespace GameKernel
{
	// Player_Info's instance, as the tower level names it
	public static class Player_Info { public static global::Player_Info instance { get { return global::Player_Info.instance; } } }
}
