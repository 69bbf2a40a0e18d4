/*
 * Loads, caches and unloads Unity assets from either Resources or asset bundle files on disk,
 * behind a lazily created singleton. A name such as "ui/Heroes.Knight" goes through PreloadObject
 * to LoadAssetBundle, which opens Knight's bundle as a plain .assetbundle, an AES-decrypted .taf
 * or a .abz file and stores it under its full platform path; a name without a dot goes to
 * Resources.Load. Loaded assets are kept in a cache dictionary, and registered static prefabs in a
 * separate one that every lookup checks first. The CreateObject methods resolve a name the same
 * way and then instantiate it. The Clear and unload methods remove bundles and cache entries
 * independently of each other.
 */
using UnityEngine;
using System.IO;
using System.Collections.Generic;

/// <summary>
/// Both Awake and Start are empty, so this component runs no code of its own when added.
/// </summary>
internal class AfterDefaultAwakeComponent : MonoBehaviour
{
    private void Awake() {}
    private void Start() {}
}

/// <summary>
/// Both Awake and Start are empty, so this component runs no code of its own when added.
/// </summary>
internal class LastAwakeComponent : MonoBehaviour
{
    private void Awake() {}
    private void Start() {}
}

/// <summary>
/// 리소스를 관리하는 클래스. Static 프리팹은 게임 시작 시 등록해야함.
/// </summary>
public class ResourceManager
{
    /// <summary>
    /// Record for one opened bundle, stored in m_dictionaryAssetBundle under its full file path
    /// without extension.
    /// </summary>
    private struct PreloadAssetBundle
    {
        public AssetBundle bundle;
        /// <summary>
        /// When true, Clear unloads this bundle; ClearAllAssetBundle ignores the flag.
        /// </summary>
        public bool isUnloadOnClear;
        /// <summary>
        /// The name as passed by the caller, not the expanded path; ClearAllAssetBundle and
        /// ClearAssetBundleContainKey match against this.
        /// </summary>
        public string assetFileName;

        /// <summary>
        /// Returned on load failure: bundle is null and it is never stored, so the next request
        /// tries the files again. Callers detect failure by testing bundle for null.
        /// </summary>
        public static PreloadAssetBundle Null = new PreloadAssetBundle () { isUnloadOnClear = true };
    }

    /// <summary>
    /// Nothing here assigns this flag, so it keeps its default false and the diagnostic Debug.Log
    /// calls it guards do not run.
    /// </summary>
    private static bool LogAssetBundle;

    private static ResourceManager _instance = null;// 싱글톤 인스턴스
    private Dictionary<string, Object> staticPrefabs = new Dictionary<string, Object>(); // 정적 프리팹들 <키값(리소스 경로), 오브젝트>
    private Dictionary<string, PreloadAssetBundle> m_dictionaryAssetBundle = new Dictionary<string, PreloadAssetBundle>(); // 어셋번들 관리 딕셔너리
    private Dictionary<string, Object> m_dictionaryPrefabObject = new Dictionary<string, Object>();                      // 캐싱된 프리팹 오브젝트 저장용 딕셔너리

    /// <summary>
    /// Each construction overwrites _instance, so creating a second ResourceManager replaces the
    /// singleton along with all of its dictionaries.
    /// </summary>
    public ResourceManager()
    {
        _instance = this;

        // Key and IV passed to FileDecryptor.DecryptAES whenever a .taf bundle is read; they can
        // be replaced through the public setters before any .taf is loaded.
        encryptKey = "YOUR_AES_KEY_16B";
        encryptIV = "YOUR_AES_IV_16BY";
    }

    public static ResourceManager instance
    {
        get 
        {
            // The constructor assigns _instance itself, so the result of new does not need to be
            // kept.
            if (_instance == null)
            {
                new ResourceManager();
            }

            return _instance;
        }
    }

    public string encryptKey { get; set; }
    public string encryptIV { get; set; }

    /// <summary>
    /// Empties the whole prefab cache but unloads only bundles flagged isUnloadOnClear; static
    /// prefabs are left registered.
    /// </summary>
    public void Clear()
    {
        m_dictionaryPrefabObject.Clear();

        // Keys are gathered first and removed after the loop because a Dictionary cannot be
        // modified while it is being enumerated.
        List<string> removePaths = new List<string>();
        foreach (var pair in m_dictionaryAssetBundle)
        {
            var preloadAssetBundle = pair.Value;
            if(preloadAssetBundle.isUnloadOnClear)
            {
                if (LogAssetBundle)
                    Debug.Log("*** Unload assetBudnle on clear : " + pair.Key);

                // Unload(false) releases the bundle file but keeps assets already loaded from it
                // alive.
                pair.Value.bundle.Unload(false);
                removePaths.Add(pair.Key);
            }
        }
        foreach (string path in removePaths)
        {
            m_dictionaryAssetBundle.Remove(path);
            if (LogAssetBundle)
                Debug.Log("*** unload assetbundle " + path);
        }
        removePaths.Clear();
	}

    /// <summary>
    /// AssestBundle 전체 unload
    /// </summary>
	/// <param name="includingPrefab"> prefab도 같이 제거할 것인지 </param>
	/// <param name="excludingBundleList"> 해제하지 않을 번들 (Assetbundle.asset명으로 사용) </param>
    public void ClearAllAssetBundle(bool includingPrefab = true, List<string> excludingBundleList = null)
    {
        // With includingPrefab false the cached prefab references survive even though their
        // bundles are unloaded below.
        if (includingPrefab)
        {
            m_dictionaryPrefabObject.Clear();
        }

		// Collecting and unloading unused assets before the bundle loop lets assets no longer
		// referenced be freed first.
		System.GC.Collect();
        Resources.UnloadUnusedAssets();

        List<string> removePathsList = new List<string>();
        Dictionary<string, PreloadAssetBundle>.Enumerator enumerator = m_dictionaryAssetBundle.GetEnumerator();

        while (enumerator.MoveNext())
        {
            // A bundle is kept when its assetFileName equals any entry of excludingBundleList
            // exactly; a null list excludes nothing.
            bool value = false;
            if(excludingBundleList != null)
            {
                for (int i = 0; i < excludingBundleList.Count; i++)
                {
                    if(excludingBundleList[i].Equals(enumerator.Current.Value.assetFileName))
                    {
                        value = true;
                        break;
                    }
                }
            }
            if (value)
            {
                continue;
            }
            // Unlike Clear, this unloads every non-excluded bundle regardless of isUnloadOnClear.
            enumerator.Current.Value.bundle.Unload(false);
            removePathsList.Add(enumerator.Current.Key);
        }

        for (int i = 0; i < removePathsList.Count; i++)
        {
            m_dictionaryAssetBundle.Remove(removePathsList[i]);
        }

        Resources.UnloadUnusedAssets();
    }

    /// <summary>
    /// AssestBundle 이름으로 해당 번들 unload
    /// </summary>
    /// <param name="key">모바일 현재 : {file}, 에디터 {file}.assetbudnle</param>
    public void ClearAssetBundleContainKey(string key)
    {
        // Matching is an exact comparison with assetFileName, so key must equal the name
        // originally passed in, not the stored path.
        Dictionary<string, PreloadAssetBundle>.Enumerator enumerator = m_dictionaryAssetBundle.GetEnumerator();

        while (enumerator.MoveNext())
        {
            KeyValuePair<string, PreloadAssetBundle> pair = enumerator.Current;
            var preloadAssetBundle = pair.Value;

            if(preloadAssetBundle.assetFileName.Equals(key))
            {
                // Unload(true) also destroys assets loaded from the bundle, including any still
                // held in the prefab cache.
                enumerator.Current.Value.bundle.Unload(true);
                m_dictionaryAssetBundle.Remove(enumerator.Current.Key);
                // The break right after Remove stops the enumerator from advancing on the modified
                // dictionary, and at most one bundle is removed.
                break;
            }
        }
        Resources.UnloadUnusedAssets();
    }

    /// <summary>
    /// 에셋번들을 강제로 언로드합니다
    /// </summary>
    public void ForceUnloadAssetBundle(string i_stringAssetBundleName)
    {
        // For a prefab name like "ui/Heroes.Knight" the bundle part is "ui/Heroes", which is
        // expanded to a path the same way LoadAssetBundle does.
        string[] tokenArray = i_stringAssetBundleName.Split(new char[] { '.' });

        if (tokenArray.Length >= 2)
        {
            string stringAssetBundle = null;

            if (Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.WindowsPlayer)
            {
                stringAssetBundle = Application.dataPath + "/_Data" + "/" + tokenArray[0].Replace("\\", "/");
            }
            else
            {
                stringAssetBundle = Application.persistentDataPath + "/" + tokenArray[0].Replace("\\", "/");
            }

            if (m_dictionaryAssetBundle.ContainsKey(stringAssetBundle))
            {
                var bundle = m_dictionaryAssetBundle[stringAssetBundle];
                bundle.bundle.Unload(true);
                m_dictionaryAssetBundle.Remove(stringAssetBundle);
            }

            // Only the cache entry for this exact prefab name is removed; other names cached from
            // the same bundle stay in the dictionary.
            if (m_dictionaryPrefabObject.ContainsKey(i_stringAssetBundleName))
            {
                m_dictionaryPrefabObject.Remove(i_stringAssetBundleName);
            }
        }
        else
        {
            // A name with no dot is tried directly as a dictionary key, which only matches if a
            // full path was passed in.
            if (m_dictionaryAssetBundle.ContainsKey(i_stringAssetBundleName))
            {
                m_dictionaryAssetBundle[i_stringAssetBundleName].bundle.Unload(true);
                m_dictionaryAssetBundle.Remove(i_stringAssetBundleName);
            }

            m_dictionaryPrefabObject.Remove(i_stringAssetBundleName);
        }
    }

    /// <summary>
    /// 스태틱 프리팹들을 등록합니다.
    /// </summary>
    public void RegisterStaticPrefab(string i_stringObjectName, GameObject prefab = null)
    {
        // A name already registered is left as is, even if a different prefab is passed.
        if (staticPrefabs.ContainsKey(i_stringObjectName))
        {
            return;
        }
        
        if(prefab == null)
        {
            // Loads with bundle unloading requested and caching on, so the loaded object also ends
            // up in m_dictionaryPrefabObject.
            Object unloadedFromAssetbundle = PreloadObject<Object>(i_stringObjectName, true, true);
            // Only a GameObject can be registered; any other asset type turns into null here and
            // is rejected below.
            prefab = unloadedFromAssetbundle as GameObject;

            if(prefab == null)
            {
                bool isContainStaticPrefabs = false;
                if (staticPrefabs.ContainsKey(i_stringObjectName))
                {
                    isContainStaticPrefabs = true;
                }

                bool isContaindictionaryPrefabObject = false;
                if (m_dictionaryPrefabObject.ContainsKey(i_stringObjectName))
                {
                    isContaindictionaryPrefabObject = true;
                }
                
                // Reports whether the name is already in either dictionary to help trace why the
                // load returned null.
                Debug.LogError("null prefab " + i_stringObjectName + 
                    " isContainStaticPrefabs:" + isContainStaticPrefabs + 
                    " isContaindictionaryPrefabObject:" + isContaindictionaryPrefabObject);
                return;
            }
        }


        staticPrefabs.Add(i_stringObjectName, prefab);
    }

    /// <summary>
    /// 스태틱 프리팹들을 등록 해제합니다.
    /// </summary>
    public void UnregisterStaticPrefab(string i_stringObjectName)
    {
        if (!staticPrefabs.ContainsKey(i_stringObjectName))
        {
            return;
        }

        // Both static and cached lookups of this name will miss afterwards unless it is still in
        // the cache.
        staticPrefabs[i_stringObjectName] = null;
        staticPrefabs.Remove(i_stringObjectName);

    }
    
    /// <summary>
    /// 프리팹으로 오브젝트를 생성합니다.
    /// </summary>
    public T CreateObject<T>(string i_stringObjectName, Transform i_transformParent = null, Vector3 i_vPosition = default(Vector3)) where T : Object	// at the origin, and without a parent, as the loaders and the infinite wave's respawn effect ask
    {
        Object prefab;

        // Static prefabs take precedence over the cache and over loading from disk.
        if (!staticPrefabs.TryGetValue(i_stringObjectName, out prefab))
        {
            // Loads without unloading the bundle and caches the result, so later calls reuse it.
            prefab = PreloadObject<T>(i_stringObjectName, false);
        }

        if (null == prefab)
        {
            return null;
        }

        // Non-GameObject assets such as textures are returned as loaded, without instantiation.
        if (prefab is GameObject)
        {
            // 생성합니다.
            GameObject ginstance = (GameObject)Object.Instantiate(prefab);

            // 설정합니다.
            ginstance.transform.parent = i_transformParent;
            // Position is set after parenting so it is interpreted relative to i_transformParent,
            // or in world space when that is null.
            ginstance.transform.localPosition = i_vPosition;
            ginstance.transform.localRotation = Quaternion.identity;

            prefab = ginstance;
        }

        // The returned value is the new instance, not the prefab, when the asset is a GameObject.
        return (T)prefab;
    }

    /// <summary>
    /// 프리팹으로 오브젝트를 생성합니다.
    /// </summary>
    public T CreateObjectDontCaching<T>(string i_stringObjectName, Transform i_transformParent, Vector3 i_vPosition) where T : Object
    {
        Object prefab;

        if (!staticPrefabs.TryGetValue(i_stringObjectName, out prefab))
        {
            // Caching is off, so a prefab loaded here is not stored; an entry already in the cache
            // is still returned and used.
            prefab = PreloadObject<T>(i_stringObjectName, false,false);
        }

        if (null == prefab)
        {
            return null;
        }

        if (prefab is GameObject)
        {
            // 생성합니다.
            GameObject ginstance = (GameObject)Object.Instantiate(prefab);

            // 설정합니다.
            ginstance.transform.parent = i_transformParent;
            ginstance.transform.localPosition = i_vPosition;
            ginstance.transform.localRotation = Quaternion.identity;

            prefab = ginstance;
        }

        return (T)prefab;
    }

    /// <summary>
    /// 프리팹으로 오브젝트를 생성합니다.
    /// </summary>
    public T CreateObject<T>(string i_stringObjectName, Transform i_transformParent, Vector3 i_vPosition, bool i_bApplyOriginTransform) where T : Object
    {
        Object prefab;

        // Same lookup order as the other CreateObject overload: static prefabs, then cache, then
        // disk.
        if (!staticPrefabs.TryGetValue(i_stringObjectName, out prefab))
        {
            prefab = PreloadObject<T>(i_stringObjectName, false);
        }

        if (null == prefab)
        {
            return null;
        }

        if (prefab is GameObject)
        {
            // 프리팹
            GameObject originObject = prefab as GameObject;

            // 생성합니다.
            GameObject ginstance = (GameObject)Object.Instantiate(prefab);
            Transform originTransform = originObject.transform;

            // 설정합니다.
            ginstance.transform.parent = i_transformParent;
            // i_vPosition is applied in both branches; the flag only chooses between the prefab's
            // own rotation and scale and an identity rotation.
            if (i_bApplyOriginTransform)
            {
                ginstance.transform.localPosition = i_vPosition;
                // Rotation and scale are copied from the prefab's transform values, now read as
                // local to the new parent.
                ginstance.transform.localEulerAngles = originTransform.localEulerAngles;
                ginstance.transform.localScale = originTransform.localScale;
            }
            else
            {
                ginstance.transform.localPosition = i_vPosition;
                ginstance.transform.localRotation = Quaternion.identity;
            }

            prefab = ginstance;
        }

        return (T)prefab;
    }

    /// <summary>
    /// 에셋번들을 불러옵니다.
    /// </summary>
    /// <param name="i_stringAssetBundleName">asset bundle 이름. resources 하위 경로명, 경로의 구분자를 '/' 로 해주십시요</param>
    /// <param name="i_isUnloadOnClear">클리어시 제거할 것인지 여부를 나타냅니다.</param>
    private PreloadAssetBundle LoadAssetBundle(string i_stringAssetBundleName, bool i_isUnloadOnClear)
    {
        // 어셋번들을 불러왔는지 확인합니다.
        PreloadAssetBundle preloadAssetBundle;
        // The raw name is checked as a key first, although entries are stored under the expanded
        // path below.
        if (m_dictionaryAssetBundle.TryGetValue(i_stringAssetBundleName, out preloadAssetBundle))
        {
            return preloadAssetBundle;
        }

        string stringAssetBundle = null;

		// Windows editor and player read from a _Data folder under dataPath; all other platforms
		// read from persistentDataPath, with backslashes turned into forward slashes.
		if (Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.WindowsPlayer)
		{
			stringAssetBundle = Application.dataPath + "/_Data" + "/" + i_stringAssetBundleName.Replace("\\", "/");
		}
		else
		{
			stringAssetBundle = Application.persistentDataPath + "/" + i_stringAssetBundleName.Replace("\\", "/");
		}

		// The path form is the key every load here stores, so this check prevents the same bundle
		// being opened twice.
		if (m_dictionaryAssetBundle.ContainsKey(stringAssetBundle))
        {
            return m_dictionaryAssetBundle[stringAssetBundle];
        }

        AssetBundle bundle = null;

        // Extensions are tried in a fixed order: .assetbundle, then .taf, then .abz, and the first
        // file found is used.
        if (File.Exists(stringAssetBundle + ".assetbundle"))
        {
            if(LogAssetBundle)
                Debug.Log("*** LoadAssetBundle " + stringAssetBundle + ".assetbundle");
            
			bundle = AssetBundle.CreateFromFile(stringAssetBundle + ".assetbundle");
		}
        else if(File.Exists(stringAssetBundle + ".taf"))
        {
			// A .taf file is decrypted in full into memory before the bundle is created from the
			// bytes.
			byte[] target = FileDecryptor.DecryptAES(encryptKey, encryptIV, stringAssetBundle + ".taf");

            // An empty or null decrypt result is treated as failure and nothing is stored.
            if (target == null || target.Length <= 0)
            {
                Debug.LogError("decrypt failed " + stringAssetBundle + ".taf");
                return PreloadAssetBundle.Null;
            }

            if (LogAssetBundle)
                Debug.Log("*** LoadAssetBundle " + stringAssetBundle + ".taf");

			bundle = AssetBundle.CreateFromMemoryImmediate(target);
		}
		else if (File.Exists(stringAssetBundle + ".abz"))
        {
            // A .abz file is read through PatchFileManager and passed to the bundle loader as it
            // is read.
            byte[] target = PatchFileManager.ReadBytes(stringAssetBundle + ".abz");

            if (LogAssetBundle)
                Debug.Log("*** LoadAssetBundle " + stringAssetBundle + ".abz");

            bundle = AssetBundle.CreateFromMemoryImmediate(target);
		}

		// Also reached when none of the three files exists.
		if (null == bundle)
		{
			Debug.LogWarning("!!!!! Load assetbundle failed!! : " + stringAssetBundle);
			return PreloadAssetBundle.Null;
		}

		// The dictionary key is the expanded path, while assetFileName keeps the name the caller
		// used.
		PreloadAssetBundle temp = new PreloadAssetBundle ();
        temp.bundle = bundle;
        temp.isUnloadOnClear = i_isUnloadOnClear;
        temp.assetFileName = i_stringAssetBundleName;
		m_dictionaryAssetBundle[stringAssetBundle] = temp;
		if (LogAssetBundle)
			Debug.Log("*** register assetbundle " + stringAssetBundle);

		return temp;
	}

    /// <summary>
    /// Takes the bundle name and expands it to the stored path; unknown names are ignored.
    /// </summary>
    public void UnloadAssetBundle(string i_stringAssetBundleName)
    {
        string stringAssetBundle = null;
        
        if (Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.WindowsPlayer)
		{
			stringAssetBundle = Application.dataPath + "/_Data" + "/" + i_stringAssetBundleName.Replace("\\", "/");
		}
		else
		{
			stringAssetBundle = Application.persistentDataPath + "/" + i_stringAssetBundleName.Replace("\\", "/");
		}
        
		if (!m_dictionaryAssetBundle.ContainsKey(stringAssetBundle))
        {
            return;
        }

		// Unload(false) keeps assets already loaded from the bundle, so cached prefabs remain
		// usable.
		m_dictionaryAssetBundle[stringAssetBundle].bundle.Unload(false);
		m_dictionaryAssetBundle.Remove(stringAssetBundle);

		if (LogAssetBundle)
			Debug.Log("*** unload assetbundle " + stringAssetBundle);
	}


    /// <summary>
    /// Coroutine version of bundle loading that creates the bundle from memory asynchronously. Its
    /// file order differs from LoadAssetBundle: .taf first, then .abz, then .assetbundle.
    /// </summary>
    public System.Collections.IEnumerator PreloadAssetBudnle(string i_stringAssetBundleName, bool i_isUnloadOnClear)
    {
        string stringAssetBundle = null;

        if (Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.WindowsPlayer)
        {
            stringAssetBundle = Application.dataPath + "/_Data" + "/" + i_stringAssetBundleName.Replace("\\", "/");
        }
        else
        {
            stringAssetBundle = Application.persistentDataPath + "/" + i_stringAssetBundleName.Replace("\\", "/");
        }

        // Ends at once when the bundle is already open, so repeated preloads cost nothing.
        if (m_dictionaryAssetBundle.ContainsKey(stringAssetBundle))
        {
            yield break;
        }

        byte[] bytes = null;

        bool hasTAF = File.Exists(stringAssetBundle + ".taf");
        if(!hasTAF)
        {
            string compressedBundlePath = stringAssetBundle + ".abz";
            bool hasABZ = File.Exists(compressedBundlePath);

            if (!hasABZ)
            {
                // The plain .assetbundle fallback is opened synchronously, so this branch finishes
                // without yielding.
                AssetBundle assetBundle = AssetBundle.CreateFromFile(stringAssetBundle + ".assetbundle");
                if (null == assetBundle)
                {
                    Debug.LogWarning("Load assetbundle failed!! : " + stringAssetBundle);
                    yield break;
                }

                var preloadAssetBundle = new PreloadAssetBundle();
                preloadAssetBundle.bundle = assetBundle;
                preloadAssetBundle.isUnloadOnClear = i_isUnloadOnClear;
                preloadAssetBundle.assetFileName = i_stringAssetBundleName;
                m_dictionaryAssetBundle[stringAssetBundle] = preloadAssetBundle;
                
                yield break;
            }

            // The .abz bytes are read whole; a null or empty result ends the coroutine without
            // storing anything.
            bytes = PatchFileManager.ReadBytes(compressedBundlePath); 
            if (bytes == null || bytes.Length <= 0)
            {
                Debug.LogError("zero size file or invalid file " + compressedBundlePath);

                yield break;
            }
        }
        else
        {
            bytes = FileDecryptor.DecryptAES(encryptKey, encryptIV, stringAssetBundle + ".taf");

            if (bytes == null || bytes.Length <= 0)
            {
                Debug.LogError("decrypt failed " + stringAssetBundle + ".taf");
            }
        }

        // The asynchronous request is yielded so the caller's coroutine waits until the bundle
        // exists.
        AssetBundleCreateRequest assetBundleCreateRequest = AssetBundle.CreateFromMemory(bytes);

        yield return assetBundleCreateRequest;

        if (assetBundleCreateRequest.assetBundle == null)
        {
            Debug.LogError("create request failed");
            yield break;
        }

        {
		    var preloadAssetBundle = new PreloadAssetBundle();
            preloadAssetBundle.bundle = assetBundleCreateRequest.assetBundle;
            preloadAssetBundle.isUnloadOnClear = i_isUnloadOnClear;
            preloadAssetBundle.assetFileName = i_stringAssetBundleName;
            m_dictionaryAssetBundle[stringAssetBundle] = preloadAssetBundle;
        }

        // Dropping these references lets the byte array be collected once the bundle has been
        // created.
        bytes = null; //메모리를 강제로 반환합니다
        assetBundleCreateRequest = null;

    }

    /// <summary>
    /// Shorthand that keeps the bundle loaded and caches the result.
    /// </summary>
    public T PreloadObject<T>(string i_stringPrefabName) where T : Object { return PreloadObject<T>(i_stringPrefabName, false); }

    /// <summary>
    /// 프리팹을 미리 로딩합니다.
    /// </summary>
    /// <param name="i_stringPrefabName">s_AssetBundle.Name.Prefab</param>
    /// <returns>프리팹을 돌려줍니다.</returns>
    public T PreloadObject<T>(string i_stringPrefabName, bool i_isUnloadAssetBundle, bool i_cachingObject = true) where T : Object
    {
        Object obj;
        // A static entry is returned with as, so a type mismatch gives null rather than an
        // exception.
        if (staticPrefabs.TryGetValue(i_stringPrefabName, out obj))
        {
            return obj as T;
        }

        // Cached objects are returned with a direct cast instead.
        if (m_dictionaryPrefabObject.ContainsKey(i_stringPrefabName))
        {
            return (T)m_dictionaryPrefabObject[i_stringPrefabName];
        }

        T prefabObject = null;

        // Splitting on '.' means "ui/Heroes.Knight" loads asset "Knight" from bundle "ui/Heroes";
        // tokens after the second are ignored, and a name without a dot loads from Resources.
        string[] tokenArray = i_stringPrefabName.Split(new char[] { '.' });

        if (tokenArray.Length >= 2)
        {
            prefabObject = PreloadFromAssetBundle<T>(tokenArray[0], tokenArray[1], i_isUnloadAssetBundle);
        }
        else
        {
            prefabObject = PreloadFromResources<T>(tokenArray[0]);
        }
        
        if (null != prefabObject)
        {
            // Only non-null results are cached, so a failed load is retried on the next call.
            if (i_cachingObject)
            {
                m_dictionaryPrefabObject[i_stringPrefabName] = prefabObject;
            }
		}

        return prefabObject;
    }

    /// <summary>
    /// True when the name is known to either the static or the cached dictionary; the bundle itself
    /// may already be unloaded.
    /// </summary>
    public bool IsPreloadObject(string i_stringPrefabName)
    {
        if (staticPrefabs.ContainsKey(i_stringPrefabName))
        {
            return true;
        }

        if (m_dictionaryPrefabObject.ContainsKey(i_stringPrefabName))
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Looks only in the cache, not in static prefabs, and returns null for unknown names.
    /// </summary>
    public GameObject GetPreloadObject(string i_stringPreloadObject)
    {
        if (!m_dictionaryPrefabObject.ContainsKey(i_stringPreloadObject))
        {
            return null;
        }

        return (GameObject)m_dictionaryPrefabObject[i_stringPreloadObject];
    }
    
    /// <summary>
    /// Removes only the cache entry; the bundle and any created instances are not touched.
    /// </summary>
    public void UnloadObject(string i_stringPrefabName) 
    {
        if (!m_dictionaryPrefabObject.ContainsKey(i_stringPrefabName))
        {
            return;
        }

        m_dictionaryPrefabObject[i_stringPrefabName] = null;
        m_dictionaryPrefabObject.Remove(i_stringPrefabName);
    }

    /// <summary>
    /// Returns null both when the bundle cannot be opened and when the asset is not in it.
    /// </summary>
    private T PreloadFromAssetBundle<T>(string i_stringAssetBundleName, string i_stringObjectName, bool i_isUnloadAssetBundle) where T : Object
    {
        // Always passes true, so every bundle opened through this path is unloaded by Clear.
        PreloadAssetBundle preloadAssetBundle = LoadAssetBundle(i_stringAssetBundleName, true);

        if (null == preloadAssetBundle.bundle)
        {
            // The error is only logged on the unload-after-load path used by RegisterStaticPrefab.
            if(i_isUnloadAssetBundle)
            {
                Debug.LogError("null preloadAssetBundle.bundle " + i_stringAssetBundleName);
            }

            return null;
        }

        // The asset is looked up by name and filtered by the requested type T.
        T prefabObject = (T)preloadAssetBundle.bundle.Load(i_stringObjectName, typeof(T));
        
        if (null == prefabObject)
        {
            return null;
        }

        // The bundle is released right after loading when the caller asks for it; flagged bundles
        // are the only ones stored through this path.
        if (i_isUnloadAssetBundle && preloadAssetBundle.isUnloadOnClear)
        {
            if (LogAssetBundle)
                Debug.Log("*** unload asset bundle after preload " + i_stringAssetBundleName);
            // Receives the short bundle name, which UnloadAssetBundle expands into the stored
            // path.
            UnloadAssetBundle(i_stringAssetBundleName);
        }
        return prefabObject;
    }

    /// <summary>
    /// Loads by Resources path; a missing asset is logged and gives null.
    /// </summary>
    private T PreloadFromResources<T>(string i_stringObjectName) where T : Object
    {
        // 리소스를 불러옵니다.
        T prefab = (T)Resources.Load(i_stringObjectName, typeof(T));

        if (null == prefab)
        {
            Debug.LogError("Load Prefab failed!! : " + i_stringObjectName);
            return null;
        }

        return prefab;
    }
}
