using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace GameKernel
{
	/// <summary>
	/// Marker for one row of a table.
	/// </summary>
	public interface IRecord
	{
	}

	/// <summary>
	/// Fills a table from the bytes of one XML file.
	/// </summary>
	public interface ILoader
	{
		Exception LastException { get; }
		bool LoadBuffer(byte[] buffer);
	}

	/// <summary>
	/// Records by key; Values keeps insertion order, and a repeated key replaces the record in place.
	/// </summary>
	public class TableBase
	{
		private readonly Dictionary<object, int> m_positions = new Dictionary<object, int>();
		private readonly List<IRecord> m_values = new List<IRecord>();

		public List<IRecord> Values { get { return m_values; } }

		public void Insert(int key, IRecord record) { insert(key, record); }
		public void Insert(string key, IRecord record) { insert(key, record); }

		public IRecord Find(int key) { return find(key); }
		public IRecord Find(string key) { return key == null ? null : find(key); }

		private void insert(object key, IRecord record)
		{
			int position;
			if (m_positions.TryGetValue(key, out position))
			{
				m_values[position] = record;
				return;
			}
			m_positions.Add(key, m_values.Count);
			m_values.Add(record);
		}

		private IRecord find(object key)
		{
			int position;
			return m_positions.TryGetValue(key, out position) ? m_values[position] : null;
		}
	}

	public class IntTable : TableBase
	{
	}

	public class StringKeyTable : TableBase
	{
	}

	/// <summary>
	/// The registry of every loaded table and of the loaders that fill them.
	/// </summary>
	public static class GameDatabase
	{
		public static class DefaultTable
		{
			public const string Table_Hero_Info = "Table_Hero_Info";
			public const string Table_Skill_Info = "Table_Skill_Info";
			public const string Table_Hero_Resist_Info = "Table_Hero_Resist_Info";
			public const string Table_Fx_Info = "Table_Fx_Info";
			public const string Table_LocaleString = "Table_LocaleString";
			public const string Table_Console_Value = "Table_Console_Value";
			public const string Table_PreConsole_Value = "Table_PreConsole_Value";
		}

		private static readonly Dictionary<string, TableBase> s_tables = new Dictionary<string, TableBase>();
		private static readonly Dictionary<string, ILoader> s_loaders = new Dictionary<string, ILoader>();

		public static void RegisterTable(string name, TableBase table)
		{
			s_tables[name] = table;
		}

		public static void RegisterLoader(string name, ILoader loader)
		{
			s_loaders[name] = loader;
		}

		/// <summary>
		/// Runs the loader registered under name; false when there is none or it fails.
		/// </summary>
		public static bool ExecuteLoader(string name, byte[] buffer)
		{
			ILoader loader;
			if (!s_loaders.TryGetValue(name, out loader))
			{
				UnityEngine.Debug.LogError("no loader " + name);
				return false;
			}
			return loader.LoadBuffer(buffer);
		}

		public static TableBase FindTable(string name)
		{
			TableBase table;
			return s_tables.TryGetValue(name, out table) ? table : null;
		}

		public static IRecord FindRecord(string tableName, int key)
		{
			TableBase table = FindTable(tableName);
			return table == null ? null : table.Find(key);
		}

		public static IRecord FindRecord(string tableName, string key)
		{
			TableBase table = FindTable(tableName);
			return table == null ? null : table.Find(key);
		}

		/// <summary>
		/// uint and enum keys (hero indexes, essence stamp options) find the record under their int value.
		/// </summary>
		public static IRecord FindRecord(string tableName, IConvertible key)
		{
			return FindRecord(tableName, key.ToInt32(null));
		}

		/// <summary>
		/// Reads every element named elementName under the root as a recordType keyed by its int Index,
		/// into a new table registered as tableName.
		/// </summary>
		public static bool LoadSimpleXml(string tableName, string elementName, Type recordType, byte[] buffer)
		{
			TableBase table = new IntTable();
			RegisterTable(tableName, table);
			return load(table, elementName, recordType, buffer, false);
		}

		public static bool LoadSimpleXmlStringKeyTable(string tableName, string elementName, Type recordType, byte[] buffer)
		{
			TableBase table = new StringKeyTable();
			RegisterTable(tableName, table);
			return load(table, elementName, recordType, buffer, true);
		}

		/// <summary>
		/// Like LoadSimpleXmlStringKeyTable, but adds to the table already registered; a later file
		/// overrides the same key.
		/// </summary>
		public static bool AdditiveLoadSimpleXmlStringKeyTable(string tableName, string elementName, Type recordType, byte[] buffer)
		{
			TableBase table = FindTable(tableName);
			if (table == null)
			{
				table = new StringKeyTable();
				RegisterTable(tableName, table);
			}
			return load(table, elementName, recordType, buffer, true);
		}

		private static bool load(TableBase table, string elementName, Type recordType, byte[] buffer, bool stringKey)
		{
			try
			{
				XmlTextReader reader = new XmlTextReader(new MemoryStream(buffer));
				reader.XmlResolver = null;
				XmlDocument document = new XmlDocument();
				document.Load(reader);
				System.Reflection.FieldInfo indexField = recordType.GetField("Index");
				foreach (XmlNode node in document.DocumentElement.ChildNodes)
				{
					if (node.Name != elementName)
						continue;
					IRecord record = (IRecord)XMLTableLoader.ReadAttributeFromXmlNode(recordType, node);
					object key = indexField == null ? table.Values.Count : indexField.GetValue(record);
					if (stringKey)
						table.Insert(Convert.ToString(key), record);
					else
						table.Insert(key is SecureInt ? ((SecureInt)key).Value : Convert.ToInt32(key), record);
				}
			}
			catch (Exception e)
			{
				UnityEngine.Debug.LogError(e.ToString());
				return false;
			}
			return true;
		}
	}

	// GameDatabase's FindRecord, as the team deck, ranking and wave reward items name it
	public static class GameKernel { public static class GameDatabase { public static IRecord FindRecord(string tableName, int key) { return global::GameKernel.GameDatabase.FindRecord(tableName, key); } } }
}
