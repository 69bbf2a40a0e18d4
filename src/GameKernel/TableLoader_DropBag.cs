/*
 * Builds drop-bag records from an XML buffer. Each DropBag element under the root is read into a
 * record keyed by its Index attribute, and its Drop children become the record's DropInfoList.
 * LoadBuffer hands the parsed bytes to load inside a try. The first exception is kept, and from
 * then on every call returns false.
 */
using System;
using System.IO;
using System.Xml;
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;

namespace GameKernel
{
    class TableLoader_DropBag : ILoader
    {
        private TableBase targetTable;
        private Exception exception;

        public TableLoader_DropBag(TableBase i_targetTable)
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
                // Clearing the resolver stops the reader from fetching external DTDs or entities.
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
                // Comments and any other non-DropBag children of the root are skipped.
                if (item.Name != "DropBag")
                    continue;
                Record_DropBag record = XMLTableLoader.ReadAttributeFromXmlNode<Record_DropBag>(item);
                record.DropInfoList = Parse_DropInfo(item);
                // Insert runs only after DropInfoList is set, so the record enters the table with
                // its drop list already attached.
                targetTable.Insert(record.Index, record);
            }
        }

        /// <summary>
        /// Only direct Drop children count. A bag with none gets an empty array rather than null.
        /// </summary>
        private Drop_Info[] Parse_DropInfo(XmlNode i_rootNode)
        {
            List<Drop_Info> result = new List<Drop_Info>();
            foreach (XmlNode item in i_rootNode.ChildNodes)
            {
                if (item.Name != "Drop")
                    continue;
                Drop_Info record = XMLTableLoader.ReadAttributeFromXmlNode<Drop_Info>(item);
                result.Add(record);
            }
            return result.ToArray();
        }
    }
}
