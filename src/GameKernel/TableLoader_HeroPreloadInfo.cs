/*
 * Reads a hero preload table from an XML byte buffer. Each Preload_Model_Info child of the root
 * becomes a Record_Hero_Preload_Info. It gets its audio and effect lists from its own child
 * elements and is inserted into the constructor's table under its Index. The first failure,
 * including a null table, is kept as the last exception and makes later loads return false.
 */
using System.IO;
using System.Xml;
using UnityEngine;
using System.Collections.Generic;

namespace GameKernel
{
	// DO NOT MODIFY THIS FILE
	// Generated from HeroPreloadInfo.xml at Wed Nov 01 17:01:13 KST 2017
	// Struct Version = 1.0

	class TableLoader_HeroPreloadInfo : ILoader
	{
		private TableBase targetTable = null;
		private System.Exception exception = null;

		public TableLoader_HeroPreloadInfo(TableBase i_targetTable)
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
			// Any earlier error, including a null table, makes this and every later call return
			// false without parsing.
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
				// Records inserted before the failing node remain in the table.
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
                // Only root children named Preload_Model_Info are turned into records.
                if (node.Name != "Preload_Model_Info") continue;
                Record_Hero_Preload_Info Table_Preload_HeroPreloadInfo = XMLTableLoader.ReadAttributeFromXmlNode<Record_Hero_Preload_Info>(node);
                Table_Preload_HeroPreloadInfo.audioList = Parse_PreloadAudio(node);
                Table_Preload_HeroPreloadInfo.fxList = Parse_PreloadFX(node);
                targetTable.Insert(Table_Preload_HeroPreloadInfo.Index, Table_Preload_HeroPreloadInfo);
			}
		}

		/// <summary>
		/// Collects every Preload_Audio_Info child in document order; an empty array when there are
		/// none.
		/// </summary>
		private Hero_Preload_Audio_Info[] Parse_PreloadAudio(XmlNode i_rootNode)
		{
			List<Hero_Preload_Audio_Info> resultList = new List<Hero_Preload_Audio_Info>();
			foreach (XmlNode node in i_rootNode.ChildNodes)
			{
				if (node.Name != "Preload_Audio_Info") continue;
				Hero_Preload_Audio_Info temp = XMLTableLoader.ReadAttributeFromXmlNode<Hero_Preload_Audio_Info>(node);
				resultList.Add(temp);
			}
			return resultList.ToArray();
		}

        /// <summary>
        /// Same as the audio list, but for Preload_Fx_Info children; the two lists are filled
        /// independently from one node.
        /// </summary>
        private Hero_Preload_FX_Info[] Parse_PreloadFX(XmlNode i_rootNode)
		{
			List<Hero_Preload_FX_Info> resultList = new List<Hero_Preload_FX_Info>();

            foreach (XmlNode node in i_rootNode.ChildNodes)
			{
				if (node.Name != "Preload_Fx_Info") continue;

                Hero_Preload_FX_Info temp = XMLTableLoader.ReadAttributeFromXmlNode<Hero_Preload_FX_Info>(node);
				resultList.Add(temp);
			}

            return resultList.ToArray();
		}
	}
}
