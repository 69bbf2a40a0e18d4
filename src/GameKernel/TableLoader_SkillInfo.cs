/*
 * Parses skill definitions, each a tree of actions, from an XML byte buffer into the table given
 * to the constructor. A SkillInfo element becomes a record only if it has an Index attribute and
 * at least one Action child. Actions can hold effects, remotes and further actions, and remotes
 * hold actions, so parsing recurses as deep as the XML nests. On a parse failure the exception is
 * stored and logged. A confirmation panel then shows a localized load-failure message whose
 * callback quits the application.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Xml;
using System.IO;

namespace GameKernel
{
    internal class TableLoader_SkillInfo : ILoader
    {
        TableBase		targetTable = null;
        Exception		exception   = null;

        public TableLoader_SkillInfo(TableBase i_targetTable)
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
            // A null table at construction or an earlier failure makes this return false at once.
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
                // The message panel is shown with ApplicationQuit as its callback, so confirming
                // it ends the application.
                PanelRoot.Show<UIPanel_Message_Confirm>().Coroutine_ShowMessage(LocaleString.Find("System.Data.LoadFail.Message"), ApplicationQuit);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Callback handed to the failure panel.
        /// </summary>
        void ApplicationQuit()
        {
            Application.Quit();
        }

		void load(XmlTextReader i_xmlReader)
		{
            // load catches its own exceptions, storing and reporting them here, so they do not
            // reach LoadBuffer's catch; callers see them through LastException.
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.Load(i_xmlReader);

                XmlNode node = null;
                IEnumerator enumerator = xmlDoc.DocumentElement.ChildNodes.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    node = enumerator.Current as XmlNode;
                    if (node.Name != "SkillInfo") continue;

                    // The Index check comes before any parsing, so a skill without a key is
                    // dropped with a warning and none of its children are read.
                    if (node.Attributes["Index"] == null)
                    {
                        Debug.LogWarning(@"Index is null : Table_Skill_Info");
                        continue;
                    }

                    // Actions are parsed before the record's attributes, so a skill with no Action
                    // children is dropped without building a record.
                    Action_Info[] action_Info = Parsing_Action_Info(node);
                    if (action_Info.Length == 0)
                    {
                        Debug.LogWarning(@"Skill_Action is empty : Table_Skill_Info");
                        continue;
                    }

                    Record_Skill_Info recordSkillInfo = XMLTableLoader.ReadAttributeFromXmlNode<Record_Skill_Info>(node);
                    recordSkillInfo.ActionList = action_Info;
                    targetTable.Insert(recordSkillInfo.Index, recordSkillInfo);
                }
            }
            catch (Exception ex)
            {
                exception = ex;
                Debug.LogError(exception.ToString());
                PanelRoot.Show<UIPanel_Message_Confirm>().Coroutine_ShowMessage(LocaleString.Find("System.Data.LoadFail.Message"), ApplicationQuit);
            }
		}
        /// <summary>
        /// For Action &gt; Remote &gt; Action &gt; Effect, the outer action gets a one-item
        /// RemoteList whose action holds the single effect. Its own ActionList is empty, because it
        /// has no direct Action child.
        /// </summary>
        Action_Info[] Parsing_Action_Info(XmlNode i_rootNode)
        {
            List<Action_Info> actionInfoList = new List<Action_Info>();
            foreach (XmlNode node in i_rootNode.ChildNodes)
            {
                if (node.Name != "Action") continue;

                Effect_Info[] effect_Info = Parsing_Effect_Info(node);
                Remote_Info[] remote_Info = Parsing_Remote_Info(node);
                // The recursive call reads Action elements nested directly inside this one; an
                // action without them gets an empty array.
                Action_Info[] action_Info = Parsing_Action_Info(node);

                // The child arrays are built first and assigned after the attributes are read.
                Action_Info actionInfo = XMLTableLoader.ReadAttributeFromXmlNode<Action_Info>(node);
                actionInfo.EffectList = effect_Info;
                actionInfo.RemoteList = remote_Info;
                actionInfo.ActionList = action_Info;
                actionInfoList.Add(actionInfo);
            }

            return actionInfoList.ToArray();
        }
        Effect_Info[] Parsing_Effect_Info(XmlNode i_rootNode)
        {
            List<Effect_Info> effect_InfoList = new List<Effect_Info>();
            // Enumerating the node itself walks its direct children, the same set ChildNodes
            // gives.
            foreach (XmlNode node in i_rootNode)
            {
                if (node.Name != "Effect") continue;

                Effect_Info effectInfo = XMLTableLoader.ReadAttributeFromXmlNode<Effect_Info>(node);
                // Each effect is registered for network sync as it is parsed, before it is added
                // to the list.
                TableLoading.RegisterEffectInfoForNetworkSync(effectInfo);
                effect_InfoList.Add(effectInfo);
            }

            return effect_InfoList.ToArray();
        }
        Remote_Info[] Parsing_Remote_Info(XmlNode i_rootNode)
        {
            List<Remote_Info> remote_InfoList = new List<Remote_Info>();
            foreach (XmlNode node in i_rootNode.ChildNodes)
            {
                if (node.Name != "Remote") continue;

                Action_Info[] action_Info = Parsing_Action_Info(node);
                // A Remote without Action children is skipped with a warning, so every remote kept
                // holds at least one action.
                if (action_Info.Length == 0)
                {
                    Debug.LogWarning(@"Skill_Action is empty : Table_Skill_Info");
                    continue;
                }

                Remote_Info remoteInfo = XMLTableLoader.ReadAttributeFromXmlNode<Remote_Info>(node);
                remoteInfo.ActionList = action_Info;
                remote_InfoList.Add(remoteInfo);
            }

            return remote_InfoList.ToArray();
        }
    }
}
