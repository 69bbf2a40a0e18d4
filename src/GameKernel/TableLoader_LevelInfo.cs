/*
 * Loads level data from an XML byte buffer. Each LevelInfo under the root becomes a
 * Record_Level_Info with a StageList built from its StageInfo children, and each stage gets a
 * WeekDay list from its own children. After inserting a level into the constructor's table by
 * Index, load also passes it to StageManager.instance. If StageManager.instance is null, that call
 * throws, and the load fails after the first level is inserted. Errors are stored as the last
 * exception.
 */
using System.IO;
using System.Xml;
using UnityEngine;
using System.Collections.Generic;

namespace GameKernel
{
	class TableLoader_LevelInfo : ILoader
	{
		private TableBase targetTable = null;
		private System.Exception exception = null;

		public TableLoader_LevelInfo(TableBase i_targetTable)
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
				// This also catches failures thrown while creating stage groups.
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
				if (node.Name != "LevelInfo") continue;
				Record_Level_Info levelInfo = XMLTableLoader.ReadAttributeFromXmlNode<Record_Level_Info>(node);
				levelInfo.StageList = Parse_Stage_Info(node);
				// The table insert comes before the stage group is created, so a failure there
				// still leaves this level in the table.
				targetTable.Insert(levelInfo.Index, levelInfo);

                // 실제 StageGroup에 Record_Level_Info 설정
                // 테이블을 통해 데이터를 가져 오는 작업과 StageGroup에 Record_Level_Info를 설정하는 작업이 분리되어 있어,
                // 스테이지 필터링을 진행 하는데에 일부 어려움이 있어 StageGroup을 활성화 하기전에 
                // StageManager에 StageGroup을 만들고, 해당 스테이지 그룹에 Stage_Info를 설정한다. 이렇게 하면,
                // Endless Tower와 일반 스테이지 상태 준비시, 퀘스트 미션에서 바로 검색이 가능.
                StageManager.instance.CreateStageGroup(levelInfo);
			}
		}

		/// <summary>
		/// Collects every StageInfo child in document order, each with its weekday list parsed from
		/// its own children.
		/// </summary>
		private Stage_Info[] Parse_Stage_Info(XmlNode i_rootNode)
		{
			List<Stage_Info> resultList = new List<Stage_Info>();
			foreach (XmlNode node in i_rootNode.ChildNodes)
			{
				if (node.Name != "StageInfo") continue;
				
				Stage_Info tempStage_Info = new Stage_Info();
				tempStage_Info = XMLTableLoader.ReadAttributeFromXmlNode<Stage_Info>(node);
				tempStage_Info.WeekDay = Parse_WeekDay(node);
				resultList.Add(tempStage_Info);
			}
			return resultList.ToArray();
		}

        /// <summary>
        /// Reads every child of the stage as a Level_WeekDay with no element name check, so each
        /// child element of a StageInfo counts as one weekday entry.
        /// </summary>
        private Level_WeekDay[] Parse_WeekDay(XmlNode i_rootNode)
		{
			List<Level_WeekDay> resultList = new List<Level_WeekDay>();
			foreach (XmlNode node in i_rootNode.ChildNodes)
			{
                Level_WeekDay tempStage_Info = XMLTableLoader.ReadAttributeFromXmlNode<Level_WeekDay>(node);
				resultList.Add(tempStage_Info);
			}
			return resultList.ToArray();
		}
	}
}
