/*
 * Keeps a patch manifest, a list of files each with a size, a full MD5 and a cheap "info" hash,
 * and uses it to decide which local files need downloading. PatchInfo is the XML manifest:
 * SaveVersionFile writes it and then zips it, and Load reads it back from zipped or plain bytes.
 * PatchFileManager holds two manifests, a remote one from LoadPatchInfo and a local one from
 * LoadLocalPatchInfo or UpdateLocalPatchInfo. CheckPatchInfo compares the remote manifest against
 * both the disk and the local manifest to fill PatchFiles and TotalPatchFileSize. The static zip
 * helpers write single-entry archives and extract downloaded archives, checking each entry's path
 * and hash.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using System.IO;
using System.Security.Cryptography;
using System.Xml;
using System.Xml.Serialization;

using ICSharpCode.SharpZipLib.Zip;

using UnityEngine;

#region PatchInfo
[XmlRoot]
public class PatchInfo {
    /// <summary>
    /// Because XmlElement is used and not XmlArray, each item is written as a repeated File element
    /// directly under the root, and its fields are written as attributes.
    /// </summary>
    [XmlElement("File")]
    public Collection collection { get; set; }

    [XmlTypeAttribute("File")]
    public class Flyweight {
        [XmlAttribute]
        public string FilePath;
        [XmlAttribute]
        public int    FileSize;
        [XmlAttribute]
        public string FileHash;
        [XmlAttribute]
        public string InfoHash;
        [XmlAttribute]
        public bool   ZipCompress;
    }

    /// <summary>
    /// Items are keyed by FilePath, so Add throws on a duplicate path; AddOrReplace is the path
    /// that tolerates duplicates.
    /// </summary>
    public class Collection : System.Collections.ObjectModel.KeyedCollection<string, Flyweight> {
        protected override string GetKeyForItem(Flyweight item) {
            return item.FilePath;
        }

        public bool TryGetValue(string key, out Flyweight item) {
            // KeyedCollection builds its lookup dictionary only once an item is added, so an empty
            // collection reports a miss here instead of throwing.
            if (Dictionary == null) {
                item = null;
                return false;
            }

            return Dictionary.TryGetValue(key, out item);
        }

        /// <summary>
        /// Treats .assetbundle, .abz and .taf variants of one path as the same asset. For example,
        /// adding "ui/main.abz" first removes any existing "ui/main.abz", "ui/main.assetbundle" and
        /// "ui/main.taf", then adds the new item.
        /// </summary>
        public void AddOrReplace(Flyweight item) {
            string directoryName = Path.GetDirectoryName(item.FilePath);
            string filePathWithoutExtension = string.IsNullOrEmpty(directoryName) ? Path.GetFileNameWithoutExtension(item.FilePath) : Path.GetDirectoryName(item.FilePath) + "/" + Path.GetFileNameWithoutExtension(item.FilePath);

            if (Contains(item.FilePath)) {
                Remove(item.FilePath);
            }
            if (Contains(filePathWithoutExtension + ".assetbundle")) {
                Remove(filePathWithoutExtension + ".assetbundle");
            }
            if (Contains(filePathWithoutExtension + ".abz")) {
                Remove(filePathWithoutExtension + ".abz");
            }
            if (Contains(filePathWithoutExtension + ".taf")) {
                Remove(filePathWithoutExtension + ".taf");
            }

            Add(item);
        }
    }

    public void SaveVersionFile(string i_stringVersionFilePath) {
        using (FileStream stream = new FileStream(i_stringVersionFilePath,
                                                  FileMode.Create, FileAccess.Write, FileShare.None,
                                                  1024 * 64)) {
            using (XmlTextWriter xmlFileWriter = new XmlTextWriter(stream, Encoding.UTF8)) {
                xmlFileWriter.Formatting = Formatting.Indented;
                xmlFileWriter.Indentation = 4;

                // Registering only the empty prefix keeps the serializer from adding the default
                // xsi and xsd namespace declarations to the root element.
                XmlSerializerNamespaces nameSpace = new XmlSerializerNamespaces();
                nameSpace.Add(string.Empty, string.Empty);
                XmlSerializer serializer = new XmlSerializer(typeof(PatchInfo));
                serializer.Serialize(xmlFileWriter, this, nameSpace);
            }
        }

        // Replace changes every ".ver" in the path, so "a/patchinfo.ver" becomes "a/patchinfo.tz".
        // The archive entry takes the file's own name, and Load looks for "patchinfo.ver", so only
        // a file with that name can be read back as zipped.
        string zipPath = i_stringVersionFilePath.Replace(".ver", ".tz");
        if (PatchFileManager.CreateZip(i_stringVersionFilePath, zipPath) == false) {
            Debug.LogError("ZIP FAILED " + i_stringVersionFilePath);
            return;
        }
    }

    public static PatchInfo Load(byte[] bytes, bool zipped = true) {
        byte[] data = bytes;
        if (zipped) {
            // Needs an entry named exactly "patchinfo.ver"; when it is missing,
            // UnzipSingleFileToMemory returns null.
            data =  PatchFileManager.UnzipSingleFileToMemory(bytes, "patchinfo.ver");
            // Logged, and null is returned to the caller.
            if (data == null || data.Length <= 0) {
                Debug.LogError("cannot find or unzip patchinfo");
                return null;
            }
        }

        using (var stream = new MemoryStream(data)) {
            using (XmlTextReader reader = new XmlTextReader(stream)) {
                // Setting XmlResolver to null stops the reader from fetching external DTDs or
                // entities while it parses the manifest.
                reader.XmlResolver = null;
                XmlSerializer serializer = new XmlSerializer(typeof(PatchInfo));
                PatchInfo deserialized = serializer.Deserialize(reader) as PatchInfo;

                return deserialized;
            }
        }
    }
}
#endregion


public class PatchFileManager {
    private const int  bufferSize = 1024 * 64;
    private const int  zipLevel = 1;
    private const int  zipBufferSize = 1024 * 1024 * 16;

    protected string m_stringPatchRootDir = string.Empty;
    /// <summary>
    /// Filled only by LoadPatchSoruceFromMemory, with one entry per two-field line.
    /// </summary>
    protected Dictionary<string, string> m_dictionaryPatchSource = new Dictionary<string, string>();
    protected Dictionary<string, string> m_dictionaryPatchTarget = new Dictionary<string, string>();
    protected Dictionary<string, string> m_dictionaryPatchFiles = new Dictionary<string, string>();

    /// <summary>
    /// Sum of FileSize for every entry that CheckPatchInfo adds to m_listNeedPatch; it is reset at
    /// the start of each check.
    /// </summary>
    private long m_totalPatchSize;

    /// <summary>
    /// patchInfo is the remote manifest and patchInfoLocal is the record of what is installed;
    /// CheckPatchInfo reads both.
    /// </summary>
    private PatchInfo                     patchInfo;
    private PatchInfo                     patchInfoLocal;
    private List<PatchInfo.Flyweight>     m_listNeedPatch  = new List<PatchInfo.Flyweight>();

    public PatchFileManager() {
    }

    public  IEnumerable<string>           PatchSourceFiles { get { return m_dictionaryPatchSource.Keys; } }
    public  IEnumerable<string>           PatchTargetFiles { get { return m_dictionaryPatchTarget.Keys; } }
    public  IEnumerable<PatchInfo.Flyweight> PatchFiles     { get { return m_listNeedPatch; } }
    public  long                             TotalPatchFileSize { get { return m_totalPatchSize; } }

    /// <summary>
    /// Parses lines of the form "key value". Lines that do not split into exactly two fields on
    /// single spaces are skipped, and a key that repeats makes Dictionary.Add throw. A null input
    /// leaves the earlier contents untouched.
    /// </summary>
    public void LoadPatchSoruceFromMemory(byte[] i_bytes) {
        if (i_bytes == null) {
            return;
        }

        m_dictionaryPatchSource.Clear();

        using (Stream stream = new MemoryStream(i_bytes)) {
            StreamReader sr = new StreamReader(stream);

            while (true) {
                string lineStr = sr.ReadLine();

                if (lineStr == null) {
                    break;
                }

                string[] data = lineStr.Split(" ".ToCharArray());
                if (data.Length == 2) {
                    m_dictionaryPatchSource.Add(data[0], data[1]);
                }
            }
        }
    }
    
    public bool LoadPatchInfo(byte[] i_bytes) {
        patchInfo = PatchInfo.Load(i_bytes);

        if (patchInfo == null) {
            return false;
        }

        return true;
    }

    public bool SavePatchInfo(string i_stringPath) {
        if (patchInfo == null) {
            return false;
        }

        patchInfo.SaveVersionFile(i_stringPath);
        
        return true;
    }

    /// <summary>
    /// Reads the local manifest as plain XML, not zipped, and returns false when the file is
    /// missing or cannot be read or parsed.
    /// </summary>
    public bool LoadLocalPatchInfo(string i_stringPath) {
        if (!File.Exists(i_stringPath)) {
            return false;
        }

        var bytes = ReadBytes(i_stringPath);
        if (bytes == null) {
            return false;
        }
        patchInfoLocal = PatchInfo.Load(bytes, false);

        if (patchInfoLocal == null) {
            return false;
        }

        return true;
    }

    public bool SaveLocalPatchInfo(string i_stringPath) {
        if (patchInfoLocal == null) {
            return false;
        }

        patchInfoLocal.SaveVersionFile(i_stringPath);
       
        return true;
    }

    /// <summary>
    /// Creates an empty local manifest on first use, so entries can be recorded one by one as files
    /// are patched, before any local file was loaded.
    /// </summary>
    public void UpdateLocalPatchInfo(PatchInfo.Flyweight flyweight) {
        if (patchInfoLocal == null) {
            patchInfoLocal = new PatchInfo();
            patchInfoLocal.collection = new PatchInfo.Collection();
        }

        patchInfoLocal.collection.AddOrReplace(flyweight);
    }

    #region IO
    /// <summary>
    /// Uses a single Read call and returns null when it returns fewer bytes than the file length,
    /// instead of looping.
    /// </summary>
    public static byte[] ReadBytes(string filePath) {
        using (FileStream stream = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read, bufferSize)) {
            byte[] data = new byte[stream.Length];

            int readBytes = stream.Read(data, 0, (int)stream.Length);
            if (readBytes != stream.Length) {
                return null;
            }

            return data;
        }        
    }

    /// <summary>
    /// Yields the folder's own files, skipping .meta files, then recurses. folderDepth 0 lists only
    /// the top folder, and 1 adds its direct subfolders.
    /// </summary>
    public static IEnumerable<string> GetAllFiles(string folder, int folderDepth) {
        var subDirectories = Directory.GetDirectories(folder);
        var files = Directory.GetFiles(folder);

        foreach (var fileName in files) {
            if (string.Equals(Path.GetExtension(fileName), ".meta")) {
                continue;
            }

            yield return fileName;
        }

        if (folderDepth <= 0) {
            yield break;
        }

        foreach (var folderName in subDirectories) {
            foreach (var fileName in GetAllFiles(folderName, folderDepth - 1)) {
                yield return fileName;
            }
        }
    }

    /// <summary>
    /// Recurses with no depth limit and lists subfolder contents before the folder's own files.
    /// Backslashes are turned into forward slashes only in the returned file paths.
    /// </summary>
    private IEnumerable<string> EnumeratePatchFiles(string i_stringPath) {
        string[] stringDirectoryList = Directory.GetDirectories(i_stringPath);

        foreach (var stringDirectory in stringDirectoryList) {
            foreach (var stringFile in EnumeratePatchFiles(stringDirectory)) {
                yield return stringFile;
            }
        }

        string[] stringFileList = Directory.GetFiles(i_stringPath);
        foreach (var stringFile in stringFileList) {
            yield return stringFile.Replace("\\", "/");
        }
    }
    #endregion

    #region Patchinfo generation
    /// <summary>
    /// Iterates patchInfo.collection, so LoadPatchInfo must have succeeded first. Returns the
    /// number of files to patch, or -1 for an empty root; for example, "C:\patch" becomes
    /// "C:/patch/" before manifest paths are appended.
    /// </summary>
    public int CheckPatchInfo(string i_stringRootDir) {
        m_stringPatchRootDir = i_stringRootDir.Replace("\\", "/");
        if (m_stringPatchRootDir.Length < 1) {
            Debug.LogError("invalid root " + i_stringRootDir);
            return -1;
        }
        if (m_stringPatchRootDir[m_stringPatchRootDir.Length - 1] != '/') {
            m_stringPatchRootDir += "/";
        }

        m_listNeedPatch.Clear();
        m_totalPatchSize = 0;

        // Each entry is queued on the first failing check: the file is missing on disk, it is
        // absent from the local manifest, its FileHash differs from the local record, or the file
        // on disk does not match.
        foreach (var file in patchInfo.collection) {
            string filePath = m_stringPatchRootDir + file.FilePath;
            if (!File.Exists(filePath)) {
                m_listNeedPatch.Add(file);
                m_totalPatchSize += file.FileSize;
                continue;
            }

            // check
            PatchInfo.Flyweight localFlyweight;
            if (patchInfoLocal == null ||
                !patchInfoLocal.collection.TryGetValue(file.FilePath, out localFlyweight)) {
                m_listNeedPatch.Add(file);
                m_totalPatchSize += file.FileSize;
                continue;
            }

            if (file.FileHash != localFlyweight.FileHash) {
                m_listNeedPatch.Add(file);
                m_totalPatchSize += file.FileSize;
                continue;
            }

            // Paths containing "gamedatabase" are checked with a full-file MD5 against FileHash;
            // every other file uses the cheaper info hash against InfoHash.
            if (file.FilePath.ToLower().Contains("gamedatabase") || file.FilePath.ToLower().Contains("pregamedatabase")) {
                string hash = Convert.ToBase64String(getMD5FromFile(filePath));
                if (hash != file.FileHash) {
                    m_listNeedPatch.Add(file);
                    m_totalPatchSize += file.FileSize;
                    continue;
                }
            } else {
                string hash = GenerateFileInfoHash(filePath);
                if (hash != file.InfoHash) {
                    m_listNeedPatch.Add(file);
                    m_totalPatchSize += file.FileSize;
                    continue;
                }
            }
        }

        return m_listNeedPatch.Count;
    }

    /// <summary>
    /// Returns uppercase hex, 32 characters for an MD5, while FileHash values are Base64, so this
    /// result cannot be compared with them directly.
    /// </summary>
    public static string GetMD5FromFile(string i_stringFileName) {
        try {
            using (FileStream file = File.OpenRead(i_stringFileName)) {
                using (MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider()) {
                    byte[] retVal = md5.ComputeHash(file);

                    StringBuilder sb = new StringBuilder();
                    for (int i = 0; i < retVal.Length; i++) {
                        sb.Append(retVal[i].ToString("X2"));
                    }

                    return sb.ToString();
                }
            }
        } catch (Exception ex) {
            throw ex;
        }
    }

    /// <summary>
    /// Returns the raw 16-byte digest; callers Base64-encode it to build or compare FileHash.
    /// </summary>
    private static byte[] getMD5FromFile(string filePath) {
        using (FileStream stream = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read, bufferSize)) {
            using (MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider()) {
                byte[] hash = md5.ComputeHash(stream);
                return hash;
            }
        }
    }

    private static string generateBase64MD5(byte[] buffer) {
        using (MemoryStream stream = new MemoryStream(buffer)) {
            using (MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider()) {
                byte[] hash = md5.ComputeHash(stream);
                string base64Hash = Convert.ToBase64String(hash);

                return base64Hash;
            }
        }
    }

    /// <summary>
    /// Hashes the file length plus at most the first 1024 bytes. For example, a 5000-byte file is
    /// hashed as the text "5000" followed by bytes 0 to 1023, so a change after byte 1023 that
    /// keeps the length leaves the hash the same.
    /// </summary>
    public static string GenerateFileInfoHash(string filePath) {
        using (FileStream stream = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read, bufferSize)) {
            using (MemoryStream memoryStream = new MemoryStream()) {
                // StreamWriter writes the length as text, then the content bytes follow, so this
                // result is not the same as the byte[] overload below for identical content;
                // stored InfoHash values must come from this overload.
                using (StreamWriter writer = new StreamWriter(memoryStream)) {
                    long length = stream.Length;
                    writer.Write(length);

                    int read = Mathf.Min((int)length, 1024);
                    if (read > 0) {
                        byte[] content = new byte[read];
                        stream.Read(content, 0, read);
                        // Flushing first puts the buffered length text into memoryStream ahead of
                        // the raw content bytes.
                        writer.Flush();
                        memoryStream.Write(content, 0, read);
                    }
                }

                // Disposing the writer also closes memoryStream, but MemoryStream.ToArray still
                // returns its bytes after close.
                return generateBase64MD5(memoryStream.ToArray());
            }
        }
    }

    public static string GenerateFileInfoHash(byte[] inputBuffer) {
        using (MemoryStream stream = new MemoryStream()) {
            using (BinaryWriter writer = new BinaryWriter(stream)) {
                long length = inputBuffer.Length;
                // BinaryWriter writes the length as an 8-byte little-endian long.
                writer.Write(length);

                int read = Mathf.Min(inputBuffer.Length, 1024);
                if (read > 0) {
                    writer.Write(inputBuffer, 0, read);
                }
            }

            return generateBase64MD5(stream.ToArray());
        }
    }

    /// <summary>
    /// Returns null for a missing file. FilePath keeps the argument exactly as passed, and FileSize
    /// is the length cast to int.
    /// </summary>
    public static PatchInfo.Flyweight GeneratePatchInfo(string filePath) {
        if (!File.Exists(filePath)) {
            return null;
        }

        PatchInfo.Flyweight flyweight = new PatchInfo.Flyweight();
        flyweight.FilePath = filePath;
        using (FileStream stream = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read, bufferSize)) {
            flyweight.FileSize = (int)stream.Length;
        }

        flyweight.FileHash = Convert.ToBase64String(getMD5FromFile(filePath));
        flyweight.InfoHash = GenerateFileInfoHash(filePath);

        return flyweight;
    }
    #endregion    


    #region Zip
    /// <summary>
    /// Writes one entry, named after the source file's name without its folders, at compression
    /// level 1 with a 16 MB copy buffer. Any exception is logged and reported as false.
    /// </summary>
    public static bool CreateZip(string sourcePath, string zipPath) {
        try {
            using (FileStream zipFile = new FileStream(zipPath, FileMode.Create, FileAccess.Write, FileShare.Write, bufferSize)) {
                using (ZipOutputStream zipStream = new ZipOutputStream(zipFile, bufferSize)) {
                    FileInfo fileInfo = new FileInfo(sourcePath);
                    zipStream.SetLevel(zipLevel);
                    zipStream.Password = null;

                    string fileName = Path.GetFileName(sourcePath);
                    var newEntry = new ZipEntry(fileName);
                    newEntry.DateTime = fileInfo.LastWriteTime;
                    newEntry.Size = fileInfo.Length;
                    zipStream.PutNextEntry(newEntry);

                    byte[] buffer = new byte[zipBufferSize];
                    using (FileStream origStream = new FileStream(sourcePath, FileMode.Open, FileAccess.Read, FileShare.Read, 1024 * 64)) {
                        ICSharpCode.SharpZipLib.Core.StreamUtils.Copy(origStream, zipStream, buffer);
                    }
                    
                    zipStream.CloseEntry();
                }
            }
        } catch (Exception e) {
            Debug.LogError("create zip failed : " + e.ToString());
            return false;
        }

        return true;
    }

    /// <summary>
    /// Returns the bytes of the first entry whose name matches exactly, or null if there is none.
    /// </summary>
    public static byte[] UnzipSingleFileToMemory(byte[] i_bytes, string  fileNameToUnzip) {
        using (var stream = new MemoryStream(i_bytes)) {
            using (ZipFile file = new ZipFile(stream)) {
                file.Password = null;
                byte[] buffer = new byte[bufferSize];

                foreach (ZipEntry entry in file) {
                    if (entry.Name != fileNameToUnzip) {
                        continue;
                    }

                    Stream inputStream = file.GetInputStream(entry);
                    using (var outStream = new MemoryStream()) {
                        ICSharpCode.SharpZipLib.Core.StreamUtils.Copy(inputStream, outStream, buffer);
                        // ToArray returns only the bytes written.
                        return outStream.ToArray();
                    }
                }

                return null;
            }
        }
    }

    /// <summary>
    /// Extracts every entry into the folder of unzipFilePath. Each extracted file's info hash must
    /// equal hashCheckMD5, and the method returns false at the first mismatch or unsafe entry,
    /// leaving files already written on disk.
    /// </summary>
    public static bool UnzipToFile(byte[] i_bytes, string unzipFilePath, string hashCheckMD5)
    {
        using (var stream = new MemoryStream(i_bytes)) {
            using (ZipFile file = new ZipFile(stream)) {
                file.Password = null;
                byte[] buffer = new byte[bufferSize];

                string outputFolder = Path.GetDirectoryName(unzipFilePath) + "/";
                foreach (ZipEntry entry in file) {
                    string outputFilePath = outputFolder + entry.Name;
                    // Rejects entries whose names resolve outside outputFolder, for example
                    // "../x".
                    if (!IsPathInsideFolder(outputFolder, outputFilePath)) {
                        Debug.LogError("INVALID ENTRY " + entry.Name + " " + unzipFilePath);
                        return false;
                    }
                    MakeSurePathExist(outputFilePath);

                    Stream inputStream = file.GetInputStream(entry);
                    using (FileStream filestream = new FileStream(outputFilePath, FileMode.Create, FileAccess.Write, FileShare.Write, bufferSize)) {
                        ICSharpCode.SharpZipLib.Core.StreamUtils.Copy(inputStream, filestream, buffer);
                    }

                    // Compares against GenerateFileInfoHash, which covers the length and the first
                    // 1024 bytes, not a full MD5.
                    if (hashCheckMD5 != GenerateFileInfoHash(outputFilePath)) {
                        Debug.LogError("HASH MISMATCH " + unzipFilePath);
                        return false;
                    }
                }
            }
        }

        return true;
    }

    /// <summary>
    /// Writes each entry to unzipRoot + entry.Name, so unzipRoot needs a trailing separator. Each
    /// extracted file's full Base64 MD5 must equal filehash, and exceptions are logged and turned
    /// into false. flyweight is used only in log messages.
    /// </summary>
    public static bool Unzip(PatchFileInfo.Flyweight flyweight, byte[] bytes, string unzipRoot, string filehash)
    {
        using (var stream = new MemoryStream(bytes))  {
            using (ZipFile file = new ZipFile(stream)) {
                file.Password = null;

                try {
                    byte[] buffer = new byte[bufferSize];

                    // Appending "x" makes GetDirectoryName return unzipRoot without its trailing
                    // separator; for example, "cache/" becomes "cache/x" and then "cache".
                    string outputFolder = Path.GetDirectoryName(unzipRoot + "x");
                    foreach (ZipEntry entry in file) {
                        string outputFilePath = unzipRoot +  entry.Name;
                        if (!IsPathInsideFolder(outputFolder, outputFilePath)) {
                            Debug.LogError("unzip fail invalid entry " + entry.Name + " " + flyweight.FilePath);
                            return false;
                        }
                        MakeSurePathExist(outputFilePath);

                        Stream inputStream = file.GetInputStream(entry);
                        using (FileStream filestream = new FileStream(outputFilePath, FileMode.Create, FileAccess.Write, FileShare.Write, bufferSize)) {
                            ICSharpCode.SharpZipLib.Core.StreamUtils.Copy(inputStream, filestream, buffer);
                        }

                        string hash = string.Empty;
                        using (FileStream fileStream = new FileStream(outputFilePath, FileMode.Open, FileAccess.Read, FileShare.Read, bufferSize)) {
                            using (MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider()) {
                                byte[] outHash = md5.ComputeHash(fileStream);
                                hash = Convert.ToBase64String(outHash);
                                if (hash != filehash ) {
                                    Debug.LogError("HASH MISMATCH " + flyweight.FilePath + " " + bytes.Length + " : " + hash + " " + flyweight.FileHash);
                                    return false;
                                }
                            }
                        }
                    }
                } catch (Exception e) {
                    Debug.LogError("unzip fail " + e.ToString());
                    return false;
                }
                
                return true;
            }
        }
    }

    /// <summary>
    /// Both paths are resolved to absolute form, and a separator is added to the root so that
    /// "/data/patch" does not accept "/data/patch2/a". The comparison is ordinal, so it is
    /// case-sensitive.
    /// </summary>
    private static bool IsPathInsideFolder(string folder, string filePath) {
        string root = Path.GetFullPath(string.IsNullOrEmpty(folder) ? "." : folder);
        if (root[root.Length - 1] != Path.DirectorySeparatorChar) {
            root += Path.DirectorySeparatorChar;
        }
        string fullPath = Path.GetFullPath(filePath);
        return fullPath.StartsWith(root, StringComparison.Ordinal);
    }

    /// <summary>
    /// CreateDirectory also creates any missing parent folders. An empty directory name means the
    /// path has no folder part, so nothing is created.
    /// </summary>
    public static void MakeSurePathExist(string filePath) {
        string dirName = Path.GetDirectoryName(filePath);
        if (dirName.Length > 0) {
            if (!Directory.Exists(dirName)) {
                Directory.CreateDirectory(dirName);
            }
        }
    }
    #endregion
}
