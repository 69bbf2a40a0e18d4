/*
 * Parses soul stone hero groups from an XML byte buffer into the table given to the constructor.
 * Each HeroGroup element directly under the root becomes a record filled from its attributes. Its
 * recordSoulStoneHeroInfo array is built from its HeroInfo children. Unlike the index-keyed
 * loaders, records are inserted under their Step value. Exceptions are stored in the exception
 * field and reported through LastException.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Xml;
using System.IO;

namespace GameKernel
{
    internal class TableLoader_SoulStoneHeroList : ILoader
    {
        TableBase		targetTable = null;
        Exception		exception   = null;

        public TableLoader_SoulStoneHeroList(TableBase i_targetTable)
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
                // Groups already inserted before the failure stay in the table.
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
                if (node.Name != "HeroGroup")
                {
                    continue;
                }

                Record_SoulStoneHeroList recordSoulStoneHeroList = XMLTableLoader.ReadAttributeFromXmlNode<Record_SoulStoneHeroList>(node);
                recordSoulStoneHeroList.recordSoulStoneHeroInfo = Parse_SoulStoneHero_Info(node);
                // The key is Step, so the table is looked up by step number, not by an Index
                // attribute.
                targetTable.Insert(recordSoulStoneHeroList.Step, recordSoulStoneHeroList);
			}
		}

        /// <summary>
        /// Reads only direct HeroInfo children, in document order; a group with none gets an empty
        /// array.
        /// </summary>
        Record_SoulStoneHeroInfo[] Parse_SoulStoneHero_Info(XmlNode i_rootNode)
        {
            List<Record_SoulStoneHeroInfo> soulStoneHero = new List<Record_SoulStoneHeroInfo>();
            foreach (XmlNode node in i_rootNode.ChildNodes)
            {
                if (node.Name != "HeroInfo") continue;

                Record_SoulStoneHeroInfo RecordsoulStoneHero = XMLTableLoader.ReadAttributeFromXmlNode<Record_SoulStoneHeroInfo>(node);
                soulStoneHero.Add(RecordsoulStoneHero);
            }

            return soulStoneHero.ToArray();
        }
    }
}
