/*
 * Reads event handler definitions from an XML buffer and wires them into the EventManager while
 * building table records. Each EventHandler element yields a record. Every child node of that
 * element is passed by name to EventManager.CreateBehaviour. Each behaviour it returns is
 * registered under the record's EventKey and RepeatMode and also kept in the record's behaviours
 * array. Registration happens during parsing, before the record reaches the table.
 */
using System;
using System.IO;
using System.Xml;
using System.Collections.Generic;
using UnityEngine;

namespace GameKernel
{
    class TableLoader_EventHandler : ILoader
    {
        private TableBase targetTable;
        private Exception exception;

        public TableLoader_EventHandler(TableBase i_targetTable)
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
            // The manager is fetched once, before parsing, and shared by every handler in the
            // buffer.
            EventManager evetnMan = Document.GetClass<EventManager>();
            XmlDocument xmlDocument = new XmlDocument();
            xmlDocument.Load(i_xmlReader);
            foreach (XmlNode child in xmlDocument.DocumentElement.ChildNodes)
            {
                if (child.Name != "EventHandler")
                    continue;

                Record_EventHandler record = XMLTableLoader.ReadAttributeFromXmlNode<Record_EventHandler>(child);

                List<IEventBehaviour> behaviourList = new List<IEventBehaviour>();
                foreach (XmlNode behaviourNode in child.ChildNodes)
                {
                    // Every child node goes to CreateBehaviour by its name, with no name filter
                    // here. A null result means the node yields no behaviour, and it is dropped.
                    IEventBehaviour behaviour = evetnMan.CreateBehaviour(behaviourNode.Name, behaviourNode);
                    if (behaviour == null)                        
                        continue;

                    behaviourList.Add(behaviour);
                    // If a later child throws, RegisterHandler has already been called for the
                    // earlier behaviours, while this record is never inserted.
                    evetnMan.RegisterHandler(record.EventKey, record.RepeatMode, behaviour);
                }

                // The array holds only non-null behaviours, in child order; for example, three
                // children with one null result give two entries.
                record.behaviours = behaviourList.ToArray();
                targetTable.Insert(record.Index, record);
            }
        }
    }
}
