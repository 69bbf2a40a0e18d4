/*
 * Reads hero enchant material experience data from an XML buffer. Each HeroEnchantMaterialExpInfo
 * element under the root becomes a record keyed by its Index attribute. Its Exp children become
 * MaterialExpList, kept in document order. Parsing runs inside a try in LoadBuffer. A failure
 * there, or a null table at construction, is kept for LastException and stops every later load.
 */
using System;
using System.IO;
using System.Xml;
using System.Collections.Generic;
using UnityEngine;

namespace GameKernel
{
	class TableLoader_HeroEnchantMaterialExpInfo : ILoader
	{
		private TableBase targetTable;
		private Exception exception;

		public TableLoader_HeroEnchantMaterialExpInfo(TableBase i_targetTable)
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
				// The reader gets no resolver, so no external DTDs or entities are fetched.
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
				// Other root children, comments included, fail this name test and are skipped.
				if (item.Name != "HeroEnchantMaterialExpInfo")
					continue;
				Record_Hero_EnchantMaterial_Exp_Info record = XMLTableLoader.ReadAttributeFromXmlNode<Record_Hero_EnchantMaterial_Exp_Info>(item);
				// The list is attached before Insert, so the table gets the record complete.
				record.MaterialExpList = Parse_HeroEnchantMaterialExp(item);
				targetTable.Insert(record.Index, record);
			}
		}

		/// <summary>
		/// Children are matched by the name Exp, the same name the enchant experience loader uses.
		/// A record without any gets an empty array.
		/// </summary>
		private Hero_EnchantMaterial_Exp[] Parse_HeroEnchantMaterialExp(XmlNode i_rootNode)
		{
			List<Hero_EnchantMaterial_Exp> result = new List<Hero_EnchantMaterial_Exp>();
			foreach (XmlNode item in i_rootNode.ChildNodes)
			{
				if (item.Name != "Exp")
					continue;
				Hero_EnchantMaterial_Exp record = XMLTableLoader.ReadAttributeFromXmlNode<Hero_EnchantMaterial_Exp>(item);
				result.Add(record);
			}
			return result.ToArray();
		}
	}
}
