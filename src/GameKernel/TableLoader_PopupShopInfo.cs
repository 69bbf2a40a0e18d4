/*
 * Loads popup shop entries from an XML byte buffer. Each ShopInfo child of the root is read
 * entirely from its attributes into a Record_PopupShopInfo and inserted into the constructor's
 * table under its Index, with no nested parsing. The first error is stored as the last exception,
 * and every later LoadBuffer call returns false.
 */
using System.IO;
using System.Xml;
using UnityEngine;

namespace GameKernel
{
    class TableLoader_PopupShopInfo : ILoader
	{
		private TableBase targetTable = null;
		private System.Exception exception = null;

        public TableLoader_PopupShopInfo(TableBase i_targetTable)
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
				// Entries inserted before the failure remain in the table.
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
				if (node.Name != "ShopInfo") continue;
                Record_PopupShopInfo Table_Popup_Shop_Info = XMLTableLoader.ReadAttributeFromXmlNode<Record_PopupShopInfo>(node);
                targetTable.Insert(Table_Popup_Shop_Info.Index, Table_Popup_Shop_Info);
			}
		}
	}
}
