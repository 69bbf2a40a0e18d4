/*
 * Loads hero and rune package definitions from an XML byte buffer and registers them with
 * MailManager. Two absolute XPath queries pick the nodes: PackageHero elements under
 * /PackageList/HeroPackageListv2, and PackageRune elements under /PackageList/PackageListRune. The
 * root must therefore be named PackageList, or nothing is loaded. Heroes are processed before
 * runes. Each group gets its item list from its children and is registered under its Index cast to
 * int.
 */
using System.IO;
using System.Xml;
using UnityEngine;
using System.Collections.Generic;

namespace GameKernel
{
    public class TableLoader_PackageListInfo : ILoader
	{
		private TableBase targetTable = null;
		private System.Exception exception = null;

		public TableLoader_PackageListInfo(TableBase i_targetTable)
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
				// A null table from the constructor still blocks loading here.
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

            // A path that matches nothing yields an empty node list, so a missing section loads
            // zero packages without error.
            foreach (XmlNode node in xmlDoc.SelectNodes("/PackageList/HeroPackageListv2/PackageHero"))
			{
                Package_HeroGroup packageHeroInfo = XMLTableLoader.ReadAttributeFromXmlNode<Package_HeroGroup>(node);
                packageHeroInfo.PackageInfo = Parse_PackageHeroInfo(node);
                // If MailManager.instance is null this throws, and LoadBuffer reports the failure;
                // hero groups registered earlier stay registered.
                MailManager.instance.InsertHeroPackageList((int)packageHeroInfo.Index, packageHeroInfo);
			}

            foreach (XmlNode node in xmlDoc.SelectNodes("/PackageList/PackageListRune/PackageRune"))
			{
                // Rune groups are read only after every hero group has been registered.
                Package_RuneGroup packageRuneInfo = XMLTableLoader.ReadAttributeFromXmlNode<Package_RuneGroup>(node);
                packageRuneInfo.PackageInfo = Parse_PackageRuneInfo(node);
                MailManager.instance.InsertRunePackageList((int)packageRuneInfo.Index, packageRuneInfo);
			}

		}

        /// <summary>
        /// Takes every child node of the package as a Package_HeroInfo with no name filter, so each
        /// child element becomes one item.
        /// </summary>
        private Package_HeroInfo[] Parse_PackageHeroInfo(XmlNode i_rootNode)
		{
            List<Package_HeroInfo> resultList = new List<Package_HeroInfo>();
			foreach (XmlNode node in i_rootNode.ChildNodes)
			{                 
                Package_HeroInfo packageHeroInfo = XMLTableLoader.ReadAttributeFromXmlNode<Package_HeroInfo>(node);
                resultList.Add(packageHeroInfo);
			}
			return resultList.ToArray();
		}

        /// <summary>
        /// Same as the hero version, with each child read as a rune item.
        /// </summary>
        private Package_RuneInfo[] Parse_PackageRuneInfo(XmlNode i_rootNode)
        {
            List<Package_RuneInfo> resultList = new List<Package_RuneInfo>();
            foreach (XmlNode node in i_rootNode.ChildNodes)
            {
                Package_RuneInfo packageRuneInfo = XMLTableLoader.ReadAttributeFromXmlNode<Package_RuneInfo>(node);
                resultList.Add(packageRuneInfo);
            }
            return resultList.ToArray();
        }
	}
}
