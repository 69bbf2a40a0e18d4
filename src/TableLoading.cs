/*
 * Sets app-wide runtime settings at start-up, loads the game's data tables into GameDatabase, and
 * keeps a registry that maps network sync IDs to Effect_Info objects. InitializeApplication is the
 * RootScript.IAppInitializer entry point. LoadPreGameDatabase synchronously loads a small set of
 * tables from Prepatch resources. LoadGameDatabase is an iterator that loads the main tables in a
 * fixed order and yields progress values between groups of tables. Each loader is guarded by a
 * static flag that is set only after its last table has loaded, so a repeat call after success
 * does no work. Effect sync IDs come from a shared static counter and dictionary, plus two entries
 * added with fixed IDs.
 */
using GameKernel;
using System;
using System.IO;
using System.Xml;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[AppInitializer(-10000)]
public class TableLoading : RootScript.IAppInitializer
{
	/// <summary>
	/// Maps a network sync ID to its Effect_Info. RegisterEffectInfoForNetworkSync fills it with
	/// counter IDs and RegisterEffectForDamageReflectionNHpRecovery with two fixed IDs;
	/// GetNetworkSyncEffectInfo reads it. Entries go in through Dictionary.Add, which throws
	/// ArgumentException when the key is already present.
	/// </summary>
	protected static Dictionary<int, Effect_Info> _networkSyncEffectInfos = new Dictionary<int, Effect_Info>();

	/// <summary>
	/// Becomes true only on the last line of LoadPreGameDatabase, after all six prepatch tables
	/// have loaded. If any load throws part way, it stays false and the next call starts again from
	/// the first table.
	/// </summary>
	public static bool isPreTableLoaded { get; protected set; }
	/// <summary>
	/// Set only when LoadGameDatabase is enumerated past its final yield. While it is false, each
	/// new enumeration runs every registration and load again from the top.
	/// </summary>
	public static bool isTableLoaded { get; protected set; }

	/// <summary>
	/// Last ID handed out by RegisterEffectInfoForNetworkSync. It starts at 0 and is
	/// pre-incremented, so the first registered effect gets 1, the second gets 2, and so on.
	/// </summary>
	protected static int networkSyncEffectID { get; set; }

	/// <summary>
	/// Looks up the effect with TryGetValue. On a miss it logs the requested ID and returns null
	/// rather than throwing, so every caller has to handle a null result.
	/// </summary>
	public static Effect_Info GetNetworkSyncEffectInfo(int effectSyncID)
	{
		Effect_Info effectInfo = null;
		if (_networkSyncEffectInfos.TryGetValue(effectSyncID, out effectInfo) == false)
		{
			Debug.Log("not found effect info by networksync id - " + effectSyncID);
			return null;
		}

		return effectInfo;
	}

	/// <summary>
	/// Runs once as the IAppInitializer hook. The random seed is taken from
	/// DateTime.Now.Millisecond, which only ranges from 0 to 999. At 10:15:42.437 the seed is 437,
	/// and the FloorToInt of that float is still 437. Two launches that land on the same
	/// millisecond value therefore produce the same UnityEngine.Random sequence.
	/// </summary>
	public void InitializeApplication()
	{
		StartLevel_Info.Clear();

		int frameRate = GameOption.maxFPS;
		// GameOption.maxFPS is copied into Unity's Application.targetFrameRate only here. A later
		// change to the option has no effect until some code assigns targetFrameRate again.
		Application.targetFrameRate = frameRate;

		// Randomize seed by current time.
		UnityEngine.Random.seed = Mathf.FloorToInt((float)System.DateTime.Now.Millisecond);
	}

	/// <summary>
	/// Loads the tables needed before patching, each from a TextAsset under the
	/// Prepatch/PreGameDatabase. prefix, all in one synchronous call. It returns immediately once
	/// isPreTableLoaded is true.
	/// </summary>
	public static void LoadPreGameDatabase()
	{
		if (isPreTableLoaded)
			return;

		// Load table string.
		{
			TextAsset textTable = ResourceManager.instance.PreloadObject<TextAsset>("Prepatch/PreGameDatabase.Table_LocaleString_Loading");
            // Only this prepatch table goes through AdditiveLoadSimpleXmlStringKeyTable. The other
            // blocks use LoadSimpleXml, or LoadSimpleXmlStringKeyTable for the string-keyed
            // console values.
            GameDatabase.AdditiveLoadSimpleXmlStringKeyTable("Table_LocaleString", "LocaleString", typeof(LocaleString), textTable.bytes);
        }

 		// Load table quote.
		{
			TextAsset textTable = ResourceManager.instance.PreloadObject<TextAsset>("Prepatch/PreGameDatabase.Table_Quote");
			// Each block below preloads its own TextAsset and passes the raw bytes to GameDatabase
			// with a table name, a second string and a record type. No IntTable or custom loader
			// is set up for these.
			GameDatabase.LoadSimpleXml("Table_Quote", "Quote", typeof(Record_Quote), textTable.bytes);
		}

		// Load table tip.
		{
			TextAsset textTable = ResourceManager.instance.PreloadObject<TextAsset>("Prepatch/PreGameDatabase.Table_Tip");
			GameDatabase.LoadSimpleXml("Table_Tip", "Tip", typeof(Record_Tip), textTable.bytes);
		}

		// Load table loading info.
		{
			TextAsset textTable = ResourceManager.instance.PreloadObject<TextAsset>("Prepatch/PreGameDatabase.Table_Loading_Info");
			GameDatabase.LoadSimpleXml("Table_Loading_Info", "LoadingInfo", typeof(Record_Loading_Info), textTable.bytes);
		}

		// Load table hero example.
		{
			TextAsset textTable = ResourceManager.instance.PreloadObject<TextAsset>("Prepatch/PreGameDatabase.Table_Hero_Example");
			GameDatabase.LoadSimpleXml("Table_Hero_Example", "Example", typeof(Record_Hero_Example), textTable.bytes);
		}

		// Load thing for configuration.
		{
			TextAsset textTable = ResourceManager.instance.PreloadObject<TextAsset>("Prepatch/PreGameDatabase.Table_PreConsole_Value");
			// Uses the same ConsoleValue record type and second string that LoadGameDatabase later
			// uses for Table_Console_Value, but under the name Table_PreConsole_Value.
			GameDatabase.LoadSimpleXmlStringKeyTable("Table_PreConsole_Value", "ConsoleValue", typeof(ConsoleValue), textTable.bytes);
		}

		isPreTableLoaded = true;
	}

	/// <summary>
	/// Nothing runs until the caller advances the enumerator. Each MoveNext then does a chunk of
	/// synchronous loading up to the next yield; for example, the step after 0.7 loads three tables
	/// before 0.74 is returned. Exceptions from the register and execute blocks are not caught
	/// here: they propagate out of MoveNext and leave isTableLoaded false.
	/// </summary>
	public static IEnumerable<float> LoadGameDatabase()
	{
		// If the tables are already loaded, the iterator yields 1 once and stops, so a caller's
		// progress loop ends after a single step.
		if (isTableLoaded)
		{
			yield return 1f;
			yield break;
		}

		// The first step yields 0 before any table work is done. The next MoveNext begins with the
		// load-info table.
		yield return 0f;

		#region Load table and loader.
		// Load table load info.
		TableBase tableLoadInfo = new IntTable();
		// Table_Load_Info is registered as a table, but its loader is not passed to
		// RegisterLoader. It is driven directly through LoadXml below, which lets its own progress
		// values flow out of this iterator.
		GameDatabase.RegisterTable("Table_Load_Info", tableLoadInfo);
		TableLoader_TableLoadInfo tableLoaderLoadInfo = new TableLoader_TableLoadInfo(tableLoadInfo);
		XmlTextReader readerLoadInfo = null;
		// Only the creation of the reader sits inside try. If preloading the asset or building the
		// stream throws, the error is logged, readerLoadInfo stays null and the parse below is
		// skipped, while every later table still loads.
		try
		{
			TextAsset textTablLoadInfo = ResourceManager.instance.PreloadObject<TextAsset>("GameDatabase.Table_TableLoadInfo");
			MemoryStream stream = new MemoryStream(textTablLoadInfo.bytes);
			readerLoadInfo = new XmlTextReader(stream);
			// With XmlResolver set to null, the XmlTextReader does not fetch external resources
			// such as DTDs or entities that the document references.
			readerLoadInfo.XmlResolver = null;
		}
		catch (Exception e)
		{
			Debug.LogError(e.ToString());
		}

		if (readerLoadInfo != null)
		{
			foreach (float loaderProgress in tableLoaderLoadInfo.LoadXml(readerLoadInfo))
			{
				// Scales the loader's own progress into the 0 to 0.7 band: a loader value of 0.5
				// is yielded as 0.35, and 1 is yielded as 0.7.
				yield return 0.7f * loaderProgress;
			}
		}
		#endregion Load table and loader.

		// The 0.7 milestone is yielded whether or not the load-info parse ran. From here on,
		// progress is a fixed constant placed after each group of tables.
		yield return 0.7f;

		#region Load table hero exp info.
		// Pattern shared by most blocks below. Create an empty IntTable and register it by name,
		// build the table-specific loader around that table, and register the loader under the
		// same name. Then pass the preloaded TextAsset bytes to ExecuteLoader with that name.
		// ExecuteLoader receives only the name and the bytes, so its name string has to match the
		// one given to RegisterLoader.
		TableBase tableHeroExpInfo = new IntTable();
		GameDatabase.RegisterTable("Table_Hero_Exp_Info", tableHeroExpInfo);
		ILoader tableLoaderHeroExpInfo = new TableLoader_HeroExpInfo(tableHeroExpInfo);
		GameDatabase.RegisterLoader("Table_Hero_Exp_Info", tableLoaderHeroExpInfo);
		TextAsset textHeroExpInfo = ResourceManager.instance.PreloadObject<TextAsset>("GameDatabase.Table_Hero_Exp_Info");
		GameDatabase.ExecuteLoader("Table_Hero_Exp_Info", textHeroExpInfo.bytes);
		#endregion Load table hero exp info.

		#region Load table hero preload info.
		TableBase tableHeroPreloadInfo = new IntTable();
		GameDatabase.RegisterTable("Table_Hero_Preload_Info", tableHeroPreloadInfo);
		ILoader tableLoaderHeroPreloadInfo = new TableLoader_HeroPreloadInfo(tableHeroPreloadInfo);
		GameDatabase.RegisterLoader("Table_Hero_Preload_Info", tableLoaderHeroPreloadInfo);
		TextAsset textHeroPreloadInfo = ResourceManager.instance.PreloadObject<TextAsset>("GameDatabase.Table_Hero_Preload_Info");
		GameDatabase.ExecuteLoader("Table_Hero_Preload_Info", textHeroPreloadInfo.bytes);
		#endregion Load table hero preload info.

		#region Load table common preload info.
		TableBase tableCommonPreloadInfo = new IntTable();
		GameDatabase.RegisterTable("Table_Common_Preload_Info", tableCommonPreloadInfo);
		ILoader tableLoaderCommonPreloadInfo = new TableLoader_CommonPreloadInfo(tableCommonPreloadInfo);
		GameDatabase.RegisterLoader("Table_Common_Preload_Info", tableLoaderCommonPreloadInfo);
		TextAsset textCommonPreloadInfo = ResourceManager.instance.PreloadObject<TextAsset>("GameDatabase.Table_Common_Preload_Info");
		GameDatabase.ExecuteLoader("Table_Common_Preload_Info", textCommonPreloadInfo.bytes);
		#endregion Load table common preload info.

		// The later milestones are 0.74, 0.78, 0.8, 0.82, 0.86, 0.88, 0.9, 0.93, 0.96 and 0.98.
		// They are constants rather than counts of finished tables, so adding or moving a block
		// does not change them.
		yield return 0.74f;

		#region Load table hero enchant exp info.
		TableBase tableHeroEnchantExpInfo = new IntTable();
		GameDatabase.RegisterTable("Table_Hero_Enchant_Exp_Info", tableHeroEnchantExpInfo);
		ILoader tableLoaderHeroEnchantExpInfo = new TableLoader_HeroEnchantExpInfo(tableHeroEnchantExpInfo);
		GameDatabase.RegisterLoader("Table_Hero_Enchant_Exp_Info", tableLoaderHeroEnchantExpInfo);
		TextAsset textHeroEnchantExpInfo = ResourceManager.instance.PreloadObject<TextAsset>("GameDatabase.Table_Hero_Enchant_Exp_Info");
		GameDatabase.ExecuteLoader("Table_Hero_Enchant_Exp_Info", textHeroEnchantExpInfo.bytes);
		#endregion Load table hero enchant exp info.

		yield return 0.78f;

		#region Load table hero enchant material exp info.
		TableBase tableHeroEnchantMaterialExpInfo = new IntTable();
		GameDatabase.RegisterTable("Table_Hero_Enchant_Material_Exp_Info", tableHeroEnchantMaterialExpInfo);
		ILoader tableLoaderHeroEnchantMaterialExpInfo = new TableLoader_HeroEnchantMaterialExpInfo(tableHeroEnchantMaterialExpInfo);
		GameDatabase.RegisterLoader("Table_Hero_Enchant_Material_Exp_Info", tableLoaderHeroEnchantMaterialExpInfo);
		TextAsset textHeroEnchantMaterialExpInfo = ResourceManager.instance.PreloadObject<TextAsset>("GameDatabase.Table_Hero_Enchant_Material_Exp_Info");
		GameDatabase.ExecuteLoader("Table_Hero_Enchant_Material_Exp_Info", textHeroEnchantMaterialExpInfo.bytes);
		#endregion Load table hero enchant material exp info.

		#region Load table hero evolution info.
		TableBase tableHeroEvolutionInfo = new IntTable();
		GameDatabase.RegisterTable("Table_Hero_Evolution_Info", tableHeroEvolutionInfo);
		ILoader tableLoaderHeroEvolutionInfo = new TableLoader_HeroEvolutionInfo(tableHeroEvolutionInfo);
		GameDatabase.RegisterLoader("Table_Hero_Evolution_Info", tableLoaderHeroEvolutionInfo);
		TextAsset textHeroEvolutionInfo = ResourceManager.instance.PreloadObject<TextAsset>("GameDatabase.Table_Hero_Evolution_Info");
		GameDatabase.ExecuteLoader("Table_Hero_Evolution_Info", textHeroEvolutionInfo.bytes);
		#endregion Load table hero evolution info.

		#region Load table hero transcend info.
		TableBase tableHeroTranscendInfo = new IntTable();
		// The table, loader, asset and ExecuteLoader all use the bare name
		// TranscendenceConfiguration, without the Table_ prefix used by most neighbouring tables.
		GameDatabase.RegisterTable("TranscendenceConfiguration", tableHeroTranscendInfo);
		ILoader tableLoaderHeroTranscendInfo = new TableLoader_HeroTranscendInfo(tableHeroTranscendInfo);
		GameDatabase.RegisterLoader("TranscendenceConfiguration", tableLoaderHeroTranscendInfo);
		TextAsset textHeroTranscendInfo = ResourceManager.instance.PreloadObject<TextAsset>("GameDatabase.TranscendenceConfiguration");
		GameDatabase.ExecuteLoader("TranscendenceConfiguration", textHeroTranscendInfo.bytes);
		#endregion Load table hero transcend info.

		yield return 0.8f;

		#region Load table hero price info.
		TextAsset textHeroPriceInfo = ResourceManager.instance.PreloadObject<TextAsset>("GameDatabase.Table_Hero_Price_Info");
		// This table and the other LoadSimpleXml tables in this method need no IntTable, ILoader
		// or ExecuteLoader step. The record type given here is the only type information passed.
		GameDatabase.LoadSimpleXml("Table_Hero_Price_Info", "HeroPriceInfo", typeof(Record_Hero_Price_Info), textHeroPriceInfo.bytes);
		#endregion Load table hero price info.

		#region Load table hero random level up price info.
		TableBase tableHeroRandomLvUpPriceInfo = new IntTable();
		GameDatabase.RegisterTable("Table_Hero_Random_LvUp_Price_Info", tableHeroRandomLvUpPriceInfo);
		ILoader tableLoaderHeroRandomLvUpPriceInfo = new TableLoader_HeroRandomLvUpPriceInfo(tableHeroRandomLvUpPriceInfo);
		GameDatabase.RegisterLoader("Table_Hero_Random_LvUp_Price_Info", tableLoaderHeroRandomLvUpPriceInfo);
		TextAsset textHeroRandomLvUpPriceInfo = ResourceManager.instance.PreloadObject<TextAsset>("GameDatabase.Table_Hero_Random_LvUp_Price_Info");
		GameDatabase.ExecuteLoader("Table_Hero_Random_LvUp_Price_Info", textHeroRandomLvUpPriceInfo.bytes);
		#endregion Load table hero random level up price info.

		yield return 0.82f;

		#region Load table quest info.
		TableBase tableQuestInfo = new IntTable();
		GameDatabase.RegisterTable("Table_Quest_Info", tableQuestInfo);
		ILoader tableLoaderQuestInfo = new TableLoader_QuestInfo(tableQuestInfo);
		GameDatabase.RegisterLoader("Table_Quest_Info", tableLoaderQuestInfo);
		TextAsset textQuestInfo = ResourceManager.instance.PreloadObject<TextAsset>("GameDatabase.Table_Quest_Info");
		GameDatabase.ExecuteLoader("Table_Quest_Info", textQuestInfo.bytes);
		#endregion Load table quest info.

		#region Load table daily quest info.
		TableBase tableDailyQuestInfo = new IntTable();
		GameDatabase.RegisterTable("Table_Quest_Daily_Info", tableDailyQuestInfo);
		// The daily, illust and guild quest tables each get their own IntTable and their own
		// TableLoader_QuestInfo instance. The same loader type therefore fills four separate
		// tables under four names.
		ILoader tableLoaderDailyQuestInfo = new TableLoader_QuestInfo(tableDailyQuestInfo);
		GameDatabase.RegisterLoader("Table_Quest_Daily_Info", tableLoaderDailyQuestInfo);
		TextAsset textDailyQuestInfo = ResourceManager.instance.PreloadObject<TextAsset>("GameDatabase.Table_Quest_Daily_Info");
		GameDatabase.ExecuteLoader("Table_Quest_Daily_Info", textDailyQuestInfo.bytes);
		#endregion Load table daily quest info.

		#region Load table illust quest info.
		TableBase tableIllustQuestInfo = new IntTable();
		GameDatabase.RegisterTable("Table_Quest_Illust_Info", tableIllustQuestInfo);
		ILoader tableLoaderIllustQuestInfo = new TableLoader_QuestInfo(tableIllustQuestInfo);
		GameDatabase.RegisterLoader("Table_Quest_Illust_Info", tableLoaderIllustQuestInfo);
		TextAsset textIllustQuestInfo = ResourceManager.instance.PreloadObject<TextAsset>("GameDatabase.Table_Quest_Illust_Info");
		GameDatabase.ExecuteLoader("Table_Quest_Illust_Info", textIllustQuestInfo.bytes);
		#endregion Load table illust quest info.

		#region Load table guild quest info.
		TableBase tableGuildQuestInfo = new IntTable();
		GameDatabase.RegisterTable("Table_Quest_Guild_Info", tableGuildQuestInfo);
		ILoader tableLoaderGuildQuestInfo = new TableLoader_QuestInfo(tableGuildQuestInfo);
		GameDatabase.RegisterLoader("Table_Quest_Guild_Info", tableLoaderGuildQuestInfo);
		TextAsset textGuildQuestInfo = ResourceManager.instance.PreloadObject<TextAsset>("GameDatabase.Table_Quest_Guild_Info");
		GameDatabase.ExecuteLoader("Table_Quest_Guild_Info", textGuildQuestInfo.bytes);
		#endregion Load table guild quest info.

		#region Load table level info.
		TableBase tableLevelInfo = new IntTable();
		GameDatabase.RegisterTable("Table_Level_Info", tableLevelInfo);
		ILoader tableLoaderLevelInfo = new TableLoader_LevelInfo(tableLevelInfo);
		GameDatabase.RegisterLoader("Table_Level_Info", tableLoaderLevelInfo);
		TextAsset textLevelInfo = ResourceManager.instance.PreloadObject<TextAsset>("GameDatabase.Table_Level_Info");
		GameDatabase.ExecuteLoader("Table_Level_Info", textLevelInfo.bytes);
		#endregion Load table level info.

		#region Load table user exp info.
		TextAsset textUserExpInfo = ResourceManager.instance.PreloadObject<TextAsset>("GameDatabase.Table_User_Exp_Info");
		GameDatabase.LoadSimpleXml("Table_User_Exp_Info", "UserExpInfo", typeof(Record_User_Exp_Info), textUserExpInfo.bytes);
		#endregion Load table user exp info.

		#region Load extension status info.
		TextAsset textUserLvExtensionInfo = ResourceManager.instance.PreloadObject<TextAsset>("GameDatabase.Table_UserLv_Extension_Info");
		// The table name Table_UserLv_Extension_Info and the second string ExtensionStatus differ.
		// Each must be kept as written when editing.
		GameDatabase.LoadSimpleXml("Table_UserLv_Extension_Info", "ExtensionStatus", typeof(Record_UserLv_Extension_Info), textUserLvExtensionInfo.bytes);
		#endregion Load extension status info.

		yield return 0.86f;

		#region Load table stage info.
		TableBase tableAppearInfo = new IntTable();
		// The table, loader and asset here all use the name Table_Stage_Appear_Info.
		GameDatabase.RegisterTable("Table_Stage_Appear_Info", tableAppearInfo);
		ILoader tableLoaderAppearInfo = new TableLoader_StageAppearInfo(tableAppearInfo);
		GameDatabase.RegisterLoader("Table_Stage_Appear_Info", tableLoaderAppearInfo);
		TextAsset textAppearInfo = ResourceManager.instance.PreloadObject<TextAsset>("GameDatabase.Table_Stage_Appear_Info");
		GameDatabase.ExecuteLoader("Table_Stage_Appear_Info", textAppearInfo.bytes);
		#endregion Load table stage info.

		yield return 0.88f;

		#region Load table arena reward.
		TextAsset textArenaReward = ResourceManager.instance.PreloadObject<TextAsset>("GameDatabase.Table_Arena_Reward");
		GameDatabase.LoadSimpleXml("Table_Arena_Reward", "ArenaReward", typeof(Record_ArenaReward), textArenaReward.bytes);
		#endregion Load table arena reward.

		#region Load table arena keep win price.
		TextAsset textArenaKeepWinPrice = ResourceManager.instance.PreloadObject<TextAsset>("GameDatabase.Table_Arena_KeepWin_Price");
		GameDatabase.LoadSimpleXml("Table_Arena_KeepWin_Price", "ArenaKeepWinPrice", typeof(Record_ArenaKeepWinPrice), textArenaKeepWinPrice.bytes);
		#endregion Load table arena keep win price.

		#region Load table arena weekly reward
		TextAsset textArenaWeeklyReward = ResourceManager.instance.PreloadObject<TextAsset>("GameDatabase.Table_Arena_WeeklyReward");
		// The arena, wave and monster arena reward tables from here to the 0.9 milestone all use
		// LoadSimpleXml, each with its own asset, table name and record type.
		GameDatabase.LoadSimpleXml("Table_Arena_WeeklyReward", "ArenaWeeklyReward", typeof(Record_ArenaWeeklyReward), textArenaWeeklyReward.bytes);
		#endregion Load table arena weekly reward
		#region Load table Wave weekly reward
		TextAsset textWaveWeeklyReward = ResourceManager.instance.PreloadObject<TextAsset>("GameDatabase.Table_Wave_WeeklyReward");
		GameDatabase.LoadSimpleXml("Table_Wave_WeeklyReward", "WaveWeeklyReward", typeof(Record_WaveWeeklyReward), textWaveWeeklyReward.bytes);
		#endregion Load table Wave weekly reward

		#region Load table Wave Complete reward
		TextAsset textWaveCompleteReward = ResourceManager.instance.PreloadObject<TextAsset>("GameDatabase.Table_Wave_CompleteReward");
		GameDatabase.LoadSimpleXml("Table_Wave_CompleteReward", "WaveCompleteReward", typeof(Record_WaveCompleteReward), textWaveCompleteReward.bytes);
		#endregion Load table Wave Complete reward

		#region Load table about info.
		TextAsset textAboutInfo = ResourceManager.instance.PreloadObject<TextAsset>("GameDatabase.Table_About_Info");
		GameDatabase.LoadSimpleXml("Table_About_Info", "AboutInfo", typeof(Record_AboutInfo), textAboutInfo.bytes);
		#endregion Load table about info.

		#region Load table monster arena reward.
		TextAsset textMonsterArenaReward = ResourceManager.instance.PreloadObject<TextAsset>("GameDatabase.Table_Monster_Arena_Reward");
		GameDatabase.LoadSimpleXml("Table_Monster_Arena_Reward", "MonsterArenaReward", typeof(Record_MonsterArenaReward), textMonsterArenaReward.bytes);
		#endregion Load table mosnter arena reward.

		#region Load table monster arena weekly reward.
		TextAsset textMonsterArenaWeeklyReward = ResourceManager.instance.PreloadObject<TextAsset>("GameDatabase.Table_Monster_Arena_WeeklyReward");
		GameDatabase.LoadSimpleXml("Table_Monster_Arena_WeeklyReward", "MonsterArenaWeeklyReward", typeof(Record_MonsterWeeklyReward), textMonsterArenaWeeklyReward.bytes);
		#endregion Load table monster arena weekly reward.

		#region Load table arena net weekly reward.
		TextAsset textArenaNetWeeklyReward = ResourceManager.instance.PreloadObject<TextAsset>("GameDatabase.Table_Arena_Net_WeeklyReward");
		GameDatabase.LoadSimpleXml("Table_Arena_Net_WeeklyReward", "ArenaNetWeeklyReward", typeof(Record_ArenaNetWeeklyReward), textArenaNetWeeklyReward.bytes);
		#endregion Load table arena net weekly reward.

		#region Load table arena net league month reward.
		TextAsset textArenaNetLeagueMonthReward = ResourceManager.instance.PreloadObject<TextAsset>("GameDatabase.Table_ArenaNet_League_MonthReward");
		GameDatabase.LoadSimpleXml("Table_ArenaNet_League_MonthReward", "ArenaNetLeagueMonthReward", typeof(Record_ArenaNetLeagueMonthReward), textArenaNetLeagueMonthReward.bytes);
		#endregion Load table arena net league month reward.

		yield return 0.9f;

		#region Load table shop info.
		TableBase tableShopInfo = new IntTable();
		GameDatabase.RegisterTable("Table_Shop_Info", tableShopInfo);
		// Shop, guild shop, guild giant boss, rune cost, first reward, tower, guild dungeon, slang
		// and package list blocks all follow the register-table, register-loader, execute pattern.
		ILoader tableLoaderShopInfo = new TableLoader_ShopInfo(tableShopInfo);
		GameDatabase.RegisterLoader("Table_Shop_Info", tableLoaderShopInfo);
		TextAsset textShopInfo = ResourceManager.instance.PreloadObject<TextAsset>("GameDatabase.Table_Shop_Info");
		GameDatabase.ExecuteLoader("Table_Shop_Info", textShopInfo.bytes);
		#endregion Load table shop info.

		#region Load table guild shop info.
		TableBase tableGuildShopInfo = new IntTable();
		GameDatabase.RegisterTable("Table_Guild_Shop_Info", tableGuildShopInfo);
		ILoader tableLoaderGuildShopInfo = new TableLoader_GuildShopInfo(tableGuildShopInfo);
		GameDatabase.RegisterLoader("Table_Guild_Shop_Info", tableLoaderGuildShopInfo);
		TextAsset textGuildShopInfo = ResourceManager.instance.PreloadObject<TextAsset>("GameDatabase.Table_Guild_Shop_Info");
		GameDatabase.ExecuteLoader("Table_Guild_Shop_Info", textGuildShopInfo.bytes);
		#endregion Load table guild shop info.

		#region Load table guild giant boss reward info.
		TableBase tableGuildGiantBossDropReward = new IntTable();
		GameDatabase.RegisterTable("Table_GuildGiantBossDropReward_Info", tableGuildGiantBossDropReward);
		ILoader tableLoaderGuildGiantBossDropRewardInfo = new TableLoader_GuildGiantBossDropReward(tableGuildGiantBossDropReward);
		GameDatabase.RegisterLoader("Table_GuildGiantBossDropReward_Info", tableLoaderGuildGiantBossDropRewardInfo);
		// The asset is named Table_GuildGiantBoss_Reward, while the table and loader are
		// registered as Table_GuildGiantBossDropReward_Info. Only the registered name is passed to
		// ExecuteLoader.
		TextAsset textGuildGiantBossDropInfo = ResourceManager.instance.PreloadObject<TextAsset>("GameDatabase.Table_GuildGiantBoss_Reward");
		GameDatabase.ExecuteLoader("Table_GuildGiantBossDropReward_Info", textGuildGiantBossDropInfo.bytes);
		#endregion Load table guild giant boss drop info.

		#region Load table rune cost info.
		TableBase tableRuneCostInfo = new IntTable();
		GameDatabase.RegisterTable("Table_Rune_Cost_Info", tableRuneCostInfo);
		ILoader tableLoaderRuneCostInfo = new TableLoader_RuneCostInfo(tableRuneCostInfo);
		GameDatabase.RegisterLoader("Table_Rune_Cost_Info", tableLoaderRuneCostInfo);
		TextAsset textRuneCostInfo = ResourceManager.instance.PreloadObject<TextAsset>("GameDatabase.Table_Rune_Cost_Info");
		GameDatabase.ExecuteLoader("Table_Rune_Cost_Info", textRuneCostInfo.bytes);
		#endregion Load table rune cost info.

		#region Load table rune convert cost info.
		TextAsset textRuneConvertCostInfo = ResourceManager.instance.PreloadObject<TextAsset>("GameDatabase.Table_Rune_ConvertCost_Info");
		// Rune convert costs go through LoadSimpleXml, while rune costs just above use a dedicated
		// loader and IntTable.
		GameDatabase.LoadSimpleXml("Table_Rune_ConvertCost_Info", "ConvertCostInfo", typeof(Record_Rune_ConvertCost_Info), textRuneConvertCostInfo.bytes);
		#endregion Load table rune convert cost info.

		#region RoundBuffInfo
		TextAsset textRoundBuffInfo = ResourceManager.instance.PreloadObject<TextAsset>("GameDatabase.Table_RoundBuffInfoList");
		GameDatabase.LoadSimpleXml("Table_RoundBuffInfoList", "RoundBuffInfo", typeof(Record_RoundBuffInfo), textRoundBuffInfo.bytes);

		#endregion RoundBuffInfo

		#region TeamDeckEffectInfo
		TextAsset textTeamDeckEffectInfo = ResourceManager.instance.PreloadObject<TextAsset>("GameDatabase.Table_TeamDeckEffect_Info");
		GameDatabase.LoadSimpleXml("Table_TeamDeckEffect_Info", "TeamDeckEffect_Info", typeof(Record_TeamDeckEffect_Info), textTeamDeckEffectInfo.bytes);
		#endregion TeamDeckEffectInfo

		yield return 0.93f;

		#region Load table first reward info.
		TableBase tableFirstRewardInfo = new IntTable();
		GameDatabase.RegisterTable("Table_FirstReward_Info", tableFirstRewardInfo);
		ILoader tableLoaderFirstRewardInfo = new TableLoader_FirstRewardInfo(tableFirstRewardInfo);
		GameDatabase.RegisterLoader("Table_FirstReward_Info", tableLoaderFirstRewardInfo);
		// The asset MissionFirstRewardTable feeds the table and loader registered as
		// Table_FirstReward_Info.
		TextAsset textFirstRewardInfo = ResourceManager.instance.PreloadObject<TextAsset>("GameDatabase.MissionFirstRewardTable");
		GameDatabase.ExecuteLoader("Table_FirstReward_Info", textFirstRewardInfo.bytes);
		#endregion Load table first reward info.

		#region Load tower reward info.
		TableBase tableTowerRewardInfo = new IntTable();
		GameDatabase.RegisterTable("Table_TowerReward", tableTowerRewardInfo);
		ILoader tableLoaderTowerRewardInfo = new TableLoader_Tower(tableTowerRewardInfo);
		GameDatabase.RegisterLoader("Table_TowerReward", tableLoaderTowerRewardInfo);
		TextAsset textTowerRewardInfo = ResourceManager.instance.PreloadObject<TextAsset>("GameDatabase.Table_TowerReward");
		GameDatabase.ExecuteLoader("Table_TowerReward", textTowerRewardInfo.bytes);
		#endregion Load tower reward info.

		#region GuildDungeon

		TableBase tableGuildDungeonRewardInfo = new IntTable();
		GameDatabase.RegisterTable("Table_GuildDungeonReward", tableGuildDungeonRewardInfo);
		ILoader tableLoaderGuildDungeonRewardInfo = new TableLoader_GuildDungeon(tableGuildDungeonRewardInfo);
		GameDatabase.RegisterLoader("Table_GuildDungeonReward", tableLoaderGuildDungeonRewardInfo);
		TextAsset textGuildDungeonRewardInfo = ResourceManager.instance.PreloadObject<TextAsset>("GameDatabase.Table_GuildDungeonReward");
		GameDatabase.ExecuteLoader("Table_GuildDungeonReward", textGuildDungeonRewardInfo.bytes);

		#endregion GuildDungeon

		#region Load slang info.
		TableBase tableSlangtInfo = new IntTable();
		GameDatabase.RegisterTable("Table_Slang_Info", tableSlangtInfo);
		ILoader tableLoaderSlangtInfo = new TableLoader_Slang(tableSlangtInfo);
		GameDatabase.RegisterLoader("Table_Slang_Info", tableLoaderSlangtInfo);
		// The asset Table_Slangs feeds the table and loader registered as Table_Slang_Info.
		TextAsset textSlangInfo = ResourceManager.instance.PreloadObject<TextAsset>("GameDatabase.Table_Slangs");
		GameDatabase.ExecuteLoader("Table_Slang_Info", textSlangInfo.bytes);
		#endregion Load slang info.

		#region Load table package list info.

		TableBase tablePackageListInfo = new IntTable();
		// PackageList is used without the Table_ prefix, as the same string for the table, the
		// loader, the asset and ExecuteLoader.
		GameDatabase.RegisterTable("PackageList", tablePackageListInfo);
		ILoader tableLoaderPackageListInfo = new TableLoader_PackageListInfo(tablePackageListInfo);
		GameDatabase.RegisterLoader("PackageList", tableLoaderPackageListInfo);
		TextAsset textPackageListInfo = ResourceManager.instance.PreloadObject<TextAsset>("GameDatabase.PackageList");
		GameDatabase.ExecuteLoader("PackageList", textPackageListInfo.bytes);

		#endregion Load table package list info.


		yield return 0.96f;

		#region Load table popup shop info.
		TableBase tablePopupShopInfo = new IntTable();
		GameDatabase.RegisterTable("Table_PopupShop_Info", tablePopupShopInfo);
		ILoader tableLoaderPopupShopInfo = new TableLoader_PopupShopInfo(tablePopupShopInfo);
		GameDatabase.RegisterLoader("Table_PopupShop_Info", tableLoaderPopupShopInfo);
		TextAsset textPopupInfo = ResourceManager.instance.PreloadObject<TextAsset>("GameDatabase.Table_PopupShop_Info");
		GameDatabase.ExecuteLoader("Table_PopupShop_Info", textPopupInfo.bytes);
		#endregion Load table popup shop info.

		#region Load table configuration value info.
		TextAsset textConsoleValue = ResourceManager.instance.PreloadObject<TextAsset>("GameDatabase.Table_Console_Value");
		// Same ConsoleValue record type and string-key load as Table_PreConsole_Value in
		// LoadPreGameDatabase, here stored under the name Table_Console_Value.
		GameDatabase.LoadSimpleXmlStringKeyTable("Table_Console_Value", "ConsoleValue", typeof(ConsoleValue), textConsoleValue.bytes);
		#endregion Load table configuration value info.

		yield return 0.98f;

		#region Clan Configuration

		TableBase tableClanConfiguration = new IntTable();
		GameDatabase.RegisterTable("Table_ClanConfiguration", tableClanConfiguration);
		ILoader tableLoaderClanConfiguration = new TableLoader_ClanConfiguration(tableClanConfiguration);
		GameDatabase.RegisterLoader("Table_ClanConfiguration", tableLoaderClanConfiguration);
		TextAsset textClanConfiguration = ResourceManager.instance.PreloadObject<TextAsset>("GameDatabase.Table_ClanConfiguration");
		GameDatabase.ExecuteLoader("Table_ClanConfiguration", textClanConfiguration.bytes);

		#endregion Clan Configuration

		#region SoulStone Hero List
		TableBase tableSoulStoneHeroList = new IntTable();
		GameDatabase.RegisterTable("Table_SoulStone_Hero_List", tableSoulStoneHeroList);
		ILoader tableLoaderSoulStoneHeroList = new TableLoader_SoulStoneHeroList(tableSoulStoneHeroList);
		GameDatabase.RegisterLoader("Table_SoulStone_Hero_List", tableLoaderSoulStoneHeroList);
		TextAsset textSoulStoneHeroList = ResourceManager.instance.PreloadObject<TextAsset>("GameDatabase.Table_SoulStone_Hero_List");
		GameDatabase.ExecuteLoader("Table_SoulStone_Hero_List", textSoulStoneHeroList.bytes);
		#endregion SoulStone Hero List

		// Progress reaches 1 here, but the VIP, essence stamp and arena net league rank tables
		// still load after it. A caller that stops enumerating at the first value of 1 skips them
		// and leaves isTableLoaded false.
		yield return 1f;

		#region Vip Info
		TableBase tableVipInfo = new IntTable();
		// Table_Vip_info is spelled with a lower-case info in all four places. Code that looks
		// this table up must use that exact spelling.
		GameDatabase.RegisterTable("Table_Vip_info", tableVipInfo);
		ILoader tableLoaderVipInfo = new TableLoader_VipInfo(tableVipInfo);
		GameDatabase.RegisterLoader("Table_Vip_info", tableLoaderVipInfo);
		TextAsset textVipInfo = ResourceManager.instance.PreloadObject<TextAsset>("GameDatabase.Table_Vip_info");
		GameDatabase.ExecuteLoader("Table_Vip_info", textVipInfo.bytes);
		#endregion Vip Info

		yield return 1f;

		#region Essence Stamp Extract Cost

		TextAsset textHeroEssenceStampPriceInfo = ResourceManager.instance.PreloadObject<TextAsset>("GameDatabase.Table_Hero_EssenceStamp_Price_Info");
		// The essence stamp price and essence stamp info tables load through LoadSimpleXml with
		// the record types named here.
		GameDatabase.LoadSimpleXml("Table_Hero_EssenceStamp_Price_Info", "HeroEssenceStampPriceInfo", typeof(Record_HeroEssenceStampPriceInfo), textHeroEssenceStampPriceInfo.bytes);

		#endregion Essence Stamp Extract Cost

		yield return 1f;

		#region Essence Stamp Table

		TextAsset textHeroHeroEssenceStampInfo = ResourceManager.instance.PreloadObject<TextAsset>("GameDatabase.Table_Hero_EssenceStamp_Info");
		GameDatabase.LoadSimpleXml("Table_Hero_EssenceStamp_Info", "HeroEssenceStampInfo", typeof(Record_HeroEssenceStempInfo), textHeroHeroEssenceStampInfo.bytes);

		#endregion Essence Stamp Table

		TextAsset tableArenaNetLeagueRankInfo = ResourceManager.instance.PreloadObject<TextAsset>("GameDatabase.Table_Arena_Net_League_Rank_Info");
		// The league rank table is loaded with the second string Rank, and its asset name matches
		// the table name.
		GameDatabase.LoadSimpleXml("Table_Arena_Net_League_Rank_Info", "Rank", typeof(Record_ArenaNetLeagueRankInfo), tableArenaNetLeagueRankInfo.bytes);

		// The last value yielded is 0.99. The flag below is set only on the MoveNext that follows
		// this yield, which a foreach over the iterator performs.
		yield return 0.99f;
		isTableLoaded = true;
	}

	/// <summary>
	/// Gives the effect the next counter ID and indexes it: with the counter at 4, the effect
	/// receives 5. Calling this again for the same Effect_Info assigns a fresh ID and leaves its
	/// earlier ID still mapped to the same object.
	/// </summary>
	public static void RegisterEffectInfoForNetworkSync(Effect_Info effectInfo)
	{
		effectInfo.NetworkSyncID = ++networkSyncEffectID;
		// NetworkSyncID is nullable. It was assigned on the line above, so .Value is present here.
		_networkSyncEffectInfos.Add(effectInfo.NetworkSyncID.Value, effectInfo);
	}

	/// <summary>
	/// Adds two effect templates with fixed sync IDs 2147483617 and 2147483619, which are 30 and 28
	/// below int.MaxValue. Counter IDs from RegisterEffectInfoForNetworkSync start at 1 and stay
	/// below these unless the counter climbs that far. Both entries use Dictionary.Add, so a second
	/// call to this method throws on the first duplicate key.
	/// </summary>
	public static void RegisterEffectForDamageReflectionNHpRecovery()
	{
		// Status에서 정의하기 때문에 0으로 설정.
		Effect_Info effectInfoForDamageReflection = new Effect_Info();
		effectInfoForDamageReflection.Type = Effect_Info.eType.active;
		effectInfoForDamageReflection.SrcFormula = Effect_Info.eFormula.target;
		effectInfoForDamageReflection.SrcValueName = Formula.eValue.srcvalue;
		effectInfoForDamageReflection.SrcValue = 0f;
		// Max and min source rates are both 1, and the HP recovery template uses the same two
		// values.
		effectInfoForDamageReflection.SrcValue_Max_Rate = 1f;
		effectInfoForDamageReflection.SrcValue_Min_Rate = 1f;
		// For damage reflection the destination formula is the target. The HP recovery template
		// below differs only in DestFormula, DestValueName and its fixed ID.
		effectInfoForDamageReflection.DestFormula = Effect_Info.eFormula.target;
		effectInfoForDamageReflection.DestValueName = Formula.eValue.hp_damagereflection;
		effectInfoForDamageReflection.NetworkSyncID = 2147483617;
		_networkSyncEffectInfos.Add(effectInfoForDamageReflection.NetworkSyncID.Value, effectInfoForDamageReflection);

		// Status에서 정의하기 때문에 0으로 설정.
		Effect_Info effectInfoForHpRecovery = new Effect_Info();
		effectInfoForHpRecovery.Type = Effect_Info.eType.active;
		effectInfoForHpRecovery.SrcFormula = Effect_Info.eFormula.target;
		effectInfoForHpRecovery.SrcValueName = Formula.eValue.srcvalue;
		effectInfoForHpRecovery.SrcValue = 0f;
		effectInfoForHpRecovery.SrcValue_Max_Rate = 1f;
		effectInfoForHpRecovery.SrcValue_Min_Rate = 1f;
		// Unlike the reflection template, the HP recovery destination is the caster rather than
		// the target, with hp_recoveryPerDamage as its destination value.
		effectInfoForHpRecovery.DestFormula = Effect_Info.eFormula.caster;
		effectInfoForHpRecovery.DestValueName = Formula.eValue.hp_recoveryPerDamage;
		effectInfoForHpRecovery.NetworkSyncID = 2147483619;
		_networkSyncEffectInfos.Add(effectInfoForHpRecovery.NetworkSyncID.Value, effectInfoForHpRecovery);
	}
}
