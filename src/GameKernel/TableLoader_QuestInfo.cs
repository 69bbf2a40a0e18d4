/*
 * Parses quest definitions from an XML byte buffer into the table given to the constructor.
 * LoadBuffer wraps the bytes in a stream and reader and hands them to load. load visits each
 * direct child of the root element named QuestInfo and fills a record from its attributes. It then
 * attaches task and reward arrays built from that element's own children and inserts the record
 * under its Index. Any exception ends up in the exception field, which LastException returns and
 * which makes later LoadBuffer calls return false without parsing.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Xml;
using System.IO;

namespace GameKernel
{
    internal class TableLoader_QuestInfo : ILoader
    {
        TableBase		targetTable = null;
        /// <summary>
        /// Set by a null table in the constructor or by a failed load, and never cleared, so a
        /// loader that has failed once stays failed.
        /// </summary>
        Exception		exception   = null;

        public TableLoader_QuestInfo(TableBase i_targetTable)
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
            if( exception != null )	return false;

            try
            {
                MemoryStream stream = new MemoryStream(buffer);
                XmlTextReader reader = new XmlTextReader(stream);
                // With no resolver the reader does not fetch external resources that the XML
                // refers to.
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
			// Only direct children of the root are visited; comments, whitespace and elements with
			// other names fail the name test and are skipped.
			foreach( XmlNode node in xmlDoc.DocumentElement.ChildNodes )
			{
				if( "QuestInfo" != node.Name )	continue;

                Record_Quest_Info recordQuestInfo = XMLTableLoader.ReadAttributeFromXmlNode<Record_Quest_Info>(node);
                recordQuestInfo.TaskList = Parse_QuestTask(node);
                recordQuestInfo.RewardList = Parse_QuestReward(node);

                // Records inserted before a later element throws remain in the table, so a failed
                // load can leave it partly filled.
                targetTable.Insert(recordQuestInfo.Index, recordQuestInfo);
			}
		}

        /// <summary>
        /// Only direct children named QuestTask count, in document order; a quest without any gets
        /// an empty array rather than null.
        /// </summary>
        Quest_Task[] Parse_QuestTask(XmlNode i_rootNode)
        {
            List<Quest_Task> questTask = new List<Quest_Task>();
            foreach ( XmlNode node in i_rootNode.ChildNodes )
            {
                if ( "QuestTask" != node.Name ) continue;

                Quest_Task recordQuestTask = XMLTableLoader.ReadAttributeFromXmlNode<Quest_Task>(node);
                questTask.Add(recordQuestTask);
            }

            return questTask.ToArray();
        }

        Quest_Reward[] Parse_QuestReward(XmlNode i_rootNode)
        {
            List<Quest_Reward> questReward = new List<Quest_Reward>();
            foreach (XmlNode node in i_rootNode.ChildNodes)
            {
                if (node.Name != "QuestReward" ) continue;

                Quest_Reward questRewardInfo = XMLTableLoader.ReadAttributeFromXmlNode<Quest_Reward>(node);
                questReward.Add(questRewardInfo);
            }

            return questReward.ToArray();
        }
    }
}
