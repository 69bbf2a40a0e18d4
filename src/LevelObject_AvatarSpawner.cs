/*
 * Spawns avatars through its spawn points until a set total is reached, keeps at most
 * maxAvatarCount of them alive at once, and completes once that many spawned avatars have died.
 * Activate resets the counters, collects spawn points and starts two coroutines that share
 * m_listSpawnedAvatar. Coroutine_Spawn adds avatars and counts spawns, while
 * Coroutine_CheckComplete removes dead avatars and counts them. Each avatar is built here, either
 * from the index list or from hero info set through SetExternalSpawnInfo, and is then handed to a
 * LevelObject_AvatarSpawnPoint, which positions it and plays its entrance.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using GameKernel;

class LevelObject_AvatarSpawner : LevelObject
{
    public enum SelectSpawnPointType
    {
        Order,
        Random,
    }

    [SerializeField]
    private bool spawnOnStart = true;

    [SerializeField]
    private AvatarController.eControllerType avatarControllerType;

    [SerializeField]
    private SelectSpawnPointType m_eSelectSpawnPointType = SelectSpawnPointType.Order;

    /// <summary>
    /// Ends both coroutines: spawning stops after this many avatars, and completion waits for this
    /// many deaths.
    /// </summary>
    [SerializeField]
    private int totalSpawnCount = 1;

    private int m_iSpawnCount = 0;

    [SerializeField]
    private float spawnTime = 1;
    /// <summary>
    /// Delay before the next refill; it is 0 for the first refill when spawnOnStart is set, and
    /// spawnTime after that.
    /// </summary>
    private float m_fSpawnTime = 1;

    /// <summary>
    /// Limits how many avatars are alive at once, counted from m_listSpawnedAvatar.
    /// </summary>
    [SerializeField]
    private int maxAvatarCount = 1;

    [SerializeField]
    private Avatar.eGroup spawnAvatarGroup = Avatar.eGroup.Enemy;

    [SerializeField]
    private List<int> spawnAvatarIndexList = new List<int>();

    /// <summary>
    /// Inclusive level range for avatars built from spawnAvatarIndexList.
    /// </summary>
    [SerializeField]
    private int spawnAvatarLevelMin = 1;
    [SerializeField]
    private int spawnAvatarLevelMax = 1;

    [SerializeField]
    private Vector3 spawnAvatarScale = new Vector3(1, 1, 1);                // for scale SD boss

    private List<Avatar> m_listSpawnedAvatar = new List<Avatar>();
    [SerializeField]
    private bool autoCollectSpawnPoint = true;
    [SerializeField]
    private List<LevelObject_AvatarSpawnPoint> spawnPointList = new List<LevelObject_AvatarSpawnPoint>();
    private int m_iCurrentSpawnPoint = 0;
    /// <summary>
    /// Counts spawned avatars found dead; reaching totalSpawnCount triggers OnComplete.
    /// </summary>
    private int m_iGargabeCollectCount = 0;

    /// <summary>
    /// The last point returned in Random mode, used to avoid picking the same point twice in a row.
    /// </summary>
    LevelObject_AvatarSpawnPoint m_spawnPointLast = null;

    /// <summary>
    /// Passed to each spawn point together with its avatar; a point without its own skill list uses
    /// this one.
    /// </summary>
    [SerializeField]
    public List<int> spawnSkillList = new List<int>();

    bool _successPreload = true;
    public bool IsSuccessPreload()
    {
        return _successPreload;
    }

    public List<Avatar> SpawnedAvatarList
    {
        get { return m_listSpawnedAvatar; }
    }

    public override IEnumerator Start()
    {
        yield return StartCoroutine(base.Start());
    }

    /// <summary>
    /// Preloads every hero index and spawn skill right away, while Coroutine_Preload loads heroes
    /// only, one after another.
    /// </summary>
    public void Preload()
    {
        if (null != spawnAvatarIndexList)
        {
            for (int j = 0; j < spawnAvatarIndexList.Count; j++)
            {
                SceneState_Level.instance.Preload_Hero(spawnAvatarIndexList[j]);
            }
        }

        for (int i = 0; i < spawnSkillList.Count; ++i)
        {
            SceneState_Level.instance.Preload_Skill(spawnSkillList[i]);
        }
    }

    public IEnumerator Coroutine_Preload()
    {
        _successPreload = false;

        foreach (int iIndex in spawnAvatarIndexList)
        {
            // Each hero preload must finish, as reported by SuccessPreloadHero, before the next
            // one starts, and IsSuccessPreload stays false until all are done.
            RootScript.StartRootCoroutine(SceneState_Level.instance.Coroutine_Preload_Hero(iIndex));
            while (false == SceneState_Level.instance.SuccessPreloadHero)
            {
                yield return new WaitForEndOfFrame();
            }
        }

        _successPreload = true;
    }

    public override void Activate()
    {
        base.Activate();

        m_iSpawnCount = 0;
        m_iCurrentSpawnPoint = 0;
        m_iGargabeCollectCount = 0;

        m_fSpawnTime = spawnTime;
        if (spawnOnStart)
            m_fSpawnTime = 0;

        // Only direct children are taken, and they are appended to any points already set in the
        // inspector.
        if (autoCollectSpawnPoint)
        {
            LevelObject_AvatarSpawnPoint[] spawnPoints = GetComponentsInChildren<LevelObject_AvatarSpawnPoint>();
            if (spawnPoints != null)
            {
                for (int i = 0; i < spawnPoints.Length; ++i)
                {
                    if(spawnPoints[i].transform.parent == this.transform)
                        spawnPointList.Add(spawnPoints[i]);
                }
            }
        }

        StartCoroutine(Coroutine_Spawn());
        StartCoroutine(Coroutine_CheckComplete());
    }

    IEnumerator Coroutine_CheckComplete()
    {
        while (totalSpawnCount != m_iGargabeCollectCount)
        {
            GarbageCollect_SpawnedAvatar();

            yield return new WaitForEndOfFrame();
        }

        OnComplete();
    }

    IEnumerator Coroutine_Spawn()
    {
        while (totalSpawnCount != m_iSpawnCount)
        {
            // Yields a frame first, so a full cap is rechecked once per frame instead of spinning.
            yield return new WaitForEndOfFrame();

            if (m_listSpawnedAvatar.Count >= maxAvatarCount)
                continue;

            // The delay comes before each refill, not between avatars within a refill. For
            // example, with maxAvatarCount 2, totalSpawnCount 5 and spawnTime 3, two avatars spawn
            // at once. Once a slot frees, 3 seconds pass before the loop fills back up to two, and
            // this repeats until five have spawned.
            yield return new WaitForSeconds(m_fSpawnTime);
            m_fSpawnTime = spawnTime;

            while (maxAvatarCount > m_listSpawnedAvatar.Count &&
                    totalSpawnCount > m_iSpawnCount)
            {
                LevelObject_AvatarSpawnPoint spawnPoint = null;
                // Waits frame by frame until Select_AvatarSpawnPoint returns a point.
                while (true)
                {
                    spawnPoint = Select_AvatarSpawnPoint();
                    if (null != spawnPoint)
                        break;

                    yield return new WaitForEndOfFrame();
                }

                Avatar avatar = null;
                while (true)
                {
                    // External hero info, once set, is used for every later spawn, and its names
                    // are passed to the chosen point's spawn event.
                    if (externalSpawnInfo)
                    {
                        avatar = External_HeroInfoSpawn();
                        spawnPoint.SetExternalHeroSpawnEvent(externalSpawnStageName, externalSpawnAvatarName);
                    }
                    else
                    {
                        avatar = Spawn();
                    }

                    // A failed creation retries on the next frame with the same point. A
                    // successful one is tracked and counted before the point's entrance starts.
                    if (null != avatar)
                    {
                        m_listSpawnedAvatar.Add(avatar);
                        ++m_iSpawnCount;

                        spawnPoint.Spawn(avatar, spawnSkillList);

                        // A gap of 0.1 to 0.2 seconds separates avatars within one refill.
                        yield return new WaitForSeconds(UnityEngine.Random.Range(0.1f, 0.2f));

                        break;
                    }

                    yield return new WaitForEndOfFrame();
                }
            }
        }
    }

    private Avatar Spawn()
    {
        if (spawnAvatarIndexList.Count == 0)
        {
            Debug.LogError("SpawnAvatarIndexList is empty!!");
            return null;
        }

        // Picks one index at random. The level range is inclusive: min 1 and max 3 give Range(1,
        // 4), so 1, 2 or 3.
        int iRandIndex = UnityEngine.Random.Range(0, spawnAvatarIndexList.Count);

        int iRandomLevel = UnityEngine.Random.Range(spawnAvatarLevelMin, spawnAvatarLevelMax + 1);

        var play_Hero_Info = Builder_Play_Hero_Info.Build(
                                spawnAvatarIndexList[iRandIndex],
                                iRandomLevel,
                                (GameKernel.SecureInt)0,
                                (GameKernel.SecureInt)0,
                                0,
                                0);

        if (play_Hero_Info == null)
        {
            Debug.LogWarning("Build Play_Hero_Info failed!! : " + spawnAvatarIndexList[iRandIndex]);
            return null;
        }

        Avatar avatar = AvatarManager.instance.CreateUnit(
            play_Hero_Info,
            spawnAvatarGroup,
            AvatarController.CreateAvatarController(avatarControllerType), 
            Level.instance.levelObjectRoot.transform,
            true);

        if (null == avatar)
        {
            Debug.LogError("Spawn failed!! - Create avatar index :" + spawnAvatarIndexList[iRandIndex]);
            return null;
        }

        avatar.transform.localScale     = spawnAvatarScale;

        avatar.dropBagIndex = dropBagIndex;
        // A spawner drop bag of 0 falls back to the level's, and the spawn point may still
        // override it later.
        if (0 == avatar.dropBagIndex)
            avatar.dropBagIndex = Level.instance.dropBagIndex;

        // takeExp is varied by ±10% and truncated to int, so 50 becomes about 45 to 55.
        avatar.takeExp = (int)(takeExp * UnityEngine.Random.Range(0.9f, 1.1f));

        return avatar;
    }

    protected bool externalSpawnInfo = false;
    protected Play_Hero_Info heroInfo;
    protected string externalSpawnStageName = string.Empty;
    protected string externalSpawnAvatarName = string.Empty;
    public void SetExternalSpawnInfo(Play_Hero_Info playHeroInfo, string spawnStageName, string spawnAvatarName)
    {
        externalSpawnInfo = true;
        heroInfo = playHeroInfo;

        externalSpawnStageName = spawnStageName;
        externalSpawnAvatarName = spawnAvatarName;
    }

    private Avatar External_HeroInfoSpawn()
    {
        // Returns null when no hero info was set, and Coroutine_Spawn then retries every frame.
        if (heroInfo == null)
        {
            return null;
        }

        Avatar avatar = AvatarManager.instance.CreateUnit(
            heroInfo,
            spawnAvatarGroup,
            AvatarController.CreateAvatarController(avatarControllerType),
            Level.instance.levelObjectRoot.transform,
            true);

        if (null == avatar)
        {
            return null;
        }

        avatar.transform.localScale = spawnAvatarScale;

        avatar.dropBagIndex = dropBagIndex;
        if (0 == avatar.dropBagIndex)
            avatar.dropBagIndex = Level.instance.dropBagIndex;

        avatar.takeExp = (int)(takeExp * UnityEngine.Random.Range(0.9f, 1.1f));

        return avatar;
    }

    private void GarbageCollect_SpawnedAvatar()
    {
        // Walks backwards so that RemoveAt does not shift entries not yet visited; each removal
        // counts one dead avatar.
        for (int i = m_listSpawnedAvatar.Count - 1; i >= 0; --i)
        {
            if (m_listSpawnedAvatar[i].formula.isDead)
            {
                m_listSpawnedAvatar.RemoveAt(i);
                ++m_iGargabeCollectCount;
            }
        }
    }

    private LevelObject_AvatarSpawnPoint Select_AvatarSpawnPoint()
    {
        switch (m_eSelectSpawnPointType)
        {
            case SelectSpawnPointType.Order:
                // Order mode waits on the current point while it is busy instead of moving to the
                // next. Indexes cycle, so three points are used as 0, 1, 2, 0.
                if (spawnPointList[m_iCurrentSpawnPoint].state != LevelObject_AvatarSpawnPoint.eState.Idle)
                    return null;

                var orderedSpawnPoint = spawnPointList[m_iCurrentSpawnPoint];

                ++m_iCurrentSpawnPoint;
                if (m_iCurrentSpawnPoint >= spawnPointList.Count)
                    m_iCurrentSpawnPoint = 0;

                return orderedSpawnPoint;

            case SelectSpawnPointType.Random:
                var listIdleSpawn = new List<LevelObject_AvatarSpawnPoint>();

                foreach (var spawnPoint in spawnPointList)
                {
                    if (spawnPoint.state == LevelObject_AvatarSpawnPoint.eState.Idle)
                        listIdleSpawn.Add(spawnPoint);
                }

                // Returning null makes Coroutine_Spawn retry on the next frame.
                if (listIdleSpawn.Count == 0)
                    return null;

                int iRand = UnityEngine.Random.Range(0, listIdleSpawn.Count);

                // Repeating the last point is refused unless it is the only idle one, so a fresh
                // random pick happens on the next frame.
                if (m_spawnPointLast == listIdleSpawn[iRand] && listIdleSpawn.Count != 1)
                    return null;

                m_spawnPointLast = listIdleSpawn[iRand];

                return listIdleSpawn[iRand];
        }

        return null;
    }

    /// <summary>
    /// Appends to spawnSkillList, which later spawns pass to their points.
    /// </summary>
    public void AddSpawnSkill(int index)
    {
        spawnSkillList.Add(index);
    }
}
