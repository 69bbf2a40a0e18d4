/*
 * Loads hero transcendence data from an XML byte buffer into the constructor's table. Each
 * TranscendenceInfo under the root becomes a Record_Hero_Transcend_Info. Its TranscendInfoList is
 * filled with the Transcendence children in document order, and the record is inserted by Index.
 * The first error is stored as the last exception and blocks later loads.
 */
using System.IO;
using System.Xml;
using UnityEngine;
using System.Collections.Generic;

namespace GameKernel
{
    class TableLoader_HeroTranscendInfo : ILoader
	{
		private TableBase targetTable = null;
		private System.Exception exception = null;

        public TableLoader_HeroTranscendInfo(TableBase i_targetTable)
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
				// Records inserted before the failure stay in the table.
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
				// Only root children named TranscendenceInfo become records.
				if (node.Name != "TranscendenceInfo") continue;
                Record_Hero_Transcend_Info Table_Hero_Transcend_Info = XMLTableLoader.ReadAttributeFromXmlNode<Record_Hero_Transcend_Info>(node);
                Table_Hero_Transcend_Info.TranscendInfoList = Parse_HeroTranscendInfo(node);
                targetTable.Insert(Table_Hero_Transcend_Info.Index, Table_Hero_Transcend_Info);
			}
		}

        /// <summary>
        /// The child element name is Transcendence, not TranscendInfo; no match yields an empty
        /// array.
        /// </summary>
        private Hero_TranscendInfo[] Parse_HeroTranscendInfo(XmlNode i_rootNode)
		{
            List<Hero_TranscendInfo> resultList = new List<Hero_TranscendInfo>();
			foreach (XmlNode node in i_rootNode.ChildNodes)
			{
				if (node.Name != "Transcendence") continue;
                Hero_TranscendInfo tempTranscendInfo = XMLTableLoader.ReadAttributeFromXmlNode<Hero_TranscendInfo>(node);
				resultList.Add(tempTranscendInfo);
			}
			return resultList.ToArray();
		}
	}
}
