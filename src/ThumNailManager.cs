/*
 * Caches textures by URL string in one lazily created instance. InsertThumbNailList adds only keys
 * that are new and non-empty. FindThumbNail and FindThumbNailKey return null or false for empty
 * keys and for misses. Initialize empties the cache.
 */
using System.Collections.Generic;
using UnityEngine;

public class ThumNailManager
{
    static ThumNailManager _instance;
    Dictionary<string, Texture> m_ThumbNailList = new Dictionary<string, Texture>();

    /// <summary>
    /// The constructor itself sets the static field, so any later new call replaces the object that
    /// instance returns.
    /// </summary>
    public ThumNailManager()
    {
        _instance = this;
    }

    public static ThumNailManager instance
    {
        get
        {
            if(_instance == null)
            {
                new ThumNailManager();
            }

            return _instance;
        }
    }

    public Dictionary<string, Texture> ThumbNailList
    {
        get{return m_ThumbNailList;}
    }

    public void Initialize()
    {
        m_ThumbNailList.Clear();
    }

    public void InsertThumbNailList(string i_Url, Texture i_Texture)
    {
        if (string.IsNullOrEmpty(i_Url) == true)
        {
            return;
        }

        // An existing entry is kept rather than overwritten, so inserting the same URL twice keeps
        // the first texture. A null texture can be stored under a new key.
        if (m_ThumbNailList.ContainsKey(i_Url) == false)
        {
            m_ThumbNailList.Add(i_Url, i_Texture);
        }
    }

    /// <summary>
    /// Returns true only when an entry existed and was removed.
    /// </summary>
    public bool RemoveThumbNailList(string i_Url)
    {
        if (m_ThumbNailList.ContainsKey(i_Url) == true)
        {
            m_ThumbNailList.Remove(i_Url);

            return true;
        }

        return false;
    }

    public Texture FindThumbNail(string i_Url)
    {
        if (string.IsNullOrEmpty(i_Url) == true)
        {
            return null;
        }

        if (m_ThumbNailList.ContainsKey(i_Url) == true)
        {
            Texture Asset;
            m_ThumbNailList.TryGetValue(i_Url, out Asset);

            return Asset;
        }

        return null;
    }

    public bool FindThumbNailKey(string i_Url)
    {
        if (string.IsNullOrEmpty(i_Url) == true)
        {
            return false;
        }

        return m_ThumbNailList.ContainsKey(i_Url);
    }
}
