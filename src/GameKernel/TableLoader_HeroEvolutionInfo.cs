/*
 * Reads hero evolution data from an XML buffer. Each HeroEvolutionInfo element under the root
 * becomes a record keyed by its Index attribute, and its Evolution children fill EvolutionList in
 * document order. LoadBuffer parses inside a try. The first error, or a null table given to the
 * constructor, is stored for LastException, and from then on every call returns false.
 */
using System;
using System.IO;
using System.Xml;
using System.Collections.Generic;
using UnityEngine;

namespace GameKernel
{
	class TableLoader_HeroEvolutionInfo : ILoader
	{
		private TableBase targetTable;
		private Exception exception;

		public TableLoader_HeroEvolutionInfo(TableBase i_targetTable)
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
				// Without a resolver, external DTDs or entities referenced by the XML are not
				// loaded.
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
				// Only HeroEvolutionInfo children of the root produce records; the rest are
				// skipped.
				if (item.Name != "HeroEvolutionInfo")
					continue;
				Record_Hero_Evolution_Info record = XMLTableLoader.ReadAttributeFromXmlNode<Record_Hero_Evolution_Info>(item);
				record.EvolutionList = Parse_HeroEvolution(item);
				targetTable.Insert(record.Index, record);
			}
		}

		/// <summary>
		/// Collects direct Evolution children only, returning an empty array when there are none.
		/// </summary>
		private Hero_Evolution[] Parse_HeroEvolution(XmlNode i_rootNode)
		{
			List<Hero_Evolution> result = new List<Hero_Evolution>();
			foreach (XmlNode item in i_rootNode.ChildNodes)
			{
				if (item.Name != "Evolution")
					continue;
				Hero_Evolution record = XMLTableLoader.ReadAttributeFromXmlNode<Hero_Evolution>(item);
				result.Add(record);
			}
			return result.ToArray();
		}
	}
}
