/*
 * Holds the child level layouts, of which at most one is shown, and switches between them by
 * GameObject name. Awake indexes and hides every layout it finds, and StartLevel hides the
 * previous layout, shows the requested one and activates its start object. Preloading runs either
 * directly or as a coroutine whose progress callers poll through IsSuccessPreloadLevelDesign.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class LevelDesignManager : MonoBehaviour
{
    public LevelDesign currentLevelDesign
    {
        get;
        private set;
    }

    /// <summary>
    /// Becomes true in Start, after this object's Awake has built the name index.
    /// </summary>
    public bool isStarted { get; private set; }

    Dictionary<string, LevelDesign> m_dictionaryLevelDesign = new Dictionary<string, LevelDesign>();

    private void Awake()
    {
        // Without includeInactive, only layouts whose objects are active at Awake are found, and
        // each is then hidden so none shows before StartLevel.
        var levelDesigns = GetComponentsInChildren<LevelDesign>();
        foreach (var levelDesign in levelDesigns)
        {
            levelDesign.gameObject.SetActive(false);

            // Names must be unique: the first layout with a name is kept and later ones are only
            // logged.
            if (m_dictionaryLevelDesign.ContainsKey(levelDesign.name))
            {
                Debug.LogWarning("Already have leveldesign : " + levelDesign.name);
                continue;
            }

            m_dictionaryLevelDesign.Add(levelDesign.name, levelDesign);
        }
    }

	void Start ()
    {
        isStarted = true;
	}

    public void StartLevel(string i_stringLevelDesign)
    {
        if (string.IsNullOrEmpty(i_stringLevelDesign))
            return;

        // An unknown name only logs a warning, and the current layout stays as it was.
        if (false == m_dictionaryLevelDesign.ContainsKey(i_stringLevelDesign))
        {
            Debug.LogWarning("StartLevel - have no leveldesign : " + i_stringLevelDesign);
            return;
        }

        // Asking for the current name again hides and reshows that layout and activates its start
        // object again.
        if (null != currentLevelDesign)
        {
            currentLevelDesign.gameObject.SetActive(false);
        }

        currentLevelDesign = m_dictionaryLevelDesign[i_stringLevelDesign];
        currentLevelDesign.gameObject.SetActive(true);

        if (null != currentLevelDesign.activateOnStartLevelObject)
        {
            currentLevelDesign.activateOnStartLevelObject.Activate();
        }
    }

    public void PreloadLevelDesign(string i_stringLevelDesign)
    {
        // Empty or unknown names are ignored.
        LevelDesign level = GetLevelDesign(i_stringLevelDesign);
        if (null == level)
            return;

        level.Preload();
    }

    /// <summary>
    /// Starts true, so callers see no pending preload before any Start_PreloadLevelDesign.
    /// </summary>
    bool _successPreload = true;
    public bool IsSuccessPreloadLevelDesign()
    {
        return _successPreload;
    }
    public void Start_PreloadLevelDesign(string i_stringLevelDesign)
    {
        // Returns at once; poll IsSuccessPreloadLevelDesign to learn when the layout is done.
        StartCoroutine(Coroutine_PreloadLevelDesign(i_stringLevelDesign));
    }
    /// <summary>
    /// Sets the flag false until the layout reports it is done. A name that GetLevelDesign cannot
    /// resolve preloads nothing and sets the flag back to true.
    /// </summary>
    IEnumerator Coroutine_PreloadLevelDesign(string i_stringLevelDesign)
    {
        _successPreload = false;

        LevelDesign level = GetLevelDesign(i_stringLevelDesign);
        if (null == level)
        {
            _successPreload = true;
            yield break;
        }

        StartCoroutine(level.Coroutine_Preload());

        while(false == level.IsSuccessPreload())
        {
            yield return new WaitForEndOfFrame();
        }

        _successPreload = true;
    }

    public LevelDesign GetLevelDesign(string i_stringLevelDesign)
    {
        if (string.IsNullOrEmpty(i_stringLevelDesign))
            return null;

        if (false == m_dictionaryLevelDesign.ContainsKey(i_stringLevelDesign))
            return null;

        return m_dictionaryLevelDesign[i_stringLevelDesign];
    }

    public bool IsLevelDesign(string i_stringLevelDesign)
    {
        if (string.IsNullOrEmpty(i_stringLevelDesign))
            return false;

        return m_dictionaryLevelDesign.ContainsKey(i_stringLevelDesign);
    }
}
