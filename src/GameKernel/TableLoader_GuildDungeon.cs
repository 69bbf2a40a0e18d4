/*
 * Reads guild dungeon reward data from an XML buffer into a table. Each Mission element under the
 * root becomes a record keyed by its Index attribute. Its RewardGroup children fill
 * TowerRewardGroup, and each group's Reward children fill that group's TowerReward array.
 * LoadBuffer parses inside a try. The first exception, or the null-table error set by the
 * constructor, is kept for LastException, and from then on every call returns false without
 * parsing.
 */
using System;
using System.IO;
using System.Xml;
using System.Collections.Generic;
using UnityEngine;

namespace GameKernel
{
    public class TableLoader_GuildDungeon : ILoader
    {
        private TableBase targetTable;
        private Exception exception;

        public TableLoader_GuildDungeon(TableBase i_targetTable)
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
                // The reader is given no resolver, so only the buffer's own bytes are parsed.
                t_xmlReader.XmlResolver = null;
                load(t_xmlReader);
            }
            catch (Exception e)
            {
                exception = e;
                // Records inserted before the failure are left in the table; only false and the
                // stored exception report it.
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
                // Only Mission elements become records; everything else under the root is passed
                // over.
                if (item.Name != "Mission")
                    continue;

                Record_GuildDungeonReward_Info record = XMLTableLoader.ReadAttributeFromXmlNode<Record_GuildDungeonReward_Info>(item);
                // The group array is built completely before Insert, so the table never receives a
                // record with an unset TowerRewardGroup.
                record.TowerRewardGroup = Parse_RewardGroup(item);
                targetTable.Insert(record.Index, record);
            }
        }

        /// <summary>
        /// Walks only direct children named RewardGroup and keeps their order, giving an empty
        /// array if there are none.
        /// </summary>
        private TowerReward_Group[] Parse_RewardGroup(XmlNode i_rootNode)
        {
            List<TowerReward_Group> result = new List<TowerReward_Group>();
            foreach (XmlNode item in i_rootNode.ChildNodes)
            {
                if (item.Name != "RewardGroup")
                    continue;

                TowerReward_Group record = XMLTableLoader.ReadAttributeFromXmlNode<TowerReward_Group>(item);
                // Rewards are read from this group's own children, which keeps rewards from
                // different groups separate.
                record.TowerReward = Parse_Reward(item);
                result.Add(record);
            }
            return result.ToArray();
        }

        /// <summary>
        /// A group with no Reward children gets an empty array.
        /// </summary>
        private Tower_Reward[] Parse_Reward(XmlNode i_rootNode)
        {
            List<Tower_Reward> result = new List<Tower_Reward>();
            foreach (XmlNode item in i_rootNode.ChildNodes)
            {
                if (item.Name != "Reward")
                    continue;

                Tower_Reward record = XMLTableLoader.ReadAttributeFromXmlNode<Tower_Reward>(item);
                result.Add(record);
            }
            return result.ToArray();
        }
    }
}
