/*
 * Loads hero random level-up price classes from an XML byte buffer. Each RandomLvUpClass under the
 * root becomes a Record_Hero_Random_LvUp_Price_Info, whose PriceList holds its
 * HeroRandomLvUpPriceInfo children in document order. The record is then inserted into the
 * constructor's table by Index. Failures are kept as the last exception and make this and later
 * LoadBuffer calls return false.
 */
using System.IO;
using System.Xml;
using UnityEngine;
using System.Collections.Generic;

namespace GameKernel
{
    class TableLoader_HeroRandomLvUpPriceInfo : ILoader
	{
		private TableBase targetTable = null;
		private System.Exception exception = null;

        public TableLoader_HeroRandomLvUpPriceInfo(TableBase i_targetTable)
		{
			targetTable = i_targetTable;
			if (targetTable == null)
			{
				exception = new System.Exception("table cannot be null");
			}
		}

		System.Exception ILoader.LastException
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
				// Set by a null table or by an earlier failed load; the loader does not retry.
				return false;
			}

			try
			{
				MemoryStream stream = new MemoryStream(buffer);
				XmlTextReader xmlReader = new XmlTextReader(stream);
				xmlReader.XmlResolver = null;

				load(xmlReader);
			}
			catch (System.Exception e)
			{
				// Records inserted before the failure remain in the table.
				exception = e;
				Debug.LogError(exception.ToString());
				return false;
			}

			return true;
		}

		private void load(XmlTextReader i_xmlReader)
		{
			XmlDocument xmlDoc = new XmlDocument(); //Temporary XmlDocument.
			xmlDoc.Load(i_xmlReader);

			foreach (XmlNode node in xmlDoc.DocumentElement.ChildNodes)
			{
				// Root children with any other name are skipped.
				if (node.Name != "RandomLvUpClass") continue;
                Record_Hero_Random_LvUp_Price_Info Table_Hero_Random_LvUp_Info = XMLTableLoader.ReadAttributeFromXmlNode<Record_Hero_Random_LvUp_Price_Info>(node);
                Table_Hero_Random_LvUp_Info.PriceList = Parse_HeroRandomLvUpPrice(node);
                targetTable.Insert(Table_Hero_Random_LvUp_Info.Index, Table_Hero_Random_LvUp_Info);
			}
		}

        /// <summary>
        /// No matching children gives an empty PriceList array rather than null.
        /// </summary>
        private Hero_Random_LvUp_Price[] Parse_HeroRandomLvUpPrice(XmlNode i_rootNode)
		{
            List<Hero_Random_LvUp_Price> resultList = new List<Hero_Random_LvUp_Price>();
			foreach (XmlNode node in i_rootNode.ChildNodes)
			{
				if (node.Name != "HeroRandomLvUpPriceInfo") continue;
                Hero_Random_LvUp_Price tempLvUpPriceInfo = XMLTableLoader.ReadAttributeFromXmlNode<Hero_Random_LvUp_Price>(node);
				resultList.Add(tempLvUpPriceInfo);
			}
			return resultList.ToArray();
		}
	}
}
