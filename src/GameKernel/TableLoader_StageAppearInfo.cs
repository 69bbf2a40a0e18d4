/*
 * Parses stage appearance data from an XML byte buffer into the table given to the constructor.
 * Each StageAppearInfo element directly under the root is filled from its attributes. It receives
 * an AppearList built from its AppearInfo children and is inserted under its Index. Exceptions are
 * stored and reported through LastException.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Xml;
using System.IO;

namespace GameKernel
{
    internal class TableLoader_StageAppearInfo : ILoader
    {
        TableBase		targetTable = null;
        Exception		exception   = null;

        public TableLoader_StageAppearInfo(TableBase i_targetTable)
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
            // Returns false without parsing once an exception has been stored.
            if( exception != null )	return false;

            try
            {
                MemoryStream stream = new MemoryStream(buffer);
                XmlTextReader reader = new XmlTextReader(stream);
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
			foreach( XmlNode node in xmlDoc.DocumentElement.ChildNodes )
			{
                if ( node.Name != "StageAppearInfo" ) continue;

                StageAppearInfo stageAppearInfo = XMLTableLoader.ReadAttributeFromXmlNode<StageAppearInfo>(node);
                // The parsed array is copied into a new List, so each record owns a separate,
                // resizable AppearList.
                stageAppearInfo.AppearList = new List<AppearInfo>(Parse_Appear_Info(node));
                targetTable.Insert(stageAppearInfo.Index, stageAppearInfo);
			}
		}

        /// <summary>
        /// Reads only direct AppearInfo children in document order; with none the result is empty,
        /// giving an empty list above.
        /// </summary>
        AppearInfo[] Parse_Appear_Info(XmlNode i_rootNode)
        {
            List<AppearInfo> appear = new List<AppearInfo>();
            foreach (XmlNode node in i_rootNode.ChildNodes)
            {
                if ( node.Name != "AppearInfo" ) continue;

                AppearInfo appearInfo = XMLTableLoader.ReadAttributeFromXmlNode<AppearInfo>(node);
                appear.Add(appearInfo);
            }

            return appear.ToArray();
        }
    }
}
