/*
 * Loads first-clear reward data from an XML buffer. Each Mission element under the root becomes a
 * record keyed by its Index attribute. The record holds an array of RewardGroup entries, and each
 * group holds its own array of Reward entries. The two parse helpers nest, so a record is inserted
 * only after every group and reward under it has been read. Errors are caught in LoadBuffer,
 * logged and stored for LastException, after which the loader refuses further buffers.
 */
using System;
using System.IO;
using System.Xml;
using System.Collections.Generic;
using UnityEngine;

namespace GameKernel
{
    class TableLoader_FirstRewardInfo : ILoader
    {
        private TableBase targetTable;
        private Exception exception;

        public TableLoader_FirstRewardInfo(TableBase i_targetTable)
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
                // With no resolver set, external DTDs or entities are not fetched during the
                // parse.
                t_xmlReader.XmlResolver = null;
                load(t_xmlReader);
            }
            catch (Exception e)
            {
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
            foreach (XmlNode item in xmlDocument.DocumentElement.ChildNodes)
            {
                // Children other than Mission, including comments, are skipped without error.
                if (item.Name != "Mission")
                    continue;

                // Attributes fill the scalar fields first; RewardGroup is then assigned from the
                // child elements.
                Record_FirstRewrad_Info record = XMLTableLoader.ReadAttributeFromXmlNode<Record_FirstRewrad_Info>(item);
                record.RewardGroup = Parse_FirstRewardGroup(item);
                targetTable.Insert(record.Index, record);
            }
        }

        /// <summary>
        /// Returns groups in document order, or an empty array when the mission has no RewardGroup
        /// children.
        /// </summary>
        private First_Reward_Group[] Parse_FirstRewardGroup(XmlNode i_rootNode)
        {
            List<First_Reward_Group> result = new List<First_Reward_Group>();
            foreach (XmlNode item in i_rootNode.ChildNodes)
            {
                if (item.Name != "RewardGroup")
                    continue;

                First_Reward_Group record = XMLTableLoader.ReadAttributeFromXmlNode<First_Reward_Group>(item);
                // Each group reads Reward only from its own children, so a reward belongs to the
                // group that encloses it.
                record.FirstReward = Parse_FirstReward(item);
                result.Add(record);
            }
            return result.ToArray();
        }

        /// <summary>
        /// Returns an empty array when a group has no Reward children.
        /// </summary>
        private First_Reward[] Parse_FirstReward(XmlNode i_rootNode)
        {
            List<First_Reward> result = new List<First_Reward>();
            foreach (XmlNode item in i_rootNode.ChildNodes)
            {
                if (item.Name != "Reward")
                    continue;
                First_Reward record = XMLTableLoader.ReadAttributeFromXmlNode<First_Reward>(item);
                result.Add(record);
            }
            return result.ToArray();
        }
    }
}
