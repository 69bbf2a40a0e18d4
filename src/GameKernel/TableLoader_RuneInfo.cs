/*
 * Parses rune definitions from an XML byte buffer into the table given to the constructor. Each
 * RuneInfo element directly under the root becomes a record filled from its attributes. Its
 * RuneEffectList is built from its RuneEffectInfo children, and the record is inserted under its
 * Index. Exceptions are kept in the exception field, which LastException returns.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Xml;
using System.IO;

namespace GameKernel
{
    internal class TableLoader_RuneInfo : ILoader
    {
        TableBase		targetTable = null;
        Exception		exception   = null;

        public TableLoader_RuneInfo(TableBase i_targetTable)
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
            // A null table at construction or an earlier failure makes every call return false
            // here.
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
                // The first exception is kept; records inserted before it stay in the table.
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
                if (node.Name != "RuneInfo")
                {
                    continue;
                }

                Record_Rune_Info recordRuneInfo = XMLTableLoader.ReadAttributeFromXmlNode<Record_Rune_Info>(node);
                // The effect list is attached before insertion, so the table only ever receives
                // complete records.
                recordRuneInfo.RuneEffectList = Parse_RuneEffectInfo(node);
                targetTable.Insert(recordRuneInfo.Index, recordRuneInfo);
			}
		}

        /// <summary>
        /// Only direct children named RuneEffectInfo are read; deeper elements are ignored and a
        /// rune without any gets an empty array.
        /// </summary>
        Rune_Effect_Info[] Parse_RuneEffectInfo(XmlNode i_rootNode)
        {
            List<Rune_Effect_Info> runeEffectInfo = new List<Rune_Effect_Info>();
            foreach (XmlNode node in i_rootNode.ChildNodes)
            {
                if (node.Name != "RuneEffectInfo") continue;

                Rune_Effect_Info recordRuneEffectInfo = XMLTableLoader.ReadAttributeFromXmlNode<Rune_Effect_Info>(node);
                runeEffectInfo.Add(recordRuneEffectInfo);
            }

            return runeEffectInfo.ToArray();
        }
    }
}
