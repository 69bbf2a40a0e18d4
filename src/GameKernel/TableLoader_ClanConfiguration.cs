/*
 * Turns an XML buffer of clan settings into table records. LoadBuffer wraps the bytes in a reader,
 * and load walks the ClanInfo elements under the root. Each record gets a Grade array from
 * Parse_Clan_Grade, and each grade in turn gets buff and reward-group arrays from the helpers
 * below. Parsing runs top down, so a record is inserted only after its whole subtree has been
 * read. A failure at any level lands in the one exception field, which makes every later
 * LoadBuffer call return false.
 */
using System;
using System.IO;
using System.Xml;
using System.Collections.Generic;
using UnityEngine;

namespace GameKernel
{
    class TableLoader_ClanConfiguration : ILoader
    {
        private TableBase targetTable;
        /// <summary>
        /// Holds either the null-table error from the constructor or the first parse failure.
        /// Nothing here ever clears it once it is set.
        /// </summary>
        private Exception exception;

        public TableLoader_ClanConfiguration(TableBase i_targetTable)
        {
            targetTable = i_targetTable;
            // A null table is recorded as an error rather than thrown. Construction still
            // succeeds, and the failure shows up when LoadBuffer returns false and LastException
            // is read.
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
                // With no resolver, the reader does not fetch external DTDs or entities, so
                // parsing reads only the bytes in the buffer.
                t_xmlReader.XmlResolver = null;
                load(t_xmlReader);
            }
            catch (Exception e)
            {
                // Rows inserted before the failing node are not removed here. The caller sees only
                // false and this exception.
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
            // Keys are not read from the XML. They start at 1 and count ClanInfo elements in
            // document order. Skipped nodes do not advance the counter, so ClanInfo, a comment,
            // then ClanInfo gives keys 1 and 2.
            int count = 1;
            foreach (XmlNode item in xmlDocument.DocumentElement.ChildNodes)
            {
                // The name test also skips comment nodes, whose name is #comment.
                if (item.Name != "ClanInfo")
                    continue;

                Record_ClanConfiguration record = XMLTableLoader.ReadAttributeFromXmlNode<Record_ClanConfiguration>(item);
                // Grade is assigned after the attribute read, so it replaces whatever the
                // attribute reader left in that field.
                record.Grade = Parse_Clan_Grade(item);
                
                targetTable.Insert(count, record);
                count++;
            }
        }

        /// <summary>
        /// Collects Grade children in document order. A ClanInfo with none returns an empty array,
        /// not null.
        /// </summary>
        private Clan_Grade[] Parse_Clan_Grade(XmlNode i_rootNode)
        {
            List<Clan_Grade> result = new List<Clan_Grade>();
            foreach (XmlNode item in i_rootNode.ChildNodes)
            {
                if (item.Name != "Grade")
                    continue;

                Clan_Grade record = XMLTableLoader.ReadAttributeFromXmlNode<Clan_Grade>(item);
                // Each grade reads buffs and reward groups from its own children, so the nesting
                // is ClanInfo, then Grade, then Buff or RewardGroup, then Reward.
                record.BuffList = Parse_Clan_Buff(item);
                record.RewardGroup = Parse_Clan_RewardGroup(item);
                
                result.Add(record);
            }
            return result.ToArray();
        }

        private Clan_Buff[] Parse_Clan_Buff(XmlNode i_rootNode)
        {
            List<Clan_Buff> result = new List<Clan_Buff>();
            foreach (XmlNode item in i_rootNode.ChildNodes)
            {
                if (item.Name != "Buff")
                    continue;
                Clan_Buff record = XMLTableLoader.ReadAttributeFromXmlNode<Clan_Buff>(item);
                result.Add(record);
            }
            return result.ToArray();
        }

        private Clan_RewardGroup[] Parse_Clan_RewardGroup(XmlNode i_rootNode)
        {
            List<Clan_RewardGroup> result = new List<Clan_RewardGroup>();
            foreach (XmlNode item in i_rootNode.ChildNodes)
            {
                if (item.Name != "RewardGroup")
                    continue;

                Clan_RewardGroup record = XMLTableLoader.ReadAttributeFromXmlNode<Clan_RewardGroup>(item);
                // Reward entries are read only from inside a RewardGroup; Reward nodes placed
                // directly under Grade are not picked up.
                record.Reward = Parse_Clan_Reward(item);
                result.Add(record);
            }
            return result.ToArray();
        }

        private Clan_Reward[] Parse_Clan_Reward(XmlNode i_rootNode)
        {
            List<Clan_Reward> result = new List<Clan_Reward>();
            foreach (XmlNode item in i_rootNode.ChildNodes)
            {
                if (item.Name != "Reward")
                    continue;

                Clan_Reward record = XMLTableLoader.ReadAttributeFromXmlNode<Clan_Reward>(item);
                result.Add(record);
            }
            return result.ToArray();
        }
    }
}
