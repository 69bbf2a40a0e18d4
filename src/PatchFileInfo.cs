using UnityEngine;
using System.Xml;
using System.Xml.Serialization;
using System.Collections.ObjectModel;
using System.IO;

/// <summary>
/// File list from the patch server: path, size, content hash, entry hash and compression flag for
/// each file.
/// </summary>
[XmlRoot]
public class PatchFileInfo
{
    [XmlType("File")] //test아래경로를 파일 경로로 서버에서 생성된다.
    public class Flyweight
    {
        [XmlAttribute]
        public string FilePath;		//파일명

        [XmlAttribute]
        public int FileSize;		//파일의 크기(byte)

        [XmlAttribute]
        public string FileHash;		//파일 내용을 MD5로 변환한것. 무결성 체크용.

        [XmlAttribute]
        public string InfoHash;		//Flyweight 내용을 조합해 MD5로 변환한것  무결성 체크용.

        /// <summary>
        /// When this is true, FileSize and FileHash describe the compressed file, not the unpacked
        /// one.
        /// </summary>
        [XmlAttribute]
        public bool ZipCompressed;	//zip으로 압축되었으면 FileSize, FileHash는 압출된 파일의 정보가 된다.
    }

    /// <summary>
    /// Keyed by FilePath. Adding a second entry with the same path throws.
    /// </summary>
    public class Collection : KeyedCollection<string, Flyweight>
    {
        protected override string GetKeyForItem(Flyweight item)
        {
            return item.FilePath;
        }

        public bool TryGetValue(string key, out Flyweight item)
        {
            // The lookup dictionary only exists after the first item is added. An empty list
            // returns false instead of throwing.
            if (null == Dictionary) { item = null; return false; }
            return Dictionary.TryGetValue(key, out item);
        }
    }

    [XmlElement("File")]
    public Collection collection { get; set; }
}
