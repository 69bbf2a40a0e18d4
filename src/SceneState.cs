/*
 * A Unity component that calls SecurityObject.CheckAlive every frame and provides a coroutine that
 * preloads asset bundles through ResourceManager. The coroutine loads a fixed series of bundles,
 * then the entries in preloadAssetBundleList, and updates preloadCommonAssetBundleProgress from
 * 0.1 up to 1 so other code can poll it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class SceneState : MonoBehaviour
{        

    static public bool LoadingLog = false;   

    public float preloadCommonAssetBundleProgress { get; private set; }
    
    public List<Preload_AssetBundle> preloadAssetBundleList = new List<Preload_AssetBundle>();
    [Serializable]
    public class Preload_AssetBundle
    {
        public string   assetBundlePath = string.Empty;
        public bool     isUnloadOnClear = true;        
    }

    void ChangeScene(string i_stringSceneName)
    {
        // Only null is rejected here; an empty name still reaches LevelFacade.LoadLevel.
        if (null == i_stringSceneName)
            return;

        LevelFacade.LoadLevel(i_stringSceneName);
    }    

	protected virtual void Update()
    {
        SecurityObject.CheckAlive();
    }
	
	public IEnumerator Coroutine_PreloadCommonAssetBundle()
    {
        // Each fixed bundle finishes loading before the next one starts, and progress rises only
        // after each one completes, ending at 0.9.
        yield return StartCoroutine(ResourceManager.instance.PreloadAssetBudnle("GameDatabase", false));
        preloadCommonAssetBundleProgress = 0.1f;
        
        yield return StartCoroutine(ResourceManager.instance.PreloadAssetBudnle("Fx", false));
        preloadCommonAssetBundleProgress = 0.3f;

        yield return StartCoroutine(ResourceManager.instance.PreloadAssetBudnle("Remotes", false));
        preloadCommonAssetBundleProgress = 0.5f;
				
		yield return StartCoroutine(ResourceManager.instance.PreloadAssetBudnle("Sound/UI", false));
        preloadCommonAssetBundleProgress = 0.65f;

		yield return StartCoroutine(ResourceManager.instance.PreloadAssetBudnle("WorldMap/WorldPart2DPart", false));
        preloadCommonAssetBundleProgress = 0.75f;

		yield return StartCoroutine(ResourceManager.instance.PreloadAssetBudnle("Sound/Battle", false));
        preloadCommonAssetBundleProgress = 0.9f;
		
        yield return new WaitForEndOfFrame();

        float   beginProgress   = preloadCommonAssetBundleProgress;
        int     count           = 0;
        for (int preloadIndex = 0; preloadIndex < preloadAssetBundleList.Count; ++preloadIndex)
        {
            Preload_AssetBundle preload = preloadAssetBundleList[preloadIndex];
            // count goes up before the empty-path check, so skipped entries still take up their
            // share of the remaining progress.
            ++count;
            if (string.IsNullOrEmpty(preload.assetBundlePath))
                continue;

            yield return StartCoroutine(ResourceManager.instance.PreloadAssetBudnle(preload.assetBundlePath, preload.isUnloadOnClear));
            // With beginProgress 0.9 and four entries, progress after the second entry is 0.9 +
            // 0.1 * 2 / 4 = 0.95.
            preloadCommonAssetBundleProgress = beginProgress + (1.0f - beginProgress) * count / preloadAssetBundleList.Count;

            yield return new WaitForEndOfFrame();
        }
        // This forces the final value even when the list is empty or its last entries were
        // skipped.
        preloadCommonAssetBundleProgress = 1.0f;
        yield return new WaitForEndOfFrame();
	}	
    
}
