/*
 * Reads guild giant-boss drop rewards from an XML buffer into a table. Each Reward element under
 * the root becomes a group record keyed by its Index attribute, and its Item children become the
 * record's RecordReward array. The stream and reader are disposed through using blocks. Records
 * that come back null from the attribute reader are skipped at both levels.
 */
using System.Collections.Generic;
using System.IO;
using System;
using System.Xml;

namespace GameKernel
{
    public class TableLoader_GuildGiantBossDropReward : ILoader
    {
        /// <summary>
        /// The table and error fields are public. Setting m_Exception to a non-null value makes
        /// LoadBuffer return false without parsing.
        /// </summary>
        public TableBase m_TargetTable;
        public Exception m_Exception;

        public TableLoader_GuildGiantBossDropReward(TableBase targetTable)
        {
            m_TargetTable = targetTable;
            if (m_TargetTable == null)
            {
                m_Exception = new Exception("TableLoader_GuildGiantBossDropReward() table cannot be null");
            }
        }

        Exception ILoader.LastException
        {
            get
            {
                return m_Exception;
			}
		}

        bool ILoader.LoadBuffer(byte[] buffer)
        {
            if (m_Exception != null)
            {
                return false;
            }

            try
            {
                // The using blocks dispose the reader and stream when parsing ends, whether it
                // returns or throws, before the catch below runs.
                using (MemoryStream t_Stream = new MemoryStream(buffer))
                {
                    using (XmlTextReader t_XmlReader = new XmlTextReader(t_Stream))
                    {
                        t_XmlReader.XmlResolver = null;
                        _Load(t_XmlReader);
                    }
                }
            }
            catch(Exception e)
            {
                m_Exception = e;
                UnityEngine.Debug.LogError(m_Exception.ToString());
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
                // The top-level element here is named Reward, while its children are named Item.
                if (!t_ReadNode.Name.Equals("Reward"))
                    continue;

                Record_GuildGiantBossDropRewardGroup t_Record = XMLTableLoader.ReadAttributeFromXmlNode<Record_GuildGiantBossDropRewardGroup>(t_ReadNode);
                // A null record is skipped entirely: its Item children are not read and nothing is
                // inserted.
                if(t_Record != null)
                {
                    t_Record.RecordReward = _ParseItem(t_ReadNode);
                    m_TargetTable.Insert(t_Record.Index, t_Record);
				}
			}
		}

        /// <summary>
        /// Collects Item children in document order, returning an empty array when there are none.
        /// </summary>
        private GuildGiantBossDropReward[] _ParseItem( XmlNode rootNode )
        {
            List<GuildGiantBossDropReward> items = new List<GuildGiantBossDropReward>();
            foreach (XmlNode readNode in rootNode.ChildNodes)
            {
                if (!readNode.Name.Equals("Item"))
                    continue;

                GuildGiantBossDropReward record = XMLTableLoader.ReadAttributeFromXmlNode<GuildGiantBossDropReward>(readNode);
                // Null items are left out, so the array counts only items that parsed; three Item
                // nodes with one null give an array of two.
                if (record == null) 
                    continue;

                items.Add(record);
            }
            return items.ToArray();
        }
    }
}
