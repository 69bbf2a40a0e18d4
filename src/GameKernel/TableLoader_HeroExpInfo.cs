/*
 * Reads hero experience tables from an XML buffer. Each HeroExpInfo element under the root becomes
 * a record keyed by its Index attribute, and its Exp children become ExpList in document order.
 * LoadBuffer parses inside a try. A caught failure is logged and stored, and like a null table at
 * construction, it makes later calls return false.
 */
using System;
using System.IO;
using System.Xml;
using System.Collections.Generic;
using UnityEngine;

namespace GameKernel
{
	class TableLoader_HeroExpInfo : ILoader
	{
		private TableBase targetTable;
		private Exception exception;

		public TableLoader_HeroExpInfo(TableBase i_targetTable)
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
				// No resolver is set, so external DTDs or entities are not fetched during the
				// parse.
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
				// Children of the root with other names, including comments, are skipped.
				if (item.Name != "HeroExpInfo")
					continue;
				Record_Hero_Exp_Info record = XMLTableLoader.ReadAttributeFromXmlNode<Record_Hero_Exp_Info>(item);
				record.ExpList = Parse_HeroExp(item);
				targetTable.Insert(record.Index, record);
			}
		}

		/// <summary>
		/// Returns Exp children in order, or an empty array if the record has none.
		/// </summary>
		private Hero_Exp[] Parse_HeroExp(XmlNode i_rootNode)
		{
			List<Hero_Exp> result = new List<Hero_Exp>();
			foreach (XmlNode item in i_rootNode.ChildNodes)
			{
				if (item.Name != "Exp")
					continue;
				Hero_Exp record = XMLTableLoader.ReadAttributeFromXmlNode<Hero_Exp>(item);
				result.Add(record);
			}
			return result.ToArray();
		}
	}
}
