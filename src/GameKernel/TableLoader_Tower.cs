/*
 * Parses an XML byte buffer of tower missions into records and inserts each into the table given
 * at construction, keyed by the record's Index. LoadBuffer wraps the bytes in a reader and calls
 * load, which walks the root's children named Mission. For each one it fills a record from the
 * element's attributes, then Parse_FirstRewardGroup and Parse_FirstReward build the nested
 * RewardGroup and Reward arrays the same way. The exception field is shared state: a null table or
 * any parse failure sets it, and once it is set every later LoadBuffer call returns false.
 */
using UnityEngine;
using System;
using System.IO;
using System.Xml;
using System.Collections.Generic;
using GameKernel;

namespace GameKernel
{
    public class TableLoader_Tower : ILoader
    {
        private TableBase		targetTable;
        /// <summary>
        /// Holds the first error seen and is never cleared, so one failure disables this loader for
        /// good.
        /// </summary>
        private Exception		exception;

        public TableLoader_Tower(TableBase i_targetTable)
        {
            targetTable = i_targetTable;
            if (targetTable == null)
            {
                exception = new System.Exception("table cannot be null");
            }
        }

        Exception ILoader.LastException { get { return exception; } }
        bool ILoader.LoadBuffer(byte[] buffer)
        {
            if (exception != null)
                return false;

            try
            {
                Stream stream = new MemoryStream(buffer);
                XmlTextReader xmlReader = new XmlTextReader(stream);
                // With no resolver, external DTDs or entities referenced by the buffer are not
                // fetched.
                xmlReader.XmlResolver = null;
				load(xmlReader);
            }
            catch (System.Exception e)
            {
                exception = e;
                Debug.LogError(exception.ToString());
                return false;
            }
			return true;
		}

        private void load(XmlTextReader i_xmlReader)
        {
			XmlDocument xmlDoc = new XmlDocument();
			xmlDoc.Load(i_xmlReader);

            XmlNode node = xmlDoc.DocumentElement;

            foreach (XmlNode cityNode in node.ChildNodes)
            {
                if ("Mission" != cityNode.Name)
                    continue;
                
                Record_TowerReward_Info temp = XMLTableLoader.ReadAttributeFromXmlNode<Record_TowerReward_Info>(cityNode);
                temp.TowerRewardGroup = this.Parse_FirstRewardGroup(cityNode);
                // If a later Mission fails, the records already inserted stay in the table.
                this.targetTable.Insert(temp.Index, temp);
            }
        }

        private TowerReward_Group[] Parse_FirstRewardGroup(XmlNode i_rootNode)
        {
            List<TowerReward_Group> TowerReward_Group = new List<TowerReward_Group>();
            foreach (XmlNode level1Node in i_rootNode.ChildNodes)
            {
                if ("RewardGroup" != level1Node.Name)
                    continue;

                TowerReward_Group temp = XMLTableLoader.ReadAttributeFromXmlNode<TowerReward_Group>(level1Node);
                temp.TowerReward = this.Parse_FirstReward(level1Node);
                TowerReward_Group.Add(temp);
            }
            return TowerReward_Group.ToArray();
        }

        private Tower_Reward[] Parse_FirstReward(XmlNode i_rootNode)
        {
            List<Tower_Reward> TowerReward = new List<Tower_Reward>();
            foreach (XmlNode level2Node in i_rootNode.ChildNodes)
            {
                if ("Reward" != level2Node.Name)
                    continue;

                Tower_Reward temp = XMLTableLoader.ReadAttributeFromXmlNode<Tower_Reward>(level2Node);
                TowerReward.Add(temp);
            }
            return TowerReward.ToArray();
        }
    }
}
