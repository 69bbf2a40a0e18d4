/*
 * Reads hero enchant experience tables from an XML buffer. Each HeroEnchantExpInfo element under
 * the root becomes a record keyed by its Index attribute, and its Exp children become the record's
 * ExpList in document order. LoadBuffer parses inside a try. The first failure, or a null table
 * passed to the constructor, is stored for LastException and makes later calls return false.
 */
using System;
using System.IO;
using System.Xml;
using System.Collections.Generic;
using UnityEngine;

namespace GameKernel
{
	class TableLoader_HeroEnchantExpInfo : ILoader
	{
		private TableBase targetTable;
		private Exception exception;

		public TableLoader_HeroEnchantExpInfo(TableBase i_targetTable)
		{ 
			targetTable = i_targetTable;
			if (targetTable == null)
			{
				exception = new Exception("table cannot be null");
			}
		}

		Exception ILoader.LastException
		{
			get
			{
				return exception;
			}
		}

		bool ILoader.LoadBuffer(byte[] buffer)
		{
			if (exception != null)
			{
				return false;
			}

			try
			{
				MemoryStream t_stream = new MemoryStream(buffer);
				XmlTextReader t_xmlReader = new XmlTextReader(t_stream);
				// With no resolver, the reader does not fetch external DTDs or entities.
				t_xmlReader.XmlResolver = null;
				load(t_xmlReader);
			}
			catch (Exception e)
			{
				exception = e;
                UnityEngine.Debug.LogError(exception.ToString());
				return false;
			}

			return true;
		}

		private void load(XmlTextReader i_xmlReader)
		{
			XmlDocument xmlDocument = new XmlDocument();
			xmlDocument.Load(i_xmlReader);
			foreach (XmlNode item in xmlDocument.DocumentElement.ChildNodes)
			{
				// Only HeroEnchantExpInfo elements are read; other children of the root, including
				// comments, are skipped.
				if (item.Name != "HeroEnchantExpInfo")
					continue;
				Record_Hero_EnchantExp_Info record = XMLTableLoader.ReadAttributeFromXmlNode<Record_Hero_EnchantExp_Info>(item);
				record.ExpList = Parse_HeroEnchantExp(item);
				targetTable.Insert(record.Index, record);
			}
		}

		/// <summary>
		/// A record with no Exp children gets an empty ExpList, not null.
		/// </summary>
		private HeroEnchant_Exp[] Parse_HeroEnchantExp(XmlNode i_rootNode)
		{
			List<HeroEnchant_Exp> result = new List<HeroEnchant_Exp>();
			foreach (XmlNode item in i_rootNode.ChildNodes)
			{
				if (item.Name != "Exp")
					continue;
				HeroEnchant_Exp record = XMLTableLoader.ReadAttributeFromXmlNode<HeroEnchant_Exp>(item);
				result.Add(record);
			}
			return result.ToArray();
		}
	}
}
