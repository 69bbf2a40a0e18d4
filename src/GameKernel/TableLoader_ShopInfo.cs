/*
 * Parses shop tabs from an XML byte buffer into the table given to the constructor. Each Tab
 * element directly under the root becomes a record filled from its attributes. Its ShopItemList is
 * built from its Item children, and the record is inserted under its Index. Exceptions are stored
 * in the exception field and reported through LastException.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Xml;
using System.IO;

namespace GameKernel
{
    internal class TableLoader_ShopInfo : ILoader
    {
        TableBase		targetTable = null;
        Exception		exception   = null;

        public TableLoader_ShopInfo(TableBase i_targetTable)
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
            // A stored exception from the constructor or an earlier failed load blocks any further
            // parsing.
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
                // Tabs inserted before the failing element remain in the table.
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
                // Only elements named Tab count; other nodes under the root are skipped.
                if (node.Name != "Tab")
                {
                    continue;
                }

                Record_ShopInfo recordShopInfo = XMLTableLoader.ReadAttributeFromXmlNode<Record_ShopInfo>(node);
                recordShopInfo.ShopItemList = Parse_ShopItem(node);
                targetTable.Insert(recordShopInfo.Index, recordShopInfo);
			}
		}

        /// <summary>
        /// Collects the Item children of one tab in document order; a tab with no items gets an
        /// empty array.
        /// </summary>
        ShopItem[] Parse_ShopItem(XmlNode i_rootNode)
        {
            List<ShopItem> shopItem = new List<ShopItem>();
            foreach (XmlNode node in i_rootNode.ChildNodes)
            {
                if (node.Name != "Item") continue;

                ShopItem recordShopItem = XMLTableLoader.ReadAttributeFromXmlNode<ShopItem>(node);
                shopItem.Add(recordShopItem);
            }

            return shopItem.ToArray();
        }
    }
}
