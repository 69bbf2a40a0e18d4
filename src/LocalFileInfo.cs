using UnityEngine;
using System.Xml;
using System.Xml.Serialization;
using System.Collections.ObjectModel;
using System.IO;

/// <summary>
/// XML list of files already on the device, each with its path and content hash.
/// </summary>
[XmlRoot]
public class LocalFileInfo
{
	[XmlType("File")] //test아래경로를 파일 경로로 서버에서 생성된다.
	public class Flyweight
	{
		[XmlAttribute]public string FilePath;		//보유 파일명
		[XmlAttribute]public string InfoHash;		//보유 파일의 내용을 MD5로 변환한것. 무결성 체크용이다.
	}
	
	/// <summary>
	/// Keyed by FilePath. Adding a second item with the same path throws.
	/// </summary>
	public class Collection : KeyedCollection<string,Flyweight>
	{
		protected override string GetKeyForItem(Flyweight item)
		{
			return item.FilePath;
		}

		public bool TryGetValue(string key, out Flyweight item)
		{
			// The lookup dictionary only exists after the first item is added. Until then this
			// returns false instead of throwing.
			if(null == Dictionary) { item = null; return false; }
			return Dictionary.TryGetValue(key, out item);
		}
	}
	
	[XmlElement("File")]
	public Collection collection { get; set; }
}
