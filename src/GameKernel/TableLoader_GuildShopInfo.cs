/*
 * Loads guild shop tabs from an XML buffer. Each Tab element under the root becomes a record keyed
 * by its Index attribute. Each Item child of a tab becomes a GuildShopItem, and each MailboxItem
 * child of an item becomes an entry in that item's MailItem array. All three levels are assembled
 * before Insert, so a tab enters the table with its items and mailbox entries attached. Any
 * exception is logged, stored for LastException and blocks later calls.
 */
using System;
using System.IO;
using System.Xml;
using System.Collections.Generic;
using UnityEngine;

namespace GameKernel
{
    public class TableLoader_GuildShopInfo : ILoader
    {
        private TableBase _targetTable;
        private Exception _exception;

        public TableLoader_GuildShopInfo(TableBase targetTable)
        {
            _targetTable = targetTable;
            if (_targetTable == null)
            {
                // The error is stored, not thrown, so a loader built with a null table fails on
                // its first LoadBuffer call instead.
                _exception = new Exception("TableLoader_GuildShopInfo() table cannot be null");
            }
        }

        Exception ILoader.LastException
        {
            get
            {
                return _exception;
            }
        }

        bool ILoader.LoadBuffer(byte[] buffer)
        {
            if (_exception != null)
            {
                return false;
            }

            try
            {
                MemoryStream t_Stream = new MemoryStream(buffer);
                XmlTextReader t_XmlReader = new XmlTextReader(t_Stream);
                // No resolver is set, so external DTDs or entities are not fetched.
                t_XmlReader.XmlResolver = null;
                _Load(t_XmlReader);
            }
            catch (Exception e)
            {
                _exception = e;
                UnityEngine.Debug.LogError(_exception.ToString());
                return false;
            }

            return true;
        }

        private void _Load(XmlTextReader reader)
        {
            XmlDocument t_XmlDocument = new XmlDocument();
            t_XmlDocument.Load(reader);
            foreach (XmlNode t_ReadNode in t_XmlDocument.DocumentElement.ChildNodes)
            {
                if (!t_ReadNode.Name.Equals("Tab"))
                    continue;

               Record_GuildShopInfo t_Record = XMLTableLoader.ReadAttributeFromXmlNode<Record_GuildShopInfo>(t_ReadNode);
               // Null tab records are skipped, and their Item children are never read.
               if (t_Record != null)
               {
                   t_Record.GuildShopItemList = _Parse_Item(t_ReadNode);
                   _targetTable.Insert(t_Record.Index, t_Record);
               }
           }
        }

        /// <summary>
        /// Returns items in document order, or an empty array when the tab has no Item children.
        /// </summary>
        private GuildShopItem[] _Parse_Item(XmlNode rootNode)
        {
            List<GuildShopItem> items = new List<GuildShopItem>();
            foreach (XmlNode readNode in rootNode.ChildNodes)
            {
                if (!readNode.Name.Equals("Item"))
                    continue;

                GuildShopItem t_RecordItem = XMLTableLoader.ReadAttributeFromXmlNode<GuildShopItem>(readNode);
                // A fresh list for each item keeps one item's mailbox entries out of another
                // item's array.
                List<GuildShopMailBoxItem> items_mail = new List<GuildShopMailBoxItem>();
                foreach (XmlNode readMailBoxNode in readNode.ChildNodes)
                {
                    if (!readMailBoxNode.Name.Equals("MailboxItem"))
                        continue;

                    GuildShopMailBoxItem t_RecordItem_Mail = XMLTableLoader.ReadAttributeFromXmlNode<GuildShopMailBoxItem>(readMailBoxNode);
                    // Null mailbox entries are dropped from the array.
                    if (t_RecordItem_Mail != null)
                    {
                        items_mail.Add(t_RecordItem_Mail);
                    }
                }
                // MailItem is always assigned here, and is an empty array when the item has no
                // MailboxItem children.
                t_RecordItem.MailItem = items_mail.ToArray();
                items.Add(t_RecordItem);
            }
            return items.ToArray();
        }
    }
}
