/*
 * Reads AI phase records out of an XML byte buffer and stores them in a table. LoadBuffer wraps
 * the bytes in an XmlTextReader and calls load. load walks the root's AIPhaseInfo children and
 * keeps only those that have an Index attribute and at least one SkillCast child. Each kept node
 * becomes a Record_AIPhase_Info, with its SkillCastInfo filled by Parsing_SkillCast_Info, and is
 * inserted under its Index. A null table or any parse error is stored as LastException, and
 * LoadBuffer then returns false.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using UnityEngine;

namespace GameKernel
{
    internal class TableLoader_AIPhase_Info : ILoader
    {
        private readonly TableBase targetTable;

        private Exception exception;

        public TableLoader_AIPhase_Info(TableBase i_targetTable)
        {
            this.targetTable = i_targetTable;
            // A null table is recorded here rather than thrown, so construction succeeds and the
            // failure shows up through LoadBuffer and LastException.
            if (null == this.targetTable) { this.exception = new Exception("table cannot be null"); }
        }

        Exception ILoader.LastException { get { return exception; } }

        bool ILoader.LoadBuffer(byte[] buffer)
        {
            // Once any exception is stored, including one from an earlier failed load, every call
            // returns false without reading the buffer.
            if (null != this.exception) { return false; }
            // MemoryStream routine with buffer
            try
            {
                // 한글환경에서 Hangul을 완성형(uhc)로 변환하기 위해 Encoding.GetEncoding(949)를 사용안함.
                MemoryStream stream = new MemoryStream(buffer);
                XmlTextReader xmlReader = new XmlTextReader(stream);
                // With a null resolver the reader does not fetch external resources such as a
                // referenced DTD.
                xmlReader.XmlResolver = null;
                this.load(xmlReader);
            }
            catch (Exception ex)
            {
                // The loader does not remove records it inserted before the node that threw.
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
                if ("AIPhaseInfo" != xmlChildNode.Name) { continue; }
                if (null == xmlChildNode.Attributes["Index"])
                {
                    UnityEngine.Debug.LogWarning("Index is null : Table_AIPhase_Info");
                    continue;
                }

                Record_AIPhase_Info.SkillCast[] skillCastInfo = Parsing_SkillCast_Info(xmlChildNode);
                // A phase without SkillCast children is skipped with a warning, so this loader
                // never inserts a record with an empty SkillCastInfo.
                if (skillCastInfo.Length == 0)
                {
                    UnityEngine.Debug.LogWarning("SkillCast is empty : Table_AIPhase_Info");
                    continue;
                }

                Record_AIPhase_Info record = XMLTableLoader.ReadAttributeFromXmlNode<Record_AIPhase_Info>(xmlChildNode);
                // SkillCastInfo is assigned separately because SkillCast entries are child
                // elements, which attribute reading does not cover.
                record.SkillCastInfo = skillCastInfo;
                this.targetTable.Insert(record.Index, record);
            }
        }

        private Record_AIPhase_Info.SkillCast[] Parsing_SkillCast_Info(XmlNode i_rootNode)
        {
            List<Record_AIPhase_Info.SkillCast> list = new List<Record_AIPhase_Info.SkillCast>();
            foreach (XmlNode skillCastNode in i_rootNode.ChildNodes)
            {
                // The match is case-sensitive, and other children, such as comment nodes named
                // #comment, are ignored.
                if (!skillCastNode.Name.Equals("SkillCast")) { continue; }
                Record_AIPhase_Info.SkillCast skillCast = XMLTableLoader.ReadAttributeFromXmlNode<Record_AIPhase_Info.SkillCast>(skillCastNode);
                list.Add(skillCast);
            }
            return list.ToArray();
        }
    }
}
