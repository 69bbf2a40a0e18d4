using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// static prefab 리스트를 관리합니다.
/// </summary>
class StaticPrefabList
{
    private HashSet<string> staticHeroPrefabs = new HashSet<string>(); // 현재 이 리스트에서 등록된 프리팹들

    private static Dictionary<string, int> allPrefabs = new Dictionary<string, int>(); // 관리되고 있는 전체 프리팹의 목록

    /// <summary>
    /// Makes this list hold exactly the given names, duplicates ignored. New names are registered
    /// before stale ones are released, so a prefab moving between lists never drops to zero in
    /// between.
    /// </summary>
    public void UpdateList(IEnumerable<string> prefabs)
    {
        HashSet<string> newPrefabs = new HashSet<string>();

        foreach (var prefab in prefabs)
        {
            if (newPrefabs.Contains(prefab))
                continue;

            newPrefabs.Add(prefab);

            if (staticHeroPrefabs.Contains(prefab))    //이미 이 리스트에 등록되어있으면 로딩하지 않습니다. 등록되어 있지않으면 로딩후 등록시켜줍니다.
                continue;

            register (prefab);
        }
        
        foreach (string prefab in staticHeroPrefabs)
        {
            if (newPrefabs.Contains (prefab))
                continue;

            unregister (prefab);
        }

        staticHeroPrefabs = newPrefabs;
    }

    /// <summary>
    /// 프레임당 1개씩 프리팹을 로딩하는 UpdateList() 메소드입니다.
    /// </summary>
    /// <returns>작업 진행도를 표시하는 IEnumberator 입니다. 0.0~1.0 표시.</returns>
    public IEnumerable<float> Coroutine_UpdateList(IEnumerable<string> prefabs)
    {
        float maxCount = 0;
        foreach (var item in prefabs)
            maxCount++;

        float count = 0;

        HashSet<string> newPrefabs = new HashSet<string>();

        foreach (var prefab in prefabs)
        {
            count++;

            if (newPrefabs.Contains(prefab))
                continue;

            newPrefabs.Add(prefab);

            if (staticHeroPrefabs.Contains(prefab))    //이미 이 리스트에 등록되어있으면 로딩하지 않습니다. 등록되어 있지않으면 로딩후 등록시켜줍니다.
                continue;

            if (register(prefab))
            {
                yield return count / maxCount;
            }
        }

        foreach (string prefab in staticHeroPrefabs)
        {
            if (newPrefabs.Contains(prefab))
                continue;

            unregister(prefab);
        }

        staticHeroPrefabs = newPrefabs;

    }


    /// <summary>
    /// 등록 카운팅을 합니다.
    /// </summary>
    private bool register(string prefab)
    {
        if (allPrefabs.ContainsKey(prefab))
        {
            ++allPrefabs[prefab];
            return false;
        }

        allPrefabs.Add(prefab, 1);
        ResourceManager.instance.RegisterStaticPrefab(prefab, null);

        return true;
    }

    /// <summary>
    /// 등록해제 카운팅을 합니다.
    /// </summary>
    private void unregister(string prefab)
    {
        if (!allPrefabs.ContainsKey(prefab))
        {
            Debug.LogError("----- invalid counting " + prefab);
            return;
        }

        // Counts start at 1 and the entry is removed at zero, so a count of zero or below only
        // appears if the dictionary was changed some other way.
        var count = allPrefabs[prefab];
        if (count <= 0)
        {
            allPrefabs.Remove(prefab);
            Debug.LogError("----- invalid counting_2 " + prefab);
            return;
        }

        count--;
        allPrefabs[prefab] = count;

        if (count > 0)
            return;

        allPrefabs.Remove(prefab);
        ResourceManager.instance.UnregisterStaticPrefab(prefab);
    }

}
