/*
 * Static settings and results carried from stage setup into a battle and back, shared across
 * scenes. Clear resets the per-run values. The mode flags, the party and enemy lists and the
 * reward counters are all read and written directly through static properties.
 */
using System;
using System.Collections.Generic;
using GameKernel;

public class StartLevel_Info
{
	/// <summary>
	/// Not every property is reset. The values left untouched include realPlayingTime,
	/// arenaKeepWin, preUserLV, preUserExp, preQuestCompleteCount, game_start_time,
	/// monsterArenaRestart, monsterArenaRestart_ByGem, getRankPoint and getGuildBattleWinPoint.
	/// </summary>
	public static void Clear()
	{
		// The stage and party become null, while the enemy, deck and guild lists become empty
		// arrays. Code reading the stage or party after Clear must handle null.
		recordStageInfo				= null;
		partyList					= null;
		enemyList					= new Play_Hero_Info[0];
		// Each wave slot gets a fresh object rather than null.
		waveEnemyList1				= new Wave_Boss_Player_Info ();
		waveEnemyList2				= new Wave_Boss_Player_Info ();
		waveEnemyList3				= new Wave_Boss_Player_Info ();
		deckHeroList				= new Play_Hero_Info[0];
		enemyDeckHeroList			= new Play_Hero_Info[0];
		guildMemberList				= new Play_Hero_Info[0];
			
		// Default display names are used until real names are set.
		playerNickName				= "Player";
		enemyNickName				= "Enemy";
		enemyWinMessage				= string.Empty;	
			
		// Clears the server game number that the tutorial end log sends.
		gameNo						= 0;
		moveStageIndex				= 0;
		arenaMode					= false;
		arenaRestart				= false;
		arenaRestart_ByGem			= false;
		arenaNetMode				= false;
		waveMode					= false;
		towerMode					= false;
		pigMode						= false;
		guildDungeonMode			= false;
		eventDungeonMode			= false;
		attributeDungeonMode		= false;
		friendMatchMode				= false;
		worldmapOpenMode			= false;
		arenaWinCount 				= 0;
		visitUesr_no 				= 0;	//경쟁 의뢰에서 방문할 대상의 User_NO.
		// Auto skill is enabled by default after a reset.
		enableAutoSkill				= true;
		// A new empty list replaces any skills from a previous run.
		startSkillList				= new List<SecureInt>();
		resurrectionCount			= 0;
		hpPotionCount				= 0;
		arenaFriendNo				= 0;
		
		bossLevel					= false;
		
		showAdvice					= false;
		
		revengeMode					= false;

		autoStart					= false;
		
		monsterArenaMode			= false;
		
		guildGiantBossMode			= false;		
		
		// Reward counters for the next battle start at zero.
		getGuildPoint				= 0;
		getServicePoint				= 0;
		getHonorPoint				= 0;
		getExtensionPoint_R			= 0;
		getExtensionPoint_G			= 0;
		getExtensionPoint_B			= 0;
		getEssenceFire				= 0;
		getEssenceIce				= 0;
		getEssenceEarth				= 0;
		getEssenceElectric			= 0;		
	}
	
	/// <summary>
	/// Before Clear is first called, the reference properties are null and the value properties
	/// hold their type defaults.
	/// </summary>
	public static Stage_Info					recordStageInfo					{ get; set; }
	public static Play_Hero_Info[]				partyList						{ get; set; }
	public static Play_Hero_Info[]				enemyList 						{ get; set; }
	public static Wave_Boss_Player_Info			waveEnemyList1					{ get; set; }
	public static Wave_Boss_Player_Info			waveEnemyList2					{ get; set; }
	public static Wave_Boss_Player_Info			waveEnemyList3					{ get; set; }
	public static Play_Hero_Info[]				deckHeroList					{ get; set; }
	public static Play_Hero_Info[]				enemyDeckHeroList				{ get; set; }
	public static Play_Hero_Info[]				guildMemberList					{ get; set; }
		
	public static string						playerNickName					{ get; set; }
	public static string 						enemyNickName 					{ get; set; }
	public static string 						enemyWinMessage 				{ get; set; }
	
	/// <summary>
	/// Written by the tutorial start log on a successful response.
	/// </summary>
	public static long 							gameNo 							{ get; set; }
	public static int							moveStageIndex					{ get; set; }
	public static bool							autoStart						{ get; set; }
	public static float							realPlayingTime					{ get; set; }
	public static bool							arenaMode						{ get; set; }
	public static bool							arenaRestart					{ get; set; }
	public static bool							arenaRestart_ByGem				{ get; set; }
	public static bool 							arenaKeepWin 					{ get; set; }
	public static bool							arenaNetMode					{ get; set; }
	public static bool							waveMode						{ get; set; }	
	public static bool							towerMode						{ get; set; }
	public static bool							pigMode							{ get; set; }	
	public static bool							guildDungeonMode				{ get; set; }
	public static bool							eventDungeonMode				{ get; set; }
	public static bool							attributeDungeonMode			{ get; set; }
	public static bool							friendMatchMode					{ get; set; }
	public static bool							worldmapOpenMode				{ get; set; }
	public static long         					visitUesr_no 					{ get; set; } //경쟁 의뢰에서 방문할 유저 no.
	public static int							arenaWinCount					{ get; set; }
	public static bool							enableAutoSkill					{ get; set; }		//자동 스킬 설정 기본값. true: 구매 없이 자동 스킬 가능
	/// <summary>
	/// The pre values are set only outside Clear, so they keep their last value across resets.
	/// </summary>
	public static uint 							preUserLV 						{ get; set; }
	public static uint							preUserExp						{ get; set; }
	public static int							preQuestCompleteCount			{ get; set; }
	public static List<SecureInt>				startSkillList					{ get; set; }
	public static DateTime						game_start_time					{ get; set; }
	public static int							resurrectionCount				{ get; set; }
	public static int							hpPotionCount					{ get; set; }
	public static long	      					arenaFriendNo 					{ get; set; }	//친구 매칭에서 진행하는 친구]
	public static bool							bossLevel						{ get; set; } 	//보스 대결 연출
	public static bool							showAdvice						{ get; set; }	//특정 스테이지 진행시 조언 시스템 안내 표시 여부
	public static bool							revengeMode 					{ get; set; }	//복수
	public static bool							monsterArenaMode				{ get; set; }	//몬스터 경쟁 여부
	public static bool							monsterArenaRestart				{ get; set; }
	public static bool							monsterArenaRestart_ByGem		{ get; set; }
	public static bool							guildGiantBossMode				{ get; set; }
	public static int							getGuildPoint					{ get; set; }	//길드포인트
	public static int							getServicePoint					{ get; set; }	//명성
	public static int							getHonorPoint					{ get; set; }	//명예
	public static int							getRankPoint					{ get; set; }	//승점
	public static int							getGuildBattleWinPoint			{ get; set; }	//길드배틀 승점
	public static int							getExtensionPoint_R				{ get; set; }	
	public static int							getExtensionPoint_G				{ get; set; }	
	public static int							getExtensionPoint_B				{ get; set; }	
	public static int							getEssenceFire					{ get; set; }	
	public static int							getEssenceIce					{ get; set; }	
	public static int							getEssenceEarth					{ get; set; }	
	public static int							getEssenceElectric				{ get; set; }	
}
