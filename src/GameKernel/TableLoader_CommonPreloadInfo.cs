/*
 * Loads preload lists into a table from an XML buffer. Each Common_Preload_Info element under the
 * root becomes a record keyed by its own Index attribute. Its audio and effect arrays are gathered
 * from its children by the two parse helpers. LoadBuffer runs the parse inside a try, so any
 * failure is logged, stored for LastException and turns every later call into an immediate false.
 * A null table given to the constructor has the same effect before any parsing happens.
 */
using System;
using System.IO;
using System.Xml;
using System.Collections.Generic;
using UnityEngine;

namespace GameKernel
{
    class TableLoader_CommonPreloadInfo : ILoader
    {
        private TableBase targetTable;
        private Exception exception;

        public TableLoader_CommonPreloadInfo(TableBase i_targetTable)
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
                // A stored error, from a null table or an earlier failed parse, makes this return
                // false without reading the buffer.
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
                // Both the stored exception and the log carry the full exception text.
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
                if (item.Name != "Common_Preload_Info")
                    continue;

                Record_Common_Preload_Info record = XMLTableLoader.ReadAttributeFromXmlNode<Record_Common_Preload_Info>(item);
                // Audio and effect children are read in two separate passes over the same child
                // list, so they may be interleaved in the XML. Each array keeps document order
                // within its own kind.
                record.audioList = Parse_PreloadAudio(item);
                record.fxList = Parse_PreloadFX(item);
                // The key comes from the parsed Index attribute. What happens when two elements
                // share an Index is decided by the table's Insert.
                targetTable.Insert(record.Index, record);
            }
        }

        private Hero_Preload_Audio_Info[] Parse_PreloadAudio(XmlNode i_rootNode)
        {
            List<Hero_Preload_Audio_Info> result = new List<Hero_Preload_Audio_Info>();
            foreach (XmlNode item in i_rootNode.ChildNodes)
            {
                if (item.Name != "Preload_Audio_Info")
                    continue;

                Hero_Preload_Audio_Info record = XMLTableLoader.ReadAttributeFromXmlNode<Hero_Preload_Audio_Info>(item);
                result.Add(record);
            }
            return result.ToArray();
        }

        private Hero_Preload_FX_Info[] Parse_PreloadFX(XmlNode i_rootNode)
        {
            List<Hero_Preload_FX_Info> result = new List<Hero_Preload_FX_Info>();
            foreach (XmlNode item in i_rootNode.ChildNodes)
            {
                // The element name matched here is Preload_Fx_Info with a lowercase x. Children
                // with any other spelling are skipped without error.
                if (item.Name != "Preload_Fx_Info")
                    continue;

                Hero_Preload_FX_Info record = XMLTableLoader.ReadAttributeFromXmlNode<Hero_Preload_FX_Info>(item);
                result.Add(record);
            }
            return result.ToArray();
        }
    }
}
