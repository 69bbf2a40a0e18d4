/*
 * Reads cash product records out of an XML byte buffer, with the same flow as the AI phase loader.
 * LoadBuffer parses the bytes, and load reads each CashInfo child of the root into a Cash_Info and
 * inserts it keyed by productID. A null table or a parse failure becomes LastException and makes
 * LoadBuffer return false.
 */
using System;
using System.IO;
using System.Xml;
using UnityEngine;

namespace GameKernel
{
	internal class TableLoader_CashInfo : ILoader
	{
		private readonly TableBase targetTable;

		private Exception exception;

		public TableLoader_CashInfo( TableBase i_targetTable )
		{
			this.targetTable = i_targetTable;
			if (null == this.targetTable) { this.exception = new Exception("table cannot be null"); }
		}

		Exception ILoader.LastException { get { return exception; } }

		bool ILoader.LoadBuffer( byte[] buffer )
		{
			if (null != this.exception) { return false; }
			// MemoryStream routine with buffer
			try
			{
				// 한글환경에서 Hangul을 완성형(uhc)로 변환하기 위해 Encoding.GetEncoding(949)를 사용안함.
				MemoryStream stream = new MemoryStream(buffer);
				XmlTextReader xmlReader = new XmlTextReader(stream);
				xmlReader.XmlResolver = null;
				this.load(xmlReader);
			}
			catch (Exception ex)
			{
				this.exception = ex;
				Debug.LogError(this.exception.ToString());
				return false;
			}

			return true;
		}

		private void load(XmlTextReader i_xmlReader)
		{
			XmlDocument XMLdoc = new XmlDocument();
			XMLdoc.XmlResolver = null;
			XMLdoc.Load(i_xmlReader);
			
			foreach (XmlNode xmlChildNode in XMLdoc.DocumentElement.ChildNodes)
			{
				if ("CashInfo" != xmlChildNode.Name) { continue; }
				Cash_Info record = XMLTableLoader.ReadAttributeFromXmlNode<Cash_Info>(xmlChildNode);
				// No attribute is checked first, so a node without a productID is still read and
				// inserted.
				this.targetTable.Insert(record.productID, record);
			}
		}
	}
}
