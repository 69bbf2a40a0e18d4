/*
 * Loads slang entries from an XML byte buffer into the given table, keyed by their position rather
 * than by an attribute. Each Slang element under the root becomes one record filled from its
 * attributes; nothing nested is parsed. Errors are stored and exposed through LastException.
 */
using System;
using UnityEngine;
using System.Xml;
using System.IO;

namespace GameKernel
{
    internal class TableLoader_Slang : ILoader
    {
        TableBase		targetTable = null;
        Exception		exception   = null;

        public TableLoader_Slang(TableBase i_targetTable)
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
            // A stored exception from the constructor or an earlier failure blocks parsing.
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
            // Counts only Slang elements: for Slang, comment, Slang the keys are 0 and 1, since
            // skipped nodes do not advance it.
            int index = 0;
			foreach( XmlNode node in xmlDoc.DocumentElement.ChildNodes )
			{
                if (node.Name != "Slang")
                {
                    continue;
                }

                Record_Slang recordSlang = XMLTableLoader.ReadAttributeFromXmlNode<Record_Slang>(node);
                // Keys start at 0 for every load call, so loading a second buffer into the same
                // table reuses keys 0, 1 and so on.
                targetTable.Insert(index, recordSlang);
                index++;
			}
		}
    }
}
