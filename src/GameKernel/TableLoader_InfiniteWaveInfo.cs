/*
 * Loads infinite wave records from an XML byte buffer into the constructor's table. For each
 * InfiniteWaveInfo child of the root that has an Index attribute, it gathers the UnloadInfo and
 * LoadInfo children into arrays and reads the record's own attributes. Each array is attached only
 * when it has entries. Records without an Index are logged as warnings and skipped rather than
 * failing the load. Other errors follow the shared loader pattern: the first exception is stored
 * and later loads return false.
 */
using System.IO;
using System.Xml;
using UnityEngine;
using System.Collections.Generic;

namespace GameKernel
{
	class TableLoader_InfiniteWaveInfo : ILoader
	{
		private TableBase targetTable = null;
		private System.Exception exception = null;

		public TableLoader_InfiniteWaveInfo(TableBase i_targetTable)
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
                if (!node.Name.Equals("InfiniteWaveInfo"))
                {
                    continue;
                }

                // An element with no Index attribute has no key, so it is skipped with a warning
                // and the rest of the file still loads.
                if (node.Attributes["Index"] == null)
                {
                    Debug.LogWarning("Index is null : TableLoader_InfiniteWaveInfo");
                    continue;
                }
					
				// Both child lists are built from this node's children before the record's own
				// attributes are read.
				Record_InfiniteWave_info.Unload_Info[] unloadInfo = Parsing_Unload_Info (node);
                Record_InfiniteWave_info.Load_Info[] loadInfo = Parsing_Load_Info(node);
                Record_InfiniteWave_info Table_Info = XMLTableLoader.ReadAttributeFromXmlNode<Record_InfiniteWave_info>(node);

                // Attached only when non-empty: with no UnloadInfo children, unloadHeros keeps
                // whatever value the record held after its attributes were read, not an empty
                // array.
                if (unloadInfo.Length > 0)
                {
                    Table_Info.unloadHeros = unloadInfo;
                }
                
                // Same rule for loadHeros when there are no LoadInfo children.
                if (loadInfo.Length > 0)
                {
                    Table_Info.loadHeros = loadInfo;
                }
                
                targetTable.Insert(Table_Info.Index, Table_Info);
			}
		}

        /// <summary>
        /// Collects every UnloadInfo child in document order.
        /// </summary>
        private Record_InfiniteWave_info.Unload_Info[] Parsing_Unload_Info(XmlNode i_rootNode)
        {
            List<Record_InfiniteWave_info.Unload_Info> resultList = new List<Record_InfiniteWave_info.Unload_Info>();

            foreach (XmlNode node in i_rootNode.ChildNodes)
            {
                if (!node.Name.Equals("UnloadInfo"))
                {
                    continue;
                }

                Record_InfiniteWave_info.Unload_Info tempInfo = XMLTableLoader.ReadAttributeFromXmlNode<Record_InfiniteWave_info.Unload_Info>(node);
                resultList.Add(tempInfo);
            }
            return resultList.ToArray();
        }

        /// <summary>
        /// Same as the unload list, for LoadInfo children.
        /// </summary>
        private Record_InfiniteWave_info.Load_Info[] Parsing_Load_Info(XmlNode i_rootNode)
        {
            List<Record_InfiniteWave_info.Load_Info> resultList = new List<Record_InfiniteWave_info.Load_Info>();

            foreach (XmlNode node in i_rootNode.ChildNodes)
            {
                if (!node.Name.Equals("LoadInfo"))
                {
                    continue;
                }

                Record_InfiniteWave_info.Load_Info tempInfo = XMLTableLoader.ReadAttributeFromXmlNode<Record_InfiniteWave_info.Load_Info>(node);
                resultList.Add(tempInfo);
            }
            return resultList.ToArray();
        }
	}
}
