/*
 * Loads hero resistance data from an XML byte buffer. Each HeroResistInfo under the root becomes a
 * Record_Hero_Resist_Info, and its ResistInfoList is a fixed four-slot array filled by resistance
 * type. The record is then inserted into the constructor's table by Index. The first error is
 * stored as the last exception and blocks later loads.
 */
using System.IO;
using System.Xml;
using UnityEngine;

namespace GameKernel
{
	// DO NOT MODIFY THIS FILE
	// Generated from HeroResistInfo.xml at Wed Nov 01 17:01:13 KST 2017
	// Struct Version = 1.0

	class TableLoader_HeroResistInfo : ILoader
	{
		private TableBase targetTable = null;
		private System.Exception exception = null;

		public TableLoader_HeroResistInfo(TableBase i_targetTable)
		{
			targetTable = i_targetTable;
			if (targetTable == null)
			{
				exception = new System.Exception("table cannot be null");
			}
		}

		System.Exception ILoader.LastException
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
				MemoryStream stream = new MemoryStream(buffer);
				XmlTextReader xmlReader = new XmlTextReader(stream);
				xmlReader.XmlResolver = null;

				load(xmlReader);
			}
			catch (System.Exception e)
			{
				// An out-of-range resistance type thrown during parsing also lands here.
				exception = e;
				Debug.LogError(exception.ToString());
				return false;
			}

			return true;
		}

		private void load(XmlTextReader i_xmlReader)
		{
			XmlDocument xmlDoc = new XmlDocument(); //Temporary XmlDocument.
			xmlDoc.Load(i_xmlReader);

			foreach (XmlNode node in xmlDoc.DocumentElement.ChildNodes)
			{
				if (node.Name != "HeroResistInfo") continue;
				Record_Hero_Resist_Info resistInfo = XMLTableLoader.ReadAttributeFromXmlNode<Record_Hero_Resist_Info>(node);

				resistInfo.ResistInfoList = Parse_ResistInfo (node);
				targetTable.Insert(resistInfo.Index, resistInfo);
			}
		}

		/// <summary>
		/// Each entry's slot is the numeric value of its Type, so a Type of 2 goes to slot 2. A
		/// repeated Type overwrites the earlier entry. A Type outside 0 to 3 throws, which
		/// LoadBuffer catches and reports as a failed load.
		/// </summary>
		private Resist_Info[] Parse_ResistInfo(XmlNode i_rootNode)
		{
			Resist_Info[] resultList = new Resist_Info[4];
			foreach (XmlNode node in i_rootNode.ChildNodes)
			{
				if (node.Name != "ResistInfo") continue;
				Resist_Info tempResist_Info = XMLTableLoader.ReadAttributeFromXmlNode<Resist_Info>(node);
				resultList[(int)tempResist_Info.Type] = tempResist_Info;
			}

			//Create Empty Info
			for (int i = 0; i < 4; i++)
			{
				// Every slot left without an entry gets a default Resist_Info, so the returned
				// array always holds four non-null elements.
				if (resultList[i] == null)
				{
					resultList[i] = new Resist_Info ();
				}
			}

			return resultList;
		}
	}
}
