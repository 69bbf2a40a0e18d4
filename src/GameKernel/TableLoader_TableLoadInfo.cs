/*
 * Reads a master list of tables to load and loads each one. The constructor registers eight empty
 * integer-keyed tables with GameDatabase, each with its own loader, so they exist before any list
 * is read. load and LoadXml both read TableLoadInfo elements into records and pass each one to
 * LoadTable. LoadTable fetches the named file as a text asset and routes its bytes by table name:
 * the eight registered tables go through their loaders, three string-keyed tables use an additive
 * load, and the rest use a simple XML load. load works in one pass, while LoadXml spreads the work
 * over an enumeration that reports progress.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Xml;
using System.IO;
using System.Collections;


namespace GameKernel
{
    internal class TableLoader_TableLoadInfo : ILoader
    {
        TableBase		targetTable = null;
        Exception		exception   = null;

        /// <summary>
        /// The registrations below happen whether or not the table is null; a null table only
        /// blocks LoadBuffer through the stored exception.
        /// </summary>
        public TableLoader_TableLoadInfo(TableBase i_targetTable)
        {
            targetTable = i_targetTable;
            if( targetTable == null )
            {
                exception = new Exception(@"table cannot be null");
            }

            // Each name registered here must match a case in LoadTable's first group, which passes
            // the file bytes to GameDatabase.ExecuteLoader under the same name.
            TableBase base1 = new IntTable();
            GameDatabase.RegisterTable("Table_Hero_Info", base1);
            ILoader ihero = new TableLoader_HeroInfo(base1);
            GameDatabase.RegisterLoader("Table_Hero_Info", ihero);

            TableBase base2 = new IntTable();
            GameDatabase.RegisterTable("Table_Skill_Info", base2);
            ILoader iskill = new TableLoader_SkillInfo(base2);
            GameDatabase.RegisterLoader("Table_Skill_Info", iskill);

            TableBase base3 = new IntTable();
            GameDatabase.RegisterTable("Table_DropBag", base3);
            ILoader idropbag = new TableLoader_DropBag(base3);
            GameDatabase.RegisterLoader("Table_DropBag", idropbag);

            TableBase base4 = new IntTable();
            GameDatabase.RegisterTable("Table_Hero_Resist_Info", base4);
            ILoader iresist = new TableLoader_HeroResistInfo(base4);
            GameDatabase.RegisterLoader("Table_Hero_Resist_Info", iresist);

            TableBase base5 = new IntTable();
            GameDatabase.RegisterTable("Table_Rune_Info", base5);
            ILoader irune = new TableLoader_RuneInfo(base5);
            GameDatabase.RegisterLoader("Table_Rune_Info", irune);

            TableBase base6 = new IntTable();
            GameDatabase.RegisterTable("Table_EventHandler", base6);
            ILoader ihandler = new TableLoader_EventHandler(base6);
            GameDatabase.RegisterLoader("Table_EventHandler", ihandler);

            TableBase base7 = new IntTable();
            GameDatabase.RegisterTable("Table_AIPhase_Info", base7);
            ILoader iaiphase = new TableLoader_AIPhase_Info(base7);
            GameDatabase.RegisterLoader("Table_AIPhase_Info", iaiphase);

            TableBase base9 = new IntTable();
            GameDatabase.RegisterTable("Table_InfiniteWave_Info", base9);
            ILoader iinfinitewave = new TableLoader_InfiniteWaveInfo(base9);
            GameDatabase.RegisterLoader("Table_InfiniteWave_Info", iinfinitewave);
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
                // Each listed table is loaded immediately, before the next element is read; an
                // element that yields a null record is skipped.
                if( node.Name != "TableLoadInfo" ) continue;	

                Record_Table_Load_Info recordLoadInfo = XMLTableLoader.ReadAttributeFromXmlNode<Record_Table_Load_Info>(node);
                if ( recordLoadInfo == null ) continue;

                LoadTable(recordLoadInfo);
			}
		}

        /// <summary>
        /// All records are collected first so the total is known for progress; an empty list yields
        /// nothing and loads nothing. Nothing is yielded after the last table loads, so the caller
        /// sees the enumeration end rather than a value of 1.
        /// </summary>
        public IEnumerable<float> LoadXml(XmlTextReader i_xmlReader)
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(i_xmlReader);

            List<Record_Table_Load_Info> records = new List<Record_Table_Load_Info>();
            foreach (XmlNode node in xmlDoc.DocumentElement.ChildNodes)
            {
                if (node.Name != "TableLoadInfo") continue;

                Record_Table_Load_Info recordLoadInfo = XMLTableLoader.ReadAttributeFromXmlNode<Record_Table_Load_Info>(node);
                if (recordLoadInfo == null) continue;

                records.Add(recordLoadInfo);
            }

            if (records.Count <= 0)
            {
                yield break;
            }

            float count = 0;
            float yieldStep = 0.2f;
            // Progress is reported at most about once per 0.2 seconds of real time, measured with
            // the real-time clock.
            float yieldTime = Time.realtimeSinceStartup + yieldStep;

            foreach (var item in records)
            {
                ++count;

                // With 10 records, if the deadline first passes while handling the fourth, 4/10 =
                // 0.4 is yielded before that table loads. The deadline moves 0.2 s on from its old
                // value, not from now, so after a 0.5 s load the next iterations keep yielding
                // until it catches up.
                if (yieldTime < Time.realtimeSinceStartup)
                {
                    yieldTime += yieldStep;
                    yield return count / records.Count;
                }

                LoadTable(item);
            }
        }

        /// <summary>
        /// A file that cannot be fetched as a text asset returns silently: nothing is logged and
        /// the table stays as it was.
        /// </summary>
        private void LoadTable(Record_Table_Load_Info i_recordTableLoadInfo)
        {
            TextAsset asset = ResourceManager.instance.PreloadObject<TextAsset>(i_recordTableLoadInfo.TableFileName, false, true);

            if (null == asset) 
            {
                return;
            }

            // String cases match exactly and are case-sensitive, so a record's TableName must be
            // spelled as below, for example Table_Vip_info with a lowercase i.
            switch (i_recordTableLoadInfo.TableName) 
            {
            case "Table_Hero_Info":
            case "Table_Skill_Info":
            case "Table_DropBag":
            case "Table_Hero_Resist_Info":
            case "Table_Rune_Info":
            case "Table_EventHandler":
            case "Table_AIPhase_Info":
            case "Table_InfiniteWave_Info":
                // A false result only logs the file name; loading carries on with the next record.
                if(GameDatabase.ExecuteLoader(i_recordTableLoadInfo.TableName, asset.bytes) == false)
                {
                    Debug.Log("Load table fail!! : " + i_recordTableLoadInfo.TableFileName);
                }

                break;
            case "Table_Audio_Info":
                // Audio, Fx and LocaleString use the additive string-keyed call; each call passes
                // the table name, the element name to collect and the record type to fill.
                GameDatabase.AdditiveLoadSimpleXmlStringKeyTable("Table_Audio_Info", "AudioInfo", typeof(Record_Audio_Info), asset.bytes);

                break;
            case "Table_Fx_Info":
                GameDatabase.AdditiveLoadSimpleXmlStringKeyTable("Table_Fx_Info", "FxInfo", typeof(Record_Fx_Info), asset.bytes);

                break;
            case "Table_LocaleString":
                GameDatabase.AdditiveLoadSimpleXmlStringKeyTable("Table_LocaleString", "LocaleString", typeof(LocaleString), asset.bytes);

                break;
            case "Table_WorldMap":
                // The remaining tables go through LoadSimpleXml with the same three kinds of
                // argument: table name, element name and record type.
                GameDatabase.LoadSimpleXml("Table_WorldMap", "WorldPart", typeof(Record_WorldPart), asset.bytes);

                break;
            case "Table_Attend_Reward":
                GameDatabase.LoadSimpleXml("Table_Attend_Reward", "AttendInfo", typeof(Record_AttendInfo), asset.bytes);

                break;
            case "Table_LevelDifficulty":
                GameDatabase.LoadSimpleXml("Table_LevelDifficulty", "LevelDifficulty", typeof(Record_LevelDifficultyInfo), asset.bytes);

                break;
            case "Table_Hero_Illust":
                GameDatabase.LoadSimpleXml("Table_Hero_Illust", "HeroIllustInfo", typeof(Record_IllustInfo), asset.bytes);

                break;
            case "Table_Hero_NewList":
                GameDatabase.LoadSimpleXml("Table_Hero_NewList", "NewHeroInfo", typeof(Record_NewHeroInfo), asset.bytes);

                break;
            case "Table_EventKey":
                GameDatabase.LoadSimpleXml("Table_EventKey", "EventKey", typeof(Record_EventKey), asset.bytes);

                break;
            case "Table_TutorialStep":
                GameDatabase.LoadSimpleXml("Table_TutorialStep", "TutorialStep", typeof(Record_TutorialStep), asset.bytes);

                break;
            case "Table_SelectLevelGroup":
                GameDatabase.LoadSimpleXml("Table_SelectLevelGroup", "LevelGroup", typeof(Record_SelectLevelGroup), asset.bytes);

                break;
            case "Table_ChattingOption":
                GameDatabase.LoadSimpleXml("Table_ChattingOption", "Option", typeof(Record_ChattingOption), asset.bytes);

                break;
            case "Table_Invite_Reward":
                GameDatabase.LoadSimpleXml("Table_Invite_Reward", "RewardInfo", typeof(Record_Invite_Reward), asset.bytes);

                break;

            case "Table_Vip_info":
                GameDatabase.LoadSimpleXml("Table_Vip_info", "Benefit", typeof(Record_VipInfo), asset.bytes);
                break;

            default:
                // Any name not listed, including one that differs only in case, logs this warning
                // and loads nothing.
                Debug.LogWarning("Table load failed!! : " + i_recordTableLoadInfo.TableName);

                break;
            }
        }
    }
}
