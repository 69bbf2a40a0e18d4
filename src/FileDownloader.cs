/*
 * Downloads one file over HTTP with Unity's WWW and then writes it to disk, unpacking it first
 * when it is flagged as compressed. A caller starts a download, polls isDone, progress and error,
 * and then calls Save. The download runs as a coroutine that holds the request in m_www. That
 * request is shared by the progress, error and bytes properties and by SaveFile. If a request
 * fails, the coroutine shows a retry panel, and it either restarts with the same URL or quits the
 * game.
 */
using UnityEngine;
using System;
using System.IO;
using System.Collections;

public class FileDownloader : MonoBehaviour
{
    //----------------------------------------------------------------------
    // Public interface


    public float progress
    {
        get
        {
            // Returns -1 when no request exists: before the first download, or after a successful
            // SaveFile has released the request.
            return (null != m_www) ? m_www.progress : -1;
        }
    }

    /// <summary>
    /// Set to true only by the coroutine, after a request finishes with no error. Each
    /// DownloadFromUrl call resets it to false.
    /// </summary>
    public bool isDone
    {
        get;
        private set;
    }

    public string error
    {
        get
        {
            return (null != m_www) ? m_www.error : null;
        }
    }

    public byte[] bytes
    {
        get
        {
            // Returns null both when there is no request and when the request has not finished, so
            // callers cannot tell these two cases apart from the result.
            if (null == m_www)
                return null;

            if (false == m_www.isDone)
                return null;

            return m_www.bytes;
        }
    }


    public void DownloadFromUrl(string i_stringUrl)
    {
        this.isDone = false;

        // Cancels any earlier download coroutine, including one still waiting on the retry panel.
        // This makes sure only one request writes to m_www at a time.
        this.StopAllCoroutines();
        this.StartCoroutine(this.Coroutine_DownloadFromUrl(i_stringUrl));
    }

    public void DownloadFromUrl(string i_stringUrl, PatchInfo.Flyweight i_flyweight)
    {
        string stringUrl = i_stringUrl + "/" + i_flyweight.FilePath;

        //BundleFile은 압축압된 상태로 다운로드.
        if (i_flyweight.ZipCompress)
        {
            // Compressed entries are fetched under a ".tz" name. For example, "a/b.assetbundle"
            // becomes "a/b.tz", and "a/c.taf" becomes "a/c.tz".
            stringUrl = stringUrl.Replace(".assetbundle", ".tz");
            stringUrl = stringUrl.Replace(".taf", ".tz");
        }

        this.isDone = false;

        this.StopAllCoroutines();
        this.StartCoroutine(this.Coroutine_DownloadFromUrl(stringUrl));
    }

    public bool Save(string i_stringFileName)
    {
        return this.SaveFile(i_stringFileName);
    }

    /// <summary>
    /// Returns false, and writes nothing, when the joined path would resolve outside i_stringPath.
    /// </summary>
    public bool Save(string i_stringPath, PatchInfo.Flyweight i_flyweight)
    {
        string stringFile = i_stringPath + "/" + i_flyweight.FilePath;
        if (false == IsInsideFolder(i_stringPath, stringFile))
            return false;

        PatchFileManager.MakeSurePathExist(stringFile);

        //압축 파일일 경우 파일을 그대로 저장하는게 아니라 압축을 풉니다.
        File.Delete(stringFile);
        // Removes any existing target file and its ".taf" and ".abz" siblings before writing the
        // new one.
        File.Delete(stringFile.Replace(".assetbundle", ".taf"));
        File.Delete(stringFile.Replace(".assetbundle", ".abz"));

        if (i_flyweight.ZipCompress)
        {
            // Passes the downloaded bytes and InfoHash to the unzip step. Unlike SaveFile, this
            // path leaves m_www alive.
            bool bResult = PatchFileManager.UnzipToFile(this.bytes, stringFile, i_flyweight.InfoHash);
            if (false == bResult)
            {
                return false;
            }
            return true;
        }
        else
        {
            bool bResult = this.SaveFile(stringFile);
            if (false == bResult)
            {
                return false;
            }
            return true;
        }
    }


    //----------------------------------------------------------------------
    // Private implementation


    protected WWW m_www;


    /// <summary>
    /// Both paths are made absolute. Base "patch" with FilePath "../x" resolves to a sibling of
    /// patch, fails the prefix test, and returns false. A null or empty base is treated as the root
    /// "/".
    /// </summary>
    private static bool IsInsideFolder(string i_stringPath, string i_stringFile)
    {
        string basePath = Path.GetFullPath(string.IsNullOrEmpty(i_stringPath) ? "/" : i_stringPath);
        string filePath = Path.GetFullPath(i_stringFile);
        // A separator is appended so that a folder such as "patch2/x" does not pass as inside
        // "patch".
        if (false == basePath.EndsWith(Path.DirectorySeparatorChar.ToString()) &&
            false == basePath.EndsWith(Path.AltDirectorySeparatorChar.ToString()))
        {
            basePath += Path.DirectorySeparatorChar;
        }
        return filePath.StartsWith(basePath, StringComparison.Ordinal);
    }


    /// <summary>
    /// Refuses to write unless a request exists, has finished successfully (isDone) and reports no
    /// error text.
    /// </summary>
    private bool SaveFile(string i_stringFileName)
    {
        if (null == i_stringFileName)
            return false;

        if (null == m_www)
            return false;

        if (false == this.isDone)
            return false;

        if (false == string.IsNullOrEmpty(m_www.error))
            return false;

        var path = Path.GetFullPath(i_stringFileName);
        var dir = Path.GetDirectoryName(path);
        if (!System.IO.Directory.Exists(dir))
        {
            System.IO.Directory.CreateDirectory(dir);
        }

        var file = File.Create(i_stringFileName);
        if (null == file)
            return false;

        // Writes m_www.size bytes from the start of the downloaded buffer.
        file.Write(m_www.bytes, 0, m_www.size);
        file.Close();

        // Releases the request after writing. Afterwards progress reads -1, error reads null and
        // bytes reads null.
        m_www.Dispose();
        m_www = null;

        return true;
    }


    private IEnumerator Coroutine_DownloadFromUrl(string i_stringUrl)
    {
        // Any earlier request is disposed before a new one replaces it.
        if (null != m_www)
        {
            m_www.Dispose();
            m_www = null;
        }


        // NOTE : 캐시 버젼이 계속 올라서 매번 다운 받게 되는 증상이 생김.
        string url = i_stringUrl + "?nocache=" + DateTime.Now.Second;
        // Constructing the WWW starts the request. The URL carries the current clock second (0–59)
        // as the nocache query value.
        m_www = new WWW(url);

        yield return new WaitForEndOfFrame();
        while (false == m_www.isDone)
        {
            yield return new WaitForEndOfFrame();
        }

        // On success only the flag is set. The bytes stay in m_www until Save is called.
        if (string.IsNullOrEmpty(m_www.error))
        {
            this.isDone = true;
            yield break;
        }

        //다운로드 실패시 리트라이 여부 묻기
        UIPanel_DownloadError errorPanel = PanelRoot.Show<UIPanel_DownloadError>();

        // The coroutine waits here for as long as the player leaves the error panel unanswered.
        while (false == errorPanel.Clicked)
        {
            yield return new WaitForEndOfFrame();
        }

        //다운로드 실패시 리트라이 여부 묻기 패널은 여러번 열릴 수 있기 때문에 즉시 해제한다.
        if (UIPanel_DownloadError.Answer.Retry == errorPanel.ClickedAnswer)
        {
            PanelRoot.Hide<UIPanel_DownloadError>();
            this.StopAllCoroutines();
            // Retries with the URL as passed in, so a fresh nocache value is appended on the next
            // attempt.
            this.StartCoroutine(this.Coroutine_DownloadFromUrl(i_stringUrl));
            yield break;
        }

        // Any answer other than Retry ends the game.
        LevelFacade.Quit();
        yield break;
    }


    public static void skipBackup(string path)
    {
    }
}
