/*
 * Checks that the tables shipped in the source tree load through the same sequence the patcher
 * uses. It zips the shipped bundle folders into a temp persistent data path, loads the two locale
 * files additively, then the pre-game database, then the full game database. Along the way it
 * asserts lookups and collects any error or exception logs. A second test checks that SecureInt
 * keeps its value through implicit and explicit conversions, comparisons and addition.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GameKernel;
using ICSharpCode.SharpZipLib.Zip;
using UnityEngine;
using Xunit;

public class TableTests
{
	[Fact]
	public void ShippedTablesLoadAsThePatcherLoadsThem()
	{
		EngineHost.Reset();
		string root = Program.FindRoot();
		Program.Setup(root);
		// The bundles where the patch download leaves them (dataPath/_Data on Windows), from the shipped folders.
		EngineHost.DataPath = Path.Combine(Path.GetTempPath(), "tabletests");
		EngineHost.PersistentDataPath = Path.Combine(EngineHost.DataPath, "_Data");
		string bundles = Path.Combine(root, "src", "AssetBundles");
		Directory.CreateDirectory(Path.Combine(EngineHost.PersistentDataPath, "Prepatch"));
		// With recurse set to false and no filter, only the files at the top level of each folder
		// go into the archive.
		new FastZip().CreateZip(Path.Combine(EngineHost.PersistentDataPath, "Prepatch", "PreGameDatabase.assetbundle"), Path.Combine(bundles, "Prepatch", "PreGameDatabase"), false, null);
		new FastZip().CreateZip(Path.Combine(EngineHost.PersistentDataPath, "GameDatabase.assetbundle"), Path.Combine(bundles, "GameDatabase"), false, null);
		EngineHost.LoadFirstScene("TableTest");
		new GameObject("RootScript").AddComponent<RootScript>();
		var errors = new List<string>();
		// The callback records only Error and Exception entries, so Assert.Empty below fails on
		// any error logged during loading.
		Application.RegisterLogCallback((text, stack, type) => { if (type == LogType.Error || type == LogType.Exception) errors.Add(text); });

		// Patcher.Awake: the two Resources locale files go additively into one table.
		foreach (string name in new[] { "GameDatabase/Table_LocaleString_System", "GameDatabase/PatchMessage_LocaleString_System" })
			GameDatabase.AdditiveLoadSimpleXmlStringKeyTable("Table_LocaleString", "LocaleString", typeof(LocaleString), ResourceManager.instance.CreateObject<TextAsset>(name, null, Vector3.zero).bytes);
		string system = LocaleString.Find("System.Patch.State.LoadingData");
		Assert.False(string.IsNullOrEmpty(system));

		TableLoading.LoadPreGameDatabase();
		Assert.Equal("Loading", LocaleString.Find("Loading.Title"));
		// The system locale string loaded first must be unchanged after the pre-game load, which
		// shows that the later load did not replace the earlier entries.
		Assert.Equal(system, LocaleString.Find("System.Patch.State.LoadingData"));
		Assert.NotNull(GameDatabase.FindRecord("Table_Quote", 1) as Record_Quote);

		// ToList runs the returned sequence to its end, so every loading step executes before the
		// checks.
		TableLoading.LoadGameDatabase().ToList();
		Assert.True(TableLoading.isTableLoaded);
		Assert.Empty(errors);
		var hero = (Record_Hero_Info)GameDatabase.FindRecord(GameDatabase.DefaultTable.Table_Hero_Info, 1001);
		Assert.NotNull(GameDatabase.FindRecord(GameDatabase.DefaultTable.Table_Skill_Info, 12));
		Assert.Equal(11001, hero.EvolutionIndex); // record 1001 + 10000, the Paladin
		// An unknown record, and below it an unknown table, must give null rather than throw.
		Assert.Null(GameDatabase.FindRecord("Table_Hero_Info", 99999));
		Assert.Null(GameDatabase.FindRecord("Table_NoSuchTable", 1));
		foreach (int buff in new[] { 1, 2, 3 })
			Assert.NotNull(GameDatabase.FindRecord("Table_RoundBuffInfoList", buff));
		Assert.NotNull(GameDatabase.FindRecord("Table_Common_Preload_Info", 0));
		Assert.NotEmpty(GameDatabase.FindTable("Table_Vip_info").Values);
	}

	[Fact]
	public void SecureIntKeepsItsValueThroughTheConversions()
	{
		SecureInt unset = null;
		Assert.True(SecureNumberBase<int>.IsNull(unset));
		// 41 converts to int, is set back as 42, compares equal to 42 and greater than 7, and
		// adding the int 10000 gives 10042.
		SecureInt wins = (SecureInt)41;
		int asInt = wins;
		wins.Value = asInt + 1;
		Assert.Equal(42, (int)wins);
		Assert.Equal(0, wins.CompareTo((SecureInt)42));
		Assert.True(wins.CompareTo((SecureInt)7) > 0);
		Assert.Equal(42 + 10000, wins + 10000);
	}
}
