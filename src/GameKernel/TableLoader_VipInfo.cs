/*
 * Parses an XML byte buffer of VIP grades into records and inserts each into the table given at
 * construction, keyed by its grade field. LoadBuffer builds a reader over the bytes and calls
 * load, which takes the root's children named VipBenefitInfo. It fills a record from each
 * element's attributes and attaches a VipItemInfo array that Parse_VipItem builds from the Benefit
 * children. A null table or any exception is kept in the exception field, and it makes this and
 * every later LoadBuffer call return false.
 */
using UnityEngine;
using System;
using System.IO;
using System.Xml;
using System.Collections.Generic;
using GameKernel;

namespace GameKernel
{
    internal class TableLoader_VipInfo : ILoader
    {
        TableBase		targetTable;
        Exception		exception;
        
        public TableLoader_VipInfo(TableBase i_targetTable)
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
                // Setting the resolver to null stops the reader fetching external DTDs or
                // entities.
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
                if ("VipBenefitInfo" != cityNode.Name)
                    continue;
                
                Record_VipInfo temp = XMLTableLoader.ReadAttributeFromXmlNode<Record_VipInfo>(cityNode);
                temp.VipitemList = this.Parse_VipItem(cityNode);
                this.targetTable.Insert(temp.grade, temp);
            }
        }

        private VipItemInfo[] Parse_VipItem(XmlNode i_rootNode)
        {
            List<VipItemInfo> VipItemList = new List<VipItemInfo>();
            foreach (XmlNode level1Node in i_rootNode.ChildNodes)
            {
                if ("Benefit" != level1Node.Name)
                    continue;

                VipItemInfo temp = XMLTableLoader.ReadAttributeFromXmlNode<VipItemInfo>(level1Node);
                VipItemList.Add(temp);
            }
            // A VipBenefitInfo with no Benefit children gets an empty array, never null; children
            // with other names are skipped.
            return VipItemList.ToArray();
        }
    }
}
