/*
 * Parses rune cost entries from an XML byte buffer into the table given to the constructor. load
 * takes each RuneCostInfo element directly under the root and reads its attributes into a record.
 * It gives the record the sub-info array built from its RuneCostSubInfo children and inserts it
 * under the record's Index. Exceptions from the constructor check or from parsing are stored and
 * exposed through LastException.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Xml;
using System.IO;

namespace GameKernel
{
    internal class TableLoader_RuneCostInfo : ILoader
    {
        TableBase		targetTable = null;
        Exception		exception   = null;

        public TableLoader_RuneCostInfo(TableBase i_targetTable)
        {
            targetTable = i_targetTable;
            if( targetTable == null )
            {
                exception = new Exception(@"table cannot be null");
                return;
            }
        }

        Exception ILoader.LastException
        {
            get
            {
                return exception;
            }
        }

        bool ILoader.LoadBuffer(Byte[] buffer)
        {
            // A stored exception, from a null table or an earlier failed load, makes this return
            // false at once without reading the buffer.
            if( exception != null )	return false;

            try
            {
                MemoryStream stream = new MemoryStream(buffer);
                XmlTextReader reader = new XmlTextReader(stream);
                reader.XmlResolver = null;
                load(reader);
            }
            catch ( Exception e )
            {
                // Records already inserted before the failure stay in the table; only the stored
                // exception and the false result mark the load as failed.
                exception = e;
                Debug.LogError(exception.ToString());
                return false;
            }
            return true;
        }

		void load(XmlTextReader i_xmlReader)
		{
			XmlDocument xmlDoc = new XmlDocument();
			xmlDoc.Load(i_xmlReader);
			foreach( XmlNode node in xmlDoc.DocumentElement.ChildNodes )
			{
				if( "RuneCostInfo" != node.Name )	continue;

                Record_Rune_Cost_Info recordRuneCostInfo = XMLTableLoader.ReadAttributeFromXmlNode<Record_Rune_Cost_Info>(node);
                recordRuneCostInfo.RuneCostSubInfoList = Parse_RuneCostSubInfo(node);
                targetTable.Insert(recordRuneCostInfo.Index, recordRuneCostInfo);
			}
		}

        /// <summary>
        /// Reads only direct children named RuneCostSubInfo, in document order; an entry with none
        /// gets an empty array.
        /// </summary>
        Rune_Cost_SubInfo[] Parse_RuneCostSubInfo(XmlNode i_rootNode)
        {
            List<Rune_Cost_SubInfo> runeCostSubInfoList = new List<Rune_Cost_SubInfo>();
            foreach (XmlNode node in i_rootNode.ChildNodes)
            {
                if ("RuneCostSubInfo" != node.Name) continue;

                Rune_Cost_SubInfo recordRuneCostSubInfo = XMLTableLoader.ReadAttributeFromXmlNode<Rune_Cost_SubInfo>(node);
                runeCostSubInfoList.Add(recordRuneCostSubInfo);
            }

            return runeCostSubInfoList.ToArray();
        }
    }
}
