/*
 * Turns an XML hero table held in a byte buffer into Record_Hero_Info records and inserts each one
 * into the TableBase given to the constructor, keyed by the record's Index. LoadBuffer wraps the
 * bytes in a reader and hands it to load. load walks the root element's HeroInfo children, reads
 * each one's attributes, then fills its sub-lists and single sub-records through the Parse_
 * helpers. List helpers return every matching child in document order, possibly as an empty array.
 * Single helpers return the first match or a default-constructed object, so none of those fields
 * is left null. Any failure is stored as the loader's last exception and exposed through
 * LastException.
 */
using System.IO;
using System.Xml;
using UnityEngine;
using System.Collections.Generic;

namespace GameKernel
{
	// DO NOT MODIFY THIS FILE
	// Generated from Hero.xml at Wed Nov 01 17:01:13 KST 2017
	// Struct Version = 1.0

	class TableLoader_HeroInfo : ILoader
	{
		/// <summary>
		/// Destination for parsed records; a null table makes the loader unusable from construction
		/// on.
		/// </summary>
		private TableBase targetTable = null;
		/// <summary>
		/// Last failure seen. Once set, by the constructor or by a failed load, it stays set and
		/// every later LoadBuffer call returns false at once.
		/// </summary>
		private System.Exception exception = null;

		/// <summary>
		/// A null table is not thrown here; it is recorded so the caller sees it as a false from
		/// LoadBuffer and through LastException.
		/// </summary>
		public TableLoader_HeroInfo(TableBase i_targetTable)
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

		/// <summary>
		/// Returns true only when the whole buffer parsed and every HeroInfo record was inserted;
		/// on false, LastException holds the cause.
		/// </summary>
		bool ILoader.LoadBuffer(byte[] buffer)
		{
			// Blocks any use after an earlier error, including the null-table case set by the
			// constructor.
			if (exception != null)
			{
				return false;
			}

			try
			{
				// A null buffer throws here and, like malformed XML or a failing attribute read,
				// ends up in the catch below.
				MemoryStream stream = new MemoryStream(buffer);
				XmlTextReader xmlReader = new XmlTextReader(stream);
				// With no resolver, external DTDs and entity references named in the buffer are
				// not fetched.
				xmlReader.XmlResolver = null;

				load(xmlReader);
			}
			catch (System.Exception e)
			{
				// Records inserted before the failing node stay in the table; nothing is rolled
				// back.
				exception = e;
				Debug.LogError(exception.ToString());
				return false;
			}

			return true;
		}

		private void load(XmlTextReader i_xmlReader)
		{
			XmlDocument xmlDoc = new XmlDocument(); //Temporary XmlDocument.
			// The whole document is parsed here, so malformed XML anywhere fails before any record
			// is inserted.
			xmlDoc.Load(i_xmlReader);

			foreach (XmlNode node in xmlDoc.DocumentElement.ChildNodes)
			{
				// Only direct children of the root named HeroInfo become records; other elements
				// and non-element nodes are skipped.
				if (node.Name != "HeroInfo") continue;
				// Top-level attributes are read first, then each nested part is filled from this
				// same node's children, with each helper scanning them on its own.
				Record_Hero_Info Table_Hero_Info = XMLTableLoader.ReadAttributeFromXmlNode<Record_Hero_Info>(node);
				Table_Hero_Info.ComboAttackList = Parse_ComboAttack(node);
				Table_Hero_Info.HeroSkillList = Parse_HeroSkill (node);
				Table_Hero_Info.HeroLeaderSkill = Parse_HeroLeaderSkill (node);
				Table_Hero_Info.HeroFormulaInfo = Parse_HeroFormulaInfo (node);
				Table_Hero_Info.HeroDescInfo = Parse_HeroDescInfo (node);
				Table_Hero_Info.HeroSpecialSkill = Parse_HeroSpecialSkill(node);
				Table_Hero_Info.HeroTagSkill = Parse_HeroTagSkill(node);
                Table_Hero_Info.HeroSpawnSkill = Parse_HeroSpawnSkill(node);
                Table_Hero_Info.HeroTypeSKill = Parse_HeroTypeSkill (node);
				Table_Hero_Info.AIInfo = Parse_AIInfo (node);
				Table_Hero_Info.AIPhaseList = Parse_AIPhase (node);
                Table_Hero_Info.PreloadFxInfoList = Parse_PreloadFxInfoList(node);
                Table_Hero_Info.PreloadAudioInfoList = Parse_PreloadAudioInfoList(node);

                // Insertion comes after every part is filled, so an exception in any helper leaves
                // this hero out of the table.
                targetTable.Insert(Table_Hero_Info.Index, Table_Hero_Info);
			}
		}

		/// <summary>
		/// Collects every ComboAttack child in document order; no match yields an empty array, not
		/// null.
		/// </summary>
		private Hero_Skill_Info[] Parse_ComboAttack(XmlNode i_rootNode)
		{
			List<Hero_Skill_Info> resultList = new List<Hero_Skill_Info>();
			foreach (XmlNode node in i_rootNode.ChildNodes)
			{
				if (node.Name != "ComboAttack") continue;
				Hero_Skill_Info tempHero_Skill_Info = XMLTableLoader.ReadAttributeFromXmlNode<Hero_Skill_Info>(node);
				resultList.Add(tempHero_Skill_Info);
			}
			return resultList.ToArray();
		}

		/// <summary>
		/// Same pattern as the combo list, keyed on HeroSkill, so a hero may carry any number of
		/// skills.
		/// </summary>
		private Hero_Skill_Info[] Parse_HeroSkill(XmlNode i_rootNode)
		{
			List<Hero_Skill_Info> resultList = new List<Hero_Skill_Info>();
			foreach (XmlNode node in i_rootNode.ChildNodes)
			{
				if (node.Name != "HeroSkill") continue;
                Hero_Skill_Info heroSkillInfo = XMLTableLoader.ReadAttributeFromXmlNode<Hero_Skill_Info>(node);
				resultList.Add(heroSkillInfo);
			}
			return resultList.ToArray();
		}

		/// <summary>
		/// Takes only the first HeroLeaderSkill child, and later ones are ignored. With none, a
		/// default-constructed Hero_Skill_Info is returned so callers need no null check.
		/// </summary>
		private Hero_Skill_Info Parse_HeroLeaderSkill(XmlNode i_rootNode)
		{
			Hero_Skill_Info heroSkillInfo = null;
			foreach (XmlNode node in i_rootNode.ChildNodes)
			{
				if (node.Name == "HeroLeaderSkill") {
					heroSkillInfo = XMLTableLoader.ReadAttributeFromXmlNode<Hero_Skill_Info> (node);
					break;
				}
			}
			if (heroSkillInfo == null) {
				heroSkillInfo = new Hero_Skill_Info ();
			}
			return heroSkillInfo;
		}
		
		/// <summary>
		/// Same first-match-or-default rule as the leader skill, keyed on HeroSpecialSkill.
		/// </summary>
		private Hero_Skill_Info Parse_HeroSpecialSkill(XmlNode i_rootNode)
		{
			Hero_Skill_Info heroSkillResult = null;
			foreach (XmlNode node in i_rootNode.ChildNodes)
			{
				if (node.Name == "HeroSpecialSkill") {
					heroSkillResult = XMLTableLoader.ReadAttributeFromXmlNode<Hero_Skill_Info> (node);
					break;
				}
			}
			if (heroSkillResult == null) {
				heroSkillResult = new Hero_Skill_Info ();
			}
			return heroSkillResult;
		}

		/// <summary>
		/// First HeroTagSkill child, or a default Hero_Skill_Info when there is none.
		/// </summary>
		private Hero_Skill_Info Parse_HeroTagSkill(XmlNode i_rootNode)
		{
			Hero_Skill_Info heroSkillResult = null;
			foreach (XmlNode node in i_rootNode.ChildNodes)
			{
				if (node.Name == "HeroTagSkill") {
					heroSkillResult = XMLTableLoader.ReadAttributeFromXmlNode<Hero_Skill_Info> (node);
					break;
				}
			}
			if (heroSkillResult == null) {
				heroSkillResult = new Hero_Skill_Info ();
			}
			return heroSkillResult;
		}

        /// <summary>
        /// First HeroSpawnSkill child, or a default Hero_Skill_Info when there is none.
        /// </summary>
        private Hero_Skill_Info Parse_HeroSpawnSkill(XmlNode i_rootNode)
        {
            Hero_Skill_Info heroSkillResult = null;
            foreach (XmlNode node in i_rootNode.ChildNodes)
            {
                if (node.Name == "HeroSpawnSkill")
                {
                    heroSkillResult = XMLTableLoader.ReadAttributeFromXmlNode<Hero_Skill_Info>(node);
                    break;
                }
            }
            if (heroSkillResult == null)
            {
                heroSkillResult = new Hero_Skill_Info();
            }
            return heroSkillResult;
        }

        /// <summary>
        /// First HeroTypeSkill child, or a default Hero_Skill_Info when there is none.
        /// </summary>
        private Hero_Skill_Info Parse_HeroTypeSkill(XmlNode i_rootNode)
		{
            Hero_Skill_Info heroSkillResult = null;
            foreach (XmlNode node in i_rootNode.ChildNodes)
            {
                if (node.Name == "HeroTypeSkill")
                {
                    heroSkillResult = XMLTableLoader.ReadAttributeFromXmlNode<Hero_Skill_Info>(node);
                    break;
                }
            }
            if (heroSkillResult == null)
            {
                heroSkillResult = new Hero_Skill_Info();
            }
            return heroSkillResult;
		}
		/// <summary>
		/// Looks for an element named FormulaInfo, not HeroFormulaInfo; returns the first match or
		/// a default Hero_Formula_Info.
		/// </summary>
		private Hero_Formula_Info Parse_HeroFormulaInfo(XmlNode i_rootNode)
		{
			Hero_Formula_Info resultInfo = null;
			foreach (XmlNode node in i_rootNode.ChildNodes)
			{
				if (node.Name == "FormulaInfo")
                {
                    resultInfo = XMLTableLoader.ReadAttributeFromXmlNode<Hero_Formula_Info>(node);
					break;
				}
			}
            if (resultInfo == null)
            {
                resultInfo = new Hero_Formula_Info();
            }
			return resultInfo;
		}
		/// <summary>
		/// First HeroDescInfo child, or a default Hero_Desc_Info so the description is never null.
		/// </summary>
		private Hero_Desc_Info Parse_HeroDescInfo(XmlNode i_rootNode)
		{
			Hero_Desc_Info resultInfo = null;
			foreach (XmlNode node in i_rootNode.ChildNodes)
			{
				if (node.Name == "HeroDescInfo")
                {
                    resultInfo = XMLTableLoader.ReadAttributeFromXmlNode<Hero_Desc_Info> (node);
					break;
				}
			}
            if (resultInfo == null)
            {
                resultInfo = new Hero_Desc_Info();
            }
			return resultInfo;
		}
		/// <summary>
		/// First AIInfo child, or a default AI_Info when the hero has no AI block.
		/// </summary>
		private AI_Info Parse_AIInfo(XmlNode i_rootNode)
		{
			AI_Info resultInfo = null;
			foreach (XmlNode node in i_rootNode.ChildNodes)
			{
				if (node.Name == "AIInfo")
                {
                    resultInfo = XMLTableLoader.ReadAttributeFromXmlNode<AI_Info> (node);
					break;
				}
			}
            if (resultInfo == null)
            {
                resultInfo = new AI_Info();
            }
			return resultInfo;
		}
		/// <summary>
		/// Every AIPhase child in document order; an empty array when there are none.
		/// </summary>
		private AI_Phase_Info[] Parse_AIPhase(XmlNode i_rootNode)
		{
			List<AI_Phase_Info> resultList = new List<AI_Phase_Info>();
			foreach (XmlNode node in i_rootNode.ChildNodes)
			{
				if (node.Name != "AIPhase") continue;
				AI_Phase_Info tempAI_Phase_Info = XMLTableLoader.ReadAttributeFromXmlNode<AI_Phase_Info>(node);
				resultList.Add(tempAI_Phase_Info);
			}
			return resultList.ToArray();
		}
        /// <summary>
        /// Matches elements named Preload_Fx_Info; a hero with none gets an empty array.
        /// </summary>
        private Preload_Fx_Info[] Parse_PreloadFxInfoList(XmlNode i_rootNode)
        {
            List<Preload_Fx_Info> resultList = new List<Preload_Fx_Info>();
            foreach (XmlNode node in i_rootNode.ChildNodes)
            {
                if (node.Name != "Preload_Fx_Info") continue;
                Preload_Fx_Info tempAI_Phase_Info = XMLTableLoader.ReadAttributeFromXmlNode<Preload_Fx_Info>(node);
                resultList.Add(tempAI_Phase_Info);
            }
            return resultList.ToArray();
        }
        /// <summary>
        /// Matches elements named Preload_Audio_Info; a hero with none gets an empty array.
        /// </summary>
        private Preload_Audio_Info[] Parse_PreloadAudioInfoList(XmlNode i_rootNode)
        {
            List<Preload_Audio_Info> resultList = new List<Preload_Audio_Info>();
            foreach (XmlNode node in i_rootNode.ChildNodes)
            {
                if (node.Name != "Preload_Audio_Info") continue;
                Preload_Audio_Info tempAI_Phase_Info = XMLTableLoader.ReadAttributeFromXmlNode<Preload_Audio_Info>(node);
                resultList.Add(tempAI_Phase_Info);
            }
            return resultList.ToArray();
        }
    }
}
